/*
 * Main first sends console output to a timestamped log file, so the startup banner, the TRACK
 * helpers and every later Console.WriteLine land in that log. It then sets up WinForms, keeps a
 * copy of the arguments in GlobalVar, and exits when IsProcessOpen finds another running instance.
 * Any argument switches to a login-free mode as "admin" before ConfigForm runs. IsProcessOpen
 * finds instances by process name, or under Mono by the executable path appearing in a process's
 * memory map.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Path = System.IO.Path;


namespace ImagePro
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Must run before any other output so nothing is printed to the console before the log
            // file is attached.
            Start_LOG();

            Console.WriteLine("Program ---- START -----Version:" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + " " + Properties.Resources.BuildDate);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // A separate array, so writes through GlobalVar.args do not change Main's own args.
            GlobalVar.args = (string[])args.Clone();

            // The current process counts itself, so this is true only when a second instance
            // exists; Exit then ends with the current ExitCode, 0 unless set elsewhere.
            if (IsProcessOpen())
            {
                Console.WriteLine("*************** ImagePro is runing now **************");
                System.Environment.Exit(System.Environment.ExitCode);
            }

            // Any argument at all, whatever its value, skips the login form and fixes the user as
            // "admin".
            if (args.Length >= 1)
            {
                SystemSettings.SystemParameters.EnableLoginForm = "N";
                GlobalVar.CurrentEmployee = "admin";
                for (int i = 0; i < args.Length; i++)
                {
                    Console.WriteLine("ImagePro arg[" + i.ToString() + "] = " + args[i]);
                }

                if (IsProcessOpen())
                {
                    Console.WriteLine("*************** ImagePro is runing now **************");
                }
            }

            // Main returns only after ConfigForm closes and the message loop ends.
            Application.Run(new ConfigForm());
        }

        /// <summary>
        /// The compiler fills in the caller's member, source path and line; only the file name is
        /// kept, giving lines such as A[time][Load][Form1.cs:42].
        /// </summary>
        public static void TRACKA([CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            string filename = Path.GetFileName(filePath);
            // en-US fixes the "/" and ":" separators whatever the machine's culture is.
            Console.WriteLine("A[" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", new System.Globalization.CultureInfo("en-US")) + "][" + memberName + "][" + filename + ":" + lineNumber + "]");
        }

        /// <summary>
        /// The extra text follows the closing bracket directly, with no separator.
        /// </summary>
        public static void TRACKS(string addstring, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            string filename = Path.GetFileName(filePath);
            Console.WriteLine("S[" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", new System.Globalization.CultureInfo("en-US")) + "][" + memberName + "][" + filename + ":" + lineNumber + "]" + addstring);
        }

        /// <summary>
        /// Concatenating ex uses its ToString, so the log gets the type, message and stack trace.
        /// </summary>
        public static void TRACKEX(Exception ex, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            string filename = Path.GetFileName(filePath);
            Console.WriteLine("[EXP][" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", new System.Globalization.CultureInfo("en-US")) + "][" +
                memberName + "][" + filename + ":" + lineNumber + "]Exception: " + ex);
        }

        /// <summary>
        /// Same as the other TRACKEX, with caller context text in its own bracket before the
        /// exception.
        /// </summary>
        public static void TRACKEX(string addstring, Exception ex, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            string filename = Path.GetFileName(filePath);
            Console.WriteLine("[EXP][" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", new System.Globalization.CultureInfo("en-US")) + "][" +
                memberName + "][" + filename + ":" + lineNumber + "][" + addstring + "]Exception: " + ex);
        }

        /// <summary>
        /// Returns true only when more than one process matches, since this process is always among
        /// them.
        /// </summary>
        public static bool IsProcessOpen()
        {
            // The full path is needed for the /proc maps search; the name without extension is
            // compared with ProcessName.
            string fname = System.Reflection.Assembly.GetExecutingAssembly().Location;
            FileInfo fi = new FileInfo(fname);
            string fnWithoutExt = System.IO.Path.GetFileNameWithoutExtension(fname);
            int isOpenCount = 0;

            Process[] processlist = Process.GetProcesses();
			foreach (Process process in processlist)
			{
				// A failed name read, or a missing or unreadable /proc maps file, skips just that
				// process without counting it.
				try
				{
					Console.WriteLine("Program.cs - process = " + process.ProcessName);
					// Mono 下其他的 ImagePro 列為 mono-sgen: 載入本 exe 的也算
					if (process.ProcessName == fnWithoutExt || (process.ProcessName.StartsWith("mono") && File.ReadAllText("/proc/" + process.Id + "/maps").Contains(fname)))
					{
						isOpenCount++;
					}
				}
				catch (Exception)
				{
					// 已結束的 process 讀不到名稱, 略過
				}
			}
            Console.WriteLine("Program.cs - process: " + fnWithoutExt + ", count = " + isOpenCount);
            if (isOpenCount > 1)
            {
                return true;
            }
            return false;
        }

        static void Start_LOG()
        {
            // One file per launch, named consoleout plus a yyyyMMdd_HHmmss stamp under the LOG
            // folder next to the executable.
            string logfilename = Application.StartupPath + @"\LOG\consoleout" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt";
            try
            {
                if (!GlobalVar.DirectoryFileExists(Application.StartupPath + @"\LOG"))
                {
                    Directory.CreateDirectory(Application.StartupPath + @"\LOG");
                }
                // The previous Console.Out is handed to ConsoleFileOutput along with the file path
                // and UTF-8 encoding.
                Console.SetOut(new ConsoleFileOutput(logfilename, Console.Out, Encoding.UTF8));
            }
            catch (IOException ioex)
            {
                // On failure a message is shown and startup continues with Console.Out unchanged,
                // so nothing is written to a file.
                FlexibleMessageBox.Show("Start_LOG - IOException: " + ioex + ", logfile=" + logfilename);
                return;
            }
            catch (Exception ex)
            {
                FlexibleMessageBox.Show("Start_LOG - Exception: " + ex + ", logfile=" + logfilename);
                return;
            }
        }
    }
}
