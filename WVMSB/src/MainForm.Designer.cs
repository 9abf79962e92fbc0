namespace WVMSB
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.barManager_Main = new DevExpress.XtraBars.BarManager(this.components);
            this.bar_Main = new DevExpress.XtraBars.Bar();
            this.barButtonItem_Main_Single = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Main_Dual = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Main_Open = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Main_Record = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Main_Setting = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Main_Refresh = new DevExpress.XtraBars.BarButtonItem();
            this.barEditSkinCombo = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barButtonUp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonDown = new DevExpress.XtraBars.BarButtonItem();
            this.bar_Status = new DevExpress.XtraBars.Bar();
            this.barVideo1 = new DevExpress.XtraBars.Bar();
            this.barButtonItem_Video1_SingleDual = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem_Video1_Camera = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barButtonItem_Video1_Camera = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Video1_Open = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Video1_Record = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Video1_Setting = new DevExpress.XtraBars.BarButtonItem();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barVideo2 = new DevExpress.XtraBars.Bar();
            this.barButtonItem_Video2_SingleDual = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem_Video2_Camera = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barButtonItem_Video2_Camera = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Video2_Open = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Video2_Record = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Video2_Setting = new DevExpress.XtraBars.BarButtonItem();
            this.standaloneBarDockControl2 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.tableLayoutPanel_Video = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Video2 = new System.Windows.Forms.Panel();
            this.panel_Video1 = new System.Windows.Forms.Panel();
            this.panel_BarVideo1 = new System.Windows.Forms.Panel();
            this.panel_BarVideo2 = new System.Windows.Forms.Panel();
            this.timer_Main = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager_Main)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).BeginInit();
            this.tableLayoutPanel_Video.SuspendLayout();
            this.panel_BarVideo1.SuspendLayout();
            this.panel_BarVideo2.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager_Main
            // 
            this.barManager_Main.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar_Main,
            this.bar_Status,
            this.barVideo1,
            this.barVideo2});
            this.barManager_Main.DockControls.Add(this.barDockControlTop);
            this.barManager_Main.DockControls.Add(this.barDockControlBottom);
            this.barManager_Main.DockControls.Add(this.barDockControlLeft);
            this.barManager_Main.DockControls.Add(this.barDockControlRight);
            this.barManager_Main.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager_Main.DockControls.Add(this.standaloneBarDockControl2);
            this.barManager_Main.Form = this;
            this.barManager_Main.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem_Main_Single,
            this.barButtonItem_Main_Dual,
            this.barButtonItem_Video1_Open,
            this.barButtonItem_Video2_Open,
            this.barButtonItem_Video1_Camera,
            this.barEditItem_Video1_Camera,
            this.barButtonItem_Main_Open,
            this.barButtonItem_Main_Setting,
            this.barButtonItem_Video1_Setting,
            this.barButtonItem_Video2_Camera,
            this.barButtonItem_Video2_Setting,
            this.barEditItem_Video2_Camera,
            this.barButtonItem_Video1_Record,
            this.barButtonItem_Video2_Record,
            this.barButtonItem_Main_Record,
            this.barButtonUp,
            this.barButtonDown,
            this.barButtonItem_Main_Refresh,
            this.barEditSkinCombo,
            this.barButtonItem_Video1_SingleDual,
            this.barButtonItem_Video2_SingleDual});
            this.barManager_Main.MainMenu = this.bar_Main;
            this.barManager_Main.MaxItemId = 26;
            this.barManager_Main.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.repositoryItemComboBox2,
            this.repositoryItemComboBox3,
            this.repositoryItemTextEdit1});
            this.barManager_Main.StatusBar = this.bar_Status;
            // 
            // bar_Main
            // 
            this.bar_Main.BarName = "Main menu";
            this.bar_Main.DockCol = 0;
            this.bar_Main.DockRow = 0;
            this.bar_Main.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar_Main.FloatLocation = new System.Drawing.Point(2319, 133);
            this.bar_Main.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Main_Single),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Main_Dual),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Main_Open),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Main_Record),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Main_Setting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Main_Refresh),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barEditSkinCombo, "", false, true, true, 176),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonUp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonDown)});
            this.bar_Main.OptionsBar.AllowQuickCustomization = false;
            this.bar_Main.OptionsBar.DrawDragBorder = false;
            this.bar_Main.OptionsBar.MultiLine = true;
            this.bar_Main.OptionsBar.UseWholeRow = true;
            this.bar_Main.Text = "Main menu";
            // 
            // barButtonItem_Main_Single
            // 
            this.barButtonItem_Main_Single.Caption = "Single Video";
            this.barButtonItem_Main_Single.Id = 2;
            this.barButtonItem_Main_Single.ImageOptions.Image = global::WVMSB.Properties.Resources._1ch;
            this.barButtonItem_Main_Single.Name = "barButtonItem_Main_Single";
            this.barButtonItem_Main_Single.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItem_Main_Single.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Main_Single_ItemClick);
            // 
            // barButtonItem_Main_Dual
            // 
            this.barButtonItem_Main_Dual.Caption = "Dual Video";
            this.barButtonItem_Main_Dual.Id = 3;
            this.barButtonItem_Main_Dual.ImageOptions.Image = global::WVMSB.Properties.Resources._2ch;
            this.barButtonItem_Main_Dual.Name = "barButtonItem_Main_Dual";
            this.barButtonItem_Main_Dual.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItem_Main_Dual.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Main_Dual_ItemClick);
            // 
            // barButtonItem_Main_Open
            // 
            this.barButtonItem_Main_Open.Caption = "File Open";
            this.barButtonItem_Main_Open.Id = 9;
            this.barButtonItem_Main_Open.ImageOptions.Image = global::WVMSB.Properties.Resources.folder;
            this.barButtonItem_Main_Open.Name = "barButtonItem_Main_Open";
            this.barButtonItem_Main_Open.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Main_Open_ItemClick);
            // 
            // barButtonItem_Main_Record
            // 
            this.barButtonItem_Main_Record.Caption = "Video Record";
            this.barButtonItem_Main_Record.Id = 18;
            this.barButtonItem_Main_Record.ImageOptions.Image = global::WVMSB.Properties.Resources.rec;
            this.barButtonItem_Main_Record.Name = "barButtonItem_Main_Record";
            this.barButtonItem_Main_Record.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Main_Record_ItemClick);
            // 
            // barButtonItem_Main_Setting
            // 
            this.barButtonItem_Main_Setting.Caption = "Settings";
            this.barButtonItem_Main_Setting.Id = 10;
            this.barButtonItem_Main_Setting.ImageOptions.Image = global::WVMSB.Properties.Resources.setting;
            this.barButtonItem_Main_Setting.Name = "barButtonItem_Main_Setting";
            this.barButtonItem_Main_Setting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Main_Setting_ItemClick);
            // 
            // barButtonItem_Main_Refresh
            // 
            this.barButtonItem_Main_Refresh.Caption = "Refresh";
            this.barButtonItem_Main_Refresh.Id = 22;
            this.barButtonItem_Main_Refresh.ImageOptions.Image = global::WVMSB.Properties.Resources.refresh;
            this.barButtonItem_Main_Refresh.Name = "barButtonItem_Main_Refresh";
            this.barButtonItem_Main_Refresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Main_Refresh_ItemClick);
            // 
            // barEditSkinCombo
            // 
            this.barEditSkinCombo.Caption = "barEditItem1";
            this.barEditSkinCombo.Edit = this.repositoryItemTextEdit1;
            this.barEditSkinCombo.Id = 23;
            this.barEditSkinCombo.Name = "barEditSkinCombo";
            this.barEditSkinCombo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // barButtonUp
            // 
            this.barButtonUp.Caption = "Up";
            this.barButtonUp.Id = 20;
            this.barButtonUp.ImageOptions.SvgImage = global::WVMSB.Properties.Resources.moveup1;
            this.barButtonUp.Name = "barButtonUp";
            this.barButtonUp.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonUp_ItemClick);
            // 
            // barButtonDown
            // 
            this.barButtonDown.Caption = "Down";
            this.barButtonDown.Id = 21;
            this.barButtonDown.ImageOptions.SvgImage = global::WVMSB.Properties.Resources.movedown1;
            this.barButtonDown.Name = "barButtonDown";
            this.barButtonDown.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonDown_ItemClick);
            // 
            // bar_Status
            // 
            this.bar_Status.BarName = "Status bar";
            this.bar_Status.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar_Status.DockCol = 0;
            this.bar_Status.DockRow = 0;
            this.bar_Status.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar_Status.OptionsBar.AllowQuickCustomization = false;
            this.bar_Status.OptionsBar.DrawDragBorder = false;
            this.bar_Status.OptionsBar.UseWholeRow = true;
            this.bar_Status.Text = "Status bar";
            // 
            // barVideo1
            // 
            this.barVideo1.BarName = "Video1";
            this.barVideo1.DockCol = 0;
            this.barVideo1.DockRow = 0;
            this.barVideo1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.barVideo1.FloatLocation = new System.Drawing.Point(2528, 221);
            this.barVideo1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Video1_SingleDual),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barEditItem_Video1_Camera, "", false, true, true, 200),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Video1_Camera),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Video1_Open),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Video1_Record),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Video1_Setting)});
            this.barVideo1.OptionsBar.AllowQuickCustomization = false;
            this.barVideo1.OptionsBar.DrawDragBorder = false;
            this.barVideo1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.barVideo1.Text = "Video1";
            // 
            // barButtonItem_Video1_SingleDual
            // 
            this.barButtonItem_Video1_SingleDual.Caption = "Maximize";
            this.barButtonItem_Video1_SingleDual.Id = 24;
            this.barButtonItem_Video1_SingleDual.ImageOptions.Image = global::WVMSB.Properties.Resources._1ch;
            this.barButtonItem_Video1_SingleDual.Name = "barButtonItem_Video1_SingleDual";
            this.barButtonItem_Video1_SingleDual.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Video1_SingleDual_ItemClick);
            // 
            // barEditItem_Video1_Camera
            // 
            this.barEditItem_Video1_Camera.Caption = "USB Camera";
            this.barEditItem_Video1_Camera.Edit = this.repositoryItemComboBox1;
            this.barEditItem_Video1_Camera.Id = 8;
            this.barEditItem_Video1_Camera.Name = "barEditItem_Video1_Camera";
            this.barEditItem_Video1_Camera.EditValueChanged += new System.EventHandler(this.barEditItem_Video1_Camera_EditValueChanged);
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // barButtonItem_Video1_Camera
            // 
            this.barButtonItem_Video1_Camera.Caption = "Camera";
            this.barButtonItem_Video1_Camera.Id = 7;
            this.barButtonItem_Video1_Camera.ImageOptions.SvgImage = global::WVMSB.Properties.Resources.electronics_photo;
            this.barButtonItem_Video1_Camera.Name = "barButtonItem_Video1_Camera";
            this.barButtonItem_Video1_Camera.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Video1_Camera_ItemClick);
            // 
            // barButtonItem_Video1_Open
            // 
            this.barButtonItem_Video1_Open.Caption = "File Open";
            this.barButtonItem_Video1_Open.Id = 5;
            this.barButtonItem_Video1_Open.ImageOptions.Image = global::WVMSB.Properties.Resources.folder;
            this.barButtonItem_Video1_Open.Name = "barButtonItem_Video1_Open";
            this.barButtonItem_Video1_Open.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Video1_Open_ItemClick);
            // 
            // barButtonItem_Video1_Record
            // 
            this.barButtonItem_Video1_Record.Caption = "Video Record";
            this.barButtonItem_Video1_Record.Id = 16;
            this.barButtonItem_Video1_Record.ImageOptions.Image = global::WVMSB.Properties.Resources.single_rec;
            this.barButtonItem_Video1_Record.Name = "barButtonItem_Video1_Record";
            this.barButtonItem_Video1_Record.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Video1_Record_ItemClick);
            // 
            // barButtonItem_Video1_Setting
            // 
            this.barButtonItem_Video1_Setting.Caption = "Camera Settings";
            this.barButtonItem_Video1_Setting.Id = 11;
            this.barButtonItem_Video1_Setting.ImageOptions.Image = global::WVMSB.Properties.Resources.setting2;
            this.barButtonItem_Video1_Setting.Name = "barButtonItem_Video1_Setting";
            this.barButtonItem_Video1_Setting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Video1_Setting_ItemClick);
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.standaloneBarDockControl1.Location = new System.Drawing.Point(0, 0);
            this.standaloneBarDockControl1.Manager = this.barManager_Main;
            this.standaloneBarDockControl1.Margin = new System.Windows.Forms.Padding(0);
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.Size = new System.Drawing.Size(410, 26);
            this.standaloneBarDockControl1.Text = "standaloneBarDockControl1";
            // 
            // barVideo2
            // 
            this.barVideo2.BarName = "Video2";
            this.barVideo2.DockCol = 0;
            this.barVideo2.DockRow = 0;
            this.barVideo2.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.barVideo2.FloatLocation = new System.Drawing.Point(2716, 166);
            this.barVideo2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Video2_SingleDual),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barEditItem_Video2_Camera, "", false, true, true, 200),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Video2_Camera),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Video2_Open),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Video2_Record),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Video2_Setting)});
            this.barVideo2.OptionsBar.AllowQuickCustomization = false;
            this.barVideo2.OptionsBar.DrawDragBorder = false;
            this.barVideo2.StandaloneBarDockControl = this.standaloneBarDockControl2;
            this.barVideo2.Text = "Video2";
            // 
            // barButtonItem_Video2_SingleDual
            // 
            this.barButtonItem_Video2_SingleDual.Caption = "Maximize";
            this.barButtonItem_Video2_SingleDual.Id = 25;
            this.barButtonItem_Video2_SingleDual.ImageOptions.Image = global::WVMSB.Properties.Resources._1ch;
            this.barButtonItem_Video2_SingleDual.Name = "barButtonItem_Video2_SingleDual";
            this.barButtonItem_Video2_SingleDual.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Video2_SingleDual_ItemClick);
            // 
            // barEditItem_Video2_Camera
            // 
            this.barEditItem_Video2_Camera.Caption = "USB Camera";
            this.barEditItem_Video2_Camera.Edit = this.repositoryItemComboBox2;
            this.barEditItem_Video2_Camera.Id = 14;
            this.barEditItem_Video2_Camera.Name = "barEditItem_Video2_Camera";
            this.barEditItem_Video2_Camera.EditValueChanged += new System.EventHandler(this.barEditItem_Video2_Camera_EditValueChanged);
            // 
            // repositoryItemComboBox2
            // 
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            this.repositoryItemComboBox2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // barButtonItem_Video2_Camera
            // 
            this.barButtonItem_Video2_Camera.Caption = "Camera";
            this.barButtonItem_Video2_Camera.Id = 12;
            this.barButtonItem_Video2_Camera.ImageOptions.SvgImage = global::WVMSB.Properties.Resources.electronics_photo;
            this.barButtonItem_Video2_Camera.Name = "barButtonItem_Video2_Camera";
            this.barButtonItem_Video2_Camera.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Video2_Camera_ItemClick);
            // 
            // barButtonItem_Video2_Open
            // 
            this.barButtonItem_Video2_Open.Caption = "File Open";
            this.barButtonItem_Video2_Open.Id = 6;
            this.barButtonItem_Video2_Open.ImageOptions.Image = global::WVMSB.Properties.Resources.folder;
            this.barButtonItem_Video2_Open.Name = "barButtonItem_Video2_Open";
            this.barButtonItem_Video2_Open.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Video2_Open_ItemClick);
            // 
            // barButtonItem_Video2_Record
            // 
            this.barButtonItem_Video2_Record.Caption = "Video Record";
            this.barButtonItem_Video2_Record.Id = 17;
            this.barButtonItem_Video2_Record.ImageOptions.Image = global::WVMSB.Properties.Resources.single_rec;
            this.barButtonItem_Video2_Record.Name = "barButtonItem_Video2_Record";
            this.barButtonItem_Video2_Record.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Video2_Record_ItemClick);
            // 
            // barButtonItem_Video2_Setting
            // 
            this.barButtonItem_Video2_Setting.Caption = "Camera Settings";
            this.barButtonItem_Video2_Setting.Id = 13;
            this.barButtonItem_Video2_Setting.ImageOptions.Image = global::WVMSB.Properties.Resources.setting2;
            this.barButtonItem_Video2_Setting.Name = "barButtonItem_Video2_Setting";
            this.barButtonItem_Video2_Setting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Video2_Setting_ItemClick);
            // 
            // standaloneBarDockControl2
            // 
            this.standaloneBarDockControl2.CausesValidation = false;
            this.standaloneBarDockControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.standaloneBarDockControl2.Location = new System.Drawing.Point(0, 0);
            this.standaloneBarDockControl2.Manager = this.barManager_Main;
            this.standaloneBarDockControl2.Margin = new System.Windows.Forms.Padding(0);
            this.standaloneBarDockControl2.Name = "standaloneBarDockControl2";
            this.standaloneBarDockControl2.Size = new System.Drawing.Size(410, 26);
            this.standaloneBarDockControl2.Text = "standaloneBarDockControl2";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager_Main;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.barDockControlTop.Size = new System.Drawing.Size(832, 28);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 457);
            this.barDockControlBottom.Manager = this.barManager_Main;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.barDockControlBottom.Size = new System.Drawing.Size(832, 20);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 28);
            this.barDockControlLeft.Manager = this.barManager_Main;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 429);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(832, 28);
            this.barDockControlRight.Manager = this.barManager_Main;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 429);
            // 
            // repositoryItemComboBox3
            // 
            this.repositoryItemComboBox3.AutoHeight = false;
            this.repositoryItemComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox3.Name = "repositoryItemComboBox3";
            this.repositoryItemComboBox3.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // tableLayoutPanel_Video
            // 
            this.tableLayoutPanel_Video.ColumnCount = 2;
            this.tableLayoutPanel_Video.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_Video.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_Video.Controls.Add(this.panel_Video2, 1, 1);
            this.tableLayoutPanel_Video.Controls.Add(this.panel_Video1, 0, 1);
            this.tableLayoutPanel_Video.Controls.Add(this.panel_BarVideo1, 0, 0);
            this.tableLayoutPanel_Video.Controls.Add(this.panel_BarVideo2, 1, 0);
            this.tableLayoutPanel_Video.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Video.Location = new System.Drawing.Point(0, 28);
            this.tableLayoutPanel_Video.Name = "tableLayoutPanel_Video";
            this.tableLayoutPanel_Video.RowCount = 2;
            this.tableLayoutPanel_Video.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel_Video.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Video.Size = new System.Drawing.Size(832, 429);
            this.tableLayoutPanel_Video.TabIndex = 4;
            // 
            // panel_Video2
            // 
            this.panel_Video2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Video2.Location = new System.Drawing.Point(419, 35);
            this.panel_Video2.Name = "panel_Video2";
            this.panel_Video2.Size = new System.Drawing.Size(410, 391);
            this.panel_Video2.TabIndex = 0;
            // 
            // panel_Video1
            // 
            this.panel_Video1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Video1.Location = new System.Drawing.Point(3, 35);
            this.panel_Video1.Name = "panel_Video1";
            this.panel_Video1.Size = new System.Drawing.Size(410, 391);
            this.panel_Video1.TabIndex = 0;
            // 
            // panel_BarVideo1
            // 
            this.panel_BarVideo1.Controls.Add(this.standaloneBarDockControl1);
            this.panel_BarVideo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_BarVideo1.Location = new System.Drawing.Point(3, 3);
            this.panel_BarVideo1.Name = "panel_BarVideo1";
            this.panel_BarVideo1.Size = new System.Drawing.Size(410, 26);
            this.panel_BarVideo1.TabIndex = 1;
            // 
            // panel_BarVideo2
            // 
            this.panel_BarVideo2.Controls.Add(this.standaloneBarDockControl2);
            this.panel_BarVideo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_BarVideo2.Location = new System.Drawing.Point(419, 3);
            this.panel_BarVideo2.Name = "panel_BarVideo2";
            this.panel_BarVideo2.Size = new System.Drawing.Size(410, 26);
            this.panel_BarVideo2.TabIndex = 1;
            // 
            // timer_Main
            // 
            this.timer_Main.Interval = 500;
            this.timer_Main.Tick += new System.EventHandler(this.timer_Main_Tick);
            // 
            // MainForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(832, 477);
            this.Controls.Add(this.tableLayoutPanel_Video);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("MainForm.IconOptions.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "MainForm";
            this.Text = "WVMS-B";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.barManager_Main)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).EndInit();
            this.tableLayoutPanel_Video.ResumeLayout(false);
            this.panel_BarVideo1.ResumeLayout(false);
            this.panel_BarVideo2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraBars.BarManager barManager_Main;
        private DevExpress.XtraBars.Bar bar_Main;
        private DevExpress.XtraBars.Bar bar_Status;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Video;
        private System.Windows.Forms.Panel panel_Video1;
        private System.Windows.Forms.Panel panel_Video2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Main_Single;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Main_Dual;
        private System.Windows.Forms.Panel panel_BarVideo1;
        private System.Windows.Forms.Panel panel_BarVideo2;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraBars.Bar barVideo1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Video1_Open;
        private DevExpress.XtraBars.Bar barVideo2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Video2_Open;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Video1_Camera;
        private DevExpress.XtraBars.BarEditItem barEditItem_Video1_Camera;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Main_Open;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Main_Setting;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Video1_Setting;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Video2_Camera;
        private DevExpress.XtraBars.BarEditItem barEditItem_Video2_Camera;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Video2_Setting;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Video1_Record;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Video2_Record;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Main_Record;
        private System.Windows.Forms.Timer timer_Main;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraBars.BarButtonItem barButtonUp;
        private DevExpress.XtraBars.BarButtonItem barButtonDown;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Main_Refresh;
        private DevExpress.XtraBars.BarEditItem barEditSkinCombo;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Video1_SingleDual;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Video2_SingleDual;
    }
}
