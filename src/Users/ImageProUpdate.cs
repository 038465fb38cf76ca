/*
 * Lets the user choose a folder that holds a software update, then writes a batch file that copies
 * that folder over the program's startup directory. The constructor loads the saved path, colours
 * the path box black or red by whether the folder exists, and shows the form modally. The colour
 * check is repeated after browsing and after pressing Enter in the box. The shared setting
 * SystemSettings.SystemParameters.ImageProUpdatePath is read at start and overwritten only by a
 * folder chosen in the browse dialog. OK writes the batch file, copies it to the desktop and
 * creates a desktop shortcut to the running assembly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Reflection;

namespace ImagePro.Users
{
    public partial class ImageProUpdate : Form
    {
        /// <summary>
        /// The controls are created and wired to their handlers in InitializeComponent.
        /// </summary>
        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private Label lblImageProUpdatePath;
        private TextBox txtImageProUpdatePath;
        private Button btnImageProUpdatePath;

        public ImageProUpdate()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because it reads control Name values and sets
            // control Text, and the controls are null before that call.
            set_language();
            //從參數檔取得
            Console.WriteLine("ImageProUpdate_Load() - PhotoSourceDirectory = " + SystemSettings.SystemParameters.PhotoSourceDirectory);
            txtImageProUpdatePath.Text = SystemSettings.SystemParameters.ImageProUpdatePath;
            if (GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.ImageProUpdatePath))
            {
                txtImageProUpdatePath.ForeColor = Color.Black;
            }
            else
            {
                txtImageProUpdatePath.ForeColor = Color.Red;
            }
            // Because the dialog is shown inside the constructor, "new ImageProUpdate()" blocks
            // until the form closes.
            this.ShowDialog();
        }

        private void btnImageProUpdatePath_Click(object sender, EventArgs e)
        {
            using (Ookii.Dialogs.VistaFolderBrowserDialog fbd = new Ookii.Dialogs.VistaFolderBrowserDialog())
            {
                // The browser opens at the stored path, so the user starts from the last saved
                // choice.
                fbd.SelectedPath = SystemSettings.SystemParameters.ImageProUpdatePath;
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtImageProUpdatePath.Text = fbd.SelectedPath;
                    // The shared setting changes as soon as a folder is chosen, before OK is
                    // pressed, and Cancel does not restore the old value.
                    SystemSettings.SystemParameters.ImageProUpdatePath = txtImageProUpdatePath.Text;

                    if (GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.ImageProUpdatePath))
                    {
                        txtImageProUpdatePath.ForeColor = Color.Black;
                    }
                    else
                    {
                        txtImageProUpdatePath.ForeColor = Color.Red;
                    }
                }
            }
        }
        /// <summary>
        /// Cancel only reports the cancellation and closes; it writes no files and undoes no
        /// setting.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {

            FlexibleMessageBox.Show(GlobalVar.get_msg("取消作業"), "軟體更新檔設定作業");
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The batch file copies the folder of the text box, the one checked here.
                if (GlobalVar.DirectoryFileExists(txtImageProUpdatePath.Text) == false)
                {
                    FlexibleMessageBox.Show(GlobalVar.get_msg("作業失敗") + "\n目錄不存在 : " + SystemSettings.SystemParameters.ImageProUpdatePath, "軟體更新檔設定作業");
                }
                else
                {
                    // XCOPY /E copies every subfolder, including empty ones, and /Y overwrites
                    // existing files without asking. Both paths are quoted so that paths with
                    // spaces stay single arguments.
                    string str = "XCOPY /E /Y \"" + txtImageProUpdatePath.Text + "\" \"" + Application.StartupPath + "\"\r\n";
                    str += "ECHO ImagePro Update is Done\r\n";
                    // PAUSE keeps the console window open so the "Done" line stays visible.
                    str += "PAUSE";
                    Console.WriteLine("ImageProUpdate batch file content:\n" + str);
                    string path = Application.StartupPath + "\\ImageProUpdate.bat";
                    string desktopfolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                    // The file is written in Big5, so any path character that Big5 cannot encode
                    // is replaced in the batch text.
                    File.WriteAllText(path, str, Encoding.GetEncoding("big5"));
                    // The batch file lives in the startup directory, and a copy goes on the
                    // desktop; passing true makes a rerun overwrite the earlier desktop copy.
                    File.Copy(path, desktopfolder + "\\" + Path.GetFileName(path), true);

                    // The shortcut is named "ImagePro", is placed on the desktop, and points at
                    // the assembly file now running.
                    CreateShortcut("ImagePro", desktopfolder, Assembly.GetExecutingAssembly().Location);

                    FlexibleMessageBox.Show(GlobalVar.get_msg("作業完成"), "軟體更新檔設定作業");
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception skips the completion message and Close, so the form stays open
                // after the error is recorded.
                Program.TRACKEX(ex);
            }
        }
        /// <summary>
        /// Forwards unchanged to MainForm.CreateShortcut, which lets callers reach it through this
        /// class.
        /// </summary>
        public static void CreateShortcut(string shortcutName, string shortcutPath, string targetFileLocation)
        {
            MainForm.CreateShortcut(shortcutName, shortcutPath, targetFileLocation);
        }
        private void appShortcutToDesktop(string name, string path)//創捷徑
        {
            try
            {
                Shell32.Shell shell = new Shell32.Shell();
                string file = path + "\\" + name + ".lnk";
                if (File.Exists(file))
                    File.Delete(file);
                StreamWriter sw = new StreamWriter(file, false);
                sw.Close();
                Shell32.Folder folder = shell.NameSpace(path);
                Shell32.FolderItem link = folder.Items().Item(name + ".lnk");
                Shell32.ShellLinkObject symLink = (Shell32.ShellLinkObject)link.GetLink;
                symLink.Path = Assembly.GetExecutingAssembly().Location; //原始檔來源
                symLink.Description = "ImagePro";
                symLink.WorkingDirectory = Application.StartupPath.ToString();
                if (SystemSettings.SystemParameters.LANGUAGE_SETTING == "1")
                {
                    symLink.SetIconLocation(Application.StartupPath.ToString() + @"\hsImagePro.ico", 0);//檔案的icon
                }
                else if (SystemSettings.SystemParameters.LANGUAGE_SETTING == "2")
                {
                    symLink.SetIconLocation(Application.StartupPath.ToString() + @"\ImagePro64.ico", 0);//檔案的icon
                }
                else
                {
                    symLink.SetIconLocation(Application.StartupPath.ToString() + @"\hsImagePro.ico", 0);//檔案的icon
                }
                symLink.Save();
                //複製到桌面上
                string destinationPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\" + Path.GetFileName(file);                
                File.Copy(file, destinationPath, true);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }
        }

        /// <summary>
        /// Each caption is looked up by the key "&lt;control name&gt;.Text" within the section
        /// named after the form. For example, btnOK reads "btnOK.Text" under "ImageProUpdate", and
        /// the form's own title uses "ImageProUpdate.Text".
        /// </summary>
        public void set_language()
        {
            this.btnOK.Text = GlobalVar.get_index(btnOK.Name + ".Text", this.Name);
            this.btnCancel.Text = GlobalVar.get_index(btnCancel.Name + ".Text", this.Name);

            this.lblImageProUpdatePath.Text = GlobalVar.get_index(lblImageProUpdatePath.Name + ".Text", this.Name);
            this.textBox1.Text = GlobalVar.get_index(textBox1.Name + ".Text", this.Name);
            this.Text = GlobalVar.get_index(this.Name + ".Text", this.Name);
        }

        /// <summary>
        /// Pressing Enter only recolours the box; the typed path is not saved to the setting,
        /// though OK still uses the box's text.
        /// </summary>
        private void txtImageProUpdatePath_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (GlobalVar.DirectoryFileExists(txtImageProUpdatePath.Text))
                {
                    txtImageProUpdatePath.ForeColor = Color.Black;
                }
                else
                {
                    txtImageProUpdatePath.ForeColor = Color.Red;
                }
            }
        }
        /// <summary>
        /// 清除所有使用中的資源
        /// </summary>
        /// <param name="disposing">
        /// 如果應該處置受控資源則為 true，否則為 false。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Only the disposing path releases the component container; base.Dispose runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Holds the red multiline note shown beside the buttons; set_language replaces its
        /// designer text.
        /// </summary>
        private TextBox textBox1;

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblImageProUpdatePath = new System.Windows.Forms.Label();
            this.txtImageProUpdatePath = new System.Windows.Forms.TextBox();
            this.btnImageProUpdatePath = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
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
            // lblImageProUpdatePath
            // 
            this.lblImageProUpdatePath.AutoSize = true;
            this.lblImageProUpdatePath.Location = new System.Drawing.Point(12, 16);
            this.lblImageProUpdatePath.Name = "lblImageProUpdatePath";
            this.lblImageProUpdatePath.Size = new System.Drawing.Size(77, 12);
            this.lblImageProUpdatePath.TabIndex = 1;
            this.lblImageProUpdatePath.Text = "軟體更新目錄";
            // 
            // txtImageProUpdatePath
            // 
            this.txtImageProUpdatePath.Location = new System.Drawing.Point(104, 11);
            this.txtImageProUpdatePath.Name = "txtImageProUpdatePath";
            this.txtImageProUpdatePath.Size = new System.Drawing.Size(358, 22);
            this.txtImageProUpdatePath.TabIndex = 2;
            this.txtImageProUpdatePath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtImageProUpdatePath_KeyDown);
            // 
            // btnImageProUpdatePath
            // 
            this.btnImageProUpdatePath.Image = global::ImagePro.Properties.Resources._33_Open_32;
            this.btnImageProUpdatePath.Location = new System.Drawing.Point(468, 11);
            this.btnImageProUpdatePath.Name = "btnImageProUpdatePath";
            this.btnImageProUpdatePath.Size = new System.Drawing.Size(30, 22);
            this.btnImageProUpdatePath.TabIndex = 0;
            this.btnImageProUpdatePath.UseVisualStyleBackColor = true;
            this.btnImageProUpdatePath.Click += new System.EventHandler(this.btnImageProUpdatePath_Click);
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.textBox1.ForeColor = System.Drawing.Color.Red;
            this.textBox1.Location = new System.Drawing.Point(15, 62);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(298, 42);
            this.textBox1.TabIndex = 3;
            this.textBox1.Text = "會產生一個更新批次檔和主程式捷徑在程式目錄與桌面上";
            // 
            // ImageProUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(510, 119);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.txtImageProUpdatePath);
            this.Controls.Add(this.lblImageProUpdatePath);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnImageProUpdatePath);
            this.Controls.Add(this.btnOK);
            this.Name = "ImageProUpdate";
            this.Text = "軟體更新檔設定作業";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
