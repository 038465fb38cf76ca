using ImagePro;

namespace ImagePro
{
    partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.muSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.muDicomImport = new System.Windows.Forms.ToolStripMenuItem();
            this.muCreateMklink = new System.Windows.Forms.ToolStripMenuItem();
            this.muAutoCreatePath = new System.Windows.Forms.ToolStripMenuItem();
            this.muCustomerExport = new System.Windows.Forms.ToolStripMenuItem();
            this.muCustomerImport = new System.Windows.Forms.ToolStripMenuItem();
            this.muCreateFIRSTDATE = new System.Windows.Forms.ToolStripMenuItem();
            this.muBatchAllImport = new System.Windows.Forms.ToolStripMenuItem();
            this.muMonthTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.muMovePhotoandDB = new System.Windows.Forms.ToolStripMenuItem();
            this.muImageProUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.muSQLite_MSSQL = new System.Windows.Forms.ToolStripMenuItem();
            this.muDrPhoto2MSSQL = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.muParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.muShow = new System.Windows.Forms.ToolStripMenuItem();
            this.muShow1 = new System.Windows.Forms.ToolStripMenuItem();
            this.muShow2 = new System.Windows.Forms.ToolStripMenuItem();
            this.muShow3 = new System.Windows.Forms.ToolStripMenuItem();
            this.muShow4 = new System.Windows.Forms.ToolStripMenuItem();
            this.muShow5 = new System.Windows.Forms.ToolStripMenuItem();
            this.muShow6 = new System.Windows.Forms.ToolStripMenuItem();
            this.muTools = new System.Windows.Forms.ToolStripMenuItem();
            this.muDatabaseBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.muDatabaseRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.muClearDirectory = new System.Windows.Forms.ToolStripMenuItem();
            this.muPhotoBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.muPrePaidOnLine = new System.Windows.Forms.ToolStripMenuItem();
            this.muShortcut = new System.Windows.Forms.ToolStripMenuItem();
            this.muStaticExport = new System.Windows.Forms.ToolStripMenuItem();
            this.muAccountExport = new System.Windows.Forms.ToolStripMenuItem();
            this.muDBDateTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.muKeyDueDay = new System.Windows.Forms.ToolStripMenuItem();
            this.muKeyProRest = new System.Windows.Forms.ToolStripMenuItem();
            this.muPasswordRest = new System.Windows.Forms.ToolStripMenuItem();
            this.muDatabaseTableImport = new System.Windows.Forms.ToolStripMenuItem();
            this.muDatabaseTableExport = new System.Windows.Forms.ToolStripMenuItem();
            this.muParameterImport = new System.Windows.Forms.ToolStripMenuItem();
            this.muParameterExport = new System.Windows.Forms.ToolStripMenuItem();
            this.muBulidDate = new System.Windows.Forms.ToolStripMenuItem();
            this.muDBPassword = new System.Windows.Forms.ToolStripMenuItem();
            this.muToolStripStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.muToolStripStatusOn = new System.Windows.Forms.ToolStripMenuItem();
            this.muToolStripStatusOff = new System.Windows.Forms.ToolStripMenuItem();
            this.muLanguageSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.muLanugage1 = new System.Windows.Forms.ToolStripMenuItem();
            this.muLanguage2 = new System.Windows.Forms.ToolStripMenuItem();
            this.muLanguage3 = new System.Windows.Forms.ToolStripMenuItem();
            this.muLanguage4 = new System.Windows.Forms.ToolStripMenuItem();
            this.muLanguage5 = new System.Windows.Forms.ToolStripMenuItem();
            this.muLanguage6 = new System.Windows.Forms.ToolStripMenuItem();
            this.muCurrentParameters = new System.Windows.Forms.ToolStripMenuItem();
            this.muDBDatabaseTableExport = new System.Windows.Forms.ToolStripMenuItem();
            this.muDBDatabaseTableImport = new System.Windows.Forms.ToolStripMenuItem();
            this.muReadDBFile = new System.Windows.Forms.ToolStripMenuItem();
            this.muReadDBFFile = new System.Windows.Forms.ToolStripMenuItem();
            this.muImageTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.muInitParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.muFixFilePath = new System.Windows.Forms.ToolStripMenuItem();
            this.muDatabaseMaintainance = new System.Windows.Forms.ToolStripMenuItem();
            this.muUpdateIndexPath = new System.Windows.Forms.ToolStripMenuItem();
            this.muClearDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.muExit = new System.Windows.Forms.ToolStripMenuItem();
            this.muBackEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.muSelectVideoPath = new System.Windows.Forms.ToolStripMenuItem();
            this.muBackEndParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlInformation = new System.Windows.Forms.Panel();
            this.piccompany = new System.Windows.Forms.PictureBox();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbSplitScreen = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbZoomAll = new System.Windows.Forms.ToolStripButton();
            this.tsbPanMode = new System.Windows.Forms.ToolStripButton();
            this.SaveAsImage = new System.Windows.Forms.ToolStripButton();
            this.tsbMosaic = new System.Windows.Forms.ToolStripButton();
            this.tsbGridLine = new System.Windows.Forms.ToolStripButton();
            this.tsbLink = new System.Windows.Forms.ToolStripButton();
            this.tsbPPT = new System.Windows.Forms.ToolStripButton();
            this.tsbScreenRatio = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsm_4_3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm_16_9 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbImagePro = new System.Windows.Forms.ToolStripButton();
            this.tsbPicture = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmRectangle = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEllipse = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbProfile = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.tsbOpenfile = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAbout = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUndo = new System.Windows.Forms.ToolStripButton();
            this.tsbCorrectOn = new System.Windows.Forms.ToolStripButton();
            this.tsbWPS = new System.Windows.Forms.ToolStripButton();
            this.tsbConnector = new System.Windows.Forms.ToolStripButton();
            this.ctxtMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnColorCode = new System.Windows.Forms.Button();
            this.nudGrid = new System.Windows.Forms.NumericUpDown();
            this.btnImg = new System.Windows.Forms.Button();
            this.nudRotate = new System.Windows.Forms.NumericUpDown();
            this.btnrotate = new System.Windows.Forms.Button();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tslCurrentLayer = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tslNumberOfObjects = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.tslZoomLevel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.tslRotation = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
            this.tslPanPosition = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
            this.tslCursor = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel7 = new System.Windows.Forms.ToolStripLabel();
            this.tslActiveControl = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel8 = new System.Windows.Forms.ToolStripLabel();
            this.tslActivePage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel9 = new System.Windows.Forms.ToolStripLabel();
            this.tslNextPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel10 = new System.Windows.Forms.ToolStripLabel();
            this.tslmap_type = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel11 = new System.Windows.Forms.ToolStripLabel();
            this.tslHandle = new System.Windows.Forms.ToolStripLabel();
            this.tstTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripStatus = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel12 = new System.Windows.Forms.ToolStripLabel();
            this.tslImageSize = new System.Windows.Forms.ToolStripLabel();
            this.txtHandlesize = new System.Windows.Forms.TextBox();
            this.btnToolStripHint = new System.Windows.Forms.Button();
            this.timer_KEYPRO = new System.Windows.Forms.Timer(this.components);
            this.pnlImageBody = new System.Windows.Forms.Panel();
            this.txtAD = new System.Windows.Forms.TextBox();
            this.btnDueDayLeft = new System.Windows.Forms.Button();
            this.chkGrid = new System.Windows.Forms.CheckBox();
            this.timer_AD = new System.Windows.Forms.Timer(this.components);
            this.timer_AD1 = new System.Windows.Forms.Timer(this.components);
            this.picADbtn1 = new System.Windows.Forms.PictureBox();
            this.pnlAD = new System.Windows.Forms.Panel();
            this.picADbtn10 = new System.Windows.Forms.PictureBox();
            this.picADbtn9 = new System.Windows.Forms.PictureBox();
            this.picADbtn8 = new System.Windows.Forms.PictureBox();
            this.picADbtn7 = new System.Windows.Forms.PictureBox();
            this.picADbtn6 = new System.Windows.Forms.PictureBox();
            this.picADbtn5 = new System.Windows.Forms.PictureBox();
            this.picADbtn4 = new System.Windows.Forms.PictureBox();
            this.picADbtn3 = new System.Windows.Forms.PictureBox();
            this.picADbtn2 = new System.Windows.Forms.PictureBox();
            this.txtCount = new System.Windows.Forms.TextBox();
            this.txtREMAIN = new System.Windows.Forms.TextBox();
            this.btnPrePaidOnLine = new System.Windows.Forms.Button();
            this.txtPPTSCALE = new System.Windows.Forms.TextBox();
            this.cmbPPTTYPE = new System.Windows.Forms.ComboBox();
            this.txtPPT_Count = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.txtColorCode = new System.Windows.Forms.TextBox();
            this.nudRotateO = new System.Windows.Forms.NumericUpDown();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.piccompany)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.ctxtMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRotate)).BeginInit();
            this.toolStripStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn1)).BeginInit();
            this.pnlAD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRotateO)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.muSetup,
            this.toolStripMenuItem10,
            this.muShow,
            this.muTools,
            this.muExit,
            this.muBackEnd});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1351, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // muSetup
            // 
            this.muSetup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.muDicomImport,
            this.muCreateMklink,
            this.muAutoCreatePath,
            this.muCustomerExport,
            this.muCustomerImport,
            this.muCreateFIRSTDATE,
            this.muBatchAllImport,
            this.muMonthTransfer,
            this.muMovePhotoandDB,
            this.muImageProUpdate,
            this.muSQLite_MSSQL,
            this.muDrPhoto2MSSQL});
            this.muSetup.Name = "muSetup";
            this.muSetup.Size = new System.Drawing.Size(43, 20);
            this.muSetup.Text = "建檔";
            // 
            // muDicomImport
            // 
            this.muDicomImport.Name = "muDicomImport";
            this.muDicomImport.Size = new System.Drawing.Size(206, 22);
            this.muDicomImport.Text = "DICOM圖檔匯入";
            this.muDicomImport.Visible = false;
            this.muDicomImport.Click += new System.EventHandler(this.muDicomImport_Click);
            // 
            // muCreateMklink
            // 
            this.muCreateMklink.ForeColor = System.Drawing.Color.Red;
            this.muCreateMklink.Name = "muCreateMklink";
            this.muCreateMklink.Size = new System.Drawing.Size(206, 22);
            this.muCreateMklink.Text = "建立系統目錄連結";
            this.muCreateMklink.Visible = false;
            this.muCreateMklink.Click += new System.EventHandler(this.muCreateMklink_Click);
            // 
            // muAutoCreatePath
            // 
            this.muAutoCreatePath.ForeColor = System.Drawing.Color.Red;
            this.muAutoCreatePath.Name = "muAutoCreatePath";
            this.muAutoCreatePath.Size = new System.Drawing.Size(206, 22);
            this.muAutoCreatePath.Text = "自動建立系統目錄";
            this.muAutoCreatePath.Visible = false;
            this.muAutoCreatePath.Click += new System.EventHandler(this.muAutoCreatePath_Click);
            // 
            // muCustomerExport
            // 
            this.muCustomerExport.ForeColor = System.Drawing.Color.Red;
            this.muCustomerExport.Name = "muCustomerExport";
            this.muCustomerExport.Size = new System.Drawing.Size(206, 22);
            this.muCustomerExport.Text = "會員資料匯出";
            this.muCustomerExport.Visible = false;
            this.muCustomerExport.Click += new System.EventHandler(this.muCustomerExport_Click);
            // 
            // muCustomerImport
            // 
            this.muCustomerImport.ForeColor = System.Drawing.Color.Red;
            this.muCustomerImport.Name = "muCustomerImport";
            this.muCustomerImport.Size = new System.Drawing.Size(206, 22);
            this.muCustomerImport.Text = "會員資料匯入";
            this.muCustomerImport.Visible = false;
            this.muCustomerImport.Click += new System.EventHandler(this.muCustomerImport_Click);
            // 
            // muCreateFIRSTDATE
            // 
            this.muCreateFIRSTDATE.ForeColor = System.Drawing.Color.Red;
            this.muCreateFIRSTDATE.Name = "muCreateFIRSTDATE";
            this.muCreateFIRSTDATE.Size = new System.Drawing.Size(206, 22);
            this.muCreateFIRSTDATE.Text = "用照片建立初診日期";
            this.muCreateFIRSTDATE.Visible = false;
            this.muCreateFIRSTDATE.Click += new System.EventHandler(this.muCreateFIRSTDATE_Click);
            // 
            // muBatchAllImport
            // 
            this.muBatchAllImport.ForeColor = System.Drawing.Color.Red;
            this.muBatchAllImport.Name = "muBatchAllImport";
            this.muBatchAllImport.Size = new System.Drawing.Size(206, 22);
            this.muBatchAllImport.Text = "整批照片匯入";
            this.muBatchAllImport.Visible = false;
            this.muBatchAllImport.Click += new System.EventHandler(this.muBatchAllImport_Click);
            // 
            // muMonthTransfer
            // 
            this.muMonthTransfer.ForeColor = System.Drawing.Color.Red;
            this.muMonthTransfer.Name = "muMonthTransfer";
            this.muMonthTransfer.Size = new System.Drawing.Size(206, 22);
            this.muMonthTransfer.Text = "資料庫目錄日期轉換";
            this.muMonthTransfer.Visible = false;
            this.muMonthTransfer.Click += new System.EventHandler(this.muMonthTransfer_Click);
            // 
            // muMovePhotoandDB
            // 
            this.muMovePhotoandDB.ForeColor = System.Drawing.Color.Red;
            this.muMovePhotoandDB.Name = "muMovePhotoandDB";
            this.muMovePhotoandDB.Size = new System.Drawing.Size(206, 22);
            this.muMovePhotoandDB.Text = "批次搬移相片與資料庫";
            this.muMovePhotoandDB.Visible = false;
            this.muMovePhotoandDB.Click += new System.EventHandler(this.muMovePhotoandDB_Click);
            // 
            // muImageProUpdate
            // 
            this.muImageProUpdate.ForeColor = System.Drawing.Color.Red;
            this.muImageProUpdate.Name = "muImageProUpdate";
            this.muImageProUpdate.Size = new System.Drawing.Size(206, 22);
            this.muImageProUpdate.Text = "軟體更新與桌面捷徑建立";
            this.muImageProUpdate.Visible = false;
            this.muImageProUpdate.Click += new System.EventHandler(this.muImageProUpdate_Click);
            // 
            // muSQLite_MSSQL
            // 
            this.muSQLite_MSSQL.ForeColor = System.Drawing.Color.Red;
            this.muSQLite_MSSQL.Name = "muSQLite_MSSQL";
            this.muSQLite_MSSQL.Size = new System.Drawing.Size(206, 22);
            this.muSQLite_MSSQL.Text = "SQLite<->MSSQL";
            this.muSQLite_MSSQL.Visible = false;
            this.muSQLite_MSSQL.Click += new System.EventHandler(this.muSQLite2MSSQL_Click);
            // 
            // muDrPhoto2MSSQL
            // 
            this.muDrPhoto2MSSQL.ForeColor = System.Drawing.Color.Blue;
            this.muDrPhoto2MSSQL.Name = "muDrPhoto2MSSQL";
            this.muDrPhoto2MSSQL.Size = new System.Drawing.Size(206, 22);
            this.muDrPhoto2MSSQL.Text = "DrPhoto_TO_MSSQL";
            this.muDrPhoto2MSSQL.Visible = false;
            this.muDrPhoto2MSSQL.Click += new System.EventHandler(this.muDrPhoto2MSSQL_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.muParameter});
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(43, 20);
            this.toolStripMenuItem10.Text = "設定";
            // 
            // muParameter
            // 
            this.muParameter.Name = "muParameter";
            this.muParameter.Size = new System.Drawing.Size(122, 22);
            this.muParameter.Text = "參數設定";
            this.muParameter.Visible = false;
            this.muParameter.Click += new System.EventHandler(this.muParameter_Click);
            // 
            // muShow
            // 
            this.muShow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.muShow1,
            this.muShow2,
            this.muShow3,
            this.muShow4,
            this.muShow5,
            this.muShow6});
            this.muShow.Name = "muShow";
            this.muShow.Size = new System.Drawing.Size(43, 20);
            this.muShow.Text = "產品";
            // 
            // muShow1
            // 
            this.muShow1.Name = "muShow1";
            this.muShow1.Size = new System.Drawing.Size(105, 22);
            this.muShow1.Text = "產品1";
            this.muShow1.Click += new System.EventHandler(this.muShow1_Click);
            // 
            // muShow2
            // 
            this.muShow2.Name = "muShow2";
            this.muShow2.Size = new System.Drawing.Size(105, 22);
            this.muShow2.Text = "產品2";
            this.muShow2.Click += new System.EventHandler(this.muShow2_Click);
            // 
            // muShow3
            // 
            this.muShow3.Name = "muShow3";
            this.muShow3.Size = new System.Drawing.Size(105, 22);
            this.muShow3.Text = "產品3";
            this.muShow3.Click += new System.EventHandler(this.muShow3_Click);
            // 
            // muShow4
            // 
            this.muShow4.Name = "muShow4";
            this.muShow4.Size = new System.Drawing.Size(105, 22);
            this.muShow4.Text = "產品4";
            this.muShow4.Click += new System.EventHandler(this.muShow4_Click);
            // 
            // muShow5
            // 
            this.muShow5.Name = "muShow5";
            this.muShow5.Size = new System.Drawing.Size(105, 22);
            this.muShow5.Text = "產品5";
            this.muShow5.Click += new System.EventHandler(this.muShow5_Click);
            // 
            // muShow6
            // 
            this.muShow6.Name = "muShow6";
            this.muShow6.Size = new System.Drawing.Size(105, 22);
            this.muShow6.Text = "產品6";
            this.muShow6.Click += new System.EventHandler(this.muShow6_Click);
            // 
            // muTools
            // 
            this.muTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.muDatabaseBackup,
            this.muDatabaseRestore,
            this.muClearDirectory,
            this.muPhotoBackup,
            this.muPrePaidOnLine,
            this.muShortcut,
            this.muStaticExport,
            this.muAccountExport,
            this.muDBDateTransfer,
            this.muKeyDueDay,
            this.muKeyProRest,
            this.muPasswordRest,
            this.muDatabaseTableImport,
            this.muDatabaseTableExport,
            this.muParameterImport,
            this.muParameterExport,
            this.muBulidDate,
            this.muDBPassword,
            this.muToolStripStatus,
            this.muLanguageSetting,
            this.muCurrentParameters,
            this.muDBDatabaseTableExport,
            this.muDBDatabaseTableImport,
            this.muReadDBFile,
            this.muReadDBFFile,
            this.muImageTransfer,
            this.muInitParameter,
            this.muFixFilePath,
            this.muDatabaseMaintainance,
            this.muUpdateIndexPath,
            this.muClearDatabase});
            this.muTools.Name = "muTools";
            this.muTools.Size = new System.Drawing.Size(43, 20);
            this.muTools.Text = "工具";
            // 
            // muDatabaseBackup
            // 
            this.muDatabaseBackup.Name = "muDatabaseBackup";
            this.muDatabaseBackup.Size = new System.Drawing.Size(230, 22);
            this.muDatabaseBackup.Text = "資料庫備份";
            this.muDatabaseBackup.Click += new System.EventHandler(this.muDatabaseBackup_Click);
            // 
            // muDatabaseRestore
            // 
            this.muDatabaseRestore.Name = "muDatabaseRestore";
            this.muDatabaseRestore.Size = new System.Drawing.Size(230, 22);
            this.muDatabaseRestore.Text = "資料庫還原";
            this.muDatabaseRestore.Visible = false;
            this.muDatabaseRestore.Click += new System.EventHandler(this.muDatabaseRestore_Click);
            // 
            // muClearDirectory
            // 
            this.muClearDirectory.Name = "muClearDirectory";
            this.muClearDirectory.Size = new System.Drawing.Size(230, 22);
            this.muClearDirectory.Text = "清除空目錄";
            this.muClearDirectory.Click += new System.EventHandler(this.muClearDirectory_Click);
            // 
            // muPhotoBackup
            // 
            this.muPhotoBackup.Name = "muPhotoBackup";
            this.muPhotoBackup.Size = new System.Drawing.Size(230, 22);
            this.muPhotoBackup.Text = "批次照片備份";
            this.muPhotoBackup.Click += new System.EventHandler(this.muPhotoBackup_Click);
            // 
            // muPrePaidOnLine
            // 
            this.muPrePaidOnLine.Name = "muPrePaidOnLine";
            this.muPrePaidOnLine.Size = new System.Drawing.Size(230, 22);
            this.muPrePaidOnLine.Text = "線上加值";
            this.muPrePaidOnLine.Visible = false;
            this.muPrePaidOnLine.Click += new System.EventHandler(this.muPrePaidOnLine_Click);
            // 
            // muShortcut
            // 
            this.muShortcut.Name = "muShortcut";
            this.muShortcut.Size = new System.Drawing.Size(230, 22);
            this.muShortcut.Text = "建立桌面捷徑";
            this.muShortcut.Click += new System.EventHandler(this.muShortcut_Click);
            // 
            // muStaticExport
            // 
            this.muStaticExport.ForeColor = System.Drawing.Color.Red;
            this.muStaticExport.Name = "muStaticExport";
            this.muStaticExport.Size = new System.Drawing.Size(230, 22);
            this.muStaticExport.Text = "月結統計試算";
            this.muStaticExport.Visible = false;
            this.muStaticExport.Click += new System.EventHandler(this.muStaticExport_Click);
            // 
            // muAccountExport
            // 
            this.muAccountExport.ForeColor = System.Drawing.Color.Red;
            this.muAccountExport.Name = "muAccountExport";
            this.muAccountExport.Size = new System.Drawing.Size(230, 22);
            this.muAccountExport.Text = "預付與月結統計表單匯出";
            this.muAccountExport.Visible = false;
            this.muAccountExport.Click += new System.EventHandler(this.muAccountExport_Click);
            // 
            // muDBDateTransfer
            // 
            this.muDBDateTransfer.ForeColor = System.Drawing.Color.Red;
            this.muDBDateTransfer.Name = "muDBDateTransfer";
            this.muDBDateTransfer.Size = new System.Drawing.Size(230, 22);
            this.muDBDateTransfer.Text = "資料庫新欄位與日期格式校正";
            this.muDBDateTransfer.Visible = false;
            this.muDBDateTransfer.Click += new System.EventHandler(this.muDBDateTransfer_Click);
            // 
            // muKeyDueDay
            // 
            this.muKeyDueDay.ForeColor = System.Drawing.Color.Red;
            this.muKeyDueDay.Name = "muKeyDueDay";
            this.muKeyDueDay.Size = new System.Drawing.Size(230, 22);
            this.muKeyDueDay.Text = "到期日設定";
            this.muKeyDueDay.Visible = false;
            this.muKeyDueDay.Click += new System.EventHandler(this.muKeyDueDay_Click);
            // 
            // muKeyProRest
            // 
            this.muKeyProRest.ForeColor = System.Drawing.Color.Red;
            this.muKeyProRest.Name = "muKeyProRest";
            this.muKeyProRest.Size = new System.Drawing.Size(230, 22);
            this.muKeyProRest.Text = "重置保護鎖";
            this.muKeyProRest.Visible = false;
            this.muKeyProRest.Click += new System.EventHandler(this.muKeyProRest_Click);
            // 
            // muPasswordRest
            // 
            this.muPasswordRest.ForeColor = System.Drawing.Color.Red;
            this.muPasswordRest.Name = "muPasswordRest";
            this.muPasswordRest.Size = new System.Drawing.Size(230, 22);
            this.muPasswordRest.Text = "重置密碼";
            this.muPasswordRest.Visible = false;
            this.muPasswordRest.Click += new System.EventHandler(this.muPassworedRest_Click);
            // 
            // muDatabaseTableImport
            // 
            this.muDatabaseTableImport.ForeColor = System.Drawing.Color.Red;
            this.muDatabaseTableImport.Name = "muDatabaseTableImport";
            this.muDatabaseTableImport.Size = new System.Drawing.Size(230, 22);
            this.muDatabaseTableImport.Text = "資料庫表單匯入";
            this.muDatabaseTableImport.Visible = false;
            this.muDatabaseTableImport.Click += new System.EventHandler(this.muDatabaseTableImport_Click);
            // 
            // muDatabaseTableExport
            // 
            this.muDatabaseTableExport.ForeColor = System.Drawing.Color.Red;
            this.muDatabaseTableExport.Name = "muDatabaseTableExport";
            this.muDatabaseTableExport.Size = new System.Drawing.Size(230, 22);
            this.muDatabaseTableExport.Text = "資料庫表單匯出";
            this.muDatabaseTableExport.Visible = false;
            this.muDatabaseTableExport.Click += new System.EventHandler(this.muDatabaseTableExport_Click);
            // 
            // muParameterImport
            // 
            this.muParameterImport.ForeColor = System.Drawing.Color.Red;
            this.muParameterImport.Name = "muParameterImport";
            this.muParameterImport.Size = new System.Drawing.Size(230, 22);
            this.muParameterImport.Text = "系統參數匯入";
            this.muParameterImport.Visible = false;
            this.muParameterImport.Click += new System.EventHandler(this.muParameterImport_Click);
            // 
            // muParameterExport
            // 
            this.muParameterExport.ForeColor = System.Drawing.Color.Red;
            this.muParameterExport.Name = "muParameterExport";
            this.muParameterExport.Size = new System.Drawing.Size(230, 22);
            this.muParameterExport.Text = "系統參數匯出";
            this.muParameterExport.Visible = false;
            this.muParameterExport.Click += new System.EventHandler(this.muParameterExport_Click);
            // 
            // muBulidDate
            // 
            this.muBulidDate.ForeColor = System.Drawing.Color.Blue;
            this.muBulidDate.Name = "muBulidDate";
            this.muBulidDate.Size = new System.Drawing.Size(230, 22);
            this.muBulidDate.Text = "版本與資料庫查詢";
            this.muBulidDate.Visible = false;
            this.muBulidDate.Click += new System.EventHandler(this.muBulidDate_Click);
            // 
            // muDBPassword
            // 
            this.muDBPassword.ForeColor = System.Drawing.Color.Blue;
            this.muDBPassword.Name = "muDBPassword";
            this.muDBPassword.Size = new System.Drawing.Size(230, 22);
            this.muDBPassword.Text = "DB密碼維護";
            this.muDBPassword.Visible = false;
            this.muDBPassword.Click += new System.EventHandler(this.muDBPassword_Click);
            // 
            // muToolStripStatus
            // 
            this.muToolStripStatus.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.muToolStripStatusOn,
            this.muToolStripStatusOff});
            this.muToolStripStatus.ForeColor = System.Drawing.Color.Blue;
            this.muToolStripStatus.Name = "muToolStripStatus";
            this.muToolStripStatus.Size = new System.Drawing.Size(230, 22);
            this.muToolStripStatus.Text = "狀態列";
            this.muToolStripStatus.Visible = false;
            // 
            // muToolStripStatusOn
            // 
            this.muToolStripStatusOn.Name = "muToolStripStatusOn";
            this.muToolStripStatusOn.Size = new System.Drawing.Size(98, 22);
            this.muToolStripStatusOn.Text = "開啟";
            this.muToolStripStatusOn.Click += new System.EventHandler(this.muToolStripStatusOn_Click);
            // 
            // muToolStripStatusOff
            // 
            this.muToolStripStatusOff.Name = "muToolStripStatusOff";
            this.muToolStripStatusOff.Size = new System.Drawing.Size(98, 22);
            this.muToolStripStatusOff.Text = "關閉";
            this.muToolStripStatusOff.Click += new System.EventHandler(this.muToolStripStatusOff_Click);
            // 
            // muLanguageSetting
            // 
            this.muLanguageSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.muLanugage1,
            this.muLanguage2,
            this.muLanguage3,
            this.muLanguage4,
            this.muLanguage5,
            this.muLanguage6});
            this.muLanguageSetting.ForeColor = System.Drawing.Color.Blue;
            this.muLanguageSetting.Name = "muLanguageSetting";
            this.muLanguageSetting.Size = new System.Drawing.Size(230, 22);
            this.muLanguageSetting.Text = "語言設定";
            this.muLanguageSetting.Visible = false;
            // 
            // muLanugage1
            // 
            this.muLanugage1.Name = "muLanugage1";
            this.muLanugage1.Size = new System.Drawing.Size(98, 22);
            this.muLanugage1.Text = "繁中";
            this.muLanugage1.Click += new System.EventHandler(this.muLanugage1_Click);
            // 
            // muLanguage2
            // 
            this.muLanguage2.Name = "muLanguage2";
            this.muLanguage2.Size = new System.Drawing.Size(98, 22);
            this.muLanguage2.Text = "簡中";
            this.muLanguage2.Click += new System.EventHandler(this.muLanguage2_Click);
            // 
            // muLanguage3
            // 
            this.muLanguage3.Name = "muLanguage3";
            this.muLanguage3.Size = new System.Drawing.Size(98, 22);
            this.muLanguage3.Text = "英文";
            this.muLanguage3.Click += new System.EventHandler(this.muLanguage3_Click);
            // 
            // muLanguage4
            // 
            this.muLanguage4.Name = "muLanguage4";
            this.muLanguage4.Size = new System.Drawing.Size(98, 22);
            this.muLanguage4.Text = "日文";
            this.muLanguage4.Click += new System.EventHandler(this.muLanguage4_Click);
            // 
            // muLanguage5
            // 
            this.muLanguage5.Name = "muLanguage5";
            this.muLanguage5.Size = new System.Drawing.Size(98, 22);
            this.muLanguage5.Text = "韓語";
            this.muLanguage5.Click += new System.EventHandler(this.muLanguage5_Click);
            // 
            // muLanguage6
            // 
            this.muLanguage6.Name = "muLanguage6";
            this.muLanguage6.Size = new System.Drawing.Size(98, 22);
            this.muLanguage6.Text = "越文";
            this.muLanguage6.Click += new System.EventHandler(this.muLanguage6_Click);
            // 
            // muCurrentParameters
            // 
            this.muCurrentParameters.ForeColor = System.Drawing.Color.Blue;
            this.muCurrentParameters.Name = "muCurrentParameters";
            this.muCurrentParameters.Size = new System.Drawing.Size(230, 22);
            this.muCurrentParameters.Text = "查詢公用參數";
            this.muCurrentParameters.Visible = false;
            this.muCurrentParameters.Click += new System.EventHandler(this.muCurrentParameters_Click);
            // 
            // muDBDatabaseTableExport
            // 
            this.muDBDatabaseTableExport.ForeColor = System.Drawing.Color.Blue;
            this.muDBDatabaseTableExport.Name = "muDBDatabaseTableExport";
            this.muDBDatabaseTableExport.Size = new System.Drawing.Size(230, 22);
            this.muDBDatabaseTableExport.Text = "DB資料庫表單匯出";
            this.muDBDatabaseTableExport.Visible = false;
            this.muDBDatabaseTableExport.Click += new System.EventHandler(this.muDBDatabaseTableExport_Click);
            // 
            // muDBDatabaseTableImport
            // 
            this.muDBDatabaseTableImport.ForeColor = System.Drawing.Color.Blue;
            this.muDBDatabaseTableImport.Name = "muDBDatabaseTableImport";
            this.muDBDatabaseTableImport.Size = new System.Drawing.Size(230, 22);
            this.muDBDatabaseTableImport.Text = "DB資料庫表單匯入";
            this.muDBDatabaseTableImport.Visible = false;
            this.muDBDatabaseTableImport.Click += new System.EventHandler(this.muDBDatabaseTableImport_Click);
            // 
            // muReadDBFile
            // 
            this.muReadDBFile.ForeColor = System.Drawing.Color.Blue;
            this.muReadDBFile.Name = "muReadDBFile";
            this.muReadDBFile.Size = new System.Drawing.Size(230, 22);
            this.muReadDBFile.Text = "讀取DB檔案";
            this.muReadDBFile.Visible = false;
            this.muReadDBFile.Click += new System.EventHandler(this.muReadDBFile_Click);
            // 
            // muReadDBFFile
            // 
            this.muReadDBFFile.ForeColor = System.Drawing.Color.Blue;
            this.muReadDBFFile.Name = "muReadDBFFile";
            this.muReadDBFFile.Size = new System.Drawing.Size(230, 22);
            this.muReadDBFFile.Text = "讀取DBF檔案";
            this.muReadDBFFile.Visible = false;
            this.muReadDBFFile.Click += new System.EventHandler(this.muReadDBFFile_Click);
            // 
            // muImageTransfer
            // 
            this.muImageTransfer.ForeColor = System.Drawing.Color.Blue;
            this.muImageTransfer.Name = "muImageTransfer";
            this.muImageTransfer.Size = new System.Drawing.Size(230, 22);
            this.muImageTransfer.Text = "照片調校";
            this.muImageTransfer.Visible = false;
            this.muImageTransfer.Click += new System.EventHandler(this.muImageTransfer_Click);
            // 
            // muInitParameter
            // 
            this.muInitParameter.ForeColor = System.Drawing.Color.Blue;
            this.muInitParameter.Name = "muInitParameter";
            this.muInitParameter.Size = new System.Drawing.Size(230, 22);
            this.muInitParameter.Text = "傳送參數設定";
            this.muInitParameter.Visible = false;
            this.muInitParameter.Click += new System.EventHandler(this.muInitParameter_Click);
            // 
            // muFixFilePath
            // 
            this.muFixFilePath.ForeColor = System.Drawing.Color.Blue;
            this.muFixFilePath.Name = "muFixFilePath";
            this.muFixFilePath.Size = new System.Drawing.Size(230, 22);
            this.muFixFilePath.Text = "修復路徑參數";
            this.muFixFilePath.Visible = false;
            this.muFixFilePath.Click += new System.EventHandler(this.muFixFilePath_Click);
            // 
            // muDatabaseMaintainance
            // 
            this.muDatabaseMaintainance.ForeColor = System.Drawing.Color.Blue;
            this.muDatabaseMaintainance.Name = "muDatabaseMaintainance";
            this.muDatabaseMaintainance.Size = new System.Drawing.Size(230, 22);
            this.muDatabaseMaintainance.Text = "資料庫維護";
            this.muDatabaseMaintainance.Visible = false;
            this.muDatabaseMaintainance.Click += new System.EventHandler(this.muDatabaseMaintainance_Click);
            // 
            // muUpdateIndexPath
            // 
            this.muUpdateIndexPath.ForeColor = System.Drawing.Color.Blue;
            this.muUpdateIndexPath.Name = "muUpdateIndexPath";
            this.muUpdateIndexPath.Size = new System.Drawing.Size(230, 22);
            this.muUpdateIndexPath.Text = "修正索引路徑";
            this.muUpdateIndexPath.Visible = false;
            // 
            // muClearDatabase
            // 
            this.muClearDatabase.ForeColor = System.Drawing.Color.Blue;
            this.muClearDatabase.Name = "muClearDatabase";
            this.muClearDatabase.Size = new System.Drawing.Size(230, 22);
            this.muClearDatabase.Text = "清除資料庫除基本資料";
            this.muClearDatabase.Visible = false;
            this.muClearDatabase.Click += new System.EventHandler(this.muClearDatabase_Click);
            // 
            // muExit
            // 
            this.muExit.Name = "muExit";
            this.muExit.Size = new System.Drawing.Size(43, 20);
            this.muExit.Text = "離開";
            this.muExit.Click += new System.EventHandler(this.muExit_Click);
            // 
            // muBackEnd
            // 
            this.muBackEnd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.muSelectVideoPath,
            this.muBackEndParameter});
            this.muBackEnd.Name = "muBackEnd";
            this.muBackEnd.Size = new System.Drawing.Size(43, 20);
            this.muBackEnd.Text = "後台";
            this.muBackEnd.Visible = false;
            // 
            // muSelectVideoPath
            // 
            this.muSelectVideoPath.Name = "muSelectVideoPath";
            this.muSelectVideoPath.Size = new System.Drawing.Size(146, 22);
            this.muSelectVideoPath.Text = "選擇影像路徑";
            // 
            // muBackEndParameter
            // 
            this.muBackEndParameter.Name = "muBackEndParameter";
            this.muBackEndParameter.Size = new System.Drawing.Size(146, 22);
            this.muBackEndParameter.Text = "參數設定";
            // 
            // pnlInformation
            // 
            this.pnlInformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlInformation.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlInformation.Location = new System.Drawing.Point(0, 0);
            this.pnlInformation.Name = "pnlInformation";
            this.pnlInformation.Size = new System.Drawing.Size(300, 630);
            this.pnlInformation.TabIndex = 1;
            this.pnlInformation.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlInformation_Paint);
            // 
            // piccompany
            // 
            this.piccompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.piccompany.BackColor = System.Drawing.SystemColors.Control;
            this.piccompany.BackgroundImage = global::ImagePro.Properties.Resources.welbeno_icon_white;
            this.piccompany.ErrorImage = global::ImagePro.Properties.Resources.welbeno_icon_white;
            this.piccompany.Image = global::ImagePro.Properties.Resources.welbeno_icon_grayscale;
            this.piccompany.InitialImage = global::ImagePro.Properties.Resources.welbeno_icon_white;
            this.piccompany.Location = new System.Drawing.Point(1307, 3);
            this.piccompany.Name = "piccompany";
            this.piccompany.Size = new System.Drawing.Size(44, 44);
            this.piccompany.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.piccompany.TabIndex = 0;
            this.piccompany.TabStop = false;
            this.piccompany.Click += new System.EventHandler(this.piccompany_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = System.Drawing.Color.LightGray;
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSplitScreen,
            this.tsbZoomAll,
            this.tsbPanMode,
            this.SaveAsImage,
            this.tsbMosaic,
            this.tsbGridLine,
            this.tsbLink,
            this.tsbPPT,
            this.tsbScreenRatio,
            this.tsbImagePro,
            this.tsbPicture,
            this.tsbProfile,
            this.toolStripButtonNew,
            this.tsbOpenfile,
            this.toolStripButtonAbout,
            this.toolStripButtonRedo,
            this.toolStripButtonUndo,
            this.tsbCorrectOn,
            this.tsbWPS,
            this.tsbConnector});
            this.toolStrip1.Location = new System.Drawing.Point(300, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1051, 47);
            this.toolStrip1.TabIndex = 10;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // tsbSplitScreen
            // 
            this.tsbSplitScreen.AutoToolTip = false;
            this.tsbSplitScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSplitScreen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3,
            this.toolStripMenuItem4});
            this.tsbSplitScreen.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold);
            this.tsbSplitScreen.Image = global::ImagePro.Properties.Resources._0_Split;
            this.tsbSplitScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSplitScreen.Name = "tsbSplitScreen";
            this.tsbSplitScreen.Size = new System.Drawing.Size(53, 44);
            this.tsbSplitScreen.Text = "畫面分割";
            this.tsbSplitScreen.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsbSplitScreen.Click += new System.EventHandler(this.tsbSplitScreen_Click);
            this.tsbSplitScreen.MouseLeave += new System.EventHandler(this._ToolStripButton_MouseLeave);
            this.tsbSplitScreen.MouseHover += new System.EventHandler(this.tsbSplitScreen_MouseHover);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Image = global::ImagePro.Properties.Resources._22_Split2V;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(67, 22);
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Image = global::ImagePro.Properties.Resources._22_Split2H;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(67, 22);
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // tsbZoomAll
            // 
            this.tsbZoomAll.AutoToolTip = false;
            this.tsbZoomAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomAll.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tsbZoomAll.Image = global::ImagePro.Properties.Resources._O_SelectAll;
            this.tsbZoomAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomAll.Name = "tsbZoomAll";
            this.tsbZoomAll.Size = new System.Drawing.Size(44, 44);
            this.tsbZoomAll.Text = "全選(F4)";
            this.tsbZoomAll.Click += new System.EventHandler(this.tsbZoomAll_Click);
            this.tsbZoomAll.MouseLeave += new System.EventHandler(this._ToolStripButton_MouseLeave);
            this.tsbZoomAll.MouseHover += new System.EventHandler(this.tsbZoomAll_MouseHover);
            // 
            // tsbPanMode
            // 
            this.tsbPanMode.AutoToolTip = false;
            this.tsbPanMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPanMode.Image = global::ImagePro.Properties.Resources._R_Pan;
            this.tsbPanMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPanMode.Name = "tsbPanMode";
            this.tsbPanMode.Size = new System.Drawing.Size(44, 44);
            this.tsbPanMode.Text = "移動(F8)";
            this.tsbPanMode.Click += new System.EventHandler(this.tsbPanMode_Click);
            this.tsbPanMode.MouseLeave += new System.EventHandler(this._ToolStripButton_MouseLeave);
            this.tsbPanMode.MouseHover += new System.EventHandler(this.tsbPanMode_MouseHover);
            // 
            // SaveAsImage
            // 
            this.SaveAsImage.AutoToolTip = false;
            this.SaveAsImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveAsImage.Image = global::ImagePro.Properties.Resources._5_Snapshot;
            this.SaveAsImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveAsImage.Name = "SaveAsImage";
            this.SaveAsImage.Size = new System.Drawing.Size(44, 44);
            this.SaveAsImage.Text = "快照儲存";
            this.SaveAsImage.Click += new System.EventHandler(this.SaveAsImage_Click);
            this.SaveAsImage.MouseHover += new System.EventHandler(this.SaveAsImage_MouseHover);
            // 
            // tsbMosaic
            // 
            this.tsbMosaic.AutoToolTip = false;
            this.tsbMosaic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMosaic.Image = global::ImagePro.Properties.Resources._a_mosaic;
            this.tsbMosaic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMosaic.Name = "tsbMosaic";
            this.tsbMosaic.Size = new System.Drawing.Size(44, 44);
            this.tsbMosaic.Text = "馬賽克";
            this.tsbMosaic.Click += new System.EventHandler(this.tsbMosaic_Click);
            this.tsbMosaic.MouseLeave += new System.EventHandler(this._ToolStripButton_MouseLeave);
            this.tsbMosaic.MouseHover += new System.EventHandler(this.tsbMosaic_MouseHover);
            // 
            // tsbGridLine
            // 
            this.tsbGridLine.AutoToolTip = false;
            this.tsbGridLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGridLine.Image = global::ImagePro.Properties.Resources._X_GridLine;
            this.tsbGridLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGridLine.Name = "tsbGridLine";
            this.tsbGridLine.Size = new System.Drawing.Size(44, 44);
            this.tsbGridLine.Text = "格線(F7)";
            this.tsbGridLine.Click += new System.EventHandler(this.tsbGridLine_Click);
            this.tsbGridLine.MouseLeave += new System.EventHandler(this._ToolStripButton_MouseLeave);
            this.tsbGridLine.MouseHover += new System.EventHandler(this.tsbGridLine_MouseHover);
            // 
            // tsbLink
            // 
            this.tsbLink.AutoToolTip = false;
            this.tsbLink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLink.Image = global::ImagePro.Properties.Resources.Sync;
            this.tsbLink.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLink.Name = "tsbLink";
            this.tsbLink.Size = new System.Drawing.Size(44, 44);
            this.tsbLink.Text = "連動";
            this.tsbLink.Click += new System.EventHandler(this.tsbLink_Click);
            this.tsbLink.MouseLeave += new System.EventHandler(this._ToolStripButton_MouseLeave);
            this.tsbLink.MouseHover += new System.EventHandler(this.tsbLink_MouseHover);
            // 
            // tsbPPT
            // 
            this.tsbPPT.AutoToolTip = false;
            this.tsbPPT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPPT.Image = global::ImagePro.Properties.Resources._2_ppt_slide;
            this.tsbPPT.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPPT.Name = "tsbPPT";
            this.tsbPPT.Size = new System.Drawing.Size(44, 44);
            this.tsbPPT.Text = "PPT輸出";
            this.tsbPPT.Click += new System.EventHandler(this.tsbPPT_Click);
            this.tsbPPT.MouseLeave += new System.EventHandler(this._ToolStripButton_MouseLeave);
            this.tsbPPT.MouseHover += new System.EventHandler(this.tsbPPT_MouseHover);
            // 
            // tsbScreenRatio
            // 
            this.tsbScreenRatio.AutoToolTip = false;
            this.tsbScreenRatio.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbScreenRatio.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsm_4_3,
            this.tsm_16_9});
            this.tsbScreenRatio.Image = global::ImagePro.Properties.Resources._M_OriginalImage;
            this.tsbScreenRatio.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbScreenRatio.Name = "tsbScreenRatio";
            this.tsbScreenRatio.Size = new System.Drawing.Size(53, 44);
            this.tsbScreenRatio.Text = "視窗調整";
            this.tsbScreenRatio.Click += new System.EventHandler(this.tsbScreenRatio_Click);
            this.tsbScreenRatio.MouseLeave += new System.EventHandler(this._ToolStripButton_MouseLeave);
            this.tsbScreenRatio.MouseHover += new System.EventHandler(this.tsbScreenRatio_MouseHover);
            // 
            // tsm_4_3
            // 
            this.tsm_4_3.Font = new System.Drawing.Font("Microsoft JhengHei UI", 17F);
            this.tsm_4_3.Name = "tsm_4_3";
            this.tsm_4_3.Size = new System.Drawing.Size(136, 34);
            this.tsm_4_3.Text = "4 : 3";
            this.tsm_4_3.Click += new System.EventHandler(this.tsm_4_3_Click);
            this.tsm_4_3.MouseLeave += new System.EventHandler(this._ToolStripButton_MouseLeave);
            this.tsm_4_3.MouseHover += new System.EventHandler(this.tsm_4_3_MouseHover);
            // 
            // tsm_16_9
            // 
            this.tsm_16_9.Font = new System.Drawing.Font("Microsoft JhengHei UI", 17F);
            this.tsm_16_9.Name = "tsm_16_9";
            this.tsm_16_9.Size = new System.Drawing.Size(136, 34);
            this.tsm_16_9.Text = "16 : 9";
            this.tsm_16_9.Click += new System.EventHandler(this.tsm_16_9_Click);
            this.tsm_16_9.MouseLeave += new System.EventHandler(this._ToolStripButton_MouseLeave);
            this.tsm_16_9.MouseHover += new System.EventHandler(this.tsm_16_9_MouseHover);
            // 
            // tsbImagePro
            // 
            this.tsbImagePro.AutoToolTip = false;
            this.tsbImagePro.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbImagePro.Image = global::ImagePro.Properties.Resources._M_OriginalImage;
            this.tsbImagePro.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbImagePro.Name = "tsbImagePro";
            this.tsbImagePro.Size = new System.Drawing.Size(44, 44);
            this.tsbImagePro.Text = "原圖(F5)";
            this.tsbImagePro.Visible = false;
            this.tsbImagePro.Click += new System.EventHandler(this.tsbImagePro_Click);
            this.tsbImagePro.MouseLeave += new System.EventHandler(this._ToolStripButton_MouseLeave);
            this.tsbImagePro.MouseHover += new System.EventHandler(this.tsbImagePro_MouseHover);
            // 
            // tsbPicture
            // 
            this.tsbPicture.AutoToolTip = false;
            this.tsbPicture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPicture.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmRectangle,
            this.tsmEllipse});
            this.tsbPicture.Image = global::ImagePro.Properties.Resources._9_Paint;
            this.tsbPicture.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPicture.Name = "tsbPicture";
            this.tsbPicture.Size = new System.Drawing.Size(53, 44);
            this.tsbPicture.Text = "toolStripDropDownButton1";
            this.tsbPicture.Visible = false;
            // 
            // tsmRectangle
            // 
            this.tsmRectangle.Image = global::ImagePro.Properties.Resources._22_Rectangle;
            this.tsmRectangle.Name = "tsmRectangle";
            this.tsmRectangle.Size = new System.Drawing.Size(122, 22);
            this.tsmRectangle.Text = "空心矩形";
            this.tsmRectangle.Click += new System.EventHandler(this.tsmRectangle_Click);
            // 
            // tsmEllipse
            // 
            this.tsmEllipse.Image = global::ImagePro.Properties.Resources._22_Ellipse;
            this.tsmEllipse.Name = "tsmEllipse";
            this.tsmEllipse.Size = new System.Drawing.Size(122, 22);
            this.tsmEllipse.Text = "空心橢圓";
            this.tsmEllipse.Click += new System.EventHandler(this.tsmEllipse_Click);
            // 
            // tsbProfile
            // 
            this.tsbProfile.AutoToolTip = false;
            this.tsbProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbProfile.Image = global::ImagePro.Properties.Resources.Pictures_icon;
            this.tsbProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbProfile.Name = "tsbProfile";
            this.tsbProfile.Size = new System.Drawing.Size(44, 44);
            this.tsbProfile.Text = "標註圖";
            this.tsbProfile.Visible = false;
            this.tsbProfile.Click += new System.EventHandler(this.tsbProfile_Click);
            this.tsbProfile.MouseLeave += new System.EventHandler(this._ToolStripButton_MouseLeave);
            this.tsbProfile.MouseHover += new System.EventHandler(this.tsbProfile_MouseHover);
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.AutoToolTip = false;
            this.toolStripButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNew.Image = global::ImagePro.Properties.Resources.newopen;
            this.toolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Silver;
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Size = new System.Drawing.Size(44, 44);
            this.toolStripButtonNew.Text = "New";
            this.toolStripButtonNew.Visible = false;
            this.toolStripButtonNew.Click += new System.EventHandler(this.toolStripButtonNew_Click);
            this.toolStripButtonNew.MouseLeave += new System.EventHandler(this._ToolStripButton_MouseLeave);
            this.toolStripButtonNew.MouseHover += new System.EventHandler(this.toolStripButtonNew_MouseHover);
            // 
            // tsbOpenfile
            // 
            this.tsbOpenfile.AutoToolTip = false;
            this.tsbOpenfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpenfile.Image = global::ImagePro.Properties.Resources.open;
            this.tsbOpenfile.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tsbOpenfile.Name = "tsbOpenfile";
            this.tsbOpenfile.Size = new System.Drawing.Size(44, 44);
            this.tsbOpenfile.Text = "開啟檔案(F3)";
            this.tsbOpenfile.Visible = false;
            this.tsbOpenfile.Click += new System.EventHandler(this.tsbOpenfile_Click);
            this.tsbOpenfile.MouseLeave += new System.EventHandler(this._ToolStripButton_MouseLeave);
            this.tsbOpenfile.MouseHover += new System.EventHandler(this.tsbOpenfile_MouseHover);
            // 
            // toolStripButtonAbout
            // 
            this.toolStripButtonAbout.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAbout.ImageTransparentColor = System.Drawing.Color.Silver;
            this.toolStripButtonAbout.Name = "toolStripButtonAbout";
            this.toolStripButtonAbout.Size = new System.Drawing.Size(23, 44);
            this.toolStripButtonAbout.Text = "About";
            this.toolStripButtonAbout.Visible = false;
            this.toolStripButtonAbout.Click += new System.EventHandler(this.toolStripButtonAbout_Click);
            // 
            // toolStripButtonRedo
            // 
            this.toolStripButtonRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRedo.Image = global::ImagePro.Properties.Resources.redo;
            this.toolStripButtonRedo.ImageTransparentColor = System.Drawing.Color.Silver;
            this.toolStripButtonRedo.Name = "toolStripButtonRedo";
            this.toolStripButtonRedo.Size = new System.Drawing.Size(44, 44);
            this.toolStripButtonRedo.Text = "重做";
            this.toolStripButtonRedo.Visible = false;
            this.toolStripButtonRedo.Click += new System.EventHandler(this.toolStripButtonRedo_Click);
            // 
            // toolStripButtonUndo
            // 
            this.toolStripButtonUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUndo.Image = global::ImagePro.Properties.Resources.undo;
            this.toolStripButtonUndo.ImageTransparentColor = System.Drawing.Color.Silver;
            this.toolStripButtonUndo.Name = "toolStripButtonUndo";
            this.toolStripButtonUndo.Size = new System.Drawing.Size(44, 44);
            this.toolStripButtonUndo.Text = "回復";
            this.toolStripButtonUndo.Visible = false;
            this.toolStripButtonUndo.Click += new System.EventHandler(this.toolStripButtonUndo_Click);
            // 
            // tsbCorrectOn
            // 
            this.tsbCorrectOn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCorrectOn.Image = global::ImagePro.Properties.Resources.MenuViewRulersIcon;
            this.tsbCorrectOn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCorrectOn.Name = "tsbCorrectOn";
            this.tsbCorrectOn.Size = new System.Drawing.Size(44, 44);
            this.tsbCorrectOn.Text = "測量";
            this.tsbCorrectOn.Visible = false;
            this.tsbCorrectOn.Click += new System.EventHandler(this.tsbCorrectOn_Click);
            // 
            // tsbWPS
            // 
            this.tsbWPS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbWPS.Image = global::ImagePro.Properties.Resources.file_extension_wps_icon;
            this.tsbWPS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbWPS.Name = "tsbWPS";
            this.tsbWPS.Size = new System.Drawing.Size(44, 44);
            this.tsbWPS.Text = "WPS輸出";
            this.tsbWPS.Visible = false;
            this.tsbWPS.Click += new System.EventHandler(this.tsbWPS_Click);
            // 
            // tsbConnector
            // 
            this.tsbConnector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbConnector.Image = global::ImagePro.Properties.Resources.RelationshipsHS;
            this.tsbConnector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbConnector.Name = "tsbConnector";
            this.tsbConnector.Size = new System.Drawing.Size(44, 44);
            this.tsbConnector.Text = "Connector";
            this.tsbConnector.Visible = false;
            this.tsbConnector.Click += new System.EventHandler(this.tsbConnector_Click);
            // 
            // ctxtMenu
            // 
            this.ctxtMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ctxtMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem1});
            this.ctxtMenu.Name = "ctxtMenu";
            this.ctxtMenu.Size = new System.Drawing.Size(116, 108);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(115, 26);
            this.cutToolStripMenuItem.Text = "&Cut";
            this.cutToolStripMenuItem.Visible = false;
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(115, 26);
            this.copyToolStripMenuItem.Text = "C&opy";
            this.copyToolStripMenuItem.Visible = false;
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(115, 26);
            this.pasteToolStripMenuItem.Text = "&Paste";
            this.pasteToolStripMenuItem.Visible = false;
            // 
            // deleteToolStripMenuItem1
            // 
            this.deleteToolStripMenuItem1.Image = global::ImagePro.Properties.Resources.Eraser;
            this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            this.deleteToolStripMenuItem1.Size = new System.Drawing.Size(115, 26);
            this.deleteToolStripMenuItem1.Text = "&Delete";
            this.deleteToolStripMenuItem1.Click += new System.EventHandler(this.deleteToolStripMenuItem1_Click);
            // 
            // btnColorCode
            // 
            this.btnColorCode.BackColor = System.Drawing.Color.GreenYellow;
            this.btnColorCode.Location = new System.Drawing.Point(879, 25);
            this.btnColorCode.Name = "btnColorCode";
            this.btnColorCode.Size = new System.Drawing.Size(32, 23);
            this.btnColorCode.TabIndex = 18;
            this.btnColorCode.UseVisualStyleBackColor = false;
            this.btnColorCode.Visible = false;
            // 
            // nudGrid
            // 
            this.nudGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudGrid.Font = new System.Drawing.Font("微軟正黑體", 18F);
            this.nudGrid.Location = new System.Drawing.Point(1064, 3);
            this.nudGrid.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudGrid.Name = "nudGrid";
            this.nudGrid.Size = new System.Drawing.Size(60, 39);
            this.nudGrid.TabIndex = 57;
            this.nudGrid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudGrid.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudGrid.ValueChanged += new System.EventHandler(this.nudGrid_ValueChanged);
            // 
            // btnImg
            // 
            this.btnImg.Font = new System.Drawing.Font("新細明體", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnImg.Location = new System.Drawing.Point(952, 4);
            this.btnImg.Name = "btnImg";
            this.btnImg.Size = new System.Drawing.Size(40, 22);
            this.btnImg.TabIndex = 29;
            this.btnImg.Text = "IMG";
            this.btnImg.UseVisualStyleBackColor = true;
            this.btnImg.Visible = false;
            this.btnImg.Click += new System.EventHandler(this.btnImg_Click);
            // 
            // nudRotate
            // 
            this.nudRotate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudRotate.DecimalPlaces = 1;
            this.nudRotate.Font = new System.Drawing.Font("微軟正黑體", 18F);
            this.nudRotate.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.nudRotate.Location = new System.Drawing.Point(1175, 3);
            this.nudRotate.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nudRotate.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.nudRotate.Name = "nudRotate";
            this.nudRotate.Size = new System.Drawing.Size(60, 39);
            this.nudRotate.TabIndex = 57;
            this.nudRotate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudRotate.ValueChanged += new System.EventHandler(this.nudRotate_ValueChanged);
            // 
            // btnrotate
            // 
            this.btnrotate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnrotate.AutoSize = true;
            this.btnrotate.Font = new System.Drawing.Font("新細明體", 9F);
            this.btnrotate.Location = new System.Drawing.Point(1130, 4);
            this.btnrotate.Name = "btnrotate";
            this.btnrotate.Size = new System.Drawing.Size(39, 39);
            this.btnrotate.TabIndex = 57;
            this.btnrotate.Text = "旋轉";
            this.btnrotate.UseVisualStyleBackColor = true;
            this.btnrotate.Click += new System.EventHandler(this.btnrotate_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(16, 22);
            this.toolStripLabel1.Text = "L:";
            // 
            // tslCurrentLayer
            // 
            this.tslCurrentLayer.AutoSize = false;
            this.tslCurrentLayer.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.tslCurrentLayer.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
            this.tslCurrentLayer.ForeColor = System.Drawing.Color.Red;
            this.tslCurrentLayer.Name = "tslCurrentLayer";
            this.tslCurrentLayer.Size = new System.Drawing.Size(50, 22);
            this.tslCurrentLayer.Text = "(layer)";
            this.tslCurrentLayer.ToolTipText = "Click to change or add";
            this.tslCurrentLayer.Click += new System.EventHandler(this.tslCurrentLayer_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(31, 22);
            this.toolStripLabel2.Text = "Obj:";
            // 
            // tslNumberOfObjects
            // 
            this.tslNumberOfObjects.ForeColor = System.Drawing.Color.Red;
            this.tslNumberOfObjects.Name = "tslNumberOfObjects";
            this.tslNumberOfObjects.Size = new System.Drawing.Size(52, 22);
            this.tslNumberOfObjects.Tag = "";
            this.tslNumberOfObjects.Text = "(obj sel)";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(28, 22);
            this.toolStripLabel3.Text = "Zm:";
            // 
            // tslZoomLevel
            // 
            this.tslZoomLevel.ForeColor = System.Drawing.Color.Red;
            this.tslZoomLevel.Name = "tslZoomLevel";
            this.tslZoomLevel.Size = new System.Drawing.Size(48, 22);
            this.tslZoomLevel.Text = "(zoom)";
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(30, 22);
            this.toolStripLabel4.Text = "Rot:";
            // 
            // tslRotation
            // 
            this.tslRotation.ForeColor = System.Drawing.Color.Red;
            this.tslRotation.Name = "tslRotation";
            this.tslRotation.Size = new System.Drawing.Size(38, 22);
            this.tslRotation.Text = "(deg)";
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.Name = "toolStripLabel5";
            this.toolStripLabel5.Size = new System.Drawing.Size(31, 22);
            this.toolStripLabel5.Text = "Pan:";
            // 
            // tslPanPosition
            // 
            this.tslPanPosition.ForeColor = System.Drawing.Color.Red;
            this.tslPanPosition.Name = "tslPanPosition";
            this.tslPanPosition.Size = new System.Drawing.Size(30, 22);
            this.tslPanPosition.Text = "(x,y)";
            // 
            // toolStripLabel6
            // 
            this.toolStripLabel6.Name = "toolStripLabel6";
            this.toolStripLabel6.Size = new System.Drawing.Size(31, 22);
            this.toolStripLabel6.Text = "CTL:";
            // 
            // tslCursor
            // 
            this.tslCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tslCursor.ForeColor = System.Drawing.Color.Red;
            this.tslCursor.Name = "tslCursor";
            this.tslCursor.Size = new System.Drawing.Size(0, 22);
            // 
            // toolStripLabel7
            // 
            this.toolStripLabel7.Name = "toolStripLabel7";
            this.toolStripLabel7.Size = new System.Drawing.Size(89, 22);
            this.toolStripLabel7.Text = "Active Control:";
            // 
            // tslActiveControl
            // 
            this.tslActiveControl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tslActiveControl.ForeColor = System.Drawing.Color.Red;
            this.tslActiveControl.Name = "tslActiveControl";
            this.tslActiveControl.Size = new System.Drawing.Size(0, 22);
            // 
            // toolStripLabel8
            // 
            this.toolStripLabel8.Name = "toolStripLabel8";
            this.toolStripLabel8.Size = new System.Drawing.Size(17, 22);
            this.toolStripLabel8.Text = "P:";
            // 
            // tslActivePage
            // 
            this.tslActivePage.ForeColor = System.Drawing.Color.Red;
            this.tslActivePage.Name = "tslActivePage";
            this.tslActivePage.Size = new System.Drawing.Size(43, 22);
            this.tslActivePage.Text = "(prev.)";
            // 
            // toolStripLabel9
            // 
            this.toolStripLabel9.Name = "toolStripLabel9";
            this.toolStripLabel9.Size = new System.Drawing.Size(20, 22);
            this.toolStripLabel9.Text = "N:";
            // 
            // tslNextPage
            // 
            this.tslNextPage.ForeColor = System.Drawing.Color.Red;
            this.tslNextPage.Name = "tslNextPage";
            this.tslNextPage.Size = new System.Drawing.Size(39, 22);
            this.tslNextPage.Text = "(next)";
            // 
            // toolStripLabel10
            // 
            this.toolStripLabel10.Name = "toolStripLabel10";
            this.toolStripLabel10.Size = new System.Drawing.Size(37, 22);
            this.toolStripLabel10.Text = "Map:";
            // 
            // tslmap_type
            // 
            this.tslmap_type.ForeColor = System.Drawing.Color.Red;
            this.tslmap_type.Name = "tslmap_type";
            this.tslmap_type.Size = new System.Drawing.Size(71, 22);
            this.tslmap_type.Text = "(map_type)";
            // 
            // toolStripLabel11
            // 
            this.toolStripLabel11.Name = "toolStripLabel11";
            this.toolStripLabel11.Size = new System.Drawing.Size(33, 22);
            this.toolStripLabel11.Text = "Hdl: ";
            // 
            // tslHandle
            // 
            this.tslHandle.ForeColor = System.Drawing.Color.Red;
            this.tslHandle.Name = "tslHandle";
            this.tslHandle.Size = new System.Drawing.Size(80, 22);
            this.tslHandle.Text = "(handle_size)";
            // 
            // tstTextBox1
            // 
            this.tstTextBox1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tstTextBox1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.tstTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tstTextBox1.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F);
            this.tstTextBox1.ForeColor = System.Drawing.Color.Red;
            this.tstTextBox1.Name = "tstTextBox1";
            this.tstTextBox1.Size = new System.Drawing.Size(160, 25);
            // 
            // toolStripStatus
            // 
            this.toolStripStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripStatus.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStripStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tslCurrentLayer,
            this.toolStripLabel2,
            this.tslNumberOfObjects,
            this.toolStripLabel3,
            this.tslZoomLevel,
            this.toolStripLabel4,
            this.tslRotation,
            this.toolStripLabel5,
            this.tslPanPosition,
            this.toolStripLabel6,
            this.tslCursor,
            this.toolStripLabel7,
            this.tslActiveControl,
            this.toolStripLabel8,
            this.tslActivePage,
            this.toolStripLabel9,
            this.tslNextPage,
            this.toolStripLabel10,
            this.tslmap_type,
            this.toolStripLabel11,
            this.tslHandle,
            this.tstTextBox1,
            this.toolStripLabel12,
            this.tslImageSize});
            this.toolStripStatus.Location = new System.Drawing.Point(300, 605);
            this.toolStripStatus.Name = "toolStripStatus";
            this.toolStripStatus.Size = new System.Drawing.Size(1051, 25);
            this.toolStripStatus.TabIndex = 12;
            this.toolStripStatus.Text = "toolStrip2";
            this.toolStripStatus.Visible = false;
            // 
            // toolStripLabel12
            // 
            this.toolStripLabel12.Name = "toolStripLabel12";
            this.toolStripLabel12.Size = new System.Drawing.Size(29, 22);
            this.toolStripLabel12.Text = "Img";
            // 
            // tslImageSize
            // 
            this.tslImageSize.ForeColor = System.Drawing.Color.Red;
            this.tslImageSize.Name = "tslImageSize";
            this.tslImageSize.Size = new System.Drawing.Size(55, 15);
            this.tslImageSize.Text = "size(w,h)";
            // 
            // txtHandlesize
            // 
            this.txtHandlesize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtHandlesize.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtHandlesize.ForeColor = System.Drawing.Color.Red;
            this.txtHandlesize.Location = new System.Drawing.Point(1498, 12);
            this.txtHandlesize.Name = "txtHandlesize";
            this.txtHandlesize.Size = new System.Drawing.Size(31, 23);
            this.txtHandlesize.TabIndex = 14;
            this.txtHandlesize.Visible = false;
            this.txtHandlesize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHandlesize_KeyDown);
            // 
            // btnToolStripHint
            // 
            this.btnToolStripHint.AutoSize = true;
            this.btnToolStripHint.Font = new System.Drawing.Font("微軟正黑體", 17F, System.Drawing.FontStyle.Bold);
            this.btnToolStripHint.ForeColor = System.Drawing.Color.Red;
            this.btnToolStripHint.Location = new System.Drawing.Point(723, 3);
            this.btnToolStripHint.Name = "btnToolStripHint";
            this.btnToolStripHint.Size = new System.Drawing.Size(212, 43);
            this.btnToolStripHint.TabIndex = 57;
            this.btnToolStripHint.UseVisualStyleBackColor = true;
            this.btnToolStripHint.Visible = false;
            this.btnToolStripHint.Click += new System.EventHandler(this.btnToolStripHint_Click);
            // 
            // timer_KEYPRO
            // 
            this.timer_KEYPRO.Enabled = true;
            this.timer_KEYPRO.Interval = 100000;
            this.timer_KEYPRO.Tick += new System.EventHandler(this.timer_KEYPRO_Tick);
            // 
            // pnlImageBody
            // 
            this.pnlImageBody.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))));
            this.pnlImageBody.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlImageBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImageBody.Font = new System.Drawing.Font("Calibri", 9.75F);
            this.pnlImageBody.ForeColor = System.Drawing.Color.Transparent;
            this.pnlImageBody.Location = new System.Drawing.Point(300, 47);
            this.pnlImageBody.Name = "pnlImageBody";
            this.pnlImageBody.Size = new System.Drawing.Size(1051, 583);
            this.pnlImageBody.TabIndex = 3;
            this.pnlImageBody.Visible = false;
            this.pnlImageBody.Click += new System.EventHandler(this.pnlImageBody_Click);
            this.pnlImageBody.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlImageBody_Paint);
            // 
            // txtAD
            // 
            this.txtAD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAD.Font = new System.Drawing.Font("新細明體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.txtAD.ForeColor = System.Drawing.Color.Red;
            this.txtAD.Location = new System.Drawing.Point(1072, 4);
            this.txtAD.Name = "txtAD";
            this.txtAD.Size = new System.Drawing.Size(229, 43);
            this.txtAD.TabIndex = 47;
            this.txtAD.Text = "請點選右方 WelbeNo 圖示進行展延";
            this.txtAD.TextChanged += new System.EventHandler(this.txtAD_TextChanged);
            // 
            // btnDueDayLeft
            // 
            this.btnDueDayLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDueDayLeft.AutoSize = true;
            this.btnDueDayLeft.Font = new System.Drawing.Font("新細明體", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnDueDayLeft.ForeColor = System.Drawing.Color.Red;
            this.btnDueDayLeft.Location = new System.Drawing.Point(896, 3);
            this.btnDueDayLeft.Name = "btnDueDayLeft";
            this.btnDueDayLeft.Size = new System.Drawing.Size(182, 44);
            this.btnDueDayLeft.TabIndex = 45;
            this.btnDueDayLeft.Text = "到期日天數 : ";
            this.btnDueDayLeft.UseVisualStyleBackColor = true;
            this.btnDueDayLeft.Click += new System.EventHandler(this.btnDueDayLeft_Click);
            // 
            // chkGrid
            // 
            this.chkGrid.AutoSize = true;
            this.chkGrid.Location = new System.Drawing.Point(984, 19);
            this.chkGrid.Name = "chkGrid";
            this.chkGrid.Size = new System.Drawing.Size(15, 14);
            this.chkGrid.TabIndex = 41;
            this.chkGrid.UseVisualStyleBackColor = true;
            this.chkGrid.Visible = false;
            // 
            // timer_AD
            // 
            this.timer_AD.Enabled = true;
            this.timer_AD.Tick += new System.EventHandler(this.timer_AD_Tick);
            // 
            // picADbtn1
            // 
            this.picADbtn1.BackColor = System.Drawing.Color.LightYellow;
            this.picADbtn1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picADbtn1.Dock = System.Windows.Forms.DockStyle.Left;
            this.picADbtn1.Image = global::ImagePro.Properties.Resources.hslogo;
            this.picADbtn1.ImageLocation = "";
            this.picADbtn1.Location = new System.Drawing.Point(0, 0);
            this.picADbtn1.Name = "picADbtn1";
            this.picADbtn1.Size = new System.Drawing.Size(111, 100);
            this.picADbtn1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picADbtn1.TabIndex = 49;
            this.picADbtn1.TabStop = false;
            this.picADbtn1.Click += new System.EventHandler(this.picADbtn1_Click);
            // 
            // pnlAD
            // 
            this.pnlAD.AutoScroll = true;
            this.pnlAD.Controls.Add(this.picADbtn10);
            this.pnlAD.Controls.Add(this.picADbtn9);
            this.pnlAD.Controls.Add(this.picADbtn8);
            this.pnlAD.Controls.Add(this.picADbtn7);
            this.pnlAD.Controls.Add(this.picADbtn6);
            this.pnlAD.Controls.Add(this.picADbtn5);
            this.pnlAD.Controls.Add(this.picADbtn4);
            this.pnlAD.Controls.Add(this.picADbtn3);
            this.pnlAD.Controls.Add(this.picADbtn2);
            this.pnlAD.Controls.Add(this.picADbtn1);
            this.pnlAD.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAD.Location = new System.Drawing.Point(0, 630);
            this.pnlAD.Name = "pnlAD";
            this.pnlAD.Size = new System.Drawing.Size(1351, 100);
            this.pnlAD.TabIndex = 51;
            this.pnlAD.Visible = false;
            // 
            // picADbtn10
            // 
            this.picADbtn10.BackColor = System.Drawing.Color.LightYellow;
            this.picADbtn10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picADbtn10.Dock = System.Windows.Forms.DockStyle.Left;
            this.picADbtn10.Image = global::ImagePro.Properties.Resources.hslogo;
            this.picADbtn10.ImageLocation = "";
            this.picADbtn10.Location = new System.Drawing.Point(999, 0);
            this.picADbtn10.Name = "picADbtn10";
            this.picADbtn10.Size = new System.Drawing.Size(111, 100);
            this.picADbtn10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picADbtn10.TabIndex = 58;
            this.picADbtn10.TabStop = false;
            this.picADbtn10.Click += new System.EventHandler(this.picADbtn10_Click);
            // 
            // picADbtn9
            // 
            this.picADbtn9.BackColor = System.Drawing.Color.LightYellow;
            this.picADbtn9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picADbtn9.Dock = System.Windows.Forms.DockStyle.Left;
            this.picADbtn9.Image = global::ImagePro.Properties.Resources.hslogo;
            this.picADbtn9.ImageLocation = "";
            this.picADbtn9.Location = new System.Drawing.Point(888, 0);
            this.picADbtn9.Name = "picADbtn9";
            this.picADbtn9.Size = new System.Drawing.Size(111, 100);
            this.picADbtn9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picADbtn9.TabIndex = 57;
            this.picADbtn9.TabStop = false;
            this.picADbtn9.Click += new System.EventHandler(this.picADbtn9_Click);
            // 
            // picADbtn8
            // 
            this.picADbtn8.BackColor = System.Drawing.Color.LightYellow;
            this.picADbtn8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picADbtn8.Dock = System.Windows.Forms.DockStyle.Left;
            this.picADbtn8.Image = global::ImagePro.Properties.Resources.hslogo;
            this.picADbtn8.ImageLocation = "";
            this.picADbtn8.Location = new System.Drawing.Point(777, 0);
            this.picADbtn8.Name = "picADbtn8";
            this.picADbtn8.Size = new System.Drawing.Size(111, 100);
            this.picADbtn8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picADbtn8.TabIndex = 56;
            this.picADbtn8.TabStop = false;
            this.picADbtn8.Click += new System.EventHandler(this.picADbtn8_Click);
            // 
            // picADbtn7
            // 
            this.picADbtn7.BackColor = System.Drawing.Color.LightYellow;
            this.picADbtn7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picADbtn7.Dock = System.Windows.Forms.DockStyle.Left;
            this.picADbtn7.Image = global::ImagePro.Properties.Resources.hslogo;
            this.picADbtn7.ImageLocation = "";
            this.picADbtn7.Location = new System.Drawing.Point(666, 0);
            this.picADbtn7.Name = "picADbtn7";
            this.picADbtn7.Size = new System.Drawing.Size(111, 100);
            this.picADbtn7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picADbtn7.TabIndex = 55;
            this.picADbtn7.TabStop = false;
            this.picADbtn7.Click += new System.EventHandler(this.picADbtn7_Click);
            // 
            // picADbtn6
            // 
            this.picADbtn6.BackColor = System.Drawing.Color.LightYellow;
            this.picADbtn6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picADbtn6.Dock = System.Windows.Forms.DockStyle.Left;
            this.picADbtn6.Image = global::ImagePro.Properties.Resources.hslogo;
            this.picADbtn6.ImageLocation = "";
            this.picADbtn6.Location = new System.Drawing.Point(555, 0);
            this.picADbtn6.Name = "picADbtn6";
            this.picADbtn6.Size = new System.Drawing.Size(111, 100);
            this.picADbtn6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picADbtn6.TabIndex = 54;
            this.picADbtn6.TabStop = false;
            this.picADbtn6.Click += new System.EventHandler(this.picADbtn6_Click);
            // 
            // picADbtn5
            // 
            this.picADbtn5.BackColor = System.Drawing.Color.LightYellow;
            this.picADbtn5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picADbtn5.Dock = System.Windows.Forms.DockStyle.Left;
            this.picADbtn5.Image = global::ImagePro.Properties.Resources.hslogo;
            this.picADbtn5.ImageLocation = "";
            this.picADbtn5.Location = new System.Drawing.Point(444, 0);
            this.picADbtn5.Name = "picADbtn5";
            this.picADbtn5.Size = new System.Drawing.Size(111, 100);
            this.picADbtn5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picADbtn5.TabIndex = 53;
            this.picADbtn5.TabStop = false;
            this.picADbtn5.Click += new System.EventHandler(this.picADbtn5_Click);
            // 
            // picADbtn4
            // 
            this.picADbtn4.BackColor = System.Drawing.Color.LightYellow;
            this.picADbtn4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picADbtn4.Dock = System.Windows.Forms.DockStyle.Left;
            this.picADbtn4.Image = global::ImagePro.Properties.Resources.hslogo;
            this.picADbtn4.ImageLocation = "";
            this.picADbtn4.Location = new System.Drawing.Point(333, 0);
            this.picADbtn4.Name = "picADbtn4";
            this.picADbtn4.Size = new System.Drawing.Size(111, 100);
            this.picADbtn4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picADbtn4.TabIndex = 52;
            this.picADbtn4.TabStop = false;
            this.picADbtn4.Click += new System.EventHandler(this.picADbtn4_Click);
            // 
            // picADbtn3
            // 
            this.picADbtn3.BackColor = System.Drawing.Color.LightYellow;
            this.picADbtn3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picADbtn3.Dock = System.Windows.Forms.DockStyle.Left;
            this.picADbtn3.Image = global::ImagePro.Properties.Resources.hslogo;
            this.picADbtn3.ImageLocation = "";
            this.picADbtn3.Location = new System.Drawing.Point(222, 0);
            this.picADbtn3.Name = "picADbtn3";
            this.picADbtn3.Size = new System.Drawing.Size(111, 100);
            this.picADbtn3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picADbtn3.TabIndex = 51;
            this.picADbtn3.TabStop = false;
            this.picADbtn3.Click += new System.EventHandler(this.picADbtn3_Click);
            // 
            // picADbtn2
            // 
            this.picADbtn2.BackColor = System.Drawing.Color.LightYellow;
            this.picADbtn2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picADbtn2.Dock = System.Windows.Forms.DockStyle.Left;
            this.picADbtn2.Image = global::ImagePro.Properties.Resources.hslogo;
            this.picADbtn2.ImageLocation = "";
            this.picADbtn2.Location = new System.Drawing.Point(111, 0);
            this.picADbtn2.Name = "picADbtn2";
            this.picADbtn2.Size = new System.Drawing.Size(111, 100);
            this.picADbtn2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picADbtn2.TabIndex = 50;
            this.picADbtn2.TabStop = false;
            this.picADbtn2.Click += new System.EventHandler(this.picADbtn2_Click);
            // 
            // txtCount
            // 
            this.txtCount.BackColor = System.Drawing.SystemColors.Control;
            this.txtCount.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.txtCount.ForeColor = System.Drawing.Color.Blue;
            this.txtCount.Location = new System.Drawing.Point(952, 25);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new System.Drawing.Size(40, 22);
            this.txtCount.TabIndex = 47;
            this.txtCount.Text = "0";
            this.txtCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtREMAIN
            // 
            this.txtREMAIN.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtREMAIN.Enabled = false;
            this.txtREMAIN.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.txtREMAIN.ForeColor = System.Drawing.Color.Blue;
            this.txtREMAIN.Location = new System.Drawing.Point(994, 25);
            this.txtREMAIN.Name = "txtREMAIN";
            this.txtREMAIN.Size = new System.Drawing.Size(40, 22);
            this.txtREMAIN.TabIndex = 53;
            this.txtREMAIN.Text = "0";
            this.txtREMAIN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnPrePaidOnLine
            // 
            this.btnPrePaidOnLine.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnPrePaidOnLine.ForeColor = System.Drawing.Color.Red;
            this.btnPrePaidOnLine.Location = new System.Drawing.Point(994, 4);
            this.btnPrePaidOnLine.Name = "btnPrePaidOnLine";
            this.btnPrePaidOnLine.Size = new System.Drawing.Size(40, 22);
            this.btnPrePaidOnLine.TabIndex = 45;
            this.btnPrePaidOnLine.Text = "點數";
            this.btnPrePaidOnLine.UseVisualStyleBackColor = true;
            this.btnPrePaidOnLine.Click += new System.EventHandler(this.muPrePaidOnLine_Click);
            // 
            // txtPPTSCALE
            // 
            this.txtPPTSCALE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPPTSCALE.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtPPTSCALE.ForeColor = System.Drawing.Color.Red;
            this.txtPPTSCALE.Location = new System.Drawing.Point(912, 4);
            this.txtPPTSCALE.Name = "txtPPTSCALE";
            this.txtPPTSCALE.Size = new System.Drawing.Size(39, 23);
            this.txtPPTSCALE.TabIndex = 14;
            this.txtPPTSCALE.Visible = false;
            this.txtPPTSCALE.TextChanged += new System.EventHandler(this.txtPPTSCALE_TextChanged);
            // 
            // cmbPPTTYPE
            // 
            this.cmbPPTTYPE.FormattingEnabled = true;
            this.cmbPPTTYPE.Items.AddRange(new object[] {
            "",
            "1",
            "2",
            "3"});
            this.cmbPPTTYPE.Location = new System.Drawing.Point(879, 5);
            this.cmbPPTTYPE.Name = "cmbPPTTYPE";
            this.cmbPPTTYPE.Size = new System.Drawing.Size(32, 20);
            this.cmbPPTTYPE.TabIndex = 55;
            this.cmbPPTTYPE.Visible = false;
            this.cmbPPTTYPE.SelectedIndexChanged += new System.EventHandler(this.cmbPPTTYPE_SelectedIndexChanged);
            this.cmbPPTTYPE.TextChanged += new System.EventHandler(this.cmbPPTTYPE_TextChanged);
            // 
            // txtPPT_Count
            // 
            this.txtPPT_Count.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPPT_Count.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPPT_Count.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtPPT_Count.ForeColor = System.Drawing.Color.Red;
            this.txtPPT_Count.Location = new System.Drawing.Point(912, 24);
            this.txtPPT_Count.Name = "txtPPT_Count";
            this.txtPPT_Count.Size = new System.Drawing.Size(39, 23);
            this.txtPPT_Count.TabIndex = 14;
            this.txtPPT_Count.Visible = false;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button1.Location = new System.Drawing.Point(1019, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(39, 39);
            this.button1.TabIndex = 57;
            this.button1.Text = "格線";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // txtColorCode
            // 
            this.txtColorCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtColorCode.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtColorCode.Location = new System.Drawing.Point(903, 24);
            this.txtColorCode.Name = "txtColorCode";
            this.txtColorCode.Size = new System.Drawing.Size(175, 23);
            this.txtColorCode.TabIndex = 14;
            this.txtColorCode.Visible = false;
            this.txtColorCode.TextChanged += new System.EventHandler(this.txtColorCode_TextChanged);
            // 
            // nudRotateO
            // 
            this.nudRotateO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudRotateO.DecimalPlaces = 1;
            this.nudRotateO.Font = new System.Drawing.Font("微軟正黑體", 18F);
            this.nudRotateO.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.nudRotateO.Location = new System.Drawing.Point(1241, 3);
            this.nudRotateO.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.nudRotateO.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.nudRotateO.Name = "nudRotateO";
            this.nudRotateO.Size = new System.Drawing.Size(60, 39);
            this.nudRotateO.TabIndex = 59;
            this.nudRotateO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudRotateO.Visible = false;
            this.nudRotateO.ValueChanged += new System.EventHandler(this.nudRotateO_ValueChanged);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.BackgroundImage = global::ImagePro.Properties.Resources.mf_logo1;
            this.ClientSize = new System.Drawing.Size(1351, 730);
            this.Controls.Add(this.txtAD);
            this.Controls.Add(this.btnDueDayLeft);
            this.Controls.Add(this.btnToolStripHint);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.chkGrid);
            this.Controls.Add(this.btnrotate);
            this.Controls.Add(this.nudRotate);
            this.Controls.Add(this.nudGrid);
            this.Controls.Add(this.cmbPPTTYPE);
            this.Controls.Add(this.txtREMAIN);
            this.Controls.Add(this.nudRotateO);
            this.Controls.Add(this.txtCount);
            this.Controls.Add(this.piccompany);
            this.Controls.Add(this.pnlImageBody);
            this.Controls.Add(this.btnPrePaidOnLine);
            this.Controls.Add(this.btnImg);
            this.Controls.Add(this.btnColorCode);
            this.Controls.Add(this.txtPPTSCALE);
            this.Controls.Add(this.txtPPT_Count);
            this.Controls.Add(this.txtHandlesize);
            this.Controls.Add(this.toolStripStatus);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.pnlInformation);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.pnlAD);
            this.Controls.Add(this.txtColorCode);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "WelbeNo ";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.piccompany)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ctxtMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRotate)).EndInit();
            this.toolStripStatus.ResumeLayout(false);
            this.toolStripStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn1)).EndInit();
            this.pnlAD.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picADbtn2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRotateO)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
