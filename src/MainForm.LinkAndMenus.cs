/*
 * Handles the main window's toolbar and menu actions across its list of drawing areas. These cover
 * the mosaic, link and calibration modes, rotation, quick deletion, profile loading, INI access,
 * JPEG saving, delayed simulated clicks, and database checking, backup and restart. Most handlers
 * act on the active area, Drawarea_List[active_form_no - 1], since active_form_no is one-based;
 * when ZoomAll is set they act on the first Math.Abs(map_type) areas instead. Form-level values
 * such as Link, _correction, _correct_length and _correctOn reach the areas only through the
 * *_sync_drawarea methods, each followed by Invalidate so the change is repainted. Toolbar
 * handlers flip Checked first and then choose icon and state from the new value.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ClassLibrary;
using Ookii.Dialogs;

namespace ImagePro
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Toggles mosaic mode. Pan mode, GlobalVar.morphon and BlurOn are cleared on every click,
        /// and pan mode is switched back on only when mosaic is turned off.
        /// </summary>
        private void tsbMosaic_Click(object sender, EventArgs e)
        {
            Set_PanMode(false);
            GlobalVar.morphon = false;
            this.BlurOn = false;
            // The active layer index is read once here and reused by both branches below, so every
            // check and deletion targets the active layer of the active area.
            int layer = Drawarea_List[active_form_no - 1].TheLayers.ActiveLayerIndex;
            // Checked is flipped before anything else, so every test of tsbMosaic.Checked below
            // sees the new state. For example, a click on an unchecked button enters the "turn on"
            // path.
            tsbMosaic.Checked = !tsbMosaic.Checked;
            if (tsbMosaic.Checked)
            {
                tsbMosaic.Image = global::ImagePro.Properties.Resources._a_mosaic_Invert;
                MosaicOn = true;
            }
            else
            {
                tsbMosaic.Image = global::ImagePro.Properties.Resources._a_mosaic;
                MosaicOn = false;
                Set_PanMode(true);
            }

            // When turning on, the action depends on the selection. With exactly one selected
            // object matching "Mosaic", nothing more happens. With exactly one selected rectangle
            // or ellipse, Mosaic_Operation is applied to it and the tool returns to Pointer. In
            // any other case CommandMosaic runs.
            if (tsbMosaic.Checked)
            {
                if (Drawarea_List[active_form_no - 1].TheLayers[layer].Graphics.SelectionCount == 1 && SelectedObjectContain("Mosaic"))
                {
                    // This early return also skips the forced garbage collection at the end of the
                    // method. The icon and MosaicOn have already been set by this point.
                    return;
                }
                else if (Drawarea_List[active_form_no - 1].TheLayers[layer].Graphics.SelectionCount == 1 &&
                    (SelectedObjectContain(typeof(ImagePro.DrawRectangle).ToString()) || SelectedObjectContain(typeof(ImagePro.DrawEllipse).ToString())))
                {
                    Mosaic_Operation();
                    Drawarea_List[active_form_no - 1].ActiveTool = DrawArea.DrawToolType.Pointer;
                }
                else
                {
                    CommandMosaic();
                }
            }
            else
            {
                // When turning off, SelectObjectName is queried with the DrawBitmap type name. Any
                // result other than -1 leads to DeleteSelection on that layer; with -1 the layer
                // is left untouched.
                if (Drawarea_List[active_form_no - 1].TheLayers[layer].Graphics.SelectObjectName(typeof(ImagePro.DrawBitmap).ToString()) != -1)
                {
                    Drawarea_List[active_form_no - 1].TheLayers[layer].Graphics.DeleteSelection();
                }
            }
            // A full garbage collection is forced on every path through this method except the
            // early return above.
            System.GC.Collect();
        }


        /// <summary>
        /// 連動設定
        /// </summary>

        private void Link_sync_drawarea()
        {
            // Copies the form's Link flag into the areas. Math.Abs lets a negative map_type still
            // give the area count; for example, map_type -4 updates areas 0 to 3. Without ZoomAll,
            // only the active area is updated.
            if (ZoomAll)
            {
                for (int i = 0; i < Math.Abs(map_type); i++)
                {
                    Drawarea_List[i].Link = Link;
                    Drawarea_List[i].Invalidate();
                }
            }
            else
            {
                Drawarea_List[active_form_no - 1].Link = Link;
                Drawarea_List[active_form_no - 1].Invalidate();
            }
        }

        /// <summary>
        /// Invoke runs the update on the UI thread, so this can be called from worker threads. The
        /// button's check state and icon are set from the active area's Link flag. A failure, such
        /// as calling Invoke before the window handle exists, is logged through TRACKEX rather than
        /// thrown.
        /// </summary>
        public void Link_State()
        {
            try
            {
                this.Invoke(new Action(() => {
                if (Drawarea_List[active_form_no - 1].Link)
                {
                    tsbLink.Checked = true;
                    tsbLink.Image = global::ImagePro.Properties.Resources.Sync_Invert;
                }
                else
                {
                    tsbLink.Checked = false;
                    tsbLink.Image = global::ImagePro.Properties.Resources.Sync;
                }
            }));
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "Link_State");
            }
        }

        /// <summary>
        /// Resets linking on a fixed nine areas regardless of map_type, so Drawarea_List must hold
        /// at least nine entries. Each area gets Link false, line degree 0 and length 1. Only the
        /// active layer of each area has its DrawLink objects removed.
        /// </summary>
        public void reset_Link_State()
        {
            for (int i = 0; i < 9; i++)
            {
                Drawarea_List[i].Link = false;
                Drawarea_List[i].Link_LineDegree = 0;
                Drawarea_List[i].Link_length = 1;
                int layer = Drawarea_List[i].TheLayers.ActiveLayerIndex;
                Drawarea_List[i].TheLayers[layer].Graphics.DeletebyName("ImagePro.DrawLink");
            }
            // The toolbar button is reset on the UI thread after all areas are cleared.
            this.Invoke(new Action(() =>
            {
                tsbLink.Checked = false;
                tsbLink.Image = global::ImagePro.Properties.Resources.Sync;
            }));

        }

        /// <summary>
        /// Same reset as the parameterless overload, but for one area. page is a zero-based index
        /// into Drawarea_List, unlike the one-based active_form_no. The toolbar button is unchecked
        /// even when other areas are still linked.
        /// </summary>
        public void reset_Link_State(int page)
        {
            Drawarea_List[page].Link = false;
            Drawarea_List[page].Link_LineDegree = 0;
            Drawarea_List[page].Link_length = 1;
            int layer = Drawarea_List[page].TheLayers.ActiveLayerIndex;
            Drawarea_List[page].TheLayers[layer].Graphics.DeletebyName("ImagePro.DrawLink");
            this.Invoke(new Action(() =>
            {
                tsbLink.Checked = false;
                tsbLink.Image = global::ImagePro.Properties.Resources.Sync;
            }));

        }


        /// <summary>
        /// 校正設定
        /// </summary>

        #region -- 校正棒 --

        private void correction_sync_drawarea()
        {
            // Copies _correction into every area in view under ZoomAll, or only into the active
            // area otherwise, then repaints each updated area.
            if (ZoomAll)
            {
                for (int i = 0; i < Math.Abs(map_type); i++)
                {
                    Drawarea_List[i].Correction = _correction;
                    Drawarea_List[i].Invalidate();
                }
            }
            else
            {
                Drawarea_List[active_form_no - 1].Correction = _correction;
                Drawarea_List[active_form_no - 1].Invalidate();
            }
        }

        /// <summary>
        /// Same pattern for _correct_length. Each updated area repaints so the new calibration
        /// length shows at once.
        /// </summary>
        private void correct_length_sync_drawarea()
        {
            if (ZoomAll)
            {
                for (int i = 0; i < Math.Abs(map_type); i++)
                {
                    Drawarea_List[i].Correct_length = _correct_length;
                    Drawarea_List[i].Invalidate();
                }
            }
            else
            {
                Drawarea_List[active_form_no - 1].Correct_length = _correct_length;
                Drawarea_List[active_form_no - 1].Invalidate();
            }
        }

        /// <summary>
        /// Copies _correctOn into the areas using the same ZoomAll rule as the other sync methods.
        /// </summary>
        private void correctOn_sync_drawarea()
        {
            if (ZoomAll)
            {
                for (int i = 0; i < Math.Abs(map_type); i++)
                {
                    Drawarea_List[i].CorrectOn = _correctOn;
                    Drawarea_List[i].Invalidate();
                }
            }
            else
            {
                Drawarea_List[active_form_no - 1].CorrectOn = _correctOn;
                Drawarea_List[active_form_no - 1].Invalidate();
            }
            // When calibration is on, every one of the first Math.Abs(map_type) areas is switched
            // to the Line tool, even without ZoomAll when only the active area received the flag.
            // Turning calibration off leaves the tool unchanged.
            for (int i = 0; i < Math.Abs(map_type); i++)
            {
                if (_correctOn)
                {
                    Drawarea_List[i].ActiveTool = DrawArea.DrawToolType.Line;
                }
            }

        }

        #endregion -- 校正棒 --

        public void Correction_State()
        {
            try
            {
                this.Invoke(new Action(() => {
                   bool state = Drawarea_List[active_form_no - 1].Correction;
               }));
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "Correction_State");
            }
        }

        /// <summary>
        /// Clears the Correction flag on the first Math.Abs(map_type) areas. No repaint is
        /// requested here.
        /// </summary>
        public void reset_Correction_State()
        {
            for (int i = 0; i < Math.Abs(map_type); i++)
            {
                Drawarea_List[i].Correction = false;
            }
            this.Invoke(new Action(() =>
            {
            }));

        }

        /// <summary>
        /// Linking needs more than one workspace, so map_type equal to 1 shows a message and leaves
        /// the button state unchanged.
        /// </summary>
        private void tsbLink_Click(object sender, EventArgs e)
        {
            if (map_type == 1)
            {
                FlexibleMessageBox.Show(GlobalVar.get_msg("單一工作區無法啟動連動"));
                return;
            }
            // Enabling shows the drawing hint unless ImageProNOHINT is "Y", then starts
            // CommandLink. Neither Link nor the icon is set on this path; Link_State can set the
            // icon later from the active area's Link flag.
            tsbLink.Checked = !tsbLink.Checked;
            if (tsbLink.Checked)
            {
                if (SystemSettings.SystemParameters.ImageProNOHINT != "Y")
                {
                    FlexibleMessageBox.Show(GlobalVar.get_msg("請劃一條直線來啟動連動"));
                }
                CommandLink();
                
            }
            else
            {
                // Both branches clear DrawLink objects from each area's active layer and set Link
                // false on all of the first Math.Abs(map_type) areas. The non-ZoomAll branch then
                // repeats the step for the active area.
                if (ZoomAll)
                {
                    for (int i = 0; i < Math.Abs(map_type); i++)
                    {
                        int layer = Drawarea_List[i].TheLayers.ActiveLayerIndex;
                        Drawarea_List[i].TheLayers[layer].Graphics.DeletebyName("ImagePro.DrawLink");
                        Drawarea_List[i].Link = false;
                    }
                }
                else
                {
                    // 取消連動狀態
                    for (int i = 0; i < Math.Abs(map_type); i++)
                    {
                        int layer = Drawarea_List[i].TheLayers.ActiveLayerIndex;
                        Drawarea_List[i].TheLayers[layer].Graphics.DeletebyName("ImagePro.DrawLink");
                        Drawarea_List[i].Link = false;
                    }
                    int layer1 = Drawarea_List[active_form_no - 1].TheLayers.ActiveLayerIndex;
                    Drawarea_List[active_form_no - 1].TheLayers[layer1].Graphics.DeletebyName("ImagePro.DrawLink");
                    Drawarea_List[active_form_no - 1].Link = false;
                }
                // The form-level Link flag, the icon and the closing message are handled once,
                // after every area has been cleared.
                Link = false;
                tsbLink.Image = global::ImagePro.Properties.Resources.Sync;
                FlexibleMessageBox.Show(GlobalVar.get_msg("連動關閉，若需再連動，請再重新點選開啟"));
            }
        }

        /// <summary>
        /// Toggles calibration mode. It assigns the CorrectOn property rather than the _correctOn
        /// field, so any logic in that property's setter runs, and the icon follows the new Checked
        /// value.
        /// </summary>
        private void tsbCorrectOn_Click(object sender, EventArgs e)
        {
            tsbCorrectOn.Checked = !tsbCorrectOn.Checked;
            if (tsbCorrectOn.Checked)
            {
                CorrectOn = true;
                tsbCorrectOn.Image = global::ImagePro.Properties.Resources.MenuViewRulersIcon_Invert;
            }
            else
            {
                CorrectOn = false;
                tsbCorrectOn.Image = global::ImagePro.Properties.Resources.MenuViewRulersIcon;
                
            }
        }

        #region -- 快速刪除鈕 --

        /// <summary>
        /// Calls CutObject on each area in view under ZoomAll, otherwise only on the active area.
        /// </summary>
        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (ZoomAll)
            {
                for (int i = 0; i < Math.Abs(map_type); i++)
                {
                    Drawarea_List[i].CutObject();
                }
            }
            else
            {
                Drawarea_List[active_form_no - 1].CutObject();
            }
        }

        #endregion -- 快速刪除鈕 --

        #region -- 影像匯入 --

        /// <summary>
        /// Opens an image through the F3 handler, then starts the pan timer with 1000 as its
        /// argument.
        /// </summary>
        private void btnImg_Click(object sender, EventArgs e)
        {
            F3_Open_Click();
            PAN_timer_start(1000);
        }

        #endregion -- 影像匯入 --

        /// <summary>
        /// WinForms raises MouseWheel with a HandledMouseEventArgs. Marking it handled stops the
        /// wheel from stepping the transparency value, so it changes only through the arrows or
        /// typing.
        /// </summary>
        private void nudTransparence_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Applies a new transparency value. When mosaic mode is on, the mosaic is rebuilt first
        /// and its elapsed seconds are written to the console. The areas in view are then
        /// repainted.
        /// </summary>
        private void nudTransparence_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A 10 ms pause runs before any work on every value change, on the UI thread.
                Thread.Sleep(10);
                DateTime timeStart = DateTime.Now;
                try
                {
                    if (tsbMosaic.Checked)
                    {
                        Mosaic_redraw();
                        System.Console.WriteLine("Mosaic_redraw need = " + DateTime.Now.Subtract(timeStart).TotalSeconds.ToString());
                    }
                    if (ZoomAll)
                    {
                        for (int i = 0; i < Math.Abs(map_type); i++)
                        {
                            Drawarea_List[i].Invalidate();
                        }
                    }
                    else
                    {
                        Drawarea_List[active_form_no - 1].Invalidate();
                    }
                }
                catch (Exception ex)
                {
                    Program.TRACKEX(ex, "nudTransparence_ValueChanged");
                }
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "nudTransparence_ValueChanged");
            }

        }

        /// <summary>
        /// Prints the process's memory counters to the console.
        /// </summary>
        public static void MemoryUsage()
        {
            Process proc = Process.GetCurrentProcess();
            // The proc.PrivateMemorySize64 will returns the private memory usage in byte.   
            Console.WriteLine("Current process: {0}", proc.ToString());
            Console.WriteLine("Private Memory: {0}", proc.PrivateMemorySize64);
            Console.WriteLine("Virtual Memory: {0}", proc.VirtualMemorySize64);
            Console.WriteLine("Working Set: {0}", proc.WorkingSet64);
            Console.WriteLine("Paged Memory: {0}", proc.PagedMemorySize64);
            Console.WriteLine("Paged System Memory: {0}", proc.PagedSystemMemorySize64);
            Console.WriteLine("Non-paged System Memory: {0}", proc.NonpagedSystemMemorySize64);
            // GetTotalMemory with forceFullCollection true runs a collection before measuring, so
            // this line can pause the caller.
            Console.WriteLine("TotalMomory: {0}", GC.GetTotalMemory(forceFullCollection: true));
        }


        /// <summary>
        /// Sets the active area's absolute rotation from the numeric box. It also stores the
        /// negated angle in GlobalVar.current_rotation; for example, 90 is stored as -90. It then
        /// starts the link timer with 100.
        /// </summary>
        private void nudRotate_ValueChanged(object sender, EventArgs e)
        {
            
            // Degrees are converted to radians only for the log line. For example, 90 gives about
            // 1.5708, with sine 1 and cosine about 0.
            double mathresult = (float)nudRotate.Value * (Math.PI / 180);
            Console.WriteLine("nudRotate_ValueChanged, Rot = " + ((int)nudRotate.Value).ToString() + ", SIN = " + Math.Sin(mathresult).ToString()
                + ", Cos = " + Math.Cos(mathresult).ToString());
            Rototaion((float)nudRotate.Value);
            GlobalVar.current_rotation = (float)nudRotate.Value * -1f;
            Link_timer_start(100);
        }

        /// <summary>
        /// Forwards the angle unchanged. The rotation is absolute, not added to the current angle.
        /// </summary>
        private void Rototaion(float rotate)
        {
            RotateDrawing_abs(rotate);
        }

        /// <summary>
        /// Sets an absolute rotation on each selected object in the active layer, then wraps it
        /// into the range 0 to under 360 with a single 360 step. For example, -30 becomes 330 and
        /// 370 becomes 10. Input is therefore expected between -360 and just under 720.
        /// </summary>
        private void RotateObject_abs(float p)
        {
            int layer = Drawarea_List[active_form_no - 1].TheLayers.ActiveLayerIndex;
            for (int i = 0; i < Drawarea_List[active_form_no - 1].TheLayers[layer].Graphics.Count; i++)
            {
                if (Drawarea_List[active_form_no - 1].TheLayers[layer].Graphics[i].Selected)
                {
                    Drawarea_List[active_form_no - 1].TheLayers[layer].Graphics[i].Rotation = p;
                    if (Drawarea_List[active_form_no - 1].TheLayers[layer].Graphics[i].Rotation < 0)
                    {
                        Drawarea_List[active_form_no - 1].TheLayers[layer].Graphics[i].Rotation += 360;
                    }
                    else if (Drawarea_List[active_form_no - 1].TheLayers[layer].Graphics[i].Rotation >= 360)
                    {
                        Drawarea_List[active_form_no - 1].TheLayers[layer].Graphics[i].Rotation -= 360;
                    }
                    Console.WriteLine("RotateObject_abs {0}, rotation = {1}", p,
                        Drawarea_List[active_form_no - 1].TheLayers[layer].Graphics[i].Rotation);
                }
            }
            // The area repaints once after all selected objects are updated, then AdjustLINK runs.
            Drawarea_List[active_form_no - 1].Invalidate();
            AdjustLINK();
        }

        /// <summary>
        /// Applies the same single-step wrap to the whole active area's Rotation. For example, -90
        /// becomes 270. The area then repaints and AdjustLINK runs.
        /// </summary>
        private void RotateDrawing_abs(float p)
        {
            Drawarea_List[active_form_no - 1].Rotation = p;
            if (Drawarea_List[active_form_no - 1].Rotation < 0)
            {
                Drawarea_List[active_form_no - 1].Rotation += 360;
            }
            else if (Drawarea_List[active_form_no - 1].Rotation >= 360)
            {
                Drawarea_List[active_form_no - 1].Rotation -= 360;
            }

            Drawarea_List[active_form_no - 1].Invalidate();
            AdjustLINK();
        }

        #region -- tsbWPS --
        private void tsbWPS_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region -- 開啟病歷 --

        /// <summary>
        /// Runs ffmpeg in a hidden window to write one 320x240 MJPEG frame of the video to the
        /// thumbnail path, then loads that file as a Bitmap. Process.Start resolves "ffmpeg"
        /// through the usual executable search, so it must be reachable from the working directory
        /// or PATH.
        /// </summary>
        public static Bitmap GetThumbnail(string video, string thumbnail)
        {
            // Both paths are wrapped in double quotes so paths with spaces stay single arguments.
            var args = "-itsoffset -1  -i \"" + video + "\" -vcodec mjpeg -vframes 1 -an -f rawvideo -s 320x240 \"" + thumbnail + "\"";
            var psi = new ProcessStartInfo()
            {
                WindowStyle = ProcessWindowStyle.Hidden,
                FileName = "ffmpeg",
                Arguments = args
            };

            var proc = new Process() { StartInfo = psi };
            proc.Start();
            // WaitForExit(5000) returns when the process exits or after five seconds, whichever
            // comes first; the method continues either way. If the thumbnail file is missing,
            // File.ReadAllBytes in LoadImage throws.
            proc.WaitForExit(5000);


            return LoadImage(thumbnail);
        }

        /// <summary>
        /// Reads the whole file into memory and decodes from a MemoryStream. Image.FromFile would
        /// keep the file locked; this way the thumbnail file stays free to overwrite or delete
        /// while the bitmap lives.
        /// </summary>
        private static Bitmap LoadImage(string path)
        {
            return (Bitmap)Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
        }

        #endregion -- 開啟病歷 --

        #region -- 個人描述檔 --

        /// <summary>
        /// Loads the annotation profile stored beside the active image in a "pro" subfolder with
        /// the same base name. For example, C:\img\a.jpg maps to C:\img\pro\a.pro. If the image
        /// file itself is missing, only the pause and simulated click run.
        /// </summary>
        private void tsbProfile_Click(object sender, EventArgs e)
        {
           // 查看該圖是否已有標註檔，如果有，則開啟
            if (File.Exists(Drawarea_List[active_form_no - 1].Imagefile))
            {
                String filepath = Path.GetDirectoryName(Drawarea_List[active_form_no - 1].Imagefile);
                String imagefilename = Path.GetFileNameWithoutExtension(Drawarea_List[active_form_no - 1].Imagefile);
                String profilefile = filepath + "\\pro\\" + imagefilename + ".pro";
                if (File.Exists(profilefile))
                {
                    tsbProfile.Image = global::ImagePro.Properties.Resources.Pictures_icon_invert;
                    // The area is hidden while clearAll empties it and LoadDrawArea reads the
                    // profile, and is shown again afterwards.
                    Drawarea_List[active_form_no - 1].Hide();
                    clearAll(active_form_no - 1);
                    Drawarea_List[active_form_no - 1].LoadDrawArea(profilefile);
                    Drawarea_List[active_form_no - 1].Show();
                }
                else
                {
                    tsbProfile.Image = global::ImagePro.Properties.Resources.Pictures_icon;
                    // The message shows the full profile path that was expected, and the icon
                    // returns to its normal state.
                    FlexibleMessageBox.Show(GlobalVar.get_msg("找不到標註檔案 ") + profilefile);
                }
            }
            // The 300 ms pause blocks the UI thread before DoMouseClick runs.
            Thread.Sleep(300);
            DoMouseClick();
        }
        #endregion -- 個人描述檔 --

        #region -- tsbSplitScreen --
        /// <summary>
        /// Shows the hint button with the split-screen button's text and opens its drop-down as
        /// soon as the mouse hovers.
        /// </summary>
        private void tsbSplitScreen_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
            btnToolStripHint.Text = tsbSplitScreen.Text;
            Console.WriteLine("tsbSplitScreen_MouseHover Occurs");
            tsbSplitScreen.ShowDropDown();
        }
        private void tsbLine_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the hint button without changing its text, so it keeps whatever text the last
        /// hover set.
        /// </summary>
        private void tsbPen_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
            Console.WriteLine("tsbPen_MouseHover Occurs");
        }
        #endregion

        #region -- Test --
        /// <summary>
        /// Blocks the calling thread for one second, then raises btnrotate's Click event through
        /// PerformClick.
        /// </summary>
        public void btnclick()
        {
            Thread.Sleep(1000);
            btnrotate.PerformClick();
        }
        #endregion -- Test --

        #region Java交換處理區

        /// <summary>
        /// Shows or hides the quick-delete menu item.
        /// </summary>
        public void tsmDelete_setVisible(bool visible)
        {
            deleteToolStripMenuItem1.Visible = visible;
        }

        #region -- 內部方法 --

        /// <summary>
        /// Saves an image as JPEG with the given quality, passed as a GDI+ Encoder.Quality
        /// parameter, normally 0 to 100. If no JPEG encoder is installed, the method returns
        /// without saving or reporting. Any other failure is shown to the user as a message box.
        /// </summary>
        private void saveJpeg(String path, Image img, long quality)
        {
            try
            {
                // Encoder parameter for image quality
                EncoderParameter qualityParam = new EncoderParameter(
                System.Drawing.Imaging.Encoder.Quality, quality);
                // Jpeg image codec
                ImageCodecInfo jpegCodec = this.getEncoderInfo("image/jpeg");
                if (jpegCodec == null) return;
                EncoderParameters encoderParams = new EncoderParameters(1);
                encoderParams.Param[0] = qualityParam;
                img.Save(path, jpegCodec, encoderParams);
            }
            catch (Exception ex)
            {
                FlexibleMessageBox.Show("MainForm.cs - saveJpeg Exception: " + ex.ToString());
            }
        }

        /// <summary>
        /// Searches the installed GDI+ encoders for an exact, case-sensitive MIME type match and
        /// returns the first hit, or null when none matches.
        /// </summary>
        private ImageCodecInfo getEncoderInfo(String mimeType)
        {
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            for (int j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        /// <summary>
        /// Copies a file under its own name into a folder the user picks, starting at
        /// PhotoSavePath. For example, D:\img\x.jpg with folder E:\out gives E:\out\x.jpg. The
        /// result is false on cancel, and also when the copy throws, such as when the target
        /// already exists.
        /// </summary>
        private bool SaveAsFile(string filename)
        {
            using (VistaFolderBrowserDialog dialog = new VistaFolderBrowserDialog())
            {
                dialog.SelectedPath = SystemSettings.PhotoManagements.PhotoSavePath;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        string f = dialog.SelectedPath + "\\" + Path.GetFileName(filename);
                        Program.TRACKA("SaveAsFile, old file = " + filename + ", new file = " + f);
                        File.Copy(filename, f);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Program.TRACKEX(ex, "SaveAsFile");
                        return false;
                    }
                }
            }
            return false;
        }

        #endregion -- 內部方法 --

        #region -- Control --

        #region -- ini --

        /// <summary>
        /// Reads a value from CONFIG.ini in the startup folder through the Windows profile API. A
        /// missing key returns the empty default. The 255-character buffer truncates longer values
        /// to 254 characters.
        /// </summary>
        public String ReadIniValue(String Section, String Key)
        {
            StringBuilder sb = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", sb, 255, System.Windows.Forms.Application.StartupPath + @"\CONFIG.ini");
            return sb.ToString();
        }

        /// <summary>
        /// Writes the key into CONFIG.ini in the startup folder. The Windows profile API creates
        /// the section or key when absent.
        /// </summary>
        public void WriteIniValue(String Section, String Key, String Value)
        {
            WritePrivateProfileString(Section, Key, Value, System.Windows.Forms.Application.StartupPath + @"\CONFIG.ini");
        }

        #endregion -- ini --

        #region -- 啟動檔讀取 --

        private void F9_Click()
        {
           
        }

        #endregion -- User啟動檔讀取 --

        #region -- 影像模式 --

        /// <summary>
        /// Schedules one simulated click 500 ms later. AutoReset false makes the timer fire once.
        /// System.Timers raises Elapsed on a thread-pool thread, so the click handler runs off the
        /// UI thread. aTimer is a static field and is replaced on each call.
        /// </summary>
        private static void SetTimer_DoMouseClick()
        {
            // Create a timer
            aTimer = new System.Timers.Timer(500);
            // Hook up the Elapsed event for the timer. 
            aTimer.Elapsed -= OnTimedEvent;
            aTimer.Elapsed += OnTimedEvent;
            aTimer.AutoReset = false;
            aTimer.Enabled = true;
        }

        // Specify what you want to happen when the Elapsed event is raised.
        private static void OnTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            // The shared timer is stopped and disposed inside its own handler, then the click is
            // sent at the current cursor position.
            aTimer.Stop();
            aTimer.Dispose();
            Console.WriteLine("The Elapsed event was raised at {0:HH:mm:ss.fff}", e.SignalTime);
            DoMouseClick_CurrentPosition();
        }

        /// <summary>
        /// Toggles whether the active area draws its annotations, gives it focus and repaints it.
        /// The delayed simulated click follows 500 ms later.
        /// </summary>
        private void F10_Click()
        {
            Drawarea_List[active_form_no - 1].HideDraw = !Drawarea_List[active_form_no - 1].HideDraw;  //hide the marking draw 
            Drawarea_List[active_form_no - 1].Focus();
            Drawarea_List[active_form_no - 1].Invalidate();
            SetTimer_DoMouseClick();
        }

        #endregion -- 影像模式 --

        #region -- 退出 --

        /// <summary>
        /// Close raises the form's closing events before the window goes away.
        /// </summary>
        private void muExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion -- 退出 --

        #region -- 指定影像路徑 --

        /// <summary>
        /// Stores the chosen folder in the path field when the dialog returns OK or Yes. On any
        /// other result, path is left unchanged.
        /// </summary>
        private void muSelectVideoPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "請選擇資料夾";
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK || result == DialogResult.Yes)
            {
                path = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Rebuilds imgTuple from the areas in view. Each area whose Imagefile exists adds one
        /// entry of full path, extension and the capture time from ImageFolder.GetTakePicDateTime,
        /// in area order. If imgTuple is null, the first Add throws and the catch logs it.
        /// </summary>
        private void ImagesInFile()
        {
            try
            {
                // Check if the files exist !!!
                FileInfo imgFile;
                int NumOfFiles = 0;

                if ((imgTuple != null) && (imgTuple.Count != 0))
                {
                    imgTuple.Clear();
                }

                // This first pass only counts existing files for the console log; the second pass
                // builds the entries.
                for (int i = 0; i < Math.Abs(Map_type); i++)
                {
                    if (File.Exists(DrawArea_List[i].Imagefile))
                    {
                        NumOfFiles++;
                    }
                }
                Console.WriteLine("ImageInFile - NumOfFiles = " + NumOfFiles.ToString());

                for (int i = 0; i < Math.Abs(Map_type); i++)
                {
                    if (File.Exists(DrawArea_List[i].Imagefile))
                    {
                        imgFile = new FileInfo(DrawArea_List[i].Imagefile);

                        ImageFolder imgnfo = new ImageFolder();
                        imgTuple.Add(new Tuple<string, string, string>(imgFile.FullName, imgFile.Extension, imgnfo.GetTakePicDateTime(imgFile.FullName)));
                    }

                }

            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "ImagesInFile");
            }
        }

        #endregion -- 指定影像路徑 --

        #region -- 系統設定 --
        /// <summary>
        /// Shows the settings dialog modally and disposes it. The patient panel and AD_CheckState
        /// are then refreshed so the new settings are picked up.
        /// </summary>
        private void muParameter_Click(object sender, EventArgs e)
        {
            using (ParameterForm childparameterForm = new ParameterForm())
            {
                childparameterForm.ShowDialog();
            }
            childPatient.PatientControl_Refresh();
            AD_CheckState();
        }
        #endregion -- 系統設定 --

        #region -- MainForm_Activated --

        /// <summary>
        /// Runs on every activation of the main window, including returns from dialogs, unless the
        /// static tsbP5_Click_flag is set. It reloads counters, toolbar size, PPT settings and the
        /// P5 tab, and re-runs the patient query.
        /// </summary>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            if (MainForm.tsbP5_Click_flag == true)
            {
                System.Console.WriteLine("MainForm_Activated occurs, tsbP5_Click_flag ON, Skip");
                return;
            }
            System.Console.WriteLine("MainForm_Activated occurs");
            txtCount.Text = GlobalVar.TXTCOUNT;
            txtREMAIN.Text = SystemSettings.SystemParameters.ImageProPREPAIDREMAIN;
            if (SystemSettings.SystemParameters.ImageProToolStripSizeAUTO != "Y")
            {
                ToolStripUpdate();
            }
            cmbPPTTYPE.Text = SystemSettings.SystemParameters.PPT_TYPE;
            txtPPTSCALE.Text = SystemSettings.SystemParameters.PPT_SCALE;
            tabP5_refresh();
            childPatient.QueryPatient_Argument();
        }

        #endregion -- MainForm_Activated --

        #region -- 資料庫 --

        /// <summary>
        /// Checks that every image listed in PIC_INDEX exists on disk. Missing files are written to
        /// a timestamped report on the desktop. A null or empty table only shows a warning and no
        /// report is created.
        /// </summary>
        private void muDatabaseMaintainance_Click(object sender, EventArgs e)
        {
            try
            {
                StreamWriter sw;
                DataTable dt;
                string path;
                dt = GlobalVar.sqlDataAccess.QueryPIC_INDEX_alldata();  
                if ((dt != null) && (dt.Rows.Count > 0))
                {
                    path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\DatabaseCheck_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";
                    sw = new StreamWriter(path);

                    string ReplaceString = ".jpg";
                    string[] indexfilename;
                    string errormessage;
                    string filename;
                    bool nofilenotexsit = true;

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        errormessage = "";
                        // CINDEX holds JPEG names run together. Line breaks are removed, the text
                        // is lowercased and split on ".jpg". For example, "A1.JPG\r\nB2.jpg"
                        // becomes "a1.jpgb2.jpg" and then "a1", "b2" and "".
                        indexfilename = dt.Rows[i]["CINDEX"].ToString().Replace("\n", "").Replace("\r", "").ToLower().Split(new string[] { ReplaceString }, StringSplitOptions.None);
                        foreach (var item in indexfilename)
                        {
                            // Blank pieces, such as the empty one after the last ".jpg", are
                            // skipped. Each other piece is checked as CPATH\piece.jpg.
                            if (item.Trim() != "")
                            {
                                filename = dt.Rows[i]["CPATH"].ToString() + "\\" + item.Trim() + ".jpg";
                                if (GlobalVar.DirectoryFileExists(filename) == false)
                                {
                                    errormessage = errormessage + "FileNotExist in CHART_CODE = " + dt.Rows[i]["CHART_CODE"].ToString() + ", " + dt.Rows[i]["CNAME"].ToString() + ", CDATE = " + dt.Rows[i]["CDATE"].ToString() +
                                        ", file = " + filename + "\n";
                                    nofilenotexsit = false;
                                }
                            }
                        }
                        // A row's lines are written only if at least one of its files is missing.
                        // nofilenotexsit stays true only when no file in any row was missing.
                        if (errormessage != "")
                        {
                            sw.WriteLine(errormessage);
                        }
                    }
                    if (nofilenotexsit == true)
                    {
                        sw.WriteLine("CHECK DATABASE is success");
                        sw.Close();
                        sw.Dispose();
                        FlexibleMessageBox.Show("[SUCCESS]\nCHECK DATABASE is success");
                    }
                    else
                    {
                        sw.Close();
                        sw.Dispose();
                        FlexibleMessageBox.Show("[ERROR]\nCHECK DATABASE is fail, check the rerport file" + "\n" + path);
                    }
                }
                else
                {
                    FlexibleMessageBox.Show("[WARN]\nNO Data or Database Read fail, please check system");
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "muDatabaseMaintainance_Click");
                FlexibleMessageBox.Show("Database Check Exception File, Please check the System");
            }
        }

        /// <summary>
        /// On success the backup is recorded through ZIPLOG_ADD_CCOUNT before the confirmation is
        /// shown; failure only shows a message.
        /// </summary>
        private void muDatabaseBackup_Click(object sender, EventArgs e)
        {
            if (BackupDatabaes_NoHint())
            {
                GlobalVar.sqlDataAccess.ZIPLOG_ADD_CCOUNT("Backup Database", "1", "muDatabaseBackup_Click");
                FlexibleMessageBox.Show(GlobalVar.get_msg("資料庫備份作業完成"));
            }
            else
            {
                FlexibleMessageBox.Show(GlobalVar.get_msg("資料庫備份作業失敗"));
            }
        }

        /// <summary>
        /// After a successful restore, a hidden cmd pings the loopback address twice, which takes
        /// about one second, then starts this executable again. The current instance exits straight
        /// away.
        /// </summary>
        private void muDatabaseRestore_Click(object sender, EventArgs e)
        {
            if (RestoreDatabase())
            {
                Process.Start(new ProcessStartInfo()                     //Restart the program automatically.
                {
                    Arguments = "/C ping 127.0.0.1 -n 2 && \"" + System.Windows.Forms.Application.ExecutablePath + "\"",
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true,
                    FileName = "cmd.exe"
                });

                Application.Exit();
            }
        }

        /// <summary>
        /// Restarts with the same delayed cmd launch, then exits the current instance.
        /// </summary>
        private void Program_Restart()
        {
            Process.Start(new ProcessStartInfo()                     //Restart the program automatically.
            {
                Arguments = "/C ping 127.0.0.1 -n 2 && \"" + System.Windows.Forms.Application.ExecutablePath + "\"",
                WindowStyle = ProcessWindowStyle.Hidden,
                CreateNoWindow = true,
                FileName = "cmd.exe"
            });

            Application.Exit();
        }

        /// <summary>
        /// 備份資料庫
        /// 成功回傳 true, 失敗回傳 false
        /// </summary>
        public bool BackupDatabaes_NoHint()
        {
            try
            {
                string from, tocopy, toSRC;
                // For SQLite the .db file is copied directly. The _yyyyMMdd suffix, with overwrite
                // enabled, means a second backup on the same day replaces the first.
                if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
                {
                    from = SystemSettings.SystemParameters.SERVERPATH + "\\" + SystemSettings.SystemParameters.DATABASE + ".db";
                    tocopy = SystemSettings.SystemParameters.DefaultDatabaseBackupPath + "\\" + SystemSettings.SystemParameters.DATABASE + String.Format("{0:_yyyyMMdd}", DateTime.Now) + ".db"; //檔名格式 測試2016/05/26.bak
                    toSRC = SystemSettings.SystemParameters.DefaultDatabaseCopyPath + "\\" + SystemSettings.SystemParameters.DATABASE + String.Format("{0:_yyyyMMdd}", DateTime.Now) + ".db";
                    if (GlobalVar.DirectoryFileExists(from))
                    {
                        // The copy-path target is written only when GlobalVar.DirectoryFileExists
                        // accepts that path. The backup-path copy is always attempted.
                        if (GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.DefaultDatabaseCopyPath))
                        {
                            File.Copy(from, toSRC, true);
                        }
                        File.Copy(from, tocopy, true);
                    }
                    else
                    {
                        Program.TRACKA("[ERROR]BackupDatabaes_NoHint File not found : " + from + ".db");
                        return false;
                    }
                }
                else
                {
                    // For SQL Server the database name is used in T-SQL. Doubling "]" keeps the
                    // name valid inside brackets, and doubling "'" keeps the paths and label valid
                    // inside string literals.
                    from = SystemSettings.SystemParameters.DATABASE;
                    tocopy = SystemSettings.SystemParameters.DefaultDatabaseBackupPath + "\\" + SystemSettings.SystemParameters.DATABASE + String.Format("{0:_yyyyMMdd}", DateTime.Now) + ".bak"; //檔名格式 測試2016/05/26.bak
                    toSRC = SystemSettings.SystemParameters.DefaultDatabaseCopyPath + "\\" + SystemSettings.SystemParameters.DATABASE + String.Format("{0:_yyyyMMdd}", DateTime.Now) + ".bak";
                    string sqlDbName = from.Replace("]", "]]");
                    string sqlDbLabel = from.Replace("'", "''");
                    string sqlDisk = tocopy.Replace("'", "''");
                    // INIT overwrites any backup sets already in that file. The disk path is
                    // resolved by the SQL Server service, not by this process.
                    string backupFileLocation = "BACKUP DATABASE [" + sqlDbName + "] TO  DISK = '" + sqlDisk + "' WITH NOFORMAT, INIT,  NAME = '" + sqlDbLabel + "-Full Database Backup', SKIP, NOREWIND, NOUNLOAD,  STATS = 10" + "\n";
                    if (!GlobalVar.sqlDataAccess.Execute(backupFileLocation))
                    {
                        Program.TRACKA(GlobalVar.get_msg("資料庫備份作業失敗") + " BACKUP DATABASE");
                        return false;

                    }
                    Thread.Sleep(1000);
                    // After a one-second pause, RESTORE VERIFYONLY checks that the written backup
                    // is readable. Failure here returns false even though the file exists.
                    backupFileLocation = "RESTORE VERIFYONLY FROM  DISK = '" + sqlDisk + "' WITH  FILE = 1,  NOUNLOAD,  NOREWIND" + "\n";
                    if (!GlobalVar.sqlDataAccess.Execute(backupFileLocation))
                    {
                        Program.TRACKA(GlobalVar.get_msg("資料庫備份作業失敗") + " - RESTORE VERIFYONLY");
                        return false;
                    }

                }
                // Retention runs only when KEEPDBDAYS is non-empty. A non-numeric value makes
                // int.Parse throw, and the catch returns false after the backup has already been
                // made.
                if (SystemSettings.SystemParameters.KEEPDBDAYS != "")
                {
                    delete_database_daybefore(int.Parse(SystemSettings.SystemParameters.KEEPDBDAYS));
                }
                //本台的bak檔
                if ((SystemSettings.SystemParameters.DefaultDatabaseCopyPath != SystemSettings.SystemParameters.DefaultDatabaseBackupPath) &&
                    GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.DefaultDatabaseCopyPath))
                {
                    File.Copy(tocopy, toSRC, true);
                    Program.TRACKA("Databaes Backup Copy File = " + toSRC + " COPY Success", "Database Backup and Copy");
                }
                Program.TRACKA(GlobalVar.get_msg("資料庫備份作業完成"));
                return true;
            }
            catch (Exception ex)
            {
                Program.TRACKA(GlobalVar.get_msg("資料庫備份作業失敗") + "+ Exception :\n" + ex.Message);
                return false;
            }
        }
        #endregion -- 資料庫 --
        #endregion -- Control --
        #endregion Java交換處理區
    }
}
