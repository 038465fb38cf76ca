using System.Drawing;
using System.Windows.Forms;

namespace ImagePro
{
    /// <summary>
    /// ToolEllipse is a DrawTool which allows to draw an ellipse within the graphic pad.
    /// </summary>
    /// 
    internal class ToolEllipse : ToolRectangle
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ToolEllipse() { this.Cursor = new Cursor(this.GetType(), "Ellipse.cur"); }

        /// <summary>
        /// Restores the ellipse cursor instead of the rectangle cursor this class inherits.
        /// </summary>
        public override void Load_cursor()
        {
            this.Cursor = new Cursor(this.GetType(), "Ellipse.cur");
        }

        /// <summary>
        /// OnMouseDown - start drawing ellipse
        /// </summary>
        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            Point p = drawArea.BackTrackMouse(new Point(e.X, e.Y));
            // Without a CurrentPen the line colour and width are used. Otherwise PenType carries
            // the stroke style, and LineColor and LineWidth are not passed.
            if (drawArea.CurrentPen == null)
            {
                ToolObject.AddNewObject(drawArea, new DrawEllipse(p.X, p.Y, 1, 1, drawArea.LineColor, drawArea.FillColor, drawArea.DrawFilled, drawArea.LineWidth));
            }
            else
            {
                ToolObject.AddNewObject(drawArea, new DrawEllipse(p.X, p.Y, 1, 1, drawArea.PenType, drawArea.FillColor, drawArea.DrawFilled));
            }
        }

        /// <summary>
        /// Leaving this empty keeps the ellipse exactly as dragged when the button is released.
        /// </summary>
        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            //override ToolRectangle OnMouseUp, 不做subtract的動作
        }



    }
}
