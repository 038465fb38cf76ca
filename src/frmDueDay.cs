/*
 * Lets the user view and replace a due day stored in a hardware key's memory, accessed through
 * R4SmartClass.Rockey4S. Both the constructor and btnOK_Click first locate and open a key with
 * keypro_FindandOpen, trying three fixed parameter sets in turn. They then read the key's memory
 * with KeyPro_ReadMomory and pass it through GlobalVar.AesDecrypt. The decrypted text holds a
 * 17-character QrCode followed by an 8-character day; btnOK_Click keeps the QrCode, appends the
 * new day, encrypts it and writes it back with KeyPro_WriteMemory. It also mirrors the day into
 * GlobalVar, SystemSettings and, when an old day existed, the SETUP table.
 */
using R4SmartClass;
using System;
using System.Windows.Forms;

namespace ImagePro
{
    public partial class frmDueDay : Form
    {
        /// <summary>
        /// Its Rockey call takes a command code, a handle, two uint and four ushort arguments and a
        /// byte buffer. Every check below treats a return of 0 as success.
        /// </summary>
        Rockey4S r4s = new Rockey4S();
        /// <summary>
        /// Command codes passed as the first Rockey argument; only RY_FIND, RY_OPEN, RY_READ and
        /// RY_WRITE are used in this form.
        /// </summary>
        const ushort RY_FIND = 1;
        const ushort RY_FIND_NEXT = 2;
        const ushort RY_OPEN = 3;
        const ushort RY_CLOSE = 4;
        const ushort RY_READ = 5;
        const ushort RY_WRITE = 6;
        const ushort RY_RANDOM = 7;
        const ushort RY_SEED = 8;
        const ushort RY_WRITE_USERID = 9;
        const ushort RY_READ_USERID = 10;
        const ushort RY_SET_MOUDLE = 11;
        const ushort RY_CHECK_MOUDLE = 12;
        const ushort RY_WRITE_ARITHMETIC = 13;
        const ushort RY_CALCULATE1 = 14;
        const ushort RY_CALCULATE2 = 15;
        const ushort RY_CALCULATE3 = 16;
        const ushort RY_DECREASE = 17;

        /// <summary>
        /// Only element 0 is used: RY_FIND and RY_OPEN fill it, and the read and write calls pass
        /// it back. A key must therefore be opened before its memory is accessed.
        /// </summary>
        private ushort[] m_Handle = new ushort[32];

