/*
 * Shows the SETUP table as a parameter editor. The left grid lists each distinct GROUP_ID;
 * choosing a group loads that group's rows into the right grid and copies the first row into the
 * text boxes. Insert, update and delete build SQL text, run it through GlobalVar.sqlDataAccess
 * and, for insert and update, then push the value into the in-memory settings with
 * GlobalVar.SetParameter. The form switches between browse and edit modes: btnInsert_Click and
 * btnUpdate_Click enter edit mode, Initial returns to browse mode, and _state tells btnSave_Click
 * which write to run. After each group load, values that differ from the settings held in
 * SystemParameters, PhotoManagements or VideoManagements are drawn in red.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using static ImagePro.SystemSettings;

namespace ImagePro
{
    public partial class ParameterForm : Form
    {
        /// <summary>
        /// Set to INSERT or UPDATE when an edit starts and read by btnSave_Click to choose the
        /// write; btnSave_Click and btnCancel_Click put it back to QUERY.
        /// </summary>
        private RecordState _state;
        /// <summary>
        /// Holds the CNAME shown when Update or Delete was pressed; the SQL builders read the text
        /// boxes and the grid instead of this field.
        /// </summary>
        private string _CurrentName = "";

        public ParameterForm()
        {
            // set_language must run after InitializeComponent, because it reads each control's
            // Name and writes its Text, so every control has to exist first.
            InitializeComponent();
            set_language();
        }

        // SQL 字串中的單引號跳脫
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal. For
            // example, O'Brien becomes O''Brien. A null value is returned unchanged, so the
            // callers' concatenation then inserts nothing for it.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        ///  查詢所有 Group 名稱
        /// </summary>
        private DataTable QueryGroups()
        {
            // An empty table is created first, but the catch block returns null instead.
            // ParameterForm_Load then binds that null to grdGroups, which leaves the group list
            // empty.
            DataTable dtData = new DataTable();

            try
            {
                // DISTINCT returns one row per group, and that single column is what ColGroup
                // binds to through DataPropertyName GROUP_ID.
                string strSQL = "SELECT DISTINCT GROUP_ID FROM SETUP";
                dtData = GlobalVar.sqlDataAccess.Query(strSQL);
            }
            catch(Exception ex)
            {
                Program.TRACKEX(ex);
                return null;
            }

            return dtData;
        }


        // 依群組查詢
        private DataTable QueryData(string groupID)
        {
            // Returns the rows of one group ordered by CNAME, or null if the query or the
            // filtering throws. The callers bind the result straight to grdItems.
            DataTable dtData = new DataTable();

            try
            {
                // The selected columns line up with the DataPropertyName of the six grdItems
                // columns. Cells[0] to Cells[3] therefore mean CNAME, DATA, GROUP_ID and CMEMO
                // throughout this class. The N prefix makes the group literal a Unicode string.
                string strSQL = "SELECT CNAME, DATA, GROUP_ID, CMEMO, BEGDATE, ENDDATE FROM SETUP "
                    + "WHERE GROUP_ID = N'" + SqlEscape(groupID) + "' "
                    + "ORDER BY CNAME ";

                dtData = GlobalVar.sqlDataAccess.Query(strSQL);

                #region 一般使用者看不到 ImagePro開頭的參數
                // Matching rows are collected first and removed in a second loop, because removing
                // rows from dtData.Rows while a foreach is walking it throws
                // InvalidOperationException.
                List<DataRow> LSTDEL = new List<DataRow>();

                // Only a "Y" in either the debug flag or the engineer flag shows the ImagePro
                // rows. Any other value, including an empty string, hides them.
                if (SystemParameters.ImageProDEBUG != "Y" && SystemParameters.ImageProENGINEER != "Y")
                {
                    foreach (DataRow dr in dtData.Rows)
                    {
                        // The match is a case-sensitive substring test. A name such as
                        // MyImageProPath is hidden as well as names that start with ImagePro.
                        if (dr["CNAME"].ToString().Contains("ImagePro"))
                        {
                            LSTDEL.Add(dr);
                        }
                    }

                    foreach (DataRow dr in LSTDEL)
                    {
                        dtData.Rows.Remove(dr);
                    }

                    // Commits the table so that the rows still bound to grdItems carry no pending
                    // changes from this filtering.
                    dtData.AcceptChanges();
                    Console.WriteLine("ParameterForm.cs - QueryData() - dtRecord.Rows.Count = " + dtData.Rows.Count);
                }
                #endregion
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return null;
            }

            return dtData;
        }

        // 新增
        private Boolean InsertData()
        {
            // Insert data
            try
            {
                // The same name rule that QueryData uses for hiding rows applies here: an ordinary
                // user cannot create a parameter whose name contains ImagePro.
                if (this.txtCNAME.Text.Contains("ImagePro"))
                {
                    if (SystemParameters.ImageProDEBUG != "Y" && SystemParameters.ImageProENGINEER != "Y")
                    {
                        FlexibleMessageBox.Show("This Item CANNOT ADD or Modify");
                        return false;
                    }
                }
                
                // Every new row gets today's date as BEGDATE in yyyy/MM/dd form and the fixed
                // ENDDATE 9999/12/31. The form itself never edits these two columns.
                string strSQL = "INSERT INTO SETUP ( GROUP_ID, CNAME, DATA, CMEMO, BEGDATE, ENDDATE) ";
                // GROUP_ID comes from the read-only txtGROUP_ID, which btnInsert_Click filled from
                // the current grdItems row, so the new parameter joins the group being browsed.
                strSQL = strSQL + " VALUES(N'" + SqlEscape(this.txtGROUP_ID.Text) + "', N'" + SqlEscape(this.txtCNAME.Text) + "', N'" +
                        SqlEscape(this.txtDATA.Text) + "', N'" + SqlEscape(this.txtCMEMO.Text) + "', '" +
                        System.DateTime.Now.ToString("yyyy/MM/dd") + "', '9999/12/31')";

                // If Execute reports failure, the method returns before the backup and before
                // SetParameter, so the in-memory settings stay as they were.
                if (!GlobalVar.sqlDataAccess.Execute(strSQL))
                {
                    return false;
                }

                // 修改參數 DefaultDatabaseBackupPath 就備份資料庫
                if (this.txtCNAME.Text == "DefaultDatabaseBackupPath" && SystemParameters.DATABASETYPE == "MSSQL")
                {
                    // dbname, backupname and copyname are only used in the result message. Each
                    // file name is the directory, a backslash, the database name, an underscore
                    // and an eight-digit year-month-day, then .bak.
                    string dbname = SystemParameters.DATABASE;
                    string backupname = SystemParameters.DefaultDatabaseBackupPath + "\\" + SystemParameters.DATABASE
                        + String.Format("{0:_yyyyMMdd}", DateTime.Now) + ".bak";
                    string copyname = SystemParameters.DefaultDatabaseCopyPath + "\\" +  SystemParameters.DATABASE
                        + String.Format("{0:_yyyyMMdd}", DateTime.Now) + ".bak";

                    // A MainForm is created only to call its backup routine, and the using block
                    // disposes it afterwards. A failed backup turns the whole insert into a
                    // failure, even though the row was already written.
                    using (MainForm mainForm = new MainForm())
                    {
                        if (mainForm.BackupDatabaes_NoHint())
                        { FlexibleMessageBox.Show("ParameterForm.cs - InsertData() " + GlobalVar.get_msg("資料庫備份作業完成") + "\ndbname = " + dbname + "\nbackupname = " + backupname + "\ncopyname = " + copyname + "\n"); }
                        else
                        {
                            FlexibleMessageBox.Show("ParameterForm.cs - InsertData() " + GlobalVar.get_msg("資料庫備份作業失敗") + "\ndbname = " + dbname + "\nbackupname = " + backupname + "\ncopyname = " + copyname + "\n");
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return false;
            }

            // This is reached only when the SQL succeeded and any required backup succeeded. Every
            // early return above skips it, and so does the catch.
            GlobalVar.SetParameter(txtGROUP_ID.Text, txtCNAME.Text, txtDATA.Text);  //寫入SystemParameter參數

            return true;

        }

        // 修改
        private Boolean UpdateData()
        {
            // Update data 
            try
            {
                // As in InsertData, names containing ImagePro can be changed only when the debug
                // or engineer flag is "Y". Because the grid hides such rows from other users, this
                // mainly guards names typed in by hand.
                if (this.txtCNAME.Text.Contains("ImagePro"))
                {
                    if (SystemParameters.ImageProDEBUG != "Y" && SystemParameters.ImageProENGINEER != "Y")
                    {
                        FlexibleMessageBox.Show("This Item CANNOT Modify");
                        return false;
                    }
                }

                // The SET clause writes the text boxes. The WHERE clause finds the row by GROUP_ID
                // plus the CNAME still shown in the grid's current row, so it matches the stored
                // name even if the box was edited. If grdItems has no current row, the
                // NullReferenceException is caught below and the method returns false.
                string strSQL = "UPDATE SETUP "
                    + "SET CMEMO = N'" + SqlEscape(this.txtCMEMO.Text) + "', CNAME = N'" + SqlEscape(this.txtCNAME.Text) + "', DATA = N'" + SqlEscape(this.txtDATA.Text) + "'"
                    + " WHERE GROUP_ID = N'" + SqlEscape(this.txtGROUP_ID.Text) + "'"
                    + " AND CNAME = N'" + SqlEscape(grdItems.Rows[grdItems.CurrentRow.Index].Cells[0].Value.ToString()) + "'"
                    ;

                // As in InsertData, a failed Execute returns before the backup and before
                // SetParameter.
                if (!GlobalVar.sqlDataAccess.Execute(strSQL))
                {
                    return false;
                }

                // 修改參數 DefaultDatabaseBackupPath 就備份資料庫
                if (this.txtCNAME.Text == "DefaultDatabaseBackupPath" && SystemParameters.DATABASETYPE == "MSSQL")
                {
                    // The backup step repeats InsertData's: it runs only for
                    // DefaultDatabaseBackupPath on an MSSQL database, and a failed backup makes
                    // the update report failure although the UPDATE already ran.
                    string dbname = SystemParameters.DATABASE;
                    string backupname = SystemParameters.DefaultDatabaseBackupPath + "\\" + SystemParameters.DATABASE
                        + String.Format("{0:_yyyyMMdd}", DateTime.Now) + ".bak";
                    string copyname = SystemParameters.DefaultDatabaseCopyPath + "\\" + SystemParameters.DATABASE
                        + String.Format("{0:_yyyyMMdd}", DateTime.Now) + ".bak";

                    using (MainForm mainForm = new MainForm())
                    {
                        if (mainForm.BackupDatabaes_NoHint())
                        { FlexibleMessageBox.Show("ParameterForm.cs - UpdateData() " + GlobalVar.get_msg("資料庫備份作業完成") + "\ndbname = " + dbname + "\nbackupname = " + backupname + "\ncopyname = " + copyname + "\n"); }
                        else
                        {
                            FlexibleMessageBox.Show("ParameterForm.cs - UpdateData() " + GlobalVar.get_msg("資料庫備份作業失敗") + "\ndbname = " + dbname + "\nbackupname = " + backupname + "\ncopyname = " + copyname + "\n");
                            return false;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return false;
            }
            // Pushes the saved value into the in-memory settings, keyed by group and name, so
            // later red/black comparisons use it.
            GlobalVar.SetParameter(txtGROUP_ID.Text, txtCNAME.Text, txtDATA.Text);  //寫入SystemParameter參數

            return true;
        }

        // 刪除
        private Boolean DeleteData()
        {
            // Delete data 
            try
            {
                // The row is found by the two text boxes, which hold the row last copied from the
                // grid. No ImagePro name check is made here; btnDelete is only made visible for
                // debug or engineer users in ParameterForm_Load.
                string strSQL = "DELETE FROM SETUP WHERE GROUP_ID = N'"
                    + SqlEscape(this.txtGROUP_ID.Text) + "' AND CNAME = N'" + SqlEscape(this.txtCNAME.Text) + "' ";

                // Delete returns only success or failure. No SetParameter call follows, so a
                // deleted parameter keeps its in-memory value.
                if (!GlobalVar.sqlDataAccess.Execute(strSQL))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return false;
            }

            return true;

        }


        private void setgrdItemsSize()
        {
            // Sizes grdItems to fit its content. For example, the four visible columns are 180,
            // 200, 150 and 300 wide, giving 830, and three 24-pixel rows give 72. The result is
            // 855 by 97 after the 25-pixel margin is added to each.
            int colWidth = 0; int rowHeight = 0;
            foreach (DataGridViewColumn col in grdItems.Columns)
            {
                // Hidden columns are skipped. ColBeginDate and ColEndDate start hidden, so they
                // add no width.
                if (col.Visible)
                    colWidth += col.Width;
            }

            // Every visible row is counted, including the grid's blank new-row line. Column header
            // height is not added separately; only the 25-pixel margin covers it.
            foreach (DataGridViewRow row in grdItems.Rows)
            {
                if (row.Visible)
                    rowHeight += row.Height;
            }
            grdItems.Size = new System.Drawing.Size(colWidth + 25, rowHeight + 25);
        }

        private void ParameterForm_Load(object sender, EventArgs e)
        {
            Program.TRACKS(this.Name + "_Load START");

            try
            {
                // Insert and Delete start hidden, and only a "Y" debug or engineer flag shows
                // them. Update is always offered.
                if(SystemParameters.ImageProDEBUG == "Y" || SystemParameters.ImageProENGINEER == "Y")
                {
                    btnInsert.Visible = true;
                    btnDelete.Visible = true;
                }

                // Binding the groups can raise grdGroups_SelectionChanged, which loads the first
                // group's items before Initial runs.
                DataTable dtGroups = QueryGroups();
                grdGroups.DataSource = dtGroups;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }

            // Runs even when loading failed, so the toolbar and inputs always start in browse
            // mode.
            Initial();
           
        }

        // 設定按鈕
        private void setSequencialButton()
        {
            // Enables First/Previous and Next/Last from the current group position. It does
            // nothing when the group grid has no rows.
            if (grdGroups.Rows.Count > 0)
            {
                // With no current cell, the first row is chosen. Setting CurrentCell moves the
                // grid's selection as well.
                if (grdGroups.CurrentCell == null)
                    grdGroups.CurrentCell = grdGroups.Rows[0].Cells[0];

                // Row 0 is the first group, so First and Previous are enabled only from row 1 on.
                if (grdGroups.CurrentCell.RowIndex > 0)
                {
                    this.btnFirst.Enabled = true;
                    this.btnPrevious.Enabled = true;
                }
                else
                {
                    this.btnFirst.Enabled = false;
                    this.btnPrevious.Enabled = false;
                }

                // The group grid keeps the default AllowUserToAddRows, so its last row is the
                // blank new-row line and Rows.Count - 2 is the last real group. With 3 groups
                // there are 4 rows: row 1 is below 2 and enables Next and Last, while row 2
                // disables them.
                if (grdGroups.CurrentCell.RowIndex < grdGroups.Rows.Count - 2)
                {
                    this.btnNext.Enabled = true;
                    this.btnLast.Enabled = true;
                }
                else
                {
                    this.btnNext.Enabled = false;
                    this.btnLast.Enabled = false;
                }
            }
        }

        // 控制工具列
        private void EnableToolBar(Boolean enable)
        {
            // 尋覽用按鈕
            this.grdGroups.Enabled = enable;

            // Navigation buttons are always turned off here. For browse mode, Initial recomputes
            // them right after this.
            this.btnFirst.Enabled = false;
            // The navigation buttons are turned off here for both modes. In browse mode, Initial
            // calls setSequencialButton afterwards to enable the ones that apply.
            this.btnPrevious.Enabled = false;
            this.btnNext.Enabled = false;
            this.btnLast.Enabled = false;

            // 動態按鈕
            this.btnInsert.Enabled = enable;
            // In browse mode (enable true) the record buttons work and Save and Cancel are off.
            // Edit mode reverses this, so Save and Cancel are the only ways out of an edit.
            this.btnUpdate.Enabled = enable;
            this.btnDelete.Enabled = enable;
            this.btnCancel.Enabled = !enable;
            this.btnSave.Enabled = !enable;

            // 其他固定按鈕
            this.btnSearch.Enabled = enable;
            // Exit is disabled during an edit, so the form cannot be closed from the toolbar with
            // a pending change.
            this.btnExit.Enabled = enable;
        }

        // 控制輸入欄
        private void EnableInput(Boolean enable)
        {
            // txtGROUP_ID is never enabled here and is read-only in the designer, so the group of
            // a row cannot be edited. The two browse buttons follow the edit mode because they
            // only fill txtDATA.
            this.txtCNAME.Enabled = enable;
            this.txtDATA.Enabled = enable;
            this.txtCMEMO.Enabled = enable;
            this.btnSelectSavePath.Enabled = enable;
            this.btnSelectFile.Enabled = enable;

            // The group grid is locked while editing, so changing group cannot reload the text
            // boxes under a pending edit.
            this.grdGroups.Enabled = !enable;
        }
       
        // 清空輸入欄位
        private void ResetInput()
        {
            // txtGROUP_ID is left as it is, because an insert needs the current group.
            this.txtCNAME.Text = "";
            this.txtCMEMO.Text = "";
            this.txtDATA.Text = "";
        }

        // 設定初始化狀態
        private void Initial()
        {
            // The order matters. EnableToolBar(true) clears the navigation buttons,
            // EnableInput(false) locks the fields and re-enables the group grid, and
            // setSequencialButton then restores navigation for the current row.
            try
            {
                // 生效工具列
                EnableToolBar(true);

                // 關閉資料輸入欄
                EnableInput(false);

                // 首筆，上筆，下筆，末筆的設定
                this.setSequencialButton();

                
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }
        }

        // grdGroups ---------------------------------------
        private void grdGroups_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only writes a trace line; the loading work is done in grdGroups_SelectionChanged.
            Console.WriteLine("grdGroups_CellClick, grdGroups.CurrentRow.Index = " + grdGroups.CurrentRow.Index);
        }

        // ------------------ grdGroups 的傳遞真正功用在這裡 --------------------
        private void grdGroups_SelectionChanged(object sender, EventArgs e)
        {
            // Every group change ends up here: a click, a keyboard move, binding at load, and the
            // four navigation buttons that also call it directly.
            try
            {
                // The upper bound skips the blank new-row line at the end of the group grid.
                // Selecting that line leaves the item grid and text boxes as they were.
                if (grdGroups.CurrentRow.Index >= 0 && grdGroups.CurrentRow.Index < grdGroups.Rows.Count - 1)
                {
                    // 取得Group_信
                    string strGROUP_ID = grdGroups.Rows[grdGroups.CurrentRow.Index].Cells[0].Value.ToString();
                    // If QueryData returns null, or the group has no visible rows, the Rows[0]
                    // reads below throw and the outer catch logs it. The text boxes then keep
                    // their previous contents.
                    DataTable dtData = QueryData(strGROUP_ID);
                    grdItems.DataSource = dtData;
                    // The first item of the group is copied into the text boxes. Cells[0] to
                    // Cells[3] are CNAME, DATA, GROUP_ID and CMEMO, following the designer's
                    // column order.
                    this.txtCNAME.Text = grdItems.Rows[0].Cells[0].Value.ToString();
                    this.txtDATA.Text = grdItems.Rows[0].Cells[1].Value.ToString();
                    this.txtGROUP_ID.Text = grdItems.Rows[0].Cells[2].Value.ToString();
                    this.txtCMEMO.Text = grdItems.Rows[0].Cells[3].Value.ToString();

                    // Resizes the item grid for the new group's rows.
                    setgrdItemsSize();

                    // 首筆，上筆，下筆，末筆的設定
                    this.setSequencialButton();

                    grdItems.Enabled = true;

                     
                    #region 紅色標示與 ini 檔案內容不同處
                    // Each row gets its own try, so one row that fails the comparison does not
                    // stop the red marking of the rest.
                    foreach (DataGridViewRow row in grdItems.Rows)
                    {
                        try
                        {
                            // The blank new-row line at the end of grdItems has a null name value
                            // and is skipped.
                            if (row.Cells[0] != null && row.Cells[0].Value != null
                                && row.Cells[0] != null && row.Cells[0].Value != null)
                            {
                                // A false result turns the DATA cell red. That happens when the
                                // value differs from the in-memory setting, when the name has no
                                // case in CompareSetting_DB_and_Inifile (which also shows an error
                                // box), or when the comparison throws.
                                if (CompareSetting_DB_and_Inifile(row.Cells[0].Value.ToString(), row.Cells[1].Value.ToString()) == false)
                                { row.Cells[1].Style.ForeColor = System.Drawing.Color.Red; }
                            }
                        }
                        catch(Exception ex)
                        {
                            Program.TRACKEX(ex);
                        }
                    }
                    #endregion
                }
            }
            catch(Exception ex)
            {
                Program.TRACKEX(ex);
            }
        }

        // grdItems ---------------------------------------
        private void grdItems_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Copies the clicked row into the text boxes, using the same cell order as
            // grdGroups_SelectionChanged.
            Console.WriteLine("grdItems_CellClick , grdItems.CurrentRow.Index=" + grdItems.CurrentRow.Index);

            this.txtCNAME.Text = grdItems.Rows[grdItems.CurrentRow.Index].Cells[0].Value.ToString();
            this.txtDATA.Text = grdItems.Rows[grdItems.CurrentRow.Index].Cells[1].Value.ToString();
            this.txtGROUP_ID.Text = grdItems.Rows[grdItems.CurrentRow.Index].Cells[2].Value.ToString();
            this.txtCMEMO.Text = grdItems.Rows[grdItems.CurrentRow.Index].Cells[3].Value.ToString();
        }

        private void grdItems_SelectionChanged(object sender, EventArgs e)
        {
            // Same copy as grdItems_CellClick, but wrapped in a try so a row with a null cell only
            // logs the exception.
            Console.WriteLine("grdItems_SelectionChanged , grdItems.CurrentRow.Index=" + grdItems.CurrentRow.Index);

            try
            {
                this.txtCNAME.Text = grdItems.Rows[grdItems.CurrentRow.Index].Cells[0].Value.ToString();
                this.txtDATA.Text = grdItems.Rows[grdItems.CurrentRow.Index].Cells[1].Value.ToString();
                this.txtGROUP_ID.Text = grdItems.Rows[grdItems.CurrentRow.Index].Cells[2].Value.ToString();
                this.txtCMEMO.Text = grdItems.Rows[grdItems.CurrentRow.Index].Cells[3].Value.ToString();
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            // Clears the fields and enters edit mode. EnableInput unlocks the inputs, and
            // EnableToolBar then switches the toolbar to only Save and Cancel.
            ResetInput();
            EnableInput(true);
            EnableToolBar(false);

            // btnSave_Click reads this and calls InsertData.
            _state = RecordState.INSERT;

            this.txtCNAME.Text = "";
            this.txtDATA.Text = "";

            // The new row takes the group of the item grid's current row. If grdItems has no
            // current row, this line throws.
            this.txtGROUP_ID.Text = grdItems.Rows[grdItems.CurrentRow.Index].Cells[2].Value.ToString();

            this.txtCMEMO.Text = "";
        }

        // 修改按鈕
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Update edits the row already in the text boxes, so they are not cleared first.
            EnableInput(true);
            EnableToolBar(false);

            _state = RecordState.UPDATE;
            // Records the name shown when the edit started.
            _CurrentName = txtCNAME.Text;

            // This must come after EnableInput(true), which re-enables txtCNAME. With the name
            // locked, the CNAME written by UpdateData matches the grid row its WHERE clause uses.
            this.txtCNAME.Enabled = false;
        }

        // 刪除按鈕
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Delete does not enter edit mode. It asks at once and runs DeleteData itself, so Save
            // never sees this DELETE state from this path.
            _state = RecordState.DELETE;
            _CurrentName = txtCNAME.Text;

            // A No answer skips the delete, but the reload and Initial below still run.
            if (FlexibleMessageBox.Show(GlobalVar.get_msg("確定刪除資料") + "??",GlobalVar.get_msg("刪除作業") ,MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (DeleteData())
                {
                    FlexibleMessageBox.Show(GlobalVar.get_msg("刪除資料成功"));
                }
                else
                {
                    FlexibleMessageBox.Show(GlobalVar.get_msg("刪除資料失敗"));
                }
            }

            // Query all data 
            string strGROUP_ID;
            // Reloads the group still selected on the left, so the grid shows the table after the
            // delete. This line throws if no group row is current.
            strGROUP_ID = grdGroups.Rows[grdGroups.CurrentRow.Index].Cells[0].Value.ToString();

            DataTable dtData = QueryData(strGROUP_ID);
            grdItems.DataSource = dtData;

            // 設定grdItems的寬度高度
            setgrdItemsSize();

            // set Initial 
            Initial();
        }

        // 存檔按鈕
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only the operation recorded when edit mode began is run. The success or failure
            // message is shown before the grid is reloaded.
            switch (_state)
            {
                case RecordState.INSERT:
                    if (InsertData())
                    {
                        FlexibleMessageBox.Show(GlobalVar.get_msg("新增資料成功"));
                    }
                    else
                    {
                        FlexibleMessageBox.Show(GlobalVar.get_msg("新增資料失敗"));
                    }
                    break;
                case RecordState.UPDATE:
                    if (UpdateData())
                    {
                        FlexibleMessageBox.Show(GlobalVar.get_msg("更新資料成功"));
                    }
                    else
                    {
                        FlexibleMessageBox.Show(GlobalVar.get_msg("更新資料失敗"));
                    }
                    break;
                case RecordState.DELETE:
                    if (DeleteData())
                    {
                        FlexibleMessageBox.Show(GlobalVar.get_msg("刪除資料成功"));
                    }
                    else
                    {
                        FlexibleMessageBox.Show(GlobalVar.get_msg("刪除資料失敗"));
                    }
                    break;
            }

            // Back to browse state whatever the outcome, so the next Save press cannot repeat this
            // write.
            _state = RecordState.QUERY;

            // Query all data 
            string strGROUP_ID;
            // The reload runs even after a failed write, so the grid always shows what the table
            // now holds. The text boxes keep the typed values until another row or group is
            // chosen.
            strGROUP_ID = grdGroups.Rows[grdGroups.CurrentRow.Index].Cells[0].Value.ToString();

            DataTable dtData = QueryData(strGROUP_ID);
            grdItems.DataSource = dtData;

            // 設定grdItems的寬度高度
            setgrdItemsSize();

            // set Initial 
            Initial();
        }

        // 取消按鈕
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves browse mode without writing. The typed text stays in the boxes until another
            // row or group is chosen.
            _state = RecordState.QUERY;
            Initial();
        }

        // 首筆
        private void btnFirst_Click(object sender, EventArgs e)
        {
            if (grdGroups.Rows.Count > 0)
            {
                // Setting CurrentCell moves the selection to the first group; the explicit call
                // below makes the reload happen even if the cell did not move.
                grdGroups.CurrentCell = grdGroups.Rows[0].Cells[0];
            }
            // Calls the selection handler directly, which reloads the items and recomputes the
            // navigation buttons.
            grdGroups_SelectionChanged(sender, e);
        }

        // 上筆
        private void btnPrevious_Click_1(object sender, EventArgs e)
        {
            // Moves up one group when not already on the first. The handler call then refreshes
            // the items either way.
            if (grdGroups.CurrentCell.RowIndex > 0)
            {
                grdGroups.CurrentCell = grdGroups.Rows[grdGroups.CurrentCell.RowIndex - 1].Cells[0];
            }
            grdGroups_SelectionChanged(sender, e);
        }

        // 下筆
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Allows a move down to Rows.Count - 1, the blank new-row line, where the handler's
            // guard skips the reload. setSequencialButton disables Next before that position is
            // reachable.
            if (grdGroups.CurrentCell.RowIndex < grdGroups.Rows.Count - 1)
            {
                grdGroups.CurrentCell = grdGroups.Rows[grdGroups.CurrentCell.RowIndex + 1].Cells[0];
            }
            grdGroups_SelectionChanged(sender, e);
        }

        // 末筆
        private void btnLast_Click(object sender, EventArgs e)
        {
            if (grdGroups.CurrentCell.RowIndex < grdGroups.Rows.Count - 1)
            {
                // Jumps to Rows.Count - 2, the last real group, skipping the blank new-row line.
                // For example, 5 groups give 6 rows, so the target is row 4.
                grdGroups.CurrentCell = grdGroups.Rows[grdGroups.Rows.Count - 2].Cells[0];
            }
            grdGroups_SelectionChanged(sender, e);
        }

        // 離開按鈕------------------------
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Exit is enabled only in browse mode, so Close is not reached with an edit pending.
            Close();
        }

        // SETUP 的參數名稱: CompareSetting_DB_and_Inifile 有 case 的 (其他名稱在這裡會跳出訊息), 傳送參數設定只送這些
        internal static readonly string[] SetupNames = {
            "ImageProNOHINT", "ImageProLINKAUTOADJUST", "ImageProIMG", "PPT_TEXT", "PPT_SCALE", "PPT_TYPE",
            "PPT_BOUNDARY", "PPT_BURST_COUNT", "ImageProDirEnable", "ImageProDirsOnly", "ImageProDirDefault",
            "ImageProMANUAL", "ImageProCOMPANY", "ImageProSALE", "SourceDrive", "SourcePath", "BackupDrive",
            "BackupPath", "ImageProDUEDATE", "ImageProDUEDATEBEFORE", "ImageProPREDUEDATE", "ImageProDUEDATEON",
            "ImageProKeyProDisable", "ImageProSAMPLE", "ImageProVERSION", "ImageProToolStripSizeAUTO",
            "ImageProToolStripSize", "ImageProDEBUG", "LANGUAGE_SETTING", "LANGUAGE", "ToolStripStatus", "SERVERPATH",
            "PhotoSourceDirectory", "PhotoTargetDirectory", "DefaultDatabaseBackupPath", "DefaultDatabaseCopyPath",
            "AutoDatabaseBackup", "EnableLoginForm", "ImageProKeyProMACEnable", "CheckCPATH_ON", "CheckCPATH_DELETE",
            "CheckDirectoryExistbyIP", "CheckDirectoryExistbyIP_timeout", "ImageProCUSTOMER", "ImageProCUSTOM",
            "ImageProImportEnable", "ImageProImportFile", "ImageProImportUpdateFile", "CorrectionSize",
            "Polygon_minDistance", "PatientAutoCHART_CODE", "PatientIDCARDcheck", "PatientIDCARDdupcheck",
            "DatabaseRestore", "ImageProUpdatePath", "ImageProADON", "ImageProADBUTTOMON", "ImageProADInterval",
            "ImageProACCOUNTDATE", "ImageProACCOUNTID", "ImageProACCOUNTLASTDATE", "ImageProACCOUNTSUM",
            "ImageProPREPAIDON", "ImageProPREPAIDREMAIN", "PhotoSourcePath", "PhotoRemoveSource", "PhotoCopySource",
            "PhotoSourceCopyPath", "PhotoSavePath", "PhotoSaveCopy", "PhotoSaveCopyPath", "DefaultWaterMarkPath",
            "DefaultSlidePath", "VideoSourcePath", "VideoRemoveSource", "VideoCopySource", "VideoSourceCopyPath",
            "VideoSavePath", "VideoSaveCopy", "VideoSaveCopyPath", "VideoSnapshotPath"
        };

        // 讀取字串，回報T or F
        private Boolean CompareSetting_DB_and_Inifile(string columnName, string value)
        {
            // Returns true only when the value from the SETUP row equals the matching in-memory
            // setting. Unknown names and exceptions both give false, which
            // grdGroups_SelectionChanged shows as red.
            Boolean b = false;
            try
            {
                // The match on columnName is an exact, case-sensitive string comparison, and every
                // entry in SetupNames has a case here. A SETUP row with any other name reaches the
                // default branch.
                switch (columnName)
                {
                    // Each case compares strings with ==, so differences in spacing or letter case
                    // count as a difference and turn the cell red.
                    case "ImageProNOHINT": b = (SystemParameters.ImageProNOHINT == value); break;
                    case "ImageProLINKAUTOADJUST": b = (SystemParameters.ImageProLINKAUTOADJUST == value); break;
                    case "ImageProIMG": b = (SystemParameters.ImageProIMG == value); break;
                    case "PPT_TEXT": b = (SystemParameters.PPT_TEXT == value); break;
                    case "PPT_SCALE": b = (SystemParameters.PPT_SCALE == value); break;
                    case "PPT_TYPE": b = (SystemParameters.PPT_TYPE == value); break;
                    case "PPT_BOUNDARY": b = (SystemParameters.PPT_BOUNDARY == value); break;
                    case "PPT_BURST_COUNT": b = (SystemParameters.PPT_BURST_COUNT == value); break;
                    case "ImageProDirEnable": b = (SystemParameters.ImageProDirEnable == value); break;
                    case "ImageProDirsOnly": b = (SystemParameters.ImageProDirsOnly == value); break;
                    case "ImageProDirDefault": b = (SystemParameters.ImageProDirDefault == value); break;
                    case "ImageProMANUAL": b = (SystemParameters.ImageProMANUAL == value); break;
                    case "ImageProCOMPANY": b = (SystemParameters.ImageProCOMPANY == value); break;
                    case "ImageProSALE": b = (SystemParameters.ImageProSALE == value); break;
                    case "SourceDrive": b = (SystemParameters.SourceDrive == value); break;
                    case "SourcePath": b = (SystemParameters.SourcePath == value); break;
                    case "BackupDrive": b = (SystemParameters.BackupDrive == value); break;
                    case "BackupPath": b = (SystemParameters.BackupPath == value); break;
                    case "ImageProDUEDATE": b = (SystemParameters.ImageProDUEDATE == value); break;
                    case "ImageProDUEDATEBEFORE": b = (SystemParameters.ImageProDUEDATEBEFORE == value); break;
                    case "ImageProPREDUEDATE": b = (SystemParameters.ImageProPREDUEDATE == value); break;
                    case "ImageProDUEDATEON": b = (SystemParameters.ImageProDUEDATEON == value); break;
                    case "ImageProKeyProDisable": b = (SystemParameters.ImageProKeyProDisable == value); break;
                    case "ImageProSAMPLE": b = (SystemParameters.ImageProSAMPLE == value); break;
                    case "ImageProVERSION": b = (SystemParameters.ImageProVERSION == value); break;
                    case "ImageProToolStripSizeAUTO": b = (SystemParameters.ImageProToolStripSizeAUTO == value); break;
                    case "ImageProToolStripSize": b = (SystemParameters.ImageProToolStripSize == value); break;
                    case "ImageProDEBUG": b = (SystemParameters.ImageProDEBUG == value); break;
                    case "LANGUAGE_SETTING": b = (SystemParameters.LANGUAGE_SETTING == value); break;
                    case "LANGUAGE": b = (SystemParameters.LANGUAGE == value); break;
                    case "ToolStripStatus": b = (SystemParameters.ToolStripStatus == value); break;
                    case "SERVERPATH": b = (SystemParameters.SERVERPATH == value); break;
                    case "PhotoSourceDirectory": b = (SystemParameters.PhotoSourceDirectory == value); break;
                    case "PhotoTargetDirectory": b = (SystemParameters.PhotoTargetDirectory == value); break;
                    case "DefaultDatabaseBackupPath": b = (SystemParameters.DefaultDatabaseBackupPath == value); break;
                    case "DefaultDatabaseCopyPath": b = (SystemParameters.DefaultDatabaseCopyPath == value); break;
                    case "AutoDatabaseBackup": b = (SystemParameters.AutoDatabaseBackup == value); break;
                    case "EnableLoginForm": b = (SystemParameters.EnableLoginForm == value); break;
                    case "ImageProKeyProMACEnable": b = (SystemParameters.ImageProKeyProMACEnable == value); break;
                    case "CheckCPATH_ON": b = (SystemParameters.CheckCPATH_ON == value); break;
                    case "CheckCPATH_DELETE": b = (SystemParameters.CheckCPATH_DELETE == value); break;
                    case "CheckDirectoryExistbyIP": b = (SystemParameters.CheckDirectoryExistbyIP == value); break;
                    case "CheckDirectoryExistbyIP_timeout": b = (SystemParameters.CheckDirectoryExistbyIP_timeout == value); break;
                    case "ImageProCUSTOMER": b = (SystemParameters.ImageProCUSTOMER == value); break;
                    case "ImageProCUSTOM": b = (SystemParameters.ImageProCUSTOM == value); break;
                    case "ImageProImportEnable": b = (SystemParameters.ImageProImportEnable == value); break;
                    case "ImageProImportFile": b = (SystemParameters.ImageProImportFile == value); break;
                    case "ImageProImportUpdateFile": b = (SystemParameters.ImageProImportUpdateFile == value); break;
                    case "CorrectionSize": b = (SystemParameters.CorrectionSize == value); break;
                    case "Polygon_minDistance": b = (SystemParameters.Polygon_minDistance == value); break;
                    case "PatientAutoCHART_CODE": b = (SystemParameters.PatientAutoCHART_CODE == value); break;
                    case "PatientIDCARDcheck": b = (SystemParameters.PatientIDCARDcheck == value); break;
                    case "PatientIDCARDdupcheck": b = (SystemParameters.PatientIDCARDdupcheck == value); break;
                    case "DatabaseRestore": b = (SystemParameters.DatabaseRestore == value); break;
                    case "ImageProUpdatePath": b = (SystemParameters.ImageProUpdatePath == value); break;
                    case "ImageProADON": b = (SystemParameters.ImageProADON == value); break;
                    case "ImageProADBUTTOMON": b = (SystemParameters.ImageProADBUTTOMON == value); break;
                    case "ImageProADInterval": b = (SystemParameters.ImageProADInterval == value); break;
                    case "ImageProACCOUNTDATE": b = (SystemParameters.ImageProACCOUNTDATE == value); break;
                    case "ImageProACCOUNTID": b = (SystemParameters.ImageProACCOUNTID == value); break;
                    case "ImageProACCOUNTLASTDATE": b = (SystemParameters.ImageProACCOUNTLASTDATE == value); break;

                    case "ImageProACCOUNTSUM": b = (SystemParameters.ImageProACCOUNTSUM == value); break;
                    case "ImageProPREPAIDON": b = (SystemParameters.ImageProPREPAIDON == value); break;

                    // This setting is compared against the AesEncrypt result of the value in the
                    // grid, not against the plain text shown.
                    case "ImageProPREPAIDREMAIN": b = (SystemParameters.ImageProPREPAIDREMAIN == GlobalVar.AesEncrypt(value)); break;



                    // From here the photo and video names are compared with fields on
                    // PhotoManagements and VideoManagements instead of SystemParameters.
                    case "PhotoSourcePath": b = (PhotoManagements.PhotoSourcePath == value); break;
                    case "PhotoRemoveSource": b = (PhotoManagements.PhotoRemoveSource == value); break;
                    case "PhotoCopySource": b = (PhotoManagements.PhotoCopySource == value); break;
                    case "PhotoSourceCopyPath": b = (PhotoManagements.PhotoSourceCopyPath == value); break;
                    case "PhotoSavePath": b = (PhotoManagements.PhotoSavePath == value); break;
                    case "PhotoSaveCopy": b = (PhotoManagements.PhotoSaveCopy == value); break;
                    case "PhotoSaveCopyPath": b = (PhotoManagements.PhotoSaveCopyPath == value); break;

                    case "DefaultWaterMarkPath": b = (PhotoManagements.DefaultWaterMarkPath == value); break;
                    case "DefaultSlidePath": b = (PhotoManagements.DefaultSlidePath == value); break;

                    case "VideoSourcePath": b = (VideoManagements.VideoSourcePath == value); break;
                    case "VideoRemoveSource": b = (VideoManagements.VideoRemoveSource == value); break;
                    case "VideoCopySource": b = (VideoManagements.VideoCopySource == value); break;
                    case "VideoSourceCopyPath": b = (VideoManagements.VideoSourceCopyPath == value); break;
                    case "VideoSavePath": b = (VideoManagements.VideoSavePath == value); break;
                    case "VideoSaveCopy": b = (VideoManagements.VideoSaveCopy == value); break;
                    case "VideoSaveCopyPath": b = (VideoManagements.VideoSaveCopyPath == value); break;
                    case "VideoSnapshotPath": b = (VideoManagements.VideoSnapshotPath == value); break;

                    // A name with no case pops a message box for each such row on every group
                    // load, and b stays false.
                    default: FlexibleMessageBox.Show("[ERROR]CompareSetting_DB_and_Inifile, parameter = " + columnName + " NOT FOUND"); break;
                }

                return b;
            }
            catch(Exception ex)
            {
                Program.TRACKEX(ex);

                Console.WriteLine("[ERROR]CompareSetting_DB_and_Inifile(string" + columnName + ", string " + value + ")");
                // A comparison that throws, for example when a setting field's getter fails, is
                // logged and counted as a difference.
                return false;
            }
        }

        /// <summary>
        /// Checks each path setting in turn with GlobalVar.DirectoryFileExists and shows one report
        /// listing every path as either present or missing. Nothing in this class calls it; it
        /// reads only the static settings, not the grid.
        /// </summary>
        public void Check_Parameters()
        {
            #region 分別檢查各路徑參數是否存在
            // strline collects one report line per path in a fixed order. b becomes true as soon
            // as any path check fails.
            string strline = "";
            Boolean b = false;

            // Each block below has the same shape: a failed check appends the missing-directory
            // text and sets b, and a passing check appends OK.
            if (GlobalVar.DirectoryFileExists(SystemParameters.DefaultDatabaseCopyPath) == false)
            {
                strline = strline + "DefaultDatabaseCopyPath=\"" + SystemParameters.DefaultDatabaseCopyPath + "\" " + "目錄不存在" + "\n";
                b = true;
            }
            else
            { strline = strline + "DefaultDatabaseCopyPath=\"" + SystemParameters.DefaultDatabaseCopyPath + "\" " + "OK" + "\n"; }

            if (GlobalVar.DirectoryFileExists(SystemParameters.PhotoSourceDirectory) == false)
            {
                strline = strline + "PhotoSourceDirectory=\"" + SystemParameters.PhotoSourceDirectory + "\" " + "目錄不存在" + "\n";
                b = true;
            }
            else
            { strline = strline + "PhotoSourceDirectory=\"" + SystemParameters.PhotoSourceDirectory + "\" " + "OK" + "\n"; }


            if (GlobalVar.DirectoryFileExists(SystemParameters.PhotoTargetDirectory) == false)
            {
                strline = strline + "PhotoTargetDirectory=\"" + SystemParameters.PhotoTargetDirectory + "\" " + "目錄不存在" + "\n";
                b = true;
            }
            else
            { strline = strline + "PhotoTargetDirectory=\"" + SystemParameters.PhotoTargetDirectory + "\" " + "OK" + "\n"; }

            if (GlobalVar.DirectoryFileExists(PhotoManagements.PhotoSourcePath) == false)
            {
                strline = strline + "PhotoSourcePath=\"" + PhotoManagements.PhotoSourcePath + "\" " + "目錄不存在" + "\n";
                b = true;
            }
            else
            { strline = strline + "PhotoSourcePath=\"" + PhotoManagements.PhotoSourcePath + "\" " + "OK" + "\n"; }


            if (GlobalVar.DirectoryFileExists(PhotoManagements.PhotoSourceCopyPath) == false)
            {
                strline = strline + "PhotoSourceCopyPath=\"" + PhotoManagements.PhotoSourceCopyPath + "\" " + "目錄不存在" + "\n";
                b = true;
            }
            else
            { strline = strline + "PhotoSourceCopyPath=\"" + PhotoManagements.PhotoSourceCopyPath + "\" " + "OK" + "\n"; }

            if (GlobalVar.DirectoryFileExists(PhotoManagements.PhotoSavePath) == false)
            {
                strline = strline + "PhotoSavePath=\"" + PhotoManagements.PhotoSavePath + "\" " + "目錄不存在" + "\n";
                b = true;
            }
            else
            { strline = strline + "PhotoSavePath=\"" + PhotoManagements.PhotoSavePath + "\" " + "OK" + "\n"; }

            if (GlobalVar.DirectoryFileExists(PhotoManagements.PhotoSaveCopyPath) == false)
            {
                strline = strline + "PhotoSaveCopyPath=\"" + PhotoManagements.PhotoSaveCopyPath + "\" " + "目錄不存在" + "\n";
                b = true;
            }
            else
            { strline = strline + "PhotoSaveCopyPath=\"" + PhotoManagements.PhotoSaveCopyPath + "\" " + "OK" + "\n"; }

            if (GlobalVar.DirectoryFileExists(PhotoManagements.DefaultWaterMarkPath) == false)
            {
                strline = strline + "DefaultWaterMarkPath=\"" + PhotoManagements.DefaultWaterMarkPath + "\" " + "目錄不存在" + "\n";
                b = true;
            }
            else
            { strline = strline + "DefaultWaterMarkPath=\"" + PhotoManagements.DefaultWaterMarkPath + "\" " + "OK" + "\n"; }

            if (GlobalVar.DirectoryFileExists(PhotoManagements.DefaultSlidePath) == false)
            {
                strline = strline + "DefaultSlidePath=\"" + PhotoManagements.DefaultSlidePath + "\" " + "目錄不存在" + "\n";
                b = true;
            }
            else
            { strline = strline + "DefaultSlidePath=\"" + PhotoManagements.DefaultSlidePath + "\" " + "OK" + "\n"; }



            if (GlobalVar.DirectoryFileExists(VideoManagements.VideoSourcePath) == false)
            {
                strline = strline + "VideoSourcePath=\"" + VideoManagements.VideoSourcePath + "\" " + "目錄不存在" + "\n";
                b = true;
            }
            else
            { strline = strline + "VideoSourcePath=\"" + VideoManagements.VideoSourcePath + "\" " + "OK" + "\n"; }

            if (GlobalVar.DirectoryFileExists(VideoManagements.VideoSourceCopyPath) == false)
            {
                strline = strline + "VideoSourceCopyPath=\"" + VideoManagements.VideoSourceCopyPath + "\" " + "目錄不存在" + "\n";
                b = true;
            }
            else
            { strline = strline + "VideoSourceCopyPath=\"" + VideoManagements.VideoSourceCopyPath + "\" " + "OK" + "\n"; }

            if (GlobalVar.DirectoryFileExists(VideoManagements.VideoSavePath) == false)
            {
                strline = strline + "VideoSavePath=\"" + VideoManagements.VideoSavePath + "\" " + "目錄不存在" + "\n";
                b = true;
            }
            else
            { strline = strline + "VideoSavePath=\"" + VideoManagements.VideoSavePath + "\" " + "OK" + "\n"; }

            if (GlobalVar.DirectoryFileExists(VideoManagements.VideoSaveCopyPath) == false)
            {
                strline = strline + "VideoSaveCopyPath=\"" + VideoManagements.VideoSaveCopyPath + "\" " + "目錄不存在" + "\n";
                b = true;
            }
            else
            { strline = strline + "VideoSaveCopyPath=\"" + VideoManagements.VideoSaveCopyPath + "\" " + "OK" + "\n"; }

            if (GlobalVar.DirectoryFileExists(VideoManagements.VideoSnapshotPath) == false)
            {
                strline = strline + "VideoSnapshotPath=\"" + VideoManagements.VideoSnapshotPath + "\" " + "目錄不存在" + "\n";
                b = true;
            }
            else
            { strline = strline + "VideoSnapshotPath=\"" + VideoManagements.VideoSnapshotPath + "\" " + "OK" + "\n"; }

            #endregion

            // When every path passed, the report is shown with the all-correct message. Otherwise
            // it is shown with the error text and a Yes/No prompt.
            if (b == false)
            {
                FlexibleMessageBox.Show(GlobalVar.get_msg("所有路徑參數都正確") + "\n" + strline + "\n",GlobalVar.get_msg("參數檢查作業"));
            }
            else
            {
                FlexibleMessageBox.Show(GlobalVar.get_msg("路徑參數有錯") + ",:\n"
                    + strline
                    + GlobalVar.get_msg("要重新設定嗎") + "?\n", GlobalVar.get_msg("參數檢查作業"), MessageBoxButtons.YesNo);
            }
        }


        /// <summary>
        /// 顯示語言設定
        /// </summary>
        public void set_language()
        {
            // Each caption is looked up by the control's Name plus ".Text" (or ".HeaderText" for
            // grid columns), with the form's Name as the second argument.
            this.toolStrip2.Text = GlobalVar.get_index(this.toolStrip2.Name + ".Text", this.Name);
            this.btnFirst.Text = GlobalVar.get_index(this.btnFirst.Name + ".Text", this.Name);
            this.btnPrevious.Text = GlobalVar.get_index(this.btnPrevious.Name + ".Text", this.Name);
            this.btnNext.Text = GlobalVar.get_index(this.btnNext.Name + ".Text", this.Name);
            this.btnLast.Text = GlobalVar.get_index(this.btnLast.Name + ".Text", this.Name);
            this.btnInsert.Text = GlobalVar.get_index(this.btnInsert.Name + ".Text", this.Name);
            this.btnDelete.Text = GlobalVar.get_index(this.btnDelete.Name + ".Text", this.Name);
            this.btnUpdate.Text = GlobalVar.get_index(this.btnUpdate.Name + ".Text", this.Name);
            this.btnCancel.Text = GlobalVar.get_index(this.btnCancel.Name + ".Text", this.Name);
            this.btnSave.Text = GlobalVar.get_index(this.btnSave.Name + ".Text", this.Name);
            this.btnSearch.Text = GlobalVar.get_index(this.btnSearch.Name + ".Text", this.Name);
            this.btnExit.Text = GlobalVar.get_index(this.btnExit.Name + ".Text", this.Name);
            this.label1.Text = GlobalVar.get_index(this.label1.Name + ".Text", this.Name);
            this.label3.Text = GlobalVar.get_index(this.label3.Name + ".Text", this.Name);
            this.label2.Text = GlobalVar.get_index(this.label2.Name + ".Text", this.Name); 
            this.label5.Text = GlobalVar.get_index(this.label5.Name + ".Text", this.Name);
            this.label4.Text = GlobalVar.get_index(this.label4.Name + ".Text", this.Name);
            // The window title uses the form's own Name as the key, so it reads
            // ParameterForm.Text.
            this.Text = GlobalVar.get_index(this.Name + ".Text", this.Name);
            this.ColGroup.HeaderText = GlobalVar.get_index(this.ColGroup.Name + ".HeaderText", this.Name);
            this.ColCName.HeaderText = GlobalVar.get_index(this.ColCName.Name + ".HeaderText", this.Name);
            this.ColData.HeaderText = GlobalVar.get_index(this.ColData.Name + ".HeaderText", this.Name);
            this.ColGroupID.HeaderText = GlobalVar.get_index(this.ColGroupID.Name + ".HeaderText", this.Name);
            this.ColCMemo.HeaderText = GlobalVar.get_index(this.ColCMemo.Name + ".HeaderText", this.Name);
            this.ColBeginDate.HeaderText = GlobalVar.get_index(this.ColBeginDate.Name + ".HeaderText", this.Name);
            this.ColEndDate.HeaderText = GlobalVar.get_index(this.ColEndDate.Name + ".HeaderText", this.Name);
            // btnlabel1 reuses label1's key, so the button and the label in the title panel always
            // show the same caption.
            this.btnlabel1.Text = GlobalVar.get_index(this.label1.Name + ".Text", this.Name);
            this.label6.Text = GlobalVar.get_index(this.label6.Name + ".Text", this.Name);
        }

        /// <summary>
        /// Enabled only in edit mode through EnableInput. The chosen file's full path replaces
        /// txtDATA, and Save still has to be pressed to store it.
        /// </summary>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                using (System.Windows.Forms.OpenFileDialog ofd = new OpenFileDialog())
                {
                    // The first filter shows .csv and .txt files, and FilterIndex 1 selects it.
                    // The second filter lets any file be chosen.
                    ofd.Filter = @"csv/txt files (*.csv; *.txt)|*.csv;*.txt|All files (*.*)|*.*";
                    ofd.FilterIndex = 1;
                    ofd.RestoreDirectory = true;
                    // RestoreDirectory puts the process's current directory back after the dialog
                    // closes. This matters because the dialog starts from that directory on each
                    // use.
                    ofd.InitialDirectory = System.IO.Directory.GetCurrentDirectory();

                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        txtDATA.Text = ofd.FileName;
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                // A disposed-object failure is logged under its own label; any other exception
                // goes to the general catch. txtDATA is unchanged in both cases.
                Program.TRACKEX("ObjectDisposedException", ex);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }
        }

        /// <summary>
        /// The folder counterpart of btnSelectFile_Click, also enabled only in edit mode. The
        /// chosen folder path replaces txtDATA.
        /// </summary>
        private void btnSelectSavePath_Click(object sender, EventArgs e)
        {
            using (Ookii.Dialogs.VistaFolderBrowserDialog fd = new Ookii.Dialogs.VistaFolderBrowserDialog())
            {

                // Reset clears any earlier settings before the start folder and description are
                // set.
                fd.Reset();
                fd.SelectedPath = Directory.GetCurrentDirectory();
                fd.Description = "選擇目錄";

                // Passing the form as owner keeps the dialog modal to this window. Cancel leaves
                // txtDATA untouched.
                if (fd.ShowDialog(this) == DialogResult.OK)
                {
                    txtDATA.Text = fd.SelectedPath;
                }
            }
        }
    }
}
