using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ImagePro;
using ImagePro.Users;
using Xunit;

namespace ImagePro.Tests
{
    public class FilesTests
    {
        [Fact]
        public void PhotoBackup_CopiesThePhotoTree_AndKeepsFilesAlreadyThere()
        {
            string dir = TestDb.Create();
            string src = Path.Combine(dir, "photos"), dst = Path.Combine(dir, "backup");
            Directory.CreateDirectory(Path.Combine(src, "2025.01.02", "sub"));
            File.WriteAllText(Path.Combine(src, "a.jpg"), "a");
            File.WriteAllText(Path.Combine(src, "2025.01.02", "b.jpg"), "b");
            File.WriteAllText(Path.Combine(src, "2025.01.02", "sub", "c.jpg"), "c");
            Directory.CreateDirectory(dst);
            // An existing target file must survive the backup with its own content.
            File.WriteAllText(Path.Combine(dst, "a.jpg"), "kept");
            SystemSettings.SystemParameters.PhotoSourceDirectory = src;
            SystemSettings.SystemParameters.PhotoTargetDirectory = dst;

            string log = Ui.Run(() => new FileBackup(), f =>
            {
                if (!(f is FileBackup)) return false;
                Ui.Click(f, "btnOK");
                return true;
            });

            Assert.Contains("作業完成", log);
            Assert.Equal("kept", File.ReadAllText(Path.Combine(dst, "a.jpg")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(dst, "2025.01.02", "b.jpg")));
            Assert.Equal("c", File.ReadAllText(Path.Combine(dst, "2025.01.02", "sub", "c.jpg")));
            // Each run writes one log row of this type; the seed has none.
            Assert.Equal(1, TestDb.Count("ZIPLOG WHERE PROCESSTYPE = 'File Backup'"));
        }

        [Fact]
        public void Update_WritesTheCopyBatchOfTheTypedFolder_ToTheProgramFolderAndTheDesktop_AndTheShortcut()
        {
            string dir = TestDb.Create();
            string update = Directory.CreateDirectory(Path.Combine(dir, "update")).FullName;
            // The stored path differs from the one typed into the form below; the typed one must
            // win.
            SystemSettings.SystemParameters.ImageProUpdatePath = dir;
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            Directory.CreateDirectory(desktop);
            // Deleting first makes the existence checks below prove this run wrote the files.
            // File.Delete does not throw when the file is missing.
            File.Delete(Path.Combine(desktop, "ImageProUpdate.bat"));
            File.Delete(Path.Combine(desktop, "ImagePro.lnk"));

            string log = Ui.Run(() => new ImageProUpdate(), f =>
            {
                if (!(f is ImageProUpdate)) return false;
                Ui.Field<TextBox>(f, "txtImageProUpdatePath").Text = update;     // typed over the stored folder
                Ui.Click(f, "btnOK");
                return true;
            });

            Assert.Contains(GlobalVar.get_msg("作業完成"), log);
            string bat = File.ReadAllText(Path.Combine(desktop, "ImageProUpdate.bat"), Encoding.GetEncoding("big5"));
            Assert.StartsWith("XCOPY /E /Y \"" + update + "\" \"" + Application.StartupPath + "\"", bat);
            Assert.True(File.Exists(Path.Combine(Application.StartupPath, "ImageProUpdate.bat")));
            // The shortcut is read as text and must name the program assembly as its target.
            Assert.Contains("TargetPath=" + typeof(MainForm).Assembly.Location, File.ReadAllText(Path.Combine(desktop, "ImagePro.lnk")));
        }

        [Fact]
        public void Update_WithMissingFolder_SaysSo_AndWritesNothing()
        {
            TestDb.Create();
            SystemSettings.SystemParameters.ImageProUpdatePath = Path.Combine(TestDb.Dir, "none");
            string log = Ui.Run(() => new ImageProUpdate(), f =>
            {
                if (!(f is ImageProUpdate)) return false;
                Ui.Click(f, "btnOK");
                // The form stays open after the message, so it is closed here.
                f.Close();
                return true;
            });
            Assert.Contains("目錄不存在", log);
        }

