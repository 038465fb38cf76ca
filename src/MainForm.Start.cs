using System;
using System.Linq;
using System.Windows.Forms;

namespace ImagePro
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 畫面文字: 選單, 工具列, 狀態列與按鈕的 "名稱.Text" (ToolStrip 另有 .ToolTipText) 以 GlobalVar.get_index 查表;
        /// 表中沒有的保留原文字。資料欄位 (TextBox, 數字欄, 下拉選單) 不換, 跑馬燈 txtAD 例外。
        /// </summary>
        public void set_language()
        {
            // get_index hands back the key itself when the table has no entry, so a result equal
            // to the key keeps the form's own title.
            string text = GlobalVar.get_index(this.Name + ".Text", this.Name);
            if (text != this.Name + ".Text") this.Text = text;
            set_language(this.Controls);
            // The context menu is a component, not a child control, so the walk over Controls
            // never reaches it and its items are done here.
            foreach (ToolStripItem item in ctxtMenu.Items) set_language(item);
        }

        private void set_language(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if (c is ToolStrip)
                {
                    foreach (ToolStripItem item in ((ToolStrip)c).Items) set_language(item);
                }
                else if (c.Text != "" && c.Name != "" && !(c is NumericUpDown) && !(c is ComboBox) && (!(c is TextBoxBase) || c == txtAD))
                {
                    string text = GlobalVar.get_index(c.Name + ".Text", this.Name);
                    if (text != c.Name + ".Text") c.Text = text;
                }
                // Children are walked for every control, skipped ones included, so labels inside
                // panels and groups are still reached.
                set_language(c.Controls);
            }
        }

        private void set_language(ToolStripItem item)
        {
            if (item.Name != "" && item.Text != "" && !(item is ToolStripTextBox) && !(item is ToolStripComboBox))
            {
                string text = GlobalVar.get_index(item.Name + ".Text", this.Name);
                if (text != item.Name + ".Text") item.Text = text;
                // The tooltip is looked up only where the item already has one, so no tooltip
                // appears where the designer set none.
                if (!String.IsNullOrEmpty(item.ToolTipText))
                {
                    text = GlobalVar.get_index(item.Name + ".ToolTipText", this.Name);
                    if (text != item.Name + ".ToolTipText") item.ToolTipText = text;
                }
            }
            // Sub-menus are walked even when the parent item itself was skipped.
            if (item is ToolStripDropDownItem)
            {
                foreach (ToolStripItem sub in ((ToolStripDropDownItem)item).DropDownItems) set_language(sub);
            }
        }

        /// <summary>
        /// 產品選單 (muShow1~6: MUSHOWn 名稱, MUSHOWn_FILE 播放檔; 沒有檔案的不顯示), 廣告檔數與跑馬燈 (MARQUEE)。
        /// </summary>
        void MUSHOW_AD_play_init()
        {
            var p = SystemSettings.SystemParameters;
            ToolStripMenuItem[] items = { muShow1, muShow2, muShow3, muShow4, muShow5, muShow6 };
            string[] names = { p.MUSHOW1, p.MUSHOW2, p.MUSHOW3, p.MUSHOW4, p.MUSHOW5, p.MUSHOW6 };
            string[] files = { p.MUSHOW1_FILE, p.MUSHOW2_FILE, p.MUSHOW3_FILE, p.MUSHOW4_FILE, p.MUSHOW5_FILE, p.MUSHOW6_FILE };
            AD_MAX = 0;
            for (int i = 0; i < items.Length; i++)
            {
                // An empty name keeps the designer's menu text; only the file decides whether the
                // entry shows.
                if (names[i] != "") items[i].Text = names[i];
                items[i].Visible = files[i] != "";
                if (files[i] != "") AD_MAX++;
            }
            // AD_MAX counts the entries with a file; with none, the whole 產品 menu is hidden.
            muShow.Visible = AD_MAX > 0;

            string[] adfiles = { p.ImageProADFile1, p.ImageProADFile2, p.ImageProADFile3, p.ImageProADFile4, p.ImageProADFile5, p.ImageProADFile6 };
            AD_playfile_MAX = adfiles.Count(f => f != "");
            // The ad index counts from 1.
            AD_playfile_index = 1;

            if (p.MARQUEE != "") txtAD.Text = p.MARQUEE;
            Console.WriteLine("MUSHOW_AD_play_init - AD_MAX = " + AD_MAX + ", AD_playfile_MAX = " + AD_playfile_MAX);
        }

        /// <summary>
        /// 保護鎖定時檢查 (timer_KEYPRO, 100 秒): 到期日啟用 (ImageProDUEDATEON = "Y") 時, 三組密碼都打不開保護鎖就結束程式。
        /// </summary>
        private void timer_KEYPRO_Tick(object sender, EventArgs e)
        {
            // Only the exact value "Y" turns the check on; anything else, empty included, skips
            // it.
            if (SystemSettings.SystemParameters.ImageProDUEDATEON != "Y")
            {
                return;
            }
            // Any one parameter set that opens the key is enough; || stops at the first success.
            if (keypro_FindandOpen(0x9031, 0xA39C, 0xA00B, 0x635C) || keypro_FindandOpen(0x6F31, 0x5090, 0x6F0B, 0x609C) ||
                keypro_FindandOpen(0xC44C, 0xC8F8, 0x0799, 0xC43B))
            {
                return;
            }
            // The timer is stopped before the modal box, so no further tick runs while the message
            // waits.
            timer_KEYPRO.Enabled = false;
            Console.WriteLine("[ERROR]timer_KEYPRO_Tick - no key");
            FlexibleMessageBox.Show(GlobalVar.get_msg("沒有授權軟件狗，無法執行"));
            this.Close();
        }

        /// <summary>
        /// RY_FIND 再 RY_OPEN 都回 0 時為 true, 各在失敗時重試一次 (同 frmDueDay.keypro_FindandOpen)。
        /// </summary>
        public Boolean keypro_FindandOpen(ushort p1, ushort p2, ushort p3, ushort p4)
        {
            uint UID = 0;
            uint api_version_ret = 0;
            byte[] Buffer = new byte[1000];
            // RY_OPEN runs only after RY_FIND returned 0. The handle and p1..p4 are passed by ref,
            // so RY_OPEN gets whatever RY_FIND left in them.
            foreach (ushort function in new ushort[] { RY_FIND, RY_OPEN })
            {
                ushort ret = r4s.Rockey(function, ref m_Handle[0], ref UID, ref api_version_ret, ref p1, ref p2, ref p3, ref p4, Buffer);
                if (ret != 0)
                {
                    ret = r4s.Rockey(function, ref m_Handle[0], ref UID, ref api_version_ret, ref p1, ref p2, ref p3, ref p4, Buffer);
                }
                if (ret != 0)
                {
                    System.Console.WriteLine(function == RY_FIND ? "RY_FIND error" : "RY_OPEN error");
                    return false;
                }
            }
            return true;
        }
    }
}
