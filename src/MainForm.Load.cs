/*
 * Opens image and drawing files into the active pane, switches drawing tools across the split
 * panes, and runs the form's startup sequence. Startup reads SystemSettings flags to choose which
 * menus and buttons show, applies the prepaid and due-date checks, creates the link and pan
 * timers, then initialises panels, draw areas and controls before wiring the idle-time state
 * update. The open handler and the tool handlers share active_form_no, next_form_no, map_type and
 * Drawarea_List. active_form_no is one-based while Drawarea_List is zero-based, hence the repeated
 * "- 1". The bottom advert panel and the toolbar icon size are also set up from settings during
 * load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Net.Http;
using System.Linq;
using Microsoft.Win32;
using DocToolkit;

using R4SmartClass;

using MySql.Data.MySqlClient;
using System.Windows.Media;
using System.Security.AccessControl;
using Dicom.Imaging;
using Dicom;
using Newtonsoft.Json;
using System.Management;

namespace ImagePro
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shows the open dialog for the active pane and dispatches on the extension. A .dcm is
        /// converted to a sibling .jpg and shown. A .pro loads the matching .jpg plus the saved
        /// drawing. A .dtl is opened through docManager. Any other file goes into the next pane in
        /// rotation. Before the dialog appears, the active area is unhidden, made current and taken
        /// out of pan mode.
        /// </summary>
        private void F3_Open_Click()
        {
            Drawarea_List[active_form_no - 1].HideDraw = false;
            GlobalVar.currentDrawArea = Drawarea_List[active_form_no - 1];

            Set_PanMode(false);
                               
            try
            {
                // The first filter entry is selected when the dialog opens, so .pro, .dtl, .dcm
                // and JPEG files show by default. The extension tests below compare upper-cased
                // extensions, so letter case in the chosen name does not matter.
                using (OpenFileDialog opnDlg = new OpenFileDialog())
                {
                    opnDlg.Filter = "ImagePro file(*.pro;*.dtl;*.dcm;*.jpg;*.jpeg)|*.pro;*.dtl;*.dcm;*.jpg;*.jpeg|"
                        + "Image Files(*.PNG;*.BMP;*.JPG;*.JPEG;*.GIF;*DCM)|*.PNG;*.BMP;*.JPG;*.JPEG;*.GIF;*.DCM|"
                        + "All files (*.*)|*.*";

                    opnDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

                    if (opnDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        //if DCM
                        if (Path.GetExtension(opnDlg.FileName).ToUpper() == ".DCM")
                        {
                            // JPGFILE is the same name with ".jpg", the path kept in its own
                            // case: "C:\Scans\a.dcm" gives "C:\Scans\a.jpg".
                            var DCMFILE = opnDlg.FileName;
                            // A failure during conversion or loading is only logged through
                            // Program.TRACKEX under this method's name, so the user sees no
                            // message for it and the outer catch is not reached.
                            try
                            {
                                var JPGFILE = Path.ChangeExtension(DCMFILE, ".jpg");

                                // The converter is given the .dcm's own folder as output, and
                                // success is judged only by whether the expected .jpg exists
                                // afterwards.
                                GlobalVar.DICOMtoJPG_with_path(DCMFILE, Path.GetDirectoryName(DCMFILE));                                
                                
                                if (File.Exists(JPGFILE))
                                {
                                    read_image(active_form_no - 1, JPGFILE);
                                    // docManager is pointed at the .jpg rather than the .dcm, so
                                    // later document operations refer to the converted image.
                                    docManager.SetFileName(JPGFILE);
                                }
                                else
                                {
                                    FlexibleMessageBox.Show(GlobalVar.get_msg("無法找到檔案") + ": " + DCMFILE + "，" + GlobalVar.get_msg("無法執行"));
                                }
                            }
                            catch (Exception ex)
                            {
                                Program.TRACKEX(ex, "F3_Open_Click");
                            }
                        }
                        //if PRO
                        else
                          if (Path.GetExtension(opnDlg.FileName).ToUpper() == ".PRO")
                        {
                            // The extension is swapped on the path in its own case.
                            // "C:\Data\pro\A.pro" becomes "C:\Data\pro\A.jpg", and the next line
                            // makes it "C:\Data\A.jpg".
                            var openFileName = Path.ChangeExtension(opnDlg.FileName, ".jpg");
                            // if both jpg and pro are in PRO folder , delete the "PRO"
                            openFileName = System.Text.RegularExpressions.Regex.Replace(openFileName, @"[\\/]PRO(?=[\\/])", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                            // The saved drawing is loaded only when the background image exists at
                            // the derived path. Otherwise neither the image nor the .pro is read,
                            // and only the message is shown.
                            if (File.Exists(openFileName))
                            {
                                read_image(active_form_no - 1, openFileName);
                                // Imagefile records the background image path while docManager
                                // keeps the .pro path, so the pane holds both its background and
                                // its document.
                                Drawarea_List[active_form_no - 1].Imagefile = openFileName;
                                docManager.SetFileName(opnDlg.FileName);

                                // The pane is hidden while LoadDrawArea rebuilds its objects from
                                // the .pro file and is shown again afterwards.
                                Drawarea_List[active_form_no - 1].Hide();
                                Drawarea_List[active_form_no - 1].LoadDrawArea(opnDlg.FileName);
                                Drawarea_List[active_form_no - 1].Show();
                            }
                            else
                            {
                                FlexibleMessageBox.Show(GlobalVar.get_msg("無法找到檔案") + ": " + openFileName + "，" + GlobalVar.get_msg("無法執行"));

                            }
                        }
                        else
                          if (Path.GetExtension(opnDlg.FileName).ToUpper() == ".DTL")
                        {
                            // read dtl file                            

                            var openFileName = System.Text.RegularExpressions.Regex.Replace(Path.ChangeExtension(opnDlg.FileName, ".jpg"), @"[\\/]PRO(?=[\\/])", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase); //read from original , just same as PRO
                            // The .jpg path is derived exactly as for .pro and stored before
                            // docManager.OpenDocument runs. Unlike the .pro branch, the image's
                            // existence is not checked first.
                            Drawarea_List[active_form_no - 1].Hide();
                            Drawarea_List[active_form_no - 1].Imagefile = openFileName;
                            docManager.OpenDocument(opnDlg.FileName);
                            // currentDrawArea is set again after the document opens, so
                            // fit_drawarea and later commands act on this pane.
                            GlobalVar.currentDrawArea = Drawarea_List[active_form_no - 1];
                            fit_drawarea(Drawarea_List[active_form_no - 1]);
                            Drawarea_List[active_form_no - 1].Show();

                            // After loading, SelectObjectName finds the object named
                            // "ImagePro.DrawImage" on the active layer, and its Comment is copied
                            // to the pane. This makes the pane's comment match the image object
                            // stored in the file.
                            int layer_index = Drawarea_List[active_form_no - 1].TheLayers.ActiveLayerIndex;
                            int index = Drawarea_List[active_form_no - 1].TheLayers[layer_index].Graphics.SelectObjectName("ImagePro.DrawImage");
                            Drawarea_List[active_form_no - 1].Comment = ((DrawImage)Drawarea_List[active_form_no - 1].TheLayers[layer_index].Graphics[index]).Comment;

                        }
                        else
                        {
                            // Other files go into the next pane in rotation rather than the active
                            // one: next_form_no becomes active and then advances, wrapping to 1
                            // past the pane count. With map_type 4 and next_form_no 4, the image
                            // goes to pane 4 and next_form_no wraps to 1. Math.Abs allows map_type
                            // to be negative.
                            active_form_no = next_form_no;
                            next_form_no = next_form_no + 1;
                            if (next_form_no > Math.Abs(map_type))
                            {
                                next_form_no = 1;
                            }

                            read_image(active_form_no - 1, opnDlg.FileName);

                            active_page_show();
                            docManager.SetFileName(opnDlg.FileName);

                        }
                    }
                    opnDlg.Dispose();
                }
                // Runs whether the dialog was accepted or cancelled, because it sits after the
                // dialog block inside the try.
                GC.Collect();//20190826 - read image will cause the memory leak
            }
            catch (Exception err)
            {
                // Errors from any branch other than .dcm end here and are shown to the user with
                // the full exception text.
                FlexibleMessageBox.Show("MainForm.cs - tsbOpenfile_Click, Exception: " + err.ToString());
            }

            // Reached after success, cancel and a caught error alike.
            CommandPointer();//20190226 , after open the image , don't hide DrawArea !!!
        }
        private void toolStripButtonAbout_Click(object sender, System.EventArgs e)
        {
            // Memory use is logged before the about box is shown.
            MemoryUsage(); //this line can check the memory usage
            CommandAbout();
        }
        private void toolStripButtonUndo_Click(object sender, System.EventArgs e)
        {
            CommandUndo();
        }

        private void toolStripButtonRedo_Click(object sender, System.EventArgs e)
        {
            CommandRedo();
        }

        private void tsbPolyLine_Click(object sender, System.EventArgs e)
        {
            // Pan mode is switched off first. Then each of the first |map_type| panes is refreshed
            // and given the polyline tool with filling off. Panes beyond that count keep their
            // previous tool.
            Set_PanMode(false);
            for (int k = 0; k < Math.Abs(map_type); k++)
            {
                Drawarea_List[k].Refresh();
                Drawarea_List[k].ActiveTool = DrawArea.DrawToolType.PolyLine;
                Drawarea_List[k].DrawFilled = false;
            }
        }

        private void tsbConnector_Click(object sender, System.EventArgs e)
        {
            // Same steps as the polyline handler, but the connector tool is selected for each of
            // the first |map_type| panes.
            Set_PanMode(false);
            for (int k = 0; k < Math.Abs(map_type); k++)
            {
                Drawarea_List[k].Refresh();
                Drawarea_List[k].ActiveTool = DrawArea.DrawToolType.Connector;
                Drawarea_List[k].DrawFilled = false;
            }
        }

        /// <summary>
        /// Walks the control tree lazily with an explicit stack instead of recursion, yielding each
        /// control before its children. Children are pushed in collection order and so popped in
        /// reverse: a root with children A and B yields root, B, B's subtree, then A. The root
        /// itself is included, and nothing is walked until the result is enumerated.
        /// </summary>
        public static IEnumerable<Control> GetAllControls1(Control root)
        {
            var stack = new Stack<Control>();
            stack.Push(root);
            while (stack.Any())
            {
                var thisControl = stack.Pop();
                foreach (Control control in thisControl.Controls)
                    stack.Push(control);
                yield return thisControl;
            }
        }
        /// <summary>
        /// Recursively collects every descendant of the given control, excluding the control
        /// itself. Each child's own descendants are added before the child, so a child holding one
        /// grandchild contributes grandchild, then child. The list is built eagerly and returned in
        /// full.
        /// </summary>
        public static List<System.Windows.Forms.Control> GetControls(Control form)
        {
            List<System.Windows.Forms.Control> controlList = new List<System.Windows.Forms.Control>();

            foreach (System.Windows.Forms.Control childControl in form.Controls)
            {
                //Recursive call for each child  
                controlList.AddRange(GetControls(childControl));
                controlList.Add(childControl);
            }
            return controlList;
        }
        /// <summary>
        /// return how many ToolStrip button are visible, included ToolStripDropDowmButton
        /// </summary>
        /// <returns></returns>
        int GetToolStripCount()
        {
            // Counts only visible items that are plain buttons or drop-down buttons. Separators,
            // labels and other item types are ignored, as are hidden buttons.
            int toolstripcount = 0;
            foreach (var item in toolStrip1.Items)
            {
                if (((ToolStripItem)item).Visible)
                {
                    if (item is System.Windows.Forms.ToolStripButton || item is System.Windows.Forms.ToolStripDropDownButton)
                    {
                        toolstripcount++;
                    }
                }
            }
            return toolstripcount;
        }
        /// <summary>
        /// toolstrip button size
        /// </summary>
        /// <param name="icon_width"></param>
        /// <param name="icon_height"></param>
        void ToolStripSize_Chnage(int icon_width, int icon_height)
        {
            // ImageScalingSize sets the size that item images on the strip are scaled to, with
            // width and height given separately.
            toolStrip1.AutoSize = false; //toolstrip resize keeps the first line Height (e.g. 48px)
            toolStrip1.ImageScalingSize = new Size(icon_width, icon_height);
            toolStrip1.AutoSize = true;
            Console.WriteLine("ToolStripSize_Chnage - ToolStripSize icon_width = " + icon_width + ", icon_height = " + icon_height);
        }
        /// <summary>
        /// Square-icon shorthand: ToolStripSize_Chnage(32) sets 32 by 32.
        /// </summary>
        void ToolStripSize_Chnage(int icon_size)
        {
            ToolStripSize_Chnage(icon_size, icon_size);
        }
        void ToolStripUpdate()
        {
            // In auto mode the button count is computed once and cached in ToolStripCount. A zero
            // result means no visible buttons and ends the call. For example, a width of 1200 with
            // 15 buttons gives 1200 / 20 = 60 in the logged size.
            if (SystemSettings.SystemParameters.ImageProToolStripSizeAUTO == "Y")
            {
                if (ToolStripCount == 0) { ToolStripCount = GetToolStripCount(); }

                if (ToolStripCount == 0) { return; }

                Console.WriteLine("ToolStripUpdate - ToolStripSize_Chnage(" + pnlImageBody.Width / (ToolStripCount + 5) + "), pnlImageBody.Width = " + pnlImageBody.Width + ", pnlImageBody.Height = " + pnlImageBody.Height + ", ToolStripCount = " + ToolStripCount);
            }
            else
            {
                // In fixed mode the size setting must be an integer string. int.Parse throws a
                // FormatException for anything else, and that exception is not caught here.
                ToolStripSize_Chnage(int.Parse(SystemSettings.SystemParameters.ImageProToolStripSize));
            }
        }
        public void tabP5_refresh()
        {

        }
        /// <summary>
        /// Runs the startup sequence once when the form loads. VERSION_CHECK runs first, but later
        /// lines can still re-show some of the items it hid. The licence checks may exit the
        /// process before any panes are set up. Drawarea_List must already hold entries here, since
        /// index 0 is used well before Initial_DrawArea runs.
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            // Shows a zero count against the configured burst total, for example "0 / 10" for a
            // setting of 10.
            txtPPT_Count.Text = "0 / " + SystemSettings.SystemParameters.PPT_BURST_COUNT;

            Program.TRACKS(this.Name +"_Load START at " + DateTime.Now.ToString(), "MainForm_Load");

            VERSION_CHECK();

            GlobalVar.currentDrawArea = Drawarea_List[0];

            //透過ToolTip提升資訊讀取的便利性
            // 初始化ToolTip  
            var toolTip = new ToolTip
            {
                InitialDelay = 1,
                ShowAlways = true
            };  // 替元件加上ToolTip  
            // Hovering over the company picture shows the configured database type, server and
            // database name on separate lines. An InitialDelay of 1 makes the tip appear almost at
            // once.
            toolTip.SetToolTip(
                piccompany, "DATABASETYPE =" + SystemSettings.SystemParameters.DATABASETYPE + "\nSERVER = " + SystemSettings.SystemParameters.SERVER + "\nDATABASE = " + SystemSettings.SystemParameters.DATABASE);

            // Both timers tick every 500 ms but are not started here. Each handler is detached
            // before it is attached, so each timer ends up with one subscription.
            Link_Timer = new System.Windows.Forms.Timer();
            Link_Timer.Interval = 500;//500ms        
            Link_Timer.Tick -= new EventHandler(Link_timer_TickTock);
            Link_Timer.Tick += new EventHandler(Link_timer_TickTock);
            PAN_Timer = new System.Windows.Forms.Timer();
            PAN_Timer.Interval = 500;//500ms
            PAN_Timer.Tick -= new EventHandler(PAN_Timer_TickTock);
            PAN_Timer.Tick += new EventHandler(PAN_Timer_TickTock);
            this.WindowState = FormWindowState.Maximized;
          
            // Prepaid mode shows the remaining-count and online top-up controls; any other value
            // hides them.
            if (SystemSettings.SystemParameters.ImageProPREPAIDON == "Y")
            {
                txtREMAIN.Visible = true;
                txtCount.Visible = true;
                btnPrePaidOnLine.Visible = true;
            }
            else
            {
                txtREMAIN.Visible = false;
                txtCount.Visible = false;
                btnPrePaidOnLine.Visible = false;
            }

            cmbPPTTYPE.Text = SystemSettings.SystemParameters.PPT_TYPE;
            txtPPTSCALE.Text = SystemSettings.SystemParameters.PPT_SCALE;
            // These controls are only ever shown here; when ImageProIMG is not "Y", their
            // visibility is left unchanged.
            if (SystemSettings.SystemParameters.ImageProIMG == "Y")
            {
                btnImg.Visible = true;
                txtPPTSCALE.Visible = true;
                cmbPPTTYPE.Visible = true;
            }


            if (SystemSettings.SystemParameters.ToolStripStatus == "Y")
            {
                toolStripStatus.Visible = true;
            }
            else
            {
                toolStripStatus.Visible = false;
            }
            // The flags form one else-if chain. Debug mode shows the widest menu set and engineer
            // mode a smaller one. Only when neither is set are the prepaid-exhausted, expired and
            // near-expiry checks applied, so debug and engineer runs skip those checks entirely.
            if (SystemSettings.SystemParameters.ImageProDEBUG == "Y")
            {
                // always show in debug mode
                muDatabaseRestore.Visible = true;
                muMovePhotoandDB.Visible = true;
                muFixFilePath.Visible = true;
                muLanguageSetting.Visible = true;
                muToolStripStatus.Visible = true;

                muDatabaseMaintainance.Visible = true;
                muUpdateIndexPath.Visible = true;
                muDatabaseMaintainance.Visible = true;
                muInitParameter.Visible = true;
                muKeyProRest.Visible = true;
                muPasswordRest.Visible = true;
                muKeyDueDay.Visible = true;
                muParameter.Visible = true;

                muCurrentParameters.Visible = true;
                muDBDateTransfer.Visible = true;
                muParameterExport.Visible = true;
                muParameterImport.Visible = true;
                muCustomerExport.Visible = true;
                muCustomerImport.Visible = true;
                muBatchAllImport.Visible = true;
                muDatabaseTableExport.Visible = true;
                muDatabaseTableImport.Visible = true;
                muDBDatabaseTableExport.Visible = true;
                muDBDatabaseTableImport.Visible = true;
                muImageTransfer.Visible = true;
                muBulidDate.Visible = true;
                muReadDBFFile.Visible = true;
                muReadDBFile.Visible = true;
                muMonthTransfer.Visible = true;
                muImageProUpdate.Visible = true;

                muSQLite_MSSQL.Visible = true;
                muDrPhoto2MSSQL.Visible = true;
                muAutoCreatePath.Visible = true;
                muStaticExport.Visible = true;
                muAccountExport.Visible = true;

                muClearDatabase.Visible = true;
               
                btnImg.Visible = true;
                txtPPTSCALE.Visible = true;
                cmbPPTTYPE.Visible = true;
                muDicomImport.Visible = true;
                muDBPassword.Visible = true;
                muCreateMklink.Visible = true;
                muCreateFIRSTDATE.Visible = true;
                muPrePaidOnLine.Visible = true;
            }
            else if (SystemSettings.SystemParameters.ImageProENGINEER == "Y")
            {

                muDatabaseRestore.Visible = true;

                muKeyProRest.Visible = true;
                muPasswordRest.Visible = true;
                muKeyDueDay.Visible = true;
                muParameter.Visible = true;

                muDBDateTransfer.Visible = true;
                muParameterExport.Visible = true;
                muParameterImport.Visible = true;
                muCustomerExport.Visible = true;
                muCustomerImport.Visible = true;
                muBatchAllImport.Visible = true;
                muDatabaseTableExport.Visible = true;
                muDatabaseTableImport.Visible = true;
                muMonthTransfer.Visible = true;
                muImageProUpdate.Visible = true;

                muSQLite_MSSQL.Visible = true;
                muAutoCreatePath.Visible = true;
                muStaticExport.Visible = true;
                muAccountExport.Visible = true;

                muCreateMklink.Visible = true;

                muPrePaidOnLine.Visible = true;

            }
            else if (GlobalVar.is_ImageProPrePaid_ZERO())
            {
                // After the message, the whole process exits when the prepaid balance is used up;
                // no later setup runs.
                FlexibleMessageBox.Show(GlobalVar.get_msg("點數已經用完，請洽詢廠商") + "!\n");
                Environment.Exit(Environment.ExitCode);
            }
            else if (GlobalVar.is_dueday())
            {
                // The process exits the same way when the usage period has ended.
                FlexibleMessageBox.Show(GlobalVar.get_msg("使用期限已到了，歡迎洽詢廠商，謝謝!"));
                Environment.Exit(Environment.ExitCode);
            }
            else if (GlobalVar.is_dueday_10daysbefore())  //if due day is within 10 days, show
            {
                // Near the due date, a notice is shown and then CompanyForm. If that dialog
                // returns OK, the load handler stops here, and the setup after this chain is not
                // run for that start.
                var show_due_day = FlexibleMessageBox.Show(GlobalVar.get_msg("使用期限快到了，歡迎洽詢廠商，謝謝!"));
                using (CompanyForm F2 = new CompanyForm())
                {
                    if (F2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                }
            }


            // These checks can show the parameter menu even after VERSION_CHECK hid it for SIM.
            // The login-form test does not look at the version, while the admin test excludes SIM.
            if (SystemSettings.SystemParameters.EnableLoginForm == "N")
            {
                muParameter.Visible = true;
            }

            //if CurrentEmployee = admin , show Param
            if (GlobalVar.CurrentEmployee == "admin" && SystemSettings.SystemParameters.ImageProVERSION != "SIM")
            {
                muParameter.Visible = true;
            }

            // The title gains the assembly version and the BuildDate resource, with a fixed suffix
            // added in prepaid mode.
            this.Text = this.Text + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + " " + Properties.Resources.BuildDate; //default release
            if (SystemSettings.SystemParameters.ImageProPREPAIDON == "Y")
            {
                this.Text = this.Text + "(體驗版)";
            }

            //=============Version info===================
            Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            // The build timestamp is derived as the base date plus Build days plus Revision times
            // two seconds, the scheme used by auto-incremented assembly versions. Build 100 with
            // Revision 1800 gives 100 days after the base date at 01:00:00. The result is only
            // written to the console.
            DateTime d1 = new DateTime(2000, 1, 1);
            DateTime d = d1.AddDays((int)v.Build).AddSeconds((int)v.Revision * 2);

            Console.WriteLine(d.ToString("yyyy/MM/dd HH:mm:ss"));

            // The profile button is hidden unless PROFILEOUT is "Y".
            if (SystemSettings.PhotoManagements.PROFILEOUT != "Y")
            {
                tsbProfile.Visible = false;
            }

            Control.CheckForIllegalCrossThreadCalls = false;
            txtColorCode.Hide();
            btnColorCode.Hide();
            //===============================================================
            GlobalVar.current_morphvalue = (float)(_morphvalue = 1);

            this.KeyPreview = true;

            WindowState = FormWindowState.Normal;
            Initial_Panel_List();
            Initial_DrawArea();
            Initial_Controls();
            InitializeHelperObjects();

            // Exactly nine panes are initialised whatever map_type is, so Drawarea_List needs at
            // least nine entries. Each pane gets this form and the shared docManager.
            for (int n = 0; n < 9; n++)
            {
                Drawarea_List[n].Initialize(this, docManager);
            }
            // SetStateOfControls runs every time the application's message loop goes idle, so it
            // is called repeatedly for as long as the application runs.
            Application.Idle += (a, b) => SetStateOfControls();
            System.Windows.Forms.ToolTip MyToolTip = new System.Windows.Forms.ToolTip();
            MyToolTip.AutoPopDelay = 2000;
            MyToolTip.InitialDelay = 0;
            MyToolTip.ReshowDelay = 0;
            MyToolTip.UseAnimation = false;
            MyToolTip.UseFading = false;
            MyToolTip.ShowAlways = false;
            MyToolTip.BackColor = System.Drawing.Color.Yellow;
            MyToolTip.ForeColor = System.Drawing.Color.Red;

            // This overrides the visibility set by the debug and engineer branches above, so the
            // DatabaseRestore setting alone decides it.
            muDatabaseRestore.Visible = SystemSettings.SystemParameters.DatabaseRestore == "Y" ? true : false;

            //AD info
            AD_CheckState();

            //count the image used
            SQLDataAccess sqlDataAccess = GlobalVar.sqlDataAccess;
            // Sums today's usage log by passing today's date, formatted yyyy/MM/dd, as both start
            // and end. The result is kept as a string in GlobalVar.TXTCOUNT and shown in txtCount.
            GlobalVar.TXTCOUNT = sqlDataAccess.QueryZIPLOG_COUNT_SUM(DateTime.Now.ToString("yyyy/MM/dd"), DateTime.Now.ToString("yyyy/MM/dd")).ToString();
            txtCount.Text = GlobalVar.TXTCOUNT;

            // resize toolstrip button to fit width
            ToolStripUpdate();

            //聽筒圖
            DoMouseClick();

            // Engineer mode also shows the main menu strip, after the rest of setup is done.
            if (SystemSettings.SystemParameters.ImageProENGINEER == "Y")
            {
                this.menuStrip1.Visible = true;
            }
        }
        /// <summary>
        /// VERSION 3: BIRADS , VERSION 1 : MESH , VERSION 2 : 中測 , VERSION SIM : 模擬練習
        /// </summary>
        private void VERSION_CHECK()
        {
            //=================20220722 , using VERSION as Customer
            if (SystemSettings.SystemParameters.ImageProCUSTOM == "Y") //20220907 , enable Custom and partially disable
            {
                // The custom flag is checked independently of debug and engineer modes. It hides
                // the file, about and undo/redo buttons and these tool buttons in every mode.
                this.tsbImagePro.Visible = false;
                this.tsbMosaic.Visible = false;
                this.tsbProfile.Visible = false;
                this.toolStripButtonNew.Visible = false;
                this.tsbOpenfile.Visible = false;
                this.toolStripButtonAbout.Visible = false;
                this.toolStripButtonRedo.Visible = false;
                this.toolStripButtonUndo.Visible = false;
                this.tsbCorrectOn.Visible = false;
            }
            //=================
            switch (SystemSettings.SystemParameters.ImageProDEBUG)
            {
                // Debug mode keeps every menu, and engineer mode is also exempt, so the SIM
                // restrictions below apply only when both flags are off.
                case "Y":
                    break;
                default:
                    if (SystemSettings.SystemParameters.ImageProENGINEER != "Y")
                    {
                        switch (SystemSettings.SystemParameters.ImageProVERSION)
                        {
                            // SIM hides the import, prepaid, backup, directory, path and parameter
                            // menus; other version values change nothing here.
                            case "SIM":
                                muDicomImport.Visible = false;
                                muPrePaidOnLine.Visible = false;
                                muPhotoBackup.Visible = false;
                                muClearDirectory.Visible = false;
                                muPhotoBackup.Visible = false;
                                muAutoCreatePath.Visible = false;
                                muParameter.Visible = false;
                                muPrePaidOnLine.Visible = false;
                                break;
                            default:
                                break;
                        }
                    }

                    break;
            }
        }
        /// <summary>
        /// AD image show/hide
        /// </summary>
        void AD_CheckState()
        {
            // The advert timer runs only when ImageProADON is "Y". The interval setting is in
            // seconds, so "5" gives 5000 ms, and a non-integer value makes int.Parse throw.
            timer_AD1.Enabled = SystemSettings.SystemParameters.ImageProADON == "Y" ? true : false;

            timer_AD1.Interval = (int.Parse(SystemSettings.SystemParameters.ImageProADInterval) * 1000);

            // Called before the bottom panel is arranged, whichever advert flags are set.
            MUSHOW_AD_play_init();
            //show AD image
            if (SystemSettings.SystemParameters.ImageProADBUTTOMON == "Y")
            {
                // The panel is hidden while it is widened to the form's width and its picture
                // boxes are resized and loaded, then shown again at the end.
                pnlAD.Visible = false;
                pnlAD.Width = this.Size.Width;
                // Only direct PictureBox children are counted, and subclasses are excluded because
                // the type test is exact.
                int pic_count = 0;
                foreach (Control pb in pnlAD.Controls)
                {
                    if (pb.GetType() == typeof(System.Windows.Forms.PictureBox))
                    {
                        pic_count++;
                    }
                }
                Console.WriteLine("AD panel has " + pic_count + " AD picturbox, pnlAD.Width = " + pnlAD.Width);
                foreach (Control p in pnlAD.Controls)
                {
                    if (p.GetType() == typeof(System.Windows.Forms.PictureBox))
                    {
                        // Each box gets an equal integer share of the width, so 1000 px over 3
                        // boxes gives 333 px each with 1 px left over. When no boxes exist, this
                        // loop body never runs, so no division by zero occurs.
                        p.Width = pnlAD.Width / pic_count;
                        Console.WriteLine("AD panel has " + pic_count + " AD picturbox, pnlAD.Width = " + pnlAD.Width + ", p.Width = " + p.Width);
                    }
                }
                // Each logo slot is filled only when its path is non-empty and
                // GlobalVar.DirectoryFileExists accepts it. All ten slots share one try, so if one
                // load throws, that slot and every later slot stay without images, and the error
                // is only logged.
                try
                {
                    if (GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.ADBUTTOMLOGO1) && SystemSettings.SystemParameters.ADBUTTOMLOGO1 != "")
                    {
                        picADbtn1.Image = Image.FromFile(SystemSettings.SystemParameters.ADBUTTOMLOGO1);
                    }
                    if (GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.ADBUTTOMLOGO2) && SystemSettings.SystemParameters.ADBUTTOMLOGO2 != "")
                    {
                        picADbtn2.Image = Image.FromFile(SystemSettings.SystemParameters.ADBUTTOMLOGO2);
                    }
                    if (GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.ADBUTTOMLOGO3) && SystemSettings.SystemParameters.ADBUTTOMLOGO3 != "")
                    {
                        picADbtn3.Image = Image.FromFile(SystemSettings.SystemParameters.ADBUTTOMLOGO3);
                    }
                    if (GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.ADBUTTOMLOGO4) && SystemSettings.SystemParameters.ADBUTTOMLOGO4 != "")
                    {
                        picADbtn4.Image = Image.FromFile(SystemSettings.SystemParameters.ADBUTTOMLOGO4);
                    }
                    if (GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.ADBUTTOMLOGO5) && SystemSettings.SystemParameters.ADBUTTOMLOGO5 != "")
                    {
                        picADbtn5.Image = Image.FromFile(SystemSettings.SystemParameters.ADBUTTOMLOGO5);
                    }
                    if (GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.ADBUTTOMLOGO6) && SystemSettings.SystemParameters.ADBUTTOMLOGO6 != "")
                    {
                        picADbtn6.Image = Image.FromFile(SystemSettings.SystemParameters.ADBUTTOMLOGO6);
                    }
                    if (GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.ADBUTTOMLOGO7) && SystemSettings.SystemParameters.ADBUTTOMLOGO7 != "")
                    {
                        picADbtn7.Image = Image.FromFile(SystemSettings.SystemParameters.ADBUTTOMLOGO7);
                    }
                    if (GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.ADBUTTOMLOGO8) && SystemSettings.SystemParameters.ADBUTTOMLOGO8 != "")
                    {
                        picADbtn8.Image = Image.FromFile(SystemSettings.SystemParameters.ADBUTTOMLOGO8);
                    }
                    if (GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.ADBUTTOMLOGO9) && SystemSettings.SystemParameters.ADBUTTOMLOGO9 != "")
                    {
                        picADbtn9.Image = Image.FromFile(SystemSettings.SystemParameters.ADBUTTOMLOGO9);
                    }
                    if (GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.ADBUTTOMLOGO10) && SystemSettings.SystemParameters.ADBUTTOMLOGO10 != "")
                    {
                        picADbtn10.Image = Image.FromFile(SystemSettings.SystemParameters.ADBUTTOMLOGO10);
                    }
                }
                catch (Exception lol)
                {
                    Program.TRACKEX(lol, "AD_CheckState");
                }
                pnlAD.Visible = true;//show Ad image at the buttom
                ScrollToBottom(pnlAD);// Scroll to show the AD
            }

            //resize DrawArea no matter AD panel hides or not
            ResizeDrawArea();
            // Runs after ResizeDrawArea and uses the current map_type for the split layout.
            split_window(map_type);
        }
        /// <summary>
        /// Scrolls a panel to its end by docking a temporary empty control at the bottom, scrolling
        /// it into view, then detaching it. The using block disposes the temporary control, so the
        /// panel keeps no extra child.
        /// </summary>
        public void ScrollToBottom(Panel p)
        {
            using (Control control = new Control() { Parent = p, Dock = DockStyle.Bottom })
            {
                p.ScrollControlIntoView(control);
                control.Parent = null;
            }
        }
        private void pnlInformation_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }
    }

}
