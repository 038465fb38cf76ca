using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ImagePro;
using Xunit;

public class GlobalVarTests : IDisposable
{
    // The settings are static: each test puts back what it changed.
    private readonly string dueOn, due, before, prepaidOn, remain, company, photoSave, videoSave;

    public GlobalVarTests()
    {
        var p = SystemSettings.SystemParameters;
        dueOn = p.ImageProDUEDATEON; due = p.ImageProDUEDATE; before = p.ImageProDUEDATEBEFORE;
        prepaidOn = p.ImageProPREPAIDON; remain = p.ImageProPREPAIDREMAIN; company = p.ImageProCOMPANY;
        photoSave = SystemSettings.PhotoManagements.PhotoSavePath;
        videoSave = SystemSettings.VideoManagements.VideoSavePath;
    }

    /// <summary>
    /// xUnit disposes the class instance after each test, so every test runs against the saved
    /// values.
    /// </summary>
    public void Dispose()
    {
        var p = SystemSettings.SystemParameters;
        p.ImageProDUEDATEON = dueOn; p.ImageProDUEDATE = due; p.ImageProDUEDATEBEFORE = before;
        p.ImageProPREPAIDON = prepaidOn; p.ImageProPREPAIDREMAIN = remain; p.ImageProCOMPANY = company;
        SystemSettings.PhotoManagements.PhotoSavePath = photoSave;
        SystemSettings.VideoManagements.VideoSavePath = videoSave;
    }

    /// <summary>
    /// Dates as yyyyMMdd relative to today.
    /// </summary>
    private static string Day(int offset) => DateTime.Today.AddDays(offset).ToString("yyyyMMdd");

    [Fact]
    public void DueDay_OnlyWhenOnAndReached()
    {
        var p = SystemSettings.SystemParameters;
        p.ImageProDUEDATEON = "Y";
        p.ImageProDUEDATE = Day(1);
        Assert.False(GlobalVar.is_dueday());
        p.ImageProDUEDATE = Day(0);
        Assert.True(GlobalVar.is_dueday());
        p.ImageProDUEDATE = "not a date";
        // A due date that does not parse counts as reached.
        Assert.True(GlobalVar.is_dueday());
        p.ImageProDUEDATEON = "N";
        p.ImageProDUEDATE = Day(-100);
        // With the check off, even a date 100 days past is not due.
        Assert.False(GlobalVar.is_dueday());
    }

    [Fact]
    public void DueDayWarning_WithinDaysBefore()
    {
        var p = SystemSettings.SystemParameters;
        p.ImageProDUEDATEON = "Y";
        p.ImageProDUEDATEBEFORE = "10";
        p.ImageProDUEDATE = Day(10);
        // Exactly 10 days ahead is inside the warning window; 11 is not.
        Assert.True(GlobalVar.is_dueday_10daysbefore());
        p.ImageProDUEDATE = Day(11);
        Assert.False(GlobalVar.is_dueday_10daysbefore());
        p.ImageProDUEDATE = Day(-10);
        // Only past 10 days after the due date, so 11 days counts and 10 does not.
        Assert.False(GlobalVar.is_dueday_after10days());
        p.ImageProDUEDATE = Day(-11);
        Assert.True(GlobalVar.is_dueday_after10days());
    }

    [Fact]
    public void PrePaidZero_AtZeroOrBelow()
    {
        var p = SystemSettings.SystemParameters;
        p.ImageProPREPAIDON = "Y";
        p.ImageProPREPAIDREMAIN = "1";
        Assert.False(GlobalVar.is_ImageProPrePaid_ZERO());
        p.ImageProPREPAIDREMAIN = "0";
        Assert.True(GlobalVar.is_ImageProPrePaid_ZERO());
        p.ImageProPREPAIDREMAIN = "garbage";
        // A balance that does not parse counts as zero.
        Assert.True(GlobalVar.is_ImageProPrePaid_ZERO());
        p.ImageProPREPAIDON = "N";
        p.ImageProPREPAIDREMAIN = "-5";
        // With prepaid off, even a negative balance is not zero.
        Assert.False(GlobalVar.is_ImageProPrePaid_ZERO());
    }

    [Fact]
    public void SetParameter_SetsEachSettingsObject()
    {
        Assert.True(GlobalVar.SetParameter("imgpro_System", "ImageProCOMPANY", "ACME"));
        Assert.Equal("ACME", SystemSettings.SystemParameters.ImageProCOMPANY);
        Assert.True(GlobalVar.SetParameter("imgpro_Photo", "PhotoSavePath", "/tmp/photos"));
        Assert.Equal("/tmp/photos", SystemSettings.PhotoManagements.PhotoSavePath);
        Assert.True(GlobalVar.SetParameter("imgpro_Video", "VideoSavePath", "/tmp/videos"));
        Assert.Equal("/tmp/videos", SystemSettings.VideoManagements.VideoSavePath);
        Assert.False(GlobalVar.SetParameter("imgpro_System", "NoSuchSetting", "x"));
        // The prepaid balance arrives encrypted and is kept as the number.
        Assert.True(GlobalVar.SetParameter("imgpro_System", "ImageProPREPAIDREMAIN", GlobalVar.AesEncrypt("12")));
        Assert.Equal("12", SystemSettings.SystemParameters.ImageProPREPAIDREMAIN);
    }

    [Fact]
    public void DirectoryFileExists_FileFolderNeither()
    {
        string dir = Path.Combine(Path.GetTempPath(), "gv_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string file = Path.Combine(dir, "a.txt");
        File.WriteAllText(file, "x");
        try
        {
            Assert.True(GlobalVar.DirectoryFileExists(file));
            Assert.True(GlobalVar.DirectoryFileExists(dir));
            Assert.False(GlobalVar.DirectoryFileExists(Path.Combine(dir, "none.txt")));
            // An empty path counts as neither a file nor a folder.
            Assert.False(GlobalVar.DirectoryFileExists(""));
        }
        finally { Directory.Delete(dir, true); }
    }

    [Fact]
    public void ImageFast_LoadsBackslashPath()
    {
        string dir = Path.Combine(Path.GetTempPath(), "gv_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string file = Path.Combine(dir, "p.png");
        using (var bmp = new Bitmap(3, 2)) bmp.Save(file, ImageFormat.Png);
        try
        {
            // Where '/' is the separator, backslashes are put in to check that the loader turns
            // them back into a usable path.
            string windowsStyle = Path.DirectorySeparatorChar == '/' ? file.Replace('/', '\\') : file;
            using (Image img = ImageFast.FromFile(windowsStyle))
                Assert.Equal(3, img.Width);
        }
        finally { Directory.Delete(dir, true); }
    }
}
