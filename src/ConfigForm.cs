using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary;

namespace ImagePro
{
    /// <summary>
    /// 系統啟動: 讀取程式旁的設定檔 CONFIG.ini, 連接資料庫 (新的 SQLite 資料庫依 ImagePro_SQLite 建立),
    /// 載入 SETUP 參數, EnableLoginForm 為 "Y" 時登入, 然後開啟 MainForm; MainForm 關閉時程式結束。
    /// </summary>
    public class ConfigForm : Form
    {
        public const string SettingFileName = "CONFIG.ini";

        // 到期日、儲值點數與除錯/工程模式只放在 SETUP 與保護鎖, 不由設定檔讀入
        private static readonly string[] NotInSettingFile = { "ImageProDUEDATEON", "ImageProDUEDATE", "ImageProDUEDATEBEFORE", "ImageProPREDUEDATE", "ImageProPREPAIDREMAIN", "ImageProPREPAIDON", "ImageProDEBUG", "ImageProENGINEER" };
        // 連接資料庫的設定只放在設定檔: 不送進 SETUP, SETUP 裡有的也不蓋過設定檔
        internal static readonly string[] NotInSETUP = { "DATABASETYPE", "SERVERPATH", "SERVER", "DATABASE", "PORT", "USERID", "PASSWORD", "SQLITEPASSWORD" };

        private Label lblStatus;
        private ComboBox cmbEmployee;
        private Button btnOK;
        private Button btnCancel;
        private MainForm mainForm;

        public ConfigForm()
        {
            this.Name = "ConfigForm";
            this.Text = "ImagePro";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(380, 120);
            this.Font = new Font("微軟正黑體", 11F);

            lblStatus = new Label { Name = "lblStatus", Location = new Point(15, 15), Size = new Size(350, 25), Text = "系統啟動中..." };
            cmbEmployee = new ComboBox { Name = "cmbEmployee", Location = new Point(15, 45), Size = new Size(350, 25), DropDownStyle = ComboBoxStyle.DropDownList, Visible = false };
            btnOK = new Button { Name = "btnOK", Location = new Point(175, 80), Size = new Size(90, 30), Text = "確定", Visible = false };
            btnCancel = new Button { Name = "btnCancel", Location = new Point(275, 80), Size = new Size(90, 30), Text = "取消", Visible = false };
            btnOK.Click += btnOK_Click;
            btnCancel.Click += (s, e) => Close();
            this.Controls.AddRange(new Control[] { lblStatus, cmbEmployee, btnOK, btnCancel });
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.Shown += ConfigForm_Shown;
        }

        private void ConfigForm_Shown(object sender, EventArgs e)
        {
            // Lets the form and its status text paint before the startup work blocks the UI
            // thread.
            Application.DoEvents();
            // If startup fails, this form closes without ever creating MainForm.
            if (!Start(Application.StartupPath))
            {
                Close();
                return;
            }
            // 有參數時 (Program.Main) 不登入, 使用者為 admin
            if (SystemSettings.SystemParameters.EnableLoginForm == "Y" && GlobalVar.args.Length == 0)
            {
                ShowLogin();
                return;
            }
            // Without the login step, the user id is whatever CurrentEmployee already holds.
            GlobalVar.USERID = GlobalVar.CurrentEmployee;
            OpenMainForm();
        }

        /// <summary>
        /// 啟動程序 (不含登入): startPath 為設定檔所在目錄, 也是 SERVERPATH 空白時 SQLite 資料庫的位置。
        /// </summary>
        internal static bool Start(string startPath)
        {
            string settingFile = startPath + @"\" + SettingFileName;
            Console.WriteLine("ConfigForm - setting file = " + settingFile);
            if (!GlobalVar.DirectoryFileExists(settingFile))
            {
                FlexibleMessageBox.Show(MSG.SettingNotExit + settingFile);
                return false;
            }
            // The order matters. The settings file must be read first, because OpenDatabase needs
            // DATABASETYPE, SERVERPATH and the server settings. SETUP is loaded only after
            // connecting.
            ReadSettingFile(settingFile, startPath);
            if (!OpenDatabase())
            {
                return false;
            }
            return LoadSETUP();
        }

