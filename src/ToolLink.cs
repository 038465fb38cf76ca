/*
 * Drawing tool for a single link line. Pressing removes every earlier link and clears the area's
 * Link flag, and a left drag stretches the new link. Releasing sets Link, notifies the owner form
 * and switches back to the Pointer tool.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImagePro
{
    class ToolLink : ToolObject
    {
        Point lastPoint = new Point(0, 0);
        Point startPoint = new Point(0, 0);
        public override void Load_cursor()
        {
            Cursor = new System.Windows.Forms.Cursor(GetType(), "Line.cur");
        }
        public ToolLink()
        {
            Cursor = new System.Windows.Forms.Cursor(GetType(), "Line.cur");
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            int layer = drawArea.TheLayers.ActiveLayerIndex;
            // link 每次作動時，只保留本次link物件，其它刪除
            drawArea.TheLayers[layer].Graphics.DeletebyName("ImagePro.DrawLink");
            // A right click returns after this point, so it only removes the existing link and
            // leaves Link false.
            drawArea.Link = false;
            startPoint = drawArea.BackTrackMouse(new Point(e.X, e.Y));
            if (e.Button == MouseButtons.Right)
            {
                Console.WriteLine("ToolLink.cs - OnMouseDown - MouseButtons.Right will skip");
                return;
            }
            // The link starts one pixel long and uses the yellow preset pen.
            DrawLink drawLink = new DrawLink(startPoint.X, startPoint.Y, startPoint.X + 1, startPoint.Y + 1, DrawingPens.PenType.YellowPen);
            AddNewObject(drawArea, drawLink);
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            drawArea.Cursor = Cursor;
            if (e.Button == MouseButtons.Left)
            {
                Point p = drawArea.BackTrackMouse(new Point(e.X, e.Y));
                int layer = drawArea.TheLayers.ActiveLayerIndex;
                drawArea.TheLayers[layer].Graphics[0].MoveHandleTo(p, 2);
                drawArea.Refresh();
            }
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Console.WriteLine("ToolLink.cs - OnMouseUp - MouseButtons.Right will skip");
                return;
            }
            lastPoint = drawArea.BackTrackMouse(new Point(e.X, e.Y));
            // Link is set before the owner is notified, so Link_State runs with the flag already
            // true.
            drawArea.Link = true;
            if (drawArea.Owner != null) drawArea.Owner.Link_State();
            int layer = drawArea.TheLayers.ActiveLayerIndex;
            drawArea.ActiveTool = DrawArea.DrawToolType.Pointer;
            // Unless hints are turned off with "Y", a message box is shown and the simulated click
            // is skipped; with "Y", MainForm.DoMouseClick runs instead.
            if(SystemSettings.SystemParameters.ImageProNOHINT != "Y")
            {
                FlexibleMessageBox.Show(GlobalVar.get_msg("連動開啟"));
                return;
            }
            MainForm.DoMouseClick();
        }
    }
}
