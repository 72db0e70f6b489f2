/*
 * Turns an e-map's map data and background image, passed as unmanaged buffers, into temporary
 * files in a given folder. It then parses the map file with LibXmlDatabase into an EMapData whose
 * items combine device, placement, field-of-view and icon data. The two buffer-taking LoadEMap
 * overloads differ only in where the ids, name and lengths come from. Both write the buffers
 * through FindTempDataFileStream and FindTempImageFileStream, then pass the resulting paths to the
 * file-based LoadEMap. WirteEMap writes the same emap and emapitems tables back into one XML file,
 * and ClearDefaultFolder empties the temporary folder.
 */
using System;
using System.IO;
using LibXmlDatabase;
using DorreBex.Data;


namespace DorreBex
{
    public class EMapManager
    {
        /// <summary>
        /// 取得地圖背景圖檔名
        /// </summary>
        public static string GetDefaultBackgroundImage(string defaultfolder)
        {
            // For example "C:\tmp" gives "C:\tmp\emap_0.jpg", which is the first name
            // FindTempImageFileStream would try for id 0.
            return string.Format("{0}\\{1}", defaultfolder, "emap_0.jpg");
        }

        /// <summary>
        /// 取得圖形圖資料庫中的圖形圖資料
        /// </summary>
        /// <param name="defaultfolder">暫存資料夾</param>
        /// <param name="filedata">圖形圖檔案資料</param>
        /// <param name="imagedata">背景圖資料</param>
        /// <param name="iconLibrary">圖示庫</param>
        /// <param name="data">圖形圖結構</param>
        public static bool LoadEMap(string defaultfolder, int emapid, int masterid, string name, int actualwidth, int actualheight, IntPtr filedata, int filedatalength, IntPtr imagedata, int imagedatalength, IconLibraryDataList iconLibrary, DeviceDetailDataDictionary dicDeviceDetail, out EMapData data)
        {
            // Assigned first so the out parameter is set on every return path. On an early failure
            // the caller receives this empty EMapData.
            data = new EMapData(0, "", "", null);

            //將圖形圖檔案寫入到暫存檔案中
            string mapfilename = "";
            string imagefilename = "";

            try
            {
                int writedsize;

                //檔案
                FileStream datafilestream = FindTempDataFileStream(defaultfolder, emapid, out mapfilename);
                // Null when the folder check fails or none of the ten candidate names could be
                // opened. Nothing has been written at that point.
                if (datafilestream == null)
                {
                    return false;
                }

                //檔案
                Win32API.WriteFile(datafilestream.SafeFileHandle.DangerousGetHandle(), filedata, filedatalength, out writedsize, (new IntPtr(0)));
                // The buffer is written straight to the stream's OS handle with
                // Win32API.WriteFile, using the given length. Close releases the handle before the
                // file-based LoadEMap opens the same path.
                datafilestream.Close();

                //圖檔
                FileStream imagefilestream = FindTempImageFileStream(defaultfolder, emapid, out imagefilename);
                if (imagefilestream == null)
                {
                    return false;
                }

                //檔案
                Win32API.WriteFile(imagefilestream.SafeFileHandle.DangerousGetHandle(), imagedata, imagedatalength, out writedsize, (new IntPtr(0)));
                imagefilestream.Close();

                // Only the id, master id and name are set here. EmapType, BackgroundImage and the
                // items come from the file-based overload.
                data.ItemID = emapid;
                data.MasterID = masterid;
                data.Name = name;

                // The parse result becomes the result. The temporary files stay on disk until
                // ClearDefaultFolder empties the folder.
                return LoadEMap(mapfilename, imagefilename, iconLibrary, dicDeviceDetail, ref data);
            }
            catch (System.Exception ex)
            {
                // Any exception from creating, writing or parsing is printed and turned into
                // false. In that case data keeps whatever was set before the throw.
                System.Console.WriteLine("WriteProfileFile [ProfileManager] : {0}", ex.Message);
            }

            return false;
        }

