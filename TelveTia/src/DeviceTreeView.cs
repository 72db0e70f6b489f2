/*
 * Implements a WinForms user control that wraps a TreeViewEx and shows sites, groups, cameras and
 * alarm input/output nodes. It also handles checking, dragging, label editing, searching and
 * enabled/disabled styling for those nodes. Each node's kind is carried in TreeNode.Name (site,
 * group, camera, iodevice, input, output, dummy), and its Tag usually holds a NodeTag with an ID,
 * a MasterID and an Extra data object. Nearly every lookup or state change first tests Name and
 * then casts Tag, so a node built by one method must match what the others expect. The builders
 * insert through AddNodeInvokeSafe, which runs the insert on the control's UI thread when called
 * from another thread. With DynamicLoad, site nodes hold only a dummy child until expanded;
 * BeforeExpand fills them from GroupItemData.ChildItems and AfterCollapse empties them again. A
 * search runs on the UI thread through a Task, marks matches, and stores them in m_lstSearchNodes
 * so GotoNextSearchedNode can cycle through them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using System.Linq;

using System.Windows.Forms.Design;

using System.Threading.Tasks;


namespace TelveTia
{
    /// <summary>
    /// Hosts a single TreeViewEx, tvControl, docked to fill the control, together with the image
    /// list whose keys the node ImageKey values refer to. Public members mostly either build nodes
    /// or query nodes by their Name marker and NodeTag.
    /// </summary>
    public class DeviceTreeView : UserControl
    {

        /// <summary>
        /// In STRING mode, tvControl_ItemDrag also places a comma-joined description of the dragged
        /// item on the clipboard before starting the drag. NODE, the default value 0, only starts
        /// the drag with the selected node list.
        /// </summary>
        public enum ENUM_DRAGMODE
        {
            NODE,
            STRING,
        }
        public enum ENUM_MOUSEDOWNSELECT
        {
            NONE,
            LEFT,
            RIGHT,
            BOTH,
        }

        /// <summary>
        /// NONE makes BeforeCheck and AfterCheck do nothing. EXCLUSIVE keeps checked cameras inside
        /// one site by unchecking every other site and caps checks per site. MULTISITE allows
        /// checks across sites, with MaxCheckSelection applied over the whole tree.
        /// </summary>
        public enum ENUM_CHECKSELECTOPTION
        {
            NONE,
            EXCLUSIVE,
            MULTISITE,
        }
        /// <summary>
        /// Passed to AddDevice as an int. INPUT, which is 0, selects the input key; any other value
        /// is treated as output.
        /// </summary>
        public enum ENUM_ALARMTYPE
        {
            INPUT,
            OUTPUT,
        }

        /// <summary>
        /// Mirrors the GroupItemData item-type constants, so enum values can be compared with
        /// GroupItemData.Type after casting to int.
        /// </summary>
        public enum ENUM_DEVICEGROUPITEMTYPE
        {
            SITE = GroupItemData.ITEMTYPE_SITE,
            CAMERA = GroupItemData.ITEMTYPE_CAMERA,
            INPUT = GroupItemData.ITEMTYPE_INPUT,
            OUTPUT = GroupItemData.ITEMTYPE_OUTPUT,
            GROUP = GroupItemData.ITEMTYPE_GROUP,
            UNKNOWN =   GroupItemData.ITEMTYPE_UNKNOWN,
        }

        /// <summary>
        /// SubType values. A GROUP_BY_CAMERA group is treated like a site for its image key, its
        /// check rules, IsNodeTypeSite and drag handling. A GROUP_BY_DEVICE group gets the group
        /// image.
        /// </summary>
        public enum ENUM_DEVICEGROUPITEM_SUBTYPE
        {
            GROUP_BY_DEVICE = 0,
            GROUP_BY_CAMERA = 1,
        }
        /// <summary>
        /// Fields in order: MasterID, ID, Type (as its integer value), ParentID, Name. For example,
        /// MasterID 12, ID 3, ParentID 5 and name Lobby produce "12,3,&lt;type&gt;,5,Lobby".
        /// </summary>
        public const string constDragStringFormat = "{0},{1},{2},{3},{4}";

        public const string constGroupCameraKey = "groupcamera";

        /// <summary>
        /// The node Name values below act as type markers. Nodes.Find, the recursive finders and
        /// the Is*Node helpers all match on them, and the same strings double as image keys.
        /// </summary>
        public const string constGroupKey = "group";
        public const string constSiteKey = "site";
        public const string constCameraKey = "camera";

        /// <summary>
        /// Name of the container node that collects input and output children under one parent.
        /// AddDevice, AddDeviceItemList and AddGroupItem create at most one per parent, and it
        /// carries no Tag.
        /// </summary>
        public const string constAlarmKey = "iodevice";
        public const string constAlarmInputKey = "input";
        public const string constAlarmOutputKey = "output";

        /// <summary>
        /// Alternate image keys set by the state methods: disabled camera, unknown camera, site in
        /// error, and alarm input switched on.
        /// </summary>
        public const string constCameraDisableKey = "camera_d";
        public const string constCameraUnknownKey = "camera_u";
        public const string constSiteErrorKey = "error";
        public const string constAlarmInputOnKey = "input_s";

        /// <summary>
        /// Name of the placeholder child added under nodes when DynamicLoad is set, so the expand
        /// glyph shows before the real children are loaded. tvControl_BeforeExpand replaces it only
        /// for site nodes.
        /// </summary>
        public const string constDummy = "dummy";

        /// <summary>
        /// Re-raised from tvControl's handlers. Most pass tvControl as the sender;
        /// TreeView_ItemDrag and TreeView_CameraChecked pass the sender they received.
        /// </summary>
        public event MouseEventHandler TreeView_MouseDown;
        public event TreeNodeMouseClickEventHandler TreeView_NodeClick;
        public event ItemDragEventHandler TreeView_ItemDrag;
        public event TreeViewEventHandler TreeView_CameraChecked;
        public event NodeLabelEditEventHandler TreeView_BeforeLabelEdit;
        public event NodeLabelEditEventHandler TreeView_AfterLabelEdit;
        public event TreeViewCancelEventHandler TreeView_BeforeSelect;
        public event TreeViewEventHandler TreeView_AfterSelect;
        public event NodeLabelEditEventHandler TreeView_AfterLabelEditWithoutChange;

        /// <summary>
        /// Raised from mouse down when the hit test finds no node, that is, a click on empty space
        /// in the tree.
        /// </summary>
        public event MouseEventHandler TreeView_NCNodeClick;
        
        public DeviceTreeView()
        {
            // The defaults below run after InitializeComponent because several properties, such as
            // EnabledLabelEdit, write straight through to tvControl, which exists only after that
            // call.
            InitializeComponent();

            // 기본값.
            VisibleCameras = true;
            CheckSelectOption = ENUM_CHECKSELECTOPTION.NONE;
            EnabledSiteForeColor = Color.Blue;
            DisabledSiteForeColor = Color.Red;

            DisabledCameraForeColor = Color.LightGray;
            EnabledCameraForeColor = Color.Black;

            DisabledEventsSiteForeColor = Color.Gray;

            BlinkForeColor = Color.Red;

            AlarmInOnForeColor = Color.Red;
            AlarmInOffForeColor = Color.Black;

            DisabledEventsSiteBackColor = Color.Aqua;
            EnabledSiteBackColor = Color.White;

            SelectedForeColor = Color.LimeGreen;

            MaxCheckSelection = 0;

            EnabledDragSite = true;
            EnabledDragCamera = true;

            EnabledLabelEdit = false;

            DefaultAlarmTitle = "IO Devices";

            DefaultCameraPrefix = "Cam";
            DefaultInputPrefix = "Input";
            DefaultOutputPrefix = "Output";
        }

        #region class public variables
        /// <summary>
        /// Has no initializer, so it starts as NODE.
        /// </summary>
        public ENUM_DRAGMODE DragMode { get; set; }
        /// <summary>
        /// When true, groups and sites get a dummy child instead of their ChildItems, expand and
        /// collapse load and unload site children, and search uses FindTreeNodeByNameEx so that it
        /// can load children that contain a match.
        /// </summary>
        public bool DynamicLoad { get; set; }

        /// <summary>
        /// Node Name values for which F2 or CheckTreeviewBeginLabelEdit may start a label edit.
        /// While the list is empty, neither path starts an edit.
        /// </summary>
        private List<string> m_lstEditableLabelKey = new List<string>();

        /// <summary>
        /// Nodes marked by the last search, in the order the recursive search visited them.
        /// ClearSearch empties the list after restoring each node's colors.
        /// </summary>
        private List<TreeNode> m_lstSearchNodes = new List<TreeNode>();
        /// <summary>
        /// Index into m_lstSearchNodes of the hit last shown. A value of -1 makes the next
        /// GotoNextSearchedNode call land on index 0.
        /// </summary>
        private int m_nCurrentSearchNodePostion = -1;
        #endregion

        #region properties
        public int SearchedCount
        {
            get
            {
                return m_lstSearchNodes.Count();
            }
        }
        public bool HideSelection
        {
            get
            {
                return tvControl.HideSelection;
            }
            set
            {
                tvControl.HideSelection = value;
            }
        }
        /// <summary>
        /// A value of 0, the default, means no limit. Otherwise it caps checked cameras per site
        /// (EXCLUSIVE) or over the whole tree (MULTISITE), and limits how many cameras
        /// CheckAllChildren checks.
        /// </summary>
        public int MaxCheckSelection { get; set; }
        /// <summary>
        /// Read by GetDisplayName for camera, input and output items. AddGroupItem overwrites it
        /// with its own showparentname argument on every call, so the last call decides later
        /// labels too.
        /// </summary>
        public bool ShowParentName { get; set; }

        /// <summary>
        /// When set, a right-button press on a node label also makes that node the selected node
        /// before the mouse events are raised.
        /// </summary>
        public bool MouseRightSelect { get; set; }
        /// <summary>
        /// Setting false detaches ilControl from the tree, which hides icons. Node ImageKey values
        /// are kept, so setting true again restores the icons.
        /// </summary>
        public bool UseImageList 
        {
            get
            {
             return tvControl.ImageList != null;
            }
            set
            {
                if (value == true)
                {
                    tvControl.ImageList = ilControl;
                }
                else
                {
                    tvControl.ImageList = null;
                }
            }
        }
        public bool EnabledDragSite { get; set; }
        /// <summary>
        /// tvControl_ItemDrag returns at once when this is false, for every node type and not only
        /// for cameras.
        /// </summary>
        public bool EnabledDragCamera { get; set; }
        /// <summary>
        /// Not set in the constructor, so it defaults to false, and input and output nodes are not
        /// dragged until it is enabled.
        /// </summary>
        public bool EnabledDragIODevices { get; set; }

        /// <summary>
        /// Besides tvControl's own setting, this also gates the F2 shortcut in tvControl_KeyDown.
        /// </summary>
        public bool EnabledLabelEdit
        {
            get
            {
                return tvControl.EnableLabelEdit;
            }
            set
            {
                tvControl.EnableLabelEdit = value;
            }
        }
        public bool EnabledMultiSelection
        {
            get
            {
                return tvControl.EnabledMultiSelection;
            }
            set
            {
                tvControl.EnabledMultiSelection = value;
            }
        }
        /// <summary>
        /// Exposes the inner control. Sort assigns its node sorter through this property.
        /// </summary>
        public TreeViewEx TreeView
        {
            get
            {
                return tvControl;
            }
        }
        
        public bool CheckBoxes
        {
            get
            {
                return tvControl.CheckBoxes;
            }
            set
            {
                tvControl.CheckBoxes = value;
            }
        }

        /// <summary>
        /// When set, a site with SubType &gt; 0 and a non-empty SubTypeName is labelled
        /// "[SubTypeName] Name".
        /// </summary>
        public bool ShowDeviceType { get; set; }

        /// <summary>
        /// Hidden from the designer and from property serialization. The constructor sets it to
        /// NONE, which turns the check logic off.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ENUM_CHECKSELECTOPTION CheckSelectOption { get; set; }
        /// <summary>
        /// Not set in the constructor, so alarm input/output nodes stay hidden until it is enabled.
        /// The builders return null for input and output items while it is false, and likewise for
        /// cameras while VisibleCameras is false.
        /// </summary>
        public bool VisibleAlarmDevices { get; set; }
        public bool VisibleCameras { get; set; }

        /// <summary>
        /// AddSite uses the enabled color when a site has channels and the disabled color when it
        /// has none. SetSiteDisconnectTreeNodeState also applies the disabled color.
        /// </summary>
        public Color EnabledSiteForeColor { get; set; }
        public Color DisabledSiteForeColor { get; set; }

        public Color EnabledCameraForeColor { get; set; }
        public Color DisabledCameraForeColor { get; set; }

        /// <summary>
        /// Applied by SetSiteTreeNodeState when events are disabled for a site;
        /// EnabledSiteBackColor restores the background otherwise.
        /// </summary>
        public Color DisabledEventsSiteForeColor { get; set; }
        public Color DisabledEventsSiteBackColor { get; set; }

        public Color EnabledSiteBackColor { get; set; }

        public Color BlinkForeColor { get; set; }
        public Color AlarmInOnForeColor { get; set; }
        public Color AlarmInOffForeColor { get; set; }
        /// <summary>
        /// Foreground color given to search hits. The original colors are saved in the NodeTag and
        /// restored by ResetTreeNode.
        /// </summary>
        public Color SelectedForeColor { get; set; }
        

        /// <summary>
        /// Prefixes for generated names of the form "Prefix N", with N one-based. For example,
        /// index 0 with the prefix Input gives "Input 1".
        /// </summary>
        public string DefaultInputPrefix { get; set; }
        public string DefaultOutputPrefix { get; set; }
        public string DefaultCameraPrefix { get; set; }
        /// <summary>
        /// Text of every iodevice container node created from here on.
        /// </summary>
        public string DefaultAlarmTitle { get; set; }

        #endregion

        #region internal functions
        /// <summary>
        /// Builds a site node through AddSite, then camera nodes for the first min(ChannelCount,
        /// list count) channels. For example, ChannelCount 16 with 8 entries yields 8 cameras, and
        /// ChannelCount 4 with 8 entries yields 4. Alarm devices go under each camera's own
        /// iodevice container, and the site's own alarm devices go under a separate container
        /// directly below the site. sitedata must be non-null.
        /// </summary>
        public TreeNode AddDeviceList(SiteData sitedata, ChannelDataList channeldatalist)
        {
            TreeNode siteNode = AddSite(sitedata);
            
            if (VisibleCameras && channeldatalist != null)
            {
                // Math.Min keeps the index inside both the declared channel count and the actual
                // list.
                for (int jj = 0; jj < Math.Min(sitedata.ChannelCount, channeldatalist.Count); jj++)
                {
                    TreeNode cameraNode = AddCamera(siteNode, channeldatalist[jj]);
                    if (VisibleAlarmDevices)
                    {
                        for (int nn = 0; nn < channeldatalist[jj].AlarmInCount; nn++)
                        {
                            AddDevice(cameraNode, DefaultInputPrefix, nn, (int)ENUM_ALARMTYPE.INPUT);
                        }

                        for (int nn = 0; nn < channeldatalist[jj].AlarmOutCount; nn++)
                        {
                            AddDevice(cameraNode, DefaultOutputPrefix, nn, (int)ENUM_ALARMTYPE.OUTPUT);
                        }
                    }
                }
            }

            // Site-level inputs and outputs are added after the cameras, so the site's iodevice
            // container follows the camera nodes in child order.
            if (VisibleAlarmDevices)
            {
                for (int nn = 0; nn < sitedata.AlarmInCount; nn++)
                {
                    AddDevice(siteNode, DefaultInputPrefix, nn, (int)ENUM_ALARMTYPE.INPUT);
                }

                for (int nn = 0; nn < sitedata.AlarmOutCount; nn++)
                {
                    AddDevice(siteNode, DefaultOutputPrefix, nn, (int)ENUM_ALARMTYPE.OUTPUT);
                }
            }

            return siteNode;
        }

        /// <summary>
        /// Adds or reuses a root group or site node through AddGroup, then adds each entry of
        /// groupitemdata beneath it. A site that receives no entries is marked disconnected: red
        /// text, error icon and no children. That also removes anything AddGroup added from
        /// ChildItems and any dummy child.
        /// </summary>
        public TreeNode AddDeviceGroupList(GroupItemData groupparent, GroupItemDataList groupitemdata, bool showparentname = false, bool duplicatedelete = false)
        {
            TreeNode groupNode = AddGroup(groupparent, duplicatedelete);
            bool hasChild = false;
            if (groupitemdata != null)
            {
                for (int jj = 0; jj < groupitemdata.Count(); jj++)
                {
                    AddGroupItem(groupNode, groupitemdata[jj], showparentname);
                    hasChild = true;

                }
            }
            if (groupparent.Type == GroupItemData.ITEMTYPE_SITE)
            {
                if (hasChild == false)
                {
                    SetSiteDisconnectTreeNodeState(groupNode);
                }
            }
            return groupNode;
        }

        /// <summary>
        /// Accepts any object. A value that is not a TreeNode becomes null through the as-cast, so
        /// the group is added at the root.
        /// </summary>
        public TreeNode AddDeviceGroupListToParentEx(Object rootnode, GroupItemData groupparent, GroupItemDataList groupitemdata, bool showparentname = false, bool duplicatedelete = false)
        {
            return AddDeviceGroupListToParent(rootnode as TreeNode, groupparent, groupitemdata, showparentname, duplicatedelete);
        }

        /// <summary>
        /// Same as AddDeviceGroupList but under rootnode, or at the root when rootnode is null.
        /// Here the disconnected marking needs both Type and SubType to equal the site item-type
        /// constant.
        /// </summary>
        public TreeNode AddDeviceGroupListToParent(TreeNode rootnode, GroupItemData groupparent, GroupItemDataList groupitemdata, bool showparentname = false, bool duplicatedelete = false)
        {
            TreeNode groupNode = AddGroupToParent(rootnode, groupparent, duplicatedelete);
            bool hasChild = false;
            if (groupitemdata != null)
            {
                for (int jj = 0; jj < groupitemdata.Count(); jj++)
                {
                    AddGroupItem(groupNode, groupitemdata[jj], showparentname);
                    hasChild = true;

                }
            }
            if (groupparent.Type == GroupItemData.ITEMTYPE_SITE && groupparent.SubType == GroupItemData.ITEMTYPE_SITE)
            {
                if (hasChild == false)
                {
                    SetSiteDisconnectTreeNodeState(groupNode);
                }
            }
            return groupNode;
        }

        /// <summary>
        /// Builds a node from a DeviceItemData and nests it under the node whose MasterID equals
        /// item.ParentID. Parents must therefore be added before their children to nest. It returns
        /// null for unknown types, for hidden cameras or alarm devices, and, when checkexist is
        /// set, when a node with MasterID equal to item.ID already exists. An empty Name is filled
        /// in on the item itself; for example, a camera with ItemID 2 becomes "Cam 3".
        /// </summary>
        public TreeNode AddDeviceItemList(DeviceItemData item, bool checkexist = false)
        {
            if (checkexist)
            {
                // The existence check searches the whole tree depth-first. Subtrees under nodes
                // without a Tag, such as iodevice containers, are not searched.
                if (FindTreeNodeByMasterID(item.ID) != null)
                {
                    return null;
                }
            }
            TreeNode newnode = new TreeNode();
            TreeNode parent = null;
            string key = "";
            string text = "";
            
            if (item.Type == GroupItemData.ITEMTYPE_SITE)
            {
                key = constSiteKey;
            }
            else if (item.Type == GroupItemData.ITEMTYPE_CAMERA)
            {
                if (VisibleCameras == false)
                {
                    return null;
                }

                if (item.Name == "")
                {
                    item.Name = string.Format("{0} {1}", DefaultCameraPrefix, item.ItemID+1);
                }
                key = constCameraKey;
            }
            else if (item.Type == GroupItemData.ITEMTYPE_INPUT)
            {
                if (VisibleAlarmDevices == false)
                {
                    return null;
                }
                if (item.Name == "")
                {
                    item.Name = string.Format("{0} {1}", DefaultInputPrefix, item.ItemID+1);
                }
                key = constAlarmInputKey;
            }
            else if (item.Type == GroupItemData.ITEMTYPE_OUTPUT)
            {
                if (VisibleAlarmDevices == false)
                {
                    return null;
                }
                if (item.Name == "")
                {
                    item.Name = string.Format("{0} {1}", DefaultOutputPrefix, item.ItemID+1);
                }
                key = constAlarmOutputKey;
            }
            else
            {
                return null;
            }
            // ParentID of 0 or less, or a parent not loaded, leaves parent null: sites and cameras
            // then go to the root, and inputs and outputs to an alarm node at the root.
            if (item.ParentID > 0)
            {
                parent = FindTreeNodeByMasterID(item.ParentID);
            }
            text = item.Name;


            newnode.Name = key;
            newnode.Text = text;
            newnode.ImageKey = key;
            newnode.SelectedImageKey = key;
            newnode.StateImageKey = key;

            // The ID stores the per-device ItemID and the MasterID stores item.ID.
            // FindTreeNodeByMasterID relies on that MasterID to locate this node as a parent for
            // later items.
            NodeTag tagnew = new NodeTag(item.ItemID, false, item);
            tagnew.MasterID = item.ID;
            newnode.Tag = tagnew;

            // Inputs and outputs are placed under the parent's iodevice container, or under a
            // root-level one when parent is null. The container is created on first use and shared
            // by later devices under the same parent.
            if (key == constAlarmInputKey || key == constAlarmOutputKey)
            {
                TreeNode[] aresult = null;
                TreeNode alarmNode = null;
                aresult = (parent == null ? tvControl.Nodes : parent.Nodes).Find(constAlarmKey, false);
                if (aresult.Length == 0)
                {
                    alarmNode = new TreeNode();

                    alarmNode.Name = constAlarmKey;
                    alarmNode.Text = DefaultAlarmTitle;
                    alarmNode.ImageKey = constAlarmKey;
                    alarmNode.SelectedImageKey = constAlarmKey;
                    alarmNode.StateImageKey = constAlarmKey;

                    AddNodeInvokeSafe(parent, alarmNode);
                }
                else
                {
                    alarmNode = aresult[0];
                }
                AddNodeInvokeSafe(alarmNode, newnode);
            }
            else
            {
                AddNodeInvokeSafe(parent, newnode);
            }

            return newnode;
        }
        /// <summary>
        /// Replaces any root site whose NodeTag ID equals sitedata.ID. The old node is removed and
        /// the new one is inserted at the old index, so the site keeps its position; otherwise the
        /// site is appended. The tag's Extra is sitedata.DetailObject, so
        /// GetGroupItemDataByTreeNode yields data for this node only when that object is a
        /// GroupItemData.
        /// </summary>
        public TreeNode AddSite(SiteData sitedata)
        {
            #region check whether the site is already exist or no
            int nodeIndex = -1;
            TreeNode nodeFound = null;
            TreeNode[] results = tvControl.Nodes.Find(constSiteKey, false);
            for (int ii = 0; ii < results.Length; ii++)
            {
                if (results[ii].Tag != null)
                {
                    if (((NodeTag)(results[ii].Tag)).ID == sitedata.ID)
                    {
                        nodeIndex = results[ii].Index;
                        nodeFound = results[ii];
                        break;
                    }
                }
            }

            // nodeIndex stays -1 when no match exists. AddNode then appends instead of inserting.
            if (nodeIndex >= 0)
            {
                RemoveNodeInvokeSafe(nodeFound);
            }
            #endregion

            TreeNode siteNode = new TreeNode();
            siteNode.Name = constSiteKey;
            siteNode.Text = sitedata.Name;

            // A non-empty DeviceType is used as the image key, so the device type picks its own
            // icon. A site with ChannelCount <= 0 overrides it below with the error key.
            if (sitedata.DeviceType != null && sitedata.DeviceType.Length > 0)
            {
                siteNode.ImageKey = sitedata.DeviceType;
                siteNode.SelectedImageKey = sitedata.DeviceType;
                siteNode.StateImageKey = sitedata.DeviceType;
            }
            else
            {
                siteNode.ImageKey = constSiteKey;
                siteNode.SelectedImageKey = constSiteKey;
                siteNode.StateImageKey = constSiteKey;
            }
            

            NodeTag tag = new NodeTag(sitedata.ID, false, sitedata.DetailObject);
            siteNode.Tag = tag;
            // Zero or negative ChannelCount marks the site as failed: the disabled color plus the
            // error image.
            if (sitedata.ChannelCount > 0)
            {
                siteNode.ForeColor = EnabledSiteForeColor;
            }
            else
            {
                siteNode.ForeColor = DisabledSiteForeColor;

                siteNode.ImageKey = constSiteErrorKey;
                siteNode.SelectedImageKey = constSiteErrorKey;
                siteNode.StateImageKey = constSiteErrorKey;
            }

            AddNodeInvokeSafe(null, siteNode, nodeIndex);
            return siteNode;
        }

        /// <summary>
        /// The camera's NodeTag carries only the channel ID and no Extra.
        /// GetGroupItemDataByTreeNode therefore returns null for these nodes, and logic that needs
        /// item data skips them, for example the drag payload and the BeforeCheck rules.
        /// </summary>
        public TreeNode AddCamera(TreeNode parent, ChannelData channeldetail)
        {
            TreeNode cameraNode = new TreeNode();

            cameraNode.Name = constCameraKey;
            cameraNode.Text = channeldetail.Name;
            cameraNode.ImageKey = constCameraKey;
            cameraNode.SelectedImageKey = constCameraKey;
            cameraNode.StateImageKey = constCameraKey;
            

            NodeTag tagcamera = new NodeTag(channeldetail.ID, false);
            cameraNode.Tag = tagcamera;

            AddNodeInvokeSafe(parent, cameraNode);
            return cameraNode;
        }

        /// <summary>
        /// Both branches format the same "prefix N" name; type only chooses the input or output
        /// key. The tag ID is the zero-based index, which FindTreeNodeByIODevice later compares,
        /// and Extra holds the parent TreeNode rather than item data. parent must be non-null
        /// because its Nodes collection is searched for the container.
        /// </summary>
        public TreeNode AddDevice(TreeNode parent, string nameprefix, int index, int type)
        {
            string name = "";
            string key = "";
            if (type == (int)ENUM_ALARMTYPE.INPUT)
            {
                name = string.Format("{0} {1}", nameprefix, index + 1);
                key = constAlarmInputKey;
            }
            else
            {
                name = string.Format("{0} {1}", nameprefix, index + 1);
                key = constAlarmOutputKey;
            }

            TreeNode[] results = null;
            TreeNode iodeviceNode = null;
            // Only direct children of parent are searched, so each parent gets its own iodevice
            // container.
            results = parent.Nodes.Find(constAlarmKey, false);
            if (results.Length == 0)
            {
                iodeviceNode = new TreeNode();

                iodeviceNode.Name = constAlarmKey;
                iodeviceNode.Text = DefaultAlarmTitle;
                iodeviceNode.ImageKey = constAlarmKey;
                iodeviceNode.SelectedImageKey = constAlarmKey;
                iodeviceNode.StateImageKey = constAlarmKey;

                AddNodeInvokeSafe(parent, iodeviceNode);
            }
            else
            {
                iodeviceNode = results[0];
            }


            TreeNode ioNode = new TreeNode();

            ioNode.Name = key;
            ioNode.Text = name;
            ioNode.ImageKey = key;
            ioNode.SelectedImageKey = key;
            ioNode.StateImageKey = key;

            NodeTag tagnew = new NodeTag(index, false, parent);
            ioNode.Tag = tagnew;

            AddNodeInvokeSafe(iodeviceNode, ioNode);
            return ioNode;
        }
        /// <summary>
        /// Adds each entry at the root in list order through AddGroup, with the same duplicate
        /// handling for every entry.
        /// </summary>
        public void AddGroupRange(GroupItemDataList groupdatalist, bool duplicatedelete = false)
        {
            for (int ii = 0; ii < groupdatalist.Count; ii++)
            {
                AddGroup(groupdatalist[ii], duplicatedelete);
            }
        }

        /// <summary>
        /// Anything that is not a group type is keyed as a site. A group is keyed as a group, but a
        /// GROUP_BY_CAMERA group uses the site image. An existing node of the same key with the
        /// same non-zero ID is reused when duplicatedelete is false. When duplicatedelete is true,
        /// the existing node is removed and the new node is inserted at the old index. Child items
        /// are then added to whichever node results, unless DynamicLoad is set.
        /// </summary>
        public TreeNode AddGroupToParent(TreeNode parentnode, GroupItemData groupdata, bool duplicatedelete = false)
        {
            TreeNodeCollection nodecollection = null;

            if (parentnode == null)
            {
                nodecollection = tvControl.Nodes;
            }
            else
            {
                nodecollection = parentnode.Nodes;
            }
            string key = constSiteKey;
            string imageKey = constSiteKey;

            if (groupdata.Type == GroupItemData.ITEMTYPE_GROUP)
            {
                key = constGroupKey;
                if (groupdata.SubType == (int)ENUM_DEVICEGROUPITEM_SUBTYPE.GROUP_BY_CAMERA)
                {
                    imageKey = constSiteKey;
                }
                else
                {
                    imageKey = constGroupKey;
                }
            }

            TreeNode[] aResult = nodecollection.Find(key, false);

            TreeNode nodeFound = null;
            int nodeIndex = -1;
            for (int ii = 0; ii < aResult.Length; ii++)
            {
                if (aResult[ii].Tag != null)
                {
                    NodeTag tag = (NodeTag)aResult[ii].Tag;

                    // An ID of 0 never matches, so items built with ID 0, such as the new groups
                    // from CreateNewGroupNode, are always added as new nodes.
                    if (groupdata.ID != 0 && (tag).ID == groupdata.ID)
                    {
                        nodeIndex = aResult[ii].Index;
                        nodeFound = aResult[ii];
                        break;
                    }
                }
            }
            if (nodeFound != null)
            {
                if (duplicatedelete)
                {
                    RemoveNodeInvokeSafe(nodeFound);
                    nodeFound = null;

                }
            }



            TreeNode newnode = null;
            if (nodeFound != null)
            {
                newnode = nodeFound;
            }
            else
            {
                newnode = new TreeNode();

                newnode.Name = key;
                newnode.Text = GetDisplayName(groupdata);

                // A positive SubType with a SubTypeName uses that name as the image key, giving
                // device subtypes their own icon. Otherwise the key chosen above is used.
                if (groupdata.SubType > 0 && groupdata.SubTypeName != "")
                { 
                    newnode.ImageKey = groupdata.SubTypeName;
                    newnode.SelectedImageKey = groupdata.SubTypeName;
                    newnode.StateImageKey = groupdata.SubTypeName;
                }
                else
                { 
                    newnode.ImageKey = imageKey;
                    newnode.SelectedImageKey = imageKey;
                    newnode.StateImageKey = imageKey;
                }
                NodeTag tag = new NodeTag(groupdata.ID, false, groupdata);
                tag.MasterID = groupdata.MasterID;
                newnode.Tag = tag;
                if (groupdata.Type == GroupItemData.ITEMTYPE_SITE)
                {
                    newnode.ForeColor = EnabledSiteForeColor;
                }
                // nodeIndex is -1 unless an existing node was just removed. In that case the
                // replacement takes the removed node's position.
                AddNodeInvokeSafe(parentnode, newnode, nodeIndex);
            }

            // Under DynamicLoad, ChildItems are not added here. A dummy child goes under the node
            // instead, new or reused, and tvControl_BeforeExpand fills site nodes when they open.
            if (DynamicLoad)
            {
                newnode.Nodes.Add(constDummy, "Dummy");
            }
            else
            {
                // Without DynamicLoad, every child item is added now. AddGroupItem skips items
                // whose MasterID already exists below this node, so refilling a reused node does
                // not duplicate them.
                if (groupdata.ChildItems != null && groupdata.ChildItems.Count > 0)
                {
                    for (int ii = 0; ii < groupdata.ChildItems.Count; ii++)
                    {
                        AddGroupItem(newnode, groupdata.ChildItems[ii], ShowParentName);
                    }
                }
            }
            return newnode;
        }

        /// <summary>
        /// Loads ChildItems into every site that has items but no child nodes yet, recursing into
        /// groups. A site still holding its dummy child has a count of 1 and is skipped. Nodes
        /// without GroupItemData are neither filled nor recursed into.
        /// </summary>
        public void ShowDynamicChildren(TreeNodeCollection nodes = null)
        {
            TreeNodeCollection rootnodes = nodes;

            if (nodes == null)
            {
                rootnodes = tvControl.Nodes;
            }


            for (int ii = 0; ii < rootnodes.Count; ii++)
            {
                GroupItemData itemdata = GetGroupItemDataByTreeNode(rootnodes[ii]);
                if (itemdata != null && itemdata.Type == GroupItemData.ITEMTYPE_SITE)
                {
                    if (itemdata.ChildItems != null && itemdata.ChildItems.Count > 0 && (rootnodes[ii].Nodes == null || rootnodes[ii].Nodes.Count == 0))
                    {
                        for (int jj = 0; jj < itemdata.ChildItems.Count; jj++)
                        {
                            AddGroupItem(rootnodes[ii], itemdata.ChildItems[jj], ShowParentName);
                        }
                    }
                }
                else if (itemdata != null && itemdata.Type == GroupItemData.ITEMTYPE_GROUP)
                {
                    ShowDynamicChildren(rootnodes[ii].Nodes);
                }
                // Sleep(0) gives up the rest of the time slice on each node.
                Thread.Sleep(0);
            }
        }

        /// <summary>
        /// Clears all children of every site, recursing into groups. It does not add a dummy back,
        /// so sites show no expand glyph until ShowDynamicChildren refills them.
        /// </summary>
        public void HideDynamicChildren(TreeNodeCollection nodes = null)
        {
            TreeNodeCollection rootnodes = nodes;

            if (nodes == null)
            {
                rootnodes = tvControl.Nodes;
            }


            for (int ii = 0; ii < rootnodes.Count; ii++)
            {
                GroupItemData itemdata = GetGroupItemDataByTreeNode(rootnodes[ii]);
                if (itemdata != null && itemdata.Type == GroupItemData.ITEMTYPE_GROUP)
                {
                    HideDynamicChildren(rootnodes[ii].Nodes);
                }
                else if (itemdata != null && itemdata.Type == GroupItemData.ITEMTYPE_SITE)
                {
                    rootnodes[ii].Nodes.Clear();
                }
                Thread.Sleep(0);
            }
        }
        /// <summary>
        /// Adds at the root with the same duplicate handling as AddGroupToParent.
        /// </summary>
        public TreeNode AddGroup(GroupItemData groupdata, bool duplicatedelete = false)
        {
            return AddGroupToParent(null, groupdata, duplicatedelete);
        }

        public void AddGroupExRange(GroupItemDataList groupdatalist)
        {
            for (int ii = 0; ii < groupdatalist.Count; ii++)
            {
                AddGroupEx(groupdatalist[ii]);
            }
        }

        /// <summary>
        /// Only group items are accepted; other types return null. A root group with the same ID is
        /// replaced in place, and here an ID of 0 also matches. Each child item then moves an
        /// existing node into the new group. With idtype 0, the node is found by MasterID anywhere
        /// in the tree; otherwise it is a root site whose NodeTag ID equals the child's UID.
        /// Children with no matching node are skipped rather than created.
        /// </summary>
        public TreeNode AddGroupEx(GroupItemData groupdata, int idtype = 0) //idtype = 0 : master id, idtype = 1 : device id
        {
            if (groupdata.Type != GroupItemData.ITEMTYPE_GROUP)
            {
                return null;
            }
            string key = constGroupKey;

            TreeNode[] aResult = tvControl.Nodes.Find(key, false);

            int nodeFound = -1;
            TreeNode existingNode = null;
            for (int ii = 0; ii < aResult.Length; ii++)
            {
                if (aResult[ii].Tag != null)
                {
                    if (((NodeTag)(aResult[ii].Tag)).ID == groupdata.ID)
                    {
                        nodeFound = aResult[ii].Index;
                        existingNode = aResult[ii];
                        break;
                    }
                }
            }
            if (nodeFound >= 0)
            {
                RemoveNodeInvokeSafe(existingNode);
            }

            TreeNode newnode = new TreeNode();
            newnode.Name = key;
            newnode.Text = GetDisplayName(groupdata);
            if (groupdata.SubType > 0 && groupdata.SubTypeName != "")
            {
                newnode.ImageKey = groupdata.SubTypeName;
                newnode.SelectedImageKey = groupdata.SubTypeName;
                newnode.StateImageKey = groupdata.SubTypeName;
            }
            else
            { 
                newnode.ImageKey = key;
                newnode.SelectedImageKey = key;
                newnode.StateImageKey = key;
            }
            NodeTag tag = new NodeTag(groupdata.ID, false, groupdata);
            tag.MasterID = groupdata.MasterID;
            newnode.Tag = tag;
            
            AddNodeInvokeSafe(null, newnode, nodeFound);

            if (groupdata.ChildItems != null && groupdata.ChildItems.Count > 0)
            {
                for (int ii = 0; ii < groupdata.ChildItems.Count; ii++)
                {
                    TreeNode findnode = null;
                    if (idtype == 0)
                    {
                        // Only positive MasterIDs are looked up, so a child with MasterID 0 is
                        // never moved.
                        if (groupdata.ChildItems[ii].MasterID > 0)
                        {
                            findnode = FindTreeNodeByMasterID(groupdata.ChildItems[ii].MasterID);
                        }
                    }
                    else
                    {
                        findnode = FindTreeNodeByType(constSiteKey, groupdata.ChildItems[ii].UID);
                    }
                    if (findnode != null)
                    {
                        // The node is removed first and then added to the new group, so it moves
                        // instead of appearing twice.
                        RemoveNodeInvokeSafe(findnode);
                        AddNodeInvokeSafe(newnode, findnode);
                    }
                }
            }

            return newnode;
        }

        /// <summary>
        /// Returns the existing node when one with the same positive MasterID is already below
        /// parent, searching its whole subtree. Otherwise it builds a node keyed by type and
        /// returns null for hidden or unknown types. Default names come from UID+1 for cameras and
        /// ID+1 for inputs and outputs; for example, a camera with UID 0 becomes "Cam 1". The
        /// generated name is written back into itemdata, and parent must be non-null.
        /// </summary>
        public TreeNode AddGroupItem(TreeNode parent, GroupItemData itemdata, bool showparentname = false)
        {
            if (itemdata.MasterID > 0)
            {
                TreeNode findnode = FindTreeNodeByMasterID(itemdata.MasterID, parent.Nodes);
                if (findnode != null)
                {
                    return findnode;
                }
            }

            TreeNode newnode = new TreeNode();
            
            string key = "";
            string text = "";
            
            // Assigned before GetDisplayName runs, so this call's flag decides the label and stays
            // in effect for later calls.
            ShowParentName = showparentname;
            if (itemdata.Type == GroupItemData.ITEMTYPE_SITE)
            {
                key = constSiteKey;
            }
            else if (itemdata.Type == GroupItemData.ITEMTYPE_CAMERA)
            {
                if (VisibleCameras == false)
                {
                    return null;
                }

                if (itemdata.Name == "")
                {
                    itemdata.Name = string.Format("{0} {1}", DefaultCameraPrefix, itemdata.UID + 1);
                }
                key = constCameraKey;
            }
            else if (itemdata.Type == GroupItemData.ITEMTYPE_INPUT)
            {
                if (VisibleAlarmDevices == false)
                {
                    return null;
                }
                if (itemdata.Name == "")
                {
                    itemdata.Name = string.Format("{0} {1}", DefaultInputPrefix, itemdata.ID + 1);
                }
                key = constAlarmInputKey;
            }
            else if (itemdata.Type == GroupItemData.ITEMTYPE_OUTPUT)
            {
                if (VisibleAlarmDevices == false)
                {
                    return null;
                }
                if (itemdata.Name == "")
                {
                    itemdata.Name = string.Format("{0} {1}", DefaultOutputPrefix, itemdata.ID + 1);
                }
                key = constAlarmOutputKey;
            }
            else
            {
                return null;
            }
            // The text comes from GetDisplayName, so the parent-name suffix or device-type prefix
            // applies, while itemdata.Name keeps the plain name.
            text = GetDisplayName(itemdata);
            newnode.Name = key;
            newnode.Text = text;
            newnode.ImageKey = key;
            newnode.SelectedImageKey = key;
            newnode.StateImageKey = key;
            if (itemdata.Type == GroupItemData.ITEMTYPE_SITE)
            {
                newnode.ForeColor = EnabledSiteForeColor;
            }

            NodeTag tagnew = new NodeTag(itemdata.ID, false, itemdata);
            tagnew.MasterID = itemdata.MasterID;
            newnode.Tag = tagnew;

            // Inputs and outputs share one iodevice container per parent, created on first need.
            if (key == constAlarmInputKey || key == constAlarmOutputKey)
            {
                TreeNode[] aresult = null;
                TreeNode alarmNode = null;
                aresult = parent.Nodes.Find(constAlarmKey, false);
                if (aresult.Length == 0)
                {
                    alarmNode = new TreeNode();

                    alarmNode.Name = constAlarmKey;
                    alarmNode.Text = DefaultAlarmTitle;
                    alarmNode.ImageKey = constAlarmKey;
                    alarmNode.SelectedImageKey = constAlarmKey;
                    alarmNode.StateImageKey = constAlarmKey;

                    AddNodeInvokeSafe(parent, alarmNode);
                }
                else
                {
                    alarmNode = aresult[0];
                }
                AddNodeInvokeSafe(alarmNode, newnode);
            }
            else
            {
                AddNodeInvokeSafe(parent, newnode);
            }

            // The disabled camera style is applied after insertion; enabled cameras keep the
            // default camera key set above. SetCameraTreeNodeState also records Enabled = false in
            // the tag.
            if (itemdata.Type == GroupItemData.ITEMTYPE_CAMERA)
            {
                if (itemdata.Disabled == true)
                {
                    SetCameraTreeNodeState(newnode, itemdata.Disabled);
                }
            }
            return newnode;
        }

        #region thread safety for using treenode
        /// <summary>
        /// The node is dropped from tvControl's multi-selection list first, so SelectedNodes never
        /// holds a node that has left the tree.
        /// </summary>
        private void RemoveNode(TreeNode node)
        {
            if (node != null)
            {
                tvControl.RemoveFromSelectedNode(node);

                tvControl.Nodes.Remove(node);
            }
        }
        /// <summary>
        /// Invoke blocks until the UI thread has run the removal, so callers can rely on the node
        /// being gone when this returns.
        /// </summary>
        public void RemoveNodeInvokeSafe(TreeNode node)
        {
            if (tvControl.InvokeRequired)
            {
                tvControl.Invoke(new Action(() => RemoveNode(node)));
            }
            else
            {
                RemoveNode(node);
            }
        }

        /// <summary>
        /// parent == null targets the root. A non-empty newtitle overrides the node's text, and an
        /// index &gt;= 0 inserts at that position instead of appending.
        /// </summary>
        private void AddNode(TreeNode parent, TreeNode node, int index = -1, string newtitle = "")
        {
            TreeNodeCollection nodes = null;

            if (parent == null)
            {
                nodes = tvControl.Nodes;
            }
            else
            {
                nodes = parent.Nodes;
            }

            if (newtitle.Length > 0)
            {
                node.Text = newtitle;
            }
            if (index >= 0)
            {
                nodes.Insert(index, node);
                
            }
            else
            {
                nodes.Add(node);
                
            }
        }

        /// <summary>
        /// Runs AddNode on the UI thread and waits for it. All builders insert through here, so
        /// they can be called from worker threads.
        /// </summary>
        public void AddNodeInvokeSafe(TreeNode parent, TreeNode node, int index = -1, string newtitle = "")
        {
            if (tvControl.InvokeRequired)
            {
                tvControl.Invoke(new Action(() => AddNode(parent, node, index, newtitle)));
            }
            else
            { 
                AddNode(parent, node, index, newtitle);
            }
        }

        /// <summary>
        /// Removes every node without clearing tvControl's blink list; ClearTreeViewWithInvokeSafe
        /// clears both.
        /// </summary>
        public void ClearNodeInvokeSafe()
        {
            if (tvControl.InvokeRequired)
            {
                tvControl.Invoke(new Action(() => tvControl.Nodes.Clear()));
            }
            else
            { 
                tvControl.Nodes.Clear();
            }
        }
        public void ExpandAllInvokeSafe()
        {
            if (tvControl.InvokeRequired)
            {
                tvControl.Invoke(new Action(() => tvControl.ExpandAll()));
            }
            else
            {
                tvControl.ExpandAll();
            }
        }

        #endregion

        #region Control Events
        #region drag & drop stuffs
        /// <summary>
        /// Runs in this order: the drag-camera gate, the need for a selection, then the
        /// TreeView_ItemDrag event, raised before any payload is built. The payload depends on the
        /// first selected node's GroupItemData. Nodes without it, such as those from AddSite,
        /// AddCamera and AddDevice, stop after the event. Plain groups are never dragged, and
        /// inputs or outputs only with EnabledDragIODevices.
        /// </summary>
        private void tvControl_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (EnabledDragCamera == false)
            {
                return;
            }
            if (tvControl.SelectedNodes == null || tvControl.SelectedNodes.Count == 0)
            {
                return;
            }

            if (TreeView_ItemDrag != null)
            {
                TreeView_ItemDrag(sender, e);
            }


            // Only the first selected node decides the item type and the string payload. The drag
            // itself carries the whole SelectedNodes list.
            TreeNode selectedNode = tvControl.SelectedNodes[0];

            GroupItemData itemdata = GetGroupItemDataByTreeNode(selectedNode);

            if (itemdata == null)
            {
                return;
            }
            string DragStr = String.Format(constDragStringFormat, new Object[] { itemdata.MasterID, itemdata.ID, itemdata.Type, itemdata.ParentID, itemdata.Name });

            string fullpath = "";
            fullpath = selectedNode.FullPath;
            System.Console.WriteLine("treeView1_ItemDrag=" + fullpath);

            // In STRING mode the description goes to the clipboard under the "DataSource" format.
            // The copy flag keeps it there after the application exits.
            if (DragMode == ENUM_DRAGMODE.STRING)
            {
                //Drag String Type
                Clipboard.SetDataObject(new DataObject("DataSource", DragStr), true);
            }

            if (itemdata.Type == GroupItemData.ITEMTYPE_CAMERA)
            {
                // DoDragDrop returns only when the drop finishes. Cameras then have their
                // selection cleared, while sites and groups keep theirs.
                DoDragDrop(tvControl.SelectedNodes, DragDropEffects.Copy);
                tvControl.ClearSelectedNodes(true);
            }
            else if (itemdata.Type == GroupItemData.ITEMTYPE_SITE || (itemdata.Type == GroupItemData.ITEMTYPE_GROUP && itemdata.SubType == (int)ENUM_DEVICEGROUPITEM_SUBTYPE.GROUP_BY_CAMERA))
            {
                DoDragDrop(tvControl.SelectedNodes, DragDropEffects.Copy);
            }
            else if (itemdata.Type == GroupItemData.ITEMTYPE_INPUT || itemdata.Type == GroupItemData.ITEMTYPE_OUTPUT)
            {
                if (EnabledDragIODevices == false)
                {
                    return;
                }
                DoDragDrop(tvControl.SelectedNodes, DragDropEffects.Copy);
            }
        }
        #endregion

        /// <summary>
        /// Hit-tests the press. Empty space raises TreeView_NCNodeClick. Hits on the icon, indent,
        /// checkbox or expand glyph are ignored, so only a press on a node's label raises
        /// TreeView_MouseDown and then TreeView_NodeClick. The latter carries
        /// TreeNodeMouseClickEventArgs built from the hit node and the mouse data.
        /// </summary>
        private void tvControl_MouseDown(object sender, MouseEventArgs e)
        {
            TreeViewHitTestInfo info = tvControl.HitTest(e.Location);

            if (info.Node == null)
            {
                if (TreeView_NCNodeClick != null)
                {
                    TreeView_NCNodeClick(tvControl, e);
                }
            }
            else
            {
                if (info.Location != TreeViewHitTestLocations.Label)
                {
                    return;
                }


                Console.WriteLine("Hit the " + info.Location.ToString());
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    if (MouseRightSelect)
                    {
                        tvControl.SelectedNode = info.Node;
                    }

                }

                TreeNodeMouseClickEventArgs newe = new TreeNodeMouseClickEventArgs(info.Node, e.Button, e.Clicks, e.X, e.Y);

                System.Console.WriteLine("tvControl_MouseDown {0}", e.Location);
                System.Console.WriteLine("tvControl_MouseDown {0},{1}", e.X, e.Y);


                if (TreeView_MouseDown != null)
                {
                    TreeView_MouseDown(tvControl, e);
                }
                if (TreeView_NodeClick != null)
                {
                    TreeView_NodeClick(tvControl, newe);
                }
            }
        }

        #region checkbox stuffs
        /// <summary>
        /// Only blocks checking; unchecking is never canceled. Checks are allowed for nodes without
        /// item data, cameras, sites that have children, and GROUP_BY_CAMERA groups. Anything else
        /// with item data is canceled, for example an empty site, a plain group, or an input or
        /// output.
        /// </summary>
        private void tvControl_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (CheckSelectOption == ENUM_CHECKSELECTOPTION.NONE)
            {
                return;
            }
            if (e.Node.Checked == false)
            {
                GroupItemData itemdata = GetGroupItemDataByTreeNode(e.Node);
                if (itemdata == null)
                {
                    return;
                }
                if (itemdata.Type == GroupItemData.ITEMTYPE_CAMERA)
                {
                    return;
                }

                if (itemdata.Type == GroupItemData.ITEMTYPE_SITE && e.Node.Nodes.Count > 0)
                {
                    return;
                }
                else if (itemdata.Type == GroupItemData.ITEMTYPE_GROUP && itemdata.SubType == (int)ENUM_DEVICEGROUPITEM_SUBTYPE.GROUP_BY_CAMERA)
                {
                    return;
                }
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Set just before code changes a site's Checked value, so the AfterCheck call this raises
        /// for that site returns early. Without it, that call would check or uncheck all of the
        /// site's cameras. The early return clears the field again.
        /// </summary>
        TreeNode m_nodeIngnoreCheckEvent = null;
        /// <summary>
        /// True for a site item or for any item whose SubType equals GROUP_BY_CAMERA, whatever its
        /// Type. False for nodes without GroupItemData.
        /// </summary>
        public static bool IsNodeTypeSite(TreeNode node)
        {
            GroupItemData itemdata = GetGroupItemDataByTreeNode(node);
            if (itemdata == null)
            {
                return false;
            }
            if (itemdata.Type == GroupItemData.ITEMTYPE_SITE)
            {
                return true;
            }
            else if (itemdata.SubType == (int)ENUM_DEVICEGROUPITEM_SUBTYPE.GROUP_BY_CAMERA)
            {
                return true;
            }
            return false;
        }
        public static bool IsNodeTypeCamera(TreeNode node)
        {
            GroupItemData itemdata = GetGroupItemDataByTreeNode(node);
            if (itemdata == null)
            {
                return false;
            }
            if (itemdata.Type == GroupItemData.ITEMTYPE_CAMERA)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// In both modes, checking a site checks its cameras. Checking a camera checks its site
        /// once all its cameras are checked. Unchecking a site unchecks its cameras, and unchecking
        /// a camera unchecks a site left partly checked. EXCLUSIVE also caps checks per site and
        /// unchecks every other site; MULTISITE caps checks over the whole tree. Each Checked
        /// change made here raises AfterCheck again for that node, so cascades run recursively.
        /// </summary>
        private void tvControl_AfterCheck(object sender, TreeViewEventArgs e)
        {   
            if (CheckSelectOption == ENUM_CHECKSELECTOPTION.NONE)
            {
                return;
            }
            
            System.Console.WriteLine("tvControl_AfterCheck {0} {1}", e.Node.Text, e.Node.Checked);

            bool isSiteNode =  IsNodeTypeSite(e.Node);
            bool isCameraNode = IsNodeTypeCamera(e.Node);

            if (CheckSelectOption == ENUM_CHECKSELECTOPTION.EXCLUSIVE)
            {


                // A guarded site returns before the camera-checked event. Its cameras were already
                // handled by the call that set the guard.
                if (m_nodeIngnoreCheckEvent != null && e.Node.Equals(m_nodeIngnoreCheckEvent))
                {
                    m_nodeIngnoreCheckEvent = null;
                    return;
                }

                if (e.Node.Checked == true)
                {
                    TreeNode siteNode = null;
                    if (isSiteNode)
                    {
                        siteNode = e.Node;

                        CheckAllChildren(e.Node, constCameraKey, true);
                    }
                    else if (isCameraNode)
                    {
                        // A camera's Parent is assumed to be its site or GROUP_BY_CAMERA group;
                        // the check of siteNode.Checked needs it to be non-null.
                        siteNode = e.Node.Parent;
                        if (siteNode.Checked == false)
                        {
                            if (IsAllChildrenChecked(siteNode, constCameraKey))
                            {
                                m_nodeIngnoreCheckEvent = siteNode;
                                siteNode.Checked = true;
                            }
                        }
                        
                        // Enforces MaxCheckSelection among this site's cameras, keeping the camera
                        // just checked.
                        UncheckFirstChildOverMaximumSelection(siteNode, constCameraKey, e.Node);
                    }

                    if (siteNode != null) 
                    {
                        // Exclusive mode: any other site that is checked, or has a checked camera,
                        // is set unchecked. Its AfterCheck call then unchecks its cameras, so
                        // checks stay within one site.
                        UncheckSiteNode(siteNode);
                    }
                    
                }
                else
                {
                    if (isSiteNode)
                    {
                        CheckAllChildren(e.Node, constCameraKey, false);
                    }
                    else if (isCameraNode)
                    {
                        // After a camera is unchecked, its site cannot stay fully checked. The
                        // guard stops the site's AfterCheck call from unchecking the remaining
                        // cameras.
                        if (IsAllChildrenChecked(e.Node.Parent, constCameraKey) == false)
                        {
                            m_nodeIngnoreCheckEvent = e.Node.Parent;
                            e.Node.Parent.Checked = false;
                        }
                    }
                }
            }
            else if (CheckSelectOption == ENUM_CHECKSELECTOPTION.MULTISITE)
            {
                if (m_nodeIngnoreCheckEvent != null && e.Node.Equals(m_nodeIngnoreCheckEvent))
                {
                    m_nodeIngnoreCheckEvent = null;
                    return;
                }

               

                if (e.Node.Checked == true)
                {
                    TreeNode siteNode = null;
                    if (isSiteNode)
                    {
                        siteNode = e.Node;
                        CheckAllChildren(e.Node, constCameraKey, true);
                    }
                    else if (isCameraNode)
                    {
                        siteNode = e.Node.Parent;
                        if (siteNode.Checked == false)
                        {
                            if (IsAllChildrenChecked(siteNode, constCameraKey))
                            {
                                m_nodeIngnoreCheckEvent = siteNode;
                                siteNode.Checked = true;
                            }
                        }
                    }
                    // Multi-site mode applies the cap to checked cameras across all sites and
                    // groups, sparing the node just checked.
                    UncheckFirstChildOverMaximumSelection(null, constCameraKey, e.Node);
                }
                else
                {
                    if (isSiteNode == true)
                    {
                        CheckAllChildren(e.Node, constCameraKey, false);
                    }
                    else if (isCameraNode)
                    {
                        if (IsAllChildrenChecked(e.Node.Parent, constCameraKey) == false)
                        {
                            m_nodeIngnoreCheckEvent = e.Node.Parent;
                            e.Node.Parent.Checked = false;
                        }

                    }
                }
            }
            // Raised for camera nodes after the mode-specific handling, and also when an early
            // return above was not taken for a camera.
            if (isCameraNode)
            {
                if (TreeView_CameraChecked != null)
                {
                    TreeView_CameraChecked(sender, e);
                }
            }
        }
        #region checkbox dedication function
        /// <summary>
        /// Walks groups recursively and visits site nodes only, skipping newsite. Sites are matched
        /// by Name alone, so GROUP_BY_CAMERA groups, which are keyed as groups, are recursed into
        /// rather than unchecked.
        /// </summary>
        private void UncheckSiteNode(TreeNode newsite, TreeNodeCollection nodes = null)
        {
            TreeNodeCollection rootnodes = nodes;

            if (nodes == null)
            {
                rootnodes = tvControl.Nodes;
            }


            for (int ii = 0; ii < rootnodes.Count; ii++)
            {
                if (rootnodes[ii].Name == constGroupKey)
                {
                    UncheckSiteNode(newsite, rootnodes[ii].Nodes);   
                }
                else if (rootnodes[ii].Name == constSiteKey)
                {
                    if (rootnodes[ii].Equals(newsite)) //new site or prepared site to check
                    {
                        continue;
                    }

                    if (rootnodes[ii].Checked == true || IsAnyChildrenChecked(rootnodes[ii], constCameraKey))
                    {
                        rootnodes[ii].Checked = false;
                    }
                }
            }
        }
        /// <summary>
        /// Returns false for a null parent. Children with other names are ignored, so a parent with
        /// no camera children at all returns true. For example, a site holding only an iodevice
        /// container counts as fully checked.
        /// </summary>
        private bool IsAllChildrenChecked(TreeNode parentNode, string childKey)
        {
            if (parentNode == null)
            {
                return false;
            }
            bool allChecked = true;
            for (int ii = 0; ii < parentNode.Nodes.Count; ii++)
            {
                if (parentNode.Nodes[ii].Name == childKey)
                {
                    if (parentNode.Nodes[ii].Checked == false)
                    {
                        allChecked = false;
                        break;
                    }
                }
            }
            return allChecked;
        }
        /// <summary>
        /// MaxCheckSelection of 0 means no cap. With no parent, the first (count - max) checked
        /// cameras in tree order other than selectedNode are unchecked. For example, a max of 4 with
        /// 6 checked unchecks the first 2.
        /// </summary>
        private void UncheckFirstChildOverMaximumSelection(TreeNode parentNode, string childKey, TreeNode selectedNode)
        {
            if (MaxCheckSelection == 0)
            {
                return;
            }
            // Uses the tree-wide list in tree order, so the earliest checked cameras lose their
            // checks first.
            if (parentNode == null) //not specific site selected
            {
                TreeNodeList nodelist = new TreeNodeList();
                GetCheckedCameraNodesEx(ref nodelist);
                
                if (nodelist.Count <= MaxCheckSelection)
                {
                    return;
                }
                int uncheckCount = nodelist.Count - MaxCheckSelection;
                for (int ii = 0; ii < nodelist.Count && uncheckCount > 0; ii++)
                {
                    if (selectedNode != null && selectedNode.Equals(nodelist[ii]))
                    {
                        continue;
                    }
                    nodelist[ii].Checked = false;
                    uncheckCount--;
                }

            }
            else
            {
                int checkedCount = 0;
                // The per-site branch walks from the last child back, counting checked cameras
                // other than selectedNode, and unchecks each one from the MaxCheckSelection-th on.
                // For example, with a maximum of 3, cameras 1 to 5 checked and camera 2 selected,
                // the walk counts 5, 4, then unchecks 3 and 1, leaving 2, 4 and 5.
                for (int ii = parentNode.Nodes.Count - 1; ii >= 0; ii--)
                {
                    if (parentNode.Nodes[ii].Name == childKey)
                    {
                        if (parentNode.Nodes[ii].Checked == true && selectedNode.Equals(parentNode.Nodes[ii]) == false)
                        {
                            checkedCount++;
                            if (checkedCount >= MaxCheckSelection)
                            {
                                parentNode.Nodes[ii].Checked = false;
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Returns true at the first checked child whose Name is childKey. A null parent or no such
        /// child gives false.
        /// </summary>
        private bool IsAnyChildrenChecked(TreeNode parentNode, string childKey)
        {
            if (parentNode == null)
            {
                return false;
            }
            for (int ii = 0; ii < parentNode.Nodes.Count; ii++)
            {
                if (parentNode.Nodes[ii].Name == childKey)
                {
                    if (parentNode.Nodes[ii].Checked == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Unchecking has no limit. When checking with MaxCheckSelection &gt; 0, checkCount counts
        /// every checked camera seen so far, including ones already checked, and stops checking
        /// more once it reaches the maximum. For example, with a maximum of 2 and four unchecked
        /// cameras, only the first two become checked.
        /// </summary>
        private void CheckAllChildren(TreeNode parentNode, string childKey, bool checkValue)
        {
            if (parentNode == null)
            {
                return;
            }

            int checkCount = 0;
            for (int ii = 0; ii < parentNode.Nodes.Count; ii++)
            {
                if (parentNode.Nodes[ii].Name == childKey)
                {
                    if (parentNode.Nodes[ii].Checked != checkValue)
                    {
                        if (checkValue == true && MaxCheckSelection > 0)
                        {
                            if (checkCount < MaxCheckSelection)
                            {
                                parentNode.Nodes[ii].Checked = checkValue;
                            }
                        }
                        else
                        {
                            parentNode.Nodes[ii].Checked = checkValue;
                        }

                    }
                    if (parentNode.Nodes[ii].Checked == true)
                    {
                        checkCount++;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Looks only at root-level sites and their direct camera children; cameras inside groups
        /// are not returned. GetCheckedCameraNodesEx covers the whole tree.
        /// </summary>
        public TreeNodeList GetCheckedCameraNodes()
        {
            TreeNodeList nodelist = new TreeNodeList();
            for (int ii = 0; ii < tvControl.Nodes.Count; ii++)
            {
                if (tvControl.Nodes[ii].Name == constSiteKey)
                {
                    TreeNode siteNode = tvControl.Nodes[ii];
                    for (int jj = 0; jj < siteNode.Nodes.Count; jj++)
                    {
                        if (siteNode.Nodes[jj].Name == constCameraKey)
                        {
                            if (siteNode.Nodes[jj].Checked == true)
                            {
                                nodelist.Add(siteNode.Nodes[jj]);
                            }
                        }
                    }
                }
            }
            return nodelist;
        }

        /// <summary>
        /// Recurses through group and site nodes and adds camera nodes whose GroupItemData.ParentID
        /// equals deviceid. A camera below 0 adds every such camera; otherwise only the one whose
        /// item ID equals camera. Every camera node reached must carry GroupItemData, because its
        /// ParentID is read without a null check.
        /// </summary>
        public void GetCameraNodesByCamera(ref TreeNodeList nodelist, int deviceid, int camera, TreeNodeCollection nodes = null)
        {
            TreeNodeCollection rootnodes = nodes;

            if (nodes == null)
            {
                rootnodes = tvControl.Nodes;
            }

            for (int ii = 0; ii < rootnodes.Count; ii++)
            {
                TreeNode node = rootnodes[ii];
                if (node.Name == constCameraKey)
                {
                    GroupItemData nodetag = GetGroupItemDataByTreeNode(node);
                    if (nodetag.ParentID == deviceid)
                    {
                        if (camera < 0)
                        { 
                            nodelist.Add(node);
                        }
                        else
                        { 
                            if (nodetag.ID == camera)
                            {
                                nodelist.Add(node);
                            }
                        }
                    }
                }
                else if (node.Name == constGroupKey || node.Name == constSiteKey)
                {
                    GetCameraNodesByCamera(ref nodelist, deviceid, camera, node.Nodes);
                }
            }
        }

        /// <summary>
        /// Collects checked camera nodes depth-first in tree order through groups and sites.
        /// Cameras under other node kinds are not reached.
        /// </summary>
        public void GetCheckedCameraNodesEx(ref TreeNodeList nodelist, TreeNodeCollection nodes = null)
        {
            TreeNodeCollection rootnodes = null;

            if (nodes == null)
            {
                rootnodes = tvControl.Nodes;
            }
            else
            {
                rootnodes = nodes;
            }

            for (int ii = 0; ii < rootnodes.Count; ii++)
            {
                TreeNode node = rootnodes[ii];
                if (node.Name == constGroupKey)
                {
                    GetCheckedCameraNodesEx(ref nodelist, node.Nodes);
                }
                else if (node.Name == constSiteKey)
                {
                    GetCheckedCameraNodesEx(ref nodelist, node.Nodes);
                }
                else if (node.Name == constCameraKey)
                {
                    if (node.Checked == true)
                    {
                        nodelist.Add(node);
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 when the node has no GroupItemData. A site returns its tag ID. A camera
        /// returns its site parent's ID, or its own ParentID when it sits at the root or under a
        /// non-site parent. Any other node kind returns 0.
        /// </summary>
        public static int GetSiteIDByTreeNode(TreeNode node)
        {
            GroupItemData itemdata = GetGroupItemDataByTreeNode(node);
            if (itemdata == null)
            {
                return 0;
            }

            NodeTag nodetag =  null;
            int siteID = 0;
            if (node.Name == constSiteKey)
            {
                nodetag = (NodeTag)(node.Tag);
                if (nodetag == null)
                {
                    return 0;
                }
                siteID = nodetag.ID;
            }
            else if (node.Name == constCameraKey)
            {
                if (node.Parent == null)
                {
                    siteID = itemdata.ParentID; 
                }
                else
                {
                    GroupItemData parentItemData = GetGroupItemDataByTreeNode(node.Parent);

                    if (parentItemData == null)
                    {
                        return 0;
                    }
                    if (parentItemData.Type == GroupItemData.ITEMTYPE_SITE)
                    {
                        siteID = parentItemData.ID;                        
                    }
                    else
                    {
                        siteID = itemdata.ParentID;                        
                    }
                }
            }
            return siteID;
        }

        /// <summary>
        /// A failed cast is swallowed, so a non-NodeTag Tag, or an Extra that is not a
        /// GroupItemData such as AddDevice's parent TreeNode, yields null. node itself must be
        /// non-null.
        /// </summary>
        public static GroupItemData GetGroupItemDataByTreeNode(TreeNode node)
        {
            if (node.Tag == null)
            {
                return null;
            }
            try
            {
                NodeTag tag = (NodeTag)(node.Tag);
                if (tag.Extra == null)
                {
                    return null;
                }
                return (GroupItemData)(tag.Extra);
            }
            catch { }
            return null;
        }

        public static NodeTag GetNodeTagByTreeNode(TreeNode node)
        {
            if (node.Tag == null)
            {
                return null;
            }
            try
            {
                return (NodeTag)(node.Tag);
            }
            catch { }
            return null;
        }
        /// <summary>
        /// Returns the tag ID for camera nodes and -1 for every other kind. A camera node must have
        /// a NodeTag.
        /// </summary>
        public static int GetCameraIDByTreeNode(TreeNode node)
        {
            if (node.Name == constCameraKey)
            {
                return ((NodeTag)(node.Tag)).ID;
            }
            return -1;
        }

        /// <summary>
        /// Produces one entry per list item in the same order, with -1 for any node that is not a
        /// camera.
        /// </summary>
        public int[] ConvertTreeNodeListToIntegerArray(TreeNodeList list)
        {
            int[] result = new int[list.Count];
            for (int ii = 0; ii < list.Count; ii++)
            {
                result[ii] = GetCameraIDByTreeNode(list[ii]);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// pt is in tvControl client coordinates. Returns the Extra of a site under the point,
        /// which for AddSite nodes is the SiteData.DetailObject, or null for anything else.
        /// </summary>
        public Object GetSiteDetailByPosition(Point pt)
        {
            TreeViewHitTestInfo info = tvControl.HitTest(pt);
            if (info.Node == null)
            {
                return null;
            }
            else if (info.Node.Name != constSiteKey)
            {
                return null;
            }
            NodeTag tag = (NodeTag)(info.Node.Tag);
            if (tag == null)
            {
                return null;
            }
            if (tag.Extra == null)
            {
                return null;
            }
            return tag.Extra;
        }
        /// <summary>
        /// Searches only root sites and their direct cameras. With channel and type both below 0 it
        /// renames the site. A channel below 0 with type &gt;= 0 finds nothing. Otherwise it
        /// renames the camera whose tag ID equals channel. Beyond that test, type is not used. It
        /// returns the renamed node or null.
        /// </summary>
        public TreeNode ChangeDeviceName(string newname, int siteid, int channel = -1, int type = -1, int ioindex = -1)
        {
            TreeNode nodeFound = null;

            for (int ii = 0; ii < tvControl.Nodes.Count; ii++)
            {
                if (tvControl.Nodes[ii].Name == constSiteKey)
                {
                    if (tvControl.Nodes[ii].Tag == null)
                    {
                        continue;
                    }

                    TreeNode siteNode = tvControl.Nodes[ii];
                    NodeTag nodetag = (NodeTag)(siteNode.Tag);
                    if (nodetag.ID == siteid)
                    {
                        if (channel < 0 && type < 0)
                        {
                            nodeFound = siteNode;
                            break;
                        }
                        else if (channel < 0)
                        {
                            // A negative channel with a non-negative type ends the search without
                            // a match.
                            break;
                        }

                        for (int jj = 0; jj < siteNode.Nodes.Count; jj++)
                        {
                            if (siteNode.Nodes[jj].Name == constCameraKey)
                            {
                                if (siteNode.Nodes[jj].Tag == null)
                                {
                                    continue;
                                }

                                TreeNode channelNode = siteNode.Nodes[jj];
                                NodeTag nodechannel = (NodeTag)(channelNode.Tag);

                                if (nodechannel.ID == channel)
                                {
                                    nodeFound = channelNode;
                                    break;
                                }
                            }
                        }
                        break;
                    }
                }
            }

            if (nodeFound != null)
            {
                if (tvControl.InvokeRequired)
                {
                    tvControl.Invoke(new Action(() => nodeFound.Text = newname));
                }
                else
                {
                    nodeFound.Text = newname;
                }
            }
            return nodeFound;
        }

        #region Control Events
        /// <summary>
        /// Nodes without a Tag are not forwarded, so subscribers never see them. The edit itself
        /// continues unless a subscriber cancels it.
        /// </summary>
        private void tvControl_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Node.Tag == null)
            {
                return;
            }

            
            if (TreeView_BeforeLabelEdit != null)
            {
                TreeView_BeforeLabelEdit(tvControl, e);
            }
        }

        /// <summary>
        /// Canceled, empty or unchanged labels are not forwarded, and neither are nodes without a
        /// Tag. While this runs, node.Text still holds the old text and e.Label the new one.
        /// </summary>
        private void tvControl_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            TreeNode node = e.Node;
            if (e.Label == null || e.Label == "" || e.Label == node.Text)
            {
                return;
            }

            if (node.Tag == null)
            {
                return;
            }

            if (TreeView_AfterLabelEdit != null)
            {
                TreeView_AfterLabelEdit(tvControl, e);
            }
        }


        private void tvControl_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (TreeView_AfterSelect != null)
            {
                TreeView_AfterSelect(tvControl, e);
            }
        }

        private void tvControl_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (TreeView_BeforeSelect != null)
            {
                TreeView_BeforeSelect(tvControl, e);
            }
        }
        private void tvControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (EnabledLabelEdit == false)
            {
                return;
            }
            if (e.KeyCode == Keys.F2)
            {
                CheckTreeviewBeginLabelEdit();
            }
        }
        /// <summary>
        /// Starts editing only when the selected node's Name is in m_lstEditableLabelKey. For
        /// example, after AddEditableLabelKey("group"), only group nodes respond to F2.
        /// </summary>
        public void CheckTreeviewBeginLabelEdit()
        {
            if (tvControl.SelectedNode == null)
            {
                return;
            }
            TreeNode node = tvControl.SelectedNode;
            for (int ii = 0; ii < m_lstEditableLabelKey.Count; ii++)
            {
                if (m_lstEditableLabelKey[ii] == node.Name)
                {
                    tvControl.BeginEdit();
                    break;
                }
            }
        }
        public void AddEditableLabelKey(string value)
        {
            m_lstEditableLabelKey.Add(value);
        }
        public void ClearEditableLabelKey()
        {
            m_lstEditableLabelKey.Clear();
        }

        #endregion
        #endregion

        /// <summary>
        /// The blink list is cleared first, so tvControl does not keep animating nodes that are
        /// about to be removed.
        /// </summary>
        public void ClearTreeViewWithInvokeSafe()
        {
            if (tvControl.InvokeRequired)
            {
                tvControl.Invoke(new Action(() => 
                    {
                        tvControl.ClearBlinkNodes();
                        tvControl.Nodes.Clear();
                    }
                ));
            }
            else
            {
                tvControl.ClearBlinkNodes();
                tvControl.Nodes.Clear();
            }
        }

        public void ClearChecked()
        {
            if (tvControl.InvokeRequired)
            {
                tvControl.Invoke(new Action(() =>
                {
                    tvControl.ClearChecked();
                }
                ));
            }
            else
            {
                tvControl.ClearChecked();
            }
        }

        #region Find TreeNode functions
        /// <summary>
        /// Finds the root site whose tag ID equals siteid and searches only that site. With id and
        /// parenttype both below 0 it returns the site. With parenttype 0 it returns the direct
        /// camera with tag ID id. With any other parenttype it returns the input node with tag ID
        /// id inside the iodevice container; outputs are not matched. Every root site node must
        /// have a NodeTag.
        /// </summary>
        public TreeNode FindTreeNode(int id, int parenttype, int siteid)
        {
            for (int ii = 0; ii < tvControl.Nodes.Count; ii++)
            {
                TreeNode siteNode = tvControl.Nodes[ii];
                if (siteNode.Name == constSiteKey && ((NodeTag)(siteNode.Tag)).ID == siteid)
                {
                    if (id < 0 && parenttype < 0)
                    {
                        return siteNode;
                    }

                    for (int jj = 0; jj < siteNode.Nodes.Count; jj++)
                    {
                        TreeNode childNode = siteNode.Nodes[jj];

                        if (parenttype == 0) //camera
                        {
                            if (childNode.Name == constCameraKey && ((NodeTag)(childNode.Tag)).ID == id)
                            {
                                return childNode;
                            }
                        }
                        else if (childNode.Name == constAlarmKey) //iodevice
                        {
                            for (int ll = 0; ll < childNode.Nodes.Count; ll++)
                            {
                                TreeNode deviceNode = childNode.Nodes[ll];
                                if (deviceNode.Name == constAlarmInputKey && ((NodeTag)(deviceNode.Tag)).ID == id)
                                {
                                    return deviceNode;
                                }
                            }
                        }
                    }

                    break;
                }
            }
            return null;
        }

        /// <summary>
        /// Depth-first and preorder; the first node whose MasterID matches is returned. Nodes
        /// without a Tag are not descended into, so items inside iodevice containers are never
        /// found by this search.
        /// </summary>
        public TreeNode FindTreeNodeByMasterID(int masterid, TreeNodeCollection nodes = null)
        {
            TreeNode nodeFound = null;
            TreeNodeCollection rootnodes = nodes;

            
            if (rootnodes == null)
            {
                rootnodes = tvControl.Nodes;
            }

            for (int ii = 0; ii < rootnodes.Count; ii++)
            {
                TreeNode node = rootnodes[ii];
                NodeTag nodetag = (NodeTag)(node.Tag);

                
                if (nodetag != null)
                {
                    if (nodetag.MasterID == masterid)
                    {
                        return node;
                    }
                    if (node.Nodes != null)
                    {
                        nodeFound = FindTreeNodeByMasterID(masterid, node.Nodes);
                        if (nodeFound != null)
                        {
                            break;
                        }
                    }
                }
            }
            return nodeFound;
        }

        /// <summary>
        /// Builds a four-line tooltip: the node text, the subtype name, the firmware version, then
        /// the status and record support strings from the tag. Extra must be a GroupItemData.
        /// </summary>
        public void SetTooltipText(TreeNode node)
        {
            if (node == null)
            {
                return;
            }
            NodeTag tag = (NodeTag)node.Tag;
            if (tag == null)
            {
                return;
            }

            if (tag.Extra == null)
            {
                return;
            }
            GroupItemData itemData = (GroupItemData)(tag.Extra);
            node.ToolTipText = string.Format("{0}\n{1}:{2}\n{3}:{4}\n{5}:{6}\n{7}:{8}",
                                                node.Text, "-Type", itemData.SubTypeName,
                                                "-Firmware", tag.Version,
                                                "-Support Status", tag.IsSupportStatusString,
                                                "-Support Record Event", tag.IsSupportRecordString);

        }

        /// <summary>
        /// Stores the support flags in the tag and rebuilds the tooltip so the new values show at
        /// once.
        /// </summary>
        public void SetSupportStatus(TreeNode node, int supportstatus, int supportrecord)
        { 
            if (node == null)
            {
                return;
            }
            NodeTag tag = (NodeTag)node.Tag;
            if (tag == null)
            {
                return;
            }

            tag.IsSupportStatus = supportstatus;
            tag.IsSupportRecord = supportrecord;

            SetTooltipText(node);
        }
        public void SetSupportStatusEx(TreeNode node, int supportstatus, int supportrecord, string version)
        {
            if (node == null)
            {
                return;
            }
            NodeTag tag = (NodeTag)node.Tag;
            if (tag == null)
            {
                return;
            }

            tag.IsSupportStatus = supportstatus;
            tag.IsSupportRecord = supportrecord;
            tag.Version = version;
        
            SetTooltipText(node);
        }
        /// <summary>
        /// Same walk as FindTreeNodeByMasterID, but compares NodeTag.ID, so the same
        /// untagged-subtree rule applies.
        /// </summary>
        public TreeNode FindTreeNodeByUID(int uid, TreeNodeCollection nodes = null)
        {
            TreeNode nodeFound = null;
            TreeNodeCollection rootnodes = nodes;

            
            if (rootnodes == null)
            {
                rootnodes = tvControl.Nodes;
            }

            for (int ii = 0; ii < rootnodes.Count; ii++)
            {
                TreeNode node = rootnodes[ii];
                NodeTag nodetag = (NodeTag)(node.Tag);

                
                if (nodetag != null)
                {
                    if (nodetag.ID == uid)
                    {
                        return node;
                    }
                    if (node.Nodes != null)
                    {
                        nodeFound = FindTreeNodeByUID(uid, node.Nodes);
                        if (nodeFound != null)
                        {
                            break;
                        }
                    }
                }
            }
            return nodeFound;
        }
        /// <summary>
        /// Recurses into groups. The first site whose tag ID equals deviceid is final: its camera
        /// children are searched and that result is returned, even when it is null. Camera nodes
        /// are matched by tag ID. Each visited node sleeps at least a millisecond, so large trees
        /// take noticeably long on the calling thread.
        /// </summary>
        public TreeNode FindTreeNodeByCamera(int deviceid, int camera, TreeNodeCollection nodes = null)
        {
            TreeNodeCollection rootnodes = nodes;

            if (nodes == null)
            {
                rootnodes = tvControl.Nodes;
            }

            for (int ii = 0; ii < rootnodes.Count; ii++)
            {
                TreeNode node = rootnodes[ii];
                NodeTag nodetag = (NodeTag)(node.Tag);

                if (node.Name == constGroupKey)
                {
                    TreeNode nodeFound = FindTreeNodeByCamera(deviceid, camera, node.Nodes);
                    if (nodeFound != null)
                    {
                        return nodeFound;
                    }

                }
                else if (node.Name == constSiteKey)
                {
                    if (nodetag.ID == deviceid)
                    {
                        return FindTreeNodeByCamera(deviceid, camera, node.Nodes);
                    }
                }
                else if (node.Name == constCameraKey)
                {
                    if (nodetag.ID == camera)
                    {
                        return node;
                    }
                }
                Thread.Sleep(1);
            }
            return null;
        }

        /// <summary>
        /// Finds the site anywhere below groups, then returns the first iodevice container among
        /// its direct children, or null.
        /// </summary>
        public TreeNode FindIOTreeNode(int deviceid)
        {
            TreeNode siteNodeFound = FindSiteTreeNode(deviceid);
            if (siteNodeFound == null)
            {
                return null;
            }

            return FindTreeNodeByType(constAlarmKey, -1, siteNodeFound.Nodes);
        }

        /// <summary>
        /// key picks the input or output kind, and index is matched against the tag ID, which
        /// AddDevice sets to the zero-based index.
        /// </summary>
        public TreeNode FindTreeNodeByIODevice(int deviceid, string key, int index, TreeNodeCollection nodes = null)
        {
            TreeNode parentNode = FindIOTreeNode(deviceid);
            if (parentNode == null)
            {
                return null;
            }

            for (int ii = 0; ii < parentNode.Nodes.Count; ii++)
            {
                TreeNode node = parentNode.Nodes[ii];
                NodeTag nodetag = (NodeTag)(node.Tag);

                if (node.Name == key)
                {
                    if (nodetag.ID == index)
                    {
                        return node;
                    }
                }

                Thread.Sleep(1);
            }
            return null;
        }

        /// <summary>
        /// Searches one level only. An id below 0 returns the first node with the key; otherwise
        /// the node with that tag ID.
        /// </summary>
        public TreeNode FindTreeNodeByType(string key, int id, TreeNodeCollection nodes = null)
        {
            TreeNodeCollection rootnodes = nodes;

            if (nodes == null)
            {
                rootnodes = tvControl.Nodes;
            }

            for (int ii = 0; ii < rootnodes.Count; ii++)
            {
                TreeNode node = rootnodes[ii];
                NodeTag nodetag = (NodeTag)(node.Tag);

                if (node.Name == key)
                {
                    if (id < 0)
                    {
                        return node;
                    }

                    if (nodetag.ID == id)
                    {
                        return node;
                    }
                }

                Thread.Sleep(1);
            }
            return null;
        }

        /// <summary>
        /// Recurses into group nodes only and returns the first site with the given tag ID.
        /// </summary>
        public TreeNode FindSiteTreeNode(int id, TreeNodeCollection nodes = null)
        {
            TreeNodeCollection rootnodes = nodes;

            if (nodes == null)
            {
                rootnodes = tvControl.Nodes;
            }

            for (int ii = 0; ii < rootnodes.Count; ii++)
            {
                TreeNode node = rootnodes[ii];
                NodeTag nodetag = (NodeTag)(node.Tag);

                if (node.Name == constGroupKey)
                {
                    TreeNode nodeFound = FindSiteTreeNode(id, node.Nodes);
                    if (nodeFound != null)
                    {
                        return nodeFound;
                    }
                }
                else if (node.Name == constSiteKey)
                {
                    if (nodetag.ID == id)
                    {
                        return node;
                    }
                }
                Thread.Sleep(1);
            }
            return null;
        }
        /// <summary>
        /// Matches node Text as a case-insensitive substring anywhere in the subtree and returns
        /// the total match count. Only matches with a NodeTag are recolored, checked, recorded in
        /// m_lstSearchNodes and have their immediate parent expanded; their original colors are
        /// saved in the tag. Application.DoEvents runs per node because this executes on the UI
        /// thread inside Invoke.
        /// </summary>
        private int FindTreeNodeByName(string name, TreeNodeCollection nodes = null)
        {
            TreeNodeCollection rootnodes = nodes;
            int findcount = 0;

            if (rootnodes == null)
            {
                rootnodes = tvControl.Nodes;
            }
            
            for (int ii = 0; ii < rootnodes.Count; ii++)
            {
                if (rootnodes[ii].Text.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0) //ignore case
                {
                    findcount++;

                    NodeTag tag = GetNodeTagByTreeNode(rootnodes[ii]);
                    if(tag != null)
                    {
                        tag.Searched = true;
                        tag.OriginalForeColor = rootnodes[ii].ForeColor;
                        tag.OriginalBackColor = rootnodes[ii].BackColor;

                        rootnodes[ii].ForeColor = SelectedForeColor;
                        rootnodes[ii].Checked = true;
                        m_lstSearchNodes.Add(rootnodes[ii]);
                        
                        //parents must be expand
                        if (rootnodes[ii].Parent != null)
                        {
                            rootnodes[ii].Parent.Expand();   
                        }
                    }
                }

                if (rootnodes[ii].Nodes != null)
                {
                    findcount += FindTreeNodeByName(name, rootnodes[ii].Nodes);
                }

                Application.DoEvents();
            }
            return findcount;
        }
        /// <summary>
        /// Matches GroupItemData.Name instead of Text, so suffixes and prefixes added by
        /// GetDisplayName do not count. Hits also get a yellow background, and every ancestor is
        /// expanded. Nodes without GroupItemData are neither matched nor descended into. Under
        /// DynamicLoad, a site still holding only its dummy child is filled from ChildItems when
        /// one of them matches, so the recursion below can reach those items.
        /// </summary>
        private int FindTreeNodeByNameEx(string name, TreeNodeCollection nodes = null)
        {
            TreeNodeCollection rootnodes = nodes;
            int findcount = 0;

            if (rootnodes == null)
            {
                rootnodes = tvControl.Nodes;
            }

            for (int ii = 0; ii < rootnodes.Count; ii++)
            {
                GroupItemData itemdata = GetGroupItemDataByTreeNode(rootnodes[ii]);
                if (itemdata != null)
                {


                    if (itemdata.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0) //ignore case
                    {
                        findcount++;

                        NodeTag tag = GetNodeTagByTreeNode(rootnodes[ii]);
                        if (tag != null)
                        {
                            tag.Searched = true;
                            tag.OriginalForeColor = rootnodes[ii].ForeColor;
                            tag.OriginalBackColor = rootnodes[ii].BackColor;

                            rootnodes[ii].ForeColor = SelectedForeColor;
                            rootnodes[ii].BackColor = Color.Yellow;
                            rootnodes[ii].Checked = true;
                            m_lstSearchNodes.Add(rootnodes[ii]);

                            //parents must be expand
                            for (TreeNode parentnode = rootnodes[ii].Parent; parentnode != null; parentnode = parentnode.Parent)
                            {
                                parentnode.Expand();
                            }
                        }
                    }
                    if (DynamicLoad && itemdata.Type == GroupItemData.ITEMTYPE_SITE)
                    {
                        if (ExistGroupItemDataByName(name, itemdata.ChildItems) == true)
                        {
                            if (rootnodes[ii].Nodes.Count == 1 && rootnodes[ii].Nodes[0].Name == constDummy)
                            {
                                rootnodes[ii].Nodes.Clear();
                                for (int jj = 0; jj < itemdata.ChildItems.Count; jj++)
                                {
                                    AddGroupItem(rootnodes[ii], itemdata.ChildItems[jj], ShowParentName);
                                }
                            }
                        }
                    }

                    if (rootnodes[ii].Nodes != null) 
                    {
                        findcount += FindTreeNodeByNameEx(name, rootnodes[ii].Nodes);
                    }
                }
                Application.DoEvents();
            }
            return findcount;
        }




        /// <summary>
        /// Case-insensitive substring test over the item names. A null or empty list returns false.
        /// </summary>
        private bool ExistGroupItemDataByName(string name, GroupItemDataList children)
        {
            if (children == null || children.Count == 0)
            {
                return false;
            }
            foreach(GroupItemData item in children)
            {
                if (item.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0) //ignore case
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Looks at root groups only and returns the first whose direct children include a site
        /// with tag ID deviceid; nested groups are not searched.
        /// </summary>
        public TreeNode FindGroupTreeNodeByDeviceID(int deviceid, TreeNodeCollection nodes = null)
        {
            TreeNodeCollection rootnodes = nodes;

            if (nodes == null)
            {
                rootnodes = tvControl.Nodes;
            }

            for (int ii = 0; ii < rootnodes.Count; ii++)
            {
                TreeNode node = rootnodes[ii];
                if (node!= null && node.Tag != null)
                { 
                    if (node.Name == constGroupKey)
                    {
                        TreeNode siteNode = FindTreeNodeByType(constSiteKey, deviceid, node.Nodes);
                        if (siteNode != null)
                        {
                            return node;
                        }
                    }
                }
                Thread.Sleep(1);
            }
            return null;
        }
        #endregion

        #region GUI Apply funtions

        /// <summary>
        /// Acts only on input nodes. On switches to the red "on" icon and color; off restores the
        /// plain input look.
        /// </summary>
        public void SetAlarmInTreeNodeState(TreeNode node, bool state_on)
        {
            if (node == null)
            {
                return;
            }
            if (node.Name != constAlarmInputKey)
            {
                return;
            }

            if (tvControl.InvokeRequired)
            {
                tvControl.Invoke(new Action(() =>
                    {
                        if (state_on)
                        {
                            node.ForeColor = AlarmInOnForeColor;
                            node.ImageKey = constAlarmInputOnKey;
                            node.SelectedImageKey = constAlarmInputOnKey;
                            node.StateImageKey = constAlarmInputOnKey;
                        }
                        else
                        {
                            node.ForeColor = AlarmInOffForeColor;
                            node.ImageKey = constAlarmInputKey;
                            node.SelectedImageKey = constAlarmInputKey;
                            node.StateImageKey = constAlarmInputKey;
                        }
                    }));
            }
            else
            {
                if (state_on)
                {
                    node.ForeColor = AlarmInOnForeColor;
                    node.ImageKey = constAlarmInputOnKey;
                    node.SelectedImageKey = constAlarmInputOnKey;
                    node.StateImageKey = constAlarmInputOnKey;
                }
                else
                {
                    node.ForeColor = AlarmInOffForeColor;
                    node.ImageKey = constAlarmInputKey;
                    node.SelectedImageKey = constAlarmInputKey;
                    node.StateImageKey = constAlarmInputKey;
                }
            }
        }
        /// <summary>
        /// Acts only on site nodes. Besides the error look it removes every child node, so cameras
        /// and alarm devices must be added again to reappear.
        /// </summary>
        public void SetSiteDisconnectTreeNodeState(TreeNode node)
        {
            if (node == null)
            {
                return;
            }
            if (node.Name != constSiteKey)
            {
                return;
            }

            if (tvControl.InvokeRequired)
            {
                tvControl.Invoke(new Action(() =>
                    {
                        node.ForeColor = DisabledSiteForeColor;
                        node.ImageKey = constSiteErrorKey;
                        node.SelectedImageKey = constSiteErrorKey;
                        node.StateImageKey = constSiteErrorKey;
                        node.Nodes.Clear();
                    }));
            }
            else
            {
                node.ForeColor = DisabledSiteForeColor;
                node.ImageKey = constSiteErrorKey;
                node.SelectedImageKey = constSiteErrorKey;
                node.StateImageKey = constSiteErrorKey;
                node.Nodes.Clear();
            }

        }
        /// <summary>
        /// Sets the colors on the UI thread, then records the flag in the tag. Invoke waits, so the
        /// tag and the look are in step when this returns. The node must carry a NodeTag.
        /// </summary>
        public void SetSiteTreeNodeState(TreeNode node, bool event_disabled)
        {
            if (node == null)
            {
                return;
            }
            if (node.Name != constSiteKey)
            {
                return;
            }

            if (tvControl.InvokeRequired)
            {
                tvControl.Invoke(new Action(() =>
                    {
                        if (event_disabled)
                        {
                            node.ForeColor = DisabledEventsSiteForeColor;
                            node.BackColor = DisabledEventsSiteBackColor;
                        }
                        else
                        {
                            node.ForeColor = EnabledSiteForeColor;
                            node.BackColor = EnabledSiteBackColor;
                        }
                    }));
            }
            else
            {
                if (event_disabled)
                {
                    node.ForeColor = DisabledEventsSiteForeColor;
                    node.BackColor = DisabledEventsSiteBackColor;
                }
                else
                {
                    node.ForeColor = EnabledSiteForeColor;
                    node.BackColor = EnabledSiteBackColor;
                }
            }
            NodeTag tag = (NodeTag)(node.Tag);
            tag.EventDisabled = event_disabled;
        }

        /// <summary>
        /// Records the unknown flag first, because SetCameraTreeNodeState reads it to choose
        /// between the unknown and normal camera icon.
        /// </summary>
        public void SetCameraTreeNodeUnknownState(TreeNode node, bool unknown, bool disabled)
        {
            if (node == null)
            {
                return;
            }
            if (node.Name != constCameraKey)
            {
                return;
            }
            NodeTag tag = (NodeTag)(node.Tag);
            tag.Unknown = unknown;

            SetCameraTreeNodeState(node, disabled);
        }

        /// <summary>
        /// Stores Enabled as the inverse of disabled before painting. HasEnabledCameraNodes and the
        /// GetEnabled* methods read that flag. When disabled, the disabled icon wins over the
        /// unknown icon.
        /// </summary>
        public void SetCameraTreeNodeState(TreeNode node, bool disabled)
        {
            if (node == null)
            {
                return;
            }
            if (node.Name != constCameraKey)
            {
                return;
            }
            NodeTag tag = (NodeTag)(node.Tag);
            tag.Enabled =  (disabled == true)? false : true;

            if (tvControl.InvokeRequired)
            {
                tvControl.Invoke(new Action(() =>
                    {
                        if (disabled)
                        {
                            node.ForeColor = DisabledCameraForeColor;
                            node.ImageKey = constCameraDisableKey;
                            node.SelectedImageKey = constCameraDisableKey;
                            node.StateImageKey = constCameraDisableKey;
                        }
                        else
                        {
                            node.ForeColor = EnabledCameraForeColor;

                            if (tag.Unknown)
                            {
                                node.ImageKey = constCameraUnknownKey;
                                node.SelectedImageKey = constCameraUnknownKey;
                                node.StateImageKey = constCameraUnknownKey;

                            }
                            else
                            {
                                node.ImageKey = constCameraKey;
                                node.SelectedImageKey = constCameraKey;
                                node.StateImageKey = constCameraKey;
                            }

                        }
                    }));
            }
            else
            { 
                if (disabled)
                {
                    node.ForeColor = DisabledCameraForeColor;
                    node.ImageKey = constCameraDisableKey;
                    node.SelectedImageKey = constCameraDisableKey;
                    node.StateImageKey = constCameraDisableKey;
                }
                else
                {
                    node.ForeColor = EnabledCameraForeColor;

                    if (tag.Unknown)
                    {
                        node.ImageKey = constCameraUnknownKey;
                        node.SelectedImageKey = constCameraUnknownKey;
                        node.StateImageKey = constCameraUnknownKey;
                        
                    }
                    else
                    {
                        node.ImageKey = constCameraKey;
                        node.SelectedImageKey = constCameraKey;
                        node.StateImageKey = constCameraKey;
                    }
                }
            }
        }

        /// <summary>
        /// Applies to every camera under the device, or to one camera, found through
        /// GetCameraNodesByCamera's recursive walk.
        /// </summary>
        public void SetCameraTreeNodeStateByCamera(int deviceid, int camera, bool disabled)
        {
            TreeNodeList nodelist = new TreeNodeList();
            GetCameraNodesByCamera(ref nodelist, deviceid, camera);
            for (int ii = 0; ii < nodelist.Count; ii++)
            {
                SetCameraTreeNodeState(nodelist[ii], disabled);
            }
        }
        public void SetCameraTreeNodeUnkownStateByCamera(int deviceid, int camera, bool unknown, bool disabled)
        {
            TreeNodeList nodelist = new TreeNodeList();
            GetCameraNodesByCamera(ref nodelist, deviceid, camera);
            for (int ii = 0; ii < nodelist.Count; ii++)
            {
                SetCameraTreeNodeUnknownState(nodelist[ii], unknown, disabled);
            }
        }
        /// <summary>
        /// Only selected cameras change; other selected kinds are ignored. The selection is cleared
        /// afterwards.
        /// </summary>
        public void SetSelectedNodeState(bool disabled)
        {
            if (tvControl.SelectedNodes == null)
            {
                return;
            }
            for (int ii = 0; ii < tvControl.SelectedNodes.Count; ii++)
            {
                if (tvControl.SelectedNodes[ii].Name == constCameraKey)
                {
                    SetCameraTreeNodeState(tvControl.SelectedNodes[ii], disabled);
                }
            }
            tvControl.ClearSelectedNodes(true);
        }

        public void SetSelectedNodeStateByAllChildren(bool disabled)
        {
            if (tvControl.SelectedNodes == null)
            {
                return;
            }
            // Copied to an array because SetAllNodesState clears tvControl's selection while the
            // loop is still running.
            TreeNode[] selectedNodes = tvControl.SelectedNodes.ToArray();
            for (int jj = 0; jj < selectedNodes.Length; jj++)
            {
                TreeNode node = selectedNodes[jj];
                if (node.Name == constCameraKey)
                {
                    SetCameraTreeNodeState(node, disabled);
                }
                else if (node.Name == constSiteKey)
                {
                    SetSiteTreeNodeState(node, disabled);
                }

                if (node.Nodes != null && node.Nodes.Count > 0)
                {
                    SetAllNodesState(disabled, node.Nodes);
                }
            }
            tvControl.ClearSelectedNodes(true);
        }

        /// <summary>
        /// Recursively sets every camera and site to the given state. It clears the selection at
        /// each level of the recursion.
        /// </summary>
        public void SetAllNodesState(bool disabled, TreeNodeCollection nodes = null)
        {
            TreeNodeCollection rootnodes = nodes;

            if (rootnodes == null)
            {
                rootnodes = tvControl.Nodes;
            }

            for (int jj = 0; jj < rootnodes.Count; jj++)
            {
                TreeNode node = rootnodes[jj];

                if (node.Name == constCameraKey)
                {
                    SetCameraTreeNodeState(node, disabled);
                }
                else if (node.Name == constSiteKey)
                {
                    SetSiteTreeNodeState(node, disabled);
                }

                if (node.Nodes != null && node.Nodes.Count > 0)
                {
                    SetAllNodesState(disabled, node.Nodes);
                }                
            }
            tvControl.ClearSelectedNodes(true);
        }

        /// <summary>
        /// Removes each selected node and then clears the selection.
        /// </summary>
        public void DeleteSelectedNodes()
        {
            if (tvControl.SelectedNodes == null)
            {
                return;
            }
            tvControl.SuspendLayout();
            for (int jj = 0; jj < tvControl.SelectedNodes.Count; jj++)
            {
                TreeNode node = tvControl.SelectedNodes[jj];
                tvControl.Nodes.Remove(node); //sites
            }
            tvControl.ClearSelectedNodes(true);
            tvControl.ResumeLayout();
        }

        /// <summary>
        /// Gives each root site the events-disabled look when none of its direct cameras is
        /// enabled, and the enabled look otherwise.
        /// </summary>
        public void CheckAllSiteState()
        {
            for (int jj = 0; jj < tvControl.Nodes.Count; jj++)
            {
                TreeNode node = tvControl.Nodes[jj];

                if (node.Name == constSiteKey)
                {
                    if (HasEnabledCameraNodes(node.Nodes))
                    {
                        SetSiteTreeNodeState(node, false);
                    }
                    else
                    {
                        SetSiteTreeNodeState(node, true);
                    }
                }
            }
            tvControl.ClearSelectedNodes(true);
        }

        public bool HasEnabledCameraNodes(TreeNodeCollection nc)
        {
            if (nc == null || nc.Count == 0)
            {
                return false;
            }
            for (int ii = 0; ii < nc.Count; ii++)
            {
                TreeNode node = nc[ii];
                if (node.Name == constCameraKey)
                {
                    NodeTag tag = ((NodeTag)node.Tag);
                    if (tag.Enabled == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Collects the Extra of each enabled direct camera as DeviceItemData. Returns true only
        /// when at least one was found; the list is never null.
        /// </summary>
        public bool GetEnabledCameraNodes(TreeNodeCollection nc, out DeviceItemDataList datalist)
        {
            datalist = new DeviceItemDataList();

            if (nc == null || nc.Count == 0)
            {
                return false;
            }
            for (int ii = 0; ii < nc.Count; ii++)
            {
                TreeNode node = nc[ii];
                if (node.Name == constCameraKey)
                {
                    NodeTag tag = ((NodeTag)node.Tag);
                    if (tag.Enabled == true)
                    {
                        datalist.Add((DeviceItemData)(tag.Extra));
                    }
                }
            }
            return datalist.Count > 0;
        }

        public bool GetEnabledCameraNodesByGroupItemData(TreeNodeCollection nc, out GroupItemDataList datalist)
        {
            datalist = new GroupItemDataList();

            if (nc == null || nc.Count == 0)
            {
                return false;
            }
            for (int ii = 0; ii < nc.Count; ii++)
            {
                TreeNode node = nc[ii];
                if (node.Name == constCameraKey)
                {
                    NodeTag tag = ((NodeTag)node.Tag);
                    if (tag.Enabled == true)
                    {
                        datalist.Add((GroupItemData)(tag.Extra));
                    }
                }
            }
            return datalist.Count > 0;
        }

        /// <summary>
        /// Unlike the camera-only variant, every direct child counts, and each must carry a NodeTag
        /// whose Extra is a GroupItemData.
        /// </summary>
        public bool GetEnabledNodesByGroupItemData(TreeNodeCollection nc, out GroupItemDataList datalist)
        {
            datalist = new GroupItemDataList();

            if (nc == null || nc.Count == 0)
            {
                return false;
            }
            for (int ii = 0; ii < nc.Count; ii++)
            {
                NodeTag tag = ((NodeTag)nc[ii].Tag);
                if (tag.Enabled == true)
                {
                    datalist.Add((GroupItemData)(tag.Extra));
                }
            }
            return datalist.Count > 0;
        }

        /// <summary>
        /// Walks root sites. For each site with at least one enabled camera, it appends the site's
        /// data followed by those cameras, and it returns the final count.
        /// </summary>
        public int GetEnabledDeviceItemList(out DeviceItemDataList datalist)
        {
            datalist = new DeviceItemDataList();

            for (int ii = 0; ii < tvControl.Nodes.Count; ii++)
            {
                TreeNode siteNode = tvControl.Nodes[ii];
                if (siteNode.Name == constSiteKey)
                {
                    DeviceItemDataList sitelist = null;

                    if (GetEnabledCameraNodes(siteNode.Nodes, out sitelist))
                    {
                        NodeTag sitetag = ((NodeTag)siteNode.Tag);
                        datalist.Add((DeviceItemData)(sitetag.Extra));
                        datalist.AddRange(sitelist);
                    }
                }
            }
            return datalist.Count;
        }

        /// <summary>
        /// A selected site adds itself plus its enabled cameras. Any other selected node adds its
        /// parent's data first, found by MasterID equal to its ParentID, unless an item with that
        /// ID is already listed. Nodes whose parent cannot be found are skipped. For example,
        /// selecting cameras A and B of site 5 gives [site 5, A, B].
        /// </summary>
        public int GetSelectedDeviceItemList(out DeviceItemDataList datalist)
        {

            datalist = new DeviceItemDataList();
            for (int jj = 0; jj < tvControl.SelectedNodes.Count; jj++)
            {
                TreeNode selectedNode = tvControl.SelectedNodes[jj];
                if (selectedNode.Name == constSiteKey)
                {
                    DeviceItemDataList sitelist = null;

                    if (GetEnabledCameraNodes(selectedNode.Nodes, out sitelist))
                    {
                        NodeTag tagsite = ((NodeTag)selectedNode.Tag);
                        datalist.Add((DeviceItemData)(tagsite.Extra));
                        datalist.AddRange(sitelist);
                    }
                }
                else
                {
                    NodeTag tagchannel = ((NodeTag)selectedNode.Tag);
                    DeviceItemData itemdata = (DeviceItemData)tagchannel.Extra;
                    if (datalist.Where(item => item.ID == itemdata.ParentID).Count() == 0)
                    {
                        TreeNode parentNode = FindTreeNodeByMasterID(itemdata.ParentID);
                        if (parentNode == null)
                        {
                            continue;
                        }
                        NodeTag tagsite = ((NodeTag)parentNode.Tag);
                        datalist.Add((DeviceItemData)(tagsite.Extra));
                    }
                    datalist.Add(itemdata);
                    
                }
            }
            return datalist.Count;
        }
        /// <summary>
        /// A selected group replaces datalist with that group's enabled children, dropping entries
        /// added earlier. A selected site is added and, unless all is set, its ChildItems are
        /// rebuilt from its enabled cameras. Any other node is added to its parent's ChildItems,
        /// with the parent listed once. The GroupItemData objects in the tags are changed in place.
        /// </summary>
        public int GetSelectedGroupItemList(out GroupItemDataList datalist, bool all = false)
        {

            datalist = new GroupItemDataList();
            for (int jj = 0; jj < tvControl.SelectedNodes.Count; jj++)
            {
                TreeNode selectedNode = tvControl.SelectedNodes[jj];
                if (selectedNode.Name == constGroupKey)
                {
                    GetEnabledNodesByGroupItemData(selectedNode.Nodes, out datalist);

                }
                else if (selectedNode.Name == constSiteKey)
                {
                    GroupItemData itemdata = (GroupItemData)((NodeTag)selectedNode.Tag).Extra;
                    datalist.Add(itemdata);
                    
                    if (all == false)
                    {
                        itemdata.ChildItems = null;

                        GroupItemDataList sitelist = null;

                        if (GetEnabledCameraNodesByGroupItemData(selectedNode.Nodes, out sitelist))
                        {
                            itemdata.ChildItems = sitelist;
                        }

                    }

                }
                else
                {
                    GroupItemData itemdata = (GroupItemData)((NodeTag)selectedNode.Tag).Extra;
                    GroupItemData parentdata = null;
                    IEnumerable<GroupItemData> aresult = datalist.Where(item => item.ID == itemdata.ParentID);
                    if (aresult.Count() == 0)
                    {
                        TreeNode parentNode = FindTreeNodeByMasterID(itemdata.ParentID);
                        if (parentNode == null)
                        {
                            continue;
                        }
                        parentdata = (GroupItemData)((NodeTag)parentNode.Tag).Extra;
                        // The parent's stored ChildItems are reset, so it ends up holding only the
                        // selected children added below.
                        parentdata.ChildItems = null;
                        datalist.Add(parentdata);
                    }
                    else
                    {
                        foreach (GroupItemData result in aresult)
                        {
                            parentdata = result;
                            break;
                        }
                    }
                    
                    if (parentdata != null)
                    {
                        if (parentdata.ChildItems == null)
                        {
                            parentdata.ChildItems = new GroupItemDataList();
                        }
                        parentdata.ChildItems.Add(itemdata);
                    }
                }
            }

            return datalist.Count;
        }
        /// <summary>
        /// Update Device Enabled State
        /// </summary>
        /// <param name="list">master id list of the nodes to enable</param>
        /// <param name="emptyisallenabled">if false, all nodes are disabled first</param>
        public void SetEnabledDeviceItemListByMasterID(List<int> list, bool emptyisallenabled = true)
        {
            // A false flag first disables every camera and site, so only the listed master IDs end
            // up enabled.
            if (emptyisallenabled == false)
            {
                SetAllNodesState(true);
            }
            if (list.Count > 0)
            {
                for (int ii = 0; ii < list.Count; ii++)
                {

                    // A failure on one ID is logged and the loop moves on to the rest of the list.
                    try
                    {
                        TreeNode nodefinded = FindTreeNodeByMasterID(list[ii]);
                        if (nodefinded != null)
                        {
                            if (nodefinded.Name == constCameraKey)
                            {
                                SetCameraTreeNodeState(nodefinded, false);
                            }
                            else if (nodefinded.Name == constSiteKey)
                            {
                                SetSiteTreeNodeState(nodefinded, false);
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine("SetEnabledDeviceItemListByMasterID : error={0}", ex.Message);
                    }
                }
            }
        }
        #endregion
        
         #region node info
        /// <summary>
        /// Tests only the Name marker and false for null; the Is*Node helpers below follow the same
        /// rule.
        /// </summary>
        public bool IsCameraNode(TreeNode node)
        {
            if (node == null)
            {
                return false;
            }
            if (node.Name != constCameraKey)
            {
                return false;
            }

            return true;
        }
        public bool IsSiteNode(TreeNode node)
        {
            if (node == null)
            {
                return false;
            }
            if (node.Name != constSiteKey)
            {
                return false;
            }
            return true;
        }
        public bool IsAlarmInNode(TreeNode node)
        {
            if (node == null)
            {
                return false;
            }
            if (node.Name != constAlarmInputKey)
            {
                return false;
            }
            return true;
        }
        public bool IsAlarmOutNode(TreeNode node)
        {
            if (node == null)
            {
                return false;
            }
            if (node.Name != constAlarmOutputKey)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Writes the new name into the item data, then updates the displayed text and tag through
        /// the TreeViewEx helper. The displayed text may then carry a prefix or suffix from
        /// GetDisplayName.
        /// </summary>
        public void UpdateGroupItemName(TreeNode node, string newname)
        {
            NodeTag tag = (NodeTag)node.Tag;
            if(tag.Extra == null)
            {
                return;
            }
            
            GroupItemData itemData = (GroupItemData)tag.Extra;
            itemData.Name = newname;

            string displayName = GetDisplayName(itemData);
            tvControl.UpdateNodeTextWithInvokeSafe(node, displayName, tag);
        }

        public string GetDisplayNameByNode(TreeNode node)
        {
            NodeTag tag = (NodeTag)node.Tag;
            if (tag == null)
            {
                return "";
            }
            GroupItemData itemData = (GroupItemData)tag.Extra;
            return GetDisplayName(itemData);
        }

        /// <summary>
        /// Sites may be prefixed with the subtype when ShowDeviceType is set. Cameras, inputs and
        /// outputs may get the parent name suffix when ShowParentName is set. For example, camera
        /// "Cam 1" with ParentName "Lobby" becomes "Cam 1 (Lobby)". Unknown types return an empty
        /// string.
        /// </summary>
        public string GetDisplayName(GroupItemData itemdata)
        {
            string nodeName = "";
            if (itemdata.Type == GroupItemData.ITEMTYPE_SITE)
            {
                if (ShowDeviceType)
                {
                    if (itemdata.SubType > 0 && itemdata.SubTypeName != "")
                    { 
                        nodeName = string.Format("[{0}] {1}", itemdata.SubTypeName, itemdata.Name);
                    }
                    else
                    {
                        nodeName = itemdata.Name;
                    }
                }
                else
                {
                    nodeName = itemdata.Name;
                }
            }
            else if (itemdata.Type == GroupItemData.ITEMTYPE_GROUP)
            {
                nodeName = itemdata.Name;
            }
            else if (itemdata.Type == GroupItemData.ITEMTYPE_CAMERA)
            {
                if (ShowParentName)
                {
                    nodeName = itemdata.Name + " (" + itemdata.ParentName + ")";
                }
                else
                {
                    nodeName = itemdata.Name;
                }
            }
            else if (itemdata.Type == GroupItemData.ITEMTYPE_INPUT)
            {
                if (ShowParentName)
                {
                    nodeName = itemdata.Name + " (" + itemdata.ParentName + ")";
                }
                else
                {
                    nodeName = itemdata.Name;
                }
            }
            else if (itemdata.Type == GroupItemData.ITEMTYPE_OUTPUT)
            {
                if (ShowParentName)
                {
                    nodeName = itemdata.Name + " (" + itemdata.ParentName + ")";
                }
                else
                {
                    nodeName = itemdata.Name;
                }

            }
            return nodeName;
        }
        /// <summary>
        /// Only when more than one node is selected, every non-camera node is deselected. The walk
        /// runs from the end so indices stay valid if toggling removes entries, and the tree is
        /// repainted only when something changed.
        /// </summary>
        public void CheckCameraSelection()
        {
            bool selectionCanceled = false;
            if (tvControl.SelectedNodes != null)
            {
                if (tvControl.SelectedNodes.Count > 1)
                {

                    for (int jj = tvControl.SelectedNodes.Count - 1; jj >= 0; jj--)
                    {
                        if (tvControl.SelectedNodes[jj].Name != constCameraKey)
                        {
                            tvControl.ToggleNode(tvControl.SelectedNodes[jj], false, false);
                            selectionCanceled = true;
                        }
                    }
                }
            }
            if (selectionCanceled == true)
            {
                tvControl.Refresh();
            }
        }
        /// <summary>
        /// Uses the first free "New Group N" name unless newname is given. The item is built with
        /// ID 0, so AddGroupToParent always creates a new root node. The node is selected and label
        /// editing starts if the group key is registered as editable.
        /// </summary>
        public void CreateNewGroupNode(ENUM_DEVICEGROUPITEM_SUBTYPE subtype = ENUM_DEVICEGROUPITEM_SUBTYPE.GROUP_BY_DEVICE, string newname = null, bool editmode = true)
        {
            string groupname = "";
            if (newname == null || newname.Length == 0)
            {
                groupname = GetNewGroupName();
            }
            else
            {
                groupname = newname;
            }
            GroupItemData newitem = new GroupItemData(0, 0, groupname, null, GroupItemData.ITEMTYPE_GROUP, "", (int)subtype, "", 0, "", -1, "", 0, 0);

            TreeNode newnode = AddGroupToParent(null, newitem, false);
            tvControl.SelectedNode = newnode;
            CheckTreeviewBeginLabelEdit();
        }

        /// <summary>
        /// Refuses the rename and returns false when a sibling already shows newname. Otherwise it
        /// sets the node text and the item data name.
        /// </summary>
        public bool SetNodeName(TreeNode node, string newname, bool checkduplicate = true)
        {
            if (checkduplicate)
            {
                if (CheckDuplicateName(node, newname))
                {
                    return false;
                }
            }
            node.Text = newname;
            NodeTag tag = (NodeTag)node.Tag;
            if (tag != null)
            {
                if (tag.Extra != null)
                {
                    ((GroupItemData)tag.Extra).Name = newname;
                }
            }
            return true;
        }
        /// <summary>
        /// Siblings are the root nodes when node has no parent. The comparison is exact and
        /// case-sensitive on Text, and the node itself is skipped.
        /// </summary>
        public bool CheckDuplicateName(TreeNode node, string name)
        {
            TreeNodeCollection nodes = null;
            if (node.Parent == null)
            {
                nodes = tvControl.Nodes;
            }
            else
            {
                nodes = node.Parent.Nodes;
            }

            for (int jj = 0; jj < nodes.Count; jj++)
            {
                if (!node.Equals(nodes[jj]))
                {
                    if (nodes[jj].Text == name)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Compares MasterIDs of pnode's direct children with newchild's; every node involved must
        /// carry a NodeTag. A null pnode returns false.
        /// </summary>
        public bool CheckDuplicateChild(TreeNode pnode, TreeNode newchild)
        {
            if (pnode == null)
            {
                return false;
            }
            
            for (int jj = 0; jj < pnode.Nodes.Count; jj++)
            {
                NodeTag tag1 = (NodeTag)pnode.Nodes[jj].Tag;
                NodeTag tag2 = (NodeTag)newchild.Tag;
                if (tag1.MasterID == tag2.MasterID)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Tries startindex and recurses with the next number whenever a root node already shows
        /// that name. For example, with roots "New Group 1" and "New Group 2", it returns "New
        /// Group 3".
        /// </summary>
        private string GetNewGroupName(int startindex = 1)
        {
            
            string newname = string.Format(constGroupNameTemplate, startindex);
            for (int jj = 0; jj < tvControl.Nodes.Count; jj++)
            {
                System.Console.WriteLine("GetNewGroupName : NodeIndex={0}, NodeText ={1}", jj, tvControl.Nodes[jj].Text);
                if (tvControl.Nodes[jj].Text == newname)
                {
                    return GetNewGroupName(startindex+1);
                }
            }
            return newname;
        }

        private void tvControl_AfterLabelEditWithoutChange(object sender, NodeLabelEditEventArgs e)
        {
            if (TreeView_AfterLabelEditWithoutChange != null)
            {
                TreeView_AfterLabelEditWithoutChange(tvControl, e);
            }
        }

        public TreeNode GetSelectedGroupNode()
        {
            if (tvControl.SelectedNode == null)
            {
                return null;
            }
            TreeNode node = tvControl.SelectedNode;
            if (GetNodeType(node) != GroupItemData.ITEMTYPE_GROUP)
            {
                return null;
            }
            return node;
        }

        /// <summary>
        /// Returns ITEMTYPE_UNKNOWN for null nodes and for nodes without GroupItemData.
        /// </summary>
        public int GetNodeType(TreeNode node)
        {
            if (node == null)
            {
                return GroupItemData.ITEMTYPE_UNKNOWN;
            }
            GroupItemData itemdata = GetGroupItemDataByTreeNode(node);
            if (itemdata == null)
            {
                return GroupItemData.ITEMTYPE_UNKNOWN;
            }
            return itemdata.Type;
        }

        /// <summary>
        /// Returns null when nothing is selected; otherwise a list that may be empty if no selected
        /// node is a site.
        /// </summary>
        public List<TreeNode> GetSelectedSiteNodes()
        {
            if (tvControl.SelectedNode == null)
            {
                return null;
            }
            List<TreeNode> selectedNodes = tvControl.SelectedNodes;
            List<TreeNode> siteNodes = new List<TreeNode>();
            if (selectedNodes.Count == 0)
            {
                return null;
            }
            for (int jj = 0; jj < selectedNodes.Count; jj++)
            {
                if (selectedNodes[jj].Name == constSiteKey)
                {
                    siteNodes.Add(selectedNodes[jj]);
                }
            }
            return siteNodes;
        }

        public List<TreeNode> GetSelectedCameraNodes()
        {
            if (tvControl.SelectedNode == null)
            {
                return null;
            }
            List<TreeNode> selectedNodes = tvControl.SelectedNodes;
            List<TreeNode> cameraNodes = new List<TreeNode>();
            if (selectedNodes.Count == 0)
            {
                return null;
            }
            for (int jj = 0; jj < selectedNodes.Count; jj++)
            {
                if (selectedNodes[jj].Name == constCameraKey)
                {
                    cameraNodes.Add(selectedNodes[jj]);
                }
            }
            return cameraNodes;
        }

        /// <summary>
        /// Collects items of nodes named key directly under rootnode, or at the root. When childkey
        /// is given, each item's ChildItems is replaced by its direct children with that key, but
        /// only when at least one exists. The inner call passes an empty childkey, so the walk goes
        /// only two levels deep.
        /// </summary>
        public int GetDeviceListByKey(string key, string childkey, out GroupItemDataList datalist, TreeNode rootnode = null)
        {
            datalist = new GroupItemDataList();
            TreeNodeCollection nodes = null;
            if (rootnode == null)
            {
                nodes = tvControl.Nodes;
            }
            else
            {
                nodes = rootnode.Nodes;
            }

            for (int jj = 0; jj < nodes.Count; jj++)
            {
                TreeNode node = nodes[jj];
                if (node.Name == key)
                {
                    GroupItemData itemdata = (GroupItemData)((NodeTag)node.Tag).Extra;
                    datalist.Add(itemdata);

                    GroupItemDataList childlist;
                    if (childkey != null && childkey.Length > 0 && GetDeviceListByKey(childkey, "", out childlist, node) > 0)
                    {
                        itemdata.ChildItems = childlist;
                    }
                }
            }
            return datalist.Count;
        }
        #endregion

        /// <summary>
        /// One placeholder: the number that GetNewGroupName tries.
        /// </summary>
        private const string constGroupNameTemplate = "New Group {0}";

        #region Searching

        /// <summary>
        /// Assigning TreeViewNodeSorter sorts the whole tree immediately and keeps it sorted as
        /// nodes are added.
        /// </summary>
        public void Sort(bool asc)
        {
            if (asc)
            {
                TreeView.TreeViewNodeSorter = new NodeAscendSorter();
            }
            else
            {
                TreeView.TreeViewNodeSorter = new NodeDescendSorter();
            }
        }

        /// <summary>
        /// Clears the previous search, then runs the search from a thread-pool task that marshals
        /// the tree work back to the UI thread. eh is called on that task thread after the search
        /// finishes, not on the UI thread.
        /// </summary>
        public void SearchByName(string name, bool highlight, EventHandler eh)
        {
            ClearSearch();
            TaskParam task = new TaskParam();

            task.Name = name;
            task.Highlight = highlight;
            task.CompleteEventHandler = eh;

            Task.Factory.StartNew(() =>
            {
                Console.WriteLine("Begin Task.Factory.StartNew");
                DoSearchTaskWork(task);
                Console.WriteLine("End Task.Factory.StartNew");
            });

            Console.WriteLine("SearchByName");
        }

        /// <summary>
        /// Restores every hit's colors, unchecks it, resets the position, and collapses the whole
        /// tree.
        /// </summary>
        public void ClearSearch()
        {
            foreach (TreeNode node in m_lstSearchNodes)
            {
                ResetTreeNode(node);
            }

            m_lstSearchNodes.Clear();
            m_nCurrentSearchNodePostion = -1;
            tvControl.CollapseAll();
        }

        /// <summary>
        /// Restores saved colors only for nodes marked as searched, but unchecks any node with a
        /// NodeTag. Exceptions are swallowed.
        /// </summary>
        public void ResetTreeNode(TreeNode node)
        {
            try
            {
                NodeTag nodetag = GetNodeTagByTreeNode(node);
                if (nodetag != null)
                {
                    if (nodetag.Searched == true)
                    {
                        node.ForeColor = nodetag.OriginalForeColor;
                        node.BackColor = nodetag.OriginalBackColor;


                        nodetag.Searched = false;
                    }
                    node.Checked = false;
                }
            }
            catch { }
        }

        private void DoSearchTaskWork(object param)
        {
            TaskParam taskParam = param as TaskParam;

            // The whole search runs inside one Invoke. BeginUpdate and EndUpdate suppress
            // repainting while nodes are recolored and expanded, and then the first hit is
            // selected.
            tvControl.Invoke(new Action(() =>
            {
                tvControl.SuspendLayout();
                tvControl.ClearSelectedNodes(true);
                m_nCurrentSearchNodePostion = -1;

                tvControl.BeginUpdate();
                if (DynamicLoad)
                {
                    FindTreeNodeByNameEx(taskParam.Name);
                }
                else
                {
                    FindTreeNodeByName(taskParam.Name);
                }
                tvControl.EndUpdate();
                GotoNextSearchedNode();
                tvControl.ResumeLayout();

            }));
            // Runs after Invoke has returned, so the handler sees the finished search results.
            taskParam.CompleteEventHandler(this, new EventArgs());

        }

        /// <summary>
        /// Advances to the next hit and wraps to the start. For example, with 3 hits the positions
        /// run 0, 1, 2, 0. It returns false when there are no hits or selecting fails.
        /// </summary>
        public bool GotoNextSearchedNode()
        {
            if (m_lstSearchNodes.Count == 0)
            {
                return false;
            }

            try
            {
                m_nCurrentSearchNodePostion++;

                if (m_nCurrentSearchNodePostion >= m_lstSearchNodes.Count || m_nCurrentSearchNodePostion < 0)
                {
                    m_nCurrentSearchNodePostion = 0;
                }

                tvControl.SelectNode(m_lstSearchNodes[m_nCurrentSearchNodePostion]);
                m_lstSearchNodes[m_nCurrentSearchNodePostion].EnsureVisible();
                return true;
            }
            catch { }
            return false;
        }
        #endregion
        /// <summary>
        /// Only under DynamicLoad, and only for sites that have ChildItems. A lone dummy child is
        /// cleared and replaced by the items, while a lone real child stops the fill. With no
        /// children or several, items are added, and AddGroupItem skips ones already present by
        /// MasterID.
        /// </summary>
        private void tvControl_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (DynamicLoad == false)
            {
                return;
            }
            Console.WriteLine("tvControl_BeforeExpand");

            GroupItemData itemData = GetGroupItemDataByTreeNode(e.Node);
            
            if (itemData != null && itemData.Type == GroupItemData.ITEMTYPE_SITE && itemData.ChildItems != null && itemData.ChildItems.Count > 0)
            {
                if (e.Node.Nodes != null && e.Node.Nodes.Count == 1)
                {
                    if (e.Node.Nodes[0].Name != constDummy)
                    {
                        return;
                    }
                    e.Node.Nodes.Clear();
                }
                for (int ii = 0; ii < itemData.ChildItems.Count; ii++)
                {
                    AddGroupItem(e.Node, itemData.ChildItems[ii], ShowParentName);
                }
            }
        }

        /// <summary>
        /// Under DynamicLoad, a collapsed site loses its children and gets the dummy back, so the
        /// next expand rebuilds them. Check marks and states set on those children are lost.
        /// </summary>
        private void tvControl_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (DynamicLoad == false)
            {
                return;
            }
            Console.WriteLine("tvControl_AfterCollapse");

            GroupItemData itemData = GetGroupItemDataByTreeNode(e.Node);

            if (itemData != null && itemData.Type == GroupItemData.ITEMTYPE_SITE)
            {
                e.Node.Nodes.Clear();
                e.Node.Nodes.Add(constDummy, "Dummy");
            }
        }
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The inner tree every public member works on; it is created in InitializeComponent.
        /// </summary>
        private TreeViewEx tvControl;
        /// <summary>
        /// Image list whose key names the node ImageKey values must match for icons to appear.
        /// </summary>
        private System.Windows.Forms.ImageList ilControl;

        /// <summary>
        /// Releases the designer container, which owns ilControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the image list from a resource strip, names each image by key, configures
        /// tvControl for owner-drawn text with multi-selection, and wires its events to the
        /// handlers above. Keys set on nodes that have no entry here show no matching icon.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceTreeView));
            this.ilControl = new System.Windows.Forms.ImageList(this.components);
            this.tvControl = new TreeViewEx();
            this.SuspendLayout();
            // 
            // ilControl
            // 
            this.ilControl.Images.AddStrip((System.Drawing.Image)(resources.GetObject("ilControl.ImageStrip")));
            this.ilControl.TransparentColor = System.Drawing.Color.Transparent;
            this.ilControl.Images.SetKeyName(0, "camera");
            this.ilControl.Images.SetKeyName(1, "camera_d");
            this.ilControl.Images.SetKeyName(2, "EH-Series");
            this.ilControl.Images.SetKeyName(3, "EN-Series");
            this.ilControl.Images.SetKeyName(4, "Error");
            this.ilControl.Images.SetKeyName(5, "E-Series");
            this.ilControl.Images.SetKeyName(6, "ESR");
            this.ilControl.Images.SetKeyName(7, "iodevice");
            this.ilControl.Images.SetKeyName(8, "IOdevice_s");
            this.ilControl.Images.SetKeyName(9, "input");
            this.ilControl.Images.SetKeyName(10, "Input_s");
            this.ilControl.Images.SetKeyName(11, "output");
            this.ilControl.Images.SetKeyName(12, "Output_s");
            this.ilControl.Images.SetKeyName(13, "NDVR");
            this.ilControl.Images.SetKeyName(14, "NetFlow");
            this.ilControl.Images.SetKeyName(15, "mpix");
            this.ilControl.Images.SetKeyName(16, "site");
            this.ilControl.Images.SetKeyName(17, "group");
            this.ilControl.Images.SetKeyName(18, "camera_u");
            this.ilControl.Images.SetKeyName(19, "Samsung IP Camera");
            this.ilControl.Images.SetKeyName(20, "MelnoLio X IP Camera");
            // 
            // tvControl
            // 
            this.tvControl.BlinkForeColor = System.Drawing.Color.Empty;
            this.tvControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvControl.CheckedBackColor = System.Drawing.Color.White;
            this.tvControl.CheckedForeColor = System.Drawing.Color.LimeGreen;
            this.tvControl.CheckedSelectedBackColor = System.Drawing.Color.Yellow;
            this.tvControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvControl.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.tvControl.EnabledMultiSelection = true;
            this.tvControl.EnableLabelEdit = false;
            this.tvControl.HideSelection = false;
            this.tvControl.ImageIndex = 0;
            this.tvControl.ImageList = this.ilControl;
            this.tvControl.IsNodeBlinked = false;
            this.tvControl.Location = new System.Drawing.Point(0, 0);
            this.tvControl.Margin = new System.Windows.Forms.Padding(4);
            this.tvControl.Name = "tvControl";
            this.tvControl.SelectedImageIndex = 0;
            this.tvControl.SelectedNodes = ((System.Collections.Generic.List<System.Windows.Forms.TreeNode>)(resources.GetObject("tvControl.SelectedNodes")));
            this.tvControl.ShowNodeToolTips = true;
            this.tvControl.Size = new System.Drawing.Size(243, 349);
            this.tvControl.TabIndex = 0;
            this.tvControl.AfterLabelEditWithoutChange += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvControl_AfterLabelEditWithoutChange);
            this.tvControl.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvControl_BeforeLabelEdit);
            this.tvControl.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvControl_AfterLabelEdit);
            this.tvControl.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvControl_BeforeCheck);
            this.tvControl.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvControl_AfterCheck);
            this.tvControl.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvControl_AfterCollapse);
            this.tvControl.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvControl_BeforeExpand);
            this.tvControl.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvControl_ItemDrag);
            this.tvControl.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvControl_BeforeSelect);
            this.tvControl.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvControl_AfterSelect);
            this.tvControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvControl_KeyDown);
            this.tvControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvControl_MouseDown);
            // 
            // DeviceTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvControl);
            this.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "DeviceTreeView";
            this.Size = new System.Drawing.Size(243, 349);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
