using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace ImagePro
{
    /// <summary>
    /// A picture stretched into its box (handle 5 = bottom right). Morphvalue is its opacity.
    /// </summary>
    [Serializable]
    public class DrawBitmap : DrawRectangle
    {
        private Bitmap theImage;
        private bool link;

        // A smaller copy of the picture for drawing at a small Zoom (a photo fitted into a pane).
        [NonSerialized] private Bitmap preview;
        [NonSerialized] private Bitmap previewOf;
        [NonSerialized] private float previewZoom;

        public DrawBitmap(int x, int y)
            : base(x, y, 1, 1, Color.Red, Color.White, false, -1) { }

        public DrawBitmap(int x, int y, Bitmap bitmap)
            : this(x, y, bitmap, false) { }

        /// <summary>
        /// link: keep the caller's bitmap itself instead of a copy.
        /// </summary>
        public DrawBitmap(int x, int y, Bitmap bitmap, bool link)
            : base(x, y, bitmap.Width, bitmap.Height, Color.Red, Color.White, false, -1)
        {
            this.link = link;
            // A copy lets the caller dispose its bitmap afterwards. With link, the caller's bitmap
            // is shared and has to stay alive while this object draws it.
            theImage = link ? bitmap : new Bitmap(bitmap);
        }

        public Bitmap TheImage
        {
            get { return theImage; }
            set
            {
                theImage = value;
                Dirty = true;
            }
        }

        /// <summary>Opacity used when the picture is drawn.</summary>
        protected virtual float Opacity
        {
            // Morphvalue is clamped to 0..1, so 1.4 draws fully opaque and -0.2 draws invisible.
            get { return Math.Max(0f, Math.Min(1f, Morphvalue)); }
        }

        public override void Draw(Graphics g, float zoom)
        {
            Rectangle r = Rectangle;
            if (theImage == null)
            {
                using (Pen pen = CreatePen(zoom)) g.DrawRectangle(pen, r);
                return;
            }
            Bitmap image = ImageForZoom(zoom);
            // A fully opaque picture skips the ImageAttributes path.
            if (Opacity >= 1f)
            {
                g.DrawImage(image, r);
                return;
            }
            using (ImageAttributes ia = new ImageAttributes())
            {
                ColorMatrix cm = new ColorMatrix();
                // Matrix33 scales alpha, so 0.4 draws the picture at 40 % opacity.
                cm.Matrix33 = Opacity;
                ia.SetColorMatrix(cm);
                // The source rectangle is the whole image in its own pixels, so a preview fills
                // the box just as the full picture does.
                g.DrawImage(image, r, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ia);
            }
        }

        private Bitmap ImageForZoom(float zoom)
        {
            // A 4000x3000 photo at zoom 0.2 gets an 800x600 preview. From zoom 0.75 up, or when
            // the preview would be under 16 pixels wide or high, the full picture is used.
            int w = (int)(theImage.Width * zoom), h = (int)(theImage.Height * zoom);
            if (zoom >= 0.75f || w < 16 || h < 16) return theImage;
            // A new preview is built whenever the picture is replaced or the zoom changes while
            // below 0.75.
            if (preview == null || previewOf != theImage || previewZoom != zoom)
            {
                if (preview != null) preview.Dispose();
                preview = new Bitmap(theImage, w, h);
                previewOf = theImage;
                previewZoom = zoom;
            }
            return preview;
        }

        public override DrawObject Clone()
        {
            DrawBitmap o = (DrawBitmap)base.Clone();
            // The clone builds its own preview on its first small-zoom draw instead of sharing
            // this one.
            o.preview = null;
            o.previewOf = null;
            return o;
        }

        internal override string StateKey()
        {
            // The bitmap's identity is part of the key, so replacing TheImage makes the pane
            // render again. Editing the same bitmap in place does not.
            return base.StateKey() + "/" + System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(theImage);
        }

        public override void Dump()
        {
            base.Dump();
            if (theImage != null)
                Console.WriteLine("  TheImage: Width=" + theImage.Width + ", Height=" + theImage.Height + ", PixelFormat=" + theImage.PixelFormat + ", link=" + link);
        }
    }

    /// <summary>
    /// The photo of the pane. It is added locked and is drawn fully opaque.
    /// </summary>
    [Serializable]
    public class DrawImage : DrawBitmap
    {
        private string comment;

        public DrawImage(int x, int y, Bitmap bitmap, string comment)
            : base(x, y, bitmap)
        {
            this.comment = comment;
        }

        public string Comment
        {
            get { return comment; }
        }

        protected override float Opacity
        {
            // The photo ignores Morphvalue and is always drawn opaque.
            get { return 1f; }
        }
    }

    /// <summary>A blurred patch of the photo.</summary>
    [Serializable]
    public class DrawBlur : DrawBitmap
    {
        public DrawBlur(int x, int y, Bitmap bitmap, int transparence)
            : base(x, y, bitmap)
        {
            // transparence is a percentage, so 40 gives Morphvalue 0.4. Drawing ignores it,
            // because Opacity is always 1 here.
            Morphvalue = transparence * 0.01f;
        }

        protected override float Opacity
        {
            get { return 1f; }
        }
    }

    /// <summary>A mosaic patch of the photo (Image and TheImage are the same picture).</summary>
    [Serializable]
    public class DrawMosaic : DrawBitmap
    {
        public DrawMosaic(int x, int y, Bitmap bitmap, int transparence)
            : base(x, y, bitmap)
        {
            Morphvalue = transparence * 0.01f;
        }

        public Bitmap Image
        {
            get { return TheImage; }
            set { TheImage = value; }
        }

        protected override float Opacity
        {
            get { return 1f; }
        }

        public override void Draw(Graphics g, float zoom)
        {
            base.Draw(g, zoom);
            // While it is being dragged (1x1 picture) the outline shows the region.
            if (TheImage == null || TheImage.Width <= 1)
                using (Pen pen = CreatePen(zoom))
                {
                    if (Action_shape == 1) g.DrawEllipse(pen, Rectangle);
                    else g.DrawRectangle(pen, Rectangle);
                }
        }
    }

    /// <summary>A stamp (watermark) picture placed in a dragged box.</summary>
    [Serializable]
    public class DrawStamp : DrawBitmap
    {
        public DrawStamp(int x, int y, int width, int height, Bitmap bitmap)
            : base(x, y, bitmap)
        {
            // The box takes the dragged size and the picture is stretched into it. x 10, y 20,
            // width -50, height 30 gives (10,20,50,30).
            rectangle = GetNormalizedRectangle(x, y, x + Math.Abs(width), y + Math.Abs(height));
        }
    }

    /// <summary>
    /// A magnifying glass: the photo under crop, enlarged zoom times around its centre and cut
    /// to an ellipse (action_shape 1) or left rectangular.
    /// </summary>
    [Serializable]
    public class DrawMagnifier : DrawBitmap
    {
        public DrawMagnifier(Rectangle crop, Bitmap source, Point origin, int action_shape, float zoom)
            : base(crop.X, crop.Y, Magnify(crop, source, origin, action_shape, zoom), true)
        {
            Action_shape = action_shape;
        }

        private static Bitmap Magnify(Rectangle crop, Bitmap source, Point origin, int action_shape, float zoom)
        {
            // A zoom of zero or less is treated as 1.
            if (zoom <= 0) zoom = 1;
            // Each side is at least 1 pixel, because a zero-sized Bitmap cannot be created.
            int w = Math.Max(1, crop.Width), h = Math.Max(1, crop.Height);
            // Subtracting origin turns the crop's drawing coordinates into pixel coordinates of
            // source.
            float cx = crop.X - origin.X + w / 2f, cy = crop.Y - origin.Y + h / 2f;
            // The source window is the crop size divided by zoom, centred on the crop's centre. A
            // 200x100 crop at zoom 2 reads 100x50 pixels and enlarges them to 200x100.
            RectangleF src = new RectangleF(cx - w / (2 * zoom), cy - h / (2 * zoom), w / zoom, h / zoom);
            Bitmap result = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(result))
            {
                if (action_shape == 1)
                {
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        path.AddEllipse(0, 0, w, h);
                        // Pixels outside the ellipse are not drawn.
                        g.SetClip(path);
                    }
                }
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(source, new RectangleF(0, 0, w, h), src, GraphicsUnit.Pixel);
            }
            return result;
        }

        protected override float Opacity
        {
            get { return 1f; }
        }

        public override void Draw(Graphics g, float zoom)
        {
            base.Draw(g, zoom);
            // The outline is drawn at every size, unlike DrawMosaic's.
            using (Pen pen = CreatePen(zoom))
            {
                if (Action_shape == 1) g.DrawEllipse(pen, Rectangle);
                else g.DrawRectangle(pen, Rectangle);
            }
        }
    }
}