        /// <summary>
        /// 取得圖形圖資料庫中的圖形圖資料
        /// </summary>
        /// <param name="defaultfolder">暫存資料夾</param>
        /// <param name="filedata">圖形圖檔案資料</param>
        /// <param name="imagedata">背景圖資料</param>
        /// <param name="iconLibrary">圖示庫</param>
        /// <param name="data">圖形圖結構</param>
        public static bool LoadEMap(string defaultfolder, ST_EMAPDATAEX emapdata, IntPtr filedata, IntPtr imagedata, IconLibraryDataList iconLibrary, DeviceDetailDataDictionary dicDeviceDetail, out EMapData data)
        {
            // Same steps as the overload above, but the id, master id, name, parent id, type and
            // both buffer lengths are taken from the ST_EMAPDATAEX struct.
            data = new EMapData(0, "", "", null);

            //將圖形圖檔案寫入到暫存檔案中
            string mapfilename = "";
            string imagefilename = "";

            try
            {
                int writedsize;

                //檔案
                FileStream datafilestream = FindTempDataFileStream(defaultfolder, emapdata.id, out mapfilename);
                if (datafilestream == null)
                {
                    return false;
                }

                //檔案
                Win32API.WriteFile(datafilestream.SafeFileHandle.DangerousGetHandle(), filedata, emapdata.datafilelength, out writedsize, (new IntPtr(0)));
                datafilestream.Close();

                //圖檔
                FileStream imagefilestream = FindTempImageFileStream(defaultfolder, emapdata.id, out imagefilename);
                if (imagefilestream == null)
                {
                    return false;
                }

                //檔案
                Win32API.WriteFile(imagefilestream.SafeFileHandle.DangerousGetHandle(), imagedata, emapdata.imagefilelength, out writedsize, (new IntPtr(0)));
                imagefilestream.Close();

                data.ItemID = emapdata.id;
                data.MasterID = emapdata.masterid;
                data.Name = emapdata.name;
                // Also sets ParentUID and CategoryType, which the other overload leaves at their
                // initial values.
                data.ParentUID = emapdata.parentid;
                data.CategoryType = emapdata.type;

                return LoadEMap(mapfilename, imagefilename, iconLibrary, dicDeviceDetail, ref data);
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("WriteProfileFile [ProfileManager] : {0}", ex.Message);
            }

            return false;
        }

