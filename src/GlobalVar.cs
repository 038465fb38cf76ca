using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace ImagePro
{
    /// <summary>
    /// The program's shared run-time state and helpers. The language tables (get_msg, get_index)
    /// are in GlobalVar.Language.cs and the DICOM conversion in GlobalVar.Dicom.cs.
    /// </summary>
    public static partial class GlobalVar
    {
        // The one database handle the whole program shares.
        public static SQLDataAccess sqlDataAccess = new SQLDataAccess();

        // Start-up and user
        public static string[] args = new string[0];
        public static string CurrentEmployee = "";
        public static string USERID = "";
        public static string CPU_ID = "";
        public static string DUEDATE = "";
        public static int language_count = 0;
        public static bool QueryPatient_Argument_done_flag = false;
        public static bool SystemSuspend = false;
        public static bool SendTCP_ON = false;

        // Login / logout records (LOGINDATA, LOGINLIST)
        public static string CDATE = DateTime.Now.ToString("yyyy/MM/dd");
        /// <summary>
        /// CDATE and CTIME are fixed when GlobalVar is first used. They stay the session start that
        /// InsertLOGINLIST writes, while InsertLOGINDATA reads the clock afresh.
        /// </summary>
        public static string CTIME = DateTime.Now.ToString("HH:mm:ss");
        public static string ENDDATE = "";
        public static string ENDTIME = "";
        public static string LOG_KIND = "1";
        public static string LOG_IP = "";
        public static string LOG_USER = "";
        public static string LOG_PC = Environment.MachineName;
        public static string LOG_MAC = "";

        // Usage counter shown in MainForm.txtCount (ZIPLOG)
        public static string TXTCOUNT = "0";
        public static string Flag_Output_Mode = "False";

        // Drawing areas and the photo browser
        public static DrawArea currentDrawArea;
        /// <summary>
        /// Both arrays have nine slots, indexed alike. Each list stays null until assigned.
        /// </summary>
        public static List<Tuple<string, string, string>>[] drawareaList = new List<Tuple<string, string, string>>[9];
        public static int[] drawareaIndex = new int[9];
        public static string FilePath = "";
        public static string Filename = "";
        public static string VisitDate = "";
        public static int lastaction = 0;
        public static int imagefolder_selectcount = 0;
        public static float drawarea_panx = 0;
        public static float drawarea_pany = 0;
        public static float current_zoom = 1f;
        public static float current_zoomoriginal = 1f;
        public static Point center = new Point(0, 0);

        // Tools
        public static int _transparence = 50;
        public static int Blur_WeightIndex = 10;     // ToolBlur: strength / index = shrink factor
        public static int Mosaic_WeightIndex = 10;   // ToolMosaic: strength / index = block size
        public static float last_magnifier_zoom = 2f;
        public static float current_rotation = 0f;
        public static float current_morphvalue = 1f;
        public static bool morphon = false;
        public static bool magnifieron = false;
        public static bool comment_on = false;
        public static bool ppt_on = false;
        public static bool panmode = false;
        public static bool fiximageon = true;        // EXIF orientation fix on load
        public static Color fillcolor = Color.White;
        public static string tooltext_txt = "";
        public static Point tooltext_txt_location = new Point(0, 0);

        // ImageTransfer (photo adjustment) result
        public static string ImageTransfer_File = "";
        public static Bitmap ImageTransfer_export = null;
        public static bool ImageTransfer_export_OK = false;

        #region Files and folders
        /// <summary>True when the path is an existing file or folder.</summary>
        public static bool DirectoryFileExists(string path)
        {
            if (String.IsNullOrEmpty(path)) return false;
            try
            {
                if (File.Exists(path) || Directory.Exists(path)) return true;
                // This form differs only on Unix, so on Windows the second check is skipped.
                string unixPath = UnixPath(path);
                return unixPath != path && (File.Exists(unixPath) || Directory.Exists(unixPath));
            }
            catch (Exception ex)
            {
                Console.WriteLine("DirectoryFileExists(" + path + ") - " + ex.Message);
                return false;
            }
        }

        /// <summary>'\' to '/' when running on Unix, so the code's Windows paths also work there.</summary>
        internal static string UnixPath(string path)
        {
            // Only separators change: "C:\Photos\a.jpg" becomes "C:/Photos/a.jpg", drive letter
            // kept.
            if (path != null && Path.DirectorySeparatorChar == '/' && path.IndexOf('\\') >= 0)
                return path.Replace('\\', '/');
            return path;
        }

        /// <summary>Deletes every empty folder below dir (dir itself stays). False when a folder could not be read or deleted.</summary>
        public static bool DeleteEmptyDirecotory(string dir)
        {
            // A missing dir gives false.
            if (!DirectoryFileExists(dir)) return false;
            bool ok = true;
            try
            {
                // Depth first, so children are emptied before their parent is checked. A chain of
                // empty folders dir/a/b goes in one pass, b then a, and dir itself stays.
                foreach (string sub in Directory.GetDirectories(UnixPath(dir)))
                {
                    // A failure below sets false, but the remaining folders are still processed.
                    if (!DeleteEmptyDirecotory(sub)) ok = false;
                    try
                    {
                        if (Directory.GetFileSystemEntries(sub).Length == 0)
                        {
                            Directory.Delete(sub);
                            Console.WriteLine("DeleteEmptyDirecotory - " + sub + " is deleted.");
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("DeleteEmptyDirecotory(" + sub + ") - " + ex.Message);
                        ok = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only a failure to list dir itself ends the walk early.
                Console.WriteLine("DeleteEmptyDirecotory(" + dir + ") - " + ex.Message);
                return false;
            }
            return ok;
        }

        /// <summary>The system folders that the settings name, by setting name.</summary>
        private static List<KeyValuePair<string, string>> ImageProDirectories()
        {
            // This order is the order of Check_PATH lines and of creation. The keys serve only as
            // labels in messages.
            var p = SystemSettings.SystemParameters;
            var ph = SystemSettings.PhotoManagements;
            var v = SystemSettings.VideoManagements;
            return new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("ImageProUpdatePath", p.ImageProUpdatePath),
                new KeyValuePair<string, string>("DefaultDatabaseBackupPath", p.DefaultDatabaseBackupPath),
                new KeyValuePair<string, string>("DefaultDatabaseCopyPath", p.DefaultDatabaseCopyPath),
                new KeyValuePair<string, string>("PhotoSourceDirectory", p.PhotoSourceDirectory),
                new KeyValuePair<string, string>("PhotoTargetDirectory", p.PhotoTargetDirectory),
                new KeyValuePair<string, string>("PhotoSourcePath", ph.PhotoSourcePath),
                new KeyValuePair<string, string>("PhotoSourceCopyPath", ph.PhotoSourceCopyPath),
                new KeyValuePair<string, string>("PhotoSavePath", ph.PhotoSavePath),
                new KeyValuePair<string, string>("PhotoSaveCopyPath", ph.PhotoSaveCopyPath),
                new KeyValuePair<string, string>("DefaultWaterMarkPath", ph.DefaultWaterMarkPath),
                new KeyValuePair<string, string>("DefaultSlidePath", ph.DefaultSlidePath),
                new KeyValuePair<string, string>("VideoSourcePath", v.VideoSourcePath),
                new KeyValuePair<string, string>("VideoSourceCopyPath", v.VideoSourceCopyPath),
                new KeyValuePair<string, string>("VideoSavePath", v.VideoSavePath),
                new KeyValuePair<string, string>("VideoSaveCopyPath", v.VideoSaveCopyPath),
                new KeyValuePair<string, string>("VideoSnapshotPath", v.VideoSnapshotPath),
            };
        }

        /// <summary>Lists the system folders that do not exist; "" when all are there.</summary>
        public static string Check_PATH()
        {
            string msg = "";
            foreach (var d in ImageProDirectories())
            {
                // Unset paths are skipped, not reported as missing.
                if (!String.IsNullOrEmpty(d.Value) && !DirectoryFileExists(d.Value))
                    msg += d.Key + "=\"" + d.Value + "\" " + get_msg("目錄不存在") + "\n";
            }
            Console.WriteLine("Check_PATH() = " + msg);
            return msg;
        }

        /// <summary>Creates the missing system folders; false when one could not be created.</summary>
        public static bool AutoCreateImageProDirectory()
        {
            bool ok = true;
            string msg = "";
            foreach (var d in ImageProDirectories())
            {
                // Only folders that are set but absent are created, and one failure does not stop
                // the rest.
                if (String.IsNullOrEmpty(d.Value) || DirectoryFileExists(d.Value)) continue;
                try
                {
                    // CreateDirectory also makes any missing parent folders.
                    Directory.CreateDirectory(UnixPath(d.Value));
                    msg += d.Key + "=\"" + d.Value + "\" OK\n";
                }
                catch (Exception ex)
                {
                    Console.WriteLine("AutoCreateImageProDirectory(" + d.Value + ") - " + ex.Message);
                    msg += d.Key + "=\"" + d.Value + "\" " + get_msg("目錄建立失敗") + "\n";
                    ok = false;
                }
            }
            Console.WriteLine("AutoCreateImageProDirectory() = " + ok + "\n" + msg);
            return ok;
        }
        #endregion

        #region Settings
        /// <summary>
        /// Puts a SETUP value into the settings object of its group: the property named cname of
        /// SystemParameters, PhotoManagements or VideoManagements (the first that has it, group
        /// imgpro_Photo / imgpro_Video first). The prepaid balance is stored encrypted and kept
        /// decrypted in memory.
        /// </summary>
        public static bool SetParameter(string group, string cname, string data)
        {
            if (String.IsNullOrEmpty(cname)) return false;
            // Only the balance is decrypted, and from here on it is held as plain digits. Data
            // that does not decrypt to a number becomes "0".
            if (cname == "ImageProPREPAIDREMAIN")
            {
                string remain = AesDecrypt(data);
                int i;
                // A value that does not decrypt to a number counts as no credit.
                data = int.TryParse(remain, out i) ? remain : "0";
            }
            object[] targets;
            string g = (group ?? "").ToLower();
            // The group is matched by substring with case ignored, so any group name containing
            // "photo" prefers PhotoManagements.
            if (g.Contains("photo"))
                targets = new object[] { SystemSettings.PhotoManagements, SystemSettings.SystemParameters, SystemSettings.VideoManagements };
            else if (g.Contains("video"))
                targets = new object[] { SystemSettings.VideoManagements, SystemSettings.SystemParameters, SystemSettings.PhotoManagements };
            else
                targets = new object[] { SystemSettings.SystemParameters, SystemSettings.PhotoManagements, SystemSettings.VideoManagements };

            // The first object with a writable public string property of that name, case ignored,
            // takes the value. A name present in two objects goes to the group's own object first.
            foreach (object target in targets)
            {
                PropertyInfo pi = target.GetType().GetProperty(cname, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                // Properties of other types are never set, so the call ends in false for them.
                if (pi != null && pi.CanWrite && pi.PropertyType == typeof(string))
                {
                    pi.SetValue(target, data ?? "", null);
                    return true;
                }
            }
            Console.WriteLine("SetParameter(" + group + ", " + cname + ") - no such parameter");
            return false;
        }

        /// <summary>Checks PPT_BOUNDARY (a number, -1 = none) as read from the settings file.</summary>
        public static void set_ppt_boundary()
        {
            float f;
            // Invariant culture makes a '.' decimal read the same under any regional setting. A
            // readable value is left as written.
            if (!float.TryParse(SystemSettings.SystemParameters.PPT_BOUNDARY, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
            {
                Console.WriteLine("set_ppt_boundary() - PPT_BOUNDARY '" + SystemSettings.SystemParameters.PPT_BOUNDARY + "' is not a number, -1 used");
                SystemSettings.SystemParameters.PPT_BOUNDARY = "-1";
            }
            Console.WriteLine("set_ppt_boundary() - PPT_TYPE = " + SystemSettings.SystemParameters.PPT_TYPE + ", PPT_BOUNDARY = " + SystemSettings.SystemParameters.PPT_BOUNDARY);
        }
        #endregion

        #region Data encryption (prepaid balance in SETUP, key memory)
        /// <summary>
        /// SHA-256 gives the 32-byte key of AES-256, and MD5 gives the 16-byte IV matching its
        /// block size. Both are fixed, hence identical output for identical text.
        /// </summary>
        private static readonly byte[] AesKey = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("ImagePro.GlobalVar.AesKey"));
        private static readonly byte[] AesIV = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("ImagePro.GlobalVar.AesIV"));

        /// <summary>AES-256-CBC of the UTF-8 text, as Base64. The same text always gives the same result.</summary>
        public static string AesEncrypt(string text)
        {
            // Null gives "", but "" itself encrypts to a full padding block of 24 Base64
            // characters.
            if (text == null) return "";
            using (Aes aes = Aes.Create())
            using (ICryptoTransform enc = aes.CreateEncryptor(AesKey, AesIV))
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(enc.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>Reverses AesEncrypt; "" when the text is not such a value.</summary>
        public static string AesDecrypt(string text)
        {
            if (String.IsNullOrEmpty(text)) return "";
            try
            {
                // NULs and whitespace around the value are dropped before Base64 decoding.
                byte[] cipher = Convert.FromBase64String(text.Trim('\0', ' ', '\r', '\n', '\t'));
                using (Aes aes = Aes.Create())
                using (ICryptoTransform dec = aes.CreateDecryptor(AesKey, AesIV))
                {
                    // Bad Base64 or bad padding throws here and ends in "" below.
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(cipher, 0, cipher.Length));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("AesDecrypt - " + ex.Message);
                return "";
            }
        }
        #endregion

        #region Licence: due date and prepaid
        /// <summary>The due date (ImageProDUEDATE, yyyyMMdd); null when it is not a date.</summary>
        private static DateTime? DueDate()
        {
            DateTime d;
            // Separators are removed, so yyyy/MM/dd, yyyy-MM-dd and yyyyMMdd all read. Unpadded
            // yyyy/M/d does not, and gives null.
            string s = (SystemSettings.SystemParameters.ImageProDUEDATE ?? "").Replace("/", "").Replace("-", "").Trim();
            if (DateTime.TryParseExact(s, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return d;
            return null;
        }

        /// <summary>True when the due date is on (ImageProDUEDATEON) and today has reached it, or it cannot be read.</summary>
        public static bool is_dueday()
        {
            if (SystemSettings.SystemParameters.ImageProDUEDATEON != "Y") return false;
            DateTime? due = DueDate();
            // An unreadable date counts as reached.
            if (due == null) return true;
            // The check is inclusive, so the due day itself already counts.
            return DateTime.Today >= due.Value;
        }

        /// <summary>True when the due date is on and today lies within ImageProDUEDATEBEFORE days before it.</summary>
        public static bool is_dueday_10daysbefore()
        {
            if (SystemSettings.SystemParameters.ImageProDUEDATEON != "Y") return false;
            DateTime? due = DueDate();
            if (due == null) return true;
            int days;
            // A missing or negative value falls back to 10, and 0 means from the due day only.
            if (!int.TryParse(SystemSettings.SystemParameters.ImageProDUEDATEBEFORE, out days) || days < 0) days = 10;
            // This stays true after the due date too: with 10 days it is true from 10 days before
            // onward.
            return DateTime.Today >= due.Value.AddDays(-days);
        }

        /// <summary>True when the due date is on and more than 10 days have passed since it.</summary>
        public static bool is_dueday_after10days()
        {
            if (SystemSettings.SystemParameters.ImageProDUEDATEON != "Y") return false;
            DateTime? due = DueDate();
            // Unlike the two checks above, an unreadable date gives false here. The comparison is
            // strict, so it is true from the 11th day past the due date.
            return due != null && DateTime.Today > due.Value.AddDays(10);
        }

        /// <summary>True when prepaid is on (ImageProPREPAIDON) and the balance is used up or not a number.</summary>
        public static bool is_ImageProPrePaid_ZERO()
        {
            if (SystemSettings.SystemParameters.ImageProPREPAIDON != "Y") return false;
            int remain;
            // This is the decrypted number SetParameter stored, and an unreadable one counts as
            // used up.
            if (!int.TryParse(SystemSettings.SystemParameters.ImageProPREPAIDREMAIN, out remain)) return true;
            return remain <= 0;
        }
        #endregion

        #region Dates
        /// <summary>
        /// A birthday to yyyyMMdd: 8 digits stay, 7 digits are a ROC year (YYYMMDD, +1911), 6 digits
        /// a two-digit year (this century when not after this year, else the last). Dates with '/'
        /// or '-' are parsed. Anything else comes back unchanged.
        /// </summary>
        public static string Year_to_Century(string date)
        {
            if (String.IsNullOrEmpty(date)) return date;
            string s = date.Trim();
            DateTime d;
            if (s.Contains("/") || s.Contains("-"))
            {
                // Invariant culture reads a/b/yyyy as month/day.
                if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                    return d.ToString("yyyyMMdd");
                return date;
            }
            long n;
            // Non-numeric text comes back as given, untrimmed.
            if (!long.TryParse(s, out n)) return date;
            if (s.Length == 7)
                return (int.Parse(s.Substring(0, 3)) + 1911).ToString("0000") + s.Substring(3);
            if (s.Length == 6)
            {
                int yy = int.Parse(s.Substring(0, 2));
                int century = DateTime.Today.Year / 100 * 100;
                // A two-digit year above the current year goes back a century. With the current
                // year 2025, yy 30 gives 1930 and yy 25 gives 2025.
                int year = century + yy > DateTime.Today.Year ? century - 100 + yy : century + yy;
                return year.ToString("0000") + s.Substring(2);
            }
            // Other lengths, 8 included, come back trimmed.
            return s;
        }
        #endregion

        #region Database
        /// <summary>ALTER TABLE table ADD column type nullSpec (names come from the code, not the user).</summary>
        public static bool QuerytoADDTable_item(string table, string column, string sqlType, string nullSpec)
        {
            // Names are wrapped in brackets but not escaped. sqlType and nullSpec, such as
            // "NVARCHAR(50)" and "NULL", go in verbatim.
            return sqlDataAccess.Execute("ALTER TABLE [" + table + "] ADD [" + column + "] " + sqlType + " " + nullSpec);
        }

        /// <summary>ALTER TABLE table ALTER COLUMN column type nullSpec.</summary>
        public static bool QuerytoMODIFYTable_item(string table, string column, string sqlType, string nullSpec)
        {
            return sqlDataAccess.Execute("ALTER TABLE [" + table + "] ALTER COLUMN [" + column + "] " + sqlType + " " + nullSpec);
        }

        /// <summary>One LOGINDATA row: who, when, what (LOG_KIND: "3" = logout), from where.</summary>
        public static bool InsertLOGINDATA()
        {
            // The row is stamped with the time of the call, not CDATE/CTIME.
            return ExecuteWithParameters(
                "INSERT INTO LOGINDATA (USER_ID, CDATE, CTIME, KIND, PCSTATION, PCIP, MAC) VALUES (@USER_ID, @CDATE, @CTIME, @KIND, @PCSTATION, @PCIP, @MAC)",
                "@USER_ID", USERID, "@CDATE", DateTime.Now.ToString("yyyy/MM/dd"), "@CTIME", DateTime.Now.ToString("HH:mm:ss"),
                "@KIND", LOG_KIND, "@PCSTATION", LOG_PC, "@PCIP", LOG_IP, "@MAC", LOG_MAC);
        }

        /// <summary>One LOGINLIST row for the session: login (CDATE/CTIME) to logout (ENDDATE/ENDTIME).</summary>
        public static bool InsertLOGINLIST()
        {
            // ENDDATE and ENDTIME must be set before this call, else empty strings are written.
            return ExecuteWithParameters(
                "INSERT INTO LOGINLIST (USER_ID, BEGDATE, BEGTIME, ENDDATE, ENDTIME, PCSTATION, PCIP, OTHERS) VALUES (@USER_ID, @BEGDATE, @BEGTIME, @ENDDATE, @ENDTIME, @PCSTATION, @PCIP, @OTHERS)",
                "@USER_ID", USERID, "@BEGDATE", CDATE, "@BEGTIME", CTIME, "@ENDDATE", ENDDATE, "@ENDTIME", ENDTIME,
                "@PCSTATION", LOG_PC, "@PCIP", LOG_IP, "@OTHERS", "0");
        }

        /// <summary>
        /// A write with parameters on its own connection. The same gates as SQLDataAccess.Execute
        /// apply: nothing is written when prepaid is used up or the due date is reached.
        /// </summary>
        private static bool ExecuteWithParameters(string sql, params string[] nameValues)
        {
            var p = SystemSettings.SystemParameters;
            int remain;
            // DEBUG or ENGINEER lifts the prepaid gate. Writes stop only for a negative or
            // unreadable balance, so 0 still writes here. A gated write returns true without
            // touching the database.
            if (p.ImageProDEBUG != "Y" && p.ImageProENGINEER != "Y" && p.ImageProPREPAIDON == "Y" &&
                (!int.TryParse(p.ImageProPREPAIDREMAIN, out remain) || remain < 0))
                return true;
            // Only DEBUG lifts the due-date gate.
            if (p.ImageProDEBUG != "Y" && is_dueday())
                return true;
            Console.WriteLine("ExecuteWithParameters SQL = " + sql);
            try
            {
                // Any DATABASETYPE other than "SQLITE" goes to SQL Server.
                if (p.DATABASETYPE == "SQLITE")
                {
                    // The file is checked first, since opening a connection to a missing SQLite
                    // file would create an empty one.
                    if (!DirectoryFileExists(sqlDataAccess.SQLITE_FILE)) return false;
                    using (var conn = new SQLiteConnection(sqlDataAccess.GetConnectionString()))
                    using (var cmd = new SQLiteCommand(sql, conn))
                    {
                        conn.Open();
                        // Arguments are name, value pairs. A trailing unpaired name is ignored,
                        // and a null value is sent as "".
                        for (int i = 0; i + 1 < nameValues.Length; i += 2)
                            cmd.Parameters.AddWithValue(nameValues[i], nameValues[i + 1] ?? "");
                        // The result is true only when at least one row was affected.
                        return cmd.ExecuteNonQuery() > 0;
                    }
                }
                using (var conn = new SqlConnection(sqlDataAccess.GetConnectionString()))
                using (var cmd = new SqlCommand(sql, conn))
                {
                    conn.Open();
                    for (int i = 0; i + 1 < nameValues.Length; i += 2)
                        cmd.Parameters.AddWithValue(nameValues[i], nameValues[i + 1] ?? "");
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                // Connection and SQL errors end here as false.
                Program.TRACKEX(ex, "ExecuteWithParameters");
                return false;
            }
        }
        #endregion
    }
}
