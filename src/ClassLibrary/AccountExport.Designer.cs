namespace ImagePro.ClassLibrary
{
    partial class AccountExport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnSavePath = new System.Windows.Forms.Button();
            this.btnTableExport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSelectSavePath = new System.Windows.Forms.Button();
            this.txtSavePath = new System.Windows.Forms.TextBox();
            this.btnACCOUNTDATE = new System.Windows.Forms.Button();
            this.btnACCOUNTLASTDATE = new System.Windows.Forms.Button();
            this.btnACCOUNTSUM = new System.Windows.Forms.Button();
            this.txtACCOUNTDATE = new System.Windows.Forms.TextBox();
            this.txtACCOUNTLASTDATE = new System.Windows.Forms.TextBox();
            this.txtACCOUNTSUM = new System.Windows.Forms.TextBox();
            this.txtACCOUNTID = new System.Windows.Forms.TextBox();
            this.btnACCOUNTID = new System.Windows.Forms.Button();
            this.txtAccountMonth = new System.Windows.Forms.TextBox();
            this.btnAccountMonth = new System.Windows.Forms.Button();
            this.btnEstimate = new System.Windows.Forms.Button();
            this.btnSUM = new System.Windows.Forms.Button();
            this.txtStartDate = new System.Windows.Forms.TextBox();
            this.btnStartDate = new System.Windows.Forms.Button();
            this.txtEndDate = new System.Windows.Forms.TextBox();
            this.btnEndDate = new System.Windows.Forms.Button();
            this.btnAccountMonth1 = new System.Windows.Forms.Button();
            this.btnStartDate1 = new System.Windows.Forms.Button();
            this.btnEndDate1 = new System.Windows.Forms.Button();
            this.btnSUMTable = new System.Windows.Forms.Button();
            this.btnEstimateToday = new System.Windows.Forms.Button();
            this.txtACCOUNTSUMTODAY = new System.Windows.Forms.TextBox();
            this.btnACCOUNTSUMTODAY = new System.Windows.Forms.Button();
            this.btnPrePaidREMAIN = new System.Windows.Forms.Button();
            this.btnPrePaidADD = new System.Windows.Forms.Button();
            this.txtPrePaidREMAIN = new System.Windows.Forms.TextBox();
            this.txtPrePaidADD = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnSavePath
            // 
            this.btnSavePath.Location = new System.Drawing.Point(40, 267);
            this.btnSavePath.Name = "btnSavePath";
            this.btnSavePath.Size = new System.Drawing.Size(94, 22);
            this.btnSavePath.TabIndex = 1;
            this.btnSavePath.Text = "儲存表單目錄";
            this.btnSavePath.UseVisualStyleBackColor = true;
            // 
            // btnTableExport
            // 
            this.btnTableExport.Location = new System.Drawing.Point(263, 360);
            this.btnTableExport.Name = "btnTableExport";
            this.btnTableExport.Size = new System.Drawing.Size(89, 37);
            this.btnTableExport.TabIndex = 3;
            this.btnTableExport.Text = "匯出詳細表單";
            this.btnTableExport.UseVisualStyleBackColor = true;
            this.btnTableExport.Click += new System.EventHandler(this.TableExport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(470, 360);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(61, 37);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Exit";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSelectSavePath
            // 
            this.btnSelectSavePath.Image = global::ImagePro.Properties.Resources._33_Open_32;
            this.btnSelectSavePath.Location = new System.Drawing.Point(472, 267);
            this.btnSelectSavePath.Name = "btnSelectSavePath";
            this.btnSelectSavePath.Size = new System.Drawing.Size(30, 22);
            this.btnSelectSavePath.TabIndex = 4;
            this.btnSelectSavePath.UseVisualStyleBackColor = true;
            this.btnSelectSavePath.Click += new System.EventHandler(this.btnSelectSavePath_Click);
            // 
            // txtSavePath
            // 
            this.txtSavePath.Location = new System.Drawing.Point(169, 267);
            this.txtSavePath.Name = "txtSavePath";
            this.txtSavePath.Size = new System.Drawing.Size(297, 22);
            this.txtSavePath.TabIndex = 0;
            // 
            // btnACCOUNTDATE
            // 
            this.btnACCOUNTDATE.Location = new System.Drawing.Point(40, 126);
            this.btnACCOUNTDATE.Name = "btnACCOUNTDATE";
            this.btnACCOUNTDATE.Size = new System.Drawing.Size(94, 22);
            this.btnACCOUNTDATE.TabIndex = 1;
            this.btnACCOUNTDATE.Text = "每月結算日";
            this.btnACCOUNTDATE.UseVisualStyleBackColor = true;
            // 
            // btnACCOUNTLASTDATE
            // 
            this.btnACCOUNTLASTDATE.Location = new System.Drawing.Point(40, 155);
            this.btnACCOUNTLASTDATE.Name = "btnACCOUNTLASTDATE";
            this.btnACCOUNTLASTDATE.Size = new System.Drawing.Size(94, 22);
            this.btnACCOUNTLASTDATE.TabIndex = 1;
            this.btnACCOUNTLASTDATE.Text = "最後結算日";
            this.btnACCOUNTLASTDATE.UseVisualStyleBackColor = true;
            // 
            // btnACCOUNTSUM
            // 
            this.btnACCOUNTSUM.Location = new System.Drawing.Point(40, 320);
            this.btnACCOUNTSUM.Name = "btnACCOUNTSUM";
            this.btnACCOUNTSUM.Size = new System.Drawing.Size(94, 22);
            this.btnACCOUNTSUM.TabIndex = 1;
            this.btnACCOUNTSUM.Text = "月結算總數";
            this.btnACCOUNTSUM.UseVisualStyleBackColor = true;
            // 
            // txtACCOUNTDATE
            // 
            this.txtACCOUNTDATE.Enabled = false;
            this.txtACCOUNTDATE.Location = new System.Drawing.Point(169, 126);
            this.txtACCOUNTDATE.Name = "txtACCOUNTDATE";
            this.txtACCOUNTDATE.Size = new System.Drawing.Size(164, 22);
            this.txtACCOUNTDATE.TabIndex = 0;
            // 
            // txtACCOUNTLASTDATE
            // 
            this.txtACCOUNTLASTDATE.Enabled = false;
            this.txtACCOUNTLASTDATE.Location = new System.Drawing.Point(169, 155);
            this.txtACCOUNTLASTDATE.Name = "txtACCOUNTLASTDATE";
            this.txtACCOUNTLASTDATE.Size = new System.Drawing.Size(164, 22);
            this.txtACCOUNTLASTDATE.TabIndex = 0;
            this.txtACCOUNTLASTDATE.Text = "yyyy/MM/dd";
            // 
            // txtACCOUNTSUM
            // 
            this.txtACCOUNTSUM.Enabled = false;
            this.txtACCOUNTSUM.ForeColor = System.Drawing.Color.Red;
            this.txtACCOUNTSUM.Location = new System.Drawing.Point(169, 320);
            this.txtACCOUNTSUM.Name = "txtACCOUNTSUM";
            this.txtACCOUNTSUM.Size = new System.Drawing.Size(164, 22);
            this.txtACCOUNTSUM.TabIndex = 0;
            // 
            // txtACCOUNTID
            // 
            this.txtACCOUNTID.Enabled = false;
            this.txtACCOUNTID.Location = new System.Drawing.Point(169, 22);
            this.txtACCOUNTID.Name = "txtACCOUNTID";
            this.txtACCOUNTID.Size = new System.Drawing.Size(164, 22);
            this.txtACCOUNTID.TabIndex = 0;
            // 
            // btnACCOUNTID
            // 
            this.btnACCOUNTID.Location = new System.Drawing.Point(40, 22);
            this.btnACCOUNTID.Name = "btnACCOUNTID";
            this.btnACCOUNTID.Size = new System.Drawing.Size(94, 22);
            this.btnACCOUNTID.TabIndex = 1;
            this.btnACCOUNTID.Text = "使用者ID";
            this.btnACCOUNTID.UseVisualStyleBackColor = true;
            // 
            // txtAccountMonth
            // 
            this.txtAccountMonth.Location = new System.Drawing.Point(169, 183);
            this.txtAccountMonth.Name = "txtAccountMonth";
            this.txtAccountMonth.Size = new System.Drawing.Size(164, 22);
            this.txtAccountMonth.TabIndex = 0;
            this.txtAccountMonth.Text = "yyyy/MM";
            // 
            // btnAccountMonth
            // 
            this.btnAccountMonth.Location = new System.Drawing.Point(40, 183);
            this.btnAccountMonth.Name = "btnAccountMonth";
            this.btnAccountMonth.Size = new System.Drawing.Size(94, 22);
            this.btnAccountMonth.TabIndex = 1;
            this.btnAccountMonth.Text = "結算月份";
            this.btnAccountMonth.UseVisualStyleBackColor = true;
            // 
            // btnEstimate
            // 
            this.btnEstimate.Location = new System.Drawing.Point(113, 360);
            this.btnEstimate.Name = "btnEstimate";
            this.btnEstimate.Size = new System.Drawing.Size(61, 37);
            this.btnEstimate.TabIndex = 3;
            this.btnEstimate.Text = "月試算";
            this.btnEstimate.UseVisualStyleBackColor = true;
            this.btnEstimate.Click += new System.EventHandler(this.btnEstimate_Click);
            // 
            // btnSUM
            // 
            this.btnSUM.BackColor = System.Drawing.Color.LemonChiffon;
            this.btnSUM.Location = new System.Drawing.Point(187, 360);
            this.btnSUM.Name = "btnSUM";
            this.btnSUM.Size = new System.Drawing.Size(61, 37);
            this.btnSUM.TabIndex = 3;
            this.btnSUM.Text = "月結算";
            this.btnSUM.UseVisualStyleBackColor = false;
            this.btnSUM.Click += new System.EventHandler(this.btnSUM_Click);
            // 
            // txtStartDate
            // 
            this.txtStartDate.Location = new System.Drawing.Point(169, 211);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Size = new System.Drawing.Size(164, 22);
            this.txtStartDate.TabIndex = 0;
            this.txtStartDate.Text = "yyyy/MM/dd";
            // 
            // btnStartDate
            // 
            this.btnStartDate.Location = new System.Drawing.Point(40, 211);
            this.btnStartDate.Name = "btnStartDate";
            this.btnStartDate.Size = new System.Drawing.Size(94, 22);
            this.btnStartDate.TabIndex = 1;
            this.btnStartDate.Text = "結算開始日";
            this.btnStartDate.UseVisualStyleBackColor = true;
            this.btnStartDate.Click += new System.EventHandler(this.btnStartDate_Click);
            // 
            // txtEndDate
            // 
            this.txtEndDate.Location = new System.Drawing.Point(169, 239);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Size = new System.Drawing.Size(164, 22);
            this.txtEndDate.TabIndex = 0;
            this.txtEndDate.Text = "yyyy/MM/dd";
            // 
            // btnEndDate
            // 
            this.btnEndDate.Location = new System.Drawing.Point(40, 239);
            this.btnEndDate.Name = "btnEndDate";
            this.btnEndDate.Size = new System.Drawing.Size(94, 22);
            this.btnEndDate.TabIndex = 1;
            this.btnEndDate.Text = "結算結束日";
            this.btnEndDate.UseVisualStyleBackColor = true;
            this.btnEndDate.Click += new System.EventHandler(this.btnEndDate_Click);
            // 
            // btnAccountMonth1
            // 
            this.btnAccountMonth1.Image = global::ImagePro.Properties.Resources.calendar_icon1;
            this.btnAccountMonth1.Location = new System.Drawing.Point(352, 181);
            this.btnAccountMonth1.Name = "btnAccountMonth1";
            this.btnAccountMonth1.Size = new System.Drawing.Size(21, 23);
            this.btnAccountMonth1.TabIndex = 62;
            this.btnAccountMonth1.UseVisualStyleBackColor = true;
            this.btnAccountMonth1.Click += new System.EventHandler(this.btnAccountMonth_Click);
            // 
            // btnStartDate1
            // 
            this.btnStartDate1.Image = global::ImagePro.Properties.Resources.calendar_icon1;
            this.btnStartDate1.Location = new System.Drawing.Point(352, 208);
            this.btnStartDate1.Name = "btnStartDate1";
            this.btnStartDate1.Size = new System.Drawing.Size(21, 23);
            this.btnStartDate1.TabIndex = 62;
            this.btnStartDate1.UseVisualStyleBackColor = true;
            this.btnStartDate1.Click += new System.EventHandler(this.btnStartDate_Click);
            // 
            // btnEndDate1
            // 
            this.btnEndDate1.Image = global::ImagePro.Properties.Resources.calendar_icon1;
            this.btnEndDate1.Location = new System.Drawing.Point(352, 237);
            this.btnEndDate1.Name = "btnEndDate1";
            this.btnEndDate1.Size = new System.Drawing.Size(21, 23);
            this.btnEndDate1.TabIndex = 62;
            this.btnEndDate1.UseVisualStyleBackColor = true;
            this.btnEndDate1.Click += new System.EventHandler(this.btnEndDate_Click);
            // 
            // btnSUMTable
            // 
            this.btnSUMTable.Location = new System.Drawing.Point(367, 360);
            this.btnSUMTable.Name = "btnSUMTable";
            this.btnSUMTable.Size = new System.Drawing.Size(89, 37);
            this.btnSUMTable.TabIndex = 3;
            this.btnSUMTable.Text = "匯出月結表單";
            this.btnSUMTable.UseVisualStyleBackColor = true;
            this.btnSUMTable.Click += new System.EventHandler(this.btnSUMTable_Click);
            // 
            // btnEstimateToday
            // 
            this.btnEstimateToday.Location = new System.Drawing.Point(40, 360);
            this.btnEstimateToday.Name = "btnEstimateToday";
            this.btnEstimateToday.Size = new System.Drawing.Size(61, 37);
            this.btnEstimateToday.TabIndex = 3;
            this.btnEstimateToday.Text = "日試算";
            this.btnEstimateToday.UseVisualStyleBackColor = true;
            this.btnEstimateToday.Click += new System.EventHandler(this.btnEstimateToday_Click);
            // 
            // txtACCOUNTSUMTODAY
            // 
            this.txtACCOUNTSUMTODAY.Enabled = false;
            this.txtACCOUNTSUMTODAY.ForeColor = System.Drawing.Color.Red;
            this.txtACCOUNTSUMTODAY.Location = new System.Drawing.Point(169, 295);
            this.txtACCOUNTSUMTODAY.Name = "txtACCOUNTSUMTODAY";
            this.txtACCOUNTSUMTODAY.Size = new System.Drawing.Size(164, 22);
            this.txtACCOUNTSUMTODAY.TabIndex = 0;
            // 
            // btnACCOUNTSUMTODAY
            // 
            this.btnACCOUNTSUMTODAY.Location = new System.Drawing.Point(40, 295);
            this.btnACCOUNTSUMTODAY.Name = "btnACCOUNTSUMTODAY";
            this.btnACCOUNTSUMTODAY.Size = new System.Drawing.Size(94, 22);
            this.btnACCOUNTSUMTODAY.TabIndex = 1;
            this.btnACCOUNTSUMTODAY.Text = "日結算總數";
            this.btnACCOUNTSUMTODAY.UseVisualStyleBackColor = true;
            // 
            // btnPrePaidREMAIN
            // 
            this.btnPrePaidREMAIN.Location = new System.Drawing.Point(40, 50);
            this.btnPrePaidREMAIN.Name = "btnPrePaidREMAIN";
            this.btnPrePaidREMAIN.Size = new System.Drawing.Size(94, 22);
            this.btnPrePaidREMAIN.TabIndex = 1;
            this.btnPrePaidREMAIN.Text = "預付結餘";
            this.btnPrePaidREMAIN.UseVisualStyleBackColor = true;
            this.btnPrePaidREMAIN.Click += new System.EventHandler(this.btnPrePaidREMAIN_Click);
            // 
            // btnPrePaidADD
            // 
            this.btnPrePaidADD.Location = new System.Drawing.Point(40, 78);
            this.btnPrePaidADD.Name = "btnPrePaidADD";
            this.btnPrePaidADD.Size = new System.Drawing.Size(94, 22);
            this.btnPrePaidADD.TabIndex = 1;
            this.btnPrePaidADD.Text = "預付加值";
            this.btnPrePaidADD.UseVisualStyleBackColor = true;
            this.btnPrePaidADD.Click += new System.EventHandler(this.btnPrePaidADD_Click);
            // 
            // txtPrePaidREMAIN
            // 
            this.txtPrePaidREMAIN.Location = new System.Drawing.Point(169, 50);
            this.txtPrePaidREMAIN.Name = "txtPrePaidREMAIN";
            this.txtPrePaidREMAIN.Size = new System.Drawing.Size(164, 22);
            this.txtPrePaidREMAIN.TabIndex = 0;
            // 
            // txtPrePaidADD
            // 
            this.txtPrePaidADD.Location = new System.Drawing.Point(169, 78);
            this.txtPrePaidADD.Name = "txtPrePaidADD";
            this.txtPrePaidADD.Size = new System.Drawing.Size(164, 22);
            this.txtPrePaidADD.TabIndex = 0;
            // 
            // AccountExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(587, 427);
            this.Controls.Add(this.btnEndDate1);
            this.Controls.Add(this.btnStartDate1);
            this.Controls.Add(this.btnAccountMonth1);
            this.Controls.Add(this.btnSelectSavePath);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSUM);
            this.Controls.Add(this.btnEstimateToday);
            this.Controls.Add(this.btnEstimate);
            this.Controls.Add(this.btnSUMTable);
            this.Controls.Add(this.btnTableExport);
            this.Controls.Add(this.btnSavePath);
            this.Controls.Add(this.btnAccountMonth);
            this.Controls.Add(this.btnACCOUNTSUMTODAY);
            this.Controls.Add(this.btnACCOUNTSUM);
            this.Controls.Add(this.btnEndDate);
            this.Controls.Add(this.btnStartDate);
            this.Controls.Add(this.btnACCOUNTLASTDATE);
            this.Controls.Add(this.btnACCOUNTID);
            this.Controls.Add(this.btnPrePaidREMAIN);
            this.Controls.Add(this.btnPrePaidADD);
            this.Controls.Add(this.btnACCOUNTDATE);
            this.Controls.Add(this.txtACCOUNTID);
            this.Controls.Add(this.txtSavePath);
            this.Controls.Add(this.txtEndDate);
            this.Controls.Add(this.txtPrePaidREMAIN);
            this.Controls.Add(this.txtPrePaidADD);
            this.Controls.Add(this.txtACCOUNTDATE);
            this.Controls.Add(this.txtStartDate);
            this.Controls.Add(this.txtAccountMonth);
            this.Controls.Add(this.txtACCOUNTSUMTODAY);
            this.Controls.Add(this.txtACCOUNTLASTDATE);
            this.Controls.Add(this.txtACCOUNTSUM);
            this.Name = "AccountExport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AccountExport";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnSavePath;
        private System.Windows.Forms.Button btnTableExport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSelectSavePath;
        private System.Windows.Forms.TextBox txtSavePath;
        private System.Windows.Forms.Button btnACCOUNTDATE;
        private System.Windows.Forms.Button btnACCOUNTLASTDATE;
        private System.Windows.Forms.Button btnACCOUNTSUM;
        private System.Windows.Forms.TextBox txtACCOUNTDATE;
        private System.Windows.Forms.TextBox txtACCOUNTLASTDATE;
        private System.Windows.Forms.TextBox txtACCOUNTSUM;
        private System.Windows.Forms.TextBox txtACCOUNTID;
        private System.Windows.Forms.Button btnACCOUNTID;
        private System.Windows.Forms.TextBox txtAccountMonth;
        private System.Windows.Forms.Button btnAccountMonth;
        private System.Windows.Forms.Button btnEstimate;
        private System.Windows.Forms.Button btnSUM;
        private System.Windows.Forms.TextBox txtStartDate;
        private System.Windows.Forms.Button btnStartDate;
        private System.Windows.Forms.TextBox txtEndDate;
        private System.Windows.Forms.Button btnEndDate;
        private System.Windows.Forms.Button btnAccountMonth1;
        private System.Windows.Forms.Button btnStartDate1;
        private System.Windows.Forms.Button btnEndDate1;
        private System.Windows.Forms.Button btnSUMTable;
        private System.Windows.Forms.Button btnEstimateToday;
        private System.Windows.Forms.TextBox txtACCOUNTSUMTODAY;
        private System.Windows.Forms.Button btnACCOUNTSUMTODAY;
        private System.Windows.Forms.Button btnPrePaidREMAIN;
        private System.Windows.Forms.Button btnPrePaidADD;
        private System.Windows.Forms.TextBox txtPrePaidREMAIN;
        private System.Windows.Forms.TextBox txtPrePaidADD;
    }
}
