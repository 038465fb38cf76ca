using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ImagePro;
using Xunit;

namespace ImagePro.Tests
{
    /// <summary>
    /// Runs program code that opens modal windows and answers them: a message box with `answer`, a folder
    /// dialog with OK (the path the code preset), a file dialog with `file`; any other form goes to `form`.
    /// Returns what the code wrote to the console (FlexibleMessageBox logs every message there).
    /// </summary>
    internal static class Ui
    {
        public static string Run(Action action, Func<Form, bool> form = null, string file = null, DialogResult answer = DialogResult.Yes)
        {
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var log = new StringWriter();
            TextWriter old = Console.Out;
            Console.SetOut(new Tee(old, log));
            var watch = Stopwatch.StartNew();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || seen.Contains(f)) continue;
                    if (watch.Elapsed.TotalSeconds > 60) { seen.Add(f); f.DialogResult = DialogResult.Cancel; continue; }
                    string type = f.GetType().FullName;
                    if (type.Contains("MessageBoxForm") || f.GetType() == typeof(Form)) { seen.Add(f); f.DialogResult = answer; }
                    else if (type.Contains("DialogForm") && f.Text.Contains("Folder")) { seen.Add(f); f.DialogResult = DialogResult.OK; }
                    else if (type.Contains("DialogForm"))
                    {
                        seen.Add(f);
                        f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = file;
                        f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                    }
                    else if (form != null)
                    {
                        // Posted: a Mono timer does not tick again while its Tick runs, and the form may open more windows.
                        seen.Add(f);
                        Form posted = f;
                        f.BeginInvoke(new Action(() => { if (!form(posted)) seen.Remove(posted); }));
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); Console.SetOut(old); }
            return log.ToString();
        }

        private class Tee : TextWriter
        {
            private readonly TextWriter a, b;
            public Tee(TextWriter a, TextWriter b) { this.a = a; this.b = b; }
            public override System.Text.Encoding Encoding => a.Encoding;
            public override void Write(char value) { a.Write(value); b.Write(value); }
            public override void Write(string value) { a.Write(value); b.Write(value); }
        }

        public static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);

        public static void Click(object form, string button) => Field<Button>(form, button).PerformClick();

        private static MainForm main;
        /// <summary>Calls a MainForm menu handler (or other private method) by name.</summary>
        public static object Menu(string handler, params object[] args)
        {
            if (main == null) main = new MainForm();
            MethodInfo m = typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            return m.Invoke(main, m.GetParameters().Length == 2 && args.Length == 0 ? new object[] { null, EventArgs.Empty } : args);
        }
    }

    /// <summary>A fresh SQLite database (SERVERPATH\DATABASE.db) in a temporary folder, the program pointed at it.</summary>
    internal static class TestDb
    {
        public static string Dir;
        public static string File => Path.Combine(Dir, "TESTDB.db");

        public static string Create()
        {
            Dir = Path.Combine(Path.GetTempPath(), "ipdb_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            // The program never reconnects after Diconnection (it disposes the connection): a new one opens on the new file.
            GlobalVar.sqlDataAccess.Diconnection();
            typeof(SQLDataAccess).GetField("sqlite_connection", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(GlobalVar.sqlDataAccess, null);
            var p = SystemSettings.SystemParameters;
            p.DATABASETYPE = "SQLITE"; p.SERVERPATH = Dir; p.DATABASE = "TESTDB"; p.SQLITEPASSWORD = ""; p.ImageProDEBUG = "Y";
            Exec(@"CREATE TABLE PATIENT (CHART_ID TEXT, CHART_CODE TEXT, CNAME TEXT, BIRTHDAY TEXT, IDCARD TEXT, SEX TEXT, WORKDEPT TEXT, PATCODE TEXT,
                VIPCODE TEXT, BLOOD TEXT, TELNO TEXT, TEL_MOBIL TEXT, TEL_OFFICE TEXT, ZIPCODE TEXT, ADDRESS TEXT, LANGCODE TEXT, EMAIL TEXT, EDUCODE TEXT,
                CAREER TEXT, MARRY TEXT, INTRODUCER TEXT, EMER_NAME TEXT, EMER_TEL TEXT, SALES TEXT, FIRSTDATE TEXT, CMEMO TEXT, SICK1 TEXT, SICK2 TEXT,
                SICK3 TEXT, SICK4 TEXT, SICK5 TEXT, SICK_OTHER TEXT, ASK1 TEXT, ASK1_OTHER TEXT, ASK2 TEXT, ASK2_OTHER TEXT, ASK3 TEXT, ASK3_OTHER TEXT,
                ASK4 TEXT, ASK4_OTHER TEXT, WECHAT2D TEXT, LINE2D TEXT, BMP BLOB);
                CREATE TABLE PIC_INDEX (CHART_CODE TEXT, CDATE TEXT, CPATH TEXT, CNAME TEXT, CFILENAME TEXT, CINDEX TEXT);
                CREATE TABLE PIC_DATA (CDATE TEXT, CHART_ID TEXT, CHART_CODE TEXT, CNAME TEXT, CPATH TEXT, CFILE TEXT, CTEXT TEXT);
                CREATE TABLE SETUP (GROUP_ID TEXT COLLATE NOCASE, CNAME TEXT, DATA TEXT, CMEMO TEXT, BEGDATE TEXT, ENDDATE TEXT);
                CREATE TABLE ZIPLOG (USER_ID TEXT, BEGDATE TEXT, BEGTIME TEXT, PROCESSTIME TEXT, PROCESSTYPE TEXT, COUNT TEXT, PCSTATION TEXT, PCIP TEXT, OTHERS TEXT, NUM INTEGER);
                CREATE TABLE ID_INDEX (CCODE TEXT, CNAME TEXT);
                CREATE TABLE CITYNAME (CCODE TEXT, CNAME TEXT);
                CREATE TABLE CONTROL_ID (CCODE TEXT); CREATE TABLE CUSTOMER (CCODE TEXT); CREATE TABLE EMPLOYEE (EMP_NO TEXT, CNAME TEXT);
                CREATE TABLE LOGINDATA (CCODE TEXT); CREATE TABLE LOGINLIST (BEGDATE TEXT, BEGTIME TEXT, OTHERS TEXT);
                CREATE TABLE PAT_INDEX (CKIND TEXT, CCODE TEXT, CDATA TEXT, CHART_ID TEXT); CREATE TABLE REGIST (CCODE TEXT);
                INSERT INTO PATIENT (CHART_ID, CHART_CODE, CNAME, BIRTHDAY) VALUES ('1', '0000001', '王小明', '19800101');
                INSERT INTO SETUP VALUES ('imgpro_System', 'ImageProPREPAIDREMAIN', '', '', '2020/01/01', '9999/12/31');
                INSERT INTO ID_INDEX VALUES ('A', '臉部'); INSERT INTO ID_INDEX VALUES ('B', '手部');
                INSERT INTO CITYNAME VALUES ('1', '台北市');
                INSERT INTO ZIPLOG (USER_ID, BEGDATE, BEGTIME, PROCESSTYPE, COUNT, NUM) VALUES ('admin', '2025/02/01', '10:00:00', 'PPT', '3', 1);");
            return Dir;
        }

        public static void Exec(string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=" + File + ";Version=3;"))
            using (var cmd = new SQLiteCommand(sql, conn)) { conn.Open(); cmd.ExecuteNonQuery(); }
        }

        public static DataTable Query(string sql, string file = null)
        {
            using (var conn = new SQLiteConnection("Data Source=" + (file ?? File) + ";Version=3;"))
            using (var da = new SQLiteDataAdapter(sql, conn)) { var dt = new DataTable(); da.Fill(dt); return dt; }
        }

        public static long Count(string table) => Convert.ToInt64(Query("SELECT COUNT(*) FROM " + table).Rows[0][0]);

        /// <summary>A new database as the start makes it: ConfigForm.Start on a new folder, with new settings as a new process has them.</summary>
        public static string Start()
        {
            Dir = Path.Combine(Path.GetTempPath(), "ipnew_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            System.IO.File.WriteAllText(Path.Combine(Dir, ConfigForm.SettingFileName), "[imgpro_System]\r\nDATABASETYPE=SQLITE\r\nDATABASE=TESTDB\r\n");
            Restart();
            return Dir;
        }

        /// <summary>The next start on the same folder (the caller puts the settings objects back).</summary>
        public static void Restart()
        {
            GlobalVar.sqlDataAccess.Diconnection();
            SystemSettings.SystemParameters = new SystemParameter();
            Assert.True(ConfigForm.Start(Dir));
        }
    }

    public class DatabaseTests
    {
        [Fact]
        public void Backup_CopiesDatabase_ToBackupAndCopyFolders_AndRemovesFilesOlderThanKEEPDBDAYS()
        {
            string dir = TestDb.Create();
            var p = SystemSettings.SystemParameters;
            p.DefaultDatabaseBackupPath = Directory.CreateDirectory(Path.Combine(dir, "bak")).FullName;
            p.DefaultDatabaseCopyPath = Directory.CreateDirectory(Path.Combine(dir, "copy")).FullName;
            p.KEEPDBDAYS = "30";
            string old = Path.Combine(p.DefaultDatabaseBackupPath, "TESTDB_20000101.db");
            string recent = Path.Combine(p.DefaultDatabaseBackupPath, "TESTDB_recent.db");
            File.WriteAllText(old, "old"); File.SetLastWriteTime(old, DateTime.Now.AddDays(-40));
            File.WriteAllText(recent, "recent"); File.SetLastWriteTime(recent, DateTime.Now.AddDays(-5));

            string log = Ui.Run(() => Ui.Menu("muDatabaseBackup_Click"));

            string name = "TESTDB" + DateTime.Now.ToString("_yyyyMMdd") + ".db";
            Assert.Equal("王小明", TestDb.Query("SELECT CNAME FROM PATIENT", Path.Combine(p.DefaultDatabaseBackupPath, name)).Rows[0][0]);
            Assert.True(File.Exists(Path.Combine(p.DefaultDatabaseCopyPath, name)));
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(recent));
            Assert.Contains(GlobalVar.get_msg("資料庫備份作業完成"), log);

            // Without a copy folder the backup folder still gets its copy.
            File.Delete(Path.Combine(p.DefaultDatabaseBackupPath, name));
            p.DefaultDatabaseCopyPath = Path.Combine(dir, "nocopy");
            log = Ui.Run(() => Ui.Menu("muDatabaseBackup_Click"));
            Assert.True(File.Exists(Path.Combine(p.DefaultDatabaseBackupPath, name)));
            Assert.DoesNotContain(GlobalVar.get_msg("資料庫備份作業失敗"), log);
        }

        [Fact]
        public void Maintenance_ReportOnDesktop_ListsOnlyTheRowsWhosePhotoIsMissing()
        {
            string dir = TestDb.Create();
            File.WriteAllText(Path.Combine(dir, "there.jpg"), "jpg");
            TestDb.Exec("INSERT INTO PIC_INDEX VALUES ('0000001', '2025/01/02', '" + dir + "', '王小明', 'there.jpg', 'there.jpg');" +
                        "INSERT INTO PIC_INDEX VALUES ('0000002', '2025/01/03', '" + dir + "', '李四', 'gone.jpg', 'gone.jpg');");
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            Directory.CreateDirectory(desktop);
            var before = Directory.GetFiles(desktop, "DatabaseCheck_*.txt");

            string log = Ui.Run(() => Ui.Menu("muDatabaseMaintainance_Click"));

            string report = File.ReadAllText(Directory.GetFiles(desktop, "DatabaseCheck_*.txt").Except(before).Single());
            Assert.Contains("gone.jpg", report);
            Assert.Contains("CHART_CODE = 0000002", report);
            Assert.DoesNotContain("there.jpg", report);
            Assert.Contains("CHECK DATABASE is fail", log);
        }

        [Fact]
        public void ClearDatabase_EmptiesTheCustomerTables_AndKeepsBaseData()
        {
            TestDb.Create();
            string log = Ui.Run(() => Ui.Menu("muClearDatabase_Click"), f =>
            {
                if (!(f is ImagePro.ClassLibrary.DataBaseTableClear)) return false;
                Ui.Click(f, "btnClearAllPath");
                f.Close();
                return true;
            });

            Assert.Contains("Clear the Database SUCCESSFULL", log);
            Assert.Equal(0, TestDb.Count("PATIENT"));
            Assert.Equal(0, TestDb.Count("ZIPLOG"));
            Assert.Equal(2, TestDb.Count("ID_INDEX"));
            Assert.Equal(1, TestDb.Count("CITYNAME"));
            Assert.Equal(1, TestDb.Count("SETUP"));
        }

        [Fact]
        public void SQLiteTableExport_ThenImport_RestoresTheTable()
        {
            string dir = TestDb.Create();
            // Another database file, chosen with the file button, is the one listed and exported.
            string other = Path.Combine(dir, "other.db");
            File.Copy(TestDb.File, other);
            using (var c = new SQLiteConnection("Data Source=" + other))
            {
                c.Open();
                new SQLiteCommand("CREATE TABLE OTHER (X TEXT); INSERT INTO OTHER VALUES ('from other');", c).ExecuteNonQuery();
            }
            Func<string, string, string> export = (table, file) => Ui.Run(() => Ui.Menu("muDBDatabaseTableExport_Click"), f =>
            {
                if (!(f is ImagePro.ClassLibrary.DBDataBaseTableExport)) return false;
                if (file != null) Ui.Click(f, "btnDBDatabaseFile");
                Ui.Field<ComboBox>(f, "cbxTableSelect").SelectedItem = table;
                Ui.Field<TextBox>(f, "txtSavePath").Text = dir;
                Ui.Click(f, "btnOK");
                f.Close();
                return true;
            }, file);
            export("ID_INDEX", null);
            export("OTHER", other);
            Assert.Contains("from other", File.ReadAllText(Directory.GetFiles(dir, "OTHER_*(out).csv").Single()));
            string csv = Directory.GetFiles(dir, "ID_INDEX_*(out).csv").Single();
            TestDb.Exec("DELETE FROM ID_INDEX; INSERT INTO ID_INDEX VALUES ('X', 'other');");

            Func<string, string> import = file => Ui.Run(() => Ui.Menu("muDBDatabaseTableImport_Click"), f =>
            {
                if (!(f is ImagePro.ClassLibrary.DBDataBaseTableImport)) return false;
                Ui.Field<ComboBox>(f, "cbxTableSelect").SelectedItem = "ID_INDEX";
                Ui.Field<TextBox>(f, "txtImportFile").Text = file;
                Ui.Click(f, "btnOK");
                f.Close();
                return true;
            });
            string log = import(csv);

            Assert.Contains("is success", log);
            DataTable t = TestDb.Query("SELECT CCODE, CNAME FROM ID_INDEX ORDER BY CCODE");
            Assert.Equal(new[] { "A:臉部", "B:手部" }, t.Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]).ToArray());

            // Rows that do not fit the table: the import fails and the table keeps its rows.
            string d = SystemSettings.SystemParameters.FileDelimiter, wrong = Path.Combine(dir, "wrong.csv");
            File.WriteAllText(wrong, "CCODE" + d + "CNAME" + d + "EXTRA\nC" + d + "x" + d + "y\n");
            Assert.Contains("IMPORT FAIL", import(wrong));
            Assert.Equal(2, TestDb.Count("ID_INDEX"));
        }

        [Fact]
        public void ReadDbFile_WritesEachTableThroughTheExcelStandIn()
        {
            TestDb.Create();
            string log = Ui.Run(() => Ui.Menu("muReadDBFile_Click"), null, TestDb.File);

            string xls = Directory.GetFiles(TestDb.Dir, "TESTDB.db_ID_INDEX(*).xls").Single();
            Assert.Contains("CCODE\tCNAME\nA\t臉部\nB\t手部", File.ReadAllText(xls).Replace("\r", ""));
            Assert.Single(Directory.GetFiles(TestDb.Dir, "TESTDB.db_PATIENT(*).xls"));
            Assert.Empty(Directory.GetFiles(TestDb.Dir, "TESTDB.db_REGIST(*).xls"));
        }

        [Fact]
        public void PatientCsv_Export_ThenImport_AddsNewAndUpdatesChanged()
        {
            string dir = TestDb.Create();
            Directory.SetCurrentDirectory(dir);
            Ui.Run(() => Ui.Menu("muCustomerExport_Click"));
            string exported = File.ReadAllText(Directory.GetFiles(dir, "PatientTable_*(out).csv").Single());
            Assert.StartsWith("CHART_ID,CHART_CODE,CNAME", exported);
            Assert.Contains("1,0000001,王小明,19800101", exported);

            string input = Path.Combine(dir, "patients.csv");
            File.WriteAllText(input, "CHART_ID,CHART_CODE,CNAME,BIRTHDAY,IDCARD,TELNO,TEL_MOBIL,TEL_OFFICE,CMEMO,ADDRESS\n" +
                "1,0000001,王大明,19800101,A123,02-1234,0912,,,台北\n" +
                "2,,陳新人,700101,,,,,,\n");
            string log = Ui.Run(() => Ui.Menu("muCustomerImport_Click"), null, input);

            Assert.Contains("Database Patient Table Import is Done", log);
            DataTable t = TestDb.Query("SELECT CHART_ID, CHART_CODE, CNAME, BIRTHDAY, TELNO FROM PATIENT ORDER BY CHART_ID");
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal("王大明", t.Rows[0]["CNAME"]);
            Assert.Equal("02-1234", t.Rows[0]["TELNO"]);
            Assert.Equal("0000002", t.Rows[1]["CHART_CODE"]);
            Assert.Equal("陳新人", t.Rows[1]["CNAME"]);
            Assert.Equal("19700101", t.Rows[1]["BIRTHDAY"]);
        }

        [Fact]
        public void StatisticsAndAccountExport_SumZiplogCounts_OfTheSettlementMonth_WithoutImageProRows()
        {
            TestDb.Create();
            TestDb.Exec("INSERT INTO ZIPLOG (USER_ID, BEGDATE, COUNT) VALUES ('admin', '2025/02/20', '4');" +
                        "INSERT INTO ZIPLOG (USER_ID, BEGDATE, COUNT) VALUES ('IMAGEPRO', '2025/02/10', '100');" +
                        "INSERT INTO ZIPLOG (USER_ID, BEGDATE, COUNT) VALUES ('admin', '2025/03/01', '50');");
            var p = SystemSettings.SystemParameters;
            p.ImageProACCOUNTLASTDATE = "2025/01/25"; p.ImageProACCOUNTDATE = "25";

            string log = Ui.Run(() => Ui.Menu("muStaticExport_Click"));
            Assert.Contains("開始日期:   2025/01/26", log);
            Assert.Contains("這個月總數 = 7", log);

            using (var f = new ImagePro.ClassLibrary.AccountExport())
            {
                Assert.Equal("7", Ui.Field<TextBox>(f, "txtACCOUNTSUM").Text);
            }
        }

        [Fact]
        public void SQLiteToMSSQL_WithoutServer_SaysItCannotConnect()
        {
            TestDb.Create();
            SystemSettings.SystemParameters.SERVER = "127.0.0.1,1";
            bool ok = true;
            string log = Ui.Run(() => { using (var f = new DatabaseTransfer(false)) ok = f.Transfer(true); });
            Assert.False(ok);
            Assert.Contains("無法連接資料庫", log);
        }

        [Fact]
        public void AccountExport_MonthEnd_OnANewDatabase_IsThereAfterARestart()
        {
            var p = SystemSettings.SystemParameters;
            try
            {
                TestDb.Start();
                string end = null;
                Ui.Run(() =>
                {
                    using (var f = new ImagePro.ClassLibrary.AccountExport())
                    {
                        f.Show();
                        end = Ui.Field<TextBox>(f, "txtEndDate").Text;
                        Ui.Click(f, "btnSUM");
                    }
                });
                TestDb.Restart();
                Assert.Equal(end, SystemSettings.SystemParameters.ImageProACCOUNTLASTDATE);
            }
            finally { SystemSettings.SystemParameters = p; }
        }
    }
}