        /// <summary>
        /// 設定檔各區段 ([imgpro_System], [imgpro_Photo], [imgpro_Video]) 的值放進對應的參數; 空白的值保留預設。
        /// </summary>
        private static void ReadSettingFile(string settingFile, string startPath)
        {
            clsINI ini = new clsINI();
            ReadSection(ini, settingFile, "imgpro_System", SystemSettings.SystemParameters);
            ReadSection(ini, settingFile, "imgpro_Photo", SystemSettings.PhotoManagements);
            ReadSection(ini, settingFile, "imgpro_Video", SystemSettings.VideoManagements);

            // The raw value is read again here, because ReadSection keeps the default when the
            // file leaves SERVERPATH blank. Only a blank SERVERPATH under SQLite falls back to the
            // program folder.
            if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE" && ini.IniReadValue("imgpro_System", "SERVERPATH", settingFile) == "")
            {
                SystemSettings.SystemParameters.SERVERPATH = startPath;
            }
            Console.WriteLine("ConfigForm - DATABASETYPE = " + SystemSettings.SystemParameters.DATABASETYPE + ", SERVERPATH = " + SystemSettings.SystemParameters.SERVERPATH
                + ", SERVER = " + SystemSettings.SystemParameters.SERVER + ", DATABASE = " + SystemSettings.SystemParameters.DATABASE);
        }

        private static void ReadSection(clsINI ini, string settingFile, string section, object settings)
        {
            foreach (PropertyInfo pi in settings.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Only public, writable string properties are filled. Names in NotInSettingFile
                // are skipped, so the file cannot set the due date, balance or debug switches.
                if (pi.PropertyType != typeof(string) || !pi.CanWrite || NotInSettingFile.Contains(pi.Name))
                {
                    continue;
                }
                string value = ini.IniReadValue(section, pi.Name, settingFile);
                // A blank value keeps the current value, so the file cannot clear a setting.
                if (value != "")
                {
                    GlobalVar.SetParameter(section, pi.Name, value);
                }
            }
        }

