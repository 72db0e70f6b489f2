/*
 * Holds the strings, sizes, colours and database table and view names shared by the setup pages,
 * plus a few small helpers. The helpers turn an int or bool into the localized true or false text,
 * read or set a combo box's selected reference user through its index field, and show the message
 * that follows a save. ReferenceUserListItem, ReferenceDeptListItem and DeviceTypeListItem are
 * plain field records. Each overrides ToString to give the text a list or combo box displays for
 * it. The reference-user helpers cast every combo item, so such a combo box must hold only
 * ReferenceUserListItem objects.
 */
using System.Drawing;
using System.Windows.Forms;
using IxdeDex.Properties;
using DorreBex.Resources;

namespace IxdeDex
{
    class Constants
    {
        /// <summary>
        /// The {0} placeholder appears twice, so one argument fills both the opening and closing
        /// tag; for example, "root" gives the declaration followed by &lt;root&gt;&lt;/root&gt;.
        /// </summary>
        public const string strXMLTemplate = "<?xml version='1.0' encoding='utf-8'?><{0}></{0}>";
        /// <summary>
        /// Only 0 gives the False text; any other value, negatives included, gives True.
        /// </summary>
        public static string ToBooleanString(int value)
        {
            if (value == 0)
            {
                return Resources.False;
            }
            else
            {
                return Resources.True;
            }
        }

        public static string ToBooleanString(bool value)
        {
            if (value)
            {
                return Resources.True;
            }
            else
            {
                return Resources.False;
            }
        }

        /// <summary>
        /// Returns 0 when the list is empty or nothing is selected, which matches a selected item
        /// whose index is 0. The cast throws InvalidCastException if the selected object is not a
        /// ReferenceUserListItem.
        /// </summary>
        public static int GetReferenceUserItemID(ComboBox control)
        {
            if (control.Items.Count == 0 || control.SelectedItem == null)
            {
                return 0;
            }
            return ((ReferenceUserListItem)control.SelectedItem).index;
        }

