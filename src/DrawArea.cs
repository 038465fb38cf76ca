using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DocToolkit;

namespace ImagePro
{
    /// <summary>
    /// The drawing canvas of one pane: its layers, the active tool, the view (Zoom, pan, rotation)
    /// and the undo history. Drawing coordinates are mapped to the control by scaling with Zoom
    /// and turning by Rotation around the pane centre, then shifting by PanX/PanY; a photo placed
    /// centred at its pixel size (Originalpoint) therefore shows centred and fitted.
    /// </summary>
    public class DrawArea : UserControl
    {
        public enum DrawToolType
        {
            Pointer,
            Rectangle,
            Ellipse,
            Line,
            PolyLine,
            Connector,
            Text,
            Bitmap,
            Image,
            Blur,
            Mosaic,
            Magnifier,
            Stamp,
            Link,
            Correction,
            A35grid,
            AngleLine,
            ArrowText,
            NumberOfDrawTools
        }

        private Layers layers;
        private Tool[] tools;
        private DrawToolType activeTool = DrawToolType.Pointer;
        private DocManager docManager;
        private UndoManager undoManager;

        private float zoom = 1.0f;
        private float zoomoriginal = 1.0f;
        private bool hideDraw;
        private bool link;

        private bool panning;
        private Point panLast;

        private Bitmap frameCache;
        private string frameKey;

        public DrawArea()
        {
            // Double buffering with ResizeRedraw makes a resize repaint the whole pane without
            // flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Black;
            layers = new Layers();
            layers.SetActiveLayer(0);
            undoManager = new UndoManager();
            // The undo history starts from layer 0's list, which is the active layer set just
            // above.
            undoManager.Clear(layers[0].Graphics);
            CreateTools();
        }

        #region Properties

        public MainForm Owner { get; set; }

        public Layers TheLayers
        {
            get { return layers; }
            set
            {
                // A null value gives an empty set of layers. Each object is pointed back to this
                // pane, and the old history is dropped because its snapshots belong to the
                // replaced layers.
                layers = value ?? new Layers();
                for (int l = 0; l < layers.Count; l++)
                    foreach (DrawObject o in layers[l].Graphics.Items) o.Drawarea = this;
                ClearHistory();
                Invalidate();
            }
        }

        public DrawToolType ActiveTool
        {
            get { return activeTool; }
            set
            {
                activeTool = value;
                // Switching tools abandons any shape that is half drawn.
                DrawingInProcess = false;
                Tool tool = tools[(int)value];
                // A slot is null when that tool's constructor threw in CreateTools.
                if (tool != null) tool.Load_cursor();
                if (value == DrawToolType.Pointer) Cursor = Cursors.Default;
            }
        }

        public Color LineColor { get; set; } = Color.Red;
        public Color FillColor { get; set; } = Color.White;
        public bool DrawFilled { get; set; }
        public int LineWidth { get; set; } = -1;
        public DrawingPens.PenType PenType { get; set; } = DrawingPens.PenType.Generic;
        public Pen CurrentPen { get; set; }

        public float Zoom
        {
            get { return zoom; }
            // Zero or negative values are ignored, so the view matrix stays invertible and 1f /
            // zoom stays finite.
            set { if (value > 0) zoom = value; }
        }

        public float Zoomoriginal
        {
            get { return zoomoriginal; }
            set { if (value > 0) zoomoriginal = value; }
        }

        public int PanX { get; set; }
        public int PanY { get; set; }
        public int OriginalPanX { get; set; }
        public int OriginalPanY { get; set; }
        public float Rotation { get; set; }
        public Point Originalpoint { get; set; }
        public int Imagewidth { get; set; }
        public int Imageheigth { get; set; }

        /// <summary>Mouse position in drawing coordinates.</summary>
        public int CursorX { get; private set; }
        public int CursorY { get; private set; }

        public bool HideDraw
        {
            get { return hideDraw; }
            set
            {
                hideDraw = value;
                Invalidate();
            }
        }

        public string Imagefile { get; set; } = "";
        public string Comment { get; set; } = "";
        public bool DrawingInProcess { get; set; }
        public bool DrawNetRectangle { get; set; }
        public Rectangle NetRectangle { get; set; }

        public double Correct_length { get; set; }
        public bool CorrectOn { get; set; }
        public bool Correction { get; set; }

