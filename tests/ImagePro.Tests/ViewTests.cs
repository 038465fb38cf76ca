using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ImagePro;
using ImagePro.Tests;
using Xunit;

/// <summary>
/// The photos on screen, through the main window as the program shows it: the photo browser, the
/// panes, the view keys and the snapshot.
/// </summary>
public class ViewTests
{
    static readonly string Root = Path.Combine(Path.GetTempPath(), "ipview_" + Guid.NewGuid().ToString("N"));
    static readonly string Visit = Path.Combine(Root, "patientA", "2023-05-06");
    static MainForm form;

    static T Get<T>(object o, string name) => Ui.Field<T>(o, name);
    static object Call(object o, string name, params object[] args) =>
        o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
    static void Key(Keys k) => Call(form, "MainForm_KeyDown", form, new KeyEventArgs(k));
    static DrawArea Pane(int i) => MainForm.Drawarea_List[i];
    static DrawImage Photo(int i) => (DrawImage)Pane(i).TheLayers[0].Graphics.Items.First(o => o is DrawImage);

    static byte[] Jpeg(int w, int h, Color c)
    {
        using (var b = new Bitmap(w, h))
        using (var ms = new MemoryStream())
        {
            using (var g = Graphics.FromImage(b)) { g.Clear(c); g.FillRectangle(Brushes.White, w / 4, h / 4, w / 2, h / 2); }
            b.Save(ms, ImageFormat.Jpeg);
            return ms.ToArray();
        }
    }

    /// <summary>A JPEG with an EXIF block: Orientation 6 and a 160x120 thumbnail.</summary>
    static byte[] ExifJpeg()
    {
        byte[] main = Jpeg(800, 600, Color.SteelBlue), thumb = Jpeg(160, 120, Color.DarkRed);
        var t = new List<byte>();
        void U16(int v) { t.Add((byte)v); t.Add((byte)(v >> 8)); }
        void U32(int v) { U16(v & 0xFFFF); U16(v >> 16); }
        U16(0x4949); U16(42); U32(8);
        U16(1); U16(0x0112); U16(3); U32(1); U16(6); U16(0); U32(26);              // IFD0: Orientation, next IFD1 at 26
        U16(2); U16(0x0201); U16(4); U32(1); U32(56); U16(0x0202); U16(4); U32(1); U32(thumb.Length); U32(0);
        t.AddRange(thumb);
        var app1 = new List<byte> { 0xFF, 0xD8, 0xFF, 0xE1, (byte)((t.Count + 8) >> 8), (byte)(t.Count + 8), 0x45, 0x78, 0x69, 0x66, 0, 0 };
        return app1.Concat(t).Concat(main.Skip(2)).ToArray();
    }

    public ViewTests()
    {
        if (form != null) { Call(form, "split_window", 2); return; }
        Directory.CreateDirectory(Visit);
        File.WriteAllBytes(Path.Combine(Visit, "a_exif.jpg"), ExifJpeg());
        File.WriteAllBytes(Path.Combine(Visit, "b_plain.jpg"), Jpeg(640, 480, Color.DarkGreen));
        using (var png = new Bitmap(300, 500)) { using (var g = Graphics.FromImage(png)) g.Clear(Color.Orange); png.Save(Path.Combine(Visit, "c_pic.png"), ImageFormat.Png); }
        TestDb.Create();
        SystemSettings.SystemParameters.ImageProDirEnable = "Y";
        SystemSettings.SystemParameters.ImageProDirDefault = Root;
        form = new MainForm();
        Ui.Run(() => { form.Show(); Application.DoEvents(); });
        form.WindowState = FormWindowState.Normal;
        form.Bounds = new Rectangle(0, 0, 1000, 700);
        Application.DoEvents();
    }

    /// <summary>The thumbnails of the chosen folder's photo folder, in their date order.</summary>
    static PictureBox[] Thumbnails()
    {
        PatientControl pc = Get<PatientControl>(form, "childPatient");
        return Get<PictureBox>(pc, "pictureBox1").Controls.OfType<PictureBox>().OrderBy(p => (int)p.Tag).ToArray();
    }

