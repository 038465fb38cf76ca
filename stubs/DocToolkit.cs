// Stands in for the DocToolkit library (document manager of the DrawTools sample), which no
// package registry serves: a document that is new, opened, saved and closed through the
// Load/Save serialization events (BinaryFormatter), with the window title kept up to date,
// and a file dropped on the form reported through FileDroppedEvent.
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace DocToolkit
{
    public class DocManagerData
    {
        public Form FormOwner;
        public bool UpdateTitle;
        public string FileDialogFilter;
        public string NewDocName;
        public string RegistryPath;
    }

    public class SerializationEventArgs : EventArgs
    {
        public SerializationEventArgs(IFormatter formatter, Stream stream, string fileName)
        {
            Formatter = formatter;
            SerializationStream = stream;
            FileName = fileName;
        }

        public IFormatter Formatter { get; private set; }
        public Stream SerializationStream { get; private set; }
        public string FileName { get; private set; }
        public bool Error { get; set; }
    }

    public delegate void SaveEventHandler(object sender, SerializationEventArgs e);
    public delegate void LoadEventHandler(object sender, SerializationEventArgs e);

    public class DocManager
    {
        public enum SaveType
        {
            Save,
            SaveAs
        }

        private readonly DocManagerData data;
        private string fileName = "";
        private bool dirty;

        public event SaveEventHandler SaveEvent;
        public event LoadEventHandler LoadEvent;
        public event EventHandler DocChangedEvent;
        public event EventHandler ClearEvent;

        public DocManager(DocManagerData data)
        {
            this.data = data;
        }

        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>Unsaved changes; CloseDocument asks before they are lost.</summary>
        public bool Dirty
        {
            get { return dirty; }
            set
            {
                if (dirty == value) return;
                dirty = value;
                DocChangedEvent?.Invoke(this, EventArgs.Empty);
                UpdateTitle();
            }
        }

        public bool NewDocument()
        {
            if (!CloseDocument()) return false;
            ClearEvent?.Invoke(this, EventArgs.Empty);
            fileName = "";
            dirty = false;
            UpdateTitle();
            return true;
        }

        /// <summary>
        /// Opens a document (asks for the file when none is given) and hands the stream to LoadEvent.
        /// </summary>
        public bool OpenDocument(string newFileName)
        {
            if (!CloseDocument()) return false;
            if (string.IsNullOrEmpty(newFileName))
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Filter = data.FileDialogFilter;
                    if (dlg.ShowDialog(data.FormOwner) != DialogResult.OK) return false;
                    newFileName = dlg.FileName;
                }
            }
            try
            {
                using (Stream stream = new FileStream(newFileName, FileMode.Open, FileAccess.Read))
                {
                    SerializationEventArgs args = new SerializationEventArgs(new BinaryFormatter(), stream, newFileName);
                    LoadEvent?.Invoke(this, args);
                    if (args.Error) return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(data.FormOwner, "Open File operation failed. File name: " + newFileName + "\nReason: " + ex.Message,
                    Application.ProductName);
                return false;
            }
            fileName = newFileName;
            dirty = false;
            UpdateTitle();
            return true;
        }

        /// <summary>
        /// Saves through SaveEvent; asks for a file name for SaveAs or a document without one.
        /// </summary>
        public bool SaveDocument(SaveType type)
        {
            string newFileName = fileName;
            if (type == SaveType.SaveAs || string.IsNullOrEmpty(newFileName) ||
                !string.Equals(Path.GetExtension(newFileName), Path.GetExtension(data.NewDocName ?? ""), StringComparison.OrdinalIgnoreCase))
            {
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.Filter = data.FileDialogFilter;
                    dlg.FileName = string.IsNullOrEmpty(newFileName) ? data.NewDocName :
                        Path.ChangeExtension(Path.GetFileName(newFileName), Path.GetExtension(data.NewDocName ?? ""));
                    if (dlg.ShowDialog(data.FormOwner) != DialogResult.OK) return false;
                    newFileName = dlg.FileName;
                }
            }
            return Save(newFileName);
        }

        /// <summary>
        /// Saves the document into the given file through SaveEvent.
        /// </summary>
        public bool Save(string newFileName)
        {
            bool error;
            try
            {
                using (Stream stream = new FileStream(newFileName, FileMode.Create, FileAccess.Write))
                {
                    SerializationEventArgs args = new SerializationEventArgs(new BinaryFormatter(), stream, newFileName);
                    SaveEvent?.Invoke(this, args);
                    error = args.Error;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(data.FormOwner, "Save File operation failed. File name: " + newFileName + "\nReason: " + ex.Message,
                    Application.ProductName);
                return false;
            }
            if (error) return false;
            fileName = newFileName;
            dirty = false;
            UpdateTitle();
            return true;
        }

        /// <summary>
        /// False when the user cancels. Unsaved changes are offered for saving first.
        /// </summary>
        public bool CloseDocument()
        {
            if (!dirty) return true;
            DialogResult res = MessageBox.Show(data.FormOwner, "Save changes to " + DisplayName + "?", Application.ProductName,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (res == DialogResult.Cancel) return false;
            if (res == DialogResult.Yes) return SaveDocument(SaveType.Save);
            dirty = false;
            return true;
        }

        public void SetFileName(string newFileName)
        {
            fileName = newFileName ?? "";
            UpdateTitle();
        }

        private string DisplayName
        {
            get { return string.IsNullOrEmpty(fileName) ? (data.NewDocName ?? "") : Path.GetFileName(fileName); }
        }

        private void UpdateTitle()
        {
            if (!data.UpdateTitle || data.FormOwner == null) return;
            string title = Application.ProductName + " - " + DisplayName + (dirty ? " *" : "");
            if (data.FormOwner.InvokeRequired) return;
            data.FormOwner.Text = title;
        }
    }

    public class FileDroppedEventArgs : EventArgs
    {
        public FileDroppedEventArgs(Array fileArray)
        {
            FileArray = fileArray;
        }

        public Array FileArray { get; private set; }
    }

    public delegate void FileDroppedEventHandler(object sender, FileDroppedEventArgs e);

    /// <summary>
    /// Lets files be dropped on the form and reports them.
    /// </summary>
    public class DragDropManager
    {
        public event FileDroppedEventHandler FileDroppedEvent;

        public DragDropManager(Form owner)
        {
            owner.AllowDrop = true;
            owner.DragEnter += (s, e) =>
            {
                e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
            };
            owner.DragDrop += (s, e) =>
            {
                Array files = e.Data.GetData(DataFormats.FileDrop) as Array;
                if (files != null && files.Length > 0)
                    FileDroppedEvent?.Invoke(this, new FileDroppedEventArgs(files));
            };
        }
    }
}