        public frmDueDay()
        {
            InitializeComponent();

            ///keypro_FindandOpen                              
            if ( (!keypro_FindandOpen(28465, 20624, 28427, 24732)) &&
                 (!keypro_FindandOpen(36913, 41884, 40971, 25436)) &&
                 (!keypro_FindandOpen(50252, 51448, 1945, 50235)) )
            {
                // The && chain stops at the first parameter set that opens a key; this box appears
                // only when all three fail. The return leaves the form built but with the day
                // boxes unfilled.
                FlexibleMessageBox.Show(GlobalVar.get_msg("沒有授權軟件狗，無法執行"));
                return;
            }

            // A failed read yields an empty string from KeyPro_ReadMomory after that method shows
            // its own error box.
            string strDueDate = GlobalVar.AesDecrypt( KeyPro_ReadMomory() );
            if (strDueDate != "")
            {
                // Needs 25 characters: 17 for the QrCode prefix and 8 for the day. For example, a
                // 30-character text gives the day from index 17 to 24 and ignores the rest.
                if (strDueDate.Length >= 17 + 8)
                {
                    string QrCode = strDueDate.Substring( 0, 17 );
                    string DueDay = strDueDate.Substring( 17, 8 );
                    GlobalVar.DUEDATE = DueDay;
                    txtOldDay.Text = DueDay;
                }
                else
                {
                    // Text too short to hold a day clears the box; an empty decrypt result skips
                    // this block and leaves the box as it was.
                    txtOldDay.Text = "";
                }
            }
            txtNewDay.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Reopens the key on every click, so the check also runs when the constructor's
                // open failed.
                if ( (!keypro_FindandOpen(28465, 20624, 28427, 24732)) &&
                     (!keypro_FindandOpen(36913, 41884, 40971, 25436)) &&
                     (!keypro_FindandOpen(50252, 51448, 1945, 50235)) )
                {
                    FlexibleMessageBox.Show(GlobalVar.get_msg("沒有授權軟件狗，無法執行"));
                    return;
                }

                string QrCode = "";
                string OldDay = "";
                string strDueDate = GlobalVar.AesDecrypt( KeyPro_ReadMomory() );

                // QrCode and OldDay stay empty when the decrypted text is short, so the writes
                // below keep whatever prefix exists, possibly none.
                if (strDueDate.Length >= 17)
                {
                    QrCode = strDueDate.Substring(0, 17);
                }
                if (strDueDate.Length >= 17 + 8)
                {
                    OldDay = strDueDate.Substring( 17, 8 );
                    GlobalVar.DUEDATE = OldDay;
                }

                // An empty new day rewrites only the QrCode and drops any stored day. Both
                // outcomes show an error text and close the form.
                if ( txtNewDay.Text.Length == 0 )
                {
                    if (KeyPro_WriteMemory( GlobalVar.AesEncrypt( QrCode ) ) == false)
                    {
                        FlexibleMessageBox.Show("[ERROR]KeyPro_WriteMemory Error");
                        Close();
                    }
                    else
                    {
                        FlexibleMessageBox.Show("[ERROR]KeyPro_WriteMemory, Due Day is NOT SET");
                        Close();
                    }
                }
                else if ( txtNewDay.Text.Length >= 8 )
                {
                    // Only the first 8 characters count; for example, "1234567890" stores
                    // "12345678". No check is made that they form a date.
                    GlobalVar.DUEDATE = txtNewDay.Text.Substring(0, 8);
                    ///ImagePro System Set value
                    SystemSettings.SystemParameters.ImageProDUEDATE = GlobalVar.DUEDATE;

                    // The key now holds the QrCode followed by the 8-character day, which is the
                    // layout the constructor splits at index 17.
                    if ( KeyPro_WriteMemory( GlobalVar.AesEncrypt( QrCode + GlobalVar.DUEDATE ) ) == false)
                    {
                        FlexibleMessageBox.Show("[ERROR]KeyPro_WriteMemory Error");
                        Close();
                    }
                    else
                    {
                        // The SETUP row is updated only when the key already held a day. Otherwise
                        // the key and in-memory values have changed, but a failure message is
                        // shown.
                        if (OldDay.Length == 8)
                        {
                            // Passes txtNewDay.Text as typed, which may be longer than the 8
                            // characters written to the key.
                            if ( GlobalVar.sqlDataAccess.UpdateSETUP("imgpro_System", "ImageProDUEDATE",
                                                                     txtNewDay.Text, "Setup Due Day by KeyPro") == false)
                            {
                                FlexibleMessageBox.Show("[ERROR]frmDueDays.cs - CANNOT save to SETUP table database");
                            }
                            else
                            {
                                FlexibleMessageBox.Show("[SUCCESS]Due Day Setup Done");
                            }
                        }
                        else
                        {
                            FlexibleMessageBox.Show("[ERROR]Due Day Setup Failed");
                        }
                        Close();
                    }
                }
                else
                {
                    // An entry of 1 to 7 characters is rejected without touching the key.
                    FlexibleMessageBox.Show("Due Day is NOT VALID and Exit");
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception is handed to Program.TRACKEX and the form closes.
                Program.TRACKEX(ex);
                Close();
            }
        }

        /// <summary>
        /// Returns true when a key matching the four parameters is found and opened. Each step is
        /// retried once on a nonzero code before giving up. The parameters are passed by ref to
        /// local copies, so Rockey may change those copies but not the caller's values.
        /// </summary>
        public Boolean keypro_FindandOpen(ushort p1, 
                                          ushort p2, 
                                          ushort p3, 
                                          ushort p4)
        {
            ushort ret = 0;

            uint UID = 0;
            uint api_version_ret = 0;
            byte[] Buffer = new byte[1000];

            ret = r4s.Rockey( RY_FIND, ref m_Handle[0], ref UID, ref api_version_ret, ref p1, ref p2, ref p3, ref p4, Buffer);

            if (ret != 0)
            {
                ret = r4s.Rockey( RY_FIND, ref m_Handle[0], ref UID, ref api_version_ret, ref p1, ref p2, ref p3, ref p4, Buffer);
            }
            if (ret == 0)
            {
                ret = r4s.Rockey( RY_OPEN, ref m_Handle[0], ref UID, ref api_version_ret, ref p1, ref p2, ref p3, ref p4, Buffer);

                if (ret != 0)
                {
                    ret = r4s.Rockey( RY_OPEN, ref m_Handle[0], ref UID, ref api_version_ret, ref p1, ref p2, ref p3, ref p4, Buffer);
                }
                if (ret == 0)
                {
                    return true;
                }
                else
                {
                    System.Console.WriteLine("RY_OPEN error");
                    return false;
                }
            }
            else
            {
                System.Console.WriteLine("RY_FIND error");
                return false;
            }
        }

