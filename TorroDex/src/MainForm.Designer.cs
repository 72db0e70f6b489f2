using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using ZalvaTor;
using DorreBex;
using TelveTia;

namespace TorroDex
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Builds every control and wires handlers; layout stays suspended until all children are
        /// set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ssMainStatus = new System.Windows.Forms.StatusStrip();
            this.stStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.stServerStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.stLoginLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.stDateTimeLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsMainLogo = new System.Windows.Forms.ToolStripLabel();
            this.tsMainToolbar = new System.Windows.Forms.ToolStrip();
            this.tsMainTimelineSearch = new System.Windows.Forms.ToolStripButton();
            this.tsMainThumbnailSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsMainLiveView = new System.Windows.Forms.ToolStripButton();
            this.tsMainChangeRatio = new System.Windows.Forms.ToolStripButton();
            this.tsMainFullScreen = new System.Windows.Forms.ToolStripButton();
            this.mnSite = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnSiteSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.ttHelp = new System.Windows.Forms.ToolTip(this.components);
            this.scMainContainer = new TelveTia.SplitContainerEx();
            this.flLeftContainer = new TelveTia.HorizontalTabControl(this.components);
            this.btSearch = new System.Windows.Forms.Button();
            this.ceImageToolPanel = new TelveTia.CollapseExpandPanel();
            this.ceCalendarPanel = new TelveTia.CollapseExpandPanel();
            this.tabSearchTime = new TelveTia.TabControlExEx(this.components);
            this.tpCalendar = new System.Windows.Forms.TabPage();
            this.calDataInMonth = new TelveTia.ColorMonthCalendar();
            this.tpDateTime = new System.Windows.Forms.TabPage();
            this.dtDate = new System.Windows.Forms.DateTimePicker();
            this.lblDate = new System.Windows.Forms.Label();
            this.btDownload = new System.Windows.Forms.Button();
            this.dtTo = new System.Windows.Forms.DateTimePicker();
            this.dtFrom = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.ceGroupPanel = new TelveTia.CollapseExpandPanel();
            this.tvByGroup = new TelveTia.DeviceTreeView();
            this.ceDevicePanel = new TelveTia.CollapseExpandPanel();
            this.tblDeviceLayout = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btClear = new System.Windows.Forms.Button();
            this.btNext = new System.Windows.Forms.Button();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btFind = new System.Windows.Forms.Button();
            this.btSort = new System.Windows.Forms.Button();
            this.tvBySite = new TelveTia.DeviceTreeView();
            this.tbRightContainer = new TelveTia.TabControlExEx(this.components);
            this.tpTimeline = new System.Windows.Forms.TabPage();
            this.scRightContainer = new TelveTia.SplitContainerEx();
            this.vgMainSearch = new ZalvaTor.ViewerGroup();
            this.rbSubStream = new System.Windows.Forms.RadioButton();
            this.rbMainStream = new System.Windows.Forms.RadioButton();
            this.listTimeline = new TelveTia.TimelineList();
            this.tsPlayToolbar = new System.Windows.Forms.ToolStrip();
            this.tsPlayStartStop = new System.Windows.Forms.ToolStripButton();
            this.tsPlayStreamType = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsPlayTimelineMode = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsPlayPlay = new System.Windows.Forms.ToolStripButton();
            this.tsPlayPrev = new System.Windows.Forms.ToolStripButton();
            this.tsPlayPause = new System.Windows.Forms.ToolStripButton();
            this.tsPlayNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsPlaySlow = new System.Windows.Forms.ToolStripButton();
            this.tsPlayNormal = new System.Windows.Forms.ToolStripButton();
            this.tsPlayFast = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsPlayDownload = new System.Windows.Forms.ToolStripButton();
            this.tpThumbnail = new System.Windows.Forms.TabPage();
            this.flThumbnailContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btSearchByFile = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.tmCheckDisconnect = new System.Windows.Forms.Timer(this.components);
            this.ssMainStatus.SuspendLayout();
            this.tsMainToolbar.SuspendLayout();
            this.mnSite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scMainContainer)).BeginInit();
            this.scMainContainer.Panel1.SuspendLayout();
            this.scMainContainer.Panel2.SuspendLayout();
            this.scMainContainer.SuspendLayout();
            this.ceCalendarPanel.ContantsPanel.SuspendLayout();
            this.tabSearchTime.SuspendLayout();
            this.tpCalendar.SuspendLayout();
            this.tpDateTime.SuspendLayout();
            this.ceGroupPanel.ContantsPanel.SuspendLayout();
            this.ceDevicePanel.ContantsPanel.SuspendLayout();
            this.tblDeviceLayout.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tbRightContainer.SuspendLayout();
            this.tpTimeline.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scRightContainer)).BeginInit();
            this.scRightContainer.Panel1.SuspendLayout();
            this.scRightContainer.Panel2.SuspendLayout();
            this.scRightContainer.SuspendLayout();
            this.tsPlayToolbar.SuspendLayout();
            this.tpThumbnail.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ssMainStatus
            // 
            this.ssMainStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stStatusLabel,
            this.stServerStatus,
            this.stLoginLabel,
            this.stDateTimeLabel});
            this.ssMainStatus.Location = new System.Drawing.Point(0, 764);
            this.ssMainStatus.Name = "ssMainStatus";
            this.ssMainStatus.Size = new System.Drawing.Size(1115, 24);
            this.ssMainStatus.TabIndex = 1;
            this.ssMainStatus.Text = "statusStrip1";
            // 
            // stStatusLabel
            // 
            this.stStatusLabel.Name = "stStatusLabel";
            this.stStatusLabel.Size = new System.Drawing.Size(970, 19);
            this.stStatusLabel.Spring = true;
            this.stStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stServerStatus
            // 
            this.stServerStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.stServerStatus.Name = "stServerStatus";
            this.stServerStatus.Size = new System.Drawing.Size(43, 19);
            this.stServerStatus.Text = "Server";
            // 
            // stLoginLabel
            // 
            this.stLoginLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.stLoginLabel.Name = "stLoginLabel";
            this.stLoginLabel.Size = new System.Drawing.Size(49, 19);
            this.stLoginLabel.Text = "Logout";
            // 
            // stDateTimeLabel
            // 
            this.stDateTimeLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.stDateTimeLabel.Name = "stDateTimeLabel";
            this.stDateTimeLabel.Size = new System.Drawing.Size(38, 19);
            this.stDateTimeLabel.Text = "00:00";
            // 
            // tsMainLogo
            // 
            this.tsMainLogo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsMainLogo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsMainLogo.Name = "tsMainLogo";
            this.tsMainLogo.Size = new System.Drawing.Size(0, 52);
            // 
            // tsMainToolbar
            // 
            this.tsMainToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMainToolbar.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.tsMainToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMainLogo,
            this.tsMainTimelineSearch,
            this.tsMainThumbnailSearch,
            this.toolStripSeparator1,
            this.tsMainLiveView,
            this.tsMainChangeRatio,
            this.tsMainFullScreen});
            this.tsMainToolbar.Location = new System.Drawing.Point(0, 0);
            this.tsMainToolbar.Name = "tsMainToolbar";
            this.tsMainToolbar.Size = new System.Drawing.Size(1115, 55);
            this.tsMainToolbar.TabIndex = 0;
            this.tsMainToolbar.Text = "toolStrip1";
            // 
            // tsMainTimelineSearch
            // 
            this.tsMainTimelineSearch.Checked = true;
            this.tsMainTimelineSearch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsMainTimelineSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsMainTimelineSearch.Image = ((System.Drawing.Image)(resources.GetObject("tsMainTimelineSearch.Image")));
            this.tsMainTimelineSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsMainTimelineSearch.Name = "tsMainTimelineSearch";
            this.tsMainTimelineSearch.Size = new System.Drawing.Size(52, 52);
            this.tsMainTimelineSearch.Text = "toolStripButton2";
            this.tsMainTimelineSearch.ToolTipText = "Remote Search";
            this.tsMainTimelineSearch.Visible = false;
            this.tsMainTimelineSearch.Click += new System.EventHandler(this.tsMainTimelineSearch_Click);
            // 
            // tsMainThumbnailSearch
            // 
            this.tsMainThumbnailSearch.CheckOnClick = true;
            this.tsMainThumbnailSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsMainThumbnailSearch.Image = ((System.Drawing.Image)(resources.GetObject("tsMainThumbnailSearch.Image")));
            this.tsMainThumbnailSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsMainThumbnailSearch.Name = "tsMainThumbnailSearch";
            this.tsMainThumbnailSearch.Size = new System.Drawing.Size(52, 52);
            this.tsMainThumbnailSearch.Text = "toolStripButton5";
            this.tsMainThumbnailSearch.Visible = false;
            this.tsMainThumbnailSearch.Click += new System.EventHandler(this.tsMainThumbnailSearch_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 55);
            this.toolStripSeparator1.Visible = false;
            // 
            // tsMainLiveView
            // 
            this.tsMainLiveView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsMainLiveView.Image = ((System.Drawing.Image)(resources.GetObject("tsMainLiveView.Image")));
            this.tsMainLiveView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsMainLiveView.Name = "tsMainLiveView";
            this.tsMainLiveView.Size = new System.Drawing.Size(52, 52);
            this.tsMainLiveView.Text = "toolStripButton1";
            this.tsMainLiveView.ToolTipText = "Live view";
            this.tsMainLiveView.Click += new System.EventHandler(this.tsMainLiveView_Click);
            // 
            // tsMainChangeRatio
            // 
            this.tsMainChangeRatio.CheckOnClick = true;
            this.tsMainChangeRatio.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsMainChangeRatio.Image = ((System.Drawing.Image)(resources.GetObject("tsMainChangeRatio.Image")));
            this.tsMainChangeRatio.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsMainChangeRatio.Name = "tsMainChangeRatio";
            this.tsMainChangeRatio.Size = new System.Drawing.Size(52, 52);
            this.tsMainChangeRatio.Text = "toolStripButton1";
            this.tsMainChangeRatio.ToolTipText = "Change Ratio";
            this.tsMainChangeRatio.CheckedChanged += new System.EventHandler(this.tsMainChangeRatio_CheckedChanged);
            // 
            // tsMainFullScreen
            // 
            this.tsMainFullScreen.CheckOnClick = true;
            this.tsMainFullScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsMainFullScreen.Image = ((System.Drawing.Image)(resources.GetObject("tsMainFullScreen.Image")));
            this.tsMainFullScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsMainFullScreen.Name = "tsMainFullScreen";
            this.tsMainFullScreen.Size = new System.Drawing.Size(52, 52);
            this.tsMainFullScreen.Text = "toolStripButton1";
            this.tsMainFullScreen.ToolTipText = "Full screen";
            this.tsMainFullScreen.CheckedChanged += new System.EventHandler(this.tsMainFullScreen_CheckedChanged);
            // 
            // mnSite
            // 
            this.mnSite.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnSiteSetup});
            this.mnSite.Name = "mnSite";
            this.mnSite.Size = new System.Drawing.Size(169, 26);
            // 
            // mnSiteSetup
            // 
            this.mnSiteSetup.Name = "mnSiteSetup";
            this.mnSiteSetup.Size = new System.Drawing.Size(168, 22);
            this.mnSiteSetup.Text = "Open site setup ...";
            this.mnSiteSetup.Click += new System.EventHandler(this.mnSiteSetup_Click);
            // 
            // ttHelp
            // 
            this.ttHelp.Active = false;
            this.ttHelp.AutoPopDelay = 10000;
            this.ttHelp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.ttHelp.InitialDelay = 500;
            this.ttHelp.IsBalloon = true;
            this.ttHelp.ReshowDelay = 100;
            this.ttHelp.Popup += new System.Windows.Forms.PopupEventHandler(this.ttHelp_Popup);
            // 
            // scMainContainer
            // 
            this.scMainContainer.BackColor = System.Drawing.SystemColors.ControlLight;
            this.scMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMainContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.scMainContainer.Location = new System.Drawing.Point(0, 55);
            this.scMainContainer.Name = "scMainContainer";
            // 
            // scMainContainer.Panel1
            // 
            this.scMainContainer.Panel1.Controls.Add(this.flLeftContainer);
            this.scMainContainer.Panel1.Controls.Add(this.btSearch);
            this.scMainContainer.Panel1.Controls.Add(this.ceImageToolPanel);
            this.scMainContainer.Panel1.Controls.Add(this.ceCalendarPanel);
            this.scMainContainer.Panel1.Controls.Add(this.ceGroupPanel);
            this.scMainContainer.Panel1.Controls.Add(this.ceDevicePanel);
            this.scMainContainer.Panel1MinSize = 250;
            // 
            // scMainContainer.Panel2
            // 
            this.scMainContainer.Panel2.Controls.Add(this.tbRightContainer);
            this.scMainContainer.Size = new System.Drawing.Size(1115, 709);
            this.scMainContainer.SplitterDistance = 250;
            this.scMainContainer.SplitterWidth = 3;
            this.scMainContainer.TabIndex = 2;
            // 
            // flLeftContainer
            // 
            this.flLeftContainer.Location = new System.Drawing.Point(165, 12);
            this.flLeftContainer.Name = "flLeftContainer";
            this.flLeftContainer.Size = new System.Drawing.Size(82, 621);
            this.flLeftContainer.TabIndex = 5;
            // 
            // btSearch
            // 
            this.btSearch.Location = new System.Drawing.Point(167, 661);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(70, 29);
            this.btSearch.TabIndex = 1;
            this.btSearch.Text = "Search ...";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Visible = false;
            // 
            // ceImageToolPanel
            // 
            this.ceImageToolPanel.AnimateEffect = false;
            this.ceImageToolPanel.Exclusive = false;
            this.ceImageToolPanel.FixedHeight = 0;
            this.ceImageToolPanel.IsExpanded = true;
            this.ceImageToolPanel.Location = new System.Drawing.Point(6, 501);
            this.ceImageToolPanel.MaxHeight = 0;
            this.ceImageToolPanel.MinHeight = 25;
            this.ceImageToolPanel.Name = "ceImageToolPanel";
            this.ceImageToolPanel.Size = new System.Drawing.Size(151, 189);
            this.ceImageToolPanel.TabIndex = 4;
            this.ceImageToolPanel.Title = "Image tool";
            this.ceImageToolPanel.TitleBorderColor = System.Drawing.Color.Empty;
            this.ceImageToolPanel.TitleBorderSize = 1;
            this.ceImageToolPanel.TitleFontBold = false;
            // 
            // ceCalendarPanel
            // 
            this.ceCalendarPanel.AnimateEffect = false;
            this.ceCalendarPanel.ContantsPanel.Controls.Add(this.tabSearchTime);
            this.ceCalendarPanel.Exclusive = false;
            this.ceCalendarPanel.FixedHeight = 0;
            this.ceCalendarPanel.IsExpanded = true;
            this.ceCalendarPanel.Location = new System.Drawing.Point(6, 324);
            this.ceCalendarPanel.MaxHeight = 0;
            this.ceCalendarPanel.MinHeight = 25;
            this.ceCalendarPanel.Name = "ceCalendarPanel";
            this.ceCalendarPanel.Size = new System.Drawing.Size(153, 171);
            this.ceCalendarPanel.TabIndex = 3;
            this.ceCalendarPanel.Title = "Calendar";
            this.ceCalendarPanel.TitleBorderColor = System.Drawing.Color.Empty;
            this.ceCalendarPanel.TitleBorderSize = 1;
            this.ceCalendarPanel.TitleFontBold = false;
            // 
            // tabSearchTime
            // 
            this.tabSearchTime.BorderColor = System.Drawing.SystemColors.ControlLight;
            this.tabSearchTime.Controls.Add(this.tpCalendar);
            this.tabSearchTime.Controls.Add(this.tpDateTime);
            this.tabSearchTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSearchTime.Location = new System.Drawing.Point(0, 0);
            this.tabSearchTime.Name = "tabSearchTime";
            this.tabSearchTime.SelectedIndex = 0;
            this.tabSearchTime.Size = new System.Drawing.Size(153, 142);
            this.tabSearchTime.TabIndex = 1;
            this.tabSearchTime.TabVisible = true;
            // 
            // tpCalendar
            // 
            this.tpCalendar.Controls.Add(this.calDataInMonth);
            this.tpCalendar.Location = new System.Drawing.Point(4, 26);
            this.tpCalendar.Name = "tpCalendar";
            this.tpCalendar.Padding = new System.Windows.Forms.Padding(3);
            this.tpCalendar.Size = new System.Drawing.Size(145, 112);
            this.tpCalendar.TabIndex = 0;
            this.tpCalendar.Text = "tabPage1";
            this.tpCalendar.UseVisualStyleBackColor = true;
            // 
            // calDataInMonth
            // 
            this.calDataInMonth.BackColor = System.Drawing.SystemColors.Control;
            this.calDataInMonth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calDataInMonth.CurrentDateTime = new System.DateTime(2014, 7, 4, 0, 0, 0, 0);
            this.calDataInMonth.DayFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.calDataInMonth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calDataInMonth.Location = new System.Drawing.Point(3, 3);
            this.calDataInMonth.Name = "calDataInMonth";
            this.calDataInMonth.SelectedDay = 4;
            this.calDataInMonth.SelectionBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.calDataInMonth.SelectionBorderThickness = 2;
            this.calDataInMonth.SelectionColor = System.Drawing.Color.Red;
            this.calDataInMonth.Size = new System.Drawing.Size(139, 106);
            this.calDataInMonth.SpecialDayBackColor = System.Drawing.Color.LightSteelBlue;
            this.calDataInMonth.SpecialDayForeColor = System.Drawing.Color.White;
            this.calDataInMonth.TabIndex = 0;
            this.calDataInMonth.TitleBackColor = System.Drawing.Color.LightSteelBlue;
            this.calDataInMonth.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.calDataInMonth.TitleHeight = 30;
            this.calDataInMonth.WeekFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.calDataInMonth.DateChanged += new TelveTia.ColorMonthCalendar.CalendarEventHandler(this.calDataInMonth_DateChanged);
            this.calDataInMonth.MonthChanged += new TelveTia.ColorMonthCalendar.CalendarEventHandler(this.calDataInMonth_MonthChanged);
            // 
            // tpDateTime
            // 
            this.tpDateTime.Controls.Add(this.dtDate);
            this.tpDateTime.Controls.Add(this.lblDate);
            this.tpDateTime.Controls.Add(this.btDownload);
            this.tpDateTime.Controls.Add(this.dtTo);
            this.tpDateTime.Controls.Add(this.dtFrom);
            this.tpDateTime.Controls.Add(this.lblTo);
            this.tpDateTime.Controls.Add(this.lblFrom);
            this.tpDateTime.Location = new System.Drawing.Point(4, 26);
            this.tpDateTime.Name = "tpDateTime";
            this.tpDateTime.Padding = new System.Windows.Forms.Padding(3);
            this.tpDateTime.Size = new System.Drawing.Size(145, 112);
            this.tpDateTime.TabIndex = 1;
            this.tpDateTime.Text = "tabPage2";
            this.tpDateTime.UseVisualStyleBackColor = true;
            // 
            // dtDate
            // 
            this.dtDate.CustomFormat = "MM/dd/yyyy";
            this.dtDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtDate.Location = new System.Drawing.Point(63, 20);
            this.dtDate.Name = "dtDate";
            this.dtDate.ShowUpDown = true;
            this.dtDate.Size = new System.Drawing.Size(86, 20);
            this.dtDate.TabIndex = 6;
            this.dtDate.ValueChanged += new System.EventHandler(this.dtDate_ValueChanged);
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(10, 21);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(13, 13);
            this.lblDate.TabIndex = 5;
            this.lblDate.Text = "F";
            // 
            // btDownload
            // 
            this.btDownload.Location = new System.Drawing.Point(37, 135);
            this.btDownload.Name = "btDownload";
            this.btDownload.Size = new System.Drawing.Size(151, 23);
            this.btDownload.TabIndex = 4;
            this.btDownload.Text = "button1";
            this.btDownload.UseVisualStyleBackColor = true;
            this.btDownload.Click += new System.EventHandler(this.btDownload_Click);
            // 
            // dtTo
            // 
            this.dtTo.CustomFormat = "HH:mm:ss";
            this.dtTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTo.Location = new System.Drawing.Point(63, 89);
            this.dtTo.Name = "dtTo";
            this.dtTo.ShowUpDown = true;
            this.dtTo.Size = new System.Drawing.Size(86, 20);
            this.dtTo.TabIndex = 3;
            // 
            // dtFrom
            // 
            this.dtFrom.CustomFormat = "HH:mm:ss";
            this.dtFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFrom.Location = new System.Drawing.Point(63, 55);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.ShowUpDown = true;
            this.dtFrom.Size = new System.Drawing.Size(86, 20);
            this.dtFrom.TabIndex = 2;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(10, 93);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(35, 13);
            this.lblTo.TabIndex = 1;
            this.lblTo.Text = "label4";
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(10, 58);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(13, 13);
            this.lblFrom.TabIndex = 0;
            this.lblFrom.Text = "F";
            // 
            // ceGroupPanel
            // 
            this.ceGroupPanel.AnimateEffect = false;
            this.ceGroupPanel.ContantsPanel.Controls.Add(this.tvByGroup);
            this.ceGroupPanel.Exclusive = false;
            this.ceGroupPanel.FixedHeight = 0;
            this.ceGroupPanel.IsExpanded = true;
            this.ceGroupPanel.Location = new System.Drawing.Point(6, 179);
            this.ceGroupPanel.MaxHeight = 0;
            this.ceGroupPanel.MinHeight = 25;
            this.ceGroupPanel.Name = "ceGroupPanel";
            this.ceGroupPanel.Size = new System.Drawing.Size(151, 139);
            this.ceGroupPanel.TabIndex = 2;
            this.ceGroupPanel.Title = "Group";
            this.ceGroupPanel.TitleBorderColor = System.Drawing.Color.Empty;
            this.ceGroupPanel.TitleBorderSize = 1;
            this.ceGroupPanel.TitleFontBold = false;
            // 
            // tvByGroup
            // 
            this.tvByGroup.AlarmInOffForeColor = System.Drawing.Color.Black;
            this.tvByGroup.AlarmInOnForeColor = System.Drawing.Color.Red;
            this.tvByGroup.BlinkForeColor = System.Drawing.Color.Red;
            this.tvByGroup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvByGroup.CheckBoxes = false;
            this.tvByGroup.DefaultAlarmTitle = "IO Devices";
            this.tvByGroup.DefaultCameraPrefix = "Cam";
            this.tvByGroup.DefaultInputPrefix = "Input";
            this.tvByGroup.DefaultOutputPrefix = "Output";
            this.tvByGroup.DisabledCameraForeColor = System.Drawing.Color.LightGray;
            this.tvByGroup.DisabledEventsSiteBackColor = System.Drawing.Color.Aqua;
            this.tvByGroup.DisabledEventsSiteForeColor = System.Drawing.Color.Gray;
            this.tvByGroup.DisabledSiteForeColor = System.Drawing.Color.Red;
            this.tvByGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvByGroup.DragMode = TelveTia.DeviceTreeView.ENUM_DRAGMODE.NODE;
            this.tvByGroup.DynamicLoad = false;
            this.tvByGroup.EnabledCameraForeColor = System.Drawing.Color.Black;
            this.tvByGroup.EnabledDragCamera = true;
            this.tvByGroup.EnabledDragIODevices = false;
            this.tvByGroup.EnabledDragSite = true;
            this.tvByGroup.EnabledLabelEdit = false;
            this.tvByGroup.EnabledMultiSelection = true;
            this.tvByGroup.EnabledSiteBackColor = System.Drawing.Color.White;
            this.tvByGroup.EnabledSiteForeColor = System.Drawing.Color.Blue;
            this.tvByGroup.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvByGroup.HideSelection = false;
            this.tvByGroup.Location = new System.Drawing.Point(0, 0);
            this.tvByGroup.Margin = new System.Windows.Forms.Padding(4);
            this.tvByGroup.MaxCheckSelection = 0;
            this.tvByGroup.MouseRightSelect = false;
            this.tvByGroup.Name = "tvByGroup";
            this.tvByGroup.SelectedForeColor = System.Drawing.Color.LimeGreen;
            this.tvByGroup.ShowDeviceType = false;
            this.tvByGroup.ShowParentName = false;
            this.tvByGroup.Size = new System.Drawing.Size(151, 110);
            this.tvByGroup.TabIndex = 0;
            this.tvByGroup.UseImageList = true;
            this.tvByGroup.VisibleAlarmDevices = false;
            this.tvByGroup.VisibleCameras = true;
            // 
            // ceDevicePanel
            // 
            this.ceDevicePanel.AnimateEffect = false;
            this.ceDevicePanel.ContantsPanel.Controls.Add(this.tblDeviceLayout);
            this.ceDevicePanel.Exclusive = false;
            this.ceDevicePanel.FixedHeight = 0;
            this.ceDevicePanel.IsExpanded = true;
            this.ceDevicePanel.Location = new System.Drawing.Point(3, 3);
            this.ceDevicePanel.MaxHeight = 0;
            this.ceDevicePanel.MinHeight = 25;
            this.ceDevicePanel.Name = "ceDevicePanel";
            this.ceDevicePanel.Size = new System.Drawing.Size(156, 167);
            this.ceDevicePanel.TabIndex = 1;
            this.ceDevicePanel.Title = "Device";
            this.ceDevicePanel.TitleBorderColor = System.Drawing.Color.Empty;
            this.ceDevicePanel.TitleBorderSize = 1;
            this.ceDevicePanel.TitleFontBold = false;
            // 
            // tblDeviceLayout
            // 
            this.tblDeviceLayout.ColumnCount = 1;
            this.tblDeviceLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblDeviceLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblDeviceLayout.Controls.Add(this.panel2, 0, 1);
            this.tblDeviceLayout.Controls.Add(this.tvBySite, 0, 0);
            this.tblDeviceLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblDeviceLayout.Location = new System.Drawing.Point(0, 0);
            this.tblDeviceLayout.Margin = new System.Windows.Forms.Padding(0);
            this.tblDeviceLayout.Name = "tblDeviceLayout";
            this.tblDeviceLayout.RowCount = 2;
            this.tblDeviceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblDeviceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tblDeviceLayout.Size = new System.Drawing.Size(156, 138);
            this.tblDeviceLayout.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btClear);
            this.panel2.Controls.Add(this.btNext);
            this.panel2.Controls.Add(this.txtSearch);
            this.panel2.Controls.Add(this.btFind);
            this.panel2.Controls.Add(this.btSort);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 115);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(156, 23);
            this.panel2.TabIndex = 6;
            this.panel2.SizeChanged += new System.EventHandler(this.panel2_SizeChanged);
            // 
            // btClear
            // 
            this.btClear.Location = new System.Drawing.Point(39, 2);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(40, 22);
            this.btClear.TabIndex = 5;
            this.btClear.Text = "Clear";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Visible = false;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // btNext
            // 
            this.btNext.Location = new System.Drawing.Point(116, -2);
            this.btNext.Name = "btNext";
            this.btNext.Size = new System.Drawing.Size(40, 22);
            this.btNext.TabIndex = 4;
            this.btNext.Text = "Next";
            this.btNext.UseVisualStyleBackColor = true;
            this.btNext.Visible = false;
            this.btNext.Click += new System.EventHandler(this.btNext_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSearch.Location = new System.Drawing.Point(0, 2);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(1);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(69, 20);
            this.txtSearch.TabIndex = 3;
            // 
            // btFind
            // 
            this.btFind.Location = new System.Drawing.Point(39, 1);
            this.btFind.Name = "btFind";
            this.btFind.Size = new System.Drawing.Size(80, 22);
            this.btFind.TabIndex = 2;
            this.btFind.Text = "Find";
            this.btFind.UseVisualStyleBackColor = true;
            this.btFind.Click += new System.EventHandler(this.btFind_Click);
            // 
            // btSort
            // 
            this.btSort.Location = new System.Drawing.Point(158, -1);
            this.btSort.Name = "btSort";
            this.btSort.Size = new System.Drawing.Size(40, 22);
            this.btSort.TabIndex = 1;
            this.btSort.Text = "Sort";
            this.btSort.UseVisualStyleBackColor = true;
            this.btSort.Click += new System.EventHandler(this.btSort_Click);
            // 
            // tvBySite
            // 
            this.tvBySite.AlarmInOffForeColor = System.Drawing.Color.Black;
            this.tvBySite.AlarmInOnForeColor = System.Drawing.Color.Red;
            this.tvBySite.AllowDrop = true;
            this.tvBySite.BlinkForeColor = System.Drawing.Color.Red;
            this.tvBySite.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvBySite.CheckBoxes = true;
            this.tvBySite.DefaultAlarmTitle = null;
            this.tvBySite.DefaultCameraPrefix = "Cam";
            this.tvBySite.DefaultInputPrefix = null;
            this.tvBySite.DefaultOutputPrefix = null;
            this.tvBySite.DisabledCameraForeColor = System.Drawing.Color.LightGray;
            this.tvBySite.DisabledEventsSiteBackColor = System.Drawing.Color.Aqua;
            this.tvBySite.DisabledEventsSiteForeColor = System.Drawing.Color.Gray;
            this.tvBySite.DisabledSiteForeColor = System.Drawing.Color.Red;
            this.tvBySite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvBySite.DragMode = TelveTia.DeviceTreeView.ENUM_DRAGMODE.NODE;
            this.tvBySite.DynamicLoad = false;
            this.tvBySite.EnabledCameraForeColor = System.Drawing.Color.Black;
            this.tvBySite.EnabledDragCamera = false;
            this.tvBySite.EnabledDragIODevices = false;
            this.tvBySite.EnabledDragSite = false;
            this.tvBySite.EnabledLabelEdit = false;
            this.tvBySite.EnabledMultiSelection = true;
            this.tvBySite.EnabledSiteBackColor = System.Drawing.Color.White;
            this.tvBySite.EnabledSiteForeColor = System.Drawing.Color.Blue;
            this.tvBySite.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvBySite.HideSelection = false;
            this.tvBySite.Location = new System.Drawing.Point(0, 0);
            this.tvBySite.Margin = new System.Windows.Forms.Padding(0);
            this.tvBySite.MaxCheckSelection = 0;
            this.tvBySite.MouseRightSelect = false;
            this.tvBySite.Name = "tvBySite";
            this.tvBySite.SelectedForeColor = System.Drawing.Color.LimeGreen;
            this.tvBySite.ShowDeviceType = false;
            this.tvBySite.ShowParentName = false;
            this.tvBySite.Size = new System.Drawing.Size(156, 115);
            this.tvBySite.TabIndex = 2;
            this.tvBySite.UseImageList = true;
            this.tvBySite.VisibleAlarmDevices = false;
            this.tvBySite.VisibleCameras = true;
            this.tvBySite.TreeView_MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvBySite_TreeViewMouseDown);
            this.tvBySite.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvBySite_MouseDown);
            // 
            // tbRightContainer
            // 
            this.tbRightContainer.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.tbRightContainer.Controls.Add(this.tpTimeline);
            this.tbRightContainer.Controls.Add(this.tpThumbnail);
            this.tbRightContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbRightContainer.Location = new System.Drawing.Point(0, 0);
            this.tbRightContainer.Margin = new System.Windows.Forms.Padding(0);
            this.tbRightContainer.Name = "tbRightContainer";
            this.tbRightContainer.Padding = new System.Drawing.Point(0, 0);
            this.tbRightContainer.SelectedIndex = 0;
            this.tbRightContainer.Size = new System.Drawing.Size(862, 709);
            this.tbRightContainer.TabIndex = 0;
            this.tbRightContainer.TabVisible = true;
            // 
            // tpTimeline
            // 
            this.tpTimeline.Controls.Add(this.scRightContainer);
            this.tpTimeline.Location = new System.Drawing.Point(4, 26);
            this.tpTimeline.Margin = new System.Windows.Forms.Padding(0);
            this.tpTimeline.Name = "tpTimeline";
            this.tpTimeline.Size = new System.Drawing.Size(854, 679);
            this.tpTimeline.TabIndex = 0;
            this.tpTimeline.Text = "tabPage3";
            this.tpTimeline.UseVisualStyleBackColor = true;
            // 
            // scRightContainer
            // 
            this.scRightContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scRightContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.scRightContainer.IsSplitterFixed = true;
            this.scRightContainer.Location = new System.Drawing.Point(0, 0);
            this.scRightContainer.Name = "scRightContainer";
            this.scRightContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scRightContainer.Panel1
            // 
            this.scRightContainer.Panel1.Controls.Add(this.vgMainSearch);
            this.scRightContainer.Panel1MinSize = 100;
            // 
            // scRightContainer.Panel2
            // 
            this.scRightContainer.Panel2.Controls.Add(this.rbSubStream);
            this.scRightContainer.Panel2.Controls.Add(this.rbMainStream);
            this.scRightContainer.Panel2.Controls.Add(this.listTimeline);
            this.scRightContainer.Panel2.Controls.Add(this.tsPlayToolbar);
            this.scRightContainer.Panel2MinSize = 220;
            this.scRightContainer.Size = new System.Drawing.Size(854, 679);
            this.scRightContainer.SplitterDistance = 446;
            this.scRightContainer.TabIndex = 1;
            // 
            // vgMainSearch
            // 
            this.vgMainSearch.AutoLiveMode = false;
            this.vgMainSearch.DefaultEnhancedDisplayMode = false;
            this.vgMainSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vgMainSearch.EnabledBlinkingTimer = false;
            this.vgMainSearch.EnabledDrag = false;
            this.vgMainSearch.EnablePlayback = false;
            this.vgMainSearch.EnhancedDisplayOnly = false;
            this.vgMainSearch.FrameCountRefreshTime = 0L;
            this.vgMainSearch.InitialPlayMode = ZalvaTor.ENUM_PLAYMODE.PLAYBACK;
            this.vgMainSearch.Location = new System.Drawing.Point(0, 0);
            this.vgMainSearch.LowQualityOnly = false;
            this.vgMainSearch.Name = "vgMainSearch";
            this.vgMainSearch.PopupMenuForViewer = null;
            this.vgMainSearch.PreviewTime = 0;
            this.vgMainSearch.ShowAlwaysOverlayPlaybackButton = false;
            this.vgMainSearch.ShowFocusRect = true;
            this.vgMainSearch.ShowFrameCount = false;
            this.vgMainSearch.ShowStatusMessage = false;
            this.vgMainSearch.ShowTooltip = false;
            this.vgMainSearch.Size = new System.Drawing.Size(854, 446);
            this.vgMainSearch.TabIndex = 0;
            this.vgMainSearch.UseImageProcess = false;
            this.vgMainSearch.ViewerEmptyBackColor = System.Drawing.SystemColors.ControlDark;
            this.vgMainSearch.ViewerImageList = null;
            this.vgMainSearch.ViewerToolbarBackColor = System.Drawing.SystemColors.Control;
            this.vgMainSearch.VisibleCloseButton = false;
            this.vgMainSearch.VisibleDigitalZoomButton = false;
            this.vgMainSearch.VisibleEnhancedDisplayButton = false;
            this.vgMainSearch.VisibleInstantPlaybackButton = false;
            this.vgMainSearch.VisibleListenButton = false;
            this.vgMainSearch.VisibleLiveViewButton = false;
            this.vgMainSearch.VisibleMagnifierButton = false;
            this.vgMainSearch.VisibleOverlayNextButton = false;
            this.vgMainSearch.VisibleOverlayPlaybackButton = false;
            this.vgMainSearch.VisibleOverlayPrevButton = false;
            this.vgMainSearch.VisiblePlayandPauseButton = false;
            this.vgMainSearch.VisiblePTZButton = false;
            this.vgMainSearch.VisibleQualityButton = false;
            this.vgMainSearch.VisibleShapshotButton = false;
            this.vgMainSearch.VisibleSpeakButton = false;
            this.vgMainSearch.VisibleToolbar = true;
            this.vgMainSearch.ZoomCursor = null;
            this.vgMainSearch.ZoomInAniCursor = null;
            this.vgMainSearch.ZoomOutAniCursor = null;
            this.vgMainSearch.OnViewerPlayClick += new System.EventHandler(this.vgMainSearch_OnViewerPlayClick);
            this.vgMainSearch.OnViewerPauseClick += new System.EventHandler(this.vgMainSearch_OnViewerPauseClick);
            this.vgMainSearch.OnViewerNextClick += new System.EventHandler(this.vgMainSearch_OnViewerNextClick);
            this.vgMainSearch.OnViewerPrevClick += new System.EventHandler(this.vgMainSearch_OnViewerPrevClick);
            this.vgMainSearch.OnViewerSnapshotClick += new System.EventHandler(this.vgMainSearch_OnViewerSnapshotClick);
            this.vgMainSearch.OnViewerDoubleClick += new System.EventHandler(this.vgMainSearch_OnViewerDoubleClick);
            this.vgMainSearch.OnViewerListenClick += new ZalvaTor.ButtonEventHandler(this.vgMainSearch_OnViewerListenClick);
            this.vgMainSearch.OnViewerSelected += new System.EventHandler(this.vgMainSearch_OnViewerSelected);
            // 
            // rbSubStream
            // 
            this.rbSubStream.AutoSize = true;
            this.rbSubStream.Location = new System.Drawing.Point(590, 7);
            this.rbSubStream.Name = "rbSubStream";
            this.rbSubStream.Size = new System.Drawing.Size(78, 17);
            this.rbSubStream.TabIndex = 11;
            this.rbSubStream.Text = "Sub stream";
            this.rbSubStream.UseVisualStyleBackColor = true;
            this.rbSubStream.Visible = false;
            // 
            // rbMainStream
            // 
            this.rbMainStream.AutoSize = true;
            this.rbMainStream.Checked = true;
            this.rbMainStream.Location = new System.Drawing.Point(499, 7);
            this.rbMainStream.Name = "rbMainStream";
            this.rbMainStream.Size = new System.Drawing.Size(82, 17);
            this.rbMainStream.TabIndex = 10;
            this.rbMainStream.TabStop = true;
            this.rbMainStream.Text = "Main stream";
            this.rbMainStream.UseVisualStyleBackColor = true;
            this.rbMainStream.Visible = false;
            // 
            // listTimeline
            // 
            this.listTimeline.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listTimeline.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listTimeline.EnableFreeSelection = false;
            this.listTimeline.FirstVisibleRow = 0;
            this.listTimeline.HeaderBackColor = System.Drawing.Color.LightGray;
            this.listTimeline.Location = new System.Drawing.Point(0, 31);
            this.listTimeline.Name = "listTimeline";
            this.listTimeline.RowCount = 4;
            this.listTimeline.SelectMode = TelveTia.TimelineList.ENUM_SELECTMODE.ASYNCHRONOUS;
            this.listTimeline.Size = new System.Drawing.Size(854, 198);
            this.listTimeline.TabIndex = 8;
            this.listTimeline.VisibleRowCount = 4;
            this.listTimeline.VisibleZoomControl = false;
            this.listTimeline.OnTableHeaderClick += new TelveTia.TimelineTable.TimelineEventHandler(this.listTimeline_OnTableHeaderClick);
            this.listTimeline.OnTableGridClick += new TelveTia.TimelineTable.TimelineEventHandler(this.listTimeline_OnTableGridClick);
            this.listTimeline.OnTableTimelineSelected += new TelveTia.TimelineTable.TimelineRangeEventHandler(this.listTimeline_OnTableTimelineSelected);
            this.listTimeline.OnChangeVisibleRows += new System.EventHandler(this.listTimeline_OnChangeVisibleRows);
            // 
            // tsPlayToolbar
            // 
            this.tsPlayToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsPlayToolbar.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tsPlayToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPlayStartStop,
            this.tsPlayStreamType,
            this.toolStripSeparator4,
            this.tsPlayTimelineMode,
            this.toolStripSeparator5,
            this.tsPlayPlay,
            this.tsPlayPrev,
            this.tsPlayPause,
            this.tsPlayNext,
            this.toolStripSeparator2,
            this.tsPlaySlow,
            this.tsPlayNormal,
            this.tsPlayFast,
            this.toolStripSeparator3,
            this.tsPlayDownload});
            this.tsPlayToolbar.Location = new System.Drawing.Point(0, 0);
            this.tsPlayToolbar.Name = "tsPlayToolbar";
            this.tsPlayToolbar.Size = new System.Drawing.Size(854, 31);
            this.tsPlayToolbar.TabIndex = 7;
            this.tsPlayToolbar.Text = "toolStrip1";
            // 
            // tsPlayStartStop
            // 
            this.tsPlayStartStop.AutoSize = false;
            this.tsPlayStartStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsPlayStartStop.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsPlayStartStop.Image = ((System.Drawing.Image)(resources.GetObject("tsPlayStartStop.Image")));
            this.tsPlayStartStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPlayStartStop.Name = "tsPlayStartStop";
            this.tsPlayStartStop.Size = new System.Drawing.Size(60, 28);
            this.tsPlayStartStop.Text = "START";
            this.tsPlayStartStop.ToolTipText = "Search";
            this.tsPlayStartStop.Click += new System.EventHandler(this.tsPlayStartStop_Click);
            // 
            // tsPlayStreamType
            // 
            this.tsPlayStreamType.AutoSize = false;
            this.tsPlayStreamType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsPlayStreamType.Name = "tsPlayStreamType";
            this.tsPlayStreamType.Size = new System.Drawing.Size(100, 23);
            this.tsPlayStreamType.SelectedIndexChanged += new System.EventHandler(this.tsPlayStreamType_SelectedIndexChanged);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 31);
            // 
            // tsPlayTimelineMode
            // 
            this.tsPlayTimelineMode.CheckOnClick = true;
            this.tsPlayTimelineMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsPlayTimelineMode.Enabled = false;
            this.tsPlayTimelineMode.Image = ((System.Drawing.Image)(resources.GetObject("tsPlayTimelineMode.Image")));
            this.tsPlayTimelineMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPlayTimelineMode.Name = "tsPlayTimelineMode";
            this.tsPlayTimelineMode.Size = new System.Drawing.Size(28, 28);
            this.tsPlayTimelineMode.Text = "toolStripButton2";
            this.tsPlayTimelineMode.ToolTipText = "Set synchronouse mode";
            this.tsPlayTimelineMode.Visible = false;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 31);
            this.toolStripSeparator5.Visible = false;
            // 
            // tsPlayPlay
            // 
            this.tsPlayPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsPlayPlay.Enabled = false;
            this.tsPlayPlay.Image = ((System.Drawing.Image)(resources.GetObject("tsPlayPlay.Image")));
            this.tsPlayPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPlayPlay.Name = "tsPlayPlay";
            this.tsPlayPlay.Size = new System.Drawing.Size(28, 28);
            this.tsPlayPlay.Text = "toolStripButton3";
            this.tsPlayPlay.ToolTipText = "Play";
            this.tsPlayPlay.Click += new System.EventHandler(this.tsPlayPlay_Click);
            // 
            // tsPlayPrev
            // 
            this.tsPlayPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsPlayPrev.Enabled = false;
            this.tsPlayPrev.Image = ((System.Drawing.Image)(resources.GetObject("tsPlayPrev.Image")));
            this.tsPlayPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPlayPrev.Name = "tsPlayPrev";
            this.tsPlayPrev.Size = new System.Drawing.Size(28, 28);
            this.tsPlayPrev.Text = "toolStripButton2";
            this.tsPlayPrev.ToolTipText = "Rewind 1 min. ";
            this.tsPlayPrev.Click += new System.EventHandler(this.tsPlayPrev_Click);
            // 
            // tsPlayPause
            // 
            this.tsPlayPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsPlayPause.Enabled = false;
            this.tsPlayPause.Image = ((System.Drawing.Image)(resources.GetObject("tsPlayPause.Image")));
            this.tsPlayPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPlayPause.Name = "tsPlayPause";
            this.tsPlayPause.Size = new System.Drawing.Size(28, 28);
            this.tsPlayPause.Text = "toolStripButton1";
            this.tsPlayPause.ToolTipText = "Pause";
            this.tsPlayPause.Click += new System.EventHandler(this.tsPlayPause_Click);
            // 
            // tsPlayNext
            // 
            this.tsPlayNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsPlayNext.Enabled = false;
            this.tsPlayNext.Image = ((System.Drawing.Image)(resources.GetObject("tsPlayNext.Image")));
            this.tsPlayNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPlayNext.Name = "tsPlayNext";
            this.tsPlayNext.Size = new System.Drawing.Size(28, 28);
            this.tsPlayNext.Text = "toolStripButton1";
            this.tsPlayNext.ToolTipText = "Next frame";
            this.tsPlayNext.Click += new System.EventHandler(this.tsPlayNext_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // tsPlaySlow
            // 
            this.tsPlaySlow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsPlaySlow.Enabled = false;
            this.tsPlaySlow.Image = ((System.Drawing.Image)(resources.GetObject("tsPlaySlow.Image")));
            this.tsPlaySlow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPlaySlow.Name = "tsPlaySlow";
            this.tsPlaySlow.Size = new System.Drawing.Size(28, 28);
            this.tsPlaySlow.Text = "toolStripButton1";
            this.tsPlaySlow.ToolTipText = "Slow play";
            this.tsPlaySlow.Click += new System.EventHandler(this.tsPlaySlow_Click);
            // 
            // tsPlayNormal
            // 
            this.tsPlayNormal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsPlayNormal.Enabled = false;
            this.tsPlayNormal.Image = ((System.Drawing.Image)(resources.GetObject("tsPlayNormal.Image")));
            this.tsPlayNormal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPlayNormal.Name = "tsPlayNormal";
            this.tsPlayNormal.Size = new System.Drawing.Size(28, 28);
            this.tsPlayNormal.Text = "toolStripButton1";
            this.tsPlayNormal.ToolTipText = "Normal play";
            this.tsPlayNormal.Click += new System.EventHandler(this.tsPlayNormal_Click);
            // 
            // tsPlayFast
            // 
            this.tsPlayFast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsPlayFast.Enabled = false;
            this.tsPlayFast.Image = ((System.Drawing.Image)(resources.GetObject("tsPlayFast.Image")));
            this.tsPlayFast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPlayFast.Name = "tsPlayFast";
            this.tsPlayFast.Size = new System.Drawing.Size(28, 28);
            this.tsPlayFast.Text = "toolStripButton2";
            this.tsPlayFast.ToolTipText = "Fast play";
            this.tsPlayFast.Click += new System.EventHandler(this.tsPlayFast_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
            // 
            // tsPlayDownload
            // 
            this.tsPlayDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsPlayDownload.Enabled = false;
            this.tsPlayDownload.Image = ((System.Drawing.Image)(resources.GetObject("tsPlayDownload.Image")));
            this.tsPlayDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPlayDownload.Name = "tsPlayDownload";
            this.tsPlayDownload.Size = new System.Drawing.Size(28, 28);
            this.tsPlayDownload.Text = "toolStripButton1";
            this.tsPlayDownload.ToolTipText = "Download";
            this.tsPlayDownload.Click += new System.EventHandler(this.tsPlayDownload_Click);
            // 
            // tpThumbnail
            // 
            this.tpThumbnail.Controls.Add(this.flThumbnailContainer);
            this.tpThumbnail.Controls.Add(this.panel1);
            this.tpThumbnail.Location = new System.Drawing.Point(4, 26);
            this.tpThumbnail.Margin = new System.Windows.Forms.Padding(0);
            this.tpThumbnail.Name = "tpThumbnail";
            this.tpThumbnail.Size = new System.Drawing.Size(854, 679);
            this.tpThumbnail.TabIndex = 1;
            this.tpThumbnail.Text = "tabPage4";
            this.tpThumbnail.UseVisualStyleBackColor = true;
            // 
            // flThumbnailContainer
            // 
            this.flThumbnailContainer.AutoScroll = true;
            this.flThumbnailContainer.AutoSize = true;
            this.flThumbnailContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flThumbnailContainer.Location = new System.Drawing.Point(0, 36);
            this.flThumbnailContainer.Name = "flThumbnailContainer";
            this.flThumbnailContainer.Size = new System.Drawing.Size(854, 643);
            this.flThumbnailContainer.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DarkGray;
            this.panel1.Controls.Add(this.btSearchByFile);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dateTimePicker2);
            this.panel1.Controls.Add(this.dateTimePicker1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(854, 36);
            this.panel1.TabIndex = 0;
            // 
            // btSearchByFile
            // 
            this.btSearchByFile.Location = new System.Drawing.Point(396, 6);
            this.btSearchByFile.Name = "btSearchByFile";
            this.btSearchByFile.Size = new System.Drawing.Size(74, 23);
            this.btSearchByFile.TabIndex = 4;
            this.btSearchByFile.Text = "Search";
            this.btSearchByFile.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(231, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = " ~";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Checked = false;
            this.dateTimePicker2.CustomFormat = "hh:mi:dd";
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker2.Location = new System.Drawing.Point(254, 8);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.ShowUpDown = true;
            this.dateTimePicker2.Size = new System.Drawing.Size(124, 20);
            this.dateTimePicker2.TabIndex = 2;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Checked = false;
            this.dateTimePicker1.CustomFormat = "hh:mi:dd";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker1.Location = new System.Drawing.Point(102, 8);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(124, 20);
            this.dateTimePicker1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Search Range : ";
            // 
            // tmCheckDisconnect
            // 
            this.tmCheckDisconnect.Interval = 1000;
            this.tmCheckDisconnect.Tick += new System.EventHandler(this.tmCheckDisconnect_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1115, 788);
            this.Controls.Add(this.scMainContainer);
            this.Controls.Add(this.ssMainStatus);
            this.Controls.Add(this.tsMainToolbar);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "Remote Playback";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ssMainStatus.ResumeLayout(false);
            this.ssMainStatus.PerformLayout();
            this.tsMainToolbar.ResumeLayout(false);
            this.tsMainToolbar.PerformLayout();
            this.mnSite.ResumeLayout(false);
            this.scMainContainer.Panel1.ResumeLayout(false);
            this.scMainContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMainContainer)).EndInit();
            this.scMainContainer.ResumeLayout(false);
            this.ceCalendarPanel.ContantsPanel.ResumeLayout(false);
            this.tabSearchTime.ResumeLayout(false);
            this.tpCalendar.ResumeLayout(false);
            this.tpDateTime.ResumeLayout(false);
            this.tpDateTime.PerformLayout();
            this.ceGroupPanel.ContantsPanel.ResumeLayout(false);
            this.ceDevicePanel.ContantsPanel.ResumeLayout(false);
            this.tblDeviceLayout.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tbRightContainer.ResumeLayout(false);
            this.tpTimeline.ResumeLayout(false);
            this.scRightContainer.Panel1.ResumeLayout(false);
            this.scRightContainer.Panel2.ResumeLayout(false);
            this.scRightContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scRightContainer)).EndInit();
            this.scRightContainer.ResumeLayout(false);
            this.tsPlayToolbar.ResumeLayout(false);
            this.tsPlayToolbar.PerformLayout();
            this.tpThumbnail.ResumeLayout(false);
            this.tpThumbnail.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip ssMainStatus;
        private System.Windows.Forms.ToolStripStatusLabel stStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel stServerStatus;
        private System.Windows.Forms.ToolStripStatusLabel stLoginLabel;
        private System.Windows.Forms.ToolStripStatusLabel stDateTimeLabel;
        private System.Windows.Forms.ToolStripLabel tsMainLogo;
        private System.Windows.Forms.ToolStrip tsMainToolbar;
        private System.Windows.Forms.ToolStripButton tsMainTimelineSearch;
        private System.Windows.Forms.ToolStripButton tsMainThumbnailSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsMainLiveView;
        private System.Windows.Forms.ToolStripButton tsMainChangeRatio;
        private System.Windows.Forms.ToolStripButton tsMainFullScreen;
        private System.Windows.Forms.ContextMenuStrip mnSite;
        private System.Windows.Forms.ToolStripMenuItem mnSiteSetup;
        private System.Windows.Forms.ToolTip ttHelp;
        private TelveTia.SplitContainerEx scMainContainer;
        private TelveTia.HorizontalTabControl flLeftContainer;
        private System.Windows.Forms.Button btSearch;
        private TelveTia.CollapseExpandPanel ceImageToolPanel;
        private TelveTia.CollapseExpandPanel ceCalendarPanel;
        private TelveTia.TabControlExEx tabSearchTime;
        private System.Windows.Forms.TabPage tpCalendar;
        private TelveTia.ColorMonthCalendar calDataInMonth;
        private System.Windows.Forms.TabPage tpDateTime;
        private System.Windows.Forms.DateTimePicker dtDate;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Button btDownload;
        private System.Windows.Forms.DateTimePicker dtTo;
        private System.Windows.Forms.DateTimePicker dtFrom;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblFrom;
        private TelveTia.CollapseExpandPanel ceGroupPanel;
        private TelveTia.DeviceTreeView tvByGroup;
        private TelveTia.CollapseExpandPanel ceDevicePanel;
        private System.Windows.Forms.TableLayoutPanel tblDeviceLayout;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btClear;
        private System.Windows.Forms.Button btNext;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Button btFind;
        private System.Windows.Forms.Button btSort;
        private TelveTia.DeviceTreeView tvBySite;
        private TelveTia.TabControlExEx tbRightContainer;
        private System.Windows.Forms.TabPage tpTimeline;
        private TelveTia.SplitContainerEx scRightContainer;
        private ZalvaTor.ViewerGroup vgMainSearch;
        private System.Windows.Forms.RadioButton rbSubStream;
        private System.Windows.Forms.RadioButton rbMainStream;
        private TelveTia.TimelineList listTimeline;
        private System.Windows.Forms.ToolStrip tsPlayToolbar;
        private System.Windows.Forms.ToolStripButton tsPlayStartStop;
        private System.Windows.Forms.ToolStripComboBox tsPlayStreamType;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsPlayTimelineMode;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsPlayPlay;
        private System.Windows.Forms.ToolStripButton tsPlayPrev;
        private System.Windows.Forms.ToolStripButton tsPlayPause;
        private System.Windows.Forms.ToolStripButton tsPlayNext;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsPlaySlow;
        private System.Windows.Forms.ToolStripButton tsPlayNormal;
        private System.Windows.Forms.ToolStripButton tsPlayFast;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsPlayDownload;
        private System.Windows.Forms.TabPage tpThumbnail;
        private System.Windows.Forms.FlowLayoutPanel flThumbnailContainer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btSearchByFile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer tmCheckDisconnect;
    }
}
