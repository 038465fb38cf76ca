/*
 * Mouse-driven drawing tools for a DrawArea. Each tool converts mouse coordinates with
 * BackTrackMouse, adds a shape through AddNewObject on mouse down, and reshapes it while the left
 * button is held. ToolA35grid and ToolArrowText reach the shape they just added as Graphics[0] of
 * the active layer. ToolAngleLine keeps its line in a field across clicks and adds a vertex on
 * each click until the right button ends it. ToolArrowText uses its line as a temporary guide and,
 * on mouse up, replaces it with a text arrow built from TextDialog's results.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ImagePro
{
    /// <summary>
    /// Base of the tool hierarchy: every hook is an empty virtual method, so a subclass overrides
    /// only the mouse events it handles and the others do nothing.
    /// </summary>
    abstract class Tool			// define a abstract class
    {
        public virtual void Load_cursor()
        { }
                
        public virtual void OnMouseDown(DrawArea drawArea, MouseEventArgs e) { }
        public virtual void OnMouseMove(DrawArea drawArea, MouseEventArgs e) { }
        public virtual void OnMouseUp(DrawArea drawArea, MouseEventArgs e) { }
    }

    class ToolA35grid : ToolObject
    {
        // Constructors
        public ToolA35grid() { Cursor = new Cursor(this.GetType(), "Rectangle.cur"); }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            // Change the current location from the backtracked location
            Point newLocation = drawArea.BackTrackMouse(new Point(e.X, e.Y));
            // Starts the grid as a 1 by 1 red shape at the press point, using the area's fill
            // color and fill flag; the drag then sizes it.
            AddNewObject(drawArea, new DrawA35grid(newLocation.X, newLocation.Y, 1, 1, Color.Red, drawArea.FillColor, drawArea.DrawFilled, -1));
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            drawArea.Cursor = Cursor;

            int currentLayer = drawArea.TheLayers.ActiveLayerIndex;

            // If left mouse button is pressed
            if (e.Button == MouseButtons.Left)
            {
                // Update drawing by changing the end point
                Point newLocation = drawArea.BackTrackMouse(new Point(e.X, e.Y));

                // Drags handle 5 of the shape at Graphics[0] to the mouse, which resizes the grid
                // added on mouse down.
                drawArea.TheLayers[currentLayer].Graphics[0].MoveHandleTo(newLocation, 5);

                drawArea.Refresh();
            }
        }
    }

    class ToolAngleLine : ToolObject
    {
        /// <summary>
        /// Line under construction, kept between clicks; when it is null or DrawingInProcess is
        /// false, the next left click starts a new line.
        /// </summary>
        DrawAngleLine newAngleLine = null;
        public ToolAngleLine()
        {
            Cursor = new Cursor(this.GetType(), "Line.cur");
        }
        public override void Load_cursor()
        {
            Cursor = new Cursor(this.GetType(), "Line.cur");
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) // Right button cancels drawing
            {
                Cursor = new Cursor(this.GetType(), "Pencil.cur");
                // Clearing the flag and the field ends the current line without removing it, so
                // the next left click starts a fresh one.
                drawArea.DrawingInProcess = false;
                newAngleLine = null;
                return;
            }
            // Change the current location from the backtracked location
            Point newLocation = drawArea.BackTrackMouse(new Point(e.X, e.Y));
            if (drawArea.DrawingInProcess == false || newAngleLine == null)
            {
                // The end point is offset by one pixel so the new line never has zero length.
                newAngleLine = new DrawAngleLine(newLocation.X, newLocation.Y, newLocation.X+1, newLocation.Y+1,
                    Color.Red, Color.Yellow, true, -1);
                // Scales the size by the inverse of zoom: zoom 2 gives 10 and zoom 0.5 gives 40.
                // The int cast truncates, so any zoom above 20 gives 0.
                newAngleLine.Em_size = (int)(20 / drawArea.Zoom);
                newAngleLine.EndPoint = new Point(newLocation.X+1,newLocation.Y+1);
                AddNewObject(drawArea, newAngleLine);

                newAngleLine.AngleLine_Invalidate();
                
                drawArea.DrawingInProcess = true;
                Cursor = new Cursor(this.GetType(), "Pencil.cur");               
            }
            else
            {
                // Each later left click while drawing appends a vertex and makes it the new end
                // point.
                newAngleLine.AddPoint(newLocation);
                newAngleLine.EndPoint = newLocation;

                newAngleLine.AngleLine_Invalidate();
            }
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            drawArea.Cursor = Cursor;
            if (e.Button != MouseButtons.Left)
                return;
            if (newAngleLine == null)
            {
                return;
            }
            // Update drawing by changing the end point
            Point newLocation = drawArea.BackTrackMouse(new Point(e.X, e.Y));
            // Moves the highest-numbered handle, so the newest segment follows the cursor during a
            // drag.
            newAngleLine.MoveHandleTo(newLocation, newAngleLine.HandleCount);

            // Refresh the drawing area - enough to display the new line because of the half screen rule
            drawArea.Refresh();
        }
    }

    class ToolArrowText : ToolObject
    {
        public ToolArrowText()
        {
            Cursor = new Cursor(this.GetType(), "Rectangle.cur");
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            // Change the current location from the backtracked location
            Point newLocation = drawArea.BackTrackMouse(new Point(e.X, e.Y));
            // Adds a yellow guide line one pixel long at the press point; OnMouseUp removes it
            // again.
            AddNewObject(drawArea, new DrawLine(newLocation.X, newLocation.Y, newLocation.X + 1, newLocation.Y + 1, Color.Yellow, -1));
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            drawArea.Cursor = Cursor;
            
            int currentLayer = drawArea.TheLayers.ActiveLayerIndex;

            // If left mouse button is pressed
            if (e.Button == MouseButtons.Left)
            {
                // Update drawing by changing the end point
                Point newLocation = drawArea.BackTrackMouse(new Point(e.X, e.Y));

                drawArea.TheLayers[currentLayer].Graphics[0].MoveHandleTo(newLocation, 5);
            }
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            // Change the current location from the backtracked location
            Point newLocation = drawArea.BackTrackMouse(new Point(e.X, e.Y));

            // The dialog is modal, so the arrow is built only after the user closes it.
            TextDialog tdr = new TextDialog();
            if (tdr.ShowDialog() == DialogResult.OK)
            {
                string theLine = tdr.TheText;
                Color theColor = tdr.TheColor;
                Font theFont = tdr.TheFont;

                int ActiveIndex = drawArea.TheLayers.ActiveLayerIndex;
                // Reads the guide line's start point before it is deleted, because that point
                // anchors the text arrow.
                Point StartPoint = drawArea.TheLayers[ActiveIndex].Graphics[0].GetstartPoint();

                // The guide line is removed on both paths, so the layer gains only a
                // DrawArrowText, and only when the text is non-empty.
                drawArea.TheLayers[ActiveIndex].Graphics.DeleteLastAddedObject();

                // Null or empty text, for example after the Clear button, adds nothing.
                if (theLine != null && theLine != "")
                {
                    AddNewObject(drawArea, new DrawArrowText(StartPoint.X, StartPoint.Y, newLocation.X, newLocation.Y, theLine, theColor, theFont));
                }
            }
            else
            {
                int ActiveIndex = drawArea.TheLayers.ActiveLayerIndex;
                Point StartPoint = drawArea.TheLayers[ActiveIndex].Graphics[0].GetstartPoint();

                drawArea.TheLayers[ActiveIndex].Graphics.DeleteLastAddedObject();
            }
            base.OnMouseUp(drawArea, e);
        }
    }
    
}