        /// <summary>
        /// Stores str1 as one byte per character plus a terminating zero, then writes 100 bytes
        /// from address 0. Convert.ToByte throws OverflowException for any character above 255,
        /// which btnOK_Click's catch handles. The string and its zero must fit in those 100 bytes
        /// to be read back whole.
        /// </summary>
        private bool KeyPro_WriteMemory(string str1)
        {
            ushort start_address = 0;
            ushort length = 0;
            ushort k = 0;
            ushort api_ret = 0;
            uint UID = 0;
            uint api_version_ret = 0;
            byte[] Buffer = new byte[1000];

            for (int i = 0; i < str1.Length; i++)
            {
                Buffer[i] = Convert.ToByte(str1[i]);
            }
            Buffer[str1.Length] = 0;

            start_address = 0;
            length = 100;

            // k is both a ref argument and the return code; only the returned code is checked.
            k = r4s.Rockey( RY_WRITE, ref m_Handle[0], ref UID, ref api_version_ret, ref start_address, ref length, ref k, ref api_ret, Buffer);

            if (k != 0)
            {
                FlexibleMessageBox.Show("RY_WRITE error");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads 100 bytes from address 0 and rebuilds the text up to the first zero byte. Each
        /// byte becomes the char with the same code, the reverse of KeyPro_WriteMemory.
        /// </summary>
        private string KeyPro_ReadMomory()
        {
            ushort start_address = 0;
            ushort length = 0;
            ushort k1 = 0;
            ushort api_ret = 0;
            uint UID = 0;
            uint api_version_ret = 0;
            byte[] Buffer = new byte[1000];
            String strThisBuffer = "";

            start_address = 0;
            length = 100;

            k1 = r4s.Rockey( RY_READ, ref m_Handle[0], ref UID, ref api_version_ret, ref start_address, ref length, ref k1, ref api_ret, Buffer);

            if (k1 != 0)
            {
                FlexibleMessageBox.Show("RY_READ error");
                return "";
            }

            // Uses length as the Rockey call left it, since it is passed by ref. Without a zero
            // byte, the whole range becomes text.
            for (int i = 0; i < length; i++)
            {
                if (Buffer[i] == 0)
                {
                    break;
                }
                strThisBuffer = strThisBuffer + (Convert.ToChar(Buffer[i])).ToString();
            }

            return strThisBuffer;
        }

        /// <summary>
        /// Wired to both the form and txtNewDay, so Enter in the day box submits the same way as
        /// the OK button.
        /// </summary>
        private void frmDueDay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnOK_Click(sender, e);
            }
        }

        public void set_language()
        {
            // Keys are the control name plus ".Text" under the form name, as in
            // FileBackup.set_language. btnCancel and the icon button keep their designer texts.
            label1.Text = GlobalVar.get_index(label1.Name + ".Text", this.Name);
            label2.Text = GlobalVar.get_index(label2.Name + ".Text", this.Name);
            btnOK.Text = GlobalVar.get_index(btnOK.Name + ".Text", this.Name);
            this.Text = GlobalVar.get_index(this.Name + ".Text", this.Name);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnNewDueDay_Click(object sender, EventArgs e)
        {
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            CalendarForm dateForm = new CalendarForm();

            // Opens 100 pixels left of the cursor, preset to today's date formatted as yyyy/MM/dd
            // with en-US formatting.
            dateForm.Location = new System.Drawing.Point(Cursor.Position.X - 100, Cursor.Position.Y);
            dateForm.SetDate(DateTime.Now.ToString("yyyy/MM/dd", culture));

            if (dateForm.ShowDialog() == DialogResult.OK)
            {
                culture.DateTimeFormat.Calendar = new System.Globalization.GregorianCalendar();
                // Every "/" is removed from the picked date's string form, so a yyyy/MM/dd
                // rendering becomes the 8-character yyyyMMdd that btnOK_Click slices.
                txtNewDay.Text = dateForm.GetRegisterDate().ToString().Replace("/", "");
                txtNewDay.Focus();
            }
        }
    }
}
