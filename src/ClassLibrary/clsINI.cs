using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ImagePro;

namespace ClassLibrary
{
	internal class clsINI
	{
		#region INI File API
		[DllImport("kernel32", CharSet = CharSet.Unicode)]
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

		[DllImport("kernel32", CharSet = CharSet.Unicode)]
		private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

		[DllImport("kernel32", CharSet = CharSet.Unicode)]
		public static extern int GetPrivateProfileSection(string lpAppName, byte[] lpszReturnBuffer, int nSize, string lpFileName);
		#endregion

		public void IniWriteValue(string Section, string Key, string Value, string inipath)
		{
			WritePrivateProfileString(Section, Key, Value, inipath);
		}

		public string IniReadValue(string Section, string Key, string inipath)
		{
			try
			{
				// A missing key yields the "" default, and longer values are cut to fit 255
				// characters, terminator included.
				StringBuilder temp = new StringBuilder(255);
				GetPrivateProfileString(Section, Key, "", temp, 255, inipath);
				return temp.ToString();

			}
			catch (Exception ex)
			{
				Program.TRACKEX(ex);
				return "";
			}
		}

		public List<string> GetKeys(string iniFile, string category)
		{
			List<string> result = new List<string>();

			try
			{
				byte[] buffer = new byte[8192];
				// The size is in characters: 8192 bytes / 2 = 4096 UTF-16 chars, matching the
				// Unicode entry point.
				GetPrivateProfileSection(category, buffer, buffer.Length / sizeof(char), iniFile);

				// The section comes back as null-separated key=value strings ending in a double
				// null; trimming first avoids empty trailing entries.
				String[] tmp = Encoding.Unicode.GetString(buffer).Trim('\0').Split('\0');
				foreach (String entry in tmp)
				{
					int pos = entry.IndexOf("=");
					// Skips entries without '=', such as the single empty string an empty section
					// produces.
					if (pos >= 0)
						result.Add(entry.Substring(0, pos));
				}
				return result;
			}
			catch (Exception ex)
			{
				FlexibleMessageBox.Show("GetKeys - Exception = " + ex.Message);

				return result;
			}
		}

		public List<string> GetValues(string iniFile, string category)
		{
			List<string> result = new List<string>();

			try
			{
				byte[] buffer = new byte[8192];
				GetPrivateProfileSection(category, buffer, buffer.Length / sizeof(char), iniFile);

				String[] tmp = Encoding.Unicode.GetString(buffer).Trim('\0').Split('\0');
				foreach (String entry in tmp)
				{
					// Entries without '=' are kept whole, because IndexOf gives -1 and the
					// substring starts at 0.
					result.Add(entry.Substring(entry.IndexOf("=") + 1, entry.Length - (entry.IndexOf("=") + 1)));
				}
				return result;
			}
			catch (Exception ex)
			{
				FlexibleMessageBox.Show("GetKeys - Exception = " + ex.Message);

				return result;
			}
		}
	}
}
