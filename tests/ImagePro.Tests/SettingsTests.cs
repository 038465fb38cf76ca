using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ImagePro;
using Xunit;

namespace ImagePro.Tests
{
    /// <summary>
    /// The shared settings objects are replaced with fresh ones for each test and put back in
    /// Dispose, so edits here do not reach other classes.
    /// </summary>
    public class SettingsTests : IDisposable
    {
        private readonly SystemParameter system = SystemSettings.SystemParameters;
        private readonly PhotoManagement photo = SystemSettings.PhotoManagements;
        private readonly VideoManagement video = SystemSettings.VideoManagements;
        private readonly string dir;

        public SettingsTests()
        {
            SystemSettings.SystemParameters = new SystemParameter();
            SystemSettings.PhotoManagements = new PhotoManagement();
            SystemSettings.VideoManagements = new VideoManagement();
            dir = TestDb.Create();
        }

        public void Dispose()
        {
            SystemSettings.SystemParameters = system;
            SystemSettings.PhotoManagements = photo;
            SystemSettings.VideoManagements = video;
        }

        /// <summary>
        /// Returns null when the CNAME has no row, and the first row's DATA when it has several.
        /// </summary>
        private static string Setup(string cname)
        {
            var dt = TestDb.Query("SELECT DATA FROM SETUP WHERE CNAME = '" + cname + "'");
            return dt.Rows.Count == 0 ? null : dt.Rows[0][0].ToString();
        }

        private static void Tsb(Form f, string name) => Ui.Field<ToolStripButton>(f, name).PerformClick();

