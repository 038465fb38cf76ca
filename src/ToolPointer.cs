using System.Drawing;
using System.Windows.Forms;

namespace ImagePro
{
    /// <summary>
    /// The pointer: click selects (Ctrl adds), drag moves the selection, a handle of a selected
    /// object resizes it, a drag on empty ground selects by rectangle. The locked photo is never
    /// picked.
    /// </summary>
    class ToolPointer : Tool
    {
        private enum SelectionMode
        {
            None,
            NetSelection,
            Move,
            Size
        }

        private static SelectionMode selectMode = SelectionMode.None;

        private DrawObject resizedObject;
        private int resizedObjectHandle;
        private Point lastPoint;
        private Point startPoint;

        public static void reset_SelectionMode()
        {
            selectMode = SelectionMode.None;
        }

        public override void Load_cursor() { }

        /// <summary>
        /// Topmost unlocked object under the point, or null.
        /// </summary>
        public static DrawObject ObjectAt(DrawArea drawArea, Point p)
        {
            GraphicsList list = drawArea.TheLayers[drawArea.TheLayers.ActiveLayerIndex].Graphics;
            for (int i = 0; i < list.Count; i++)
                if (!list[i].Locked && list[i].HitTest(p) >= 0) return list[i];
            return null;
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            Point p = drawArea.BackTrackMouse(e.Location);
            GraphicsList list = drawArea.TheLayers[drawArea.TheLayers.ActiveLayerIndex].Graphics;
            bool ctrl = (Control.ModifierKeys & Keys.Control) != 0;
            selectMode = SelectionMode.None;

            if (e.Button == MouseButtons.Right)
            {
                DrawObject hit = ObjectAt(drawArea, p);
                if (hit != null && !hit.Selected)
                {
                    list.UnselectAll();
                    hit.Selected = true;
                }
                drawArea.Refresh();
                return;
            }
            if (e.Button != MouseButtons.Left) return;

            for (int i = 0; i < list.Count && selectMode == SelectionMode.None; i++)
            {
                DrawObject o = list[i];
                if (!o.Selected || o.Locked) continue;
                int handle = o.HitTest(p);
                if (handle > 0)
                {
                    selectMode = SelectionMode.Size;
                    resizedObject = o;
                    resizedObjectHandle = handle;
                    list.UnselectAll();
                    o.Selected = true;
                }
            }

            if (selectMode == SelectionMode.None)
            {
                DrawObject hit = ObjectAt(drawArea, p);
                if (hit != null)
                {
                    if (!ctrl && !hit.Selected) list.UnselectAll();
                    hit.Selected = true;
                    selectMode = SelectionMode.Move;
                    drawArea.Cursor = Cursors.SizeAll;
                }
            }

            if (selectMode == SelectionMode.None)
            {
                if (!ctrl) list.UnselectAll();
                selectMode = SelectionMode.NetSelection;
                drawArea.NetRectangle = new Rectangle(p, Size.Empty);
                drawArea.DrawNetRectangle = true;
            }

            lastPoint = p;
            startPoint = p;
            drawArea.Capture = true;
            drawArea.Refresh();
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            Point p = drawArea.BackTrackMouse(e.Location);
            GraphicsList list = drawArea.TheLayers[drawArea.TheLayers.ActiveLayerIndex].Graphics;

            if (e.Button == MouseButtons.None)
            {
                Cursor cursor = Cursors.Default;
                foreach (DrawObject o in list.Items)
                {
                    if (o.Locked) continue;
                    int handle = o.HitTest(p);
                    if (handle > 0) { cursor = o.GetHandleCursor(handle); break; }
                    if (handle == 0) { cursor = Cursors.SizeAll; break; }
                }
                drawArea.Cursor = cursor;
                return;
            }
            if (e.Button != MouseButtons.Left) return;

            int dx = p.X - lastPoint.X;
            int dy = p.Y - lastPoint.Y;
            lastPoint = p;

            switch (selectMode)
            {
                case SelectionMode.Size:
                    if (resizedObject != null)
                        resizedObject.MoveHandleTo(resizedObject.Unrotate(p), resizedObjectHandle);
                    break;
                case SelectionMode.Move:
                    foreach (DrawObject o in list.Items)
                        if (o.Selected && !o.Locked) o.Move(dx, dy);
                    break;
                case SelectionMode.NetSelection:
                    drawArea.NetRectangle = DrawRectangle.GetNormalizedRectangle(startPoint, p);
                    break;
                default:
                    return;
            }
            drawArea.Refresh();
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            GraphicsList list = drawArea.TheLayers[drawArea.TheLayers.ActiveLayerIndex].Graphics;
            if (selectMode == SelectionMode.NetSelection)
            {
                Rectangle net = drawArea.NetRectangle;
                if (net.Width > 0 || net.Height > 0)
                    foreach (DrawObject o in list.Items)
                        if (!o.Locked && net.IntersectsWith(o.GetRectangle())) o.Selected = true;
                drawArea.DrawNetRectangle = false;
            }
            if (selectMode == SelectionMode.Size && resizedObject != null)
            {
                resizedObject.Normalize();
                resizedObject = null;
            }
            selectMode = SelectionMode.None;
            drawArea.Capture = false;
            drawArea.Refresh();
        }
    }
}
