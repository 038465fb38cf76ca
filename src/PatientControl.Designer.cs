namespace ImagePro
{
    partial class PatientControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlPatient = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnImages = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tabDir = new System.Windows.Forms.TabPage();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lstDirPhotos = new System.Windows.Forms.ListBox();
            this.listView2 = new System.Windows.Forms.ListView();
            this.panel6 = new System.Windows.Forms.Panel();
            this.lstDir = new System.Windows.Forms.ListBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.pnlPatient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabDir.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPatient
            // 
            this.pnlPatient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(139)))), ((int)(((byte)(197)))));
            this.pnlPatient.Controls.Add(this.btnRefresh);
            this.pnlPatient.Controls.Add(this.btnImages);
            this.pnlPatient.Controls.Add(this.btnExit);
            this.pnlPatient.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPatient.Location = new System.Drawing.Point(0, 0);
            this.pnlPatient.Name = "pnlPatient";
            this.pnlPatient.Size = new System.Drawing.Size(300, 46);
            this.pnlPatient.TabIndex = 25;
            this.pnlPatient.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPatient_Paint);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(134, 5);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(60, 24);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Visible = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnImages
            // 
            this.btnImages.Font = new System.Drawing.Font("新細明體", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImages.Location = new System.Drawing.Point(1, 1);
            this.btnImages.Name = "btnImages";
            this.btnImages.Size = new System.Drawing.Size(125, 44);
            this.btnImages.TabIndex = 34;
            this.btnImages.Text = "選擇目錄";
            this.btnImages.UseVisualStyleBackColor = true;
            this.btnImages.Visible = false;
            this.btnImages.Click += new System.EventHandler(this.Images_Click);
            // 
            // btnExit
            // 
            this.btnExit.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnExit.Location = new System.Drawing.Point(236, 3);
            this.btnExit.Margin = new System.Windows.Forms.Padding(4);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(60, 26);
            this.btnExit.TabIndex = 33;
            this.btnExit.Text = "離開";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Visible = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(114)))), ((int)(((byte)(146)))));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(300, 300);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.AutoSize = true;
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(114)))), ((int)(((byte)(146)))));
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(300, 328);
            this.panel3.TabIndex = 27;
            this.panel3.Scroll += new System.Windows.Forms.ScrollEventHandler(this.panel3_Scroll);
            this.panel3.Click += new System.EventHandler(this.panel3_Click);
            // 
            // panel4
            // 
            this.panel4.AutoScroll = true;
            this.panel4.AutoSize = true;
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(114)))), ((int)(((byte)(146)))));
            this.panel4.Controls.Add(this.panel3);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel4.Location = new System.Drawing.Point(0, 272);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(300, 328);
            this.panel4.TabIndex = 28;
            // 
            // tabDir
            // 
            this.tabDir.Controls.Add(this.panel5);
            this.tabDir.Controls.Add(this.panel6);
            this.tabDir.Location = new System.Drawing.Point(4, 33);
            this.tabDir.Name = "tabDir";
            this.tabDir.Padding = new System.Windows.Forms.Padding(3);
            this.tabDir.Size = new System.Drawing.Size(292, 189);
            this.tabDir.TabIndex = 4;
            this.tabDir.Text = "目錄";
            this.tabDir.UseVisualStyleBackColor = true;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.lstDirPhotos);
            this.panel5.Controls.Add(this.listView2);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(121, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(168, 183);
            this.panel5.TabIndex = 1;
            // 
            // lstDirPhotos
            // 
            this.lstDirPhotos.BackColor = System.Drawing.SystemColors.Window;
            this.lstDirPhotos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDirPhotos.FormattingEnabled = true;
            this.lstDirPhotos.HorizontalScrollbar = true;
            this.lstDirPhotos.IntegralHeight = false;
            this.lstDirPhotos.ItemHeight = 23;
            this.lstDirPhotos.Location = new System.Drawing.Point(0, 0);
            this.lstDirPhotos.Name = "lstDirPhotos";
            this.lstDirPhotos.Size = new System.Drawing.Size(168, 183);
            this.lstDirPhotos.Sorted = true;
            this.lstDirPhotos.TabIndex = 3;
            this.lstDirPhotos.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstDirPhotos_MouseDown);
            // 
            // listView2
            // 
            this.listView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView2.HideSelection = false;
            this.listView2.Location = new System.Drawing.Point(0, 0);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(168, 183);
            this.listView2.TabIndex = 0;
            this.listView2.UseCompatibleStateImageBehavior = false;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel6.Controls.Add(this.lstDir);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel6.Location = new System.Drawing.Point(3, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(118, 183);
            this.panel6.TabIndex = 0;
            // 
            // lstDir
            // 
            this.lstDir.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.lstDir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDir.FormattingEnabled = true;
            this.lstDir.HorizontalScrollbar = true;
            this.lstDir.IntegralHeight = false;
            this.lstDir.ItemHeight = 23;
            this.lstDir.Location = new System.Drawing.Point(0, 0);
            this.lstDir.Name = "lstDir";
            this.lstDir.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lstDir.Size = new System.Drawing.Size(114, 179);
            this.lstDir.TabIndex = 0;
            this.lstDir.Click += new System.EventHandler(this.lstDir_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabDir);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Font = new System.Drawing.Font("新細明體", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tabControl1.Location = new System.Drawing.Point(0, 46);
            this.tabControl1.MaximumSize = new System.Drawing.Size(300, 300);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(300, 226);
            this.tabControl1.TabIndex = 26;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.DoubleClick += new System.EventHandler(this.tabControl1_DoubleClick);
            // 
            // PatientControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pnlPatient);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("新細明體", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "PatientControl";
            this.Size = new System.Drawing.Size(300, 600);
            this.Load += new System.EventHandler(this.PatientControl_Load);
            this.pnlPatient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tabDir.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlPatient;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnImages;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.TabPage tabDir;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ListBox lstDirPhotos;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.ListBox lstDir;
        private System.Windows.Forms.TabControl tabControl1;
    }
}