        /// <summary>
        /// 連接 GlobalVar.sqlDataAccess; SQLite 資料庫檔不存在時先建立 (ImagePro_SQLite 資料表)。
        /// </summary>
        private static bool OpenDatabase()
        {
            // 不存在或空的 (0 byte) 資料庫檔都要先建立資料表
            string file = GlobalVar.sqlDataAccess.SQLITE_FILE;
            // The || stops at a missing file, so FileInfo.Length is read only for a file that
            // exists.
            if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE" && (!GlobalVar.DirectoryFileExists(file) || new System.IO.FileInfo(GlobalVar.UnixPath(file)).Length == 0))
            {
                if (!CreateSQLiteDatabase())
                {
                    return false;
                }
            }
            if (!GlobalVar.sqlDataAccess.Connection())
            {
                Console.WriteLine("[ERROR]ConfigForm - database NOT opened");
                // Only the SQLite case shows a message box. Other database types leave just the
                // console line.
                if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
                {
                    FlexibleMessageBox.Show(GlobalVar.get_msg("無法連接資料庫，請檢查ini檔案，資料庫設定有誤，或資料庫未啟動") + "\n" + GlobalVar.sqlDataAccess.SQLITE_FILE);
                }
                return false;
            }
            Console.WriteLine("ConfigForm - database opened: " + (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE" ? GlobalVar.sqlDataAccess.SQLITE_FILE : SystemSettings.SystemParameters.SERVER + " " + SystemSettings.SystemParameters.DATABASE));
            return true;
        }

        private static bool CreateSQLiteDatabase()
        {
            Console.WriteLine("ConfigForm - new SQLite database: " + GlobalVar.sqlDataAccess.SQLITE_FILE);
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(GlobalVar.sqlDataAccess.GetConnectionString()))
                {
                    connection.Open();
                    // The schema script runs inside one transaction, so if a statement fails, the
                    // tables created before it are rolled back.
                    using (SQLiteTransaction transaction = connection.BeginTransaction())
                    using (SQLiteCommand command = new SQLiteCommand(Properties.Resources.ImagePro_SQLite, connection))
                    {
                        command.ExecuteNonQuery();
                        transaction.Commit();
                    }
                }
                // 同 傳送參數設定: 參數放進 SETUP, 只更新 SETUP 的儲存才有列可改; 設定檔不設的 (NotInSettingFile) 仍是預設值
                MainForm.send_parameters();
                return true;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "CreateSQLiteDatabase");
                FlexibleMessageBox.Show(GlobalVar.get_msg("無法連接資料庫，請檢查ini檔案，資料庫設定有誤，或資料庫未啟動") + "\n" + GlobalVar.sqlDataAccess.SQLITE_FILE + "\n" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// SETUP 的每一列經 GlobalVar.SetParameter 放進參數。
        /// </summary>
        private static bool LoadSETUP()
        {
            // Null means the query failed. An empty SETUP table loads nothing and still returns
            // true.
            DataTable dt = GlobalVar.sqlDataAccess.Query("SELECT GROUP_ID, CNAME, DATA FROM SETUP");
            if (dt == null)
            {
                Console.WriteLine("[ERROR]ConfigForm - SETUP NOT loaded");
                FlexibleMessageBox.Show(GlobalVar.get_msg("無法連接資料庫，請檢查ini檔案，資料庫設定有誤，或資料庫未啟動") + "\n" + GlobalVar.sqlDataAccess.SQLITE_FILE);
                return false;
            }
            foreach (DataRow row in dt.Rows)
            {
                // Connection keys stored in SETUP are skipped, so the values read from CONFIG.ini
                // stay in force.
                if (NotInSETUP.Contains(row["CNAME"].ToString())) continue;
                GlobalVar.SetParameter(row["GROUP_ID"].ToString(), row["CNAME"].ToString(), row["DATA"].ToString());
            }
            Console.WriteLine("ConfigForm - SETUP rows loaded = " + dt.Rows.Count);
            return true;
        }

        /// <summary>
        /// 登入: 選擇 EMPLOYEE 的員工。
        /// </summary>
        private void ShowLogin()
        {
            DataTable dt = GlobalVar.sqlDataAccess.QueryEmployee();
            // If there are no employees to choose from, startup stops here.
            if (dt == null || dt.Rows.Count == 0)
            {
                FlexibleMessageBox.Show(GlobalVar.get_msg("沒有員工資料，無法登入"));
                Close();
                return;
            }
            foreach (DataRow row in dt.Rows)
            {
                cmbEmployee.Items.Add(row["EMP_NO"].ToString() + " " + row["CNAME"].ToString());
            }
            // Items are added in row order, so SelectedIndex is also the row index into this
            // table.
            cmbEmployee.Tag = dt;
            // The list is non-empty here, so index 0 exists. A DropDownList cannot then be left
            // blank.
            cmbEmployee.SelectedIndex = 0;
            lblStatus.Text = GlobalVar.get_msg("請選擇使用者登入");
            cmbEmployee.Visible = btnOK.Visible = btnCancel.Visible = true;
            cmbEmployee.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // This relies on the item order matching the rows stored in Tag.
            DataRow row = ((DataTable)cmbEmployee.Tag).Rows[cmbEmployee.SelectedIndex];
            GlobalVar.CurrentEmployee = row["EMP_NO"].ToString();
            GlobalVar.USERID = GlobalVar.CurrentEmployee;
            GlobalVar.LOG_USER = row["CNAME"].ToString();
            GlobalVar.CDATE = DateTime.Now.ToString("yyyy/MM/dd");
            GlobalVar.CTIME = DateTime.Now.ToString("HH:mm:ss");
            GlobalVar.LOG_KIND = "1";
            GlobalVar.InsertLOGINDATA();
            Console.WriteLine("ConfigForm - login: " + GlobalVar.CurrentEmployee);
            OpenMainForm();
        }

        private void OpenMainForm()
        {
            // The form is hidden rather than closed. It closes when MainForm closes, which ends
            // the program with MainForm.
            Hide();
            mainForm = new MainForm();
            mainForm.FormClosed += (s, e) => Close();
            mainForm.Show();
        }
    }
}
