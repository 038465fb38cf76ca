/*
 * Writes timestamped lines to a text log file under an application folder. The constructor creates
 * any missing directories, opens the file for appending or creates it, and writes an opening
 * marker. WriteToFile then adds one line per call and flushes it at once, and Close or the
 * finalizer closes the writer.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ClassLibrary
{
    public class LogHelper
    {
        private StreamWriter m_StreamWriterLog;
        private string m_strApplicationPath;
        private string m_strFolderName;
        private string m_strFileName;
        /// <summary>
        /// Full path of the log file, fixed once in the constructor from the date at that moment,
        /// so later writes keep going to the same file even after the date changes.
        /// </summary>
        private string m_strFileSavePath;

        public string FileName { get { return m_strFileName; } }
        public string ApplicationPath { get { return m_strApplicationPath; } }
        public string strFolderName { get { return m_strFolderName; } }



        public LogHelper(string ApplicationPath, string FolderName, string FileName, bool DailyLog)
        {
            m_strApplicationPath = ApplicationPath;
            m_strFolderName = FolderName;
            m_strFileName = FileName;


            try
            {
                if (!Directory.Exists(m_strApplicationPath))
                {
                    Directory.CreateDirectory(m_strApplicationPath);
                }
                if (!Directory.Exists(m_strApplicationPath + "\\" + m_strFolderName))
                {
                    Directory.CreateDirectory(m_strApplicationPath + "\\" + m_strFolderName);
                }
                // Daily mode puts the file in a per-day subfolder, e.g. Folder\<yyyyMMdd>\run.txt;
                // otherwise the date is prefixed to the file name in the folder itself, e.g.
                // Folder\<yyyyMMdd>run.txt.
                if (DailyLog)
                {
                    if (!Directory.Exists(m_strApplicationPath + "\\" + m_strFolderName + "\\" + DateTime.Now.ToString("yyyyMMdd")))
                    {
                        Directory.CreateDirectory(m_strApplicationPath + "\\" + m_strFolderName + "\\" + DateTime.Now.ToString("yyyyMMdd"));
                    }
                    m_strFileSavePath = m_strApplicationPath + "\\" + m_strFolderName + "\\" + DateTime.Now.ToString("yyyyMMdd") + "\\" + m_strFileName;
                }
                else
                {
                    m_strFileSavePath = m_strApplicationPath + "\\" + m_strFolderName + "\\" + DateTime.Now.ToString("yyyyMMdd") + m_strFileName;
                }

                // An existing file is appended to rather than overwritten, so reopening the same
                // file keeps its earlier lines.
                if (File.Exists(m_strFileSavePath))
                {
                    m_StreamWriterLog = File.AppendText(m_strFileSavePath);
                }
                else
                {
                    m_StreamWriterLog = File.CreateText(m_strFileSavePath);
                }
                m_StreamWriterLog.WriteLine(DateTime.Now.ToString("yyyyMMdd HH:mm:ss.fff") + " -->:Open Log File");
                m_StreamWriterLog.Flush();
            }
            catch (Exception Ex)
            { throw Ex; }





        }
        ~LogHelper()
        {
            this.Close();
        }
        public void Close()
        {
            if (m_StreamWriterLog != null)
            {
                // Errors from closing are swallowed, so neither Close nor the finalizer that calls
                // it throws.
                try
                {
                    m_StreamWriterLog.Close();
                }
                catch { }

            }

        }
        public void WriteToFile(string Data)
        {
            // Failures, such as writing after Close, are reported to the console and not rethrown
            // to the caller.
            try
            {
                m_StreamWriterLog.WriteLine(DateTime.Now.ToString("yyyyMMdd HH:mm:ss.fff") + " -->:" + Data);
                m_StreamWriterLog.Flush();
            }
            catch (Exception x)
            {
                Console.WriteLine("LogHelper.cs - Exception: " + x.ToString());
            }



        }


    }
}
