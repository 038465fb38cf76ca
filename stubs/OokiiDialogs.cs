// Stands in for Ookii.Dialogs (VistaFolderBrowserDialog), which no package registry here serves:
// a folder picker built on the Windows Forms FolderBrowserDialog, with the members ImagePro calls.
using System;
using System.Windows.Forms;

namespace Ookii.Dialogs
{
    public class VistaFolderBrowserDialog : CommonDialog
    {
        public string Description { get; set; } = "";
        public string SelectedPath { get; set; } = "";
        public Environment.SpecialFolder RootFolder { get; set; } = Environment.SpecialFolder.Desktop;

        public override void Reset()
        {
            Description = "";
            SelectedPath = "";
            RootFolder = Environment.SpecialFolder.Desktop;
        }

        // CommonDialog.ShowDialog() calls this (on .NET and on Mono) and turns true into DialogResult.OK.
        protected override bool RunDialog(IntPtr hwndOwner)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = Description;
                dlg.RootFolder = RootFolder;
                dlg.SelectedPath = SelectedPath;
                if (dlg.ShowDialog(Control.FromHandle(hwndOwner)) != DialogResult.OK)
                    return false;
                SelectedPath = dlg.SelectedPath;
                return true;
            }
        }
    }
}

namespace Ookii.Dialogs.WinForms
{
    // MainForm.Fields.cs imports this namespace (the newer Ookii package) without using a type from it.
    internal static class NamespaceMarker { }
}
