using System;
using System.Collections.Generic;

namespace ImagePro
{
    /// <summary>
    /// 語言對照: get_index 查畫面文字 (ImagePro_Language_UTF8: FORM, KEY, 繁中, 簡中, 英文, 日文, 韓語, 越文),
    /// get_msg 查訊息 (ImagePro_msg_UTF8: 繁中, 簡中, 英文, 日文, 韓語, 越文)。
    /// 欄位依 LANGUAGE_SETTING (1~6) 選擇, 空白時用繁中。
    /// </summary>
    public static partial class GlobalVar
    {
        private static Dictionary<string, string[]> language_table;
        private static Dictionary<string, string[]> msg_table;

        private static Dictionary<string, string[]> load_language_table(string text, int keycolumns)
        {
            Dictionary<string, string[]> table = new Dictionary<string, string[]>();
            // CR is stripped so CRLF files split on LF alone. A null resource gives an empty
            // table.
            foreach (string line in (text ?? "").Replace("\r", "").Split('\n'))
            {
                if (line == "" || line.StartsWith("#")) continue;
                string[] cols = line.Split('\t');
                // A row needs its key columns plus at least one text, else it is skipped.
                if (cols.Length < keycolumns + 1) continue;
                // Screen rows are keyed "FORM|KEY", the same form get_index looks up.
                string key = keycolumns == 2 ? cols[0] + "|" + cols[1] : cols[0];
                // 訊息表的第一欄 (鍵) 就是繁中; 畫面表的繁中在 FORM, KEY 之後
                int first = keycolumns == 2 ? 2 : 0;
                string[] texts = new string[cols.Length - first];
                Array.Copy(cols, first, texts, 0, texts.Length);
                // A duplicate key replaces the earlier row.
                table[key] = texts;
            }
            return table;
        }

        /// <summary>取 LANGUAGE_SETTING 那一欄, 沒有則用繁中</summary>
        private static string language_text(string[] texts)
        {
            int column;
            // A setting that is unreadable or below 1 selects column 1, the Traditional Chinese
            // text.
            if (!int.TryParse(SystemSettings.SystemParameters.LANGUAGE_SETTING, out column) || column < 1) column = 1;
            // A column past the row's end or an empty cell falls back to texts[0].
            if (column <= texts.Length && texts[column - 1] != "") return texts[column - 1];
            return texts[0];
        }

        /// <summary>訊息文字 (以繁中原文為鍵)</summary>
        public static string get_msg(string text)
        {
            if (msg_table == null) msg_table = load_language_table(Properties.Resources.ImagePro_msg_UTF8, 1);
            string[] texts;
            // Unknown text comes back unchanged, and null becomes an empty string.
            if (text == null || !msg_table.TryGetValue(text, out texts)) return text ?? "";
            string result = language_text(texts);
            return result != "" ? result : text;
        }

        /// <summary>畫面文字, key = 控制項名稱 + ".Text", form = 表單名稱</summary>
        public static string get_index(string key, string form)
        {
            if (language_table == null) language_table = load_language_table(Properties.Resources.ImagePro_Language_UTF8, 2);
            string[] texts;
            if (!language_table.TryGetValue(form + "|" + key, out texts))
            {
                Console.WriteLine("get_index - NOT FOUND : " + form + " " + key);
                return key;
            }
            string result = language_text(texts);
            return result != "" ? result : key;
        }
    }
}