        /// <summary>
        /// 尋找可以使用的暫存檔名
        /// </summary>
        /// <returns>FileStream=暫存檔案串流</returns>
        private static FileStream FindTempDataFileStream(string defaultfolder, int emapid, out string mapfilename)
        {
            mapfilename = "";

            // Utils.CheckFolderExist is called here with true. When it reports failure, the method
            // returns null with an empty name.
            if (!Utils.CheckFolderExist(defaultfolder, true))
            {
                return null;
            }

            int retry = 0;
            FileStream filestream = null;

            // Tries at most ten names: emap_{id}.xml, then emap_{id}_(1).xml up to
            // emap_{id}_(9).xml. For id 5 with emap_5.xml already present, the result is
            // emap_5_(1).xml. A name that exists, or that throws on open, is skipped.
            while (retry < 10)
            {
                if (retry == 0)
                {
                    mapfilename = string.Format("{0}\\emap_{1}.xml", defaultfolder, emapid);
                }
                else
                {
                    mapfilename = string.Format("{0}\\emap_{1}_({2}).xml", defaultfolder, emapid, retry);
                }

                // The counter advances before the open, so the continue after a failed open moves
                // on to the next name.
                retry++;

                if (!File.Exists(mapfilename))
                {
                    try
                    {
                        filestream = new FileStream(mapfilename, FileMode.Create, FileAccess.Write);
                        break;
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            // After ten misses this is null, while mapfilename still holds the last name tried.
            // Callers return false on null.
            return filestream;
        }

        /// <summary>
        /// 尋找可以使用的暫存檔名
        /// </summary>
        /// <returns>FileStream=暫存檔案串流</returns>
        private static FileStream FindTempImageFileStream(string defaultfolder, int emapid, out string imagefilename)
        {
            imagefilename = "";

            if (!Utils.CheckFolderExist(defaultfolder, true))
            {
                return null;
            }

            int retry = 0;
            FileStream filestream = null;

            // Uses the same naming scheme with .jpg. The data and image searches count separately,
            // so emap_5_(1).xml may be paired with emap_5.jpg.
            while (retry < 10)
            {
                if (retry == 0)
                {
                    imagefilename = string.Format("{0}\\emap_{1}.jpg", defaultfolder, emapid);
                }
                else
                {
                    imagefilename = string.Format("{0}\\emap_{1}_({2}).jpg", defaultfolder, emapid, retry);
                }
                retry++;

                if (!File.Exists(imagefilename))
                {
                    try
                    {
                        filestream = new FileStream(imagefilename, FileMode.Create, FileAccess.Write);
                        break;
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            return filestream;
        }

        /// <summary>
        /// 清除預設目錄
        /// </summary>
        public static void ClearDefaultFolder(string defaultfolder)
        {
            // Delegates to Utils.EmptyFolder; this is how the temporary map and image files
            // written by LoadEMap are removed.
            Utils.EmptyFolder(defaultfolder);
        }

        /// <summary>
        /// 取得圖形圖資料庫中的圖形圖資料
        /// </summary>
        /// <param name="filename">圖形圖檔案</param>
        /// <param name="backgroundfile">背景圖檔名</param>
        /// <param name="iconLibrary">圖示庫</param>
        /// <param name="data">圖形圖結構</param>
        public static bool LoadEMap(string filename, string backgroundfile, IconLibraryDataList iconLibrary, DeviceDetailDataDictionary dicDeviceDetail, ref EMapData data)
        {
            // Returns false only if the file cannot be loaded, if the emap table loads with no
            // records, or if the items table loads but yields a null record list. BackgroundImage
            // is set only after the file has loaded.
            CXmlDatabase xmldatabase = new CXmlDatabase();
            string xmlText = "";
            if (!xmldatabase.LoadFromXmlFile(filename, ref xmlText))
            {
                return false;
            }
            data.BackgroundImage = backgroundfile;

            CXmlTable emaptable = new CXmlTable();
            // If the emap table fails to load, EmapType stays unchanged and parsing continues.
            // Only the first record is read.
            if (emaptable.LoadFromXml(xmlText, "emap"))
            {
                CXmlRecordList recordlist = emaptable.GetRecordList();
                if (recordlist == null || recordlist.Count == 0)
                {
                    return false;
                }
                data.EmapType = recordlist[0].GetFieldValueInt("emaptype");
            }

            CXmlTable itemstable = new CXmlTable();
            if (itemstable.LoadFromXml(xmlText, "emapitems"))
            {
                // A null record list fails the whole load, while zero records leave EMapItems
                // untouched.
                CXmlRecordList recordlist = itemstable.GetRecordList();
                if (recordlist == null)
                {
                    return false;
                }

                for (int i = 0; i < recordlist.Count; i++)
                {
                    EMapItemData item = new EMapItemData();
                    // The parent item id is stored on the device and also used as the key for the
                    // name lookup in dicDeviceDetail. The name is empty when no dictionary is
                    // given.
                    int parentitemid = recordlist[i].GetFieldValueInt("parent_item_id");

                    MasterDeviceData masterdevice = new MasterDeviceData(
                        recordlist[i].GetFieldValueInt("masterdevice_uid"),
                        recordlist[i].GetFieldValue("name"),
                        recordlist[i].GetFieldValueInt("item_type"),
                        recordlist[i].GetFieldValueInt("item_id"),
                        parentitemid,
                        dicDeviceDetail != null ? dicDeviceDetail.GetItemName(parentitemid) : "", //尋找廠牌IP位址名稱
                        recordlist[i].GetFieldValueInt("parent_master_uid")
                        );

                    // Flags are stored as integers, and any value above 0 counts as true, which
                    // matches the "1"/"0" written by WirteEMap.
                    LocationData location = new LocationData(
                        recordlist[i].GetFieldValueDouble("location_x"),
                        recordlist[i].GetFieldValueDouble("location_y"),
                        recordlist[i].GetFieldValueDouble("width"),
                        recordlist[i].GetFieldValueDouble("height"),
                        recordlist[i].GetFieldValueDouble("rotate_angle"),
                        (recordlist[i].GetFieldValueInt("virtical_flip") > 0) ? true : false,
                        (recordlist[i].GetFieldValueInt("horizontal_flip") > 0) ? true : false,
                        recordlist[i].GetFieldValueDouble("opacity")
                    );

                    FieldOfViewData fieldofview = new FieldOfViewData(
                        (recordlist[i].GetFieldValueInt("vision_visible") > 0) ? true : false,
                        recordlist[i].GetFieldValueDouble("vision_x1"),
                        recordlist[i].GetFieldValueDouble("vision_y1"),
                        recordlist[i].GetFieldValueDouble("vision_x2"),
                        recordlist[i].GetFieldValueDouble("vision_y2"),
                        recordlist[i].GetFieldValueDouble("vision_x3"),
                        recordlist[i].GetFieldValueDouble("vision_y3"),
                        recordlist[i].GetFieldValueDouble("vision_opacity")
                    );

                    item.MasterDeviceObject = masterdevice;
                    item.LocationObject = location;
                    item.FieldOfViewObject = fieldofview;
                    item.LabelVisibility = (recordlist[i].GetFieldValueInt("label_visible") > 0) ? true : false;
                    // With no icon library, the item's IconLibraryObject is left unassigned.
                    if (iconLibrary != null)
                    {
                        item.IconLibraryObject = iconLibrary.GetItem(recordlist[i].GetFieldValueInt("icon_uid"));
                    }

                    //增加到陣列中
                    if (data.EMapItems == null)
                    {
                        // The list is created on first use and then appended to. Loading into an
                        // EMapData that already holds items adds to those items.
                        data.EMapItems = new EMapItemDataList();
                    }
                    data.EMapItems.Add(item);
                }
            }

            return true;
        }

        /// <summary>
        /// 將圖形圖資料儲存至檔案
        /// </summary>
        /// <param name="filename">圖形圖檔名</param>
        /// <param name="data">圖形圖結構</param>
        public static bool WirteEMap(string filename, EMapData data)
        {
            // The single emap record holds uid, masterid, name, emaptype and background_path.
            // ParentUID and CategoryType are not written.
            CXmlTable emaptable = new CXmlTable();
            CXmlRecord record = new CXmlRecord();
            record.AddField("uid", data.ItemID.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
            record.AddField("masterid", data.MasterID.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
            record.AddField("name", data.Name, ENUM_FIELDTYPE.FT_STRING);
            record.AddField("emaptype", data.EmapType.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
            record.AddField("background_path", data.BackgroundImage, ENUM_FIELDTYPE.FT_STRING);
            emaptable.AddRecord(record);

            CXmlTable emapitemstable = new CXmlTable();
            // A null item list writes an empty emapitems table. Each item's MasterDeviceObject,
            // LocationObject, FieldOfViewObject and IconLibraryObject is dereferenced, so each
            // must be set.
            if (data.EMapItems != null)
            {
                for (int i = 0; i < data.EMapItems.Count; i++)
                {
                    record = new CXmlRecord();
                    record.AddField("masterdevice_uid", data.EMapItems[i].MasterDeviceObject.UID.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
                    record.AddField("name", data.EMapItems[i].MasterDeviceObject.Name, ENUM_FIELDTYPE.FT_STRING);
                    record.AddField("item_type", data.EMapItems[i].MasterDeviceObject.ItemType.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
                    record.AddField("item_id", data.EMapItems[i].MasterDeviceObject.ItemID.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
                    record.AddField("parent_item_id", data.EMapItems[i].MasterDeviceObject.ParentItemID.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
                    record.AddField("parent_master_uid", data.EMapItems[i].MasterDeviceObject.ParentUID.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
                    record.AddField("location_x", data.EMapItems[i].LocationObject.X.ToString(), ENUM_FIELDTYPE.FT_DOUBLE);
                    record.AddField("location_y", data.EMapItems[i].LocationObject.Y.ToString(), ENUM_FIELDTYPE.FT_DOUBLE);
                    record.AddField("width", data.EMapItems[i].LocationObject.Width.ToString(), ENUM_FIELDTYPE.FT_DOUBLE);
                    record.AddField("height", data.EMapItems[i].LocationObject.Height.ToString(), ENUM_FIELDTYPE.FT_DOUBLE);
                    record.AddField("rotate_angle", data.EMapItems[i].LocationObject.RotateAngle.ToString(), ENUM_FIELDTYPE.FT_DOUBLE);
                    record.AddField("opacity", data.EMapItems[i].LocationObject.Opacity.ToString(), ENUM_FIELDTYPE.FT_DOUBLE);
                    // Booleans are written as "1" or "0", which the loader's greater-than-zero
                    // test maps back.
                    record.AddField("virtical_flip", (data.EMapItems[i].LocationObject.VirticalFlip) ? "1" : "0", ENUM_FIELDTYPE.FT_BOOLEAN);
                    record.AddField("horizontal_flip", (data.EMapItems[i].LocationObject.HorizontalFlip) ? "1" : "0", ENUM_FIELDTYPE.FT_DOUBLE);
                    record.AddField("label_visible", (data.EMapItems[i].LabelVisibility) ? "1" : "0", ENUM_FIELDTYPE.FT_BOOLEAN);
                    record.AddField("vision_visible", (data.EMapItems[i].FieldOfViewObject.Visible) ? "1" : "0", ENUM_FIELDTYPE.FT_BOOLEAN);
                    record.AddField("vision_x1", data.EMapItems[i].FieldOfViewObject.X1.ToString(), ENUM_FIELDTYPE.FT_DOUBLE);
                    record.AddField("vision_y1", data.EMapItems[i].FieldOfViewObject.Y1.ToString(), ENUM_FIELDTYPE.FT_DOUBLE);
                    record.AddField("vision_x2", data.EMapItems[i].FieldOfViewObject.X2.ToString(), ENUM_FIELDTYPE.FT_DOUBLE);
                    record.AddField("vision_y2", data.EMapItems[i].FieldOfViewObject.Y2.ToString(), ENUM_FIELDTYPE.FT_DOUBLE);
                    record.AddField("vision_x3", data.EMapItems[i].FieldOfViewObject.X3.ToString(), ENUM_FIELDTYPE.FT_DOUBLE);
                    record.AddField("vision_y3", data.EMapItems[i].FieldOfViewObject.Y3.ToString(), ENUM_FIELDTYPE.FT_DOUBLE);
                    record.AddField("vision_opacity", data.EMapItems[i].FieldOfViewObject.Opacity.ToString(), ENUM_FIELDTYPE.FT_DOUBLE);
                    record.AddField("icon_uid", data.EMapItems[i].IconLibraryObject.UID.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
                    emapitemstable.AddRecord(record);
                }
            }

            // The tables are joined emap first, then emapitems, under the names the file-based
            // LoadEMap looks for.
            string emapXml = emaptable.GetXml("emap");
            string emapitemsXml = emapitemstable.GetXml("emapitems");
            CXmlDatabase xmldb = new CXmlDatabase();

            return xmldb.SaveToXmlFile(emapXml + emapitemsXml, filename);
        }
    }
}
