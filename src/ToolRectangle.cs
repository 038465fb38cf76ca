/*
 * Implements the rectangle drawing tool. A mouse press adds a new one-pixel rectangle at the
 * pressed point, using the drawing area's current line color, fill color, fill flag and line
 * width. While the left button is held, mouse moves drag handle 5 of the first graphic in the
 * active layer to the pointer, then repaint.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using ImagePro;

namespace ImagePro
{
	internal class ToolRectangle : ToolObject
	{
		public ToolRectangle()
		{
			Cursor = new System.Windows.Forms.Cursor(GetType(), "Rectangle.cur");
		}
		public override void Load_cursor()
		{
			Cursor = new System.Windows.Forms.Cursor(GetType(), "Rectangle.cur");
		}

		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
		{
			// Screen coordinates are mapped back through BackTrackMouse, so the rectangle is
			// stored in drawing coordinates rather than view coordinates.
			System.Drawing.Point point = drawArea.BackTrackMouse(new System.Drawing.Point(e.X, e.Y));
			AddNewObject(drawArea, new DrawRectangle(point.X, point.Y, 1, 1, drawArea.LineColor, drawArea.FillColor, drawArea.DrawFilled, drawArea.LineWidth));
		}

		public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
		{
			drawArea.Cursor = this.Cursor;
			int activeLayerIndex = drawArea.TheLayers.ActiveLayerIndex;
			if (e.Button == MouseButtons.Left)
			{
				System.Drawing.Point point = drawArea.BackTrackMouse(new System.Drawing.Point(e.X, e.Y));
				// Graphics[0] of the active layer is taken to be the rectangle added on mouse
				// down.
				drawArea.TheLayers[activeLayerIndex].Graphics[0].MoveHandleTo(point, 5);
				drawArea.Refresh();
			}
		}
	}
}