    static void ClickThumbnail(PictureBox p) =>
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });

    [Fact]
    public void PhotoBrowser_ListsFolderAndThumbnails_ClickOpensActivePaneThenNextPane()
    {
        PatientControl pc = Get<PatientControl>(form, "childPatient");
        Ui.Run(() => Call(pc, "Images_Click", null, EventArgs.Empty));     // 選擇目錄, the folder dialog answered OK

        Assert.Contains(Path.Combine(Root, "patientA"), PatientControl.tempDirs);
        Assert.Equal("2023-05-06", ((PhotoFolder)Get<ListBox>(pc, "lstDirPhotos").SelectedItem).FolderName);
        PictureBox[] tiles = Thumbnails();
        Assert.Equal(3, tiles.Length);
        Assert.Equal(new Size(120, 160), tiles.Single(t => t.Image.Width == 120).Image.Size);   // EXIF thumbnail, turned upright
        Assert.Contains(tiles, t => t.Image.Size == new Size(640, 480));
        Assert.Contains(tiles, t => t.Image.Size == new Size(300, 500));

        Assert.Equal(1, form.Next_form_no);
        ClickThumbnail(tiles.Single(t => t.Image.Width == 120));
        Assert.Equal(1, form.Active_form_no);
        Assert.Equal(Path.Combine(Visit, "a_exif.jpg"), Pane(0).Imagefile);
        Assert.Equal(new Size(600, 800), Photo(0).TheImage.Size);                // orientation 6 applied
        ClickThumbnail(tiles.Single(t => t.Image.Width == 300));
        Assert.Equal(2, form.Active_form_no);
        Assert.Equal(new Size(300, 500), Photo(1).TheImage.Size);
        Assert.Equal(Math.Min((float)Pane(1).Width / 300, (float)Pane(1).Height / 500), Pane(1).Zoom, 3);
        Assert.Equal(Color.Yellow.ToArgb(), MainForm.Panel_List[1].BackColor.ToArgb());   // the active pane is framed
        Assert.NotEqual(Color.Yellow.ToArgb(), MainForm.Panel_List[0].BackColor.ToArgb());
    }

    [Fact]
    public void FolderArgument_IsListedInThePhotoBrowser_WhenTheMainWindowIsActivated()
    {
        PatientControl.tempDirs.Clear();
        PatientControl.tempDirsOnly.Clear();
        GlobalVar.args = new[] { Root };                                       // ImagePro.exe <folder>
        try { Call(form, "MainForm_Activated", form, EventArgs.Empty); }
        finally { GlobalVar.args = new string[0]; }
        Assert.Equal(new[] { Path.Combine(Root, "patientA") }, PatientControl.tempDirs);
    }

    [Fact]
    public void SplitScreen_StackedThenSinglePane_PhotosGoToTheVisiblePanes()
    {
        Panel body = Get<Panel>(form, "pnlImageBody");
        Call(form, "toolStripMenuItem4_Click", null, EventArgs.Empty);         // two panes stacked
        Assert.Equal(-2, form.Map_type);
        Assert.Equal(new Rectangle(0, body.ClientSize.Height / 2, body.ClientSize.Width, body.ClientSize.Height / 2), MainForm.Panel_List[1].Bounds);
        Assert.False(MainForm.Panel_List[2].Visible);

        Call(form, "toolStripMenuItem4_Click", null, EventArgs.Empty);         // again: one pane
        Assert.Equal(1, form.Map_type);
        Assert.False(MainForm.Panel_List[1].Visible);
        Assert.Equal(body.ClientSize, MainForm.Panel_List[0].Size);
        string png = Directory.GetFiles(Visit, "*.png")[0];
        form.Image_Click_from_PB(png);
        form.Image_Click_from_PB(png);
        Assert.Equal(1, form.Active_form_no);
        Assert.Equal(png, Pane(0).Imagefile);

        Call(form, "toolStripMenuItem3_Click", null, EventArgs.Empty);         // side by side
        Assert.Equal(2, form.Map_type);
        Assert.Equal(body.ClientSize.Width / 2, MainForm.Panel_List[1].Left);
    }

    [Fact]
    public void OpenFile_F3_PictureGoesToTheNextPane()
    {
        string jpg = Directory.GetFiles(Visit, "b_plain.jpg")[0];
        form.Next_form_no = 2;
        Ui.Run(() => Key(Keys.F3), file: jpg);
        Assert.Equal(jpg, Pane(1).Imagefile);
        Assert.Equal(new Size(640, 480), Photo(1).TheImage.Size);
        Assert.Equal(1, form.Next_form_no);

        // A .dcm becomes a .jpg beside it; a .pro (or .dtl) in pro/ lays its marks over the picture in the folder above.
        string pic = Path.Combine(Path.GetTempPath(), "ipview_" + Guid.NewGuid().ToString("N"), "Pic");
        Directory.CreateDirectory(Path.Combine(pic, "pro"));
        FilesTests.WriteDicom(Path.Combine(pic, "Scan8.dcm"), 8, 20, 10, i => i);
        Ui.Run(() => Key(Keys.F3), file: Path.Combine(pic, "Scan8.dcm"));
        Assert.Equal(Path.Combine(pic, "Scan8.jpg"), Pane(1).Imagefile);
        Assert.Equal(new Size(10, 20), Photo(1).TheImage.Size);
        Pane(1).TheLayers[0].Graphics.Add(new DrawRectangle());
        foreach (string ext in new[] { ".pro", ".dtl" })
            using (var fs = File.Create(Path.Combine(pic, "pro", "Scan8" + ext))) new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(fs, Pane(1).TheLayers);
        form.delete_active_picture(1);
        Ui.Run(() => Key(Keys.F3), file: Path.Combine(pic, "pro", "Scan8.pro"));
        Assert.Equal(Path.Combine(pic, "Scan8.jpg"), Pane(1).Imagefile);
        Assert.Contains(Pane(1).TheLayers[0].Graphics.Items, o => o is DrawRectangle);
        form.delete_active_picture(1);
        Ui.Run(() => Key(Keys.F3), file: Path.Combine(pic, "pro", "Scan8.dtl"));
        Assert.Equal(Path.Combine(pic, "Scan8.jpg"), Pane(1).Imagefile);
    }

    [Fact]
    public void ViewKeys_F4F5F7F8_WheelAndRotateActOnThePanes()
    {
        string[] files = Directory.GetFiles(Visit).OrderBy(f => f).ToArray();
        form.Next_form_no = 1;
        form.Image_Click_from_PB(files[1]);
        form.Image_Click_from_PB(files[2]);                                    // pane 2 active
        float fit = Pane(1).Zoom;

        MainForm_Wheel(120);
        Assert.Equal(fit * 1.1f, Pane(1).Zoom, 3);
        Assert.NotEqual(fit * 1.1f, Pane(0).Zoom, 3);                          // only the active pane
        Get<NumericUpDown>(form, "nudRotate").Value = 30;
        Assert.Equal(30, Pane(1).Rotation);

        Key(Keys.F5);                                                          // 原圖: back to the fitted, upright view
        Assert.Equal(fit, Pane(1).Zoom, 3);
        Assert.Equal(0, Pane(1).Rotation);

        Key(Keys.F4);                                                          // 全選: the wheel zooms both panes
        float z0 = Pane(0).Zoom;
        MainForm_Wheel(-120);
        Assert.Equal(z0 / 1.1f, Pane(0).Zoom, 3);
        Key(Keys.F4);

        Key(Keys.F8);
        Assert.True(form.PanMode);
        Key(Keys.F8);
        Assert.False(form.PanMode);

        Key(Keys.F7);                                                          // 格線: nudGrid lines over the pane
        Get<NumericUpDown>(form, "nudGrid").Value = 1;
        using (var bmp = new Bitmap(Pane(1).Width, Pane(1).Height))
        {
            Pane(1).DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
            Assert.Equal(Color.Yellow.ToArgb(), bmp.GetPixel(bmp.Width / 2, 3).ToArgb());
        }
        Key(Keys.F7);
    }

    static void MainForm_Wheel(int delta) => Call(form, "MainForm_MouseWheel", form, new MouseEventArgs(MouseButtons.None, 0, 10, 10, delta));

    [Fact]
    public void Snapshot_WritesTheImageAreaAsJpgFiles()
    {
        string[] files = Directory.GetFiles(Visit).OrderBy(f => f).ToArray();
        form.Next_form_no = 1;
        form.Image_Click_from_PB(files[1]);
        form.Image_Click_from_PB(files[1]);
        string outDir = Path.Combine(Root, "out");
        Directory.CreateDirectory(outDir);
        MainForm.folderPath = outDir;

        // The installation's banner beside the exe (here the test host), removed afterwards.
        string adDir = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ad_image");
        Directory.CreateDirectory(adDir);
        try
        {
            using (var ad = new Bitmap(150, 300)) ad.Save(Path.Combine(adDir, "ad.jpg"), ImageFormat.Jpeg);   // smaller than the merge: scaled to its height
            Ui.Run(() => Call(form, "SaveAsImage_Click", null, EventArgs.Empty));
            Call(form, "split_window", -2);                                    // top and bottom, into a folder of its own
            Application.DoEvents();
            MainForm.folderPath = Directory.CreateDirectory(Path.Combine(outDir, "stacked")).FullName;
            Ui.Run(() => Call(form, "SaveAsImage_Click", null, EventArgs.Empty));
            MainForm.folderPath = outDir;
        }
        finally { Directory.Delete(adDir, true); }

        string[] saved = Directory.GetFiles(outDir, "*.jpg").Select(Path.GetFileName).ToArray();
        Assert.Contains(saved, f => f.EndsWith("_A-Fixed.jpg"));
        Assert.Contains(saved, f => f.EndsWith("_Merge-Fixed.jpg"));
        Assert.DoesNotContain(saved, f => f.EndsWith("_A.jpg"));                // the raw halves are removed
        using (var merged = new Bitmap(Directory.GetFiles(outDir, "*_Merge-Fixed.jpg")[0]))
        {
            Color centre = merged.GetPixel(merged.Width / 4, merged.Height / 2);  // the middle of pane 1: the photo's white square
            Assert.True(centre.R > 200 && centre.G > 200 && centre.B > 200, centre.ToString());
        }
        using (var merged = new Bitmap(Directory.GetFiles(Path.Combine(outDir, "stacked"), "*_Merge-AD-Fixed.jpg")[0]))
        {
            Color centre = merged.GetPixel(merged.Width / 2, merged.Height * 3 / 4);   // between the banners, the middle of pane 2
            Assert.True(centre.R > 200 && centre.G > 200 && centre.B > 200, centre.ToString());
        }
        Assert.Equal("False", GlobalVar.Flag_Output_Mode);

        Call(form, "split_window", 2);                                         // no banner: the export stops, output mode ends
        Ui.Run(() => Call(form, "SaveAsImage_Click", null, EventArgs.Empty));
        Assert.Equal("False", GlobalVar.Flag_Output_Mode);

        Call(form, "split_window", 1);                                         // one pane: its one file stays
        foreach (string f in Directory.GetFiles(outDir)) File.Delete(f);
        Ui.Run(() => Call(form, "SaveAsImage_Click", null, EventArgs.Empty));
        Assert.Single(Directory.GetFiles(outDir, "*.jpg"));
    }

    [Fact]
    public void PhotoBrowser_SecondPatient_ShowsItsOwnDateFolders()
    {
        string photos = Path.Combine(Path.GetTempPath(), "ipview_" + Guid.NewGuid().ToString("N"));
        foreach (string d in new[] { "PatA/20240101", "PatA/20240202", "PatB/20240303" })
        {
            Directory.CreateDirectory(Path.Combine(photos, d));
            File.WriteAllBytes(Path.Combine(photos, d, "p.jpg"), Jpeg(64, 48, Color.Navy));
        }
        PatientControl pc = Get<PatientControl>(form, "childPatient");
        pc.AddDirInquiry_Path(ref photos);                                     // 選擇目錄, as Images_Click after the dialog
        ListBox dirs = Get<ListBox>(pc, "lstDir"), dates = Get<ListBox>(pc, "lstDirPhotos");
        foreach (string patient in new[] { "PatA", "PatB" })
        {
            dirs.SelectedIndex = PatientControl.tempDirs.IndexOf(Path.Combine(photos, patient));
            Call(pc, "lstDir_Click", dirs, EventArgs.Empty);
        }
        pc.folderPath = "";                                                    // 選擇目錄's dialog starts at the default folder again
        Assert.Equal("20240303", ((PhotoFolder)Assert.Single(dates.Items)).FolderName);
        Assert.Same(dates.Items[0], dates.SelectedItem);
        Assert.Single(Thumbnails());
    }

    [Fact]
    public void PhotoBrowser_ExportOfAPhotoOrADateFolder_GoesToDesktopPatientDate()
    {
        string patient = "ipview_" + Guid.NewGuid().ToString("N");
        string visit = Path.Combine(Path.GetTempPath(), patient, "20240101");
        Directory.CreateDirectory(visit);
        File.WriteAllBytes(Path.Combine(visit, "p.jpg"), Jpeg(64, 48, Color.Navy));
        PatientControl pc = Get<PatientControl>(form, "childPatient");
        string target = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), patient + "_20240101");
        try
        {
            Ui.Run(() => Call(pc, "ImageFileExport_one", Path.Combine(visit, "p.jpg")));   // one photo
            Assert.True(File.Exists(Path.Combine(target, "p.jpg")));
            Directory.Delete(target, true);
            Ui.Run(() => Call(pc, "ImageFileExport", visit));                               // the date folder
            Assert.True(File.Exists(Path.Combine(target, "p.jpg")));
        }
        finally { if (Directory.Exists(target)) Directory.Delete(target, true); }
    }

    [Fact]
    public void RotateAndGridBoxes_LieOverTheMarqueeAndCanBeClicked()
    {
        Call(form, "split_window", 1);
        foreach (string name in new[] { "nudRotate", "btnrotate", "nudGrid" })
        {
            Control c = Get<Control>(form, name);
            Assert.Same(c, form.GetChildAtPoint(new Point(c.Left + c.Width / 2, c.Top + c.Height / 2)));
        }
    }

    [Fact]
    public void PaneMouseDown_TakesTheKeyboardFocus()
    {
        Get<TextBox>(form, "txtAD").Focus();
        typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Pane(1), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        Assert.True(Pane(1).Focused);
    }
}
