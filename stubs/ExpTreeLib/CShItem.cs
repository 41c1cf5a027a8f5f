// Stands in for ExpTreeLib's shell item (a Windows shell namespace object): here one folder of the file system.
using System.IO;

namespace ExpTreeLib.Shell
{
    /// <summary>A folder of the file system as the tree shows it.</summary>
    public class CShItem
    {
        public CShItem(string path)
        {
            Path = System.IO.Path.GetFullPath(path);
        }

        /// <summary>The full path of the folder.</summary>
        public string Path { get; }

        public string DisplayName => IsDisk ? Path : System.IO.Path.GetFileName(Path.TrimEnd(System.IO.Path.DirectorySeparatorChar));

        /// <summary>The folder above, null at a root.</summary>
        public CShItem Parent
        {
            get
            {
                var parent = Directory.GetParent(Path.TrimEnd(System.IO.Path.DirectorySeparatorChar));
                return parent == null || IsDisk ? null : new CShItem(parent.FullName);
            }
        }

        public bool IsFileSystem => true;
        public bool IsFolder => Directory.Exists(Path);
        /// <summary>A drive or file-system root.</summary>
        public bool IsDisk => string.Equals(System.IO.Path.GetPathRoot(Path), Path);

        public override string ToString() => DisplayName;
    }
}
