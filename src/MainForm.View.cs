using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ImagePro
{
    /// <summary>
    /// The photos on screen: opening a photo into a pane, the pane layout (畫面分割), the active
    /// pane, the view buttons (全選 F4, 原圖 F5, 格線 F7, 移動 F8), the wheel zoom and the keys.
    /// </summary>
    public partial class MainForm
    {
        #region 開啟影像
        /// <summary>
        /// A thumbnail of the photo browser was clicked: the photo opens in the next pane in turn
        /// (the same order as F3), which becomes the active pane.
        /// </summary>
        public void Image_Click_from_PB(string file)
        {
            Console.WriteLine("Image_Click_from_PB - next_form_no = " + next_form_no + ", file = " + file);
            active_form_no = next_form_no;
            // Panes are taken in turn and wrap: with map_type 2 or -2, 1 → 2 → 1; with one pane it
            // stays 1.
            next_form_no = next_form_no % Math.Abs(map_type) + 1;
            read_image(active_form_no - 1, file);
        }

        /// <summary>
        /// Puts the photo into pane [index] (0-based) in place of what it held, then fits it.
        /// </summary>
        public void read_image(int index, string file)
        {
            DrawArea drawArea = Drawarea_List[index];
            Console.WriteLine("read_image - pane = " + (index + 1) + ", file = " + file);
            // The old picture is removed first, so the pane never holds two photos.
            delete_active_picture(index);
            drawArea.HideDraw = false;
            drawArea.Rotation = 0;
            drawArea.PanX = 0;
            drawArea.PanY = 0;
            new ToolImage().ToolImage_add(drawArea, file);
            drawArea.Capture = false;
            drawArea.Imagefile = file;
            GlobalVar.currentDrawArea = drawArea;
            // The fit runs after Imagefile is set, and active_page_show then frames this pane.
            fit_drawarea(drawArea);
            active_page_show();
        }
        #endregion

        #region 畫面分割
        /// <summary>
        /// Marks the active pane (all visible panes when 全選 is on) with a yellow frame, and
        /// the rotate box shows its rotation. In output mode (snapshot, PPT) no frame is drawn.
        /// </summary>
        public void active_page_show()
        {
            if (Panel_List[0] == null || Drawarea_List[0] == null) return;
            // An active pane outside the current layout, e.g. pane 3 after going back to two
            // panes, falls back to pane 1.
            if (active_form_no < 1 || active_form_no > Math.Abs(map_type)) active_form_no = 1;
            bool output = GlobalVar.Flag_Output_Mode == "True";
            // All nine panels are recoloured so a hidden one keeps no stale yellow frame.
            for (int i = 0; i < 9; i++)
            {
                bool mark = !output && Math.Abs(map_type) > 1 && (ZoomAll || i == active_form_no - 1);
                Panel_List[i].BackColor = mark ? Color.Yellow : pnlImageBody.BackColor;
            }
            DrawArea drawArea = Drawarea_List[active_form_no - 1];
            GlobalVar.currentDrawArea = drawArea;
            // Angles above 180 show as negative: 270 → -90. A value outside nudRotate's
            // Minimum..Maximum would throw.
            float rotation = drawArea.Rotation > 180 ? drawArea.Rotation - 360 : drawArea.Rotation;
            if ((decimal)rotation != nudRotate.Value) nudRotate.Value = (decimal)rotation;
            // Stateofprofile is skipped until the window handle exists.
            if (IsHandleCreated) Stateofprofile();
        }

        /// <summary>
        /// Lays out |type| panes in pnlImageBody: side by side when type is positive (2 = two
        /// panes left and right), stacked when negative (-2 = top and bottom). Photos are fitted
        /// to their new pane size.
        /// </summary>
        private void split_window(int type)
        {
            if (Panel_List[0] == null || Drawarea_List[0] == null) return;
            // 0 is treated as a single pane.
            map_type = type == 0 ? 1 : type;
            int n = Math.Min(9, Math.Abs(map_type));
            int cols = map_type > 0 ? n : 1;
            int rows = map_type > 0 ? 1 : n;
            // Example: a width of 1000 with type 2 gives two panes 500 wide at x 0 and 500. The
            // integer division leaves any leftover pixels at the right or bottom edge.
            int w = pnlImageBody.ClientSize.Width / cols;
            int h = pnlImageBody.ClientSize.Height / rows;
            for (int i = 0; i < 9; i++)
            {
                Panel_List[i].Padding = new Padding(2);
                Panel_List[i].Visible = i < n;
                // Removing before adding keeps exactly one grid handler per pane however often the
                // layout changes.
                Drawarea_List[i].Paint -= DrawArea_GridPaint;
                Drawarea_List[i].Paint += DrawArea_GridPaint;
                if (i >= n) continue;
                Panel_List[i].SetBounds((i % cols) * w, (i / cols) * h, w, h);
                // Empty panes are not fitted.
                if (!string.IsNullOrEmpty(Drawarea_List[i].Imagefile)) fit_drawarea(Drawarea_List[i]);
            }
            // Keeps the next pane for F3 and the photo browser inside the new layout.
            if (next_form_no > n) next_form_no = 1;
            // Mono stacks the form's child windows in creation order, so the MDI client and the
            // toolbar covered the panes and the rotate box: they are put back in Controls order.
            // The rotate box, its button and the grid box then go over the marquee and the
            // due-day button, which lie above them in that order.
            foreach (Control c in Controls.Cast<Control>().Reverse().ToList()) c.BringToFront();
            foreach (Control c in new Control[] { nudGrid, btnrotate, nudRotate }) c.BringToFront();
            active_page_show();
        }

        // 兩個畫面 左右
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // Choosing the same layout again goes back to one pane.
            split_window(map_type == 2 ? 1 : 2);
        }

        // 兩個畫面 上下
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            split_window(map_type == -2 ? 1 : -2);
        }

        private void pnlImageBody_Click(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = false;
            active_page_show();
        }
        #endregion

        #region 連動 / 移動 計時
        public void Link_timer_start(int interval)
        {
            // Stopping first restarts the countdown, so repeated calls push the tick back and only
            // the last one fires.
            Link_Timer.Stop();
            Link_Timer.Interval = interval;
            Link_Timer.Start();
        }

        public void PAN_timer_start(int interval)
        {
            PAN_Timer.Stop();
            PAN_Timer.Interval = interval;
            PAN_Timer.Start();
        }

        private void Link_timer_TickTock(object sender, EventArgs e)
        {
            // Each start gives a single tick.
            Link_Timer.Stop();
            AdjustLINK();
        }

        // After a photo is opened (IMG), the panes go back to 移動 (pan).
        private void PAN_Timer_TickTock(object sender, EventArgs e)
        {
            PAN_Timer.Stop();
            Set_PanMode(true);
        }

        /// <summary>
        /// When the active pane is linked (連動), every other linked pane follows it: its link
        /// line gets the same angle and length on screen (DrawArea moves linked panes together).
        /// </summary>
        public void AdjustLINK()
        {
            DrawArea a = Drawarea_List[active_form_no - 1];
            // Panes with no link length are left out, since b's length is a divisor below.
            if (a == null || !a.Link || a.Link_length <= 0) return;
            for (int i = 0; i < Math.Abs(map_type); i++)
            {
                DrawArea b = Drawarea_List[i];
                if (b == a || !b.Link || b.Link_length <= 0) continue;
                // Example: a at 350° with a line at 30° and b's line at 10° gives 370 % 360 = 10°.
                // The + 360 and second % bring negative results into 0..360: 0 + 0 - 90 → 270.
                b.Rotation = (float)(((a.Rotation + a.Link_LineDegree - b.Link_LineDegree) % 360 + 360) % 360);
                // Example: a's zoom 2, a's length 100, b's length 50 → b's zoom 4, so both lines
                // are equally long on screen.
                b.Zoom = (float)(a.Zoom * a.Link_length / b.Link_length);
                b.Invalidate();
            }
        }
        #endregion

        #region 全選 原圖 格線 移動
        // 全選(F4): the view commands act on every visible pane instead of the active one.
        private void tsbZoomAll_Click(object sender, EventArgs e)
        {
            ZoomAll = !ZoomAll;
            tsbZoomAll.Checked = ZoomAll;
            active_page_show();
        }

        // 移動(F8)
        private void tsbPanMode_Click(object sender, EventArgs e)
        {
            Set_PanMode(!PanMode);
        }

        // 原圖(F5): the photo back to its first view: fitted, not moved, not rotated.
        private void tsbImagePro_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < Math.Abs(map_type); i++)
            {
                if (!ZoomAll && i != active_form_no - 1) continue;
                Drawarea_List[i].Rotation = 0;
                Drawarea_List[i].PanX = 0;
                Drawarea_List[i].PanY = 0;
                Drawarea_List[i].OriginalPanX = 0;
                Drawarea_List[i].OriginalPanY = 0;
                fit_drawarea(Drawarea_List[i]);
            }
            active_page_show();
        }

        // 格線(F7): grid lines over the visible panes, nudGrid lines across each way.
        private void tsbGridLine_Click(object sender, EventArgs e)
        {
            tsbGridLine.Checked = !tsbGridLine.Checked;
            nudGrid_ValueChanged(sender, e);
        }

        private void nudGrid_ValueChanged(object sender, EventArgs e)
        {
            // Stops at the first pane that does not exist.
            for (int i = 0; i < Math.Abs(map_type) && Drawarea_List[i] != null; i++)
                Drawarea_List[i].Invalidate();
        }

        private void DrawArea_GridPaint(object sender, PaintEventArgs e)
        {
            if (!tsbGridLine.Checked) return;
            Control c = (Control)sender;
            int n = (int)nudGrid.Value;
            for (int k = 1; k <= n; k++)
            {
                // Multiplying before dividing keeps integer precision: n = 2 puts the lines at 1/3
                // and 2/3 of the width and height.
                e.Graphics.DrawLine(Pens.Yellow, c.Width * k / (n + 1), 0, c.Width * k / (n + 1), c.Height);
                e.Graphics.DrawLine(Pens.Yellow, 0, c.Height * k / (n + 1), c.Width, c.Height * k / (n + 1));
            }
        }

        // Wheel: zoom the active pane (every pane with 全選 or Ctrl held).
        private void MainForm_MouseWheel(object sender, MouseEventArgs e)
        {
            if (Drawarea_List[0] == null) return;
            // One notch scales by 1.1 or by 1/1.1, so a notch in and a notch out cancel. The zoom
            // is held between 0.01 and Max_Zoom.
            float step = e.Delta > 0 ? 1.1f : 1 / 1.1f;
            for (int i = 0; i < Math.Abs(map_type); i++)
            {
                if (!ZoomAll && !_controlKey && i != active_form_no - 1) continue;
                DrawArea d = Drawarea_List[i];
                d.Zoom = Math.Max(0.01f, Math.Min(Max_Zoom, d.Zoom * step));
                d.Invalidate();
            }
            // Linked panes follow 100 ms after the last notch, not on every notch.
            Link_timer_start(100);
        }
        #endregion

        #region 圖層 / 控制點 / 剪下
        /// <summary>
        /// The next layer of the active pane; past the last one a new layer is added when the
        /// last one holds anything, else it wraps to the first.
        /// </summary>
        private void tslCurrentLayer_Click(object sender, EventArgs e)
        {
            Layers layers = Drawarea_List[active_form_no - 1].TheLayers;
            int next = layers.ActiveLayerIndex + 1;
            // Example: three layers with the last one active. If it holds graphics, "Layer3" is
            // added and becomes active; if it is empty, the first layer becomes active.
            if (next >= layers.Count)
            {
                if (layers[layers.ActiveLayerIndex].Graphics.Count > 0)
                    layers.CreateNewLayer("Layer" + layers.Count);
                else
                    next = 0;
            }
            layers.SetActiveLayer(next);
            tslCurrentLayer.Text = layers[layers.ActiveLayerIndex].LayerName;
            Drawarea_List[active_form_no - 1].Invalidate();
        }

        // The size of the selection handles, from txtHandlesize.
        private string handle_resize()
        {
            // Rounded and at least 1: 2.6 → 3.
            handle_size = Math.Max(1, (int)Math.Round(default_handle_size));
            DrawObject.HandleSize = handle_size;
            return handle_size.ToString();
        }

        private void txtHandlesize_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            // Input that is not a number or is outside 1..100 keeps the old size, and the box is
            // rewritten with the size in use.
            if (float.TryParse(txtHandlesize.Text, out float size) && size >= 1 && size <= 100)
                default_handle_size = size;
            txtHandlesize.Text = handle_resize();
            Drawarea_List[active_form_no - 1].Invalidate();
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            deleteToolStripMenuItem1_Click(sender, e);
        }
        #endregion

        #region 鍵盤
        // The keys printed on the buttons: F3 open, F4 全選, F5 原圖, F7 格線, F8 移動, F9, F10 標註隱藏.
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // The Ctrl state is kept for the wheel: Ctrl held zooms every pane.
            _controlKey = e.Control;
            _shiftkey = e.Shift;
            switch (e.KeyCode)
            {
                case Keys.F3: F3_Open_Click(); break;
                case Keys.F4: tsbZoomAll_Click(sender, e); break;
                case Keys.F5: tsbImagePro_Click(sender, e); break;
                case Keys.F7: tsbGridLine_Click(sender, e); break;
                case Keys.F8: tsbPanMode_Click(sender, e); break;
                case Keys.F9: F9_Click(); break;
                case Keys.F10: F10_Click(); break;
                // Other keys are not marked handled and go on to the focused control.
                default: return;
            }
            e.Handled = true;
        }

        private void MainForm_KeyUp(object sender, KeyEventArgs e)
        {
            _controlKey = e.Control;
            _shiftkey = e.Shift;
        }
        #endregion
    }
}
