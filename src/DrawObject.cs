using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ImagePro
{
    /// <summary>
    /// Base of every object on a DrawArea layer. Coordinates are drawing coordinates: the photo
    /// (DrawImage) lies at DrawArea.Originalpoint with its pixel size, and the DrawArea maps them
    /// to the screen with Zoom, pan and rotation. Type tests in the program use ToString(), so no
    /// subclass overrides it.
    /// </summary>
    [Serializable]
    public abstract class DrawObject
    {
        public enum Action_Shape
        {
            Rectangle = 0,
            Ellipse = 1
        }

        /// <summary>
        /// Not serialized, so a deserialized object has no DrawArea until one is set again; HitTest
        /// then falls back to zoom 1.
        /// </summary>
        [NonSerialized]
        private DrawArea drawarea;

        private Color color = Color.Red;
        /// <summary>
        /// -1 means unset; CreatePen then uses a width of 2 screen pixels.
        /// </summary>
        private int penWidth = -1;
        private DrawingPens.PenType penType = DrawingPens.PenType.MorePen;
        private float morphvalue = 1.0f;
        private float zoom_self = 1.0f;

        /// <summary>Handle size in screen pixels.</summary>
        public static int HandleSize = 8;

        public static Color LastUsedColor { get; set; } = Color.Black;
        public static int LastUsedPenWidth { get; set; } = 1;

        public DrawArea Drawarea
        {
            get { return drawarea; }
            set { drawarea = value; }
        }

        public int ID { get; set; }
        public bool Selected { get; set; }
        public bool Locked { get; set; }
        public bool Dirty { get; set; }
        public int Action_shape { get; set; }
        public float Rotation { get; set; }

        public float Zoom_self
        {
            get { return zoom_self; }
            set { zoom_self = value; }
        }

        public float Morphvalue
        {
            get { return morphvalue; }
            set { morphvalue = value; }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public int PenWidth
        {
            get { return penWidth; }
            set { penWidth = value; }
        }

        public DrawingPens.PenType PenType
        {
            get { return penType; }
            set { penType = value; }
        }

        public virtual int HandleCount
        {
            get { return 0; }
        }

        public abstract void Draw(Graphics g, float zoom);

        public virtual Point GetHandle(int handleNumber)
        {
            return GetRectangle().Location;
        }

        public virtual Cursor GetHandleCursor(int handleNumber)
        {
            return Cursors.SizeAll;
        }

        public virtual void MoveHandleTo(Point point, int handleNumber) { }

        public virtual void Move(int deltaX, int deltaY) { }

        public virtual void Normalize() { }

        public virtual Point GetstartPoint()
        {
            return GetRectangle().Location;
        }

        public virtual Rectangle GetRectangle()
        {
            // Base objects have an empty box at 0,0, so the default handle, start point and hit
            // test all work on that empty box.
            return Rectangle.Empty;
        }

        /// <summary>
        /// Whether the point (object coordinates, rotation already removed) lies on the object.
        /// </summary>
        protected virtual bool PointInObject(Point point, float tolerance)
        {
            // Tolerance is truncated to whole units, so a tolerance below 1 does not widen the
            // box.
            Rectangle r = GetRectangle();
            r.Inflate((int)tolerance, (int)tolerance);
            return r.Contains(point);
        }

        /// <summary>
        /// -1 = not hit, 0 = the body, 1..HandleCount = a handle (when selected).
        /// </summary>
        public int HitTest(Point point)
        {
            // A zoom of zero or less, or no DrawArea, counts as 1 so the tolerance division stays
            // finite.
            float zoom = (drawarea != null && drawarea.Zoom > 0) ? drawarea.Zoom : 1f;
            // The point is brought into the object's unrotated frame, matching how DrawRotated
            // drew it.
            Point p = Unrotate(point);
            // Tolerance is a fixed screen size in drawing units: HandleSize 8 at zoom 2 gives 4
            // units.
            float tol = HandleSize / zoom;
            // Handles can only be hit when selected, and they are tested before the body, so a
            // handle over the body wins.
            if (Selected)
            {
                for (int i = 1; i <= HandleCount; i++)
                {
                    Point h = GetHandle(i);
                    if (Math.Abs(h.X - p.X) <= tol && Math.Abs(h.Y - p.Y) <= tol) return i;
                }
            }
            // The body gets half the handle tolerance.
            return PointInObject(p, tol / 2) ? 0 : -1;
        }

        /// <summary>
        /// The point turned back by the object's own Rotation around its centre.
        /// </summary>
        public Point Unrotate(Point point)
        {
            if (Rotation == 0) return point;
            Rectangle r = GetRectangle();
            using (Matrix m = new Matrix())
            {
                // A negative angle around the same centre DrawRotated uses undoes that rotation.
                m.RotateAt(-Rotation, new PointF(r.X + r.Width / 2f, r.Y + r.Height / 2f));
                Point[] pts = { point };
                m.TransformPoints(pts);
                return pts[0];
            }
        }

        /// <summary>
        /// Draws the object with its own rotation, and its handles when selected.
        /// </summary>
        public void DrawRotated(Graphics g, float zoom, bool withTracker)
        {
            // Saving and restoring keeps this object's rotation out of the transform the next
            // object is drawn with.
            GraphicsState state = g.Save();
            if (Rotation != 0)
            {
                Rectangle r = GetRectangle();
                // Translating, rotating and translating back turns the drawing around the box
                // centre rather than the origin.
                g.TranslateTransform(r.X + r.Width / 2f, r.Y + r.Height / 2f);
                g.RotateTransform(Rotation);
                g.TranslateTransform(-(r.X + r.Width / 2f), -(r.Y + r.Height / 2f));
            }
            Draw(g, zoom);
            // Handles are drawn inside the rotated transform so they line up with where HitTest
            // looks for them.
            if (withTracker && Selected) DrawTracker(g, zoom);
            g.Restore(state);
        }

        public virtual void DrawTracker(Graphics g, float zoom)
        {
            // Dividing by zoom keeps handles HandleSize screen pixels wide: 8 at zoom 4 is 2
            // drawing units.
            float s = HandleSize / (zoom > 0 ? zoom : 1f);
            using (SolidBrush b = new SolidBrush(Color.White))
            using (Pen p = new Pen(Color.Black, 1f / (zoom > 0 ? zoom : 1f)))
            {
                for (int i = 1; i <= HandleCount; i++)
                {
                    Point h = GetHandle(i);
                    g.FillRectangle(b, h.X - s / 2, h.Y - s / 2, s, s);
                    g.DrawRectangle(p, h.X - s / 2, h.Y - s / 2, s, s);
                }
            }
        }

        /// <summary>
        /// A pen for this object, its width in screen pixels turned into drawing units.
        /// </summary>
        protected Pen CreatePen(float zoom)
        {
            float z = zoom > 0 ? zoom : 1f;
            // Example: penWidth 3 at zoom 1.5 gives 2 units, which is 3 screen pixels; unset or
            // zero widths use 2.
            float width = (penWidth > 0 ? penWidth : 2) / z;
            Pen pen;
            // Only the default branch uses the Color property; the named pen types fix their own
            // color. The caller disposes the returned pen.
            switch (penType)
            {
                case DrawingPens.PenType.Generic:
                    pen = new Pen(Color.Red, width);
                    break;
                case DrawingPens.PenType.YellowPen:
                    pen = new Pen(Color.Yellow, width);
                    break;
                case DrawingPens.PenType.DashedArrowPen_Correction:
                    pen = new Pen(Color.Cyan, width);
                    pen.DashStyle = DashStyle.Dash;
                    pen.StartCap = LineCap.ArrowAnchor;
                    pen.EndCap = LineCap.ArrowAnchor;
                    break;
                default:
                    pen = new Pen(color, width);
                    break;
            }
            return pen;
        }

        public virtual DrawObject Clone()
        {
            // Shallow copy: reference fields, the DrawArea included, are shared, so subclasses
            // with mutable collections must copy them.
            DrawObject o = (DrawObject)MemberwiseClone();
            return o;
        }

        /// <summary>
        /// What the undo history compares to see whether an object changed.
        /// </summary>
        internal virtual string StateKey()
        {
            // Only these values enter the key, so a change confined to color, pen or text leaves
            // the key equal.
            return GetType().Name + GetRectangle() + GetstartPoint() + Rotation + "/" + Morphvalue + "/" + HandleCount;
        }

        public virtual void Dump()
        {
            Console.WriteLine(GetType().Name + " - ID=" + ID + ", Rectangle=" + GetRectangle() + ", Selected=" + Selected +
                ", Locked=" + Locked + ", Action_shape=" + Action_shape + ", Rotation=" + Rotation + ", Morphvalue=" + Morphvalue);
        }
    }
}