        /// <summary>
        /// The loop does not stop at a match, so with duplicate indexes the last matching row ends
        /// up selected. When no item matches, the current selection is left as it was.
        /// </summary>
        public static void SetReferenceUserItemID(ComboBox control, int id)
        {
            for (int i = 0; i < control.Items.Count; i++)
            {
                if (((ReferenceUserListItem)control.Items[i]).index == id)
                {
                    control.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// The message a page shows after it saved its setup, or failed to.
        /// </summary>
        public static void ShowUpdateResult(IWin32Window owner, bool bResult)
        {
            // On failure, the lowercased MsgUpdatingData text is inserted into the
            // MsgErrorHappenWithArgument format to build the error line.
            if (bResult)
                TelveTia.Common.DisplayMessageBox(owner, (int)TelveTia.ENUM_MESSAGEBOXTYPE.INFO, DALBENOAppString.MsgUpdateSuccess, DALBENOAppString.Information, "");
            else
                TelveTia.Common.DisplayMessageBox(owner, (int)TelveTia.ENUM_MESSAGEBOXTYPE.ERROR, string.Format(DALBENOAppString.MsgErrorHappenWithArgument, DALBENOAppString.MsgUpdatingData.ToLower()), DALBENOAppString.Error, "");
        }

        public static string strDefaultUsername = "admin";
        public static string strDefaultPassword = "1234";

        public static string strSanDevicesProcess = "scandevices";

        public static string strSanDevicesTitle = "scan devices";

        public static string strSanDevicesExe = "scandevices.exe";

        public static int nMaxDetailPanelWidth = 700;
        public static int nMaxDetailPanelHeight = 500;

        /// <summary>
        /// Takes four format arguments in this order: server, database, user id, password.
        /// </summary>
        public static string strConnectionString = "Server={0};DataBase={1};uid={2};pwd={3}";
        public static string strTableAlarmInLink = "TBL_ALARMINLINK";
        public static string strTableDeviceList = "TBL_DEVICELIST";
        public static string strTableCameraNames = "TBL_CAMERANAMES";
        public static string strTableUserList = "TBL_USERLIST";
        public static string strTableGroupList = "TBL_GROUPLIST";
        public static string strTableAuthority = "TBL_AUTHORITY";
        public static string strTableEventTrigger = "TBL_EVENTTRIGGER";
        public static string strTableEmailSetup = "TBL_EMAILSETUP";
        public static string strTableEmailRecipient = "TBL_EMAILRECIPIENT";
        public static string strTableReferenceUser = "TBL_REFUSER";
        public static string strTableReferenceDept = "TBL_REFDEPT";
        public static string strViewReferenceUser = "VIEW_REFUSER";
        public static string strViewReferenceDept = "VIEW_REFDEPT";
        public static string strTableUserDevice = "TBL_USERDEVICE";
        public static string strTableMasterDevices = "TBL_MASTERDEVICE";
        public static string strViewDeviceListEx = "VIEW_DEVICELISTEX";
        public static string strViewDeviceListExEx = "VIEW_DEVICELISTEXEX";
        public static string strViewAllDeviceListEx = "VIEW_ALLDEVICELISTEX";
        public static string strViewMasterDeviceEx = "VIEW_MASTERDEVICEEX";
        public static string strViewUserDeviceEx = "VIEW_USERDEVICEEX";
        public static string strTableDeviceGroupDef = "TBL_DEVICEGROUPDEF";
        public static string strTableDeviceGroup = "TBL_DEVICEGROUP";
        public static string strTableEventSound = "TBL_EVENTSOUND";
        public static string strTableUserAccess = "TBL_USERACCESS";
        public static string strViewUserAccess = "VIEW_USERACCESS";

        /// <summary>
        /// The two arrays are parallel: entry i of the second is entry i of the first with "_s"
        /// appended. Both must keep the same length and order so one index addresses both.
        /// </summary>
        public static string[] strEnabledMenuKey = new string[] { "device", "user", "alarmin", "event", "database", "network", "logout", "client" };
        public static string[] strSelectedMenuKey = new string[] { "device_s", "user_s", "alarmin_s", "event_s", "database_s", "network_s", "logout_s", "client_s" };

        /// <summary>
        /// The new record's id fills {0}; for example, id 7 gives "NewUser7", and UserPanel builds
        /// group names from strDefaultGroupName the same way.
        /// </summary>
        public static string strDefaultUserName = "NewUser{0}";
        public static string strDefaultGroupName = "NewGroup{0}";

        public static string strDatabaseWizardExe = "DALBENODatabaseWizard.exe";

        public static Color colorDeletedData = Color.DarkGray;
        public static Color colorNormalData = Color.White;

        public static int nPhotoWidth = 240;
        public static int nPhotoHeight = 320;
    }    

    class ReferenceUserListItem
    {
        public ReferenceUserListItem() { }
        /// <summary>
        /// Copies every field one by one; photo copies only the reference, so the copy and the
        /// original share one Image object.
        /// </summary>
        public ReferenceUserListItem(ReferenceUserListItem item)
        {
            this.index = item.index;
            this.firstname = item.firstname;
            this.lastname = item.lastname;
            this.email = item.email;
            this.phoneno = item.phoneno;
            this.deptid = item.deptid;
            this.deptname = item.deptname;
            this.name = item.name;
            this.photo = item.photo;
        }
        public int index;
        public string firstname = "";
        public string lastname = "";
        public string email = "";
        public string phoneno = "";
        public int deptid;
        public string deptname = "";
        public string name = "";
        public Image photo;
        /// <summary>
        /// Lists show name, which is stored on its own and is not built here from firstname and
        /// lastname.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }

    class ReferenceDeptListItem
    {
        public int index;
        /// <summary>
        /// The displayed text is deptname; index is not shown.
        /// </summary>
        public override string ToString()
        {
            return deptname;
        }
        public string deptname = "";
    }

    public class DeviceTypeListItem
    {
        public int index;
        public int protocol;
        public int connecttype;
        public int defaultport1;
        public int defaultport2;
        public int defaultport3;
        public int channels;
        public string name = "";
        public string defaultuser = "";
        public string defaultpassword = "";
        /// <summary>
        /// Combo boxes of device types display this name.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
}
