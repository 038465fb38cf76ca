// Stands in for Shell32 (the Windows shell's Shell / Folder / FolderItem / ShellLinkObject), a Windows host
// these machines lack. ShellLinkObject.Save writes a small text file holding the link's fields.
using System.IO;

namespace Shell32
{
    public class Shell
    {
        public Folder NameSpace(object vDir)
        {
            // A special-folder number gives null in this stub, where the Windows shell opens that
            // folder.
            string path = vDir as string;
            return path != null && Directory.Exists(path) ? new Folder(path) : null;
        }
    }

    public class Folder
    {
        private readonly string path;
        internal Folder(string path) { this.path = path; }
        public FolderItems Items() { return new FolderItems(path); }
    }

    public class FolderItems
    {
        private readonly string path;
        internal FolderItems(string path) { this.path = path; }

        public FolderItem Item(object index)
        {
            string file = Path.Combine(path, index.ToString());
            return File.Exists(file) || Directory.Exists(file) ? new FolderItem(file) : null;
        }
    }

    public class FolderItem
    {
        internal FolderItem(string path) { Path = path; }
        public string Path { get; }
        public string Name { get { return System.IO.Path.GetFileName(Path); } }
        public object GetLink { get { return new ShellLinkObject(Path); } }
    }

    public class ShellLinkObject
    {
        private readonly string file;
        private string iconLocation = "";
        internal ShellLinkObject(string file) { this.file = file; }
        public string Path { get; set; } = "";
        public string Description { get; set; } = "";
        public string WorkingDirectory { get; set; } = "";

        public void SetIconLocation(string bs, int iIcon) { iconLocation = bs + "," + iIcon.ToString(); }

        public void Save(object vWhere = null)
        {
            File.WriteAllLines(vWhere as string ?? file, new[] { "TargetPath=" + Path, "WorkingDirectory=" + WorkingDirectory,
                                                                 "Description=" + Description, "IconLocation=" + iconLocation });
        }
    }
}
