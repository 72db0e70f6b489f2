/*
 * Models a map with a background image and positioned items, plus a dictionary of maps keyed by id
 * that passes status updates to every map. A map's identity and name live in a private master
 * record, so UID, ItemID, MasterID and Name all read and write through it and raise change
 * notifications for bound views. Status updates arrive by master id, item id or device address.
 * Each map hands them to its item list, sets HasEvent when an item matched, and is returned to the
 * caller in a list of affected maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace DorreBex.Data
{
    public class EMapData : INotifyPropertyChanged
    {
        public enum ENUM_EMAPCATEGORYTYPE
        {
            AREA = 0,
            ZONE,
            BUILDING,
            FLOOR,
            UNIT,
            ROOM,
            SECTION
        };

        public enum ENUM_EMAPTYPE
        {
            NORMAL=0,
            SUMMARY
        }

        #region Public Properties

        /// <summary>
        /// UID is the master record's ItemID, not its UID. Setting it also raises ItemID through
        /// that setter, and it notifies IsNew because IsNew is computed as UID == 0.
        /// </summary>
        public int UID
        {
            get { return ItemID; }
            set 
            { 
                ItemID = value;
                NotifyPropertyChanged("UID");
                NotifyPropertyChanged("IsNew");
            }
        }

        private MasterDeviceData MasterDeviceObject { get; set; }

        public int ParentUID { get; set; }
        public int CategoryType { get; set; }

        /// <summary>
        /// MasterID is the master record's UID. It reads -1 when no master record exists, and
        /// setting it creates an empty master record first.
        /// </summary>
        public int MasterID 
        {
            get 
            {
                if (MasterDeviceObject != null) return MasterDeviceObject.UID;
                return -1;
            }
            set
            {
                if (MasterDeviceObject == null ) MasterDeviceObject = new MasterDeviceData(0, "", 0, 0, 0, "", 0);
                MasterDeviceObject.UID = value;
                NotifyPropertyChanged("MasterID");
            }
        }

        public string Name
        {
            get
            {
                if (MasterDeviceObject != null) return MasterDeviceObject.Name;
                return "";
            }
            set
            {
                if (MasterDeviceObject == null) MasterDeviceObject = new MasterDeviceData(0, "", 0, 0, 0, "", 0);
                MasterDeviceObject.Name = value;
                NotifyPropertyChanged("Name");
            }
        }
        
        public int ItemID
        {
            get
            {
                if (MasterDeviceObject != null) return MasterDeviceObject.ItemID;
                return -1;
            }
            set
            {
                if (MasterDeviceObject == null) MasterDeviceObject = new MasterDeviceData(0, "", 0, 0, 0, "", 0);
                MasterDeviceObject.ItemID = value;
                NotifyPropertyChanged("ItemID");
            }
        }

        /// <summary>
        /// Holds an ENUM_EMAPTYPE value as an int. SUMMARY maps accept only ONLINE and OFFLINE
        /// status updates; all other statuses are ignored.
        /// </summary>
        private int m_nEmapType = (int)ENUM_EMAPTYPE.NORMAL;
        public int EmapType
        {
            get { return m_nEmapType; }
            set
            {
                m_nEmapType = value;
                NotifyPropertyChanged("EmapType");
            }
        }

        private string m_strBackgroundImage = "";

        public string BackgroundImage
        {
            get { return m_strBackgroundImage; }
            set 
            { 
                m_strBackgroundImage = value;
                NotifyPropertyChanged("BackgroundImage");
            }
        }

        /// <summary>
        /// The status update methods below only ever set HasEvent to true, never back to false.
        /// </summary>
        private bool m_HasEvent;

        public bool HasEvent
        {
            get { return m_HasEvent; }
            set
            {
                m_HasEvent = value;
                NotifyPropertyChanged("HasEvent");
            }
        }

        /// <summary>
        /// A map built with id 0 counts as new until UID is given a nonzero value.
        /// </summary>
        public bool IsNew { get { return UID == 0; } }

        private object m_objSelectedItem = null;
        public object SelectedItem
        {
            get { return m_objSelectedItem; }
            set
            {
                m_objSelectedItem = value;
                NotifyPropertyChanged("SelectedItem");
            }
        }

        public EMapItemDataList EMapItems { get; set; }

        /// <summary>
        /// Starts as an empty dictionary of nested maps keyed by id, so it is not null unless a
        /// caller assigns null.
        /// </summary>
        private EMapDataList m_Children = new EMapDataList();
        public EMapDataList Children
        {
            get { return m_Children; }
            set
            {
                m_Children = value;
                NotifyPropertyChanged("Children");
            }
        }
        #endregion

        //for EMAP
        public EMapData( int id = 0, string name = "", string strBacgroundFile = "", EMapItemDataList itemlist = null )
        {
            // The map id is stored as the master ItemID, which is what UID returns. The item type
            // is set to MASTERDEVICETYPE_EMAP (10).
            if ( MasterDeviceObject == null ) MasterDeviceObject = new MasterDeviceData( 0, name, (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_EMAP, id, 0, "", 0 );
            BackgroundImage = strBacgroundFile;
            // itemlist may be null. AddEmapItem creates the list on first use, and the lookups
            // below treat a null list as empty.
            EMapItems = itemlist;
        }

        #region Public Method
        public void AddEmapItem( EMapItemData item )
        {
            if (EMapItems== null) EMapItems = new EMapItemDataList();
            EMapItems.Add(item);
        }

        /// <summary>
        /// Compares each item's master UID, not its ItemID. Returns false for a map with no item
        /// list.
        /// </summary>
        public bool ExistInEMap(int masterid)
        {
            if (EMapItems == null) return false;
            foreach (EMapItemData data in EMapItems)
            {
                if (data.MasterDeviceObject.UID == masterid) return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing when the list is null or does not hold the item.
        /// </summary>
        public void DeleteEmapItem( EMapItemData item )
        {
            if (EMapItems != null ) EMapItems.Remove(item);
        }

        /// <summary>
        /// Changes every item on this map whose device, camera and I/O index all match. For
        /// example, a summary map given EVENT returns without touching items, while ONLINE goes
        /// through. HasEvent is set only when at least one item matched and the status is not
        /// NORMAL.
        /// </summary>
        public void SetCurrentStatusByDeviceID(int deviceid, int camrea, int ioindex, ENUM_ICONSTATUS status )
        {
            if (EMapItems != null)
            {
                if (EmapType == (int)ENUM_EMAPTYPE.SUMMARY && (status != ENUM_ICONSTATUS.ONLINE && status != ENUM_ICONSTATUS.OFFLINE)) 
                    return;

                if (EMapItems.SetCurrentStatusByDeviceID(deviceid, camrea, ioindex, status))
                {
                    if (status != ENUM_ICONSTATUS.NORMAL ) HasEvent = true;
                }
            }

        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }

    /// <summary>
    /// Maps keyed by map id. Each bulk status method copies Values into a list first, then returns
    /// the maps that had at least one matching item.
    /// </summary>
    public class EMapDataList : Dictionary<int, EMapData>
    {
        public EMapDataList()
        {
        }

        /// <summary>
        /// Unlike DeviceDetailDataDictionary.AddWithCheckDuplicate, an existing key is kept and
        /// false is returned. A null map is also rejected with false.
        /// </summary>
        public bool AddWithCheckDuplucate(int id, EMapData data)
        {
            if (this == null || data == null) return false;
            if (ContainsKey(id)) return false;

            try
            {
                Add(id, data);
            }
            catch (Exception err)
            {
                Constants.WriteDebugString("EMapData.cs", "AddWithCheckDuplucate", err.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null for an unknown id.
        /// </summary>
        public EMapData GetEMapData(int UID)
        {
            EMapData data;
            if (TryGetValue(UID, out data))
            {
                return data;
            }
            return null;
        }

        /// <summary>
        /// Returns false when the id is absent and true after removal; a failure during removal is
        /// logged and gives false.
        /// </summary>
        public bool DeleteEMapData(int UID)
        {
            if (!ContainsKey(UID)) return false;
            try
            {
                Remove(UID);
                return true;
            }
            catch (Exception err)
            {
                Constants.WriteDebugString("EMapData.cs", "DeleteEMapData", err.Message);
            }
            return false;
        }

        /// <summary>
        /// Moves a map from oldkey to newkey. It refuses when newkey is already taken, which
        /// includes oldkey == newkey for a present key: moving 5 to 5 returns false and leaves the
        /// entry alone. A missing oldkey is not an error; data is simply added under newkey.
        /// </summary>
        public bool AssigneNewKey(int oldkey, int newkey, EMapData data)
        {
            if (ContainsKey(newkey))
            {
                return false;
            }
            try
            {
                Remove(oldkey);
                Add(newkey, data);
                return true;
            }
            catch (Exception err)
            {
                Constants.WriteDebugString("EMapData.cs", "AssigneNewKey", err.Message);
            }
            return false;
        }

        /// <summary>
        /// Returns every map holding an item whose master UID equals masterid, in enumeration
        /// order. HasEvent and item status are not checked.
        /// </summary>
        public List<EMapData> GetEventEMapListByMasterID( int masterid)
        {
            List<EMapData> list = new List<EMapData>();
            List<EMapData> valuelist = Values.ToList();
            for (int n = 0; n < valuelist.Count; n++)
            {
                if (valuelist[n].ExistInEMap(masterid))
                {
                    list.Add(valuelist[n]);
                }
            }
            return list;
        }

        /// <summary>
        /// Within each map, only the first item with that master UID changes. Every such map gets
        /// HasEvent = true whatever the status, even NORMAL, unlike the device-id variant below.
        /// </summary>
        public List<EMapData> SetCurrentStatusByMasterID( int masterid, ENUM_ICONSTATUS status )
        {
            List<EMapData> list = new List<EMapData>();
            List<EMapData> valuelist = Values.ToList();
            for (int n = 0; n < valuelist.Count; n++)
            {
                if (valuelist[n].EMapItems != null && valuelist[n].EMapItems.SetCurrentStatusByMasterID(masterid, status) != null)
                {
                    valuelist[n].HasEvent = true;
                    list.Add(valuelist[n]);
                }
            }
            return list;
        }

        /// <summary>
        /// Applies the item-id matching rules of EMapItemDataList to each map. Maps with a hit get
        /// HasEvent = true and are returned.
        /// </summary>
        public List<EMapData> SetCurrentStatusByItemID( int parentid, int itemid, int itemtype, ENUM_ICONSTATUS status )
        {
            List<EMapData> list = new List<EMapData>();
            List<EMapData> valuelist = Values.ToList();
            for (int n = 0; n < valuelist.Count; n++)
            {
                if (valuelist[n].EMapItems != null && valuelist[n].EMapItems.SetCurrentStatusByItemID(parentid, itemid, itemtype, status) != null)
                {
                    valuelist[n].HasEvent = true;
                    list.Add(valuelist[n]);
                }
            }
            return list;
        }

        public List<EMapData> SetCurrentStatusByDeviceID(int deviceid, int camrea, int ioindex, ENUM_ICONSTATUS status)
        {
            List<EMapData> list = new List<EMapData>();
            List<EMapData> valuelist = Values.ToList();
            for (int n = 0; n < valuelist.Count; n++)
            {
                if (valuelist[n].EMapItems != null) 
                {
                    // Same summary-map filter as EMapData.SetCurrentStatusByDeviceID, repeated
                    // here so that skipped maps are left out of the result.
                    if (valuelist[n].EmapType == (int)EMapData.ENUM_EMAPTYPE.SUMMARY &&
                        (status != ENUM_ICONSTATUS.ONLINE && status != ENUM_ICONSTATUS.OFFLINE))
                        continue;

                    if (valuelist[n].EMapItems.SetCurrentStatusByDeviceID(deviceid, camrea, ioindex, status)) 
                    {
                        // A matched map is listed even for NORMAL; in that case its HasEvent flag
                        // is left as it was.
                        if (status != ENUM_ICONSTATUS.NORMAL) valuelist[n].HasEvent = true;
                        list.Add(valuelist[n]); 
                    }
                }
            }
            return list;
        }
    }
}
