/*
 * Runs data migrations on the clinic database and the photo folders. Dates stored with a year
 * offset of 1911 are turned into four-digit-year dates, six-character chart codes get a zero
 * inserted, and month folders written as a number plus "月份" become two-digit numbers. The month
 * rewrite is applied to CPATH in PIC_INDEX and PIC_DATA and to the folders on disk, using the same
 * mapping in each place. Each database method reads every row of one table through
 * GlobalVar.sqlDataAccess.Query, builds the new values in memory and sends one parameterized
 * UPDATE per changed row. A separate routine adds and alters columns. Each bool method returns
 * false when its query yields nothing or an exception reaches its outer catch, where it is logged
 * through Program.TRACKEX. Converted values no longer pass most of the source-format tests, so a
 * second run mostly leaves rows alone.
 */
using ExifLib;
using Microsoft.SqlServer.Management.Smo;
using Newtonsoft.Json;
using R4SmartClass;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace ImagePro
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Converts CDATE and CHART_CODE for every PIC_INDEX row and writes both back, matching
        /// rows on CFILENAME. CDATE keeps its slashes, and its month and day are not padded. The
        /// method returns true only after every row has been visited without an exception.
        /// </summary>
        private bool Update_PIC_INDEX()
        {
            Program.TRACKA();
            try
            {
                bool isUpdate = false;

                DataTable dtSource = new DataTable();
                string sqlStr = "SELECT CDATE, CHART_CODE, CFILENAME FROM PIC_INDEX WHERE 1 = 1";
                // A null table and an empty table are handled the same way in the else branch
                // below: the method logs an error and returns false.
                dtSource = GlobalVar.sqlDataAccess.Query(sqlStr);
                if (dtSource != null && dtSource.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtSource.Rows)
                    {
                        // Reset for each row, so that a change found on one row cannot cause a
                        // write on the next.
                        isUpdate = false;
                        Console.WriteLine("1. Update_PIC_INDEX, CDATE = " + dr["CDATE"].ToString() + ",  CHART_CODE = " + dr["CHART_CODE"].ToString() + ", CFILENAME = " + dr["CFILENAME"].ToString());

                        string newCDATE = dr["CDATE"].ToString();
                        string newCHART_CODE = dr["CHART_CODE"].ToString();

                        // A Western date such as "2021/05/03" is 10 characters, while a Taiwanese
                        // date such as "110/05/03" is at most 9. A Western date with a one-digit
                        // month or day can also be 9 or fewer, so the year-length test below is
                        // what keeps already converted rows from gaining 1911 again when the
                        // migration is rerun.
                        if (newCDATE.Length <= 9)
                        {
                            // A CDATE with no slash, including an empty string from a NULL column,
                            // is never changed here.
                            if (newCDATE.Contains("/"))
                            {
                                // This is set before the year test. A slash date whose first part
                                // is longer than three characters or is not numeric is still
                                // written back, unchanged, together with the chart code.
                                isUpdate = true;

                                string[] newCDATEs = newCDATE.Split('/');
                                // Worked case: "99/1/2" splits into "99", "1" and "2", giving
                                // "2010/1/2". A value with only one slash has no third part, so
                                // the index at [2] throws. The outer catch then returns false, and
                                // the rows already updated stay changed.
                                if (newCDATEs[0].Length <= 3 && int.TryParse(newCDATEs[0], out int _t))
                                {
                                    newCDATE = (int.Parse(newCDATEs[0]) + 1911).ToString() + "/" + newCDATEs[1] + "/" + newCDATEs[2];
                                }
                            }
                        }



                        // The first four characters are kept, then "0" is inserted, then the last
                        // two are kept, so "123456" becomes "1234056". The result has seven
                        // characters and fails this test on a later run, so the padding is applied
                        // only once.
                        if (newCHART_CODE.Length == 6)
                        {
                            isUpdate = true;

                            newCHART_CODE = newCHART_CODE.Substring(0, 4) + "0" + newCHART_CODE.Substring(4, 2);

                        }
                        else
                        {
                            // This branch covers any other length, including already padded
                            // seven-character codes. The row can still be written if its date
                            // changed, and its chart code then goes back unchanged.
                            Console.WriteLine("[ERROR]Update_PIC_INDEX, CHART_CODE = " + dr["CHART_CODE"].ToString());
                        }



                        if (isUpdate)
                        {
                            Console.WriteLine("3. Update_PIC_DATA, CDATE = " + newCDATE + ", CHART_CODE = " + dr["CHART_CODE"].ToString() + ", new CHART_CODE = " + newCHART_CODE);

                            // The CDATE and CHART_CODE values sent are always the ones computed
                            // above. They equal the stored values when nothing applied to that
                            // field.
                            sqlStr = "UPDATE PIC_INDEX SET CDATE=@CDATE, CHART_CODE=@CHART_CODE WHERE CFILENAME=@CFILENAME";

                            // The command runs on the connection held by GlobalVar.sqlDataAccess;
                            // it is neither opened nor closed here. There is no transaction, so
                            // rows updated before a failure keep their new values.
                            System.Data.SqlClient.SqlConnection sqlConn = GlobalVar.sqlDataAccess._Connection;
                            System.Data.SqlClient.SqlCommand oToUSERS = new System.Data.SqlClient.SqlCommand(sqlStr, sqlConn);
                            oToUSERS.Parameters.Clear();
                            oToUSERS.Parameters.AddWithValue("@CDATE", newCDATE);
                            oToUSERS.Parameters.AddWithValue("@CHART_CODE", newCHART_CODE);

                            // The key is the file name read from this row, so every PIC_INDEX row
                            // with the same CFILENAME receives this row's computed values.
                            oToUSERS.Parameters.AddWithValue("@CFILENAME", dr["CFILENAME"].ToString());
                            oToUSERS.ExecuteNonQuery();
                        }
                        else
                        {
                            Console.WriteLine("[SKIP]Update_PIC_INDEX, CDATE = " + dr["CDATE"].ToString() + ", CHART_CODE = " + dr["CHART_CODE"].ToString());
                        }
                    }
                }
                else
                {
                    Console.WriteLine("[ERROR]Update_PIC_DATA, CANNOT read the data");
                    return false;
                }
            }
            catch (Exception objEx)
            {
                // The exception is logged and the remaining rows are not processed. Rows already
                // updated are not rolled back.
                Program.TRACKEX(objEx);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Rewrites the month folder inside each PIC_INDEX CPATH, for example "…\3月份\…" to
        /// "…\03\…", and matches rows on CFILENAME. CHART_CODE is read and written back as it was.
        /// Returns false when PIC_INDEX yields no rows.
        /// </summary>
        private bool Update_PIC_INDEX_CPATH()
        {
            Program.TRACKA();
            try
            {
                bool isUpdate = false;

                DataTable dtSource = new DataTable();
                string sqlStr = "SELECT CPATH, CHART_CODE, CFILENAME FROM PIC_INDEX WHERE 1 = 1";
                dtSource = GlobalVar.sqlDataAccess.Query(sqlStr);
                if (dtSource != null && dtSource.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtSource.Rows)
                    {
                        isUpdate = false;
                        Console.WriteLine("1. Update_PIC_INDEX_CPATH, CPATH = " + dr["CPATH"].ToString() + ", CPATH = " + dr["CPATH"].ToString() + ", CFILENAME = " + dr["CFILENAME"].ToString());
                        string cPath = dr["CPATH"].ToString();
                        string newCHART_CODE = dr["CHART_CODE"].ToString();
                        // Stays empty unless one of the month patterns below matches. It is the
                        // value written to CPATH whenever isUpdate is set.
                        string newCPath = "";



                        // Only paths containing "月份" are considered; every other row goes to the
                        // skip branch.
                        if (cPath.Contains("月份"))
                        {
                            isUpdate = true;

                            // Two-digit forms are tested before one-digit forms because "1月份" is a
                            // substring of both "11月份" and "01月份". Testing "1月份" first would turn
                            // "11月份" into "101" and "01月份" into "001". Only the first matching
                            // pattern is used, and Replace changes every occurrence of that
                            // pattern in the path.
                            if (cPath.Contains("10月份"))
                            {
                                newCPath = cPath.Replace("10月份", "10");
                            }
                            else if (cPath.Contains("11月份"))
                            {
                                newCPath = cPath.Replace("11月份", "11");
                            }
                            else if (cPath.Contains("12月份"))
                            {
                                newCPath = cPath.Replace("12月份", "12");
                            }
                            else if (cPath.Contains("01月份"))
                            {
                                newCPath = cPath.Replace("01月份", "01");
                            }
                            else if (cPath.Contains("02月份"))
                            {
                                newCPath = cPath.Replace("02月份", "02");
                            }
                            else if (cPath.Contains("03月份"))
                            {
                                newCPath = cPath.Replace("03月份", "03");
                            }
                            else if (cPath.Contains("04月份"))
                            {
                                newCPath = cPath.Replace("04月份", "04");
                            }
                            else if (cPath.Contains("05月份"))
                            {
                                newCPath = cPath.Replace("05月份", "05");
                            }
                            else if (cPath.Contains("06月份"))
                            {
                                newCPath = cPath.Replace("06月份", "06");
                            }
                            else if (cPath.Contains("07月份"))
                            {
                                newCPath = cPath.Replace("07月份", "07");
                            }
                            else if (cPath.Contains("08月份"))
                            {
                                newCPath = cPath.Replace("08月份", "08");
                            }
                            else if (cPath.Contains("09月份"))
                            {
                                newCPath = cPath.Replace("09月份", "09");
                            }
                            else if (cPath.Contains("1月份"))
                            {
                                // One-digit months are padded to two digits here, so "1月份" becomes
                                // "01". This lines up with the folder names produced by
                                // Rename_PhotoDirectory.
                                newCPath = cPath.Replace("1月份", "01");
                            }
                            else if (cPath.Contains("2月份"))
                            {
                                newCPath = cPath.Replace("2月份", "02");
                            }
                            else if (cPath.Contains("3月份"))
                            {
                                newCPath = cPath.Replace("3月份", "03");
                            }
                            else if (cPath.Contains("4月份"))
                            {
                                newCPath = cPath.Replace("4月份", "04");
                            }
                            else if (cPath.Contains("5月份"))
                            {
                                newCPath = cPath.Replace("5月份", "05");
                            }
                            else if (cPath.Contains("6月份"))
                            {
                                newCPath = cPath.Replace("6月份", "06");
                            }
                            else if (cPath.Contains("7月份"))
                            {
                                newCPath = cPath.Replace("7月份", "07");
                            }
                            else if (cPath.Contains("8月份"))
                            {
                                newCPath = cPath.Replace("8月份", "08");
                            }
                            else if (cPath.Contains("9月份"))
                            {
                                newCPath = cPath.Replace("9月份", "09");
                            }
                        }


                        // Rows whose path has no "月份" are skipped with a log line and get no
                        // UPDATE.
                        if (isUpdate)
                        {
                            Console.WriteLine("3. Update_PIC_INDEX_CPATH, CPATH = " + cPath + ", newCPath = " + newCPath + ", CHART_CODE = " + dr["CHART_CODE"].ToString() + ", new CHART_CODE = " + newCHART_CODE);

                            // Only CPATH changes in practice; CHART_CODE is sent back with the
                            // value read from the same row.
                            sqlStr = "UPDATE PIC_INDEX SET CPATH=@CPATH, CHART_CODE=@CHART_CODE WHERE CFILENAME=@CFILENAME";
                            System.Data.SqlClient.SqlConnection sqlConn = GlobalVar.sqlDataAccess._Connection;
                            System.Data.SqlClient.SqlCommand oToUSERS = new System.Data.SqlClient.SqlCommand(sqlStr, sqlConn);
                            oToUSERS.Parameters.Clear();
                            oToUSERS.Parameters.AddWithValue("@CPATH", newCPath);
                            oToUSERS.Parameters.AddWithValue("@CHART_CODE", newCHART_CODE);
                            // The match is on CFILENAME, so duplicate file names all receive this
                            // row's new path.
                            oToUSERS.Parameters.AddWithValue("@CFILENAME", dr["CFILENAME"].ToString());
                            oToUSERS.ExecuteNonQuery();
                        }
                        else
                        {
                            Console.WriteLine("[SKIP]Update_PIC_INDEX, CPATH = " + dr["CPATH"].ToString() + ", SKIP it");
                        }
                    }
                }
                else
                {
                    // An empty or unreadable PIC_INDEX counts as failure for this method.
                    Console.WriteLine("[ERROR]Update_PIC_INDEX, NO DATA, SKIP it");
                    return false;
                }
            }
            catch (Exception objEx)
            {
                Program.TRACKEX(objEx);

                return false;
            }

            return true;
        }


        /// <summary>
        /// Applies the same month-folder rewrite as Update_PIC_INDEX_CPATH to PIC_DATA, matching
        /// rows on CFILE instead of CFILENAME. CHART_CODE is again written back as read. The same
        /// pattern order is needed here, with two-digit forms tested first.
        /// </summary>
        private bool Update_PIC_DATA_CPATH()
        {
            Program.TRACKA();
            try
            {
                bool isUpdate = false;

                DataTable dtSource = new DataTable();
                string sqlStr = "SELECT CPATH, CHART_CODE, CFILE FROM PIC_DATA WHERE 1 = 1";
                dtSource = GlobalVar.sqlDataAccess.Query(sqlStr);
                if (dtSource != null && dtSource.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtSource.Rows)
                    {
                        isUpdate = false;
                        Console.WriteLine("1. Update_PIC_DATA_CPATH, CPATH = " + dr["CPATH"].ToString() + ", CFILE = " + dr["CFILE"].ToString());
                        string cPath = dr["CPATH"].ToString();
                        string newCPath = "";
                        string newCHART_CODE = dr["CHART_CODE"].ToString();


                        // Paths without "月份" end up in the else branch below and are logged there
                        // with an error tag, but they are not changed.
                        if (cPath.Contains("月份"))
                        {
                            isUpdate = true;

                            if (cPath.Contains("10月份"))
                            {
                                newCPath = cPath.Replace("10月份", "10");
                            }
                            else if (cPath.Contains("11月份"))
                            {
                                newCPath = cPath.Replace("11月份", "11");
                            }
                            else if (cPath.Contains("12月份"))
                            {
                                newCPath = cPath.Replace("12月份", "12");
                            }
                            else if (cPath.Contains("01月份"))
                            {
                                newCPath = cPath.Replace("01月份", "01");
                            }
                            else if (cPath.Contains("02月份"))
                            {
                                newCPath = cPath.Replace("02月份", "02");
                            }
                            else if (cPath.Contains("03月份"))
                            {
                                newCPath = cPath.Replace("03月份", "03");
                            }
                            else if (cPath.Contains("04月份"))
                            {
                                newCPath = cPath.Replace("04月份", "04");
                            }
                            else if (cPath.Contains("05月份"))
                            {
                                newCPath = cPath.Replace("05月份", "05");
                            }
                            else if (cPath.Contains("06月份"))
                            {
                                newCPath = cPath.Replace("06月份", "06");
                            }
                            else if (cPath.Contains("07月份"))
                            {
                                newCPath = cPath.Replace("07月份", "07");
                            }
                            else if (cPath.Contains("08月份"))
                            {
                                newCPath = cPath.Replace("08月份", "08");
                            }
                            else if (cPath.Contains("09月份"))
                            {
                                newCPath = cPath.Replace("09月份", "09");
                            }
                            else if (cPath.Contains("1月份"))
                            {
                                newCPath = cPath.Replace("1月份", "01");
                            }
                            else if (cPath.Contains("2月份"))
                            {
                                newCPath = cPath.Replace("2月份", "02");
                            }
                            else if (cPath.Contains("3月份"))
                            {
                                newCPath = cPath.Replace("3月份", "03");
                            }
                            else if (cPath.Contains("4月份"))
                            {
                                newCPath = cPath.Replace("4月份", "04");
                            }
                            else if (cPath.Contains("5月份"))
                            {
                                newCPath = cPath.Replace("5月份", "05");
                            }
                            else if (cPath.Contains("6月份"))
                            {
                                newCPath = cPath.Replace("6月份", "06");
                            }
                            else if (cPath.Contains("7月份"))
                            {
                                newCPath = cPath.Replace("7月份", "07");
                            }
                            else if (cPath.Contains("8月份"))
                            {
                                newCPath = cPath.Replace("8月份", "08");
                            }
                            else if (cPath.Contains("9月份"))
                            {
                                newCPath = cPath.Replace("9月份", "09");
                            }
                        }

                        if (isUpdate)
                        {
                            Console.WriteLine("3. Update_PIC_DATA_CPATH, CPATH = " + cPath + ", newCPath = " + newCPath + ", CHART_CODE = " + dr["CHART_CODE"].ToString() + ", new CHART_CODE = " + newCHART_CODE);

                            // The match is on the CFILE value read from this row.
                            sqlStr = "UPDATE PIC_DATA SET CPATH=@CPATH, CHART_CODE=@CHART_CODE WHERE CFILE=@CFILE";
                            System.Data.SqlClient.SqlConnection sqlConn = GlobalVar.sqlDataAccess._Connection;
                            System.Data.SqlClient.SqlCommand oToUSERS = new System.Data.SqlClient.SqlCommand(sqlStr, sqlConn);
                            oToUSERS.Parameters.Clear();
                            oToUSERS.Parameters.AddWithValue("@CPATH", newCPath);
                            oToUSERS.Parameters.AddWithValue("@CHART_CODE", newCHART_CODE);
                            oToUSERS.Parameters.AddWithValue("@CFILE", dr["CFILE"].ToString());
                            oToUSERS.ExecuteNonQuery();
                        }
                        else
                        {
                            Console.WriteLine("[ERROR]Update_newCPATH, CPATH = " + dr["CPATH"].ToString() + ", SKIP it");
                        }
                    }
                }
                else
                {
                    // Unlike the PIC_INDEX methods, an empty or null result returns true, so a
                    // PIC_DATA table with no rows counts as success.
                    Console.WriteLine("[SKIP]Update_PIC_DATA, NO DATA, SKIP it");
                    return true;
                }
            }
            catch (Exception objEx)
            {
                // An exception stops the loop and returns false; earlier rows keep their new
                // paths.
                Program.TRACKEX(objEx);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Renames the direct subfolders of PhotoSavePath, and then those of PhotoSaveCopyPath,
        /// whose names contain "月份". The month mapping is the same one used for CPATH, so folder
        /// names on disk match the rewritten paths in the database. Returns true once both loops
        /// finish, and false if the save-path check fails or an exception reaches the outer catch.
        /// </summary>
        private bool Rename_PhotoDirectory()
        {
            try
            {
                #region 原相片路徑

                // Shared by both loops and all iterations; each matching folder assigns it before
                // calling Move.
                string renamewPath = "";
                // Only PhotoSavePath is checked through GlobalVar.DirectoryFileExists before
                // enumeration; PhotoSaveCopyPath is enumerated without a check.
                if (GlobalVar.DirectoryFileExists(SystemSettings.PhotoManagements.PhotoSavePath))
                {
                    // Directory.GetDirectories returns full paths of the immediate children only,
                    // so nested folders are not visited.
                    foreach (var f in Directory.GetDirectories(SystemSettings.PhotoManagements.PhotoSavePath))
                    {
                        // Both the test and the replacement work on the full path returned by
                        // GetDirectories, not just the last folder name.
                        if (f.Contains("月份"))
                        {
                            Console.WriteLine("Rename_PhotoDirectory, dir = " + f);

                            // Each folder has its own try block. A failed Move, such as one where
                            // the target name already exists and Directory.Move throws
                            // IOException, is logged, and the loop goes on to the next folder.
                            try
                            {
                                // The same two-digit-first order as in the CPATH methods, so
                                // "11月份" and "01月份" are not caught by the one-digit "1月份" test.
                                if (f.Contains("10月份"))
                                {
                                    renamewPath = f.Replace("10月份", "10");
                                }
                                else if (f.Contains("11月份"))
                                {
                                    renamewPath = f.Replace("11月份", "11");
                                }
                                else if (f.Contains("12月份"))
                                {
                                    renamewPath = f.Replace("12月份", "12");
                                }
                                else if (f.Contains("01月份"))
                                {
                                    renamewPath = f.Replace("01月份", "01");
                                }
                                else if (f.Contains("02月份"))
                                {
                                    renamewPath = f.Replace("02月份", "02");
                                }
                                else if (f.Contains("03月份"))
                                {
                                    renamewPath = f.Replace("03月份", "03");
                                }
                                else if (f.Contains("04月份"))
                                {
                                    renamewPath = f.Replace("04月份", "04");
                                }
                                else if (f.Contains("05月份"))
                                {
                                    renamewPath = f.Replace("05月份", "05");
                                }
                                else if (f.Contains("06月份"))
                                {
                                    renamewPath = f.Replace("06月份", "06");
                                }
                                else if (f.Contains("07月份"))
                                {
                                    renamewPath = f.Replace("07月份", "07");
                                }
                                else if (f.Contains("08月份"))
                                {
                                    renamewPath = f.Replace("08月份", "08");
                                }
                                else if (f.Contains("09月份"))
                                {
                                    renamewPath = f.Replace("09月份", "09");
                                }
                                else if (f.Contains("1月份"))
                                {
                                    renamewPath = f.Replace("1月份", "01");
                                }
                                else if (f.Contains("2月份"))
                                {
                                    renamewPath = f.Replace("2月份", "02");
                                }
                                else if (f.Contains("3月份"))
                                {
                                    renamewPath = f.Replace("3月份", "03");
                                }
                                else if (f.Contains("4月份"))
                                {
                                    renamewPath = f.Replace("4月份", "04");
                                }
                                else if (f.Contains("5月份"))
                                {
                                    renamewPath = f.Replace("5月份", "05");
                                }
                                else if (f.Contains("6月份"))
                                {
                                    renamewPath = f.Replace("6月份", "06");
                                }
                                else if (f.Contains("7月份"))
                                {
                                    renamewPath = f.Replace("7月份", "07");
                                }
                                else if (f.Contains("8月份"))
                                {
                                    renamewPath = f.Replace("8月份", "08");
                                }
                                else if (f.Contains("9月份"))
                                {
                                    renamewPath = f.Replace("9月份", "09");
                                }

                                // When the pattern sits only in the last segment, this is a rename
                                // within the same parent. For example, "<PhotoSavePath>\3月份"
                                // becomes "<PhotoSavePath>\03".
                                Directory.Move(f, renamewPath);


                            }
                            catch (Exception ex)
                            {
                                Program.TRACKEX(ex);
                            }
                        }
                    }

                    // If PhotoSaveCopyPath does not exist, GetDirectories throws
                    // DirectoryNotFoundException. The outer catch then returns false, while the
                    // renames from the first loop stay in place.
                    foreach (var f in Directory.GetDirectories(SystemSettings.PhotoManagements.PhotoSaveCopyPath))
                    {
                        if (f.Contains("月份"))
                        {
                            Console.WriteLine("Rename_PhotoDirectory, dir = " + f);

                            try
                            {
                                if (f.Contains("10月份"))
                                {
                                    renamewPath = f.Replace("10月份", "10");
                                }
                                else if (f.Contains("11月份"))
                                {
                                    renamewPath = f.Replace("11月份", "11");
                                }
                                else if (f.Contains("12月份"))
                                {
                                    renamewPath = f.Replace("12月份", "12");
                                }
                                else if (f.Contains("01月份"))
                                {
                                    renamewPath = f.Replace("01月份", "01");
                                }
                                else if (f.Contains("02月份"))
                                {
                                    renamewPath = f.Replace("02月份", "02");
                                }
                                else if (f.Contains("03月份"))
                                {
                                    renamewPath = f.Replace("03月份", "03");
                                }
                                else if (f.Contains("04月份"))
                                {
                                    renamewPath = f.Replace("04月份", "04");
                                }
                                else if (f.Contains("05月份"))
                                {
                                    renamewPath = f.Replace("05月份", "05");
                                }
                                else if (f.Contains("06月份"))
                                {
                                    renamewPath = f.Replace("06月份", "06");
                                }
                                else if (f.Contains("07月份"))
                                {
                                    renamewPath = f.Replace("07月份", "07");
                                }
                                else if (f.Contains("08月份"))
                                {
                                    renamewPath = f.Replace("08月份", "08");
                                }
                                else if (f.Contains("09月份"))
                                {
                                    renamewPath = f.Replace("09月份", "09");
                                }
                                else if (f.Contains("1月份"))
                                {
                                    renamewPath = f.Replace("1月份", "01");
                                }
                                else if (f.Contains("2月份"))
                                {
                                    renamewPath = f.Replace("2月份", "02");
                                }
                                else if (f.Contains("3月份"))
                                {
                                    renamewPath = f.Replace("3月份", "03");
                                }
                                else if (f.Contains("4月份"))
                                {
                                    renamewPath = f.Replace("4月份", "04");
                                }
                                else if (f.Contains("5月份"))
                                {
                                    renamewPath = f.Replace("5月份", "05");
                                }
                                else if (f.Contains("6月份"))
                                {
                                    renamewPath = f.Replace("6月份", "06");
                                }
                                else if (f.Contains("7月份"))
                                {
                                    renamewPath = f.Replace("7月份", "07");
                                }
                                else if (f.Contains("8月份"))
                                {
                                    renamewPath = f.Replace("8月份", "08");
                                }
                                else if (f.Contains("9月份"))
                                {
                                    renamewPath = f.Replace("9月份", "09");
                                }

                                // Same rename step for the copy folder; failures are logged per
                                // folder, as in the first loop.
                                Directory.Move(f, renamewPath);
                            }
                            catch (Exception ex)
                            {
                                Program.TRACKEX(ex);
                            }
                        }
                    }
                    // Reached only after both loops complete, whether or not each individual
                    // rename succeeded.
                    return true;
                }
                #endregion
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }

            return false;
        }

        /// <summary>
        /// Turns BIRTHDAY, BEGDATE and ENDDATE of each EMPLOYEE into compact eight-digit
        /// year-month-day strings and writes all three back, matching rows on USERID. Unlike
        /// PIC_INDEX, the slashes are removed and the parts are padded.
        /// </summary>
        private bool Update_EMPLOYEE()
        {
            Program.TRACKA();
            try
            {
                DataTable dtSource = new DataTable();
                string sqlStr = "SELECT BIRTHDAY, BEGDATE, ENDDATE, USERID FROM EMPLOYEE WHERE 1 = 1";
                dtSource = GlobalVar.sqlDataAccess.Query(sqlStr);
                // One flag covers all three date fields of a row. Any single conversion causes all
                // three columns to be written, and the unconverted ones go back as they were read.
                bool dtUpdate = false;
                if (dtSource != null && dtSource.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtSource.Rows)
                    {
                        Console.WriteLine("1. Update_EMPLOYEE, BIRTHDAY = " + dr["BIRTHDAY"].ToString() + ", BEGDATE = " + dr["BEGDATE"].ToString() + ", ENDDATE = " + dr["ENDDATE"].ToString() + ", USERID = " + dr["USERID"].ToString());
                        dtUpdate = false;
                        string newBIRTHDAY = dr["BIRTHDAY"].ToString();
                        string newBEGDATE = dr["BEGDATE"].ToString();
                        string newENDDATE = dr["ENDDATE"].ToString();
                        // This value is not used for the key; the UPDATE reads USERID from the row
                        // again.
                        string newUSERID = dr["USERID"].ToString();

                        // There are three cases. A slash value of nine characters or fewer is
                        // treated as a year-offset date. A ten-character slash value only loses
                        // its slashes. Anything else is left as is, including compact "20210503"
                        // (no slash) and the empty string a NULL column gives through ToString.
                        if (newBEGDATE.Length <= 9)
                        {
                            if (newBEGDATE.Contains("/"))
                            {
                                string[] newBEGDATEs = newBEGDATE.Split('/');
                                // There is no three-character year limit here, unlike CDATE; only
                                // a numeric first part is required. A value with fewer than two
                                // slashes throws at the [2] index and ends the method through the
                                // outer catch.
                                if (int.TryParse(newBEGDATEs[0], out int _t))
                                {
                                    // The year plus 1911 is joined to the month and day without
                                    // separators. Single-digit parts are padded, so "110/5/3"
                                    // becomes "20210503".
                                    newBEGDATE = (int.Parse(newBEGDATEs[0]) + 1911).ToString() + newBEGDATEs[1].PadLeft(2, '0') + newBEGDATEs[2].PadLeft(2, '0');
                                    dtUpdate = true;
                                }
                            }
                        }
                        else if (newBEGDATE.Length == 10)
                        {
                            if (newBEGDATE.Contains("/"))
                            {
                                string[] newBEGDATEs = newBEGDATE.Split('/');
                                if (int.TryParse(newBEGDATEs[0], out int _t))
                                {
                                    // A ten-character slash date already has a four-digit year and
                                    // two-digit month and day, so "2021/05/03" simply becomes
                                    // "20210503" with no padding.
                                    newBEGDATE = newBEGDATEs[0] + newBEGDATEs[1] + newBEGDATEs[2];
                                    dtUpdate = true;
                                }
                            }
                        }

                        // ENDDATE follows the same three cases as BEGDATE, including the padding
                        // in the year-offset branch.
                        if (newENDDATE.Length <= 9)
                        {
                            if (newENDDATE.Contains("/"))
                            {
                                string[] newENDDATEs = newENDDATE.Split('/');
                                if (int.TryParse(newENDDATEs[0], out int _t))
                                {
                                    newENDDATE = (int.Parse(newENDDATEs[0]) + 1911).ToString() + newENDDATEs[1].PadLeft(2, '0') + newENDDATEs[2].PadLeft(2, '0');
                                    dtUpdate = true;
                                }
                            }
                        }
                        else if (newENDDATE.Length == 10)
                        {
                            if (newENDDATE.Contains("/"))
                            {
                                string[] newENDDATEs = newENDDATE.Split('/');
                                if (int.TryParse(newENDDATEs[0], out int _t))
                                {
                                    newENDDATE = newENDDATEs[0] + newENDDATEs[1] + newENDDATEs[2];
                                    dtUpdate = true;
                                }
                            }
                        }

                        // The birthday tests combine length and slash in one condition, so the
                        // final else can log every birthday that neither branch converts.
                        if (newBIRTHDAY.Length <= 9 && newBIRTHDAY.Contains("/"))
                        {
                            string[] newBIRTHDAYs = newBIRTHDAY.Split('/');
                            if (int.TryParse(newBIRTHDAYs[0], out int _t))
                            {
                                newBIRTHDAY = (int.Parse(newBIRTHDAYs[0]) + 1911).ToString() + newBIRTHDAYs[1].PadLeft(2, '0') + newBIRTHDAYs[2].PadLeft(2, '0');
                                dtUpdate = true;
                            }
                        }
                        else if (newBIRTHDAY.Length == 10 && newBIRTHDAY.Contains("/"))
                        {
                            string[] newBIRTHDAYs = newBIRTHDAY.Split('/');
                            if (int.TryParse(newBIRTHDAYs[0], out int _t))
                            {
                                newBIRTHDAY = newBIRTHDAYs[0] + newBIRTHDAYs[1] + newBIRTHDAYs[2];
                                dtUpdate = true;
                            }
                        }
                        else
                        {
                            Console.WriteLine("[SKIP]Update_EMPLOYEE, BIRTHDAY = " + dr["BIRTHDAY"].ToString());
                        }

                        Console.WriteLine("2. Update_EMPLOYEE, BIRTHDAY = " + newBIRTHDAY + ", BEGDATE = " + newBEGDATE + ", ENDDATE = " + newENDDATE + ", USERID = " + dr["USERID"].ToString());

                        // Rows where none of the three fields changed get no UPDATE. There is no
                        // transaction, so each write stands on its own.
                        if (dtUpdate)
                        {
                            sqlStr = "UPDATE EMPLOYEE SET BIRTHDAY=@BIRTHDAY, BEGDATE=@BEGDATE, ENDDATE=@ENDDATE WHERE USERID=@USERID";
                            System.Data.SqlClient.SqlConnection sqlConn = GlobalVar.sqlDataAccess._Connection;
                            System.Data.SqlClient.SqlCommand oToUSERS = new System.Data.SqlClient.SqlCommand(sqlStr, sqlConn);
                            oToUSERS.Parameters.Clear();
                            oToUSERS.Parameters.AddWithValue("@BIRTHDAY", newBIRTHDAY);
                            oToUSERS.Parameters.AddWithValue("@BEGDATE", newBEGDATE);
                            oToUSERS.Parameters.AddWithValue("@ENDDATE", newENDDATE);
                            oToUSERS.Parameters.AddWithValue("@USERID", dr["USERID"].ToString());
                            oToUSERS.ExecuteNonQuery();
                        }
                    }
                }
                else
                {
                    Console.WriteLine("[SKIP]Update_EMPLOYEE, CANNOT read the data");
                    return false;
                }
            }
            catch (Exception objEx)
            {
                // Logs the exception and returns false; rows already written keep their converted
                // dates.
                Program.TRACKEX(objEx);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies the EMPLOYEE date rules to PATIENT BIRTHDAY and FIRSTDATE, producing eight-digit
        /// strings without slashes. It also pads six-character CHART_CODE values the same way
        /// PIC_INDEX does. Rows are matched on CHART_ID.
        /// </summary>
        private bool Update_PATIENT()
        {
            Program.TRACKA();
            try
            {
                DataTable dtSource = new DataTable();
                string sqlStr = "SELECT BIRTHDAY, FIRSTDATE, CHART_ID, CHART_CODE FROM PATIENT WHERE 1 = 1";
                dtSource = GlobalVar.sqlDataAccess.Query(sqlStr);
                bool dtUpdate = false;
                if (dtSource != null && dtSource.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtSource.Rows)
                    {
                        Console.WriteLine("1. Update_PATIENT, BIRTHDAY = " + dr["BIRTHDAY"].ToString() + ", FIRSTDATE = " + dr["FIRSTDATE"].ToString() + ", CHART_ID = " + dr["CHART_ID"].ToString());
                        dtUpdate = false;
                        string newBIRTHDAY = dr["BIRTHDAY"].ToString();
                        string newFIRSTDATE = dr["FIRSTDATE"].ToString();
                        string newCHART_CODE = dr["CHART_CODE"].ToString();

                        // FIRSTDATE is converted exactly like BEGDATE: slash values of nine
                        // characters or fewer get 1911 added and padding, and ten-character slash
                        // values just lose their slashes.
                        if (newFIRSTDATE.Length <= 9)
                        {
                            if (newFIRSTDATE.Contains("/"))
                            {
                                string[] newFIRSTDATEs = newFIRSTDATE.Split('/');
                                if (int.TryParse(newFIRSTDATEs[0], out int _t))
                                {
                                    newFIRSTDATE = (int.Parse(newFIRSTDATEs[0]) + 1911).ToString() + newFIRSTDATEs[1].PadLeft(2, '0') + newFIRSTDATEs[2].PadLeft(2, '0');
                                    dtUpdate = true;
                                }
                            }
                        }
                        else if (newFIRSTDATE.Length == 10)
                        {
                            if (newFIRSTDATE.Contains("/"))
                            {
                                string[] newFIRSTDATEs = newFIRSTDATE.Split('/');
                                if (int.TryParse(newFIRSTDATEs[0], out int _t))
                                {
                                    newFIRSTDATE = newFIRSTDATEs[0] + newFIRSTDATEs[1] + newFIRSTDATEs[2];
                                    dtUpdate = true;
                                }
                            }
                        }

                        if (newBIRTHDAY.Length <= 9 && newBIRTHDAY.Contains("/"))
                        {
                            string[] newBIRTHDAYs = newBIRTHDAY.Split('/');
                            if (int.TryParse(newBIRTHDAYs[0], out int _t))
                            {
                                newBIRTHDAY = (int.Parse(newBIRTHDAYs[0]) + 1911).ToString() + newBIRTHDAYs[1].PadLeft(2, '0') + newBIRTHDAYs[2].PadLeft(2, '0');
                                dtUpdate = true;
                            }
                        }
                        else if (newBIRTHDAY.Length == 10 && newBIRTHDAY.Contains("/"))
                        {
                            string[] newBIRTHDAYs = newBIRTHDAY.Split('/');
                            if (int.TryParse(newBIRTHDAYs[0], out int _t))
                            {
                                newBIRTHDAY = newBIRTHDAYs[0] + newBIRTHDAYs[1] + newBIRTHDAYs[2];
                                dtUpdate = true;
                            }
                        }
                        else
                        {
                            Console.WriteLine("[SKIP]Update_PATIENT, BIRTHDAY = " + dr["BIRTHDAY"].ToString());
                        }

                        Console.WriteLine("2. Update_PATIENT, BIRTHDAY = " + newBIRTHDAY + ", FIRSTDATE = " + newFIRSTDATE + ", CHART_ID = " + dr["CHART_ID"].ToString());

                        // Seven-character codes pass untouched. Six-character codes get a "0"
                        // after the fourth character, so "123456" becomes "1234056". Any other
                        // length is logged and kept.
                        if (newCHART_CODE.Length != 7)
                        {
                            if (newCHART_CODE.Length == 6)
                            {
                                newCHART_CODE = newCHART_CODE.Substring(0, 4) + "0" + newCHART_CODE.Substring(4, 2);
                                // Padding alone is enough to write the row, even when neither date
                                // changed.
                                dtUpdate = true;
                                Console.WriteLine("3. Update_PATIENT, CHART_CODE = " + newCHART_CODE);
                            }
                            else
                            {
                                Console.WriteLine("[ERROR]Update_PATIENT, 3.1 CHART_CODE = " + dr["CHART_CODE"].ToString());
                            }
                        }

                        if (dtUpdate)
                        {
                            // CHART_CODE is in the SET list while CHART_ID is the key, so the
                            // padded code can be stored without losing track of the row.
                            sqlStr = "UPDATE PATIENT SET BIRTHDAY=@BIRTHDAY, FIRSTDATE=@FIRSTDATE, CHART_CODE=@CHART_CODE WHERE CHART_ID=@CHART_ID";
                            System.Data.SqlClient.SqlConnection sqlConn = GlobalVar.sqlDataAccess._Connection;
                            System.Data.SqlClient.SqlCommand oToUSERS = new System.Data.SqlClient.SqlCommand(sqlStr, sqlConn);
                            oToUSERS.Parameters.Clear();
                            oToUSERS.Parameters.AddWithValue("@BIRTHDAY", newBIRTHDAY);
                            oToUSERS.Parameters.AddWithValue("@FIRSTDATE", newFIRSTDATE);
                            oToUSERS.Parameters.AddWithValue("@CHART_CODE", newCHART_CODE);
                            oToUSERS.Parameters.AddWithValue("@CHART_ID", dr["CHART_ID"].ToString());
                            oToUSERS.ExecuteNonQuery();
                        }
                    }
                }
                else
                {
                    Console.WriteLine("[SKIP]Update_PATIENT, CANNOT read the data");
                    return false;
                }
            }
            catch (Exception objEx)
            {
                Program.TRACKEX(objEx);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Changes the schema in three ways. It adds WECHAT2D and LINE2D as nullable nvarchar(50)
        /// columns to PATIENT and EMPLOYEE when they are missing. It sets the BMP columns of
        /// PATIENT, EMPLOYEE and CUSTOMER, and BMP2 of PATIENT, to varbinary(MAX). It sets the
        /// REGIST columns PROCE_DATE and CANDATE to nvarchar(25). The method returns nothing, so
        /// callers cannot tell whether it succeeded.
        /// </summary>
        private void Update_PATIENT_EMPLOYEE_Format()
        {
            Program.TRACKA();
            try
            {
                // Checking for the column first means a repeated run does not try to add WECHAT2D
                // a second time.
                if (!GlobalVar.sqlDataAccess.QuerySchemaExist_MSSQL("PATIENT", ("WECHAT2D")))
                {
                    GlobalVar.QuerytoADDTable_item("PATIENT", ("WECHAT2D"), "nvarchar(50)", "null");
                }

                if (!GlobalVar.sqlDataAccess.QuerySchemaExist_MSSQL("PATIENT", ("LINE2D")))
                {
                    GlobalVar.QuerytoADDTable_item("PATIENT", ("LINE2D"), "nvarchar(50)", "null");
                }

                // The modify calls have no existence or type check and run on every call.
                GlobalVar.QuerytoMODIFYTable_item("PATIENT", "BMP", "varbinary(MAX)", "null");
                GlobalVar.QuerytoMODIFYTable_item("PATIENT", "BMP2", "varbinary(MAX)", "null");



                if (!GlobalVar.sqlDataAccess.QuerySchemaExist_MSSQL("EMPLOYEE", ("WECHAT2D")))
                {
                    GlobalVar.QuerytoADDTable_item("EMPLOYEE", ("WECHAT2D"), "nvarchar(50)", "null");
                }

                if (!GlobalVar.sqlDataAccess.QuerySchemaExist_MSSQL("EMPLOYEE", ("LINE2D")))
                {
                    GlobalVar.QuerytoADDTable_item("EMPLOYEE", ("LINE2D"), "nvarchar(50)", "null");
                }

                GlobalVar.QuerytoMODIFYTable_item("EMPLOYEE", "BMP", "varbinary(MAX)", "null");

                GlobalVar.QuerytoMODIFYTable_item("CUSTOMER", "BMP", "varbinary(MAX)", "null");


                // These are the two REGIST columns whose dash dates Update_REGIST rewrites with
                // slashes.
                GlobalVar.QuerytoMODIFYTable_item("REGIST", "PROCE_DATE", "nvarchar(25)", "null");
                GlobalVar.QuerytoMODIFYTable_item("REGIST", "CANDATE", "nvarchar(25)", "null");
            }
            catch (Exception objEx)
            {
                // Everything sits in one try block, so an exception at any step skips all the
                // steps after it. It is only logged.
                Program.TRACKEX(objEx);
            }
        }

        /// <summary>
        /// For each REGIST row it converts REGDATE from a year-offset slash date, converts the
        /// leading year part of CASE_NO, and turns dashes in PROCE_DATE and CANDATE into slashes.
        /// It then writes all four back, finding the row by its CASE_NO before conversion. Returns
        /// false when REGIST yields no rows or an exception is caught.
        /// </summary>
        private bool Update_REGIST()
        {
            Program.TRACKA();
            try
            {
                DataTable dtSource = new DataTable();
                string sqlStr = "SELECT REGDATE, CASE_NO, PROCE_DATE, CANDATE FROM REGIST WHERE 1 = 1";
                dtSource = GlobalVar.sqlDataAccess.Query(sqlStr);
                if (dtSource != null && dtSource.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtSource.Rows)
                    {
                        Console.WriteLine("1. Update_REGIST, REGDATE = " + dr["REGDATE"].ToString() + ", CASE_NO = " + dr["CASE_NO"].ToString());
                        string newREGDATE = dr["REGDATE"].ToString();
                        string newCASE_NO = dr["CASE_NO"].ToString();
                        string newPROCE_DATE = dr["PROCE_DATE"].ToString();
                        string newCANDATE = dr["CANDATE"].ToString();

                        // A row is rewritten when its REGDATE is a slash date of nine characters
                        // or fewer, or when either of the other two dates contains a dash. All
                        // other rows are logged and skipped, so their CASE_NO is not converted
                        // either.
                        if ((newREGDATE.Length <= 9 && newREGDATE.Contains("/")) || newPROCE_DATE.Contains("-") || newCANDATE.Contains("-"))
                        {
                            if (newREGDATE.Length <= 9)
                            {
                                if (newREGDATE.Contains("/"))
                                {
                                    string[] newREGDATEs = newREGDATE.Split('/');
                                    // The year part must be at most three characters, so "99/1/2"
                                    // becomes "2010/1/2". A REGDATE that already has a four-digit
                                    // year stays as it is, even when the row was picked only
                                    // because of its dash dates.
                                    if (newREGDATEs[0].Length <= 3 && int.TryParse(newREGDATEs[0], out int _t))
                                    {
                                        newREGDATE = (int.Parse(newREGDATEs[0]) + 1911).ToString() + "/" + newREGDATEs[1] + "/" + newREGDATEs[2];
                                    }
                                }
                            }

                            string newCaseNO = "";
                            // The last eight characters are kept, and the one to three characters
                            // before them are read as the year part. For example, "11012345678"
                            // has prefix "110", which becomes 2021, giving "202112345678". A
                            // converted twelve-character value falls outside 9 to 11 and is kept
                            // on a rerun. A non-numeric prefix makes int.Parse throw, which ends
                            // the method through the outer catch.
                            if (newCASE_NO.Length <= 11 && newCASE_NO.Length > 8)
                            {
                                newCaseNO = (int.Parse(newCASE_NO.Substring(0, newCASE_NO.Length - 8)) + 1911).ToString() + newCASE_NO.Substring(newCASE_NO.Length - 8, 8);
                            }
                            else
                            {
                                newCaseNO = newCASE_NO;
                            }

                            // For example, "2021-05-03" becomes "2021/05/03". A NULL column comes
                            // out of ToString as "" and is written back as an empty string.
                            string newPROCE_DATE1 = newPROCE_DATE.Replace("-", "/");
                            string newCANDATE1 = newCANDATE.Replace("-", "/");
                            Console.WriteLine("2. Update_REGIST, REGDATE = " + dr["REGDATE"].ToString() + ", NEW_CASE_NO = " + newCaseNO);
                            // The SET clause writes the new case number while WHERE matches the
                            // old one, bound from newCASE_NO. Every row sharing that old CASE_NO
                            // receives this row's values.
                            sqlStr = "UPDATE REGIST SET REGDATE=@REGDATE,CASE_NO=@NEW_CASE_NO, PROCE_DATE=@NEW_PROCE_DATE, CANDATE=@NEW_CANDATE  WHERE CASE_NO=@CASE_NO";
                            System.Data.SqlClient.SqlConnection sqlConn = GlobalVar.sqlDataAccess._Connection;
                            System.Data.SqlClient.SqlCommand oToUSERS = new System.Data.SqlClient.SqlCommand(sqlStr, sqlConn);
                            oToUSERS.Parameters.Clear();
                            oToUSERS.Parameters.AddWithValue("@REGDATE", newREGDATE);
                            oToUSERS.Parameters.AddWithValue("@CASE_NO", newCASE_NO);
                            oToUSERS.Parameters.AddWithValue("@NEW_CASE_NO", newCaseNO);
                            oToUSERS.Parameters.AddWithValue("@NEW_PROCE_DATE", newPROCE_DATE1);
                            oToUSERS.Parameters.AddWithValue("@NEW_CANDATE", newCANDATE1);
                            oToUSERS.ExecuteNonQuery();
                        }
                        else
                        {
                            Console.WriteLine("[SKIP]Update_REGIST, REGDATE = " + dr["REGDATE"].ToString());
                        }

                    }
                }
                else
                {
                    Console.WriteLine("[SKIP]Update_PIC_DATA, CANNOT read the data");
                    return false;
                }
            }
            catch (Exception objEx)
            {
                Program.TRACKEX(objEx);

                // Logs the exception and stops; rows updated before the failure keep their new
                // values.
                return false;
            }

            return true;
        }
    }
}
