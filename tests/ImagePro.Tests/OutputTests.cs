using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxAcroPDFLib;
using ImagePro;
using ImagePro.Tests;
using Presentation = Microsoft.Office.Interop.PowerPoint.Presentation;
using Xunit;

/// <summary>
/// The output jobs through the main window: PPT輸出, the 4:3 / 16:9 window ratio and the
/// 產品 demos and ad buttons.
/// </summary>
public class OutputTests
{
    static readonly string Dir = Path.Combine(Path.GetTempPath(), "ipout_" + Guid.NewGuid().ToString("N"));
    static readonly string Exe = Path.GetDirectoryName(Application.ExecutablePath);
    static MainForm form;

    static void Call(string handler) =>
        typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

    static string Setup(string cname) =>
        GlobalVar.sqlDataAccess.Query("SELECT DATA FROM SETUP WHERE CNAME = '" + cname + "'").Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).SingleOrDefault();

    public OutputTests()
    {
        TestDb.Create();
        if (form != null) return;
        Directory.CreateDirectory(Dir);
        foreach (var c in new[] { Color.DarkGreen, Color.SteelBlue })
            using (var b = new Bitmap(640, 480))
            {
                using (var g = Graphics.FromImage(b)) g.Clear(c);
                b.Save(Path.Combine(Dir, c.Name + ".jpg"), ImageFormat.Jpeg);
            }
        form = new MainForm();
        Ui.Run(() => { form.Show(); Application.DoEvents(); });
        form.WindowState = FormWindowState.Normal;
        form.Bounds = new Rectangle(0, 0, 1000, 700);
        Application.DoEvents();
    }

    [Fact]
    public void PPT_TwoPanes_WritesTheTempPictures_AddsASlideToTheSameDeckEachClick_AndCountsInZIPLOG()
    {
        // The installation's temp folder and banner beside the exe (here the test host): removed afterwards.
        string temp = Path.Combine(Exe, "temp"), adDir = Path.Combine(Exe, "ad_image");
        Assert.False(Directory.Exists(temp) || Directory.Exists(adDir));
        Directory.CreateDirectory(temp);
        Directory.CreateDirectory(adDir);
        try
        {
            using (var ad = new Bitmap(300, 600)) ad.Save(Path.Combine(adDir, "ad.jpg"), ImageFormat.Jpeg);
            PPT_TwoClicks(temp);

            // Top and bottom under a banner lower than the join: the join is scaled to the banner's height, not cut.
            using (var ad = new Bitmap(300, 60)) ad.Save(Path.Combine(adDir, "ad.jpg"), ImageFormat.Jpeg);
            typeof(MainForm).GetMethod("split_window", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, new object[] { -2 });
            form.Next_form_no = 1;
            form.Image_Click_from_PB(Path.Combine(Dir, "DarkGreen.jpg"));
            form.Image_Click_from_PB(Path.Combine(Dir, "SteelBlue.jpg"));
            Ui.Run(() => Call("tsbPPT_Click"));
            using (var m = new Bitmap(Path.Combine(temp, "Imagepro_Merge-AD-Fixed.jpg")))
            {
                Color lower = m.GetPixel(m.Width / 2, m.Height * 3 / 4);   // between the banners: the lower pane
                Assert.True(lower.B > lower.G, lower.ToString());
            }
        }
        finally
        {
            Directory.Delete(temp, true);
            Directory.Delete(adDir, true);
        }
    }

    static void PPT_TwoClicks(string temp)
    {
        typeof(MainForm).GetMethod("split_window", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, new object[] { 2 });
        form.Next_form_no = 1;
        form.Image_Click_from_PB(Path.Combine(Dir, "DarkGreen.jpg"));
        form.Image_Click_from_PB(Path.Combine(Dir, "SteelBlue.jpg"));
        Ui.Field<ComboBox>(form, "cmbPPTTYPE").Text = "1";
        SystemSettings.SystemParameters.PPT_TEXT = "";
        FieldInfo deckField = typeof(MainForm).GetField("pptPresentation", BindingFlags.NonPublic | BindingFlags.Static);
        deckField.SetValue(null, null);
        long rows = TestDb.Count("ZIPLOG");
        TextBox count = Ui.Field<TextBox>(form, "txtCount");
        int shown = int.Parse(count.Text);

        Ui.Run(() => Call("tsbPPT_Click"));

        foreach (string f in new[] { "imagepro_ppt.jpg", "Imagepro_A-Fixed.jpg", "Imagepro_B-Fixed.jpg", "Imagepro_Merge-Fixed.jpg", "Imagepro_Merge-AD-Fixed.jpg" })
            Assert.True(File.Exists(Path.Combine(temp, f)), f);
        using (var m = new Bitmap(Path.Combine(temp, "Imagepro_Merge-Fixed.jpg")))
        {
            Color left = m.GetPixel(m.Width / 4, m.Height / 2), right = m.GetPixel(3 * m.Width / 4, m.Height / 2);
            Assert.True(left.G > left.B && right.B > right.G, left + " " + right);   // the green photo, then the blue one
        }
        string slidePicture = Path.Combine(temp, "Imagepro_Merge-Fixed_43.jpg");
        using (var b = new Bitmap(slidePicture)) Assert.Equal(new Size(1200, 900), b.Size);
        var deck = (Presentation)deckField.GetValue(null);
        Assert.Single(deck.Slides);
        Assert.Equal(File.ReadAllBytes(slidePicture), deck.Slides[1].Shapes.Last().PictureData);
        Assert.Equal(rows + 1, TestDb.Count("ZIPLOG"));
        Assert.Equal(shown + 1, int.Parse(count.Text));

        Ui.Run(() => Call("tsbPPT_Click"));

        Assert.Same(deck, deckField.GetValue(null));
        Assert.Equal(2, deck.Slides.Count);
        Assert.Equal(rows + 2, TestDb.Count("ZIPLOG"));
        Assert.Equal(shown + 2, int.Parse(count.Text));

        // One pane: the slide gets that pane's picture, not the two-pane files left in temp.
        typeof(MainForm).GetMethod("split_window", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, new object[] { 1 });
        SystemSettings.SystemParameters.PPT_TEXT = "手術前手術後";
        Ui.Run(() => Call("tsbPPT_Click"));
        Assert.Equal(3, deck.Slides.Count);
        Assert.Equal(File.ReadAllBytes(Path.Combine(temp, "imagepro_ppt.jpg")), deck.Slides[3].Shapes.Last().PictureData);
    }

    [Fact]
    public void Ratio_4_3_And_16_9_ResizeTheWindow_AndStorePPT_TYPE()
    {
        SystemSettings.SystemParameters.PPT_TYPE = "0";
        MainForm.send_parameters();                     // 傳送參數設定: the SETUP rows
        Rectangle screen = SystemInformation.VirtualScreen;

        Call("tsm_4_3_Click");
        // 326x87 grows by (4,3) while the next step stays 40 pixels inside the screen.
        int n = Math.Min((screen.Width - 370) / 4, (screen.Height - 130) / 3) + 1;
        Assert.Equal(new Rectangle(40, 0, 326 + 4 * n, 87 + 3 * n), form.Bounds);
        Assert.Equal("1", Setup("PPT_TYPE"));

        Call("tsm_16_9_Click");
        n = Math.Min((screen.Width - 382) / 16, (screen.Height - 136) / 9) + 1;
        Assert.Equal(new Rectangle(40, 0, 326 + 16 * n, 87 + 9 * n), form.Bounds);
        Assert.Equal("2", Setup("PPT_TYPE"));
        using (var next = new MainForm())               // the next start: PPT_TYPE from SETUP stands
            Assert.Equal("2", Ui.Field<ComboBox>(next, "cmbPPTTYPE").Text);
        Assert.Equal("2", SystemSettings.SystemParameters.PPT_TYPE);
    }

    [Fact]
    public void MuShow_PdfFile_OpensPdfdemoformWithTheFile()
    {
        string pdf = Path.Combine(Dir, "demo.pdf");
        File.WriteAllText(pdf, "%PDF-1.4\n%%EOF\n");
        SystemSettings.SystemParameters.MUSHOW3_FILE = pdf;
        typeof(MainForm).GetMethod("MUSHOW_AD_play_init", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
        Assert.True(Ui.Field<ToolStripMenuItem>(form, "muShow").Available);   // 產品 lists the items that have a file
        Assert.True(Ui.Field<ToolStripMenuItem>(form, "muShow3").Available);
        Assert.False(Ui.Field<ToolStripMenuItem>(form, "muShow1").Available);
        string loaded = null;

        Ui.Run(() => Call("muShow3_Click"), f =>
        {
            if (!(f is pdfdemoform)) return false;
            loaded = Ui.Field<AxAcroPDF>(f, "axAcroPDF1").src;
            f.Close();
            return true;
        });

        Assert.Equal(pdf, loaded);
    }

    [Fact]
    public void AdButton_MissingFile_SaysSo()
    {
        string gone = Path.Combine(Dir, "gone.pptx");
        SystemSettings.SystemParameters.ADBUTTOMFILE2 = gone;

        string log = Ui.Run(() => Call("picADbtn2_Click"));

        Assert.Contains("DEMO PLAY file is not existed, file = " + gone, log);
    }
}
