using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ImagePro
{
    /// <summary>
    /// A box with 8 handles: 1 top left, 2 top, 3 top right, 4 right, 5 bottom right, 6 bottom,
    /// 7 bottom left, 8 left.
    /// </summary>
    [Serializable]
    public class DrawRectangle : DrawObject
    {
        /// <summary>
        /// Stored as given, so width or height can be negative after a handle drag until Normalize
        /// runs; the Rectangle property always normalizes on read.
        /// </summary>
        protected Rectangle rectangle;
        private Color fillColor = Color.White;
        private bool filled;

        public DrawRectangle() { }

        public DrawRectangle(int x, int y, int width, int height, Color lineColor, Color fillColor, bool filled, int lineWidth)
        {
            rectangle = new Rectangle(x, y, width, height);
            Color = lineColor;
            this.fillColor = fillColor;
            this.filled = filled;
            PenWidth = lineWidth;
            PenType = DrawingPens.PenType.MorePen;
        }

        public DrawRectangle(int x, int y, int width, int height, DrawingPens.PenType penType, Color fillColor, bool filled)
        {
            rectangle = new Rectangle(x, y, width, height);
            PenType = penType;
            // Color follows the pen type; PenWidth stays unset, so CreatePen uses 2 screen pixels.
            Color = penType == DrawingPens.PenType.YellowPen ? Color.Yellow : Color.Red;
            this.fillColor = fillColor;
            this.filled = filled;
        }

        /// <summary>
        /// The box, normalized (a drag up or left still gives a positive size).
        /// </summary>
        public Rectangle Rectangle
        {
            get { return GetNormalizedRectangle(rectangle); }
            set { rectangle = value; }
        }

        public Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        public bool Filled
        {
            get { return filled; }
            set { filled = value; }
        }

        public override int HandleCount
        {
            get { return 8; }
        }

        public override Rectangle GetRectangle()
        {
            return Rectangle;
        }

        public override void Draw(Graphics g, float zoom)
        {
            Rectangle r = Rectangle;
            // Fill is painted before the outline so the outline stays visible on top.
            if (filled)
                using (SolidBrush b = new SolidBrush(fillColor)) g.FillRectangle(b, r);
            using (Pen pen = CreatePen(zoom)) g.DrawRectangle(pen, r);
        }

        public override Point GetHandle(int handleNumber)
        {
            // Uses the stored box, not the normalized one, so handles keep following the dragged
            // corners while the size is negative.
            Rectangle r = rectangle;
            int xCenter = r.X + r.Width / 2;
            int yCenter = r.Y + r.Height / 2;
            switch (handleNumber)
            {
                case 1: return new Point(r.X, r.Y);
                case 2: return new Point(xCenter, r.Y);
                case 3: return new Point(r.Right, r.Y);
                case 4: return new Point(r.Right, yCenter);
                case 5: return new Point(r.Right, r.Bottom);
                case 6: return new Point(xCenter, r.Bottom);
                case 7: return new Point(r.X, r.Bottom);
                // Handle 8, and any number outside 1..7, gives the left middle.
                default: return new Point(r.X, yCenter);
            }
        }

        public override Cursor GetHandleCursor(int handleNumber)
        {
            switch (handleNumber)
            {
                case 1: case 5: return Cursors.SizeNWSE;
                case 3: case 7: return Cursors.SizeNESW;
                case 2: case 6: return Cursors.SizeNS;
                case 4: case 8: return Cursors.SizeWE;
                default: return Cursors.Default;
            }
        }

        public override void MoveHandleTo(Point point, int handleNumber)
        {
            // Edges come from the stored box so each handle moves only its own edges.
            int left = rectangle.Left, top = rectangle.Top, right = rectangle.Right, bottom = rectangle.Bottom;
            switch (handleNumber)
            {
                case 1: left = point.X; top = point.Y; break;
                case 2: top = point.Y; break;
                case 3: right = point.X; top = point.Y; break;
                case 4: right = point.X; break;
                case 5: right = point.X; bottom = point.Y; break;
                case 6: bottom = point.Y; break;
                case 7: left = point.X; bottom = point.Y; break;
                case 8: left = point.X; break;
            }
            // Dragging past the opposite edge gives a negative size: left 10, right 50, handle 8
            // moved to x 70 gives X 70, width -20, read back as X 50, width 20.
            rectangle = new Rectangle(left, top, right - left, bottom - top);
            Dirty = true;
        }

        public override void Move(int deltaX, int deltaY)
        {
            rectangle.X += deltaX;
            rectangle.Y += deltaY;
            Dirty = true;
        }

        public override void Normalize()
        {
            rectangle = GetNormalizedRectangle(rectangle);
        }

        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
        {
            // Example: (30,40) and (10,10) give X 10, Y 10, width 20, height 30.
            return new Rectangle(Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x2 - x1), Math.Abs(y2 - y1));
        }

        public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
        {
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }

        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }
    }

    /// <summary>
    /// An ellipse inscribed in the box, with the box's eight handles.
    /// </summary>
    [Serializable]
    public class DrawEllipse : DrawRectangle
    {
        public DrawEllipse(int x, int y, int width, int height, Color lineColor, Color fillColor, bool filled, int lineWidth)
            : base(x, y, width, height, lineColor, fillColor, filled, lineWidth) { }

        public DrawEllipse(int x, int y, int width, int height, DrawingPens.PenType penType, Color fillColor, bool filled)
            : base(x, y, width, height, penType, fillColor, filled) { }

        public override void Draw(Graphics g, float zoom)
        {
            Rectangle r = Rectangle;
            if (Filled)
                using (SolidBrush b = new SolidBrush(FillColor)) g.FillEllipse(b, r);
            using (Pen pen = CreatePen(zoom)) g.DrawEllipse(pen, r);
        }

        protected override bool PointInObject(Point point, float tolerance)
        {
            Rectangle r = Rectangle;
            // The path is tested as a filled area, so the inside of an unfilled ellipse also
            // counts as a hit.
            r.Inflate((int)tolerance, (int)tolerance);
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(r);
                return path.IsVisible(point);
            }
        }
    }

    /// <summary>
    /// A box divided into a grid of 3 columns and 5 rows.
    /// </summary>
    [Serializable]
    public class DrawA35grid : DrawRectangle
    {
        public DrawA35grid(int x, int y, int width, int height, Color lineColor, Color fillColor, bool filled, int lineWidth)
            : base(x, y, width, height, lineColor, fillColor, false, lineWidth) { }

        public override void Draw(Graphics g, float zoom)
        {
            base.Draw(g, zoom);
            Rectangle r = Rectangle;
            using (Pen pen = CreatePen(zoom))
            {
                // Inner lines are half the outline width.
                pen.Width /= 2;
                // Two inner vertical lines at 1/3 and 2/3 of the width; the next loop draws four
                // horizontal ones at each fifth.
                for (int i = 1; i < 3; i++)
                    g.DrawLine(pen, r.X + r.Width * i / 3f, r.Y, r.X + r.Width * i / 3f, r.Bottom);
                for (int i = 1; i < 5; i++)
                    g.DrawLine(pen, r.X, r.Y + r.Height * i / 5f, r.Right, r.Y + r.Height * i / 5f);
            }
        }
    }

    /// <summary>
    /// A straight line: handle 1 is the start, any other handle the end.
    /// </summary>
    [Serializable]
    public class DrawLine : DrawObject
    {
        protected Point startPoint;
        protected Point endPoint;

        public DrawLine(int x1, int y1, int x2, int y2, Color lineColor, int lineWidth)
        {
            startPoint = new Point(x1, y1);
            endPoint = new Point(x2, y2);
            Color = lineColor;
            PenWidth = lineWidth;
            PenType = DrawingPens.PenType.MorePen;
        }

        public DrawLine(int x1, int y1, int x2, int y2, DrawingPens.PenType penType)
        {
            startPoint = new Point(x1, y1);
            endPoint = new Point(x2, y2);
            PenType = penType;
            Color = penType == DrawingPens.PenType.YellowPen ? Color.Yellow : Color.Red;
        }

        public Point EndPoint
        {
            get { return endPoint; }
            set { endPoint = value; }
        }

        public double Length
        {
            // Euclidean length in drawing units: (0,0) to (3,4) gives 5.
            get { return Math.Sqrt(Math.Pow(endPoint.X - startPoint.X, 2) + Math.Pow(endPoint.Y - startPoint.Y, 2)); }
        }

        public override int HandleCount
        {
            get { return 2; }
        }

        public override Point GetstartPoint()
        {
            return startPoint;
        }

        public override Rectangle GetRectangle()
        {
            // A horizontal or vertical line has a box of zero height or width; the box centre,
            // used for rotation, is the line's midpoint.
            return DrawRectangle.GetNormalizedRectangle(startPoint, endPoint);
        }

        public override Point GetHandle(int handleNumber)
        {
            return handleNumber == 1 ? startPoint : endPoint;
        }

        public override Cursor GetHandleCursor(int handleNumber)
        {
            return Cursors.SizeAll;
        }

        public override void MoveHandleTo(Point point, int handleNumber)
        {
            if (handleNumber == 1) startPoint = point;
            else endPoint = point;
            Dirty = true;
        }

        public override void Move(int deltaX, int deltaY)
        {
            startPoint.Offset(deltaX, deltaY);
            endPoint.Offset(deltaX, deltaY);
            Dirty = true;
        }

        public override void Draw(Graphics g, float zoom)
        {
            using (Pen pen = CreatePen(zoom)) g.DrawLine(pen, startPoint, endPoint);
            // Measuring: once calibrated, a drawn line shows its length in calibration units.
            DrawArea area = Drawarea;
            // Only plain DrawLine objects are labelled; subclasses and the correction pen are not,
            // and a zero Correct_length is excluded before the division.
            if (GetType() == typeof(DrawLine) && PenType != DrawingPens.PenType.DashedArrowPen_Correction &&
                area != null && area.CorrectOn && area.Correction && area.Correct_length > 0)
            {
                // Example: a 150-unit line with Correct_length 50 shows "3.00".
                string text = (Length / area.Correct_length).ToString("0.00");
                // Dividing by zoom keeps the label the same size on screen at any zoom.
                using (Font font = new Font(SystemFonts.DefaultFont.FontFamily, 14f / (zoom > 0 ? zoom : 1f)))
                using (SolidBrush b = new SolidBrush(Color.Yellow))
                    g.DrawString(text, font, b, (startPoint.X + endPoint.X) / 2f, (startPoint.Y + endPoint.Y) / 2f);
            }
        }

        protected override bool PointInObject(Point point, float tolerance)
        {
            // At least 3 units, so a line stays hittable when zoomed in far and the tolerance
            // shrinks.
            return DistanceToSegment(point, startPoint, endPoint) <= Math.Max(tolerance, 3);
        }

        internal static double DistanceToSegment(Point p, Point a, Point b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y;
            double len2 = dx * dx + dy * dy;
            // t is the projection of p onto the segment, clamped to 0..1; a zero-length segment
            // measures the distance to a.
            double t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len2));
            double x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
            // Example: a (0,0), b (10,0), p (15,5): t clamps from 1.5 to 1, and the distance to
            // (10,0) is about 7.07.
            return Math.Sqrt(x * x + y * y);
        }
    }

    /// <summary>
    /// The line that links the panes (連動); the pane takes its length and angle.
    /// </summary>
    [Serializable]
    public class DrawLink : DrawLine
    {
        public DrawLink(int x1, int y1, int x2, int y2, DrawingPens.PenType penType)
            : base(x1, y1, x2, y2, penType) { }

        /// <summary>Angle of the line in degrees.</summary>
        public double Degree
        {
            // Atan2 gives -180..180; with y growing downward, positive angles turn clockwise on
            // screen.
            get { return Math.Atan2(endPoint.Y - startPoint.Y, endPoint.X - startPoint.X) * 180 / Math.PI; }
        }
    }

    /// <summary>
    /// A polyline that shows the angle at each inner vertex. The last point follows the mouse.
    /// </summary>
    [Serializable]
    public class DrawAngleLine : DrawObject
    {
        private List<Point> points = new List<Point>();
        private Color fillColor;
        /// <summary>
        /// Used as the label font size and, unlike the measurement label, not divided by zoom.
        /// </summary>
        private int em_size = 20;

        public DrawAngleLine(int x1, int y1, int x2, int y2, Color lineColor, Color fillColor, bool filled, int lineWidth)
        {
            points.Add(new Point(x1, y1));
            points.Add(new Point(x2, y2));
            Color = lineColor;
            this.fillColor = fillColor;
            PenWidth = lineWidth;
        }

        public int Em_size
        {
            get { return em_size; }
            // Zero or negative sizes become 1 so the Font constructor always gets a positive size.
            set { em_size = value > 0 ? value : 1; }
        }

        public Point EndPoint
        {
            get { return points[points.Count - 1]; }
            // Replaces the last point, which is how the trailing point follows the mouse.
            set { points[points.Count - 1] = value; }
        }

        public override int HandleCount
        {
            // Every point is a handle, numbered from 1.
            get { return points.Count; }
        }

        public void AddPoint(Point point)
        {
            points.Add(point);
            Dirty = true;
        }

        public void AngleLine_Invalidate()
        {
            if (Drawarea != null) Drawarea.Invalidate();
        }

        public override Point GetstartPoint()
        {
            return points[0];
        }

        public override Point GetHandle(int handleNumber)
        {
            // Handle numbers outside 1..Count clamp to the first or last point.
            int i = Math.Max(1, Math.Min(handleNumber, points.Count)) - 1;
            return points[i];
        }

        public override void MoveHandleTo(Point point, int handleNumber)
        {
            int i = Math.Max(1, Math.Min(handleNumber, points.Count)) - 1;
            points[i] = point;
            Dirty = true;
        }

        public override void Move(int deltaX, int deltaY)
        {
            for (int i = 0; i < points.Count; i++) points[i] = new Point(points[i].X + deltaX, points[i].Y + deltaY);
            Dirty = true;
        }

        public override Rectangle GetRectangle()
        {
            int l = int.MaxValue, t = int.MaxValue, r = int.MinValue, b = int.MinValue;
            foreach (Point p in points)
            {
                l = Math.Min(l, p.X); t = Math.Min(t, p.Y); r = Math.Max(r, p.X); b = Math.Max(b, p.Y);
            }
            return new Rectangle(l, t, r - l, b - t);
        }

        /// <summary>Angle in degrees (0..180) at the vertex with the given index.</summary>
        public double AngleAt(int i)
        {
            // Needs 1 <= i <= Count - 2; the first and last points have no angle.
            Point a = points[i - 1], v = points[i], c = points[i + 1];
            double a1 = Math.Atan2(a.Y - v.Y, a.X - v.X), a2 = Math.Atan2(c.Y - v.Y, c.X - v.X);
            double d = Math.Abs(a1 - a2) * 180 / Math.PI;
            // Example: directions of 170° and -170° differ by 340, giving 20.
            return d > 180 ? 360 - d : d;
        }

        public override void Draw(Graphics g, float zoom)
        {
            using (Pen pen = CreatePen(zoom)) g.DrawLines(pen, points.ToArray());
            using (Font font = new Font(SystemFonts.DefaultFont.FontFamily, em_size))
            using (SolidBrush b = new SolidBrush(fillColor))
            {
                // Only inner vertices are labelled, so a two-point line shows no angle; labels use
                // fillColor.
                for (int i = 1; i < points.Count - 1; i++)
                    g.DrawString(AngleAt(i).ToString("0.0") + "°", font, b, points[i]);
            }
        }

        protected override bool PointInObject(Point point, float tolerance)
        {
            for (int i = 0; i < points.Count - 1; i++)
                if (DrawLine.DistanceToSegment(point, points[i], points[i + 1]) <= Math.Max(tolerance, 3)) return true;
            return false;
        }

        public override DrawObject Clone()
        {
            DrawAngleLine o = (DrawAngleLine)base.Clone();
            // The list is copied so editing the clone leaves the original's points unchanged.
            o.points = new List<Point>(points);
            return o;
        }
    }

    /// <summary>
    /// A text at a point.
    /// </summary>
    [Serializable]
    public class DrawText : DrawObject
    {
        private Point location;
        private string text;
        private Font font;

        public DrawText(int x, int y, string text, Color textColor, Font textFont)
        {
            location = new Point(x, y);
            this.text = text;
            Color = textColor;
            font = textFont;
        }

        public override Rectangle GetRectangle()
        {
            // A null text is measured as empty; with no handles, this box is all that HitTest and
            // rotation use.
            Size size = TextRenderer.MeasureText(text ?? "", font);
            return new Rectangle(location, size);
        }

        public override void Move(int deltaX, int deltaY)
        {
            location.Offset(deltaX, deltaY);
            Dirty = true;
        }

        public override void Draw(Graphics g, float zoom)
        {
            using (SolidBrush b = new SolidBrush(Color)) g.DrawString(text, font, b, location);
        }
    }

    /// <summary>
    /// A label with an arrow: the arrow points at the start point, the text sits at the end point.
    /// </summary>
    [Serializable]
    public class DrawArrowText : DrawLine
    {
        private string text;
        private Font font;

        public DrawArrowText(int x1, int y1, int x2, int y2, string text, Color textColor, Font textFont)
            : base(x1, y1, x2, y2, textColor, -1)
        {
            this.text = text;
            font = textFont;
        }

        public override Rectangle GetRectangle()
        {
            Size size = TextRenderer.MeasureText(text ?? "", font);
            // The box covers both the arrow and the text placed at the end point.
            return Rectangle.Union(DrawRectangle.GetNormalizedRectangle(startPoint, endPoint), new Rectangle(endPoint, size));
        }

        public override void Draw(Graphics g, float zoom)
        {
            using (Pen pen = CreatePen(zoom))
            {
                pen.CustomEndCap = new AdjustableArrowCap(4, 6);
                // Drawn from end to start so the end cap, the arrowhead, lands on the start point.
                g.DrawLine(pen, endPoint, startPoint);
            }
            using (SolidBrush b = new SolidBrush(Color)) g.DrawString(text, font, b, endPoint);
        }

        protected override bool PointInObject(Point point, float tolerance)
        {
            // A hit is either near the arrow segment or inside the text box.
            return base.PointInObject(point, tolerance) || new Rectangle(endPoint, TextRenderer.MeasureText(text ?? "", font)).Contains(point);
        }
    }
}
