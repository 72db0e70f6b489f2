/*
 * Models one icon placed on a map, and the list that applies status changes to such icons. Each
 * item wraps four records: a master record for identity and device address, a location for
 * placement and transform, a field of view with three points, and an icon library entry that
 * supplies image file names. Most properties forward to these records and raise change
 * notifications so a bound view redraws. Setting the status or the icon also notifies dependent
 * properties such as CurrentImageFile. The list matches items by master UID, by item type and id,
 * or by device, camera and I/O index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DorreBex.Data
{
    public class EMapItemData : INotifyPropertyChanged
    {
        /// <summary>
        /// Backs both CurrentImageStatus and CurrentImageStatusInteger.
        /// </summary>
        private ENUM_ICONSTATUS m_enCurrentImageStatus;
        private bool m_bSelected;

        #region Public Properties

        private IconLibraryData m_IconLibraryObject;

        /// <summary>
        /// Copied from the master record once, in the constructor, and not kept in step with it
        /// afterwards.
        /// </summary>
        private int m_UID;
        public int UID
        {
            get { return m_UID; }
            set
            {
                m_UID = value;
                NotifyPropertyChanged("UID");
            }
        }
        public MasterDeviceData MasterDeviceObject { get; set; }

        /// <summary>
        /// Also notifies IconUID and the three status-image properties, because CurrentImageFile is
        /// built from the icon entry.
        /// </summary>
        public IconLibraryData IconLibraryObject
        {
            get { return m_IconLibraryObject; }
            set
            {
                m_IconLibraryObject = value;
                NotifyPropertyChanged("IconLibraryObject");
                NotifyPropertyChanged("IconUID");
                NotifyPropertyChanged("CurrentImageStatus");
                NotifyPropertyChanged("CurrentImageFile");
                NotifyPropertyChanged("CurrentImageStatusInteger");
            }
        }

        public LocationData LocationObject { get; set; }
        public FieldOfViewData FieldOfViewObject { get; set; }

        /// <summary>
        /// Reads from the master record. The setter only logs the value and stores nothing.
        /// </summary>
        public string Name
        {
            get
            {
                if (MasterDeviceObject == null) return "";
                return MasterDeviceObject.Name;
            }
            set {
                Console.WriteLine("EMapItemData : Set Name {0}", value);
            }
        }
        
        /// <summary>
        /// These forwarding getters return 0 or "" when there is no master record, and their
        /// setters then do nothing.
        /// </summary>
        public int ItemID
        {
            get
            {
                if (MasterDeviceObject == null) return 0;
                return MasterDeviceObject.ItemID;
            }
            set {
                if (MasterDeviceObject != null) MasterDeviceObject.ItemID = value;
            }
        }

        public int ItemType
        {
            get
            {
                if (MasterDeviceObject == null) return 0;
                return MasterDeviceObject.ItemType;
            }
            set
            {
                if (MasterDeviceObject != null) MasterDeviceObject.ItemType = value;
            }

        }

        public string ItemTypeString
        {
            get
            {
                if (MasterDeviceObject == null) return "";
                return MasterDeviceObject.ItemTypeString;
            }
        }

        public int ParentItemID
        {
            get
            {
                if (MasterDeviceObject == null) return 0;
                return MasterDeviceObject.ParentItemID;
            }
            set
            {
                if (MasterDeviceObject != null) MasterDeviceObject.ParentItemID = value;
            }
        }

        public string ParentItemName
        {
            get
            {
                if (MasterDeviceObject == null) return "";
                return MasterDeviceObject.ParentItemName;
            }
        }

        /// <summary>
        /// Maps the status to an icon file. EVENT and any unlisted status use the normal image.
        /// Example: icon UID 5 in category 2 with status OFFLINE under library path P gives P
        /// followed by "5_2_f.gif".
        /// </summary>
        public string CurrentImageFile
        {
            get
            {
                if (IconLibraryObject == null) return "";
                switch (CurrentImageStatus)
                {
                    case ENUM_ICONSTATUS.NORMAL:
                    case ENUM_ICONSTATUS.EVENT:
                        return IconLibraryObject.NormalImageFile;
                    case ENUM_ICONSTATUS.ONLINE:
                        return IconLibraryObject.OnlineImageFile;
                    case ENUM_ICONSTATUS.DISABLED:
                        return IconLibraryObject.DisabledlImageFile;
                    case ENUM_ICONSTATUS.OFFLINE:
                        return IconLibraryObject.OfflineImageFile;
                    default:
                        return IconLibraryObject.NormalImageFile; 
                }
            }
        }

        /// <summary>
        /// Reads IconLibraryObject without a null check; the constructor always supplies one.
        /// </summary>
        public int IconUID
        {
            get { return IconLibraryObject.UID; }
        }

        /// <summary>
        /// Also notifies CurrentImageFile and CurrentImageStatusInteger, so a view bound to the
        /// file name swaps the image.
        /// </summary>
        public ENUM_ICONSTATUS CurrentImageStatus
        {
            get { return m_enCurrentImageStatus; }
            set
            {
                m_enCurrentImageStatus = value;
                NotifyPropertyChanged("CurrentImageStatus");
                NotifyPropertyChanged("CurrentImageFile");
                NotifyPropertyChanged("CurrentImageStatusInteger");
            }
        }

        /// <summary>
        /// The setter writes the backing field directly and raises no notification.
        /// </summary>
        public int CurrentImageStatusInteger
        {
            get
            {
                return (int)m_enCurrentImageStatus;
            }
            set
            {
                m_enCurrentImageStatus = (ENUM_ICONSTATUS)value;
            }
        }
        
        /// <summary>
        /// Relative size and position are the location's stored doubles. Without a location they
        /// read 0, and the setters still notify even though nothing is stored.
        /// </summary>
        public double RelativeWidth
        {
            get
            {
                if (LocationObject == null) return 0;
                return LocationObject.Width;
            }
            set
            {
                if (LocationObject != null) { LocationObject.Width = value;}
                NotifyPropertyChanged("RelativeWidth");
            }
        }

        public double RelativeHeight
        {
            get
            {
                if (LocationObject == null) return 0;
                return LocationObject.Height;
            }
            set
            {
                if (LocationObject != null) { LocationObject.Height = value; }
                NotifyPropertyChanged("RelativeHeight");
            }
        }

        public double RelativeX
        {
            get
            {
                if (LocationObject == null) return 0;
                return LocationObject.X;
            }
            set
            {
                if (LocationObject != null) { LocationObject.X = value; }
                NotifyPropertyChanged("RelativeX");
            }
        }

        public double RelativeY
        {
            get
            {
                if (LocationObject == null) return 0;
                return LocationObject.Y;
            }
            set
            {
                if (LocationObject != null) { LocationObject.Y = value; }
                NotifyPropertyChanged("RelativeY");
            }
        }

        /// <summary>
        /// Actual sizes are read-only here and raise no notification.
        /// </summary>
        public int ActualWidth
        {
            get
            {
                if (LocationObject == null) return 0;
                return LocationObject.ActualWidth;
            }
        }

        public int ActualHeight
        {
            get
            {
                if (LocationObject == null) return 0;
                return LocationObject.ActualHeight;
            }
        }

        /// <summary>
        /// The flip, rotation and vision properties use their record without a null check, relying
        /// on the defaults the constructor supplies.
        /// </summary>
        public bool VirticalFlip
        {
            get { return LocationObject.VirticalFlip; }
            set
            {
                LocationObject.VirticalFlip = value;
                NotifyPropertyChanged("VirticalFlip");
            }
        }

        public bool HorizontalFlip
        {
            get { return LocationObject.HorizontalFlip; }
            set
            {
                LocationObject.HorizontalFlip = value;
                NotifyPropertyChanged("HorizontalFlip");
            }
        }


        public double RotateAngle
        {
            get { return LocationObject.RotateAngle; }
            set
            {
                LocationObject.RotateAngle = value;
                NotifyPropertyChanged("RotateAngle");
            }
        }

        /// <summary>
        /// Each vision property exposes one field-of-view value (opacity, visibility or one
        /// coordinate of its three points), and each setter notifies under its own name.
        /// </summary>
        public double VisionOpacity
        {
            get { return FieldOfViewObject.Opacity; }
            set
            {
                FieldOfViewObject.Opacity = value;
                NotifyPropertyChanged("VisionOpacity");
            }
        }

        public double VisionPointX1
        {
            get { return FieldOfViewObject.X1; }
            set
            {
                FieldOfViewObject.X1 = value;
                NotifyPropertyChanged("VisionPointX1");
            }
        }

        public double VisionPointX2
        {
            get { return FieldOfViewObject.X2; }
            set
            {
                FieldOfViewObject.X2 = value;
                NotifyPropertyChanged("VisionPointX2");
            }
        }

        public double VisionPointX3
        {
            get { return FieldOfViewObject.X3; }
            set
            {
                FieldOfViewObject.X3 = value;
                NotifyPropertyChanged("VisionPointX3");
            }
        }

        public double VisionPointY1
        {
            get { return FieldOfViewObject.Y1; }
            set
            {
                FieldOfViewObject.Y1 = value;
                NotifyPropertyChanged("VisionPointY1");
            }
        }

        public double VisionPointY2
        {
            get { return FieldOfViewObject.Y2; }
            set
            {
                FieldOfViewObject.Y2 = value;
                NotifyPropertyChanged("VisionPointY2");
            }
        }

        public double VisionPointY3
        {
            get { return FieldOfViewObject.Y3; }
            set
            {
                FieldOfViewObject.Y3 = value;
                NotifyPropertyChanged("VisionPointY3");
            }
        }

        public bool VisionVisible
        {
            get { return FieldOfViewObject.Visible; }
            set
            {
                FieldOfViewObject.Visible = value;
                NotifyPropertyChanged("VisionVisible");
            }
        }

        /// <summary>
        /// Every assignment is also logged to the console.
        /// </summary>
        public bool Selected
        {
            get { return m_bSelected; }
            set
            {
                m_bSelected = value;
                Console.WriteLine("EMapItemData : Set Selected {0}", value);
                NotifyPropertyChanged("Selected");
            }
        }

        /// <summary>
        /// Holds any object the caller attaches; nothing in this file reads it.
        /// </summary>
        private object m_objReference = null;
        public object Reference
        {
            get { return m_objReference; }
            set 
            { 
                m_objReference = value;
                NotifyPropertyChanged("Reference");
            }
        }

        /// <summary>
        /// Labels start hidden.
        /// </summary>
        private bool m_bLabelVisibility = false;
        public bool LabelVisibility
        {
            get { return m_bLabelVisibility; }
            set
            {
                m_bLabelVisibility = value;
                NotifyPropertyChanged("LabelVisibility");
            }
        }


        #endregion

        /// <summary>
        /// Each missing part gets a default: an empty master record, a location at the origin with
        /// opacity 1.0, a hidden field of view with opacity 0.5, and icon entry 0 with an empty
        /// library path. UID is read last, after the master record is ensured.
        /// </summary>
        public EMapItemData(MasterDeviceData masterdata=null, LocationData locationdata=null, FieldOfViewData fieldofviewdata=null, IconLibraryData icondata=null)
        {
            MasterDeviceObject = masterdata;
            LocationObject = locationdata;
            FieldOfViewObject = fieldofviewdata;
            IconLibraryObject = icondata;
            if ( MasterDeviceObject == null ) MasterDeviceObject = new MasterDeviceData(0,"",0,0,0,"",0);
            if (LocationObject == null) LocationObject = new LocationData(0, 0, 0, 0, 0, false, false, 1.0 );
            if (FieldOfViewObject == null) FieldOfViewObject = new FieldOfViewData(false, 0, 0, 0, 0, 0 , 0, 0.5);
            if (IconLibraryObject == null) IconLibraryObject = new IconLibraryData(0, 0, false, "");
            UID = MasterDeviceObject.UID;
        }

        public void ChangeStatus()
        {

        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            if ( PropertyChanged != null ) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }

    public class EMapItemDataList : List<EMapItemData>
    {
        public EMapItemDataList()
        {
        }

        /// <summary>
        /// Only the first item whose master UID matches is changed and returned. Returns null when
        /// none matches.
        /// </summary>
        public EMapItemData SetCurrentStatusByMasterID( int masterid, ENUM_ICONSTATUS status)
        {
            for (int n = 0; n < Count; n++)
            {
                if (this[n].MasterDeviceObject.UID == masterid) 
                {
                    this[n].CurrentImageStatus = status;
                    return this[n];
                }
            }
            return null;
        }

        /// <summary>
        /// The item type and the item id must both match. A parentid above 0 also
        /// requires the master ParentUID to equal it; 0 or less skips that test. Only the first hit
        /// changes.
        /// </summary>
        public EMapItemData SetCurrentStatusByItemID(int parentid, int itemid, int itemtype, ENUM_ICONSTATUS status)
        {
            for (int n = 0; n < Count; n++)
            {
                if (this[n].MasterDeviceObject.ItemType == itemtype &&
                    this[n].MasterDeviceObject.ItemID == itemid)
                {
                    if (parentid > 0)
                    {
                        // A type-and-id match with a different ParentUID does not stop the scan; a
                        // later item may still match.
                        if (this[n].MasterDeviceObject.ParentUID == parentid)
                        {
                            this[n].CurrentImageStatus = status;
                            return this[n];
                        }
                    }
                    else
                    {
                        this[n].CurrentImageStatus = status;
                        return this[n];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike the two methods above, this changes every matching item, not just the first, and
        /// returns true if any changed. Matching uses the address derived in MasterDeviceData: a
        /// recorder itself is addressed as (id, -1, -1), and camera 2 on device 7 as (7, 2, -1).
        /// </summary>
        public bool SetCurrentStatusByDeviceID(int deviceid, int camera, int ioindex, ENUM_ICONSTATUS status)
        {
            bool bHit = false;
            for (int n=0; n<Count; n++)
            {
                if (this[n].MasterDeviceObject.DeviceID == deviceid &&
                    this[n].MasterDeviceObject.Camera == camera &&
                    this[n].MasterDeviceObject.IOIndex == ioindex)
                {
                    this[n].CurrentImageStatus = status;
                    bHit = true;
                }
            }
            return bHit;
        }
    }

}
