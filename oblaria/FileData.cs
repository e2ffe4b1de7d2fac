namespace oblaria
{
    /// <summary>
    /// A file found by GetAllFilesFromFolder. The values are taken from FileInfo: FullName,
    /// Name, Extension (with its leading dot), Length in bytes and DirectoryName.
    /// </summary>
    public class FileData
    {
        public string FullName;
        public string Name;
        public string Extension;
        public long Length;
        public string Folder;

        public FileData(string fullName, string name, string extension, long length, string folder)
        {
            FullName = fullName;
            Name = name;
            Extension = extension;
            Length = length;
            Folder = folder;
        }
    }
}
