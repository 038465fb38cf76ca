/*
 * Drawing tool for straight lines: a mouse press adds a short line at the pressed point and a
 * left-button drag moves one of its handles, while Tool_Line adds a finished line from given
 * coordinates.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ImagePro
{
    class ToolLine : ToolObject
    {
        public ToolLine()
        {
            // Loads the cursor from the embedded resource Line.cur, located relative to this type.
            Cursor = new System.Windows.Forms.Cursor(GetType(), "Line.cur");
        }

        public void Tool_Line(DrawArea drawArea, int x1, int y1, int x2, int y2, Color lineColor, int lineWidth)
        {
            DrawLine drawLine = new DrawLine(x1, y1, x2, y2, lineColor, lineWidth);
            AddNewObject(drawArea, drawLine);
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            Point p = drawArea.BackTrackMouse(new Point(e.X, e.Y));
            if(drawArea.PenType == DrawingPens.PenType.MorePen)
            {
                // The end is offset by one pixel so the new line has nonzero length; MorePen uses
                // the area's own color and width, other pen types their preset.
                DrawLine drawLine = new DrawLine(p.X, p.Y, p.X + 1, p.Y + 1, drawArea.LineColor, drawArea.LineWidth);
                AddNewObject(drawArea, drawLine);
            }
            else
            {
                DrawLine drawLine = new DrawLine(p.X, p.Y, p.X + 1, p.Y + 1, drawArea.PenType);
                AddNewObject(drawArea, drawLine);
            }
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            drawArea.Cursor = Cursor;
            if (e.Button == MouseButtons.Left)
            {
                Point p = drawArea.BackTrackMouse(new Point(e.X, e.Y));
                int layer = drawArea.TheLayers.ActiveLayerIndex;
                // With the left button held, each move sends handle 2 of the layer's first graphic
                // to the pointer and redraws.
                drawArea.TheLayers[layer].Graphics[0].MoveHandleTo(p, 2);
                drawArea.Refresh();
            }
        }
    }
}
