/*
 * Plain data holder pairing a folder's path with its folder name.
 */
namespace ImagePro
{
    public class PhotoFolder
    {
        public string Path { get; set; }
        public string FolderName { get; set; }
    }
}
