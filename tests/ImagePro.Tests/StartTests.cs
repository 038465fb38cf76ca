using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ClassLibrary;
using ImagePro;
using ImagePro.Tests;
using SystemParameter = ImagePro.SystemParameter;
using Xunit;

public class StartTests : IDisposable
{
    /// <summary>
    /// Per instance, not static, so each test starts from its own empty folder.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), "ImageProStart_" + Guid.NewGuid().ToString("N"));
    private readonly SystemParameter system = SystemSettings.SystemParameters;
    private readonly PhotoManagement photo = SystemSettings.PhotoManagements;
    private readonly VideoManagement video = SystemSettings.VideoManagements;

    public StartTests()
    {
        Directory.CreateDirectory(folder);
        // The start reads the settings into the shared settings objects: fresh ones, put back afterwards.
        SystemSettings.SystemParameters = new SystemParameter();
        SystemSettings.PhotoManagements = new PhotoManagement();
        SystemSettings.VideoManagements = new VideoManagement();
    }

    public void Dispose()
    {
        // The database is closed before the delete, since an open file blocks it. A delete that
        // still fails is ignored.
        GlobalVar.sqlDataAccess.Diconnection();
        SystemSettings.SystemParameters = system;
        SystemSettings.PhotoManagements = photo;
        SystemSettings.VideoManagements = video;
        try { Directory.Delete(folder, true); } catch (IOException) { }
    }

    [Fact]
    public void Start_NewFolder_CreatesDatabase_SecondStartFindsItAndLoadsSETUP()
    {
        // The CONFIG.ini shipped beside the test assembly.
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CONFIG.ini"), Path.Combine(folder, "CONFIG.ini"));

        Assert.True(ConfigForm.Start(folder));

        Assert.Equal("SQLITE", SystemSettings.SystemParameters.DATABASETYPE);
        Assert.Equal(folder, SystemSettings.SystemParameters.SERVERPATH);
        Assert.True(File.Exists(Path.Combine(folder, "WelbeNo.db")));
        DataTable tables = GlobalVar.sqlDataAccess.Query("SELECT name FROM sqlite_master WHERE type='table'");
        var names = tables.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
        foreach (string t in new[] { "SETUP", "EMPLOYEE", "LOGINLIST", "LOGINDATA", "ZIPLOG", "PATIENT", "PIC_INDEX", "PIC_DATA", "ID_MARK", "ID_MARKITEM" })
            Assert.Contains(t, names);
        Assert.Equal("admin", GlobalVar.sqlDataAccess.QueryEmployee().Rows[0]["EMP_NO"].ToString());

        // A SETUP row added between the two starts, with the connection closed and fresh
        // parameters, so the second start must read it from the database.
        Assert.True(GlobalVar.sqlDataAccess.Execute("INSERT INTO SETUP (GROUP_ID, CNAME, DATA) VALUES ('imgpro_System', 'KEEPLOGDAYS', '7')"));
        GlobalVar.sqlDataAccess.Diconnection();
        SystemSettings.SystemParameters = new SystemParameter();

        Assert.True(ConfigForm.Start(folder));
        Assert.Equal("7", SystemSettings.SystemParameters.KEEPLOGDAYS);
        // The second start must not add the admin employee again.
        Assert.Single(GlobalVar.sqlDataAccess.QueryEmployee().Rows.Cast<DataRow>());
    }

    [Fact]
    public void Start_SettingFileNamesItsDatabaseFolder()
    {
        string dbFolder = Path.Combine(folder, "db");
        Directory.CreateDirectory(dbFolder);
        // Written in UTF-16 and still read by the start. The SETUP-only switches are set to Y here
        // to show the file does not set them.
        File.WriteAllText(Path.Combine(folder, "CONFIG.ini"),
            "[imgpro_System]\r\nDATABASETYPE=SQLITE\r\nSERVERPATH=" + dbFolder + "\r\nDATABASE=Clinic\r\nImageProDEBUG=Y\r\nImageProENGINEER=Y\r\nImageProPREPAIDON=Y\r\n\r\n[imgpro_Photo]\r\nPhotoSavePath=" + folder + "\r\n", Encoding.Unicode);

        Assert.True(ConfigForm.Start(folder));

        Assert.True(File.Exists(Path.Combine(dbFolder, "Clinic.db")));
        Assert.Equal(folder, SystemSettings.PhotoManagements.PhotoSavePath);
        // the licence switches come from SETUP only
        Assert.Equal("N", SystemSettings.SystemParameters.ImageProDEBUG);
        Assert.Equal("N", SystemSettings.SystemParameters.ImageProENGINEER);
        Assert.Equal("N", SystemSettings.SystemParameters.ImageProPREPAIDON);
    }

    [Fact]
    public void Start_MainWindow_LogoShowsItsTooltip()
    {
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CONFIG.ini"), Path.Combine(folder, "CONFIG.ini"));
        Assert.True(ConfigForm.Start(folder));
        using (var main = new MainForm())
        {
            Ui.Run(() => { main.Show(); Application.DoEvents(); });
            var logo = Ui.Field<PictureBox>(main, "piccompany");
            // Mouse entry is raised directly instead of moving the real pointer.
            typeof(Control).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(logo, new object[] { EventArgs.Empty });
            for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }   // Mono's ToolTip timer: show, then the auto-pop delay

            // The ToolTip is not held in a field of the window, so it is found as the target of
            // the handler it hooked on the logo's MouseEnter event.
            var events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(logo);
            var tip = events[typeof(Control).GetField("MouseEnterEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)].GetInvocationList().Select(d => d.Target).OfType<ToolTip>().Single();
            Assert.True(Ui.Field<Control>(tip, "tooltip_window").Visible);
        }
    }

    [Fact]
    public void Exit_WithUnsavedMarks_CancelKeepsTheWindowOpen()
    {
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CONFIG.ini"), Path.Combine(folder, "CONFIG.ini"));
        Assert.True(ConfigForm.Start(folder));
        using (var main = new MainForm())
        {
            Ui.Run(() => { main.Show(); Application.DoEvents(); });
            // Dirty stands for unsaved marks and makes the exit ask first.
            Ui.Field<DocToolkit.DocManager>(main, "docManager").Dirty = true;
            // The exit prompt is answered with Cancel.
            string log = Ui.Run(() => typeof(MainForm).GetMethod("muExit_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty }), answer: DialogResult.Cancel);
            Assert.Contains("MainForm_FormClosing", log);
            Assert.True(main.Visible);
            // Cancelling must not record a logout.
            Assert.DoesNotContain("InsertLOGINLIST", log);
        }
    }
}
