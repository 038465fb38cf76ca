/*
 * Holds shared message text for a settings file that does not exist.
 */
using R4SmartClass;
using System.Windows.Forms;

namespace ImagePro
{
    class MSG
    {
        public static string SettingNotExit = "設定檔不存在, 請檢查是否有:";
    }
}
