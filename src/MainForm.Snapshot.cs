/*
 * Menu and toolbar handlers of the main form. They batch-convert a folder of .dcm files into the
 * photo source folder, put a desktop shortcut to the running executable, and resize the window to
 * a chosen aspect ratio that is also stored in the setup table. They also export the drawing panel
 * as JPEG files. The export copies pixels straight off the screen, so it switches the form into
 * output mode and repaints before capturing, then restores the normal view. In split views the
 * captured halves are trimmed, joined and framed by a banner image, each stage written to disk and
 * read back by the next, and the raw captures are deleted at the end. folderPath is shared by the
 * import and export dialogs, so each opens where the last one left off.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using ImagePro;
using AxAcroPDFLib;
using ImagePro.ClassLibrary;
using Microsoft.CSharp;
using R4SmartClass;
using Dicom;
using MySql.Data.MySqlClient;

namespace ImagePro
{
    public partial class MainForm : Form
    {
        #region DICOM 轉JPG

        /// <summary>
        /// Converts each .dcm file directly inside the chosen folder into the configured photo
        /// source path; subfolders are not searched. A false result or an exception for one file is
        /// only logged and the loop moves on, so cnt counts successes alone, e.g. 10 files with 2
        /// failures report Total Count = 8.
        /// </summary>
        private void muDicomImport_Click(object sender, EventArgs e)
        {
            Program.TRACKA();
            using (Ookii.Dialogs.VistaFolderBrowserDialog fdb = new Ookii.Dialogs.VistaFolderBrowserDialog())
            {
                fdb.Description = "請選擇圖檔的目錄";
                fdb.SelectedPath = folderPath;
                int cnt = 0;

                try
                {
                    if (fdb.ShowDialog() == DialogResult.OK)
                    {
                        // 取得目錄下的所有圖檔名稱
                        string[] fileEntries = Directory.GetFiles(fdb.SelectedPath, "*.dcm");

                        // Remembered only after the dialog returns OK, so a cancelled dialog keeps
                        // the previous folder for the next import or export.
                        folderPath = fdb.SelectedPath;

                        foreach (string fileName in fileEntries)
                        {
                            try
                            {
                                // 轉換並取得處理的檔名
                                if (GlobalVar.DICOMtoJPG_with_path(fileName, SystemSettings.PhotoManagements.PhotoSourcePath) == true)
                                {
                                    cnt += 1;
                                }
                                else
                                {
                                    Console.WriteLine("[ERROR]DICOMtoJPG_with_path = " + fileName + " FAIL to Import");
                                }
                            }
                            catch (Exception ex)
                            {
                                Program.TRACKEX(ex);
                            }
                        }

                        // Shown even when the folder held no .dcm files or none converted, in
                        // which case the count reads 0.
                        FlexibleMessageBox.Show(GlobalVar.get_msg("DICOM圖檔匯入") + "\n" + GlobalVar.get_msg("儲存成功") + "\n" + " filepath = " + fdb.SelectedPath + "\n" + "Total Count = " + cnt.ToString() + "\n" + "New Path = " + SystemSettings.PhotoManagements.PhotoSourcePath);
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures outside the per-file loop, such as listing the folder
                    // itself; no summary is shown then.
                    Program.TRACKEX(ex);
                }

            }
        }
        #endregion

        #region DEMO

        private void muDBPassword_Click(object sender, EventArgs e)
        {
            Program.TRACKA();

            // The using block disposes the password form once its modal dialog closes.
            using (DBPasswordForm mfInstance = new DBPasswordForm())
            {
                mfInstance.ShowDialog(this);
            }
        }
        
        private void muPrePaidOnLine_Click(object sender, EventArgs e)
        {
            Program.TRACKS("START PrePaid Process");

            // Picks which result text appears after a Yes answer; it is assigned only here, and a
            // No answer ends the handler with no message.
            Boolean ShowMessage = false;

            if (FlexibleMessageBox.Show(GlobalVar.get_msg("要開始加值嗎") + "?", GlobalVar.get_msg("加值服務作業"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (ShowMessage == true)
                {
                    FlexibleMessageBox.Show(GlobalVar.get_msg("加值已成功，請按確定"), GlobalVar.get_msg("加值服務作業"));
                }
                else
                {
                    FlexibleMessageBox.Show("[ERROR]\n" + GlobalVar.get_msg("加值不成功，請重新再來，或洽詢公司客服人員協助"), GlobalVar.get_msg("加值服務作業"));
                }
            }

        }
#endregion

        #region DEMO
        private void muCreateMklink_Click(object sender, EventArgs e)
        {
            using (ImagePro.ClassLibrary.CreateMkLink createMkLink = new ImagePro.ClassLibrary.CreateMkLink())
            {
                createMkLink.ShowDialog();
            }
        }

        #endregion

        #region 建立捷徑

        /// <summary>
        /// Puts a shortcut on the current user's desktop that targets the running assembly's file.
        /// When ImageProPREPAIDON is "Y" a different shortcut name is used, so both kinds can sit
        /// on one desktop. Any failure is logged and reported with a generic error box.
        /// </summary>
        private void muShortcut_Click(object sender, EventArgs e)
        {
            try
            {
                // Gets the path to the desktop directory for the current user.
                string desktopLocation = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                if (SystemSettings.SystemParameters.ImageProPREPAIDON == "Y")
                {
                    CreateShortcut("ImagePro  體驗版", desktopLocation, System.Reflection.Assembly.GetExecutingAssembly().Location);
                }
                else
                {
                    CreateShortcut("ImagePro", desktopLocation, System.Reflection.Assembly.GetExecutingAssembly().Location);
                }


                FlexibleMessageBox.Show("DONE");
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                FlexibleMessageBox.Show("[ERROR]\n" + "ShortCut create fail");
            }
        }
        /// <summary>
        /// Builds the .lnk through the Windows Script Host COM object. An existing shortcut of the
        /// same name is deleted first, so repeated calls replace it rather than fail.
        /// </summary>
        public static void CreateShortcut(string shortcutName, string shortcutPath, string targetFileLocation)
        {
            string shortcutLocation = System.IO.Path.Combine(shortcutPath, shortcutName + ".lnk");
            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutLocation);

            Console.WriteLine("CreateShortcut - shortcutName = " + shortcutName + ", shortcutPath = " + shortcutPath + ", targetFileLocation = " + targetFileLocation);
            if (System.IO.File.Exists(shortcutLocation))
            {
                System.IO.File.Delete(shortcutLocation);
            }
            // All three LANGUAGE_SETTING branches set the same icon file from the startup folder,
            // so the language value does not change the icon.
            if (SystemSettings.SystemParameters.LANGUAGE_SETTING == "1")
            {
                shortcut.IconLocation = (System.Windows.Forms.Application.StartupPath + "\\WelbeNo.ico");
            }
            else if (SystemSettings.SystemParameters.LANGUAGE_SETTING == "2")
            {
                shortcut.IconLocation = (System.Windows.Forms.Application.StartupPath + "\\WelbeNo.ico");
            }
            else
            {
                shortcut.IconLocation = (System.Windows.Forms.Application.StartupPath + "\\WelbeNo.ico");
            }


            shortcut.Description = "WelbeNo Software";
            // The working directory is the application's startup folder, so relative paths resolve
            // there when the program is launched from the shortcut.
            shortcut.WorkingDirectory = System.Windows.Forms.Application.StartupPath.ToString();
            shortcut.TargetPath = targetFileLocation;
            // Save writes the .lnk file to disk; the assignments above only fill in the COM
            // object.
            shortcut.Save();
        }

        #endregion

        private void txtPPTSCALE_TextChanged(object sender, EventArgs e)
        {
            // Copies the text into the shared settings on every change with no validation, so
            // partial or non-numeric input is stored as typed.
            SystemSettings.SystemParameters.PPT_SCALE = txtPPTSCALE.Text;

        }

        private void cmbPPTTYPE_TextChanged(object sender, EventArgs e)
        {
            SystemSettings.SystemParameters.PPT_TYPE = cmbPPTTYPE.Text;
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void cmbPPTTYPE_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void pnlImageBody_Paint(object sender, PaintEventArgs e)
        {

        }

     

        /// <summary>
        /// Exports the drawing panel as JPEG files into a folder the user picks. Flag_Output_Mode
        /// is raised and the form repainted first because the image is copied from the screen, not
        /// rendered, so whatever covers the panel at that moment ends up in the files. The flag is
        /// reset and the view repainted afterwards, on both the normal and the exception path.
        /// </summary>
        private void SaveAsImage_Click(object sender, EventArgs e)
        {
            GlobalVar.Flag_Output_Mode = "True";
            // Record the original status of the form. 
            active_page_show(); //檢查後台下拉是否有選擇檔頁數

            #region 刷新整體的畫面
            // 刷新整體的畫面
            this.Refresh();
            #endregion

            // Logs the active page's size; active_form_no is used 1-based, hence the - 1 index
            // into Drawarea_List.
            Console.WriteLine("exportToolStripMenuItem_Click() - active_form_no = {0}, Drawarea_List[active_form_no - 1].Width = {1}, Height = {2}", active_form_no, Drawarea_List[active_form_no - 1].Width, Drawarea_List[active_form_no - 1].Height);
            // Full-panel capture at the panel's current size; it is saved under the bare timestamp
            // name.
            Bitmap screenshot = new Bitmap(Convert.ToInt32(pnlImageBody.Width), Convert.ToInt32(pnlImageBody.Height), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics gScreen = Graphics.FromImage(screenshot);

            // 取得圖片的螢幕位置
            Point xy = PointToScreen(pnlImageBody.Location);

            // 複製目前螢幕影像
            gScreen.CopyFromScreen(xy, new Point(0, 0), pnlImageBody.Size, CopyPixelOperation.SourceCopy);

            int img_width = Convert.ToInt32(pnlImageBody.Width);
            int img_height = Convert.ToInt32(pnlImageBody.Height);
            Bitmap viewImageA = null;
            Bitmap viewImageB = null;

            // map_type -2 splits the capture into top and bottom halves, and 2 into left and right
            // halves. Integer division drops an odd pixel: a 1000x701 panel gives two 1000x350
            // images, the bottom one starting 350 rows down, so the last row is not captured. Any
            // other value leaves both halves null.
            if (map_type == -2)
            {
                viewImageA = new Bitmap(img_width, img_height / 2, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                viewImageB = new Bitmap(img_width, img_height / 2, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (Graphics g2 = Graphics.FromImage(viewImageA))
                {
                    g2.CopyFromScreen(xy, new Point(0, 0), new Size(img_width, img_height / 2), CopyPixelOperation.SourceCopy);
                }
                using (Graphics g2 = Graphics.FromImage(viewImageB))
                {
                    g2.CopyFromScreen(new Point(xy.X, xy.Y + img_height / 2), new Point(0, 0), new Size(img_width, img_height / 2), CopyPixelOperation.SourceCopy);
                }
            }
            else if (map_type == 2)
            {
                viewImageA = new Bitmap(img_width / 2, img_height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                viewImageB = new Bitmap(img_width / 2, img_height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (Graphics g2 = Graphics.FromImage(viewImageA))
                {
                    g2.CopyFromScreen(xy, new Point(0, 0), new Size(img_width / 2, img_height), CopyPixelOperation.SourceCopy);
                }
                using (Graphics g2 = Graphics.FromImage(viewImageB))
                {
                    g2.CopyFromScreen(new Point(xy.X + img_width / 2, xy.Y), new Point(0, 0), new Size(img_width / 2, img_height), CopyPixelOperation.SourceCopy);
                }
            }


            // Not in a using block, so it is disposed by hand on both the normal and the exception
            // path below.
            Ookii.Dialogs.VistaFolderBrowserDialog fdb = new Ookii.Dialogs.VistaFolderBrowserDialog();
            bool transIndo = false;
            string transFileName = "";
            try
            {
                // The dialog opens at whichever folder the last import or export used.
                if (folderPath != "")
                {
                    fdb.SelectedPath = folderPath;
                }

                if (fdb.ShowDialog() == DialogResult.OK)
                {

                    folderPath = fdb.SelectedPath;

                    // The name has one-second resolution, so two exports into the same folder
                    // within one second overwrite each other's files.
                    String filename = string.Format("{0:yyyyMMddHHmmss}", DateTime.Now);


                    // Tells the cleanup at the end that files were written and under which name;
                    // both stay unset if the dialog is cancelled.
                    transIndo = true;
                    transFileName = filename;
                    screenshot.Save(folderPath + Path.DirectorySeparatorChar + filename + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                    // Any map_type other than 1 takes this branch; halves are saved only when they
                    // exist, and the trim and merge steps run only for 2 and -2.
                    if (map_type != 1)
                    {
                        if (viewImageA != null)
                        {
                            viewImageA.Save(folderPath + Path.DirectorySeparatorChar + filename + "_A.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                        }
                        if (viewImageB != null)
                        {
                            viewImageB.Save(folderPath + Path.DirectorySeparatorChar + filename + "_B.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                        }
                        FlexibleMessageBox.Show(GlobalVar.get_msg("儲存圖形檔到") + " " + folderPath);


                        // Side-by-side layout. Each half is reloaded from its saved JPEG, trimmed
                        // by 4 px left and right and 3 px top and bottom, and saved as -Fixed;
                        // e.g. a 600x700 half becomes 592x694.
                        if (map_type == 2)
                        {

                            // A Bitmap built from a file keeps that file locked by GDI+ until it
                            // is disposed, which matters for the deletes at the end of the method.
                            Bitmap image = new Bitmap(folderPath + Path.DirectorySeparatorChar + filename + "_A.jpg");
                            //裁切的X座標
                            int image_left = 4;
                            //裁切的Y座標
                            int image_top = 3;
                            int image_right = 4;
                            int image_buttom = 3;

                            int image_width = image.Width - image_left - image_right;
                            int image_height = image.Height - image_top - image_buttom;

                            // Without a pixel format argument the new bitmap is 32bpp ARGB;
                            // DrawImage copies only the source rectangle inside the margins.
                            Bitmap bImage = new Bitmap(image_width, image_height);
                            using (Graphics g = Graphics.FromImage(bImage))
                            {
                                //設置矩形來源和目標
                                Rectangle srcRect = new Rectangle(image_left, image_top, image_width, image_height);
                                Rectangle destRect = new Rectangle(0, 0, image_width, image_height);
                                g.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
                            }

                            string savePath = folderPath + Path.DirectorySeparatorChar + filename + "_A-Fixed.jpg";
                            //存檔
                            bImage.Save(savePath, System.Drawing.Imaging.ImageFormat.Jpeg);





                            image.Dispose();
                            // The A source is released before the variable is reused, so its file
                            // is no longer held open.
                            image = new Bitmap(folderPath + Path.DirectorySeparatorChar + filename + "_B.jpg");
                            //裁切的X座標
                            image_left = 4;
                            //裁切的Y座標
                            image_top = 3;
                            image_right = 4;
                            image_buttom = 3;

                            image_width = image.Width - image_left - image_right;
                            image_height = image.Height - image_top - image_buttom;

                            bImage = new Bitmap(image_width, image_height);
                            using (Graphics g = Graphics.FromImage(bImage))
                            {
                                //設置矩形來源和目標
                                Rectangle srcRect = new Rectangle(image_left, image_top, image_width, image_height);
                                Rectangle destRect = new Rectangle(0, 0, image_width, image_height);
                                g.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
                            }

                            savePath = folderPath + Path.DirectorySeparatorChar + filename + "_B-Fixed.jpg";
                            //存檔
                            bImage.Save(savePath, System.Drawing.Imaging.ImageFormat.Jpeg);


                            image.Dispose();   // 釋放記憶體
                            bImage.Dispose();  //釋放記憶體


                            #region 第一張圖合併
                            // Joins the trimmed halves left to right, A at x = 0 and B at x = A's
                            // width; two 592x694 images give a 1184x694 result.
                            string imagePath_A = folderPath + Path.DirectorySeparatorChar + filename + "_A-Fixed.jpg";
                            string imagePath_B = folderPath + Path.DirectorySeparatorChar + filename + "_B-Fixed.jpg";
                            string imagePath_merge = "";

                            // 讀取兩張圖片
                            Bitmap image1 = new Bitmap(imagePath_A);
                            Bitmap image2 = new Bitmap(imagePath_B);

                            // 檢查兩張圖片的尺寸是否相同
                            if (image1.Height != image2.Height)
                            {
                                // A horizontal join needs equal heights; halves cut from one
                                // capture have the same height, so a mismatch stops the export
                                // here without a merged file.
                                Console.WriteLine("兩張圖片的高度不同，無法進行合併。");
                                return;
                            }


                            // 計算合併後圖片的寬度和高度
                            int mergeOriginalPicture_width = image1.Width + image2.Width;
                            int mergeOriginalPicture_height = image1.Height;
                            Bitmap mergedImage = new Bitmap(mergeOriginalPicture_width, mergeOriginalPicture_height);

                            // 使用Graphics類將兩張圖片合併到新的圖片上
                            using (Graphics g = Graphics.FromImage(mergedImage))
                            {
                                g.DrawImage(image1, 0, 0);
                                g.DrawImage(image2, image1.Width, 0);
                            }

                            // 保存合併後的圖片
                            imagePath_merge = folderPath + Path.DirectorySeparatorChar + filename + "_Merge-Fixed.jpg";
                            // Saved as _Merge-Fixed.jpg, which the banner step below reads back
                            // from disk.
                            mergedImage.Save(imagePath_merge, System.Drawing.Imaging.ImageFormat.Jpeg);

                            // 釋放資源
                            image1.Dispose();   // 釋放記憶體
                            image2.Dispose();   // 釋放記憶體
                            mergedImage.Dispose();  //釋放記憶體
                            #endregion



                            #region 圖片AB合併加上A+D&D+A
                            //建立IMAGE OBJECT
                            string imagePath_ad = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "ad_image", "ad.jpg");


                            // The banner is read from ad_image\ad.jpg beside the executable. A
                            // missing or unreadable banner, or a failed write, ends the export
                            // below, which then leaves output mode as usual.
                            string imagePathAD = folderPath + Path.DirectorySeparatorChar + filename + "_Merge-Fixed.jpg";
                            // Image.FromFile also keeps both files open until Dispose.
                            Image imgA = System.Drawing.Image.FromFile(imagePath_ad);
                            Image imgB = System.Drawing.Image.FromFile(imagePathAD);
                            // 计算拼接后图像的高度
                            int heigth = Math.Min(imgA.Height, imgB.Height);

                            // 等比例缩放
                            int aw_width = (int)((float)imgA.Width / (float)imgA.Height * heigth);
                            // Both pictures are scaled to the smaller of the two heights, keeping
                            // aspect ratio, with widths truncated to int. E.g. a 400x300 banner
                            // and a 1184x694 merge give height 300, banner width 400 and merge
                            // width (int)(1184 / 694 * 300) = 511.
                            Bitmap imgA_New = new Bitmap(aw_width, heigth);

                            using (Graphics f1_graphics = Graphics.FromImage(imgA_New))
                            {
                                f1_graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                // ScaleTransform maps the original size onto the new bitmap, so
                                // drawing at the origin fills it; the two factors can differ
                                // slightly because the width was truncated.
                                float fScaleWidth = (float)aw_width / (float)imgA.Width;
                                float fScaleHeight = (float)heigth / (float)imgA.Height;
                                f1_graphics.ScaleTransform(fScaleWidth, fScaleHeight);

                                f1_graphics.DrawImage(imgA, 0, 0);
                            }


                            int f2_width = (int)((float)imgB.Width / (float)imgB.Height * heigth);
                            Bitmap imgB_New = new Bitmap(f2_width, heigth);

                            using (Graphics f2_graphics = Graphics.FromImage(imgB_New))
                            {
                                f2_graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                float fScaleWidth = (float)f2_width / (float)imgB.Width;
                                float fScaleHeight = (float)heigth / (float)imgB.Height;
                                f2_graphics.ScaleTransform(fScaleWidth, fScaleHeight);

                                f2_graphics.DrawImage(imgB, 0, 0);
                            }


                            // The strip is banner, merge, banner on a white background; with the
                            // sizes above it is 400 + 511 + 400 = 1311 wide and 300 high.
                            Bitmap bm = new Bitmap(imgA_New.Width + imgB_New.Width + imgA_New.Width, heigth);

                            using (Graphics g = Graphics.FromImage(bm))
                            {
                                g.Clear(Color.White);

                                // 計算第一個圖片的目標矩形
                                Rectangle imgA_NewRect = new Rectangle(0, 0, imgA_New.Width, imgA_New.Height);
                                // 繪製第一個等比例縮放的imgA_New圖片
                                g.DrawImage(imgA_New, imgA_NewRect);


                                // 計算第二個圖片的目標矩形
                                Rectangle imgB_NewRect = new Rectangle(imgA_New.Width, 0, imgB_New.Width, imgB_New.Height);
                                // 繪製第二個等比例縮放的imgB_New圖片
                                g.DrawImage(imgB_New, imgB_NewRect);


                                // 計算第三個圖片的目標矩形
                                Rectangle imgA_NewRectRight = new Rectangle(imgA_New.Width + imgB_New.Width, 0, imgA_New.Width, imgA_New.Height);
                                // 繪製第三個等比例縮放的imgA_New圖片
                                g.DrawImage(imgA_New, imgA_NewRectRight);
                            }

                            // 保存合併后的图像
                            imagePathAD = folderPath + Path.DirectorySeparatorChar + filename + "_Merge-AD-Fixed.jpg";
                            // In the side-by-side layout the framed file is written only when the
                            // ratio combo reads "1"; the stacked layout below writes it in every
                            // case.
                            if (cmbPPTTYPE.Text == "1")
                            {
                                bm.Save(imagePathAD, System.Drawing.Imaging.ImageFormat.Jpeg);
                            }


                            // 釋放資源
                            imgA.Dispose();
                            imgB.Dispose();

                            imgA_New.Dispose();
                            imgB_New.Dispose();

                            bm.Dispose();
                            #endregion


                        }
                        else if (map_type == -2)
                        {

                            // Stacked layout: the same steps as above, but trimming 12 px left and
                            // right and 3 px top and bottom, e.g. a 1000x350 half becomes 976x344.
                            Bitmap image = new Bitmap(folderPath + Path.DirectorySeparatorChar + filename + "_A.jpg");
                            //裁切的X座標
                            int image_left = 12;
                            //裁切的Y座標
                            int image_top = 3;
                            int image_right = 12;
                            int image_buttom = 3;

                            int image_width = image.Width - image_left - image_right;
                            int image_height = image.Height - image_top - image_buttom;

                            Bitmap bImage = new Bitmap(image_width, image_height);
                            using (Graphics g = Graphics.FromImage(bImage))
                            {
                                //設置矩形來源和目標
                                Rectangle srcRect = new Rectangle(image_left, image_top, image_width, image_height);
                                Rectangle destRect = new Rectangle(0, 0, image_width, image_height);
                                g.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
                            }

                            string savePath = folderPath + Path.DirectorySeparatorChar + filename + "_A-Fixed.jpg";
                            //存檔
                            bImage.Save(savePath, System.Drawing.Imaging.ImageFormat.Jpeg);


                            image.Dispose();
                            image = new Bitmap(folderPath + Path.DirectorySeparatorChar + filename + "_B.jpg");

                            // The margins set for A are reused unchanged for B.
                            image_width = image.Width - image_left - image_right;
                            image_height = image.Height - image_top - image_buttom;

                            bImage = new Bitmap(image_width, image_height);
                            using (Graphics g = Graphics.FromImage(bImage))
                            {
                                //設置矩形來源和目標
                                Rectangle srcRect = new Rectangle(image_left, image_top, image_width, image_height);
                                Rectangle destRect = new Rectangle(0, 0, image_width, image_height);
                                g.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
                            }

                            savePath = folderPath + Path.DirectorySeparatorChar + filename + "_B-Fixed.jpg";
                            //存檔
                            bImage.Save(savePath, System.Drawing.Imaging.ImageFormat.Jpeg);


                            image.Dispose();   // 釋放記憶體
                            bImage.Dispose();  //釋放記憶體


                            #region 上下兩張圖合併
                            string imagePath_A = folderPath + Path.DirectorySeparatorChar + filename + "_A-Fixed.jpg";
                            string imagePath_B = folderPath + Path.DirectorySeparatorChar + filename + "_B-Fixed.jpg";

                            // 讀取兩張圖片
                            Bitmap image1 = new Bitmap(imagePath_A);
                            Bitmap image2 = new Bitmap(imagePath_B);

                            // 檢查兩張圖片的寬度是否相同
                            if (image1.Width != image2.Width)
                            {
                                // A vertical join needs equal widths; halves cut from one capture
                                // share the panel width, so a mismatch stops the export here
                                // without a merged file.
                                Console.WriteLine("兩張圖片的高度不同，無法進行合併。");
                                return;
                            }


                            // 計算合併後圖片的寬度和高度
                            int mergeOriginalPicture_width = image1.Width;
                            // Stacks B directly under A; two 976x344 images give a 976x688 result.
                            int mergeOriginalPicture_height = image1.Height + image2.Height;
                            Bitmap mergedImage = new Bitmap(mergeOriginalPicture_width, mergeOriginalPicture_height);

                            // 使用Graphics類將兩張圖片上下合併到新的圖片上
                            using (Graphics g = Graphics.FromImage(mergedImage))
                            {
                                g.DrawImage(image1, 0, 0);
                                g.DrawImage(image2, 0, image1.Height);
                            }

                            // 保存合併後的圖片
                            string imagePath_merge = folderPath + Path.DirectorySeparatorChar + filename + "_Merge-Fixed.jpg";
                            mergedImage.Save(imagePath_merge, System.Drawing.Imaging.ImageFormat.Jpeg);

                            // 釋放資源
                            image1.Dispose();   // 釋放記憶體
                            image2.Dispose();   // 釋放記憶體
                            mergedImage.Dispose();  //釋放記憶體
                            #endregion


                            #region 圖片AB合併加上A+D&D+A
                            string imagePath_ad = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "ad_image", "ad.jpg");

                            string imagePathAD = folderPath + Path.DirectorySeparatorChar + filename + "_Merge-Fixed.jpg";
                            Image imgA = System.Drawing.Image.FromFile(imagePath_ad);
                            Image imgB = System.Drawing.Image.FromFile(imagePathAD);
                            // 计算拼接后图像的高度
                            int heigth = Math.Min(imgA.Height, imgB.Height);

                            // 等比例缩放
                            int aw_width = (int)((float)imgA.Width / (float)imgA.Height * heigth);
                            Bitmap imgA_New = new Bitmap(aw_width, heigth);

                            using (Graphics f1_graphics = Graphics.FromImage(imgA_New))
                            {
                                f1_graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                float fScaleWidth = (float)aw_width / (float)imgA.Width;
                                float fScaleHeight = (float)heigth / (float)imgA.Height;
                                f1_graphics.ScaleTransform(fScaleWidth, fScaleHeight);

                                f1_graphics.DrawImage(imgA, 0, 0);
                            }


                            int f2_width = (int)((float)imgB.Width / (float)imgB.Height * heigth);
                            Bitmap imgB_New = new Bitmap(f2_width, heigth);

                            using (Graphics f2_graphics = Graphics.FromImage(imgB_New))
                            {
                                f2_graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                // Scales through DrawImage's destination size instead of a
                                // ScaleTransform; the outcome matches the side-by-side path.
                                f2_graphics.DrawImage(imgB, 0, 0, f2_width, heigth);
                            }


                            Bitmap bm = new Bitmap(imgA_New.Width + imgB_New.Width + imgA_New.Width, heigth);

                            using (Graphics g = Graphics.FromImage(bm))
                            {
                                g.Clear(Color.White);
                                g.DrawImage(imgA_New, 0, 0, imgA_New.Width, imgA_New.Height);
                                g.DrawImage(imgB_New, imgA_New.Width, 0, imgB_New.Width, imgB_New.Height);
                                g.DrawImage(imgA_New, imgA_New.Width + imgB_New.Width, 0, imgA_New.Width, imgA_New.Height);
                            }

                            // 保存合併后的图像
                            imagePathAD = folderPath + Path.DirectorySeparatorChar + filename + "_Merge-AD-Fixed.jpg";
                            // Written whatever the ratio combo holds, unlike the side-by-side
                            // path.
                            bm.Save(imagePathAD, System.Drawing.Imaging.ImageFormat.Jpeg);


                            // 釋放資源
                            imgA.Dispose();
                            imgB.Dispose();

                            imgA_New.Dispose();
                            imgB_New.Dispose();

                            bm.Dispose();
                            #endregion

                        }
                    }
                    else
                    {
                        // A single pane writes only the full capture, and the message names that
                        // file.
                        FlexibleMessageBox.Show(GlobalVar.get_msg("儲存圖形檔到") + folderPath + Path.DirectorySeparatorChar + filename + ".jpg");
                    }
                }


                fdb.Dispose();
            }
            catch (Exception ode)
            {
                // Any exception from the dialog or from a save, load or merge step lands here, is
                // only logged, and the method goes on to restore the normal view.
                Console.WriteLine("Caught: {0}", ode.Message);
                fdb.Dispose();
            }


            gScreen.Dispose();
            screenshot.Dispose();


            #region 輸出完畢 到操作畫面
            // Leaves output mode and repaints so the editing view returns after the capture.
            GlobalVar.Flag_Output_Mode = "False";
            // 檢查後台下拉是否有選擇檔頁數
            active_page_show();

            #region 刷新整體的畫面
            // 刷新整體的畫面
            this.Refresh();
            #endregion



            #endregion



            // transFileName is empty when nothing was saved; the transIndo check below keeps these
            // paths from being used then.
            String transpath_A = folderPath + Path.DirectorySeparatorChar + transFileName + "_A.jpg";
            String transpath_B = folderPath + Path.DirectorySeparatorChar + transFileName + "_B.jpg";
            String transpath_Merge = folderPath + Path.DirectorySeparatorChar + transFileName + ".jpg";

            // Runs when a file was written in a split view (a single pane keeps its one file). It removes the two raw halves
            // and the full-panel screenshot; the -Fixed, Merge and Merge-AD files stay. Any
            // failure to delete is swallowed.
            if (transIndo && map_type != 1)
            {
                try
                {
                    // The deletes run after a fixed two-second pause on the UI thread, which
                    // blocks the form for that time.
                    System.Threading.Thread.Sleep(2000);
                    File.Delete(transpath_A);
                    File.Delete(transpath_B);
                    File.Delete(transpath_Merge);
                }
                catch (Exception)
                {

                }

            }
        }

        #region 矩形
        private void tsmRectangle_Click(object sender, EventArgs e)
        {
            // Delegates to CommandRectangle.
            this.CommandRectangle();
        }
        #endregion

        #region 圓形
        private void tsmEllipse_Click(object sender, EventArgs e)
        {
            // Delegates to CommandEllipse.
            this.CommandEllipse();
        }
        #endregion

        private void txtColorCode_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void btnrotate_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Grows the window from 326x87 in 4:3 steps (4 px wider, 3 px taller) while the next step
        /// plus a 40 px margin still fits the virtual screen, which spans all monitors. On a single
        /// 1920x1080 screen the height limit is hit first: after 317 steps the size is 1594x1038,
        /// because one more step would need 1038 + 3 + 40 = 1081 rows.
        /// </summary>
        private void tsm_4_3_Click(object sender, EventArgs e)
        {
            Console.Write("\n" + "寬：" + ((SystemInformation.VirtualScreen.Width).ToString()) + "， " + "高：");
            Console.Write((SystemInformation.VirtualScreen.Height).ToString() + "\n");

            // 定義最大寬度和高度
            int maxWidth = SystemInformation.VirtualScreen.Width;
            int maxHeight = SystemInformation.VirtualScreen.Height;
            int currentWidth = 326;
            int currentHeight = 87;
            while (true)
            {
                // 檢查是否超過了最大寬度或高度
                if ((currentWidth + 4 + 40) > maxWidth || (currentHeight + 3 + 40) > maxHeight)
                {
                    break;
                }

                currentWidth = currentWidth + 4;
                currentHeight = currentHeight + 3;
            }

            Console.WriteLine();
            Console.WriteLine(currentWidth.ToString() + ", " + currentHeight.ToString());
            Console.WriteLine();
            // A manual start position makes the Location assignment take effect, placing the
            // window at (40, 0) in screen coordinates.
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(40, 0);
            this.Size = new Size(currentWidth, currentHeight);
            // Stores the choice both in the combo and in the setup table row for PPT_TYPE, so it
            // persists; every value in the query is fixed text.
            cmbPPTTYPE.Text = "1";
            var query = "UPDATE setup SET DATA='1' WHERE GROUP_ID='imgpro_system' AND CNAME='PPT_TYPE'";
            GlobalVar.sqlDataAccess.Query(query);
        }

        private void tsm_4_3_MouseHover(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same growth loop as the 4:3 item, in 16x9 steps; on a 1920x1080 screen the width limit
        /// stops it after 97 steps at 1878x960.
        /// </summary>
        private void tsm_16_9_Click(object sender, EventArgs e)
        {
            Console.Write("\n" + "寬：" + ((SystemInformation.VirtualScreen.Width).ToString()) + "， " + "長：");
            Console.Write((SystemInformation.VirtualScreen.Height).ToString() + "\n");

            // 定義最大寬度和高度
            int maxWidth = SystemInformation.VirtualScreen.Width;
            int maxHeight = SystemInformation.VirtualScreen.Height;
            int currentWidth = 326;
            int currentHeight = 87;
            while (true)
            {
                // 檢查是否超過了最大寬度或高度
                if ((currentWidth + 16 + 40) > maxWidth || (currentHeight + 9 + 40) > maxHeight)
                {
                    break;
                }

                currentWidth = currentWidth + 16;
                currentHeight = currentHeight + 9;
            }

            Console.WriteLine();
            Console.WriteLine(currentWidth.ToString() + ", " + currentHeight.ToString());
            Console.WriteLine();
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(40, 0);
            this.Size = new Size(currentWidth, currentHeight);
            // Records "2" as the ratio in the combo and in the setup table.
            cmbPPTTYPE.Text = "2";
            var query = "UPDATE setup SET DATA='2' WHERE GROUP_ID='imgpro_system' AND CNAME='PPT_TYPE'";
            GlobalVar.sqlDataAccess.Query(query);
        }

        private void tsm_16_9_MouseHover(object sender, EventArgs e)
        {

        }

        private void tsbScreenRatio_Click(object sender, EventArgs e)
        {

        }

        private void tsbScreenRatio_MouseHover(object sender, EventArgs e)
        {
            // Hovering shows the hint button with the item's caption and opens its drop-down, so
            // the ratio choices appear without a click.
            btnToolStripHint.Visible = true;
            btnToolStripHint.Text = tsbScreenRatio.Text;
            tsbScreenRatio.ShowDropDown();
        }

        private void tsbSplitScreen_Click(object sender, EventArgs e)
        {

        }

        private void btnToolStripHint_Click(object sender, EventArgs e)
        {
            
        }

        private void txtAD_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnDueDayLeft_Click(object sender, EventArgs e)
        {

        }

        private void nudRotateO_ValueChanged(object sender, EventArgs e)
        {
            // Applies the value as an absolute angle through RotateObject_abs, only when the
            // active layer of the active page has at least one selected object; otherwise the
            // change is ignored.
            int index_active_layer = Drawarea_List[active_form_no - 1].TheLayers.ActiveLayerIndex;
            if (Drawarea_List[active_form_no - 1].TheLayers[index_active_layer].Graphics.SelectionCount > 0)
            {
                this.RotateObject_abs((float)nudRotateO.Value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only when called from Dispose, not from a finalizer, before
            // the base Form cleans up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
