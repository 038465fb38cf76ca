using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ImagePro
{
    /// <summary>
    /// 照片調校: brightness, contrast and a 90 degree turn of the active pane's base image.
    /// MainForm.ImageTransfer() gives the image (LoadImage) and the file (GlobalVar.ImageTransfer_File),
    /// and takes the result from GlobalVar.ImageTransfer_export when ImageTransfer_export_OK is true.
    /// </summary>
    public class ImageTransfer : Form
    {
        private Image original;
        private int rotate = 0;     // quarter turns clockwise

        public ImageTransfer()
        {
            InitializeComponent();
            // These are reset so that a cancelled or closed window never leaves an earlier result
            // marked OK.
            GlobalVar.ImageTransfer_export_OK = false;
            GlobalVar.ImageTransfer_export = null;
        }

        /// <summary>
        /// The window keeps its own copy of the image.
        /// </summary>
        public void LoadImage(Image img)
        {
            // The image is copied, so the caller may dispose its own.
            original = new Bitmap(img);
            ShowPreview();
        }

        private void ImageTransfer_Load(object sender, EventArgs e)
        {
            // Without a base image the window opens the pane's file.
            if (original == null && File.Exists(GlobalVar.ImageTransfer_File))
            {
                // The file is read into memory so it is not held open. Disposing the stream is
                // fine because LoadImage copies the image.
                using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(GlobalVar.ImageTransfer_File)))
                using (Image img = Image.FromStream(ms))
                {
                    LoadImage(img);
                }
            }
        }

        /// <summary>
        /// Brightness and contrast from -100 to 100 (0 = unchanged), then quarterTurns x 90 degrees clockwise.
        /// </summary>
        public static Bitmap Adjust(Image src, int brightness, int contrast, int quarterTurns)
        {
            // c runs from 0 (contrast -100, flat grey) to 2 (contrast 100), and b centres the
            // contrast on mid-grey.
            float c = (100f + contrast) / 100f;
            float b = brightness / 100f + 0.5f * (1f - c);
            // Each colour goes through a table kept within 0..255 (libgdiplus' ColorMatrix wraps values below 0).
            byte[] table = new byte[256];
            // With contrast 100 and brightness 0, c = 2 and b = -0.5, so 100 maps to 72 and 200
            // clamps to 255.
            for (int i = 0; i < 256; i++) table[i] = (byte)Math.Max(0, Math.Min(255, Math.Round(c * i + b * 255)));
            Bitmap bmp = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Redrawing into 32bppArgb gives the byte loop one layout for any source. The
                // pixel rectangle keeps DPI from scaling the image.
                g.DrawImage(src, new Rectangle(0, 0, src.Width, src.Height), 0, 0, src.Width, src.Height, GraphicsUnit.Pixel);
            }
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            byte[] pixels = new byte[data.Stride * data.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            // 32 bpp rows have no padding, so every fourth byte is alpha.
            for (int i = 0; i < pixels.Length; i++) if (i % 4 != 3) pixels[i] = table[pixels[i]];   // B, G, R; A stays
            Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            bmp.UnlockBits(data);
            // The turn count is normalised to 0..3, so -1 turns 270 degrees and 5 turns 90.
            switch (((quarterTurns % 4) + 4) % 4)
            {
                case 1: bmp.RotateFlip(RotateFlipType.Rotate90FlipNone); break;
                case 2: bmp.RotateFlip(RotateFlipType.Rotate180FlipNone); break;
                case 3: bmp.RotateFlip(RotateFlipType.Rotate270FlipNone); break;
            }
            return bmp;
        }

        private void ShowPreview()
        {
            lblBrightness.Text = "亮度 " + tbBrightness.Value;
            lblContrast.Text = "對比 " + tbContrast.Value;
            if (original == null) return;
            // The old preview is disposed only after the new one is shown.
            Image old = picPreview.Image;
            picPreview.Image = Adjust(original, tbBrightness.Value, tbContrast.Value, rotate);
            old?.Dispose();
        }

        private void tb_ValueChanged(object sender, EventArgs e)
        {
            ShowPreview();
        }

        private void btnRotate_Click(object sender, EventArgs e)
        {
            // rotate is not wrapped. Adjust takes it mod 4, so after 5 clicks the log shows 450.
            rotate++;
            ShowPreview();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            rotate = 0;
            tbBrightness.Value = 0;
            tbContrast.Value = 0;
            ShowPreview();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (original != null)
            {
                // This is a fresh bitmap owned by the caller, and this form's Dispose does not
                // touch it.
                GlobalVar.ImageTransfer_export = Adjust(original, tbBrightness.Value, tbContrast.Value, rotate);
                GlobalVar.ImageTransfer_export_OK = true;
                Console.WriteLine("ImageTransfer - " + GlobalVar.ImageTransfer_File + " brightness = " + tbBrightness.Value + ", contrast = " + tbContrast.Value + ", rotate = " + rotate * 90);
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                original?.Dispose();
                picPreview.Image?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.picPreview = new PictureBox();
            this.lblBrightness = new Label();
            this.tbBrightness = new TrackBar();
            this.lblContrast = new Label();
            this.tbContrast = new TrackBar();
            this.btnRotate = new Button();
            this.btnReset = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.picPreview.Location = new Point(12, 12);
            this.picPreview.Size = new Size(560, 420);
            this.picPreview.SizeMode = PictureBoxSizeMode.Zoom;
            this.picPreview.BackColor = Color.Black;
            this.lblBrightness.Location = new Point(12, 445);
            this.lblBrightness.Size = new Size(80, 23);
            this.tbBrightness.Location = new Point(95, 440);
            this.tbBrightness.Size = new Size(477, 45);
            this.tbBrightness.Minimum = -100;
            this.tbBrightness.Maximum = 100;
            this.tbBrightness.TickFrequency = 10;
            this.tbBrightness.ValueChanged += new EventHandler(this.tb_ValueChanged);
            this.lblContrast.Location = new Point(12, 490);
            this.lblContrast.Size = new Size(80, 23);
            this.tbContrast.Location = new Point(95, 485);
            this.tbContrast.Size = new Size(477, 45);
            this.tbContrast.Minimum = -100;
            this.tbContrast.Maximum = 100;
            this.tbContrast.TickFrequency = 10;
            this.tbContrast.ValueChanged += new EventHandler(this.tb_ValueChanged);
            this.btnRotate.Location = new Point(12, 535);
            this.btnRotate.Size = new Size(100, 37);
            this.btnRotate.Text = "旋轉90度";
            this.btnRotate.Click += new EventHandler(this.btnRotate_Click);
            this.btnReset.Location = new Point(122, 535);
            this.btnReset.Size = new Size(100, 37);
            this.btnReset.Text = "重設";
            this.btnReset.Click += new EventHandler(this.btnReset_Click);
            this.btnOK.Location = new Point(362, 535);
            this.btnOK.Size = new Size(100, 37);
            this.btnOK.Text = "確定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(472, 535);
            this.btnCancel.Size = new Size(100, 37);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(584, 584);
            this.Controls.AddRange(new Control[] { this.picPreview, this.lblBrightness, this.tbBrightness, this.lblContrast,
                this.tbContrast, this.btnRotate, this.btnReset, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ImageTransfer";
            this.Text = "照片調校";
            this.Load += new EventHandler(this.ImageTransfer_Load);
            this.ResumeLayout(false);
            ShowPreview();
        }

        private PictureBox picPreview;
        private Label lblBrightness;
        private TrackBar tbBrightness;
        private Label lblContrast;
        private TrackBar tbContrast;
        private Button btnRotate;
        private Button btnReset;
        private Button btnOK;
        private Button btnCancel;
    }
}