        [Fact]
        public void ParameterEditor_InsertUpdateDelete_TakeEffectAtOnce()
        {
            using (var f = new ParameterForm())
            {
                Ui.Run(() =>
                {
                    f.Show();
                    Application.DoEvents();
                    var groups = Ui.Field<DataGridView>(f, "grdGroups");
                    // A current group and item are set before Insert.
                    groups.CurrentCell = groups.Rows[0].Cells[0];
                    var grid = Ui.Field<DataGridView>(f, "grdItems");
                    grid.CurrentCell = grid.Rows[0].Cells[0];
                    Tsb(f, "btnInsert");
                    Ui.Field<TextBox>(f, "txtCNAME").Text = "CorrectionSize";
                    Ui.Field<TextBox>(f, "txtDATA").Text = "7.5";
                    Tsb(f, "btnSave");
                });
                Assert.Equal("7.5", Setup("CorrectionSize"));
                Assert.Equal("7.5", SystemSettings.SystemParameters.CorrectionSize);

                var items = Ui.Field<DataGridView>(f, "grdItems");
                // The row is found by name, not by position, since the new row need not be first
                // in the grid.
                items.CurrentCell = items.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == "CorrectionSize").Cells[0];
                Ui.Run(() =>
                {
                    Tsb(f, "btnUpdate");
                    // While editing, no other group can be loaded over the typed values.
                    Assert.False(Ui.Field<ToolStripButton>(f, "btnNext").Enabled);
                    Ui.Field<TextBox>(f, "txtDATA").Text = "8.0";
                    Tsb(f, "btnSave");
                });
                Assert.Equal("8.0", Setup("CorrectionSize"));
                Assert.Equal("8.0", SystemSettings.SystemParameters.CorrectionSize);

                items.CurrentCell = items.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == "CorrectionSize").Cells[0];
                string log = Ui.Run(() => Tsb(f, "btnDelete"));
                Assert.Null(Setup("CorrectionSize"));
                // The message is looked up through get_msg so the check holds in whichever
                // language is active.
                Assert.Contains(GlobalVar.get_msg("刪除資料成功"), log);
            }
        }

        [Fact]
        public void SettingsFile_ExportThenImport_RoundTrips()
        {
            var p = SystemSettings.SystemParameters;
            // Non-ASCII text, so the round trip covers the file's encoding as well as its values.
            p.PPT_TEXT = "術前術後"; p.KEEPDBDAYS = "12";
            SystemSettings.PhotoManagements.PhotoSavePath = Path.Combine(dir, "photo");
            string cwd = Directory.GetCurrentDirectory();
            // Export writes into the current directory. It is put back in the finally block so
            // later tests are not affected.
            Directory.SetCurrentDirectory(dir);
            try { Ui.Run(() => Ui.Menu("muParameterExport_Click")); }
            finally { Directory.SetCurrentDirectory(cwd); }
            // Exactly one export file must be written.
            string file = Directory.GetFiles(dir, "ImagePro_*.ini").Single();

            // Other values are set, so only the import can bring the originals back.
            p.PPT_TEXT = "x"; p.KEEPDBDAYS = "1"; SystemSettings.PhotoManagements.PhotoSavePath = "y";
            // The third argument is the file chosen in the open dialog.
            Ui.Run(() => Ui.Menu("muParameterImport_Click"), null, file);

            Assert.Equal("術前術後", p.PPT_TEXT);
            Assert.Equal("12", p.KEEPDBDAYS);
            Assert.Equal(Path.Combine(dir, "photo"), SystemSettings.PhotoManagements.PhotoSavePath);
        }

        [Fact]
        public void English_SwitchesMainMenusAndToolbar_AndBack()
        {
            // The English menu item; muLanugage1 further down is spelled as the handler is named.
            Ui.Menu("muLanguage3_Click");
            var main = (MainForm)typeof(Ui).GetField("main", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.Equal("Tools", Ui.Field<ToolStripMenuItem>(main, "muTools").Text);
            Assert.Equal("Link", Ui.Field<ToolStripButton>(main, "tsbLink").Text);
            Assert.Equal("3", SystemSettings.SystemParameters.LANGUAGE_SETTING);
            Assert.Equal("3", Setup("LANGUAGE_SETTING"));
            Assert.Equal("Folder", GlobalVar.get_msg("目錄"));
            // no English entry: Traditional Chinese
            Assert.Equal("參數設定", GlobalVar.get_index("label1.Text", "ParameterForm"));

            Ui.Menu("muLanugage1_Click");
            Assert.Equal("工具", Ui.Field<ToolStripMenuItem>(main, "muTools").Text);
            Assert.Equal("連動", Ui.Field<ToolStripButton>(main, "tsbLink").Text);
            Assert.Equal("1", Setup("LANGUAGE_SETTING"));
            // Switching back also writes the LANGUAGE row.
            Assert.Equal("886", Setup("LANGUAGE"));
        }

        [Fact]
        public void DBPassword_EncryptsTheDatabase_AndTheProgramStillReadsIt()
        {
            TestDb.Exec("INSERT INTO EMPLOYEE (EMP_NO, CNAME) VALUES ('admin', 'admin'); INSERT INTO SETUP (GROUP_ID, CNAME, DATA) VALUES ('imgpro_System', 'SQLITEPASSWORD', '')");
            // The program's connection is opened before the password is set, so the change must be
            // applied to an open database.
            Assert.Equal(1, GlobalVar.sqlDataAccess.Query("SELECT * FROM EMPLOYEE").Rows.Count);   // the program's connection is open

            string ini = Path.Combine(Application.StartupPath, ConfigForm.SettingFileName);   // the settings file keeps the password
            // The previous settings file is kept byte for byte. Null means there was none, and the
            // file is then deleted afterwards.
            byte[] hadIni = File.Exists(ini) ? File.ReadAllBytes(ini) : null;
            try
            {
                Ui.Run(() => Ui.Menu("muDBPassword_Click"), f =>   // 資料庫密碼: a dialog of the main window
                {
                    if (!(f is DBPasswordForm)) return false;
                    Ui.Field<TextBox>(f, "txtNewPassword").Text = Ui.Field<TextBox>(f, "txtConfirmPassword").Text = "s3cret";
                    Ui.Click(f, "btnOK");
                    return true;
                });
                Assert.Equal("s3cret", new global::ClassLibrary.clsINI().IniReadValue("imgpro_System", "SQLITEPASSWORD", ini));
            }
            finally { if (hadIni == null) File.Delete(ini); else File.WriteAllBytes(ini, hadIni); }

            Assert.Equal("s3cret", SystemSettings.SystemParameters.SQLITEPASSWORD);
            // TestDb opens without the password, so the encrypted file must fail there.
            Assert.ThrowsAny<Exception>(() => TestDb.Query("SELECT * FROM EMPLOYEE"));             // no password: not a database
            // Dropping the connection forces the next query to reopen with the stored password.
            GlobalVar.sqlDataAccess.Diconnection();
            Assert.Equal(1, GlobalVar.sqlDataAccess.Query("SELECT * FROM EMPLOYEE").Rows.Count);   // reopened with the password

            // the next start opens it with the kept password; a wrong one shows the message and stops
            string start = Path.Combine(dir, ConfigForm.SettingFileName), setting = "[imgpro_System]\r\nDATABASETYPE=SQLITE\r\nSERVERPATH=" + dir + "\r\nDATABASE=TESTDB\r\nSQLITEPASSWORD=";
            GlobalVar.sqlDataAccess.Diconnection();
            // Disconnected and given fresh parameters, Start can take the password only from the
            // settings file.
            SystemSettings.SystemParameters = new SystemParameter();
            File.WriteAllText(start, setting + "s3cret\r\n");
            Assert.True(ConfigForm.Start(dir));
            Assert.Equal("s3cret", SystemSettings.SystemParameters.SQLITEPASSWORD);   // an old SETUP row does not override the settings file
            GlobalVar.sqlDataAccess.Diconnection();
            File.WriteAllText(start, setting + "wrong\r\n");
            // With a wrong password, Start returns false and the database message appears in the
            // run's log.
            Assert.Contains(GlobalVar.get_msg("無法連接資料庫，請檢查ini檔案，資料庫設定有誤，或資料庫未啟動"), Ui.Run(() => Assert.False(ConfigForm.Start(dir))));
        }

        [Fact]
        public void PasswordReset_ChangesWhatPasswordFormAccepts()
        {
            // A fresh three-column table, so the row count after two resets is measured from
            // empty.
            TestDb.Exec("DROP TABLE CONTROL_ID; CREATE TABLE CONTROL_ID (CCODE TEXT, CNAME TEXT, CPASS TEXT);");
            Assert.True(PasswordForm.CheckPassword(SystemSettings.SystemParameters.PASSWORD));
            Assert.False(PasswordForm.CheckPassword("new1"));

            Assert.True(MainForm.password_reset("new1"));
            Assert.True(PasswordForm.CheckPassword("new1"));
            Assert.False(PasswordForm.CheckPassword(SystemSettings.SystemParameters.PASSWORD));

            Assert.True(MainForm.password_reset("new2"));
            Assert.False(PasswordForm.CheckPassword("new1"));
            Assert.True(PasswordForm.CheckPassword("new2"));
            // Two resets leave one row: a reset replaces the password rather than adding one.
            Assert.Equal(1, TestDb.Count("CONTROL_ID"));
        }

        [Fact]
        public void FolderJobs_MakeFixLinkClear()
        {
            // Every path parameter points under dir/empty. The job creates those folders, and
            // because they stay empty, DeleteEmptyDirecotory removes them at the end.
            foreach (string name in new[] { "ImageProUpdatePath", "DefaultDatabaseCopyPath", "PhotoSourceDirectory", "PhotoTargetDirectory",
                "PhotoSourcePath", "PhotoSourceCopyPath", "PhotoSaveCopyPath", "DefaultWaterMarkPath", "DefaultSlidePath",
                "VideoSourcePath", "VideoSourceCopyPath", "VideoSaveCopyPath", "VideoSnapshotPath" })
                GlobalVar.SetParameter("", name, Path.Combine(dir, "empty", name));
            SystemSettings.PhotoManagements.PhotoSavePath = Path.Combine(dir, "photo");
            SystemSettings.VideoManagements.VideoSavePath = Path.Combine(dir, "video", "save");
            // The job is guarded by PasswordForm: the handler types the current password and
            // presses 確定.
            string log = Ui.Run(() => Ui.Menu("muAutoCreatePath_Click"), f =>
            {
                if (!(f is PasswordForm)) return false;
                f.Controls.OfType<TextBox>().First().Text = SystemSettings.SystemParameters.PASSWORD;
                f.Controls.OfType<Button>().First(b => b.Text == GlobalVar.get_msg("確定")).PerformClick();
                return true;
            });
            Assert.True(Directory.Exists(Path.Combine(dir, "video", "save")));
            Assert.Contains(GlobalVar.get_msg("所有路徑參數都正確"), log);
            Assert.Contains(GlobalVar.get_msg("所有路徑參數都正確"), Ui.Run(() => Ui.Menu("muFixFilePath_Click")));

            File.WriteAllText(Path.Combine(dir, "photo", "a.jpg"), "jpg");
            string link = Path.Combine(dir, "link");
            string msg;
            Assert.True(ImagePro.ClassLibrary.CreateMkLink.MkLink(link, Path.Combine(dir, "photo"), out msg));
            Assert.True(File.Exists(Path.Combine(link, "a.jpg")));
            // A second link at the same place fails because the link already exists.
            Assert.False(ImagePro.ClassLibrary.CreateMkLink.MkLink(link, Path.Combine(dir, "photo"), out msg));

            // video/save was created empty and is removed. photo holds a.jpg and stays.
            Assert.True(GlobalVar.DeleteEmptyDirecotory(dir));
            Assert.False(Directory.Exists(Path.Combine(dir, "video")));
            Assert.False(Directory.Exists(Path.Combine(dir, "empty")));
            Assert.True(Directory.Exists(Path.Combine(dir, "photo")));
        }

        [Fact]
        public void KeyMenus_ReportNoKey()
        {
            string nokey = GlobalVar.get_msg("沒有授權軟件狗，無法執行");
            // Kept so the end can show that the due-day dialog left the date unchanged.
            string dueDate = SystemSettings.SystemParameters.ImageProDUEDATE;
            Assert.Contains(nokey, Ui.Run(() => Ui.Menu("muKeyProRest_Click")));

            // With the due date on, the no-key message comes straight away. With it off, frmDueDay
            // opens first.
            SystemSettings.SystemParameters.ImageProDUEDATEON = "Y";
            Assert.Contains(nokey, Ui.Run(() => Ui.Menu("muKeyDueDay_Click")));

            SystemSettings.SystemParameters.ImageProDUEDATEON = "N";
            bool shown = false;
            string log = Ui.Run(() => Ui.Menu("muKeyDueDay_Click"), f =>
            {
                if (!(f is frmDueDay)) return false;
                shown = true;
                Ui.Click(f, "btnOK");
                f.Close();
                return true;
            });
            Assert.True(shown);
            // The no-key message appears twice in this run.
            Assert.Equal(2, log.Split(new[] { nokey }, StringSplitOptions.None).Length - 1);
            Assert.Equal(dueDate, SystemSettings.SystemParameters.ImageProDUEDATE);
        }

        [Fact]
        public void ParameterEditor_OnANewDatabase_ListsItsItems_AndInsertTakesTheGroup()
        {
            TestDb.Start();
            SystemSettings.SystemParameters.ImageProENGINEER = "Y";
            Assert.DoesNotContain("NOT FOUND", Ui.Run(() =>
            {
                using (var f = new ParameterForm())
                {
                    f.Show();
                    Application.DoEvents();
                    Assert.Equal("imgpro_System", Ui.Field<DataGridView>(f, "grdItems").Rows[0].Cells[2].Value);   // the first group's items
                    Tsb(f, "btnInsert");
                    Assert.Equal("imgpro_System", Ui.Field<TextBox>(f, "txtGROUP_ID").Text);
                }
            }));   // SETUP holds the names that the editor knows
        }
    }
}
