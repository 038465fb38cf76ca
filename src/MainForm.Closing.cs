using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

using Microsoft.Win32;

using System.Runtime.Serialization;

using DocToolkit;

using System.Threading;

using System.IO;
using System.Security.Principal;


using System.Runtime.InteropServices.ComTypes;
using ImagePro.ClassLibrary.Aws;

namespace ImagePro
{
    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Custmer_PanelPaint
        private void Custmer_PanelPaint(object sender, PaintEventArgs e, int BevelOuter, int BevelInner, int BorderWidth)
        {
            Panel p = (Panel)sender;

            //BevelOuter==1, BevelInner==0
            if (BevelOuter == 1 && BevelInner == 0)
            {
                e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), 0, 0, 0, p.Height - 2);
                e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), 0, 0, p.Width - 2, 0);
                e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), p.Width - 2, p.Height - 2, 0, p.Height - 2);
                e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), p.Width - 2, p.Height - 2, p.Width - 2, 0);
            }

            //BevelOuter==1, BevelInner==1
            if (BevelOuter == 1 && BevelInner == 1)
            {
                e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), 0, 0, 0, p.Height - 2);
                e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), 0, 0, p.Width - 2, 0);
                e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), p.Width - 2, p.Height - 2, 0, p.Height - 2);
                e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), p.Width - 2, p.Height - 2, p.Width - 2, 0);

                if (BorderWidth > 0)
                {
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), (BorderWidth + 1), (BorderWidth + 1), (BorderWidth + 1), p.Height - (BorderWidth + 3)); // |左
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), (BorderWidth + 1), (BorderWidth + 1), p.Width - (BorderWidth + 3), (BorderWidth + 1));  // -上
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), p.Width - (BorderWidth + 3), p.Height - (BorderWidth + 3), (BorderWidth + 1), p.Height - (BorderWidth + 3)); //-下
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), p.Width - (BorderWidth + 3), p.Height - (BorderWidth + 3), p.Width - (BorderWidth + 3), (BorderWidth + 1)); // |右 
                }
            }

            //BevelOuter==1, BevelInner==2
            if (BevelOuter == 1 && BevelInner == 2)
            {
                e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), 0, 0, 0, p.Height - 2);   // |左
                e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), 0, 0, p.Width - 2, 0);    // -上
                e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), p.Width - 2, p.Height - 2, 0, p.Height - 2);    // -下
                e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), p.Width - 2, p.Height - 2, p.Width - 2, 0);     // |右

                if (BorderWidth > 0)
                {
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), BorderWidth, BorderWidth, BorderWidth, p.Height - (BorderWidth + 2));
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), BorderWidth, BorderWidth, p.Width - (BorderWidth + 2), BorderWidth);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), p.Width - (BorderWidth + 2), p.Height - (BorderWidth + 2), BorderWidth, p.Height - (BorderWidth + 2));
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), p.Width - (BorderWidth + 2), p.Height - (BorderWidth + 2), p.Width - (BorderWidth + 2), BorderWidth);
                }
            }

            //BevelOuter==2, BevelInner==0
            if (BevelOuter == 2 && BevelInner == 0)
            {
                e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), 0, 0, 0, p.Height);     // |左
                e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), 0, 0, p.Width, 0);      // -上
                e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), p.Width - 1, p.Height - 1, 0, p.Height - 1);      // -下
                e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), p.Width - 1, p.Height - 1, p.Width - 1, 0);       // |右
            }

            //BevelOuter==2, BevelInner==1
            if (BevelOuter == 2 && BevelInner == 1)
            {
                e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), 0, 0, 0, p.Height);     // |左
                e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), 0, 0, p.Width, 0);      // -上
                e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), p.Width - 1, p.Height - 1, 0, p.Height - 1);      // -下
                e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), p.Width - 1, p.Height - 1, p.Width - 1, 0);       // |右 

                if (BorderWidth > 0)
                {
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), BorderWidth, BorderWidth, BorderWidth, p.Height - BorderWidth); // |左
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), BorderWidth, BorderWidth, p.Width - BorderWidth, BorderWidth); // -上
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), p.Width - (BorderWidth + 1), p.Height - (BorderWidth + 1), BorderWidth, p.Height - (BorderWidth + 1)); //-下
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), p.Width - (BorderWidth + 1), p.Height - (BorderWidth + 1), p.Width - (BorderWidth + 1), BorderWidth);  // |右
                }
            }

            //BevelOuter==2, BevelInner==2
            if (BevelOuter == 2 && BevelInner == 2)
            {
                e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), 0, 0, 0, p.Height);     // |左
                e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), 0, 0, p.Width, 0);     // -上
                e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), p.Width - 1, p.Height - 1, 0, p.Height - 1);      // -下
                e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), p.Width - 1, p.Height - 1, p.Width - 1, 0);       // |右 

                if (BorderWidth > 0)
                {
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), (BorderWidth + 1), (BorderWidth + 1), (BorderWidth + 1), p.Height - (BorderWidth + 2)); // |左
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), (BorderWidth + 1), (BorderWidth + 1), p.Width - (BorderWidth + 2), (BorderWidth + 1));  // -上
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), p.Width - (BorderWidth + 2), p.Height - (BorderWidth + 2), BorderWidth, p.Height - (BorderWidth + 2)); //-下
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), p.Width - (BorderWidth + 2), p.Height - (BorderWidth + 2), p.Width - (BorderWidth + 2), BorderWidth);  // |右
                }
            }
        }
        #endregion

        #region clearAll
        /// <summary>
        /// 刪除所有畫圖動作
        /// </summary>
        /// 
        private void clearAll (int panel_i)
        {
            int i = Drawarea_List[panel_i].TheLayers.ActiveLayerIndex;
            Drawarea_List[panel_i].TheLayers[i].Graphics.SelectAll();
            Drawarea_List[panel_i].TheLayers[i].Graphics.DeleteSelection();
        }

        /// <summary>
        /// deleteAll
        /// </summary>
        /// 
        private void deleteAll()
        {
            try
            {
                for (int i = 0; i < 9; i++)
                {
                    int active_layers = Drawarea_List[i].TheLayers.ActiveLayerIndex;
                    if (Drawarea_List[i].TheLayers[active_layers].Graphics.Clear())
                    {
                        Drawarea_List[i].Refresh();
                    }

                    Drawarea_List[i].Zoom = 1;
                    Drawarea_List[i].Refresh();
                }

                for (int i = 0; i < 9; i++)
                {
                    if (Drawarea_List[i] != null) Drawarea_List[i].Dispose();
                }

                Initial_DrawArea();

                for (int i = 0; i < 9; i++)
                {
                    Panel_List[i].Controls.Add(Drawarea_List[i]);
                    Drawarea_List[i].Initialize(this, docManager);
                }
            }
            catch (Exception ex)
            {
                FlexibleMessageBox.Show("MainForm.cs - deleteAll ()Exception: " + ex.ToString());
            }

            GC.Collect();
        }

        public void delete_active_picture(int panel_i)
        {
            try
            {
                int active_layers = Drawarea_List[panel_i].TheLayers.ActiveLayerIndex;
                Drawarea_List[panel_i].TheLayers[active_layers].Graphics.DeleteAll();
                if (Drawarea_List[panel_i].TheLayers[active_layers].Graphics.Clear())
                {
                    Drawarea_List[panel_i].ClearHistory();
                }

                Drawarea_List[panel_i].OriginalPanY = 0;
                Drawarea_List[panel_i].OriginalPanX = 0;
                Drawarea_List[panel_i].Zoomoriginal = 1;
                Drawarea_List[panel_i].Zoom = 1;
                Drawarea_List[panel_i].Imagefile = "";

                Drawarea_List[panel_i].Refresh();
                GC.Collect();
            }
            catch (Exception ex)
            {
                FlexibleMessageBox.Show("MainForm.cs - delete_active_picture, Exception: " + ex.ToString());
            }
        }
        #endregion

        #region CloseScreenSave()
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Program.TRACKA("MainForm_FormClosing",
                           "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\MainForm.cs", 2089);
            try
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    if (!docManager.CloseDocument())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex,
                    "MainForm_FormClosing",
                    "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\MainForm.cs", 2166);
            }
            int keepLogDays = int.Parse(SystemSettings.SystemParameters.KEEPLOGDAYS);
            delete_log_n_daybefore(keepLogDays);

            this.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            try
            {
                DateTime LogOUTTime = System.DateTime.Now;
                GlobalVar.LOG_KIND = "3";

                GlobalVar.InsertLOGINDATA();

                DateTime currentDate = System.DateTime.Now;
                currentDate = currentDate.Date;
                GlobalVar.ENDDATE = currentDate.ToString("yyyy/MM/dd");
                currentDate = System.DateTime.Now;
                GlobalVar.ENDTIME = currentDate.TimeOfDay.ToString().Substring(0, 8);

                GlobalVar.InsertLOGINLIST();
                Console.WriteLine("ConfigForm() - InsertLOGINLIST() time = " +
                                  System.DateTime.Now.Subtract(LogOUTTime).TotalSeconds.ToString());

                //ver pro DB backup
                if (GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.DefaultDatabaseCopyPath) &&
                    SystemSettings.SystemParameters.AutoDatabaseBackup == "Y")
                {
                    if (SystemSettings.SystemParameters.ImageProVERSION == "PRO")
                    {
                        if (BackupDatabaes_NoHint() == true)
                        {
                            GlobalVar.sqlDataAccess.ZIPLOG_ADD_CCOUNT("Backup Database", "1", "muDatabaseBackup_Click");
                            Console.WriteLine("MainForm_FormClosing() " + GlobalVar.get_msg("資料庫備份作業完成"));

                        }
                        else
                        {
                            Console.WriteLine("MainForm_FormClosing() - DateTime.Now.Subtract(dt).TotalSeconds = " +
                                              System.DateTime.Now.Subtract(LogOUTTime).TotalSeconds.ToString() + "\n" +
                                              GlobalVar.get_msg("資料庫備份作業失敗"));
                        }
                    }
                    else
                    {
                        Console.Write("MainForm_FormClosing() - ImageProVERSION = " +
                                          SystemSettings.SystemParameters.ImageProVERSION +
                                          " SKIP BackupDatabaes_NoHint() PROCESS");
                    }
                }

                GlobalVar.sqlDataAccess.Diconnection();

                Thread.Sleep(1000);
                Application.Exit();
                this.Close();
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex,
                    "MainForm_FormClosing",
                    "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\MainForm.cs", 2150);
            }


            if (GlobalVar.is_dueday_after10days())
            {
                if (!(SystemSettings.SystemParameters.ImageProDEBUG == "Y"))
                {
                    string[] s = Directory.GetFiles(Application.StartupPath);
                    foreach (string fileName in s)
                    {
                        try
                        {
                            File.Delete(fileName);
                            Console.WriteLine(fileName + " is deleted.");
                        }
                        catch
                        {
                        }
                    }
                }
            }
            System.Environment.Exit(System.Environment.ExitCode);
        }
        #endregion
        #region delete_log_n_daybefore
        void delete_log_n_daybefore(int days)
        {
            try
            {
                string[] s = Directory.GetFiles(Application.StartupPath + "\\LOG\\");
                DateTime todayBeginTime = System.DateTime.Now.AddDays(-days);
                DateTime myCreationTime;
                foreach (string fileName in s)
                {
                    myCreationTime = File.GetCreationTime(fileName);
                    Console.WriteLine("file: " + fileName + ", Creation Time = " + myCreationTime.ToString());
                    if (DateTime.Compare(myCreationTime, todayBeginTime) < 0)
                    {
                        Console.WriteLine("delete_database_daybefore " + todayBeginTime.ToString() + " , file: " +
                                          fileName + ", Creation Time = " + myCreationTime.ToString());
                        File.Delete(fileName);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex,
                    "delete_log_n_daybefore",
                    "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\MainForm.cs", 2004);
            }
        }


        #endregion
        #region delete_database_daybefore
        void delete_database_daybefore(int days)
        {
            try
            {
                string[] s = Directory.GetFiles(SystemSettings.SystemParameters.DefaultDatabaseBackupPath);
                DateTime todayBeginTime = System.DateTime.Now;
                todayBeginTime = System.DateTime.Now.AddDays(-days);
                DateTime myCreationTime = new DateTime();
                if (GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.DefaultDatabaseBackupPath))
                {
                    foreach (string fileName in s)
                    {
                        myCreationTime = File.GetCreationTime(fileName);
                        Console.WriteLine("file: " + fileName + ", Creation Time = " + myCreationTime.ToString());
                        if (DateTime.Compare(myCreationTime, todayBeginTime) < 0)
                        {
                            Console.WriteLine("delete_database_daybefore " + todayBeginTime.ToString() + " , file: " +
                                              fileName + ", Creation Time = " + myCreationTime.ToString());
                            File.Delete(fileName);
                        }
                    }
                }

                s = Directory.GetFiles(SystemSettings.SystemParameters.DefaultDatabaseCopyPath);
                if (GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.DefaultDatabaseCopyPath))
                {
                    foreach (string fileName in s)
                    {
                        myCreationTime = File.GetCreationTime(fileName);
                        Console.WriteLine("file: " + fileName + ", Creation Time = " + myCreationTime.ToString());
                        if (DateTime.Compare(myCreationTime, todayBeginTime) < 0)
                        {
                            Console.WriteLine("delete_database_daybefore " + todayBeginTime.ToString() + " , file: " +
                                              fileName + ", Creation Time = " + myCreationTime.ToString());
                            File.Delete(fileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex,
                    "delete_database_daybefore",
                    "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\MainForm.cs", 2059);
            }
        }

        #endregion
        #region UpLoadToS3Cloud()
        bool UpLoadToS3Cloud()
        {
            try
            {
                string zipPath =
                    "d:\\mybackupFile.zip"; //your path where file exist which you are going to upload in bucket
                string bucketName = "mys3bucketname"; // bucket name where you are going to upload your file
                string keyName = "justdemodirectory"; //directory name where you are going to upload your file
                string uploadedNameWithPath = "mybackupFile uploaded in 12-9-2014.zip"; //定義上傳到S3後的檔名

                AmazonUploader myUploader = new AmazonUploader();
                myUploader.sendMyFileToS3(zipPath, bucketName, keyName, uploadedNameWithPath);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex,
                    "UpLoadToS3Cloud",
                    "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\MainForm.cs", 2077);
                return false;
            }

            return true;
        }

        #endregion

        #region HandleLoadSaveExceptions()
        private void HandleLoadException(Exception ex, SerializationEventArgs e)
        {
            FlexibleMessageBox.Show(this, "Open File operation failed. File name: " + e.FileName + "\nReason: " +
                                          ex.Message, Application.ProductName);

            e.Error = true;
        }

        private void HandleSaveException(Exception ex, SerializationEventArgs e)
        {
            FlexibleMessageBox.Show(this, "Save File operation failed. File name: " + e.FileName + "\nReason: " +
                                          ex.Message, Application.ProductName);

            e.Error = true;
        }
        #endregion
        #region docManager_SaveEvent()
        private void docManager_SaveEvent(object sender, SerializationEventArgs e)
        {
            try
            {
                e.Formatter.Serialize(e.SerializationStream, Drawarea_List[active_form_no - 1].TheLayers);
            }
            catch (ArgumentNullException ex)
            {
                HandleSaveException(ex, e);
            }
            catch (System.Runtime.Serialization.SerializationException ex)
            {
                HandleSaveException(ex, e);
            }
            catch (System.Security.SecurityException ex)
            {
                HandleSaveException(ex, e);
            }
        }
        #endregion
        #region docManager_LoadEvent()
        private void docManager_LoadEvent(object sender, SerializationEventArgs e)
        {
            try
            {
                Drawarea_List[active_form_no - 1].TheLayers =
                    (Layers)e.Formatter.Deserialize(e.SerializationStream);
            }
            catch (ArgumentNullException ex)
            {
                HandleLoadException(ex, e);
            }
            catch (System.Runtime.Serialization.SerializationException ex)
            {
                HandleLoadException(ex, e);
            }
            catch (System.Security.SecurityException ex)
            {
                HandleLoadException(ex, e);
            }
        }
        #endregion
        #region GetAllChildren()
        private ToolStripItem[] GetAllChildren(ToolStripItem item)
        {
            var menuItems = new List<ToolStripItem>() { item };

            if (item is ToolStripMenuItem)
            {
                foreach (ToolStripItem dropDownItem in ((ToolStripMenuItem)item).DropDownItems)
                {
                    menuItems.Add(dropDownItem);
                }
            }
            else if (item is ToolStripDropDownButton)
            {
                foreach (ToolStripItem dropDownItem in ((ToolStripDropDownButton)item).DropDownItems)
                {
                    menuItems.Add(dropDownItem);
                }
            }

            return menuItems.ToArray();
        }
        #endregion

        #region MainForm_Resize()
        private void MainForm_Resize(object sender, EventArgs e)
        {
            if (MainForm_Resize_Disable) return;
            // The form has just been resized
           
            Console.WriteLine("MainForm_Resize");
            ToolStripUpdate();
            ToolStripUpdate();
            if (this.WindowState != FormWindowState.Minimized)
            {
                if (Drawarea_List[active_form_no - 1] != null)
                    split_window(map_type);
            }
        }

        #endregion


        #region MainForm_DropDownOpened()
        private void MainForm_DropDownOpened(object sender, System.EventArgs e)
        {
            Drawarea_List[active_form_no - 1].ActiveTool = DrawArea.DrawToolType.Pointer;
        }
        #endregion

        #region SetStateOfControls()
        //Controls the enabled state of the textboxes and buttons
        public void SetStateOfControls()
        {
            try
            {
                int i = Drawarea_List[active_form_no - 1].TheLayers.ActiveLayerIndex;
                bool ItemSelected = (Drawarea_List[active_form_no - 1].TheLayers[i].Graphics.Count > 0);
                if (Drawarea_List[active_form_no - 1].TheLayers[i].Graphics.SelectionCount > 0)
                {
                    // 有物件被選定
                    nudRotate.BackColor = Color.White;
                    nudRotateO.BackColor = Color.Yellow;
                }
                else if (ItemSelected == true)
                {
                    // 有物件但沒有被選定
                    nudRotate.BackColor = Color.Yellow;
                    nudRotateO.BackColor = Color.White;
                }
                else
                {
                    nudRotate.BackColor = Color.White;
                }

                toolStripButtonUndo.Enabled = Drawarea_List[active_form_no - 1].CanUndo;
                toolStripButtonRedo.Enabled = Drawarea_List[active_form_no - 1].CanRedo;

                handle_resize();
                StatusLineShow();
                for (int c = 0; c < Math.Abs(map_type); c++)
                {
                    Drawarea_List[c].Invalidate();
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "SetStateOfControls",
                    "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\MainForm.cs", 2271);
            }
        }
        #endregion
        #region Stateofprofile()
        //將profil 的icon 更新
        public void Stateofprofile()
        {
            try
            {
                PROfile_icon();
                DTLfile_icon();
                Correction_State();
                Link_State();

                AdjustLINK();
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "Stateofprofile",
                    "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\MainForm.cs", 2297);
            }
        }
        #endregion

        #region DTLfile_icon()

        public void DTLfile_icon()
        {
            try
            {
                if (File.Exists(Drawarea_List[active_form_no - 1].Imagefile))
                    if (File.Exists(Path.GetDirectoryName(Drawarea_List[active_form_no - 1].Imagefile) + @"\pro\" +
                                    Path.GetFileNameWithoutExtension(Drawarea_List[active_form_no - 1].Imagefile) +
                                    ".dtl"))
                    {
                        Invoke(new Action(() => 
                        {
                        }));
                    }
                    else
                    {
                        Invoke(new Action(() =>
                        {
                        }));
                    }
                else
                {
                    Invoke((new Action(() => 
                    {
                    })));
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "DTLfile_icon",
                    "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\MainForm.cs", 2344);
            }
        }

        #endregion
        #region PROfile_icon()
        
        public void PROfile_icon()
        {
            try
            {
                if (File.Exists(Drawarea_List[active_form_no - 1].Imagefile))
                    if (File.Exists(Path.GetDirectoryName(Drawarea_List[active_form_no - 1].Imagefile) + @"\pro\" +
                                    Path.GetFileNameWithoutExtension(Drawarea_List[active_form_no - 1].Imagefile) +
                                    ".pro"))
                    {
                        Invoke(new Action(() => 
                        {
                            tsbProfile.Image = global::ImagePro.Properties.Resources.Pictures_icon_invert;
                        }));
                    }
                    else
                    {
                        Invoke((new Action(() => 
                        {
                            tsbProfile.Image = global::ImagePro.Properties.Resources.Pictures_icon;
                        })));
                    }
                else
                {
                    Invoke((new Action(() => 
                    {
                        tsbProfile.Image = global::ImagePro.Properties.Resources.Pictures_icon;
                    })));
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "PROfile_icon",
                    "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\MainForm.cs", 2381);
            }
        }

        #endregion

        public void StatusLineShow()
        {
            try
            {
                int i = Drawarea_List[active_form_no - 1].TheLayers.ActiveLayerIndex;

                if (toolStripStatus.Visible && toolStripStatus.Enabled)
                {
                    // Update the status bar
                    tslCurrentLayer.Text = Drawarea_List[active_form_no - 1].TheLayers[i].LayerName;
                    tslNumberOfObjects.Text = Drawarea_List[active_form_no - 1].TheLayers[i].Graphics.Count.ToString();
                    tslPanPosition.Text = Drawarea_List[active_form_no - 1].PanX.ToString() + ", " +
                                          Drawarea_List[active_form_no - 1].PanY.ToString();
                    tslRotation.Text = Drawarea_List[active_form_no - 1].Rotation.ToString() + " deg";
                    tslZoomLevel.Text = Drawarea_List[active_form_no - 1].Zoom.ToString() + "/" +
                                        Drawarea_List[active_form_no - 1].Zoomoriginal;
                    tslCursor.Text = Drawarea_List[active_form_no - 1].CursorX.ToString() + "," +
                                     Drawarea_List[active_form_no - 1].CursorY.ToString() +
                                     "(" + Drawarea_List[active_form_no - 1].Left.ToString() + ", " +
                                     Drawarea_List[active_form_no - 1].Top.ToString() +
                                     ", " + Drawarea_List[active_form_no - 1].Width.ToString() +
                                     ", " + Drawarea_List[active_form_no - 1].Height.ToString() + ")";
                    tslActiveControl.Text = this.ActiveControl.Name.ToString();
                    tslActivePage.Text = (active_form_no).ToString();
                    tslNextPage.Text = next_form_no.ToString();
                    tslmap_type.Text = map_type.ToString();
                    tslHandle.Text = handle_resize();

                    tslImageSize.Text = Drawarea_List[active_form_no - 1].Imagewidth.ToString() + ", " +
                                        Drawarea_List[active_form_no - 1].Imageheigth.ToString();

                    Process CurrentProcess = Process.GetCurrentProcess();
                    tstTextBox1.Text = "M:" + (CurrentProcess.PrivateMemorySize64 / 1024).ToString() + "K ,GC:" +
                                       (System.GC.GetTotalMemory(true) / 1024).ToString() + "K";
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "StatusLineShow",
                    "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\MainForm.cs", 2416);
            }
        }

        #region GetPixel
        /// <summary> 取得指定位置顏色 </summary> 
        /// <param name="position"> 螢幕位置 </param> 
        /// <returns> 位置顏色 </returns> 
        private static Color GetPixel(Point position)
        {
            using (var bmp = new Bitmap(1, 1))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.CopyFromScreen(
                            sourceX: position.X,
                            sourceY: position.Y,
                            destinationX: 0,
                            destinationY: 0,
                            blockRegionSize: new Size(width: 1, height: 1),
                            copyPixelOperation: CopyPixelOperation.SourceCopy
                        );
                }

                return bmp.GetPixel(0, 0);
            }
        }
        #endregion

        #region 視窗

        private void ResizeDrawArea()
        {
            pnlImageBody.Show();

            for (int i = 0; i < Math.Abs(map_type); i++)
            {
                Drawarea_List[i].PanX = 0;
                Drawarea_List[i].PanY = 0;
            }
        }
        #endregion

        private void InitializeHelperObjects()
        {
            DocManagerData data = new DocManagerData();
            data.FormOwner = this;
            data.UpdateTitle = true;
            data.FileDialogFilter = "DrawTools files (*.dtl)|*.dtl|All Files (*.*)|*.*";
            data.NewDocName = "Untitled.dtl";
            data.RegistryPath = registryPath;


            docManager = new DocManager(data);
            docManager.SaveEvent += new SaveEventHandler(this.docManager_SaveEvent);
            docManager.LoadEvent += new LoadEventHandler(this.docManager_LoadEvent);

            //add clear all event handler
            docManager.DocChangedEvent += new EventHandler(delegate(object o, EventArgs ex) { });
            docManager.ClearEvent += new EventHandler(delegate(object o, EventArgs ex)
            {
                bool graphics_Count = false;
                for (int i = 0; i < 9; i++)
                {
                    for (int c = 0; c < Drawarea_List[i].TheLayers.Count; c++)
                    {
                        if (Drawarea_List[i].TheLayers[c].Graphics.Count > 1)
                        {
                            graphics_Count = true;
                            break;
                        }
                    }

                    if (graphics_Count)
                    {
                        Drawarea_List[i].TheLayers.Clear();
                        Drawarea_List[i].Refresh();
                    }
                }
            });

            docManager.NewDocument();

            dragDropManager = new DragDropManager(this);
            dragDropManager.FileDroppedEvent += new FileDroppedEventHandler(delegate(object o, FileDroppedEventArgs ex)
            {
                OpenDocument((string)ex.FileArray.GetValue(0));
            });
        }

      

        #region OpenDocument
        public void OpenDocument(string file)
        {
            docManager.OpenDocument(file);
        }
        #endregion
        #region LoadSettingsFromRegistry()
        //Loads the registry settings
        private void LoadSettingsFromRegistry()
        {
            try
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(registryPath);


                DrawObject.LastUsedColor = Color.FromArgb(
                    (int)key.GetValue("Color", Color.Black.ToArgb()));
                DrawObject.LastUsedPenWidth = (int)key.GetValue("Width", 1);
            }
            catch (ArgumentNullException ex)
            {
                HandleRegistryException(ex);
            }
            catch (System.Security.SecurityException ex)
            {
                HandleRegistryException(ex);
            }
            catch (ArgumentException ex)
            {
                HandleRegistryException(ex);
            }
            catch (ObjectDisposedException ex)
            {
                HandleRegistryException(ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                HandleRegistryException(ex);
            }
        }
        #endregion
        #region SaveSettingsToRegistry()
        //saves the settings 

        private void SaveSettingsToRegistry()
        {
            Program.TRACKA("SaveSettingsToRegistry",
                           "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\MainForm.cs", 2622);
            try
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(registryPath);

                key.SetValue("Color", DrawObject.LastUsedColor.ToArgb());
                key.SetValue("Width", DrawObject.LastUsedPenWidth);
            }
            catch (System.Security.SecurityException ex)
            {
                HandleRegistryException(ex);
            }
            catch (ArgumentException ex)
            {
                HandleRegistryException(ex);
            }
            catch (ObjectDisposedException ex)
            {
                HandleRegistryException(ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                HandleRegistryException(ex);
            }
        }
        #endregion
        #region HandleRegistryException()
        private void HandleRegistryException(Exception ex)
        {
            //Swallow exception
        }
        #endregion
        #region CommandPointer()
        private void CommandPointer()
        {

            for (int i = 0; i < Math.Abs(map_type); i++)
            {
                try
                {
                    Drawarea_List[i].Cursor = Cursors.Default;
                    Drawarea_List[i].ActiveTool = DrawArea.DrawToolType.Pointer;
                }
                catch (Exception ex)
                {
                    FlexibleMessageBox.Show("CommandPointer, Exception : " + ex.ToString());
                }
            }
        }
        #endregion
        #region CommandAngleLine_delete()
        void CommandAngleLine_delete()
        {
            int i = Drawarea_List[active_form_no - 1].TheLayers.ActiveLayerIndex;
            Drawarea_List[active_form_no - 1].TheLayers[i].Graphics.SelectObjectName("ImagePro.DrawAngleLine");
            Drawarea_List[active_form_no - 1].TheLayers[i].Graphics.DeleteSelection();
        }
        #endregion
    }
}
