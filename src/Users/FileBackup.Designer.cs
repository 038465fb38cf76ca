namespace ImagePro.Users
{
    partial class FileBackup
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
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblPhotoBackupSource = new System.Windows.Forms.Label();
            this.lblPhotoBackupTarget = new System.Windows.Forms.Label();
            this.txtPhotoBackupSource = new System.Windows.Forms.TextBox();
            this.txtPhotoBackupTarget = new System.Windows.Forms.TextBox();
            this.btnPhotoBackupSource = new System.Windows.Forms.Button();
            this.btnPhotoBackupTarget = new System.Windows.Forms.Button();
            this.txtProcess = new System.Windows.Forms.TextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTimeNeed = new System.Windows.Forms.Label();
            this.txtTimeNeed = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(324, 70);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 35);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "確定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(414, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 35);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblPhotoBackupSource
            // 
            this.lblPhotoBackupSource.AutoSize = true;
            this.lblPhotoBackupSource.Location = new System.Drawing.Point(12, 16);
            this.lblPhotoBackupSource.Name = "lblPhotoBackupSource";
            this.lblPhotoBackupSource.Size = new System.Drawing.Size(77, 12);
            this.lblPhotoBackupSource.TabIndex = 1;
            this.lblPhotoBackupSource.Text = "照片來源目錄";
            // 
            // lblPhotoBackupTarget
            // 
            this.lblPhotoBackupTarget.AutoSize = true;
            this.lblPhotoBackupTarget.Location = new System.Drawing.Point(12, 42);
            this.lblPhotoBackupTarget.Name = "lblPhotoBackupTarget";
            this.lblPhotoBackupTarget.Size = new System.Drawing.Size(77, 12);
            this.lblPhotoBackupTarget.TabIndex = 1;
            this.lblPhotoBackupTarget.Text = "照片備份目錄";
            // 
            // txtPhotoBackupSource
            // 
            this.txtPhotoBackupSource.Location = new System.Drawing.Point(104, 11);
            this.txtPhotoBackupSource.Name = "txtPhotoBackupSource";
            this.txtPhotoBackupSource.Size = new System.Drawing.Size(358, 22);
            this.txtPhotoBackupSource.TabIndex = 2;
            // 
            // txtPhotoBackupTarget
            // 
            this.txtPhotoBackupTarget.Location = new System.Drawing.Point(104, 39);
            this.txtPhotoBackupTarget.Name = "txtPhotoBackupTarget";
            this.txtPhotoBackupTarget.Size = new System.Drawing.Size(358, 22);
            this.txtPhotoBackupTarget.TabIndex = 2;
            // 
            // btnPhotoBackupSource
            // 
            this.btnPhotoBackupSource.Image = global::ImagePro.Properties.Resources._33_Open_32;
            this.btnPhotoBackupSource.Location = new System.Drawing.Point(468, 11);
            this.btnPhotoBackupSource.Name = "btnPhotoBackupSource";
            this.btnPhotoBackupSource.Size = new System.Drawing.Size(30, 22);
            this.btnPhotoBackupSource.TabIndex = 0;
            this.btnPhotoBackupSource.UseVisualStyleBackColor = true;
            this.btnPhotoBackupSource.Click += new System.EventHandler(this.btnPhotoBackupSource_Click);
            // 
            // btnPhotoBackupTarget
            // 
            this.btnPhotoBackupTarget.Image = global::ImagePro.Properties.Resources._33_Open_32;
            this.btnPhotoBackupTarget.Location = new System.Drawing.Point(468, 39);
            this.btnPhotoBackupTarget.Name = "btnPhotoBackupTarget";
            this.btnPhotoBackupTarget.Size = new System.Drawing.Size(30, 22);
            this.btnPhotoBackupTarget.TabIndex = 0;
            this.btnPhotoBackupTarget.UseVisualStyleBackColor = true;
            this.btnPhotoBackupTarget.Click += new System.EventHandler(this.btnPhotoBackupTarget_Click);
            // 
            // txtProcess
            // 
            this.txtProcess.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtProcess.Location = new System.Drawing.Point(0, 0);
            this.txtProcess.Name = "txtProcess";
            this.txtProcess.Size = new System.Drawing.Size(510, 22);
            this.txtProcess.TabIndex = 3;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Location = new System.Drawing.Point(0, 22);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(510, 31);
            this.progressBar1.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Controls.Add(this.txtProcess);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 113);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(510, 53);
            this.panel1.TabIndex = 5;
            // 
            // lblTimeNeed
            // 
            this.lblTimeNeed.AutoSize = true;
            this.lblTimeNeed.Location = new System.Drawing.Point(13, 81);
            this.lblTimeNeed.Name = "lblTimeNeed";
            this.lblTimeNeed.Size = new System.Drawing.Size(76, 12);
            this.lblTimeNeed.TabIndex = 1;
            this.lblTimeNeed.Text = "處理時間(秒):";
            // 
            // txtTimeNeed
            // 
            this.txtTimeNeed.Location = new System.Drawing.Point(104, 78);
            this.txtTimeNeed.Name = "txtTimeNeed";
            this.txtTimeNeed.Size = new System.Drawing.Size(106, 22);
            this.txtTimeNeed.TabIndex = 2;
            // 
            // FileBackup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(510, 166);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtTimeNeed);
            this.Controls.Add(this.txtPhotoBackupTarget);
            this.Controls.Add(this.txtPhotoBackupSource);
            this.Controls.Add(this.lblTimeNeed);
            this.Controls.Add(this.lblPhotoBackupTarget);
            this.Controls.Add(this.lblPhotoBackupSource);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPhotoBackupSource);
            this.Controls.Add(this.btnPhotoBackupTarget);
            this.Controls.Add(this.btnOK);
            this.Name = "FileBackup";
            this.Text = "照片備份作業";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblPhotoBackupSource;
        private System.Windows.Forms.Label lblPhotoBackupTarget;
        private System.Windows.Forms.TextBox txtPhotoBackupSource;
        private System.Windows.Forms.TextBox txtPhotoBackupTarget;
        private System.Windows.Forms.Button btnPhotoBackupSource;
        private System.Windows.Forms.Button btnPhotoBackupTarget;
        private System.Windows.Forms.TextBox txtProcess;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTimeNeed;
        private System.Windows.Forms.TextBox txtTimeNeed;
    }
}
