/*
 * Gathers three standalone helpers. ExampleClass times its own lifetime with a Stopwatch and
 * reports it from a method and from its finalizer. FileIO wraps File and Directory calls behind
 * existence checks, so a missing source is skipped with no error; its methods have no access
 * modifier, so they are private to FileIO. ConsoleFileOutput is a TextWriter that sends each
 * string both to a saved console writer and to a file, swapping Console.Out back and forth around
 * every console write.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;

namespace ImagePro
{
    #region 02CreateExample.cs

    /// <summary>Example for class Constructor and Destructor</summary>
    public class ExampleClass
    {
        //Keep track of duration of instance.
        Stopwatch sw;

        //Constructor.
        public ExampleClass()
        {
            // The Stopwatch starts at construction, so Elapsed measures the instance's age from
            // here.
            sw = Stopwatch.StartNew();
            Console.WriteLine("Instantiated object");
        }

        //Provide access to some property.
        public void ShowDuration()
        {
            // Since ToString is not overridden, {0} prints the full type name,
            // ImagePro.ExampleClass.
            Console.WriteLine("This instance of {0} has been in existence for {1}", this, sw.Elapsed);
        }

        //Destructor.
        ~ExampleClass()
        {
            // Runs only when the garbage collector finalizes the object, at a time this code does
            // not control, so the duration reported runs until collection, not until last use.
            Console.WriteLine("Finalizing object");
            sw.Stop();
            Console.WriteLine("This instance of {0} has been in existence for {1}"
                              , this, sw.Elapsed);
        }
    }
    #endregion

    #region 03FileIO.cs

    public class FileIO
    {
        #region File .

        /// <summary>
        /// 檔案: Create
        /// </summary>
        static void CreateFile(string fileName)
        {
            // File.Create returns an open stream; closing it at once releases the handle. An
            // existing file is truncated to zero length.
            File.Create(fileName).Close();
        }

        /// <summary>
        /// 檔案: Read
        /// </summary>
        static string ReadFile(string fileName)
        {
            return File.ReadAllText(fileName);
        }

        /// <summary>
        /// 檔案: Delete
        /// </summary>
        static void DeleteFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }

        /// <summary>
        /// 檔案: Copy
        /// </summary>
        static void CopyFile(string sourceFileName, string destFileName)
        {
            if (File.Exists(sourceFileName))
            {
                // Without an overwrite flag, File.Copy throws if destFileName already exists.
                File.Copy(sourceFileName, destFileName);
            }
        }

        /// <summary>
        /// 檔案: Move
        /// </summary>
        static void MoveFile(string sourceFileName, string destFileName)
        {
            if (File.Exists(sourceFileName))
            {
                File.Move(sourceFileName, destFileName);
            }
        }
        #endregion

        #region Directory .

        /// <summary>
        /// 資料夾: Create
        /// </summary>
        static void CreateDirectory(String path)
        {
            if (GlobalVar.DirectoryFileExists(path) == false)
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// 資料夾: Delete
        /// </summary>
        /// <param name="recursive"> 如果是非 指定子目錄之目錄 會丟出例外 必須手動刪除子目錄</param>
        static void DeleteDirectory(string path, bool recursive)
        {
            try
            {
                if (GlobalVar.DirectoryFileExists(path))
                {
                    // Only a recursive delete removes anything; with recursive false the folder
                    // stays and just a console message is written.
                    if (recursive)//通常為此模式
                    {
                        Directory.Delete(path, true);
                    }
                    else
                    {
                        System.Console.WriteLine("Please delete the files or sub directory first!");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is passed to the program's exception tracker instead of reaching the
                // caller.
                Program.TRACKEX(ex);
            }
        }

        /// <summary>
        /// 資料夾: Move
        /// </summary>
        static void MoveDirectory(string sourceDirName, string destDirName)
        {
            if (GlobalVar.DirectoryFileExists(sourceDirName))
            {
                Directory.Move(sourceDirName, destDirName);
            }
        }

        /// <summary>
        /// 資料夾: 取得目錄下的子目錄(1層)
        /// </summary>
        static System.Collections.ArrayList GetDirectories(string path)
        {
            //  Declare result
            System.Collections.ArrayList result = new System.Collections.ArrayList();

            //  Save the files into array
            if (GlobalVar.DirectoryFileExists(path))
            {
                // Only the first level is listed, as full paths; the list stays empty when the
                // existence check fails.
                result.AddRange(Directory.GetDirectories(path));
            }

            return result;
        }

        #endregion

        #region Folder with file(Root)
        /// <summary>
        /// 資料夾下有檔案: 取得目錄下指定的檔案
        /// </summary>
        static System.Collections.ArrayList GetFiles(string path)
        {
            //  Declare result
            System.Collections.ArrayList result = new System.Collections.ArrayList();


            //  Save the files into array
            if (GlobalVar.DirectoryFileExists(path))
            {
                // Only files directly inside path; subfolder contents are not included.
                result.AddRange(Directory.GetFiles(path));
            }

            return result;
        }
        #endregion
    }

    #endregion

    #region 04ConsoleFileWriter.cs
    //分別在視窗和檔案Command 

    /// <summary>
    /// ConsoleFileOutput
    /// </summary>
    public class ConsoleFileOutput : TextWriter
    {
        //   Declare
        StreamWriter writer;
        TextWriter console;

        //   Overite Property
        public override Encoding Encoding
        {
            get { return encoding; }
        }

        Encoding encoding = Encoding.UTF8;

        //   Constructor
        public ConsoleFileOutput(string filePath, TextWriter console, Encoding encoding = null)
        {
            // A null encoding keeps the UTF-8 default from the field initializer, which runs
            // before this body.
            if (encoding != null)
            {
                this.encoding = encoding;
            }

            this.console = console;

            // Passing false for append overwrites any existing file at filePath; AutoFlush pushes
            // each write to disk as it happens.
            writer = new StreamWriter(filePath, false, this.encoding);

            writer.AutoFlush = true;
        }

        //   Write single character
        public override void Write(char value)
        {
            // Each character goes through Write(string), so it reaches both the console and the
            // file.
            Write(value.ToString());
        }

        //   Write file
        public override void Write(string value)
        {
            //   Restore to default and write console
            Console.SetOut(console);

            // Console.Out was set back to the saved writer just above, because if it still pointed
            // at this object this call would re-enter Write without end. Afterwards this object is
            // installed as Console.Out again, so even a first direct call leaves later Console
            // output routed through here.
            Console.Write(value);

            //   Reconfig to class for writing file
            Console.SetOut(this);

            writer.Write(value);

            writer.Flush();
        }
        //   Write line file 
        public override void WriteLine(string value)
        {
            // Any exception here is caught and dropped, so WriteLine never throws to its caller,
            // unlike Write.
            try
            {
                //   Restore to default and write console
                Console.SetOut(console);

                Console.WriteLine(value);

                writer.WriteLine(value);


                //   Reconfig to class for writing file
                Console.SetOut(this);

                writer.Flush();
            }
            catch { }
        }

        //   Flush
        public override void Flush()
        {
            writer.Flush();
        }

        //   Close
        public override void Close()
        {
            // Closes only the file writer; the saved console writer stays open.
            writer.Close();
        }
    }
    #endregion
}
