using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ImagePro
{
    public partial class MainForm : Form
    {
        #region 語言設定
        // LANGUAGE_SETTING 是語言表的欄 (1~6), LANGUAGE 是國碼
        private void muLanugage1_Click(object sender, EventArgs e) { change_language("1", "886"); } // 繁中
        private void muLanguage2_Click(object sender, EventArgs e) { change_language("2", "86"); }  // 簡中
        private void muLanguage3_Click(object sender, EventArgs e) { change_language("3", "1"); }   // 英文
        private void muLanguage4_Click(object sender, EventArgs e) { change_language("4", "81"); }  // 日文
        private void muLanguage5_Click(object sender, EventArgs e) { change_language("5", "82"); }  // 韓語
        private void muLanguage6_Click(object sender, EventArgs e) { change_language("6", "84"); }  // 越文

        /// <summary>
        /// 存入 SETUP (imgpro_System), 再對每個開啟的畫面重新執行 set_language
        /// </summary>
        internal void change_language(string setting, string language)
        {
            Console.WriteLine("change_language - LANGUAGE_SETTING = " + setting + ", LANGUAGE = " + language);
            // Both values are stored before any form is refreshed, so every set_language call
            // below runs after the new setting is in place.
            save_setup("LANGUAGE_SETTING", setting, "語言設定");
            save_setup("LANGUAGE", language, "語言");
            set_language();
            foreach (Form form in Application.OpenForms)
            {
                // The main form was already refreshed by the call above, and without this skip its
                // set_language would run twice.
                if (form == this) continue;
                // The lookup finds a parameterless instance method named set_language, public or
                // private. Forms without one are skipped, and Type.EmptyTypes keeps overloads with
                // parameters from matching.
                MethodInfo mi = form.GetType().GetMethod("set_language", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                // An exception thrown inside set_language reaches the caller wrapped in a
                // TargetInvocationException.
                if (mi != null) mi.Invoke(form, null);
            }
            // childPatient gets this direct call whether or not the loop above already reached it.
            if (childPatient != null) childPatient.set_language();
        }

        private static void save_setup(string cname, string data, string cmemo)
        {
            // The in-memory parameter is set first, so it keeps the new value even if the database
            // calls that follow fail.
            GlobalVar.SetParameter("imgpro_System", cname, data);
            if (GlobalVar.sqlDataAccess.AddSetupParamterIfNotExisted("imgpro_System", cname, data, cmemo))
            {
                GlobalVar.sqlDataAccess.UpdateSETUP("imgpro_System", cname, data, cmemo);
            }
        }
        #endregion

        #region 重置密碼
        /// <summary>
        /// 新密碼存入 CONTROL_ID, PasswordForm 以它檢查
        /// </summary>
        private void muPassworedRest_Click(object sender, EventArgs e)
        {
            string password = Microsoft.VisualBasic.Interaction.InputBox(GlobalVar.get_msg("請輸入新密碼"), GlobalVar.get_msg("重置密碼"), "");
            // InputBox returns an empty string when the user cancels, so an empty password cannot
            // be set and is reported as cancelled.
            if (password == "")
            {
                FlexibleMessageBox.Show(GlobalVar.get_msg("取消作業"), GlobalVar.get_msg("重置密碼"));
                return;
            }
            if (password_reset(password))
                FlexibleMessageBox.Show(GlobalVar.get_msg("作業完成"), GlobalVar.get_msg("重置密碼"));
            else
                FlexibleMessageBox.Show("[ERROR]\n" + GlobalVar.get_msg("作業失敗"), GlobalVar.get_msg("重置密碼"));
        }

        internal static bool password_reset(string password)
        {
            Console.WriteLine("password_reset - CONTROL_ID admin");
            // An update is tried first. Only when it returns false is a row inserted, and the
            // insert's result becomes the result.
            if (GlobalVar.sqlDataAccess.UpdateCONTROL_ID("01", "admin", password)) return true;
            return GlobalVar.sqlDataAccess.InsertCONTROL_ID("01", "admin", password);
        }
        #endregion

        #region 傳送參數設定
        /// <summary>
        /// 把目前的參數 (ini 檔與 SETUP 讀入的) 送進 SETUP 表, 表中已有的名稱不變
        /// </summary>
        private void muInitParameter_Click(object sender, EventArgs e)
        {
            if (FlexibleMessageBox.Show(GlobalVar.get_msg("確定要執行嗎") + "?", GlobalVar.get_msg("傳送參數設定"), MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            int count = send_parameters();
            FlexibleMessageBox.Show(GlobalVar.get_msg("作業完成") + " : " + count, GlobalVar.get_msg("傳送參數設定"));
        }

        internal static int send_parameters()
        {
            int count = 0;
            // settings and groups are parallel arrays. Entry i of one goes with entry i of the
            // other, so both must keep the same order and length.
            object[] settings = { SystemSettings.SystemParameters, SystemSettings.PhotoManagements, SystemSettings.VideoManagements };
            string[] groups = { "imgpro_System", "imgpro_Photo", "imgpro_Video" };
            for (int i = 0; i < settings.Length; i++)
            {
                foreach (PropertyInfo pi in settings[i].GetType().GetProperties())
                {
                    // ImageProPREPAIDREMAIN 在 SETUP 是加密的, 由 Get_ImageProPREPAIDREMAIN 處理
                    if (pi.PropertyType != typeof(string) || !pi.CanWrite || pi.Name == "ImageProPREPAIDREMAIN" || !ParameterForm.SetupNames.Contains(pi.Name) || ConfigForm.NotInSETUP.Contains(pi.Name)) continue;
                    // A null property value is stored as an empty string, and the property name
                    // doubles as the memo. count rises only when this call returns true.
                    if (GlobalVar.sqlDataAccess.AddSetupParamterIfNotExisted(groups[i], pi.Name, (string)pi.GetValue(settings[i], null) ?? "", pi.Name))
                        count++;
                }
            }
            Console.WriteLine("send_parameters - " + count + " parameters in SETUP");
            return count;
        }
        #endregion

        #region 保護鎖與廠商
        /// <summary>
        /// 重置保護鎖: 保護鎖記憶體只留 17 碼的代碼, 清掉到期日
        /// </summary>
        private void muKeyProRest_Click(object sender, EventArgs e)
        {
            // The three handles are tried in order, and && stops at the first one that opens. The
            // message shows only when all three fail.
            if (keypro_FindandOpen(0x9031, 0xA39C, 0xA00B, 0x635C) == false &&
                keypro_FindandOpen(0x6F31, 0x5090, 0x6F0B, 0x609C) == false && keypro_FindandOpen(0xC44C, 0xC8F8, 0x0799, 0xC43B) == false)
            {
                FlexibleMessageBox.Show(GlobalVar.get_msg("沒有授權軟件狗，無法執行"));
                return;
            }
            if (FlexibleMessageBox.Show(GlobalVar.get_msg("要重新設定嗎") + "?", GlobalVar.get_msg("重置保護鎖"), MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            ushort address = 0, length = 100, k = 0, ret = 0;
            uint uid = 0, version = 0;
            byte[] buffer = new byte[1000];
            string text = "";
            try
            {
                if (r4s.Rockey(RY_READ, ref m_Handle[0], ref uid, ref version, ref address, ref length, ref k, ref ret, buffer) == 0)
                {
                    // Reading stops at the first zero byte or after length bytes, and each byte
                    // becomes one character.
                    for (int i = 0; i < length && buffer[i] != 0; i++) text += Convert.ToChar(buffer[i]);
                    string code = GlobalVar.AesDecrypt(text);
                    // A decrypted code of 17 characters or fewer is kept whole, and anything past
                    // 17 is dropped.
                    text = GlobalVar.AesEncrypt(code.Length >= 17 ? code.Substring(0, 17) : code);
                    // A fresh zero-filled buffer makes the bytes after the new text zero, which
                    // ends the text on the next read.
                    buffer = new byte[1000];
                    for (int i = 0; i < text.Length; i++) buffer[i] = Convert.ToByte(text[i]);
                    // address and length are passed by ref and may have been changed by the read,
                    // so they are reset before the write.
                    address = 0; length = 100;
                    if (r4s.Rockey(RY_WRITE, ref m_Handle[0], ref uid, ref version, ref address, ref length, ref k, ref ret, buffer) == 0)
                    {
                        // DUEDATE is cleared only after the write reports success.
                        GlobalVar.DUEDATE = "";
                        FlexibleMessageBox.Show(GlobalVar.get_msg("作業完成"), GlobalVar.get_msg("重置保護鎖"));
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }
            // This is reached on a failed read, a failed write or any exception.
            FlexibleMessageBox.Show("[ERROR]\n" + GlobalVar.get_msg("作業失敗"), GlobalVar.get_msg("重置保護鎖"));
        }

        /// <summary>
        /// 橫幅請使用者點選 WelbeNo 圖示進行展延
        /// </summary>
        private void piccompany_Click(object sender, EventArgs e)
        {
            using (CompanyForm companyForm = new CompanyForm())
            {
                companyForm.ShowDialog();
            }
        }
        #endregion
    }
}