        /// <summary>
        /// Turning the link on takes its length and angle from the pane's link line.
        /// </summary>
        public bool Link
        {
            get { return link; }
            set
            {
                link = value;
                if (!value) return;
                DrawLink line = null;
                foreach (DrawObject o in layers[layers.ActiveLayerIndex].Graphics.Items)
                    if (o is DrawLink) { line = (DrawLink)o; break; }
                if (line == null) return;
                Link_length = line.Length;
                Link_LineDegree = line.Degree;
                if (Owner != null)
                {
                    Owner.Link_startPoint = line.GetstartPoint();
                    Owner.Link_endPoint = line.EndPoint;
                }
            }
        }

        public double Link_length { get; set; } = 1;
        public double Link_LineDegree { get; set; }

        public bool CanUndo
        {
            get { return undoManager.CanUndo; }
        }

        public bool CanRedo
        {
            get { return undoManager.CanRedo; }
        }

        #endregion

        #region Set-up

        public void Initialize(MainForm owner, DocManager docManager)
        {
            Owner = owner;
            this.docManager = docManager;
            // The constructor already creates the tools, so this only runs if they are missing.
            if (tools == null) CreateTools();
            ActiveTool = DrawToolType.Pointer;
        }

        /// <summary>
        /// One tool per DrawToolType (PolyLine draws with the angle-line tool, Connector with the line tool).
        /// </summary>
        private void CreateTools()
        {
            // The makers must stay in DrawToolType order, because slot i serves tool
            // (DrawToolType)i. There are 18 makers for the 18 values before NumberOfDrawTools.
            tools = new Tool[(int)DrawToolType.NumberOfDrawTools];
            Func<Tool>[] makers =
            {
                () => new ToolPointer(), () => new ToolRectangle(), () => new ToolEllipse(), () => new ToolLine(),
                () => new ToolAngleLine(), () => new ToolLine(), () => new ToolText(), () => new ToolBitmap(),
                () => new ToolImage(), () => new ToolBlur(), () => new ToolMosaic(), () => new ToolMagnifier(),
                () => new ToolStamp(), () => new ToolLink(), () => new ToolCorrection(), () => new ToolA35grid(),
                () => new ToolAngleLine(), () => new ToolArrowText()
            };
            for (int i = 0; i < makers.Length; i++)
            {
                try
                {
                    // A tool whose constructor throws leaves its slot null, and every caller
                    // checks for that.
                    tools[i] = makers[i]();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("DrawArea.CreateTools - " + (DrawToolType)i + " : " + ex.Message);
                }
            }
        }

        #endregion

        #region Coordinates

        private Matrix GetTransform()
        {
            Matrix m = new Matrix();
            // Matrix calls prepend, so a point is first moved by the last call and this
            // translation is applied last. A point p maps to the pane centre plus the pan plus
            // rotate(zoom * (p - centre)). With an 800x600 pane, Zoom 0.5 and no pan or rotation,
            // (0,0) maps to (200,150).
            m.Translate(Width / 2f + PanX, Height / 2f + PanY);
            m.Rotate(Rotation);
            m.Scale(zoom, zoom);
            m.Translate(-Width / 2f, -Height / 2f);
            return m;
        }

        /// <summary>
        /// Control point -> drawing coordinates.
        /// </summary>
        public Point BackTrackMouse(Point p)
        {
            using (Matrix m = GetTransform())
            {
                // Inverting is always possible because the Zoom setter keeps zoom above zero.
                m.Invert();
                PointF[] pts = { new PointF(p.X, p.Y) };
                m.TransformPoints(pts);
                return new Point((int)Math.Round(pts[0].X), (int)Math.Round(pts[0].Y));
            }
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // A minimized pane has a zero size, and a zero-sized Bitmap cannot be created.
                if (Width <= 0 || Height <= 0) return;
                string key = FrameKey();
                // The frame is drawn again only when the size or FrameKey changes. The bitmap
                // itself is replaced only when the size changes.
                if (frameCache == null || frameCache.Width != Width || frameCache.Height != Height || key != frameKey)
                {
                    if (frameCache == null || frameCache.Width != Width || frameCache.Height != Height)
                    {
                        if (frameCache != null) frameCache.Dispose();
                        frameCache = new Bitmap(Width, Height);
                    }
                    using (Graphics g = Graphics.FromImage(frameCache)) Render(g);
                    // The key is stored only after Render returns, so a render that throws is
                    // tried again on the next paint.
                    frameKey = key;
                }
                e.Graphics.DrawImageUnscaled(frameCache, 0, 0);
                base.OnPaint(e);
            }
            catch (Exception ex)
            {
                Console.WriteLine("DrawArea.OnPaint - " + ex.Message);
            }
        }

