using PrideMex.Properties;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrideMex
{
    partial class TeacherConsole
    {
        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeacherConsole));
            this.ContentPanel = new System.Windows.Forms.Panel();
            this.panel_WarningINiSClients = new System.Windows.Forms.Panel();
            this.label_WarningINiSClients = new System.Windows.Forms.Label();
            this.panel_WarningNotLicensed = new System.Windows.Forms.Panel();
            this.label_WarningNotLicensed = new System.Windows.Forms.Label();
            this.WarningPanel = new System.Windows.Forms.Panel();
            this.button_Next = new System.Windows.Forms.Button();
            this.pictureBox_HintRight = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox_HintError = new System.Windows.Forms.PictureBox();
            this.pictureBox_HintLeft = new System.Windows.Forms.PictureBox();
            this.pictureBox_Hint = new System.Windows.Forms.PictureBox();
            this.listView_Clients = new System.Windows.Forms.ListView();
            this.NameColumn = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.StateColumn = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.SignatureColumn = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.IPColumn = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.MacColumn = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.VersionColumn = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.imageList_dynamic = new System.Windows.Forms.ImageList(this.components);
            this.imageList_dynamicsmall = new System.Windows.Forms.ImageList(this.components);
            this.imageList_TreeView = new System.Windows.Forms.ImageList(this.components);
            this.ListViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_Thumbnail = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Icons = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Tiles = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_List = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Details = new System.Windows.Forms.ToolStripMenuItem();
            this.unlockInternetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lockInternetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_b = new System.Windows.Forms.ToolStripSeparator();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.NotifyIconContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openTeacherConsoleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_teacherConsoleFunctions = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_lockInternet = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_unlockInternet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_disableUSBDevices = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_enableUSBDevices = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_darkenScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_unlockScreens = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_MuteAudio = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_UnmuteAudio = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_DisablePrinters = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_EnablePrinters = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_wakeOnLAN = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_shutdown = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showtimer = new System.Windows.Forms.Timer(this.components);
            this.flowLayoutPanel_Functions = new FlowLayoutPanel();
            this.flowLayoutPanel_Internet = new FlowLayoutPanel();
            this.checkBox_LockInternet = new System.Windows.Forms.CheckBox();
            this.button_UnlockInternet = new System.Windows.Forms.Button();
            this.flowLayoutPanel_USB = new FlowLayoutPanel();
            this.checkBox_DisableUSB = new System.Windows.Forms.CheckBox();
            this.button_EnableUSB = new System.Windows.Forms.Button();
            this.flowLayoutPanel_Printers = new FlowLayoutPanel();
            this.checkBox_DisablePrinters = new System.Windows.Forms.CheckBox();
            this.button_EnablePrinters = new System.Windows.Forms.Button();
            this.flowLayoutPanel_WolShutdown = new FlowLayoutPanel();
            this.button_WakeOnLAN = new System.Windows.Forms.Button();
            this.button_Shutdown = new System.Windows.Forms.Button();
            this.panel_Attention = new System.Windows.Forms.Panel();
            this.panel_Breaker = new System.Windows.Forms.Panel();
            this.button_UnmuteAudio = new System.Windows.Forms.Button();
            this.button_UnlockScreens = new System.Windows.Forms.Button();
            this.checkBox_MuteAudio = new System.Windows.Forms.CheckBox();
            this.checkBox_DarkenScreen = new System.Windows.Forms.CheckBox();
            this.checkBox_Attention = new System.Windows.Forms.CheckBox();
            this.panel_ControlButtons = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip_ListViewRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_LockScreens_rightClick = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_UnlockScreens_rightClick = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_LockInternet_rightClick = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_UnlockInternet_rightClick = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem20 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_DisableUSB_rightClick = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_EnableUSB_rightClick = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_DisablePrinter_rightClick = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_EnablePrinter_rightClick = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_MuteAudio_rightClick = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_UnmuteAudio_rightClick = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_WakeOnLAN_rightClick = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Shutdown_rightClick = new System.Windows.Forms.ToolStripMenuItem();
            this.timer_CheckRemoteConnection = new System.Windows.Forms.Timer(this.components);
            this.timer_VerifyCurrentlyLogedOnUserNames = new System.Windows.Forms.Timer(this.components);
            this.ContentPanel.SuspendLayout();
            this.panel_WarningINiSClients.SuspendLayout();
            this.panel_WarningNotLicensed.SuspendLayout();
            this.WarningPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_HintRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_HintError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_HintLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Hint)).BeginInit();
            this.ListViewContextMenuStrip.SuspendLayout();
            this.NotifyIconContextMenuStrip.SuspendLayout();
            this.flowLayoutPanel_Functions.SuspendLayout();
            this.flowLayoutPanel_Internet.SuspendLayout();
            this.flowLayoutPanel_USB.SuspendLayout();
            this.flowLayoutPanel_Printers.SuspendLayout();
            this.flowLayoutPanel_WolShutdown.SuspendLayout();
            this.panel_Attention.SuspendLayout();
            this.panel_ControlButtons.SuspendLayout();
            this.contextMenuStrip_ListViewRightClick.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.Add(this.panel_WarningINiSClients);
            this.ContentPanel.Controls.Add(this.panel_WarningNotLicensed);
            this.ContentPanel.Controls.Add(this.WarningPanel);
            this.ContentPanel.Controls.Add(this.listView_Clients);
            this.ContentPanel.Name = "ContentPanel";
            this.toolTip1.SetToolTip(this.ContentPanel, resources.GetString("ContentPanel.ToolTip"));
            this.ContentPanel.Resize += new System.EventHandler(this.ContentPanel_Resize);
            // 
            // panel_WarningINiSClients
            // 
            resources.ApplyResources(this.panel_WarningINiSClients, "panel_WarningINiSClients");
            this.panel_WarningINiSClients.BackColor = System.Drawing.Color.IndianRed;
            this.panel_WarningINiSClients.Controls.Add(this.label_WarningINiSClients);
            this.panel_WarningINiSClients.Name = "panel_WarningINiSClients";
            this.toolTip1.SetToolTip(this.panel_WarningINiSClients, resources.GetString("panel_WarningINiSClients.ToolTip"));
            // 
            // label_WarningINiSClients
            // 
            resources.ApplyResources(this.label_WarningINiSClients, "label_WarningINiSClients");
            this.label_WarningINiSClients.ForeColor = System.Drawing.Color.White;
            this.label_WarningINiSClients.Name = "label_WarningINiSClients";
            this.toolTip1.SetToolTip(this.label_WarningINiSClients, resources.GetString("label_WarningINiSClients.ToolTip"));
            // 
            // panel_WarningNotLicensed
            // 
            resources.ApplyResources(this.panel_WarningNotLicensed, "panel_WarningNotLicensed");
            this.panel_WarningNotLicensed.BackColor = System.Drawing.Color.IndianRed;
            this.panel_WarningNotLicensed.Controls.Add(this.label_WarningNotLicensed);
            this.panel_WarningNotLicensed.Name = "panel_WarningNotLicensed";
            this.toolTip1.SetToolTip(this.panel_WarningNotLicensed, resources.GetString("panel_WarningNotLicensed.ToolTip"));
            // 
            // label_WarningNotLicensed
            // 
            resources.ApplyResources(this.label_WarningNotLicensed, "label_WarningNotLicensed");
            this.label_WarningNotLicensed.ForeColor = System.Drawing.Color.White;
            this.label_WarningNotLicensed.Name = "label_WarningNotLicensed";
            this.toolTip1.SetToolTip(this.label_WarningNotLicensed, resources.GetString("label_WarningNotLicensed.ToolTip"));
            // 
            // WarningPanel
            // 
            resources.ApplyResources(this.WarningPanel, "WarningPanel");
            this.WarningPanel.Controls.Add(this.button_Next);
            this.WarningPanel.Controls.Add(this.pictureBox_HintRight);
            this.WarningPanel.Controls.Add(this.label2);
            this.WarningPanel.Controls.Add(this.label1);
            this.WarningPanel.Controls.Add(this.pictureBox_HintError);
            this.WarningPanel.Controls.Add(this.pictureBox_HintLeft);
            this.WarningPanel.Controls.Add(this.pictureBox_Hint);
            this.WarningPanel.Name = "WarningPanel";
            this.toolTip1.SetToolTip(this.WarningPanel, resources.GetString("WarningPanel.ToolTip"));
            // 
            // button_Next
            // 
            resources.ApplyResources(this.button_Next, "button_Next");
            this.button_Next.Name = "button_Next";
            this.toolTip1.SetToolTip(this.button_Next, resources.GetString("button_Next.ToolTip"));
            this.button_Next.UseVisualStyleBackColor = true;
            this.button_Next.Click += new System.EventHandler(this.button1_Click);
            // 
            // pictureBox_HintRight
            // 
            resources.ApplyResources(this.pictureBox_HintRight, "pictureBox_HintRight");
            this.pictureBox_HintRight.Image = global::PrideMex.Properties.Resources.Hint_rechts;
            this.pictureBox_HintRight.Name = "pictureBox_HintRight";
            this.pictureBox_HintRight.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox_HintRight, resources.GetString("pictureBox_HintRight.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(240)))), ((int)(((byte)(246)))));
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(250)))), ((int)(((byte)(253)))));
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // pictureBox_HintError
            // 
            resources.ApplyResources(this.pictureBox_HintError, "pictureBox_HintError");
            this.pictureBox_HintError.Image = global::PrideMex.Properties.Resources._16x16_Disabled;
            this.pictureBox_HintError.Name = "pictureBox_HintError";
            this.pictureBox_HintError.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox_HintError, resources.GetString("pictureBox_HintError.ToolTip"));
            // 
            // pictureBox_HintLeft
            // 
            resources.ApplyResources(this.pictureBox_HintLeft, "pictureBox_HintLeft");
            this.pictureBox_HintLeft.Image = global::PrideMex.Properties.Resources.Hint_links;
            this.pictureBox_HintLeft.Name = "pictureBox_HintLeft";
            this.pictureBox_HintLeft.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox_HintLeft, resources.GetString("pictureBox_HintLeft.ToolTip"));
            // 
            // pictureBox_Hint
            // 
            resources.ApplyResources(this.pictureBox_Hint, "pictureBox_Hint");
            this.pictureBox_Hint.BackgroundImage = global::PrideMex.Properties.Resources.Hint_background;
            this.pictureBox_Hint.Name = "pictureBox_Hint";
            this.pictureBox_Hint.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox_Hint, resources.GetString("pictureBox_Hint.ToolTip"));
            // 
            // listView_Clients
            // 
            resources.ApplyResources(this.listView_Clients, "listView_Clients");
            this.listView_Clients.AllowDrop = true;
            this.listView_Clients.AutoArrange = false;
            this.listView_Clients.BackgroundImage = global::PrideMex.Properties.Resources._640x480_ListviewBackground;
            this.listView_Clients.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.NameColumn, this.StateColumn, this.SignatureColumn, this.IPColumn, this.MacColumn, this.VersionColumn });
            this.listView_Clients.HideSelection = false;
            this.listView_Clients.LargeImageList = this.imageList_dynamic;
            this.listView_Clients.Name = "listView_Clients";
            this.listView_Clients.ShowItemToolTips = true;
            this.listView_Clients.SmallImageList = this.imageList_dynamicsmall;
            this.listView_Clients.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView_Clients.TileSize = new System.Drawing.Size(150, 90);
            this.toolTip1.SetToolTip(this.listView_Clients, resources.GetString("listView_Clients.ToolTip"));
            this.listView_Clients.UseCompatibleStateImageBehavior = false;
            this.listView_Clients.View = System.Windows.Forms.View.Details;
            this.listView_Clients.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView_Clients.SelectedIndexChanged += new System.EventHandler(this.listView_Clients_SelectedIndexChanged);
            this.listView_Clients.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView_Clients_MouseUp);
            // 
            // NameColumn
            // 
            resources.ApplyResources(this.NameColumn, "NameColumn");
            // 
            // StateColumn
            // 
            resources.ApplyResources(this.StateColumn, "StateColumn");
            // 
            // SignatureColumn
            // 
            resources.ApplyResources(this.SignatureColumn, "SignatureColumn");
            // 
            // IPColumn
            // 
            resources.ApplyResources(this.IPColumn, "IPColumn");
            // 
            // MacColumn
            // 
            resources.ApplyResources(this.MacColumn, "MacColumn");
            // 
            // VersionColumn
            // 
            resources.ApplyResources(this.VersionColumn, "VersionColumn");
            // 
            // imageList_dynamic
            // 
            this.imageList_dynamic.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageList_dynamic, "imageList_dynamic");
            this.imageList_dynamic.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // imageList_dynamicsmall
            // 
            this.imageList_dynamicsmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageList_dynamicsmall, "imageList_dynamicsmall");
            this.imageList_dynamicsmall.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // imageList_TreeView
            // 
            this.imageList_TreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_TreeView.ImageStream")));
            this.imageList_TreeView.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList_TreeView.Images.SetKeyName(0, "License");
            this.imageList_TreeView.Images.SetKeyName(1, "NetworkPC");
            this.imageList_TreeView.Images.SetKeyName(2, "NetworkPCActive");
            this.imageList_TreeView.Images.SetKeyName(3, "NetworkPCInactive");
            this.imageList_TreeView.Images.SetKeyName(4, "NetworkPCPassword");
            this.imageList_TreeView.Images.SetKeyName(5, "NotLicensed");
            this.imageList_TreeView.Images.SetKeyName(6, "Offline");
            this.imageList_TreeView.Images.SetKeyName(7, "OwnPCActive");
            this.imageList_TreeView.Images.SetKeyName(8, "OwnPCInactive");
            this.imageList_TreeView.Images.SetKeyName(9, "Room");
            this.imageList_TreeView.Images.SetKeyName(10, "Workgroup");
            // 
            // ListViewContextMenuStrip
            // 
            resources.ApplyResources(this.ListViewContextMenuStrip, "ListViewContextMenuStrip");
            this.ListViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ToolStripMenuItem_Thumbnail, this.ToolStripMenuItem_Icons, this.ToolStripMenuItem_Tiles, this.ToolStripMenuItem_List, this.ToolStripMenuItem_Details });
            this.ListViewContextMenuStrip.Name = "contextMenuStrip1";
            this.toolTip1.SetToolTip(this.ListViewContextMenuStrip, resources.GetString("ListViewContextMenuStrip.ToolTip"));
            this.ListViewContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ListViewContextMenuStrip_Opening);
            // 
            // ToolStripMenuItem_Thumbnail
            // 
            resources.ApplyResources(this.ToolStripMenuItem_Thumbnail, "ToolStripMenuItem_Thumbnail");
            this.ToolStripMenuItem_Thumbnail.Image = global::PrideMex.Properties.Resources._24x24_Miniatur;
            this.ToolStripMenuItem_Thumbnail.Name = "ToolStripMenuItem_Thumbnail";
            this.ToolStripMenuItem_Thumbnail.Click += new System.EventHandler(this.thumbnailsToolStripMenuItem1_Click);
            // 
            // ToolStripMenuItem_Icons
            // 
            resources.ApplyResources(this.ToolStripMenuItem_Icons, "ToolStripMenuItem_Icons");
            this.ToolStripMenuItem_Icons.Image = global::PrideMex.Properties.Resources._24x24_smallSymbols;
            this.ToolStripMenuItem_Icons.Name = "ToolStripMenuItem_Icons";
            this.ToolStripMenuItem_Icons.Click += new System.EventHandler(this.iconsToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem_Tiles
            // 
            resources.ApplyResources(this.ToolStripMenuItem_Tiles, "ToolStripMenuItem_Tiles");
            this.ToolStripMenuItem_Tiles.Image = global::PrideMex.Properties.Resources._24x24_bigSymbol;
            this.ToolStripMenuItem_Tiles.Name = "ToolStripMenuItem_Tiles";
            this.ToolStripMenuItem_Tiles.Click += new System.EventHandler(this.tilesToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem_List
            // 
            resources.ApplyResources(this.ToolStripMenuItem_List, "ToolStripMenuItem_List");
            this.ToolStripMenuItem_List.Image = global::PrideMex.Properties.Resources._24x24_List;
            this.ToolStripMenuItem_List.Name = "ToolStripMenuItem_List";
            this.ToolStripMenuItem_List.Click += new System.EventHandler(this.listToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem_Details
            // 
            resources.ApplyResources(this.ToolStripMenuItem_Details, "ToolStripMenuItem_Details");
            this.ToolStripMenuItem_Details.Image = global::PrideMex.Properties.Resources._24x24_Deteils;
            this.ToolStripMenuItem_Details.Name = "ToolStripMenuItem_Details";
            this.ToolStripMenuItem_Details.Click += new System.EventHandler(this.detailsToolStripMenuItem_Click);
            // 
            // unlockInternetToolStripMenuItem
            // 
            resources.ApplyResources(this.unlockInternetToolStripMenuItem, "unlockInternetToolStripMenuItem");
            this.unlockInternetToolStripMenuItem.Name = "unlockInternetToolStripMenuItem";
            // 
            // lockInternetToolStripMenuItem
            // 
            resources.ApplyResources(this.lockInternetToolStripMenuItem, "lockInternetToolStripMenuItem");
            this.lockInternetToolStripMenuItem.Name = "lockInternetToolStripMenuItem";
            // 
            // toolStripSeparator_b
            // 
            resources.ApplyResources(this.toolStripSeparator_b, "toolStripSeparator_b");
            this.toolStripSeparator_b.Name = "toolStripSeparator_b";
            // 
            // notifyIcon1
            // 
            resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
            this.notifyIcon1.ContextMenuStrip = this.NotifyIconContextMenuStrip;
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_ShowErrorDoubleClick);
            // 
            // NotifyIconContextMenuStrip
            // 
            resources.ApplyResources(this.NotifyIconContextMenuStrip, "NotifyIconContextMenuStrip");
            this.NotifyIconContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.openTeacherConsoleToolStripMenuItem, this.ToolStripMenuItem_teacherConsoleFunctions, this.toolStripMenuItem1, this.settingsToolStripMenuItem, this.toolStripMenuItem3, this.closeToolStripMenuItem });
            this.NotifyIconContextMenuStrip.Name = "NotifyIconContextMenuStrip";
            this.toolTip1.SetToolTip(this.NotifyIconContextMenuStrip, resources.GetString("NotifyIconContextMenuStrip.ToolTip"));
            this.NotifyIconContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.NotifyIconContextMenuStrip_Opening);
            // 
            // openTeacherConsoleToolStripMenuItem
            // 
            resources.ApplyResources(this.openTeacherConsoleToolStripMenuItem, "openTeacherConsoleToolStripMenuItem");
            this.openTeacherConsoleToolStripMenuItem.Name = "openTeacherConsoleToolStripMenuItem";
            this.openTeacherConsoleToolStripMenuItem.Click += new System.EventHandler(this.notifyIcon1_ShowErrorDoubleClick);
            // 
            // ToolStripMenuItem_teacherConsoleFunctions
            // 
            resources.ApplyResources(this.ToolStripMenuItem_teacherConsoleFunctions, "ToolStripMenuItem_teacherConsoleFunctions");
            this.ToolStripMenuItem_teacherConsoleFunctions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ToolStripMenuItem_lockInternet, this.ToolStripMenuItem_unlockInternet, this.toolStripMenuItem4, this.ToolStripMenuItem_disableUSBDevices, this.ToolStripMenuItem_enableUSBDevices, this.toolStripMenuItem5, this.ToolStripMenuItem_darkenScreen, this.ToolStripMenuItem_unlockScreens, this.toolStripMenuItem2, this.ToolStripMenuItem_MuteAudio, this.ToolStripMenuItem_UnmuteAudio, this.toolStripMenuItem7, this.ToolStripMenuItem_DisablePrinters, this.ToolStripMenuItem_EnablePrinters, this.toolStripMenuItem6, this.ToolStripMenuItem_wakeOnLAN, this.ToolStripMenuItem_shutdown });
            this.ToolStripMenuItem_teacherConsoleFunctions.Name = "ToolStripMenuItem_teacherConsoleFunctions";
            // 
            // ToolStripMenuItem_lockInternet
            // 
            resources.ApplyResources(this.ToolStripMenuItem_lockInternet, "ToolStripMenuItem_lockInternet");
            this.ToolStripMenuItem_lockInternet.Image = global::PrideMex.Properties.Resources._24x24_lockInternet;
            this.ToolStripMenuItem_lockInternet.Name = "ToolStripMenuItem_lockInternet";
            this.ToolStripMenuItem_lockInternet.Click += new System.EventHandler(this.toolStripButton_LockInternet_Click);
            // 
            // ToolStripMenuItem_unlockInternet
            // 
            resources.ApplyResources(this.ToolStripMenuItem_unlockInternet, "ToolStripMenuItem_unlockInternet");
            this.ToolStripMenuItem_unlockInternet.Image = global::PrideMex.Properties.Resources._24x24_UnlockInternet;
            this.ToolStripMenuItem_unlockInternet.Name = "ToolStripMenuItem_unlockInternet";
            this.ToolStripMenuItem_unlockInternet.Click += new System.EventHandler(this.toolStripButton_LockInternet_Click);
            // 
            // toolStripMenuItem4
            // 
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // ToolStripMenuItem_disableUSBDevices
            // 
            resources.ApplyResources(this.ToolStripMenuItem_disableUSBDevices, "ToolStripMenuItem_disableUSBDevices");
            this.ToolStripMenuItem_disableUSBDevices.Image = global::PrideMex.Properties.Resources._24x24_LockUSB;
            this.ToolStripMenuItem_disableUSBDevices.Name = "ToolStripMenuItem_disableUSBDevices";
            this.ToolStripMenuItem_disableUSBDevices.Click += new System.EventHandler(this.toolStripButton_BlockUSB_Click);
            // 
            // ToolStripMenuItem_enableUSBDevices
            // 
            resources.ApplyResources(this.ToolStripMenuItem_enableUSBDevices, "ToolStripMenuItem_enableUSBDevices");
            this.ToolStripMenuItem_enableUSBDevices.Image = global::PrideMex.Properties.Resources._24x24_UnlockUSB;
            this.ToolStripMenuItem_enableUSBDevices.Name = "ToolStripMenuItem_enableUSBDevices";
            this.ToolStripMenuItem_enableUSBDevices.Click += new System.EventHandler(this.toolStripButton_BlockUSB_Click);
            // 
            // toolStripMenuItem5
            // 
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            // 
            // ToolStripMenuItem_darkenScreen
            // 
            resources.ApplyResources(this.ToolStripMenuItem_darkenScreen, "ToolStripMenuItem_darkenScreen");
            this.ToolStripMenuItem_darkenScreen.Image = global::PrideMex.Properties.Resources._24x24_LockScreen;
            this.ToolStripMenuItem_darkenScreen.Name = "ToolStripMenuItem_darkenScreen";
            this.ToolStripMenuItem_darkenScreen.Click += new System.EventHandler(this.toolStripButton_DarkenScreen_Click);
            // 
            // ToolStripMenuItem_unlockScreens
            // 
            resources.ApplyResources(this.ToolStripMenuItem_unlockScreens, "ToolStripMenuItem_unlockScreens");
            this.ToolStripMenuItem_unlockScreens.Image = global::PrideMex.Properties.Resources._24x24_unlock_Screen;
            this.ToolStripMenuItem_unlockScreens.Name = "ToolStripMenuItem_unlockScreens";
            this.ToolStripMenuItem_unlockScreens.Click += new System.EventHandler(this.toolStripButton_DarkenScreen_Click);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // ToolStripMenuItem_MuteAudio
            // 
            resources.ApplyResources(this.ToolStripMenuItem_MuteAudio, "ToolStripMenuItem_MuteAudio");
            this.ToolStripMenuItem_MuteAudio.Image = global::PrideMex.Properties.Resources._24x24_LockAudio;
            this.ToolStripMenuItem_MuteAudio.Name = "ToolStripMenuItem_MuteAudio";
            this.ToolStripMenuItem_MuteAudio.Click += new System.EventHandler(this.checkBox_MuteAudio_Click);
            // 
            // ToolStripMenuItem_UnmuteAudio
            // 
            resources.ApplyResources(this.ToolStripMenuItem_UnmuteAudio, "ToolStripMenuItem_UnmuteAudio");
            this.ToolStripMenuItem_UnmuteAudio.Image = global::PrideMex.Properties.Resources._24x24_unlockAudio;
            this.ToolStripMenuItem_UnmuteAudio.Name = "ToolStripMenuItem_UnmuteAudio";
            this.ToolStripMenuItem_UnmuteAudio.Click += new System.EventHandler(this.checkBox_MuteAudio_Click);
            // 
            // toolStripMenuItem7
            // 
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            // 
            // ToolStripMenuItem_DisablePrinters
            // 
            resources.ApplyResources(this.ToolStripMenuItem_DisablePrinters, "ToolStripMenuItem_DisablePrinters");
            this.ToolStripMenuItem_DisablePrinters.Image = global::PrideMex.Properties.Resources._24x24_LockPrinter;
            this.ToolStripMenuItem_DisablePrinters.Name = "ToolStripMenuItem_DisablePrinters";
            this.ToolStripMenuItem_DisablePrinters.Click += new System.EventHandler(this.checkBox_DisablePrinters_Click);
            // 
            // ToolStripMenuItem_EnablePrinters
            // 
            resources.ApplyResources(this.ToolStripMenuItem_EnablePrinters, "ToolStripMenuItem_EnablePrinters");
            this.ToolStripMenuItem_EnablePrinters.Image = global::PrideMex.Properties.Resources._24x24_UnlockPrinters;
            this.ToolStripMenuItem_EnablePrinters.Name = "ToolStripMenuItem_EnablePrinters";
            this.ToolStripMenuItem_EnablePrinters.Click += new System.EventHandler(this.checkBox_DisablePrinters_Click);
            // 
            // toolStripMenuItem6
            // 
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            // 
            // ToolStripMenuItem_wakeOnLAN
            // 
            resources.ApplyResources(this.ToolStripMenuItem_wakeOnLAN, "ToolStripMenuItem_wakeOnLAN");
            this.ToolStripMenuItem_wakeOnLAN.Image = global::PrideMex.Properties.Resources._24x24_WoL;
            this.ToolStripMenuItem_wakeOnLAN.Name = "ToolStripMenuItem_wakeOnLAN";
            this.ToolStripMenuItem_wakeOnLAN.Click += new System.EventHandler(this.ToolStripButton_WoL_Click);
            // 
            // ToolStripMenuItem_shutdown
            // 
            resources.ApplyResources(this.ToolStripMenuItem_shutdown, "ToolStripMenuItem_shutdown");
            this.ToolStripMenuItem_shutdown.Image = global::PrideMex.Properties.Resources._24x24_shutdown;
            this.ToolStripMenuItem_shutdown.Name = "ToolStripMenuItem_shutdown";
            this.ToolStripMenuItem_shutdown.Click += new System.EventHandler(this.ToolStripButton_Shutdown_Click);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // settingsToolStripMenuItem
            // 
            resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
            this.settingsToolStripMenuItem.Image = global::PrideMex.Properties.Resources._24x24_Shield;
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // closeToolStripMenuItem
            // 
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Image = global::PrideMex.Properties.Resources._24x24_Exit;
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // showtimer
            // 
            this.showtimer.Interval = 150;
            this.showtimer.Tick += new System.EventHandler(this.showtimer_Tick);
            // 
            // flowLayoutPanel_Functions
            // 
            resources.ApplyResources(this.flowLayoutPanel_Functions, "flowLayoutPanel_Functions");
            this.flowLayoutPanel_Functions.Controls.Add(this.flowLayoutPanel_Internet);
            this.flowLayoutPanel_Functions.Controls.Add(this.flowLayoutPanel_USB);
            this.flowLayoutPanel_Functions.Controls.Add(this.flowLayoutPanel_Printers);
            this.flowLayoutPanel_Functions.Controls.Add(this.flowLayoutPanel_WolShutdown);
            this.flowLayoutPanel_Functions.Name = "flowLayoutPanel_Functions";
            this.toolTip1.SetToolTip(this.flowLayoutPanel_Functions, resources.GetString("flowLayoutPanel_Functions.ToolTip"));
            this.flowLayoutPanel_Functions.SizeChanged += new System.EventHandler(this.flowLayoutPanel_Functions_SizeChanged);
            // 
            // flowLayoutPanel_Internet
            // 
            resources.ApplyResources(this.flowLayoutPanel_Internet, "flowLayoutPanel_Internet");
            this.flowLayoutPanel_Internet.Controls.Add(this.checkBox_LockInternet);
            this.flowLayoutPanel_Internet.Controls.Add(this.button_UnlockInternet);
            this.flowLayoutPanel_Internet.Name = "flowLayoutPanel_Internet";
            this.toolTip1.SetToolTip(this.flowLayoutPanel_Internet, resources.GetString("flowLayoutPanel_Internet.ToolTip"));
            // 
            // checkBox_LockInternet
            // 
            resources.ApplyResources(this.checkBox_LockInternet, "checkBox_LockInternet");
            this.checkBox_LockInternet.AutoCheck = false;
            this.checkBox_LockInternet.Image = global::PrideMex.Properties.Resources._24x24_lockInternet_colored;
            this.checkBox_LockInternet.Name = "checkBox_LockInternet";
            this.checkBox_LockInternet.Tag = "180";
            this.toolTip1.SetToolTip(this.checkBox_LockInternet, resources.GetString("checkBox_LockInternet.ToolTip"));
            this.checkBox_LockInternet.UseVisualStyleBackColor = true;
            this.checkBox_LockInternet.Click += new System.EventHandler(this.toolStripButton_LockInternet_Click);
            // 
            // button_UnlockInternet
            // 
            resources.ApplyResources(this.button_UnlockInternet, "button_UnlockInternet");
            this.button_UnlockInternet.Image = global::PrideMex.Properties.Resources._24x24_UnlockInternet_light;
            this.button_UnlockInternet.Name = "button_UnlockInternet";
            this.button_UnlockInternet.Tag = "180";
            this.toolTip1.SetToolTip(this.button_UnlockInternet, resources.GetString("button_UnlockInternet.ToolTip"));
            this.button_UnlockInternet.UseVisualStyleBackColor = true;
            this.button_UnlockInternet.Click += new System.EventHandler(this.toolStripButton_LockInternet_Click);
            // 
            // flowLayoutPanel_USB
            // 
            resources.ApplyResources(this.flowLayoutPanel_USB, "flowLayoutPanel_USB");
            this.flowLayoutPanel_USB.Controls.Add(this.checkBox_DisableUSB);
            this.flowLayoutPanel_USB.Controls.Add(this.button_EnableUSB);
            this.flowLayoutPanel_USB.Name = "flowLayoutPanel_USB";
            this.toolTip1.SetToolTip(this.flowLayoutPanel_USB, resources.GetString("flowLayoutPanel_USB.ToolTip"));
            // 
            // checkBox_DisableUSB
            // 
            resources.ApplyResources(this.checkBox_DisableUSB, "checkBox_DisableUSB");
            this.checkBox_DisableUSB.AutoCheck = false;
            this.checkBox_DisableUSB.Image = global::PrideMex.Properties.Resources._24x24_LockUSB_colored;
            this.checkBox_DisableUSB.Name = "checkBox_DisableUSB";
            this.checkBox_DisableUSB.Tag = "205";
            this.toolTip1.SetToolTip(this.checkBox_DisableUSB, resources.GetString("checkBox_DisableUSB.ToolTip"));
            this.checkBox_DisableUSB.UseVisualStyleBackColor = true;
            this.checkBox_DisableUSB.Click += new System.EventHandler(this.toolStripButton_BlockUSB_Click);
            // 
            // button_EnableUSB
            // 
            resources.ApplyResources(this.button_EnableUSB, "button_EnableUSB");
            this.button_EnableUSB.Image = global::PrideMex.Properties.Resources._24x24_UnlockUSB_light;
            this.button_EnableUSB.Name = "button_EnableUSB";
            this.button_EnableUSB.Tag = "205";
            this.toolTip1.SetToolTip(this.button_EnableUSB, resources.GetString("button_EnableUSB.ToolTip"));
            this.button_EnableUSB.UseVisualStyleBackColor = true;
            this.button_EnableUSB.Click += new System.EventHandler(this.toolStripButton_BlockUSB_Click);
            // 
            // flowLayoutPanel_Printers
            // 
            resources.ApplyResources(this.flowLayoutPanel_Printers, "flowLayoutPanel_Printers");
            this.flowLayoutPanel_Printers.Controls.Add(this.checkBox_DisablePrinters);
            this.flowLayoutPanel_Printers.Controls.Add(this.button_EnablePrinters);
            this.flowLayoutPanel_Printers.Name = "flowLayoutPanel_Printers";
            this.toolTip1.SetToolTip(this.flowLayoutPanel_Printers, resources.GetString("flowLayoutPanel_Printers.ToolTip"));
            // 
            // checkBox_DisablePrinters
            // 
            resources.ApplyResources(this.checkBox_DisablePrinters, "checkBox_DisablePrinters");
            this.checkBox_DisablePrinters.AutoCheck = false;
            this.checkBox_DisablePrinters.Image = global::PrideMex.Properties.Resources._24x24_LockPrinter_colored;
            this.checkBox_DisablePrinters.Name = "checkBox_DisablePrinters";
            this.checkBox_DisablePrinters.Tag = "180";
            this.toolTip1.SetToolTip(this.checkBox_DisablePrinters, resources.GetString("checkBox_DisablePrinters.ToolTip"));
            this.checkBox_DisablePrinters.UseVisualStyleBackColor = true;
            this.checkBox_DisablePrinters.Click += new System.EventHandler(this.checkBox_DisablePrinters_Click);
            // 
            // button_EnablePrinters
            // 
            resources.ApplyResources(this.button_EnablePrinters, "button_EnablePrinters");
            this.button_EnablePrinters.Image = global::PrideMex.Properties.Resources._24x24_UnlockPrinters_light;
            this.button_EnablePrinters.Name = "button_EnablePrinters";
            this.button_EnablePrinters.Tag = "180";
            this.toolTip1.SetToolTip(this.button_EnablePrinters, resources.GetString("button_EnablePrinters.ToolTip"));
            this.button_EnablePrinters.UseVisualStyleBackColor = true;
            this.button_EnablePrinters.Click += new System.EventHandler(this.checkBox_DisablePrinters_Click);
            // 
            // flowLayoutPanel_WolShutdown
            // 
            resources.ApplyResources(this.flowLayoutPanel_WolShutdown, "flowLayoutPanel_WolShutdown");
            this.flowLayoutPanel_WolShutdown.Controls.Add(this.button_WakeOnLAN);
            this.flowLayoutPanel_WolShutdown.Controls.Add(this.button_Shutdown);
            this.flowLayoutPanel_WolShutdown.Name = "flowLayoutPanel_WolShutdown";
            this.toolTip1.SetToolTip(this.flowLayoutPanel_WolShutdown, resources.GetString("flowLayoutPanel_WolShutdown.ToolTip"));
            // 
            // button_WakeOnLAN
            // 
            resources.ApplyResources(this.button_WakeOnLAN, "button_WakeOnLAN");
            this.button_WakeOnLAN.Image = global::PrideMex.Properties.Resources._24x24_WoL;
            this.button_WakeOnLAN.Name = "button_WakeOnLAN";
            this.button_WakeOnLAN.Tag = "130";
            this.toolTip1.SetToolTip(this.button_WakeOnLAN, resources.GetString("button_WakeOnLAN.ToolTip"));
            this.button_WakeOnLAN.UseVisualStyleBackColor = true;
            this.button_WakeOnLAN.Click += new System.EventHandler(this.ToolStripButton_WoL_Click);
            // 
            // button_Shutdown
            // 
            resources.ApplyResources(this.button_Shutdown, "button_Shutdown");
            this.button_Shutdown.Image = global::PrideMex.Properties.Resources._24x24_shutdown;
            this.button_Shutdown.Name = "button_Shutdown";
            this.button_Shutdown.Tag = "130";
            this.toolTip1.SetToolTip(this.button_Shutdown, resources.GetString("button_Shutdown.ToolTip"));
            this.button_Shutdown.UseVisualStyleBackColor = true;
            this.button_Shutdown.Click += new System.EventHandler(this.ToolStripButton_Shutdown_Click);
            // 
            // panel_Attention
            // 
            resources.ApplyResources(this.panel_Attention, "panel_Attention");
            this.panel_Attention.Controls.Add(this.panel_Breaker);
            this.panel_Attention.Controls.Add(this.button_UnmuteAudio);
            this.panel_Attention.Controls.Add(this.button_UnlockScreens);
            this.panel_Attention.Controls.Add(this.checkBox_MuteAudio);
            this.panel_Attention.Controls.Add(this.checkBox_DarkenScreen);
            this.panel_Attention.Controls.Add(this.checkBox_Attention);
            this.panel_Attention.Name = "panel_Attention";
            this.toolTip1.SetToolTip(this.panel_Attention, resources.GetString("panel_Attention.ToolTip"));
            // 
            // panel_Breaker
            // 
            resources.ApplyResources(this.panel_Breaker, "panel_Breaker");
            this.panel_Breaker.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_Breaker.Name = "panel_Breaker";
            this.toolTip1.SetToolTip(this.panel_Breaker, resources.GetString("panel_Breaker.ToolTip"));
            // 
            // button_UnmuteAudio
            // 
            resources.ApplyResources(this.button_UnmuteAudio, "button_UnmuteAudio");
            this.button_UnmuteAudio.Image = global::PrideMex.Properties.Resources._24x24_unlockAudio_light;
            this.button_UnmuteAudio.Name = "button_UnmuteAudio";
            this.toolTip1.SetToolTip(this.button_UnmuteAudio, resources.GetString("button_UnmuteAudio.ToolTip"));
            this.button_UnmuteAudio.UseVisualStyleBackColor = true;
            this.button_UnmuteAudio.Click += new System.EventHandler(this.checkBox_MuteAudio_Click);
            // 
            // button_UnlockScreens
            // 
            resources.ApplyResources(this.button_UnlockScreens, "button_UnlockScreens");
            this.button_UnlockScreens.Image = global::PrideMex.Properties.Resources._24x24_unlockScreen_light;
            this.button_UnlockScreens.Name = "button_UnlockScreens";
            this.toolTip1.SetToolTip(this.button_UnlockScreens, resources.GetString("button_UnlockScreens.ToolTip"));
            this.button_UnlockScreens.UseVisualStyleBackColor = true;
            this.button_UnlockScreens.Click += new System.EventHandler(this.toolStripButton_DarkenScreen_Click);
            // 
            // checkBox_MuteAudio
            // 
            resources.ApplyResources(this.checkBox_MuteAudio, "checkBox_MuteAudio");
            this.checkBox_MuteAudio.AutoCheck = false;
            this.checkBox_MuteAudio.Image = global::PrideMex.Properties.Resources._24x24_LockAudio_colored;
            this.checkBox_MuteAudio.Name = "checkBox_MuteAudio";
            this.toolTip1.SetToolTip(this.checkBox_MuteAudio, resources.GetString("checkBox_MuteAudio.ToolTip"));
            this.checkBox_MuteAudio.UseVisualStyleBackColor = true;
            this.checkBox_MuteAudio.Click += new System.EventHandler(this.checkBox_MuteAudio_Click);
            // 
            // checkBox_DarkenScreen
            // 
            resources.ApplyResources(this.checkBox_DarkenScreen, "checkBox_DarkenScreen");
            this.checkBox_DarkenScreen.AutoCheck = false;
            this.checkBox_DarkenScreen.Image = global::PrideMex.Properties.Resources._24x24_LockScreen_colored;
            this.checkBox_DarkenScreen.Name = "checkBox_DarkenScreen";
            this.toolTip1.SetToolTip(this.checkBox_DarkenScreen, resources.GetString("checkBox_DarkenScreen.ToolTip"));
            this.checkBox_DarkenScreen.UseVisualStyleBackColor = true;
            this.checkBox_DarkenScreen.Click += new System.EventHandler(this.toolStripButton_DarkenScreen_Click);
            // 
            // checkBox_Attention
            // 
            resources.ApplyResources(this.checkBox_Attention, "checkBox_Attention");
            this.checkBox_Attention.Image = global::PrideMex.Properties.Resources._20x96_Attention;
            this.checkBox_Attention.Name = "checkBox_Attention";
            this.toolTip1.SetToolTip(this.checkBox_Attention, resources.GetString("checkBox_Attention.ToolTip"));
            this.checkBox_Attention.UseVisualStyleBackColor = true;
            this.checkBox_Attention.Click += new System.EventHandler(this.checkBox_Attention_Click);
            // 
            // panel_ControlButtons
            // 
            resources.ApplyResources(this.panel_ControlButtons, "panel_ControlButtons");
            this.panel_ControlButtons.Controls.Add(this.flowLayoutPanel_Functions);
            this.panel_ControlButtons.Controls.Add(this.panel_Attention);
            this.panel_ControlButtons.Name = "panel_ControlButtons";
            this.toolTip1.SetToolTip(this.panel_ControlButtons, resources.GetString("panel_ControlButtons.ToolTip"));
            // 
            // contextMenuStrip_ListViewRightClick
            // 
            resources.ApplyResources(this.contextMenuStrip_ListViewRightClick, "contextMenuStrip_ListViewRightClick");
            this.contextMenuStrip_ListViewRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem_LockScreens_rightClick, this.toolStripMenuItem_UnlockScreens_rightClick, this.toolStripSeparator4, this.toolStripMenuItem_LockInternet_rightClick, this.toolStripMenuItem_UnlockInternet_rightClick, this.toolStripMenuItem20, this.toolStripMenuItem_DisableUSB_rightClick, this.toolStripMenuItem_EnableUSB_rightClick, this.toolStripSeparator2, this.toolStripMenuItem_DisablePrinter_rightClick, this.toolStripMenuItem_EnablePrinter_rightClick, this.toolStripSeparator3, this.toolStripMenuItem_MuteAudio_rightClick, this.toolStripMenuItem_UnmuteAudio_rightClick, this.toolStripSeparator1, this.toolStripMenuItem_WakeOnLAN_rightClick, this.toolStripMenuItem_Shutdown_rightClick });
            this.contextMenuStrip_ListViewRightClick.Name = "contextMenuStrip_ListViewRightClick";
            this.toolTip1.SetToolTip(this.contextMenuStrip_ListViewRightClick, resources.GetString("contextMenuStrip_ListViewRightClick.ToolTip"));
            // 
            // toolStripMenuItem_LockScreens_rightClick
            // 
            resources.ApplyResources(this.toolStripMenuItem_LockScreens_rightClick, "toolStripMenuItem_LockScreens_rightClick");
            this.toolStripMenuItem_LockScreens_rightClick.Image = global::PrideMex.Properties.Resources._24x24_LockScreen;
            this.toolStripMenuItem_LockScreens_rightClick.Name = "toolStripMenuItem_LockScreens_rightClick";
            this.toolStripMenuItem_LockScreens_rightClick.Click += new System.EventHandler(this.toolStripButton_DarkenScreen_Click);
            // 
            // toolStripMenuItem_UnlockScreens_rightClick
            // 
            resources.ApplyResources(this.toolStripMenuItem_UnlockScreens_rightClick, "toolStripMenuItem_UnlockScreens_rightClick");
            this.toolStripMenuItem_UnlockScreens_rightClick.Image = global::PrideMex.Properties.Resources._24x24_unlock_Screen;
            this.toolStripMenuItem_UnlockScreens_rightClick.Name = "toolStripMenuItem_UnlockScreens_rightClick";
            this.toolStripMenuItem_UnlockScreens_rightClick.Click += new System.EventHandler(this.toolStripButton_DarkenScreen_Click);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // toolStripMenuItem_LockInternet_rightClick
            // 
            resources.ApplyResources(this.toolStripMenuItem_LockInternet_rightClick, "toolStripMenuItem_LockInternet_rightClick");
            this.toolStripMenuItem_LockInternet_rightClick.Image = global::PrideMex.Properties.Resources._24x24_lockInternet;
            this.toolStripMenuItem_LockInternet_rightClick.Name = "toolStripMenuItem_LockInternet_rightClick";
            this.toolStripMenuItem_LockInternet_rightClick.Click += new System.EventHandler(this.toolStripButton_LockInternet_Click);
            // 
            // toolStripMenuItem_UnlockInternet_rightClick
            // 
            resources.ApplyResources(this.toolStripMenuItem_UnlockInternet_rightClick, "toolStripMenuItem_UnlockInternet_rightClick");
            this.toolStripMenuItem_UnlockInternet_rightClick.Image = global::PrideMex.Properties.Resources._24x24_UnlockInternet;
            this.toolStripMenuItem_UnlockInternet_rightClick.Name = "toolStripMenuItem_UnlockInternet_rightClick";
            this.toolStripMenuItem_UnlockInternet_rightClick.Click += new System.EventHandler(this.toolStripButton_LockInternet_Click);
            // 
            // toolStripMenuItem20
            // 
            resources.ApplyResources(this.toolStripMenuItem20, "toolStripMenuItem20");
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            // 
            // toolStripMenuItem_DisableUSB_rightClick
            // 
            resources.ApplyResources(this.toolStripMenuItem_DisableUSB_rightClick, "toolStripMenuItem_DisableUSB_rightClick");
            this.toolStripMenuItem_DisableUSB_rightClick.Image = global::PrideMex.Properties.Resources._24x24_LockUSB;
            this.toolStripMenuItem_DisableUSB_rightClick.Name = "toolStripMenuItem_DisableUSB_rightClick";
            this.toolStripMenuItem_DisableUSB_rightClick.Click += new System.EventHandler(this.toolStripButton_BlockUSB_Click);
            // 
            // toolStripMenuItem_EnableUSB_rightClick
            // 
            resources.ApplyResources(this.toolStripMenuItem_EnableUSB_rightClick, "toolStripMenuItem_EnableUSB_rightClick");
            this.toolStripMenuItem_EnableUSB_rightClick.Image = global::PrideMex.Properties.Resources._24x24_UnlockUSB;
            this.toolStripMenuItem_EnableUSB_rightClick.Name = "toolStripMenuItem_EnableUSB_rightClick";
            this.toolStripMenuItem_EnableUSB_rightClick.Click += new System.EventHandler(this.toolStripButton_BlockUSB_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripMenuItem_DisablePrinter_rightClick
            // 
            resources.ApplyResources(this.toolStripMenuItem_DisablePrinter_rightClick, "toolStripMenuItem_DisablePrinter_rightClick");
            this.toolStripMenuItem_DisablePrinter_rightClick.Image = global::PrideMex.Properties.Resources._24x24_LockPrinter;
            this.toolStripMenuItem_DisablePrinter_rightClick.Name = "toolStripMenuItem_DisablePrinter_rightClick";
            this.toolStripMenuItem_DisablePrinter_rightClick.Click += new System.EventHandler(this.checkBox_DisablePrinters_Click);
            // 
            // toolStripMenuItem_EnablePrinter_rightClick
            // 
            resources.ApplyResources(this.toolStripMenuItem_EnablePrinter_rightClick, "toolStripMenuItem_EnablePrinter_rightClick");
            this.toolStripMenuItem_EnablePrinter_rightClick.Image = global::PrideMex.Properties.Resources._24x24_UnlockPrinters;
            this.toolStripMenuItem_EnablePrinter_rightClick.Name = "toolStripMenuItem_EnablePrinter_rightClick";
            this.toolStripMenuItem_EnablePrinter_rightClick.Click += new System.EventHandler(this.checkBox_DisablePrinters_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // toolStripMenuItem_MuteAudio_rightClick
            // 
            resources.ApplyResources(this.toolStripMenuItem_MuteAudio_rightClick, "toolStripMenuItem_MuteAudio_rightClick");
            this.toolStripMenuItem_MuteAudio_rightClick.Image = global::PrideMex.Properties.Resources._24x24_LockAudio;
            this.toolStripMenuItem_MuteAudio_rightClick.Name = "toolStripMenuItem_MuteAudio_rightClick";
            this.toolStripMenuItem_MuteAudio_rightClick.Click += new System.EventHandler(this.checkBox_MuteAudio_Click);
            // 
            // toolStripMenuItem_UnmuteAudio_rightClick
            // 
            resources.ApplyResources(this.toolStripMenuItem_UnmuteAudio_rightClick, "toolStripMenuItem_UnmuteAudio_rightClick");
            this.toolStripMenuItem_UnmuteAudio_rightClick.Image = global::PrideMex.Properties.Resources._24x24_unlockAudio;
            this.toolStripMenuItem_UnmuteAudio_rightClick.Name = "toolStripMenuItem_UnmuteAudio_rightClick";
            this.toolStripMenuItem_UnmuteAudio_rightClick.Click += new System.EventHandler(this.checkBox_MuteAudio_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripMenuItem_WakeOnLAN_rightClick
            // 
            resources.ApplyResources(this.toolStripMenuItem_WakeOnLAN_rightClick, "toolStripMenuItem_WakeOnLAN_rightClick");
            this.toolStripMenuItem_WakeOnLAN_rightClick.Image = global::PrideMex.Properties.Resources._24x24_WoL;
            this.toolStripMenuItem_WakeOnLAN_rightClick.Name = "toolStripMenuItem_WakeOnLAN_rightClick";
            this.toolStripMenuItem_WakeOnLAN_rightClick.Click += new System.EventHandler(this.ToolStripButton_WoL_Click);
            // 
            // toolStripMenuItem_Shutdown_rightClick
            // 
            resources.ApplyResources(this.toolStripMenuItem_Shutdown_rightClick, "toolStripMenuItem_Shutdown_rightClick");
            this.toolStripMenuItem_Shutdown_rightClick.Image = global::PrideMex.Properties.Resources._24x24_shutdown;
            this.toolStripMenuItem_Shutdown_rightClick.Name = "toolStripMenuItem_Shutdown_rightClick";
            this.toolStripMenuItem_Shutdown_rightClick.Click += new System.EventHandler(this.ToolStripButton_Shutdown_Click);
            // 
            // timer_CheckRemoteConnection
            // 
            this.timer_CheckRemoteConnection.Interval = 500;
            this.timer_CheckRemoteConnection.Tick += new System.EventHandler(this.timer_CheckRemoteConnection_Tick);
            // 
            // timer_VerifyCurrentlyLogedOnUserNames
            // 
            this.timer_VerifyCurrentlyLogedOnUserNames.Interval = 60000;
            this.timer_VerifyCurrentlyLogedOnUserNames.Tick += new System.EventHandler(this.timer_VerifyCurrentlyLogedOnUserNames_Tick);
            // 
            // TeacherConsole
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ContentPanel);
            this.Controls.Add(this.panel_ControlButtons);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "TeacherConsole";
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TeacherConsole_KeyDown);
            this.Resize += new System.EventHandler(this.TeacherConsole_Resize);
            this.ContentPanel.ResumeLayout(false);
            this.panel_WarningINiSClients.ResumeLayout(false);
            this.panel_WarningINiSClients.PerformLayout();
            this.panel_WarningNotLicensed.ResumeLayout(false);
            this.panel_WarningNotLicensed.PerformLayout();
            this.WarningPanel.ResumeLayout(false);
            this.WarningPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_HintRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_HintError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_HintLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Hint)).EndInit();
            this.ListViewContextMenuStrip.ResumeLayout(false);
            this.NotifyIconContextMenuStrip.ResumeLayout(false);
            this.flowLayoutPanel_Functions.ResumeLayout(false);
            this.flowLayoutPanel_Functions.PerformLayout();
            this.flowLayoutPanel_Internet.ResumeLayout(false);
            this.flowLayoutPanel_USB.ResumeLayout(false);
            this.flowLayoutPanel_Printers.ResumeLayout(false);
            this.flowLayoutPanel_WolShutdown.ResumeLayout(false);
            this.panel_Attention.ResumeLayout(false);
            this.panel_ControlButtons.ResumeLayout(false);
            this.panel_ControlButtons.PerformLayout();
            this.contextMenuStrip_ListViewRightClick.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Unknown_ContainerControls

        private System.Windows.Forms.Panel ContentPanel;
        private System.Windows.Forms.Panel panel_WarningNotLicensed;
        private System.Windows.Forms.Label label_WarningNotLicensed;
        private System.Windows.Forms.Panel panel_WarningINiSClients;
        private System.Windows.Forms.Label label_WarningINiSClients;
        private System.Windows.Forms.Panel WarningPanel;
        private System.Windows.Forms.Panel panel_Attention;
        private System.Windows.Forms.Panel panel_ControlButtons;
        #endregion Unknown_ContainerControls

        #region Unknown_MenuStrips
        private ContextMenuStrip ListViewContextMenuStrip;
        private ContextMenuStrip NotifyIconContextMenuStrip;
        #endregion Unknown_MenuStrips

        #region Unknown_Buttons
        private System.Windows.Forms.Button button_WakeOnLAN;
        private System.Windows.Forms.Button button_Shutdown;
        private System.Windows.Forms.Button button_UnmuteAudio;
        private System.Windows.Forms.Button button_UnlockScreens;
        private System.Windows.Forms.Button button_EnablePrinters;
        private System.Windows.Forms.Button button_Next;
        private System.Windows.Forms.Button button_UnlockInternet;
        private System.Windows.Forms.Button button_EnableUSB;
        #endregion Unknown_Buttons

        #region Unknown_PictureBoxes
        private System.Windows.Forms.PictureBox pictureBox_HintLeft;
        private System.Windows.Forms.PictureBox pictureBox_HintRight;
        private System.Windows.Forms.PictureBox pictureBox_Hint;
        private System.Windows.Forms.PictureBox pictureBox_HintError;
        #endregion Unknown_PictureBoxes

        #region Unknown_CheckBoxes
        private System.Windows.Forms.CheckBox checkBox_MuteAudio;
        private System.Windows.Forms.CheckBox checkBox_DarkenScreen;
        private System.Windows.Forms.CheckBox checkBox_Attention;
        private System.Windows.Forms.CheckBox checkBox_LockInternet;
        private System.Windows.Forms.CheckBox checkBox_DisableUSB;
        private System.Windows.Forms.CheckBox checkBox_DisablePrinters;

        #endregion Unknown_CheckBoxes

        #region Unknown_ImageLists
        private System.Windows.Forms.ImageList imageList_dynamic;
        private System.Windows.Forms.ImageList imageList_dynamicsmall;
        private System.Windows.Forms.ImageList imageList_TreeView;
        #endregion Unknown_ImageLists

        #region Unknown_Timers
        private System.Windows.Forms.Timer showtimer;
        private System.Windows.Forms.Timer timer_CheckRemoteConnection;
        private System.Windows.Forms.Timer timer_VerifyCurrentlyLogedOnUserNames;

        #endregion Unknown_Timers

        #region Unknown_MenuItems

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_b;
        private System.Windows.Forms.ToolStripMenuItem openTeacherConsoleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_teacherConsoleFunctions;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Thumbnail;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Icons;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Tiles;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_List;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Details;
        private System.Windows.Forms.ToolStripMenuItem unlockInternetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lockInternetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_lockInternet;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_unlockInternet;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_disableUSBDevices;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_enableUSBDevices;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_wakeOnLAN;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_shutdown;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_darkenScreen;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_unlockScreens;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_MuteAudio;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_UnmuteAudio;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DisablePrinters;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_EnablePrinters;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;

        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;

        #endregion Unknown_MenuItems

        #region Unknown_IComponentComponents
        private System.ComponentModel.IContainer components;
        #endregion Unknown_IComponentComponents
        #region Unknown_Columns

        private System.Windows.Forms.ColumnHeader NameColumn;
        private System.Windows.Forms.ColumnHeader StateColumn;
        private System.Windows.Forms.ColumnHeader SignatureColumn;
        private System.Windows.Forms.ColumnHeader IPColumn;
        private System.Windows.Forms.ColumnHeader MacColumn;
        private System.Windows.Forms.ColumnHeader VersionColumn;
        #endregion Unknown_Columns
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_Functions;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ListView listView_Clients;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_Internet;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_USB;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_Printers;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_WolShutdown;
        private System.Windows.Forms.Panel panel_Breaker;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_ListViewRightClick;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_LockScreens_rightClick;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_UnlockScreens_rightClick;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_LockInternet_rightClick;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_UnlockInternet_rightClick;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem20;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DisableUSB_rightClick;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_EnableUSB_rightClick;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DisablePrinter_rightClick;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_EnablePrinter_rightClick;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_MuteAudio_rightClick;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_UnmuteAudio_rightClick;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_WakeOnLAN_rightClick;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Shutdown_rightClick;
    }
}
