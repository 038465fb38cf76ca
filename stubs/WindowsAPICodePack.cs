// Stands in for Microsoft.WindowsAPICodePack.Dialogs (CommonOpenFileDialog), which no package registry
// here serves: a file picker built on the Windows Forms OpenFileDialog, with the members ImagePro calls.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2
    }

    public class CommonOpenFileDialog : IDisposable
    {
        public string InitialDirectory { get; set; } = "";
        public string FileName { get; private set; } = "";

        public CommonFileDialogResult ShowDialog()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.InitialDirectory = InitialDirectory;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return CommonFileDialogResult.Cancel;
                FileName = dlg.FileName;
                return CommonFileDialogResult.Ok;
            }
        }

        public void Dispose() { }
    }
}