        /// <summary>
        /// Everything the picture depends on, so an unchanged pane is not rendered again.
        /// </summary>
        private string FrameKey()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Render output that depends on a value missing from this key stays stale until
            // another value in the key changes.
            sb.Append(zoom).Append('|').Append(PanX).Append('|').Append(PanY).Append('|').Append(Rotation).Append('|')
              .Append(hideDraw).Append(DrawNetRectangle).Append(NetRectangle).Append(CorrectOn).Append(Correction)
              .Append(Correct_length).Append(BackColor.ToArgb());
            for (int l = 0; l < layers.Count; l++)
                foreach (DrawObject o in layers[l].Graphics.Items)
                    sb.Append(o.StateKey()).Append(o.Selected ? 'S' : 's').Append(o.Color.ToArgb()).Append(';');
            return sb.ToString();
        }

        private void Render(Graphics g)
        {
            g.Clear(BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Matrix m = GetTransform()) g.Transform = m;
            for (int l = 0; l < layers.Count; l++)
            {
                if (!layers[l].IsVisible) continue;
                GraphicsList list = layers[l].Graphics;
                // The list is walked from its end, so item 0 is painted last and appears on top.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    DrawObject o = list[i];
                    // Objects loaded from a file may have no pane yet.
                    if (o.Drawarea == null) o.Drawarea = this;
                    // HideDraw leaves only the photo visible.
                    if (hideDraw && !(o is DrawImage)) continue;
                    o.DrawRotated(g, zoom, !hideDraw);
                }
            }
            if (DrawNetRectangle)
                using (Pen pen = new Pen(Color.White, 1f / zoom))
                {
                    pen.DashStyle = DashStyle.Dash;
                    g.DrawRectangle(pen, NetRectangle);
                }
            g.ResetTransform();
        }

        #endregion

        #region Mouse

        private Tool CurrentTool
        {
            get { return tools[(int)activeTool]; }
        }

        private bool IsPanMode
        {
            get { return Owner != null ? Owner.PanMode : false; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A click in the pane takes the keyboard focus, so the wheel and the F-keys act after a dialog.
            Focus();
            try
            {
                // Tag holds the zero-based pane index, while active_form_no counts from 1.
                if (Owner != null && Tag is int && MainForm.active_form_no != (int)Tag + 1)
                {
                    MainForm.active_form_no = (int)Tag + 1;
                    Owner.active_page_show();
                }
                // The snapshot is taken before any tool acts, so AfterChange on mouse up can
                // detect what changed. It is also taken when the press only starts a pan.
                undoManager.BeforeChange(layers[layers.ActiveLayerIndex].Graphics);
                // In pan mode a drag moves the view, unless it starts on a mark (then the pointer works).
                if (e.Button == MouseButtons.Left && IsPanMode && activeTool == DrawToolType.Pointer &&
                    ToolPointer.ObjectAt(this, BackTrackMouse(e.Location)) == null)
                {
                    panning = true;
                    panLast = e.Location;
                    // Capture keeps move and up events coming to this pane when the drag leaves
                    // it.
                    Capture = true;
                    return;
                }
                if (CurrentTool != null) CurrentTool.OnMouseDown(this, e);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "DrawArea.OnMouseDown");
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            try
            {
                Point p = BackTrackMouse(e.Location);
                CursorX = p.X;
                CursorY = p.Y;
                if (panning)
                {
                    // The delta is in control pixels, as PanX/PanY are, so it is not divided by
                    // Zoom.
                    int dx = e.X - panLast.X, dy = e.Y - panLast.Y;
                    panLast = e.Location;
                    PanBy(dx, dy);
                    return;
                }
                if (CurrentTool != null) CurrentTool.OnMouseMove(this, e);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "DrawArea.OnMouseMove");
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            try
            {
                if (panning)
                {
                    panning = false;
                    Capture = false;
                    return;
                }
                // The tool is read before OnMouseUp because a tool may switch activeTool while
                // handling the release.
                DrawToolType tool = activeTool;
                if (CurrentTool != null) CurrentTool.OnMouseUp(this, e);
                // Some tools (ellipse, link, calibration) leave the capture on; the drag is over.
                Capture = false;
                Invalidate();
                // The document is marked dirty only when the active layer's list actually changed.
                if (undoManager.AfterChange(layers[layers.ActiveLayerIndex].Graphics) && docManager != null)
                    docManager.Dirty = true;
                if (e.Button == MouseButtons.Right && tool == DrawToolType.Pointer && Owner != null && Owner.ctxtMenu != null)
                {
                    Owner.tsmDelete_setVisible(layers[layers.ActiveLayerIndex].Graphics.SelectionCount > 0);
                    Owner.ctxtMenu.Show(this, e.Location);
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "DrawArea.OnMouseUp");
            }
        }

        /// <summary>
        /// Pans this pane, and the other linked panes with it.
        /// </summary>
        private void PanBy(int dx, int dy)
        {
            PanX += dx;
            PanY += dy;
            Invalidate();
            if (!link || Owner == null || MainForm.Drawarea_List == null) return;
            // Only the first |Map_type| panes are visited, and never more than Drawarea_List
            // holds.
            for (int i = 0; i < Math.Abs(Owner.Map_type) && i < MainForm.Drawarea_List.Length; i++)
            {
                DrawArea other = MainForm.Drawarea_List[i];
                // Other panes are shifted directly, not through PanBy, so linked panes do not pan
                // each other back and forth.
                if (other == null || other == this || !other.Link) continue;
                other.PanX += dx;
                other.PanY += dy;
                other.Invalidate();
            }
        }

        #endregion

        #region Commands

        public void Undo()
        {
            if (undoManager.Undo(layers[layers.ActiveLayerIndex].Graphics, this)) Refresh();
        }

        public void Redo()
        {
            if (undoManager.Redo(layers[layers.ActiveLayerIndex].Graphics, this)) Refresh();
        }

        public void ClearHistory()
        {
            // The history is tied to the active layer's list.
            undoManager.Clear(layers[layers.ActiveLayerIndex].Graphics);
        }

        /// <summary>
        /// Quick delete: removes the selected objects of the active layer.
        /// </summary>
        public void CutObject()
        {
            GraphicsList list = layers[layers.ActiveLayerIndex].Graphics;
            undoManager.BeforeChange(list);
            // Dirty is set only when something was actually deleted.
            if (list.DeleteSelection())
            {
                undoManager.AfterChange(list);
                if (docManager != null) docManager.Dirty = true;
            }
            Refresh();
        }

        /// <summary>
        /// Loads the marks of a .pro file (Layers saved with BinaryFormatter) over the pane's photo:
        /// every object except the photo is added to the active layer, shifted by the distance
        /// between the saved photo and the photo now in the pane.
        /// </summary>
        public void LoadDrawArea(string proFile)
        {
            try
            {
                Layers loaded;
                using (FileStream fs = new FileStream(proFile, FileMode.Open, FileAccess.Read))
                    loaded = (Layers)new BinaryFormatter().Deserialize(fs);

                GraphicsList target = layers[layers.ActiveLayerIndex].Graphics;
                // Only the saved file's active layer is read.
                GraphicsList source = loaded[loaded.ActiveLayerIndex].Graphics;
                int dx = 0, dy = 0;
                DrawObject savedImage = null, currentImage = null;
                // The first DrawImage in each list is taken as the photo. If either list has none,
                // the marks are added without any shift.
                foreach (DrawObject o in source.Items) if (o is DrawImage) { savedImage = o; break; }
                foreach (DrawObject o in target.Items) if (o is DrawImage) { currentImage = o; break; }
                if (savedImage != null && currentImage != null)
                {
                    // For example, a saved photo at (100,50) and a current photo at (120,40) give
                    // dx 20 and dy -10.
                    dx = currentImage.GetRectangle().X - savedImage.GetRectangle().X;
                    dy = currentImage.GetRectangle().Y - savedImage.GetRectangle().Y;
                }
                undoManager.BeforeChange(target);
                for (int i = source.Count - 1; i >= 0; i--)
                {
                    DrawObject o = source[i];
                    if (o is DrawImage) continue;
                    o.Move(dx, dy);
                    // Loaded marks arrive unselected and belong to this pane.
                    o.Selected = false;
                    o.Drawarea = this;
                    target.Add(o);
                }
                undoManager.AfterChange(target);
                Console.WriteLine("DrawArea.LoadDrawArea - " + proFile + ", objects=" + target.Count);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "LoadDrawArea");
            }
            // The pane is refreshed whether or not the load succeeded.
            Refresh();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && frameCache != null)
            {
                frameCache.Dispose();
                frameCache = null;
            }
            base.Dispose(disposing);
        }
    }
}
