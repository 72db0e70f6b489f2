/*
 * Shared data types for tree views: two node comparers, BasicItemData as the base of the item
 * records, site and channel records, and NodeTag for per-node state. The comparers order TreeNodes
 * by their Text using the Windows shell's logical string comparison, which ranks runs of digits by
 * numeric value. The descending comparer negates that result. The record classes only hold the
 * values passed to their constructors or set later.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TelveTia
{
    class TaskParam
    {
        public string Name { get; set; }
        public bool Highlight { get; set; }
        public EventHandler CompleteEventHandler { get; set; }
    }

    class NodeAscendSorter : System.Collections.IComparer
    {
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        static extern int StrCmpLogicalW(String x, String y);
        #region IComparer Members
        /// <summary>
        /// Compares node Text so that "Cam 2" sorts before "Cam 10", where an ordinal comparison
        /// would put "Cam 10" first. If either argument is not a TreeNode, the as cast gives null
        /// and reading Text throws. The exception is then logged and 0 is returned, which treats
        /// the pair as equal.
        /// </summary>
        public int Compare(object x, object y)
        {
            TreeNode tx = x as TreeNode;
            TreeNode ty = y as TreeNode;
            try
            {
                return StrCmpLogicalW(tx.Text, ty.Text);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
            return 0;
        }
        #endregion
    }
    class NodeDescendSorter : System.Collections.IComparer
    {
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        static extern int StrCmpLogicalW(String x, String y);
        #region IComparer Members
        public int Compare(object x, object y)
        {
            TreeNode tx = x as TreeNode;
            TreeNode ty = y as TreeNode;
            try
            {
                // Multiplying by -1 flips the sign, turning the ascending order into a descending
                // one. Equal names still compare as 0.
                return StrCmpLogicalW(tx.Text, ty.Text) * -1;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
            return 0;
        }
        #endregion
    }
    public class BasicItemData
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public object DetailObject { get; set; }
        /// <summary>
        /// Type is not a parameter and starts at 0. Subclasses set it after this constructor has
        /// run.
        /// </summary>
        public BasicItemData(int id = 0, string name = "", object detailobject = null)
        {
            ID = id;
            Name = name;
            DetailObject = detailobject;
        }
    }
    public class SiteData
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public object DetailObject { get; set; }
        public int ChannelCount { get; set; }
        public int AlarmInCount { get; set; }
        public int AlarmOutCount { get; set; }
        public string DeviceType { get; set; }
        /// <summary>
        /// The parameter order differs from the property order: devicetype comes third, before
        /// detailobject.
        /// </summary>
        public SiteData(
                        int id = 0, 
                        string name = "", 
                        string devicetype = "",
                        object detailobject = null,
                        int channelcount = 0,
                        int alarmincount = 0,
                        int alarmoutcount = 0
                        )
        {
            ID = id;
            Name = name;
            DeviceType = devicetype;
            DetailObject = detailobject;
            ChannelCount = channelcount;
            AlarmInCount = alarmincount;
            AlarmOutCount = alarmoutcount;
        }
    }
    public class ChannelData
    {
        public int DeviceID { get; set; }
        public int ID { get; set; }
        public string Name { get; set; }
        public int AlarmInCount { get; set; }
        public int AlarmOutCount { get; set; }
        public ChannelData(
                        int deviceid = 0,
                        int id = 0, 
                        string name = "", 
                        int alarmincount = 0,
                        int alarmoutcount = 0
                        )
        {
            DeviceID = deviceid;
            ID = id;
            Name = name;
            AlarmInCount = alarmincount;
            AlarmOutCount = alarmoutcount;
        }
    }
    public class ChannelDataList : List<ChannelData>
    {
        public ChannelDataList() : base() { }
        /// <summary>
        /// Seeds the list from the array in order. A null array throws on data.Length.
        /// </summary>
        public ChannelDataList(ChannelData[] data) : base()
        {
            for (int i = 0; i < data.Length; i++)
                this.Add(data[i]);
        }
    }

    public class NodeTag
    {
        public int ID { get; set; }
        public int MasterID { get; set; }
        public Boolean Value { get; set; }
        public object Extra { get; set; }
        public bool EventDisabled { get; set; }
        public bool Enabled { get; set; }
        public bool Unknown { get; set; }
        public bool Searched { get; set; }
        public System.Drawing.Color OriginalForeColor { get; set; }
        public System.Drawing.Color OriginalBackColor { get; set; }
        /// <summary>
        /// Three-way flag: 0 reads as "No", 1 as "Yes" and any other value as "Unknown". The
        /// constructor starts both support flags at -1, so a new tag reports "Unknown" until a
        /// caller sets them.
        /// </summary>
        public int IsSupportStatus { get; set; }
        public int IsSupportRecord { get; set; }
        public string Version { get; set; }


        public string IsSupportStatusString
        {
            get
            {
                if (IsSupportStatus == 0)
                    return "No";
                else if (IsSupportStatus == 1)
                    return "Yes";
                else
                    return "Unknown";
            }
        }

        public string IsSupportRecordString
        {
            get
            {
                if (IsSupportRecord == 0)
                    return "No";
                else if (IsSupportRecord == 1)
                    return "Yes";
                else
                    return "Unknown";
            }
        }

        /// <summary>
        /// Enabled defaults to true while the other flags default to false. MasterID, Version and
        /// the two colours keep their type defaults until assigned.
        /// </summary>
        public NodeTag(int id = 0, Boolean value = false, object extra = null, bool eventdisabled = false, bool enabled = true)
        {
            ID = id;
            Value = value;
            Extra = extra;
            EventDisabled = eventdisabled;
            Enabled = enabled;
            IsSupportStatus = -1;
            IsSupportRecord = -1;
        }
    }
    public class TreeNodeList : List<TreeNode>
    {
        public TreeNodeList() : base() { }
    }
}