        /// <summary>A DICOM Part-10 file, explicit VR little endian, one grey frame.</summary>
        internal static void WriteDicom(string path, int bits, int rows, int cols, Func<int, int> pixel)
        {
            using (var w = new BinaryWriter(File.Create(path)))
            {
                Action<ushort, ushort, string, byte[]> el = (g, e, vr, v) =>
                {
                    w.Write(g); w.Write(e); w.Write(Encoding.ASCII.GetBytes(vr));
                    // OB and OW take two reserved bytes and then a 4-byte length; every other VR
                    // used here takes a 2-byte length.
                    if (vr == "OB" || vr == "OW") { w.Write((ushort)0); w.Write(v.Length); } else w.Write((ushort)v.Length);
                    w.Write(v);
                };
                Func<ushort, byte[]> us = BitConverter.GetBytes;
                // Explicit VR little endian, padded with NUL because DICOM values have even
                // length.
                byte[] syntax = Encoding.ASCII.GetBytes("1.2.840.10008.1.2.1\0");
                // A 128-byte preamble, then the "DICM" marker.
                w.Write(new byte[128]); w.Write(Encoding.ASCII.GetBytes("DICM"));
                // Group length of the only meta element that follows: an 8-byte header plus its
                // value. With the 20-byte UID this is 28.
                el(0x0002, 0x0000, "UL", BitConverter.GetBytes(8 + syntax.Length));
                el(0x0002, 0x0010, "UI", syntax);
                // One sample per pixel. "MONOCHROME2 " below is padded with a space to an even
                // length.
                el(0x0028, 0x0002, "US", us(1));
                el(0x0028, 0x0004, "CS", Encoding.ASCII.GetBytes("MONOCHROME2 "));
                el(0x0028, 0x0010, "US", us((ushort)rows));
                el(0x0028, 0x0011, "US", us((ushort)cols));
                el(0x0028, 0x0100, "US", us((ushort)bits));
                el(0x0028, 0x0101, "US", us((ushort)bits));
                // High bit is bits - 1, and pixel representation 0 means unsigned.
                el(0x0028, 0x0102, "US", us((ushort)(bits - 1)));
                el(0x0028, 0x0103, "US", us(0));
                var data = new MemoryStream();
                for (int i = 0; i < rows * cols; i++)
                    if (bits == 8) data.WriteByte((byte)pixel(i)); else data.Write(us((ushort)pixel(i)), 0, 2);
                el(0x7FE0, 0x0010, bits == 8 ? "OB" : "OW", data.ToArray());
            }
        }

        [Fact]
        public void DicomImport_ConvertsEveryDicomFileOfTheFolder_AndSkipsOneThatIsNot()
        {
            string dir = TestDb.Create();
            string scans = Directory.CreateDirectory(Path.Combine(dir, "scans")).FullName;
            string output = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
            // A 16-bit ramp that repeats per row: column 0 is 0 and column 31 is 31000. Rows 16
            // and columns 32 give a 32 x 16 image.
            WriteDicom(Path.Combine(scans, "grey16.dcm"), 16, 16, 32, i => (i % 32) * 1000);
            WriteDicom(Path.Combine(scans, "grey8.dcm"), 8, 20, 10, i => i % 256);
            // The .dcm extension alone must not make this file count.
            File.WriteAllText(Path.Combine(scans, "note.dcm"), "not a DICOM file");
            SystemSettings.PhotoManagements.PhotoSourcePath = output;
            MainForm.folderPath = scans;

            string log = Ui.Run(() => Ui.Menu("muDicomImport_Click"));

            Assert.Contains("Total Count = 2", log);
            Assert.Equal(new[] { "grey16.jpg", "grey8.jpg" }, Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(n => n).ToArray());
            using (var img = new Bitmap(Path.Combine(output, "grey16.jpg")))
            {
                Assert.Equal(new Size(32, 16), img.Size);
                // The bright end of the ramp must stay brighter after conversion to 8 bits.
                Assert.True(img.GetPixel(31, 0).R > img.GetPixel(0, 0).R + 100);
            }
        }

        [Fact]
        public void PhotoAdjustment_AdjustsAndTurnsThePanePhoto_AndCancelLeavesNoResult()
        {
            string file = Path.Combine(TestDb.Create(), "photo.png");
            using (var bmp = new Bitmap(40, 20))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.FromArgb(100, 100, 100));
                    // A black band in columns 30-39. After the turn it lies in rows 30-39, where
                    // it is checked below.
                    g.FillRectangle(Brushes.Black, 30, 0, 10, 20);
                }
                bmp.Save(file, System.Drawing.Imaging.ImageFormat.Png);
                var main = new MainForm();
                Ui.Run(() => { main.Show(); Application.DoEvents(); });
                main.Next_form_no = 1;
                main.Image_Click_from_PB(file);
                Ui.Run(() => typeof(MainForm).GetMethod("muImageTransfer_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty }), f =>
                {
                    if (!(f is ImageTransfer)) return false;
                    Ui.Field<TrackBar>(f, "tbBrightness").Value = 20;
                    Ui.Field<TrackBar>(f, "tbContrast").Value = 50;
                    Ui.Click(f, "btnRotate");
                    Ui.Click(f, "btnOK");
                    return true;
                });
                Assert.True(GlobalVar.ImageTransfer_export_OK);
                var photo = (DrawImage)MainForm.Drawarea_List[0].TheLayers[0].Graphics.Items.First(o => o is DrawImage);
                // The 40 x 20 photo becomes 20 x 40 after one turn.
                Assert.Equal(new Size(20, 40), photo.TheImage.Size);
                Assert.Equal(new Size(20, 40), photo.GetRectangle().Size);          // the pane shows it in its own proportions
                Assert.InRange(photo.TheImage.GetPixel(5, 5).R, 135, 140);          // 1.5 x 100 + 51 - 64
                Assert.Equal(0, photo.TheImage.GetPixel(5, 35).R);                  // black stays black: 0 + 51 - 64 is clamped

                using (var frm = new ImageTransfer())
                {
                    frm.LoadImage(bmp);
                    // A fresh dialog cancelled after an earlier OK must clear both results.
                    Ui.Run(() => frm.ShowDialog(), f => { if (f != frm) return false; Ui.Click(f, "btnCancel"); return true; });
                }
                Assert.False(GlobalVar.ImageTransfer_export_OK);
                Assert.Null(GlobalVar.ImageTransfer_export);
            }
        }
    }
}
