/*
 * Turns the image panel into a PowerPoint slide, and applies blur or mosaic to a selected region
 * of the active drawing area. The slide step captures the panel from the screen. For two-pane
 * layouts (map_type 2 side by side, -2 stacked) it splits the capture into halves, trims their
 * borders, rejoins them and writes JPEG files under the program's temp folder. It then opens or
 * reuses pptPresentation, sizes it from cmbPPTTYPE and inserts one of those files as a picture on
 * a new slide. Blur and mosaic share one path: take the selected shape's rectangle, map it into
 * pixels of the layer's DrawImage, delete the shape and add a processed bitmap back at that place.
 */
using R4SmartClass;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Application = System.Windows.Forms.Application;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
namespace ImagePro
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Runs in two stages. The first, inside a try, captures the panel and writes the temp JPEG
        /// files; any exception there is only written to the console, and the slide stage still
        /// runs with whatever files are already on disk. The second stage creates a PowerPoint
        /// Application object on every click and adds one slide to the presentation held in
        /// pptPresentation, so repeated clicks keep appending slides to the same deck while that
        /// presentation can still be read.
        /// </summary>
        private void tsbPPT_Click(object sender, EventArgs e)
        {            
            // Full-panel capture; for map_type 1 this same path becomes the slide picture through
            // Mfilename below.
            string pptFilePath = GlobalVar.UnixPath(Path.GetDirectoryName(Application.ExecutablePath) + "\\temp\\imagepro_ppt.jpg");
            try
            {
                // ppt_on is set only across the first capture, so the repaints from these Refresh
                // calls and the screen copy below happen while it is true.
                GlobalVar.ppt_on=true;
                pnlImageBody.Refresh();   
                // The sign of map_type picks the split direction and its absolute value is the
                // number of drawing areas repainted, so -2 and 2 both refresh two areas.
                for (int i = 0; i < Math.Abs(map_type); i++)
                {
                    Drawarea_List[i].Refresh();
                }
                // The screen is copied, not the controls, so the repaint has to land first:
                // Refresh paints at once, as a sleeping UI thread paints nothing.
                Thread.Sleep(200);
                // The bitmap takes the panel's size. The screen point comes from the panel's
                // Location passed through the form's PointToScreen, which maps correctly when the
                // panel's parent is the form itself.
                Bitmap startBitmap = new Bitmap(Convert.ToInt32(pnlImageBody.Width), Convert.ToInt32(pnlImageBody.Height), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics g;
                g = Graphics.FromImage(startBitmap);
                // CopyFromScreen copies whatever pixels are shown at that moment, so anything
                // lying over the panel on screen ends up in the image.
                g.CopyFromScreen(this.PointToScreen(this.pnlImageBody.Location), new Point(0, 0), pnlImageBody.Size, CopyPixelOperation.SourceCopy);
                // Bitmap.Save throws if the temp folder beside the executable does not exist,
                // which sends control to the catch below.
                startBitmap.Save(pptFilePath, System.Drawing.Imaging.ImageFormat.Jpeg); 
                Thread.Sleep(200);
                GlobalVar.ppt_on = false;
                // Records one PPT output through the data-access layer; txtCount then shows
                // GlobalVar.TXTCOUNT, which this method reads but does not set.
                GlobalVar.sqlDataAccess.ZIPLOG_ADD_CCOUNT("PPT OUTPUT", "1", "");
                txtCount.Text = GlobalVar.TXTCOUNT;
                GlobalVar.Flag_Output_Mode = "True";
                // The halves below are captured after this repaint, with ppt_on already false, so
                // they can differ from the image saved above.
                active_page_show();       
                Refresh();
                //輸出之pptFilePath略縮圖
                Console.WriteLine("exportToolStripMenuItem_Click() - active_form_no = {0}, Drawarea_List[active_form_no - 1].Width = {1}, Height = {2}", active_form_no, Drawarea_List[active_form_no - 1].Width, Drawarea_List[active_form_no - 1].Height);
                Bitmap initialBitmap = new Bitmap(Convert.ToInt32(pnlImageBody.Width), Convert.ToInt32(pnlImageBody.Height), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Point panelLocationOnScreen = this.PointToScreen(this.pnlImageBody.Location);
                // g still draws into startBitmap, so this second copy overwrites that bitmap in
                // memory; the file already saved at pptFilePath is not touched.
                g.CopyFromScreen(panelLocationOnScreen, new Point(0, 0), pnlImageBody.Size, CopyPixelOperation.SourceCopy);
                int panelWidth = Convert.ToInt32(pnlImageBody.Width);
                int panelHeight = Convert.ToInt32(pnlImageBody.Height);
                Bitmap leftHalf = null, rightHalf = null;

                // For -2 the halves are the top (leftHalf) and bottom (rightHalf) of the panel.
                // With an odd height, integer division drops the last row: 601 rows give two
                // 300-row halves. Values other than 1, 2 and -2 leave both halves null.
                if (map_type == -2)
                {
                    leftHalf = new Bitmap(panelWidth, panelHeight / 2);
                    rightHalf = new Bitmap(panelWidth, panelHeight / 2);
                    Graphics.FromImage(leftHalf).CopyFromScreen(panelLocationOnScreen, new Point(0, 0), new Size(panelWidth, panelHeight / 2), CopyPixelOperation.SourceCopy);
                    Graphics.FromImage(rightHalf).CopyFromScreen(new Point(panelLocationOnScreen.X, panelLocationOnScreen.Y + panelHeight / 2), new Point(0, 0), new Size(panelWidth, panelHeight / 2), CopyPixelOperation.SourceCopy);
                }
                else if (map_type == 2)
                {
                    // For 2 the halves are left and right; an odd width loses the rightmost column
                    // in the same way.
                    leftHalf = new Bitmap(panelWidth / 2, panelHeight);                 
                    rightHalf = new Bitmap(panelWidth / 2, panelHeight);
                    Graphics.FromImage(leftHalf).CopyFromScreen(panelLocationOnScreen, new Point(0, 0), new Size(panelWidth / 2, panelHeight), CopyPixelOperation.SourceCopy);
                    Graphics.FromImage(rightHalf).CopyFromScreen(new Point(panelLocationOnScreen.X + panelWidth / 2, panelLocationOnScreen.Y), new Point(0, 0), new Size(panelWidth / 2, panelHeight), CopyPixelOperation.SourceCopy);
                }
                
                // Map_type 1 writes nothing here; the slide step below then uses pptFilePath.
                if (map_type != 1)
                {
                    // 保存每個部分為圖片文件
                    string tempDirectory = Path.GetDirectoryName(Application.ExecutablePath) + "\\temp";
                    // Fixed prefix of every temp file written below, such as Imagepro_A.jpg and
                    // Imagepro_Merge-Fixed.jpg. The slide step builds the Imagepro_Merge-Fixed.jpg
                    // and Imagepro_Merge-Fixed_43.jpg paths by hand, so a change to this prefix
                    // must be matched there.
                    string imageprofilename = "Imagepro";                    
                    if (leftHalf != null)
                    {
                        // The halves go through files: each later step reloads them from disk
                        // rather than using these in-memory bitmaps.
                        leftHalf.Save(GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_A.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    if (rightHalf != null)
                    {
                        rightHalf.Save(GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_B.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    // Side-by-side case: trim each half, join the halves horizontally, then write
                    // a stretched 4:3 copy and a version framed by the ad picture.
                    if (map_type == 2)
                    {
                        Bitmap originalImage = new Bitmap(GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_A.jpg"));
                        // newX/newY are the pixels skipped at the left and top, and
                        // fixWidth/fixHeight the pixels dropped at the right and bottom. Each half
                        // therefore loses 8 columns and 6 rows: an 800x600 half becomes 792x594,
                        // read from (4,3).
                        int newX = 4, newY = 3, fixWidth = 4, fixHeight = 3;
                        // A half narrower than 9 pixels or shorter than 7 gives a zero or negative
                        // size, and new Bitmap then throws, ending this stage in the catch below.
                        int newWidth = originalImage.Width - newX - fixWidth;
                        int newHeight = originalImage.Height - newY - fixHeight;
                        Bitmap croppedImage = new Bitmap(newWidth, newHeight);

                        using (Graphics g1 = Graphics.FromImage(croppedImage))
                        {
                            Rectangle sourceRect = new Rectangle(newX, newY, newWidth, newHeight);
                            Rectangle destRect = new Rectangle(0, 0, newWidth, newHeight);
                            g1.DrawImage(originalImage, destRect, sourceRect, GraphicsUnit.Pixel);
                        }                        
                        string filenamePath_A_fixed = GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_A-Fixed.jpg");
                        croppedImage.Save(filenamePath_A_fixed, System.Drawing.Imaging.ImageFormat.Jpeg);

                        // The B half reuses originalImage, which is disposed first so its hold on
                        // the A file is released.
                        originalImage.Dispose();
                        originalImage = new Bitmap(GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_B.jpg"));
                        newWidth = originalImage.Width - newX - fixWidth;
                        newHeight = originalImage.Height - newY - fixHeight;
                        croppedImage = new Bitmap(newWidth, newHeight);

                        using (Graphics g1 = Graphics.FromImage(croppedImage))
                        {
                            Rectangle sourceRect = new Rectangle(newX, newY, newWidth, newHeight);
                            Rectangle destRect = new Rectangle(0, 0, newWidth, newHeight);
                            g1.DrawImage(originalImage, destRect, sourceRect, GraphicsUnit.Pixel);
                        }
                        string filenamePath_B_fixed = GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_B-Fixed.jpg");
                        croppedImage.Save(filenamePath_B_fixed, System.Drawing.Imaging.ImageFormat.Jpeg);
                        originalImage.Dispose();
                        croppedImage.Dispose();

                        // 讀取兩張圖片
                        string filenamePath_A_fixed2 = GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_A-Fixed.jpg");
                        string filenamePath_B_fixed2 = GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_B-Fixed.jpg");
                        // The trimmed halves are read back from their -Fixed files rather than
                        // taken from croppedImage, so the JPEG-encoded pixels are what gets
                        // joined.
                        Bitmap image1 = new Bitmap(filenamePath_A_fixed2);
                        Bitmap image2 = new Bitmap(filenamePath_B_fixed2);

                        // 確保兩張圖片高度相同
                        if (image1.Height != image2.Height)
                        {
                            Console.WriteLine("兩張圖片的高度不同，無法進行合併。");
                            // Mismatched heights return from the whole method before the slide
                            // stage, so this click adds no slide.
                            return;
                        }

                        // 計算合併後圖片的寬度和高度
                        int newImageWidth = image1.Width + image2.Width;
                        // The joined image is as wide as both halves together and as tall as one:
                        // two 792x594 halves give 1584x594.
                        int newImageHeight = image1.Height;

                        // 創建一個新的空白圖像
                        Bitmap combinedImage = new Bitmap(newImageWidth, newImageHeight);

                        // 使用 Graphics 類繪製兩張圖片到新圖像上
                        using (Graphics g1 = Graphics.FromImage(combinedImage))
                        {
                            g1.DrawImage(image1, 0, 0);
                            g1.DrawImage(image2, image1.Width, 0);
                        }
                        // For two-pane layouts, Imagepro_Merge-Fixed.jpg is the slide picture
                        // unless the 4:3 file is chosen below.
                        string filenamePath_Merge_fixed = GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_Merge-Fixed.jpg");
                        combinedImage.Save(filenamePath_Merge_fixed, System.Drawing.Imaging.ImageFormat.Jpeg);
                        Image imageMerge1_fixed = Image.FromFile(filenamePath_Merge_fixed);

                        // Stretches the joined image to exactly 1200x900 without keeping its
                        // aspect ratio; a 1584x594 image is scaled by about 0.76 across and about
                        // 1.52 down.
                        Bitmap resizedImage = new Bitmap(1200, 900);

                        // 繪圖
                        using (Graphics g1 = Graphics.FromImage(resizedImage))
                        {
                            g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            g1.DrawImage(imageMerge1_fixed, 0, 0, 1200, 900);
                        }
                        string filenamePath_Merge_fixed43 = GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_Merge-Fixed_43.jpg");
                        resizedImage.Save(filenamePath_Merge_fixed43, System.Drawing.Imaging.ImageFormat.Jpeg);
                        // 釋放資源
                        image1.Dispose();
                        image2.Dispose();
                        combinedImage.Dispose();
                        resizedImage.Dispose();
                        imageMerge1_fixed.Dispose();

                        //AD
                        string filenamePath_A_ad = GlobalVar.UnixPath(Path.GetDirectoryName(Application.ExecutablePath) + "\\ad_image\\ad.jpg");
                        string filenamePath_B_merge_fixed = GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_Merge-Fixed.jpg");
                        // The ad picture is read from the ad_image folder beside the executable; a
                        // missing file throws here and skips the rest of this stage.
                        Image image1_ad = Image.FromFile(filenamePath_A_ad);
                        Image image2_merge = Image.FromFile(filenamePath_B_merge_fixed);

                       
                       
                        // Both pictures are brought to the smaller of the two heights, and each
                        // keeps its own aspect ratio.
                        int targetHeight = Math.Min(image1_ad.Height, image2_merge.Height);

                        // The width is scaled in proportion and truncated: a 400x1000 ad with
                        // targetHeight 594 gets 237 columns (400/1000*594 = 237.6).
                        newWidth = (int)((float)image1_ad.Width / (float)image1_ad.Height * targetHeight);
                        Bitmap resizedImage1_ad = new Bitmap(newWidth, targetHeight);
                        using (Graphics g1 = Graphics.FromImage(resizedImage1_ad))
                        {
                            g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            float scaleX_multi_AD = (float)newWidth / (float)image1_ad.Width;
                            float scaleY_multi_AD = (float)targetHeight / (float)image1_ad.Height;
                            g1.ScaleTransform(scaleX_multi_AD, scaleY_multi_AD);
                            g1.DrawImage(image1_ad, 0, 0);
                        }

                        newWidth = (int)((float)image2_merge.Width / (float)image2_merge.Height * targetHeight);
                        Bitmap resizedImage2_merge = new Bitmap(newWidth, targetHeight);
                        using (Graphics g1 = Graphics.FromImage(resizedImage2_merge))
                        {
                            g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            float scaleX_multi = (float)newWidth / (float)image2_merge.Width;
                            float scaleY_multi = (float)targetHeight / (float)image2_merge.Height;
                            g1.ScaleTransform(scaleX_multi, scaleY_multi);
                            g1.DrawImage(image2_merge, 0, 0);
                        }

                        // The final strip is ad, joined image, then the ad again, so its width is
                        // twice the resized ad width plus the joined width. The white clear fills
                        // any pixels the draws leave uncovered.
                        Bitmap FULL_Merge_AD = new Bitmap(resizedImage1_ad.Width + resizedImage2_merge.Width + resizedImage1_ad.Width, targetHeight);
                        using (Graphics g1 = Graphics.FromImage(FULL_Merge_AD))
                        {
                            g1.Clear(Color.White);
                            g1.DrawImage(resizedImage1_ad, 0, 0, resizedImage1_ad.Width, resizedImage1_ad.Height);
                            g1.DrawImage(resizedImage2_merge, resizedImage1_ad.Width, 0, resizedImage2_merge.Width, resizedImage2_merge.Height);                           
                            g1.DrawImage(resizedImage1_ad, resizedImage1_ad.Width + resizedImage2_merge.Width, 0, resizedImage1_ad.Width, resizedImage1_ad.Height);
                        }
                        string filenamePath_Merge_fixed_AD = GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_Merge-AD-Fixed.jpg");
                        // In the side-by-side case this framed file is written only for slide type
                        // "1", while the stacked case below always writes it. The slide step in
                        // this method does not read it.
                        if (cmbPPTTYPE.Text == "1") { FULL_Merge_AD.Save(filenamePath_Merge_fixed_AD, System.Drawing.Imaging.ImageFormat.Jpeg); }
                        image1_ad.Dispose();
                        image2_merge.Dispose();
                        resizedImage1_ad.Dispose();
                        resizedImage2_merge.Dispose();
                        FULL_Merge_AD.Dispose();
                    }
                    else if (map_type == -2)
                    {
                        // Stacked case: the same steps as above, but the halves are joined top to
                        // bottom.
                        Bitmap originalImage = new Bitmap(GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_A.jpg"));
                        // This case trims 12 pixels from the left and right and 3 from the top and
                        // bottom: an 800x300 half becomes 776x294.
                        int newX = 12, newY = 3, fixWidth = 12, fixHeight = 3;
                        int newWidth = originalImage.Width - newX - fixWidth;
                        int newHeight = originalImage.Height - newY - fixHeight;
                        Bitmap croppedImage = new Bitmap(newWidth, newHeight);

                        using (Graphics g1 = Graphics.FromImage(croppedImage))
                        {
                            Rectangle sourceRect = new Rectangle(newX, newY, newWidth, newHeight);
                            Rectangle destRect = new Rectangle(0, 0, newWidth, newHeight);
                            g1.DrawImage(originalImage, destRect, sourceRect, GraphicsUnit.Pixel);
                        }
                        string filenamePath_A_fixed = GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_A-Fixed.jpg");
                        croppedImage.Save(filenamePath_A_fixed, System.Drawing.Imaging.ImageFormat.Jpeg);

                        originalImage.Dispose();
                        originalImage = new Bitmap(GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_B.jpg"));
                        newWidth = originalImage.Width - newX - fixWidth;
                        newHeight = originalImage.Height - newY - fixHeight;
                        croppedImage = new Bitmap(newWidth, newHeight);

                        using (Graphics g1 = Graphics.FromImage(croppedImage))
                        {
                            Rectangle sourceRect = new Rectangle(newX, newY, newWidth, newHeight);
                            Rectangle destRect = new Rectangle(0, 0, newWidth, newHeight);
                            g1.DrawImage(originalImage, destRect, sourceRect, GraphicsUnit.Pixel);
                        }
                        string filenamePath_B_fixed = GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_B-Fixed.jpg");
                        croppedImage.Save(filenamePath_B_fixed, System.Drawing.Imaging.ImageFormat.Jpeg);
                        originalImage.Dispose();
                        croppedImage.Dispose();

                        // 讀取兩張圖片
                        string filenamePath_A_fixed2 = GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_A-Fixed.jpg");
                        string filenamePath_B_fixed2 = GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_B-Fixed.jpg");
                        Bitmap image1 = new Bitmap(filenamePath_A_fixed2);
                        Bitmap image2 = new Bitmap(filenamePath_B_fixed2);

                        // 確保兩張圖片寬度相同
                        if (image1.Width != image2.Width)
                        {
                            Console.WriteLine("兩張圖片的高度不同，無法進行合併。");
                            // Mismatched widths return from the method, so this click adds no
                            // slide.
                            return;
                        }

                        // 計算合併後圖片的寬度和高度
                        int newImageWidth = image1.Width;
                        // The stacked result keeps one width and adds the heights: two 776x294
                        // halves give 776x588.
                        int newImageHeight = image1.Height + image2.Height;

                        // 創建一個新的空白圖像
                        Bitmap combinedImage = new Bitmap(newImageWidth, newImageHeight);

                        // 使用 Graphics 類繪製兩張圖片到新圖像上
                        using (Graphics g1 = Graphics.FromImage(combinedImage))
                        {
                            g1.DrawImage(image1, 0, 0);
                            g1.DrawImage(image2, 0, image1.Height);
                        }
                        string filenamePath_Merge_fixed = GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_Merge-Fixed.jpg");
                        combinedImage.Save(filenamePath_Merge_fixed, System.Drawing.Imaging.ImageFormat.Jpeg);
                        
                        image1.Dispose();
                        image2.Dispose();
                        combinedImage.Dispose();

                        Image imageMerge1_fixed = Image.FromFile(filenamePath_Merge_fixed);


                        // As in the side-by-side case, the image is stretched to 1200x900 whatever
                        // the joined image's shape.
                        Bitmap resizedImage = new Bitmap(1200, 900);

                        // 繪圖
                        using (Graphics g1 = Graphics.FromImage(resizedImage))
                        {
                            g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            g1.DrawImage(imageMerge1_fixed, 0, 0, 1200, 900);
                        }
                        string filenamePath_Merge_fixed43 = GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_Merge-Fixed_43.jpg");
                        resizedImage.Save(filenamePath_Merge_fixed43, System.Drawing.Imaging.ImageFormat.Jpeg);
                        imageMerge1_fixed.Dispose();

                        //AD
                        string filenamePath_A_ad = GlobalVar.UnixPath(Path.GetDirectoryName(Application.ExecutablePath)+ "\\ad_image\\ad.jpg"); 
                        string filenamePath_B_merge_fixed = GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_Merge-Fixed.jpg");
                        Image image1_ad = Image.FromFile(filenamePath_A_ad);
                        Image image2_merge = Image.FromFile(filenamePath_B_merge_fixed);

                        int targetHeight = Math.Min(image1_ad.Height, image2_merge.Height);

                        newWidth = (int)((float)image1_ad.Width / (float)image1_ad.Height * targetHeight);
                        Bitmap resizedImage1_ad = new Bitmap(newWidth, targetHeight);
                        using (Graphics g1 = Graphics.FromImage(resizedImage1_ad))
                        {
                            g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            float scaleX_multi_AD = (float)newWidth / (float)image1_ad.Width;
                            float scaleY_multi_AD = (float)targetHeight / (float)image1_ad.Height;
                            g1.ScaleTransform(scaleX_multi_AD, scaleY_multi_AD);
                            g1.DrawImage(image1_ad, 0, 0);
                        }


                        
                        newWidth = (int)((float)image2_merge.Width / (float)image2_merge.Height * targetHeight);
                        Bitmap resizedImage2_merge = new Bitmap(newWidth, targetHeight);
                        using (Graphics g1 = Graphics.FromImage(resizedImage2_merge))
                        {
                            g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            // Here the target size is passed to DrawImage instead of using a scale
                            // transform; the resized bitmap has the same dimensions either way.
                            g1.DrawImage(image2_merge, 0, 0, newWidth, targetHeight);
                        }

                        Bitmap FULL_Merge_AD = new Bitmap(resizedImage1_ad.Width + resizedImage2_merge.Width + resizedImage1_ad.Width, targetHeight);
                        using (Graphics g1 = Graphics.FromImage(FULL_Merge_AD))
                        {
                            g1.Clear(Color.White);
                            g1.DrawImage(resizedImage1_ad, 0, 0, resizedImage1_ad.Width, resizedImage1_ad.Height);
                            g1.DrawImage(resizedImage2_merge, resizedImage1_ad.Width, 0, resizedImage2_merge.Width, resizedImage2_merge.Height);
                            g1.DrawImage(resizedImage1_ad, resizedImage1_ad.Width + resizedImage2_merge.Width, 0, resizedImage1_ad.Width, resizedImage1_ad.Height);
                        }
                        string filenamePath_Merge_fixed_AD = GlobalVar.UnixPath(tempDirectory + "\\" + imageprofilename + "_Merge-AD-Fixed.jpg");
                        // Unlike the side-by-side case, this file is written for every slide type.
                        FULL_Merge_AD.Save(filenamePath_Merge_fixed_AD, System.Drawing.Imaging.ImageFormat.Jpeg);

                        image1_ad.Dispose();
                        image2_merge.Dispose();
                        resizedImage1_ad.Dispose();
                        resizedImage2_merge.Dispose();
                        FULL_Merge_AD.Dispose();
                    }
                }
                
            }
            catch (Exception ex)
            {
                // Any failure in capture or file work is only logged. Execution continues to the
                // slide step with files from earlier runs, if there are any.
                Console.WriteLine("Caught: {0}", ex.Message);
            }
            // 啟動PowerPoint應用程序   
            Microsoft.Office.Interop.PowerPoint.Application pptApplication = new Microsoft.Office.Interop.PowerPoint.Application();
            try
            {
                // A new presentation is made when none is held or its SlideMaster is null. msoTrue
                // asks for it with a window, and it starts at the on-screen 4:3 size.
                if (pptPresentation == null || pptPresentation.SlideMaster==null)
                {
                    pptPresentation = pptApplication.Presentations.Add(MsoTriState.msoTrue);
                    pptPresentation.PageSetup.SlideSize = PpSlideSizeType.ppSlideSizeOnScreen;
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("MainForm.cs - tsbPPT_Click, Exception: "+ex.ToString());
                // If reading the held presentation throws, a fresh one replaces it. This call is
                // outside any try, so a failure here ends the click with an exception.
                pptPresentation = pptApplication.Presentations.Add(MsoTriState.msoTrue);
            }
                // The PowerPoint window is minimized on every click.
                pptApplication.WindowState = PpWindowState.ppWindowMinimized;
            
            // cmbPPTTYPE picks the slide shape: "1" is 4:3, "2" is 16:9 and "3" is 16:10. Any
            // other text keeps the presentation's current size.
            if (cmbPPTTYPE.Text == "1")
            {
            pptPresentation.PageSetup.SlideSize = PpSlideSizeType.ppSlideSizeOnScreen;
            }

            if (cmbPPTTYPE.Text == "2")
            {
                pptPresentation.PageSetup.SlideSize = PpSlideSizeType.ppSlideSizeOnScreen16x9;
            }
            if (cmbPPTTYPE.Text == "3")
            {
                pptPresentation.PageSetup.SlideSize = PpSlideSizeType.ppSlideSizeOnScreen16x10;
            }
            
            // The PpSlideLayout value serves as an index into CustomLayouts, so this takes the
            // custom layout at that position of the slide master, not one looked up by type. The
            // code below expects the new slide to have at least two shapes, the first holding
            // text.
            CustomLayout layout = pptPresentation.SlideMaster.CustomLayouts[PpSlideLayout.ppLayoutText];       
            // Count + 1 appends the slide after the last one.
            Slide slide = pptPresentation.Slides.AddSlide(pptPresentation.Slides.Count + 1, layout);
Console.WriteLine("");
Console.WriteLine(Convert.ToString(layout.Height));
Console.WriteLine(Convert.ToString(layout.Width));
Console.WriteLine("");

            // One pane (map_type 1) has no _Merge-Fixed files: the slide gets that pane's picture.
            string Mfilename = map_type == 1 ? pptFilePath : Path.GetDirectoryName(Application.ExecutablePath) + "\\temp\\Imagepro_Merge-Fixed.jpg";
            // When a title text is configured, shape 1 gets that text and the picture fills shape
            // 2's box as the layout gives it; otherwise the picture is placed by the scale in
            // txtPPTSCALE. This branch always uses Mfilename, so it never takes the 4:3 file.
            if (SystemSettings.SystemParameters.PPT_TEXT != "")
            {
                Microsoft.Office.Interop.PowerPoint.TextRange titleRange = slide.Shapes[1].TextFrame.TextRange;
                titleRange.Text = SystemSettings.SystemParameters.PPT_TEXT;
                titleRange.Font.Name = "Arial";
                titleRange.Font.Size = 32;
                Microsoft.Office.Interop.PowerPoint.Shape pptslide = slide.Shapes[2];            
                if (cmbPPTTYPE.Text == "1")
                {
                    // Both branches insert the same picture at the same place. The file is not
                    // linked but saved inside the presentation, and left, top, width and height
                    // are in points, so the picture is stretched to the placeholder's box.
                    slide.Shapes.AddPicture(Mfilename, MsoTriState.msoFalse, MsoTriState.msoTrue, pptslide.Left, pptslide.Top, pptslide.Width, pptslide.Height);
                }
                else
                {
                    slide.Shapes.AddPicture(Mfilename, MsoTriState.msoFalse, MsoTriState.msoTrue, pptslide.Left, pptslide.Top, pptslide.Width, pptslide.Height);
                }
                   
            }
            else
            {
                // PPTSCALE is the fraction of the slide the picture covers. An empty or
                // non-numeric box leaves it at 1.0, and the parse error goes to Program.TRACKEX.
                float PPTSCALE = 1.0f;
                try
                {
                    PPTSCALE = float.Parse(txtPPTSCALE.Text);
                    Console.WriteLine("");
                    Console.WriteLine(txtPPTSCALE.Text);                   
                    Console.WriteLine("");
                }
                catch (Exception ex)
                {
                    Program.TRACKEX(ex);
                }
                Microsoft.Office.Interop.PowerPoint.Shape pptslide = slide.Shapes[2];            


                string Sfilename = Mfilename;
                // Only slide type "1" with two panes uses the 1200x900 4:3 file; the others use
                // the joined file (or the pane's picture) at its own size.
                if (cmbPPTTYPE.Text == "1" && map_type != 1)
                {
                    Sfilename = Path.GetDirectoryName(Application.ExecutablePath) + "\\temp\\Imagepro_Merge-Fixed_43.jpg";
                }
                   
                // Centres the picture: each margin is half of (1 - PPTSCALE) of the slide,
                // truncated to int. A 720x540 layout with PPTSCALE 0.8 puts it at (72, 54), sized
                // 576x432. The assignments inside the call also move and resize placeholder shape
                // 2 to the same box. A scale above 1 gives negative offsets, so the picture
                // overhangs the slide edges.
                slide.Shapes.AddPicture(Sfilename, MsoTriState.msoFalse, MsoTriState.msoTrue, pptslide.Left = (int)((float)layout.Width * (1 - PPTSCALE) / 2.0f), pptslide.Top = (int)((float)layout.Height * (1 - PPTSCALE) / 2.0f), pptslide.Width = (int)((float)layout.Width * PPTSCALE), pptslide.Height = (int)((float)layout.Height * PPTSCALE));

Console.WriteLine("");               
Console.WriteLine(Convert.ToString((int)((float)layout.Width * (1 - PPTSCALE) / 2.0f)));
Console.WriteLine(Convert.ToString((int)((float)layout.Height * (1 - PPTSCALE) / 2.0f)));
Console.WriteLine(Convert.ToString((int)((float)layout.Width * PPTSCALE)));
Console.WriteLine(Convert.ToString((int)((float)layout.Height * PPTSCALE)));
Console.WriteLine("");
            }
        }
        /// <summary>
        /// Maximizes, raises, focuses and repaints the form while MainForm_Resize_Disable is true,
        /// then clears the flag, so anything that reads it during these calls sees it set.
        /// </summary>
        private void Mainform_refresh()
        {
            MainForm_Resize_Disable = true;
            WindowState = FormWindowState.Maximized;
            BringToFront();
            Focus();
            Refresh();
            MainForm_Resize_Disable = false;
        }
        /// <summary>
        /// Replaces the selected rectangle or ellipse on the active layer with a blurred copy of
        /// the picture area beneath it. The casts below need the selection to be a DrawRectangle or
        /// derive from it, and need the layer to hold a DrawImage. Drawarea_List[active_form_no -
        /// 1] means active_form_no counts from 1.
        /// </summary>
        private void Blur_Operation()
        {          

            int LayerID = Drawarea_List[active_form_no - 1].TheLayers.ActiveLayerIndex;
            DrawObject o = (DrawObject)Drawarea_List[active_form_no - 1].TheLayers[LayerID].Graphics.GetSelected();
            int index = Drawarea_List[active_form_no - 1].TheLayers[LayerID].Graphics.GetSelectedIndex();            
            Console.WriteLine("tsbBlur_Click - o=" + o.ToString() + ", ID=" + o.ID.ToString() + ", index=" + index.ToString());
            Drawarea_List[active_form_no - 1].TheLayers[LayerID].Graphics[index].Dump();
            ToolBlur bl = new ToolBlur();

            Console.WriteLine("tsbBlur_Click - o=" + o.ToString() + ", index=" + index.ToString());
            // get rid of the selected rectangle                

            Rectangle crop_rect = ((DrawRectangle)Drawarea_List[active_form_no - 1].TheLayers[LayerID].Graphics[index]).Rectangle;
            // SelectObjectName finds the layer's picture by its type name; srcImage is a new
            // Bitmap built from it, so the DrawImage's own image is not passed to the blur.
            int image_index = Drawarea_List[active_form_no - 1].TheLayers[LayerID].Graphics.SelectObjectName("ImagePro.DrawImage");
            Console.WriteLine("tsbBlur_Click - image_index=" + image_index.ToString());
            Bitmap srcImage = new Bitmap(((DrawImage)Drawarea_List[active_form_no - 1].TheLayers[LayerID].Graphics[image_index]).TheImage);


            // Converts the rectangle from canvas coordinates to picture pixels: subtract the
            // canvas origin, then add the pan divided by zoom, truncated. For example X 150,
            // Originalpoint.X 50, OriginalPanX 40 and Zoom 2 give 150 - 50 + 20 = 120.
            int newX = crop_rect.X - Drawarea_List[active_form_no - 1].Originalpoint.X + (int)(Drawarea_List[active_form_no - 1].OriginalPanX / Drawarea_List[active_form_no - 1].Zoom);
            int newY = crop_rect.Y - Drawarea_List[active_form_no - 1].Originalpoint.Y + (int)(Drawarea_List[active_form_no - 1].OriginalPanY / Drawarea_List[active_form_no - 1].Zoom);

            Console.WriteLine("crop_rect = " + crop_rect.ToString() + ",Originalpoint = " + Drawarea_List[active_form_no - 1].Originalpoint.ToString());
            // The selection shape is removed only after its rectangle and the picture copy have
            // been taken, and the blurred bitmap takes its place on the layer.
            Drawarea_List[active_form_no - 1].TheLayers[LayerID].Graphics.DeleteIndex(index);


            // _transparence is read as a percentage here: 50 gives a Morphvalue of 0.5.
            o.Morphvalue = GlobalVar._transparence * 0.01f;
            Bitmap result;
            // Only a ToString text exactly equal to ImagePro.DrawRectangle takes the rectangle
            // path. Any other selected type is treated as an ellipse, cut with Crop_Eliipse and
            // added with mode 1 instead of 0.
            if (o.ToString() == "ImagePro.DrawRectangle")
            {
                // Blur_Image gets the whole picture, the mapped region and a fixed strength of 50.
                // The result is placed back at the rectangle's canvas position, not at the mapped
                // pixel position.
                result = new Bitmap(ToolBlur.Blur_Image(srcImage, newX, newY, crop_rect.Width, crop_rect.Height, 50));
                bl.ToolBlur_add_bitmap(Drawarea_List[active_form_no - 1], result, new Point(crop_rect.X, crop_rect.Y), 0, GlobalVar._transparence);
            }
            else
            {
                Bitmap prefillImage;              
                prefillImage = new Bitmap(ToolBlur.Blur_Image(srcImage, newX, newY, crop_rect.Width, crop_rect.Height, 50));                
                // The ellipse is cut from the blurred block starting at its corner, using the
                // rectangle's width and height.
                result = new Bitmap(Crop_Eliipse(prefillImage, 0, 0, crop_rect.Width, crop_rect.Height));
                prefillImage.Dispose();                
                bl.ToolBlur_add_bitmap(Drawarea_List[active_form_no - 1], result, new Point(crop_rect.X, crop_rect.Y), 1, GlobalVar._transparence);
            }
            Console.WriteLine("result.width = " + result.Width.ToString() + ", height = " + result.Height.ToString() + ",newX=" + newX.ToString() + ", newY=" + newY.ToString());
            // The copies are disposed only after the tool has added its bitmap; the forced
            // GC.Collect then reclaims unreferenced image memory at once.
            DoMouseClick();
            srcImage.Dispose();
            result.Dispose();
            GC.Collect();            
        }
        /// <summary>
        /// Returns true when the selected object's ToString text contains type, as a case-sensitive
        /// substring test. "Rectangle" matches ImagePro.DrawRectangle, and "Draw" matches every
        /// type with that in its name.
        /// </summary>
        private bool SelectedObjectContain(string type)
        {
            
            int LayerID = Drawarea_List[active_form_no - 1].TheLayers.ActiveLayerIndex;
            string mystr = Drawarea_List[active_form_no - 1].TheLayers[LayerID].Graphics.GetSelected().ToString();            
            if (mystr.Contains(type))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same steps as Blur_Operation, but the region is cut out with Crop_Rectangle first, and
        /// AdjustToMosaic works on that piece alone. Unlike the blur, it reads the form's own
        /// _transparence rather than GlobalVar._transparence, and it does not set Morphvalue.
        /// </summary>
        public  void Mosaic_Operation()
        {          

            int LayerID = Drawarea_List[active_form_no - 1].TheLayers.ActiveLayerIndex;
            DrawObject o = (DrawObject)Drawarea_List[active_form_no - 1].TheLayers[LayerID].Graphics.GetSelected();
            int index = Drawarea_List[active_form_no - 1].TheLayers[LayerID].Graphics.GetSelectedIndex();            
            Console.WriteLine("tsbMosaic_Click - o=" + o.ToString() + ", ID=" + o.ID.ToString() + ", index=" + index.ToString());
            Drawarea_List[active_form_no - 1].TheLayers[LayerID].Graphics[index].Dump();
            ToolMosaic ms = new ToolMosaic();
            Console.WriteLine("tsbMosaic_Click - o=" + o.ToString() + ", index=" + index.ToString());
            // get rid of the selected rectangle
            Rectangle crop_rect = ((DrawRectangle)Drawarea_List[active_form_no - 1].TheLayers[LayerID].Graphics[index]).Rectangle;
            int image_index = Drawarea_List[active_form_no - 1].TheLayers[LayerID].Graphics.SelectObjectName("ImagePro.DrawImage");
            Console.WriteLine("tsbMosaic_Click - image_index=" + image_index.ToString());
            Bitmap srcImage = new Bitmap(((DrawImage)Drawarea_List[active_form_no - 1].TheLayers[LayerID].Graphics[image_index]).TheImage);


            // Same mapping from canvas coordinates to picture pixels as in Blur_Operation.
            int newX = crop_rect.X - Drawarea_List[active_form_no - 1].Originalpoint.X + (int)(Drawarea_List[active_form_no - 1].OriginalPanX / Drawarea_List[active_form_no - 1].Zoom);
            int newY = crop_rect.Y - Drawarea_List[active_form_no - 1].Originalpoint.Y + (int)(Drawarea_List[active_form_no - 1].OriginalPanY / Drawarea_List[active_form_no - 1].Zoom);
            Console.WriteLine("crop_rect = " + crop_rect.ToString() + ",Originalpoint = " + Drawarea_List[active_form_no - 1].Originalpoint.ToString() + ",PanX=" + Drawarea_List[active_form_no - 1].OriginalPanX.ToString()+ ", PanY =" + Drawarea_List[active_form_no - 1].OriginalPanY.ToString());
            // The cut-out is taken before the selection is deleted; unlike the blur, the mosaic
            // only ever sees this piece of the picture.
            Bitmap fillImage = Crop_Rectangle(srcImage, newX, newY, crop_rect.Width, crop_rect.Height);
            Drawarea_List[active_form_no - 1].TheLayers[LayerID].Graphics.DeleteIndex(index);            

            Bitmap result;
            if (o.ToString() == "ImagePro.DrawRectangle")
            {
                // _transparence goes both to AdjustToMosaic and to the add call; mode 0 places a
                // plain rectangle.
                result = new Bitmap(ToolMosaic.AdjustToMosaic(fillImage, _transparence));
                ms.ToolMosaic_add_bitmap(Drawarea_List[active_form_no - 1], result, new Point(crop_rect.X, crop_rect.Y), 0, _transparence);
            }
            else
            {
                Bitmap prefillImage;               
                // Ellipse path: the whole block is mosaicked first, then the ellipse is cut out of
                // it and added with mode 1.
                prefillImage = new Bitmap(ToolMosaic.AdjustToMosaic(fillImage, _transparence));
                result = new Bitmap(Crop_Eliipse(prefillImage, 0, 0, crop_rect.Width, crop_rect.Height));
                prefillImage.Dispose();
                ms.ToolMosaic_add_bitmap(Drawarea_List[active_form_no - 1], result, new Point(crop_rect.X, crop_rect.Y), 1, _transparence);
            }
            Console.WriteLine("result.width = " + result.Width.ToString() + ", height = " + result.Height.ToString() + ",newX=" + newX.ToString() + ", newY=" + newY.ToString());
            DoMouseClick();
            fillImage.Dispose();
            srcImage.Dispose();            
            result.Dispose();                      
            GC.Collect();         
        }
    }
}
