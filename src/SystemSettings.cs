/*
 * Holds app-wide settings as static fields, so every form reads and writes the same instances;
 * Program, for example, sets SystemParameters.EnableLoginForm to "N". The four parameter objects
 * exist from type initialization, while Culture and DateFormatInfo stay null until assigned.
 */
using System.Globalization;


namespace ImagePro
{
    internal class SystemSettings
    {

        public static CalendarParameter CalendarParameters = new CalendarParameter();
        public static SystemParameter SystemParameters = new SystemParameter();
        public static PhotoManagement PhotoManagements = new PhotoManagement();
        public static VideoManagement VideoManagements = new VideoManagement();
        public static CultureInfo Culture;
        public static DateTimeFormatInfo DateFormatInfo;
    }

    /// <summary>
    /// Every value is a string, including times, intervals and flags, so callers must parse them.
    /// </summary>
    public class CalendarParameter
    {
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string Interval { get; set; }
        public string ShowDays { get; set; }
        public string Style { get; set; }
        public string ToolBoxStyle { get; set; }
        public string GoogleAccount { get; set; }
        public string GoogleVerifyCode { get; set; }
        public string EnableQueryByUnicode { get; set; }
    }
}
