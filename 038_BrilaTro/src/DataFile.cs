/*
 * Derives from one data path its file name, the name of its parent folder, and the matching .D and
 * .dx paths. A path ending in .sirslt is treated as a folder, and both paths then come from the
 * first .dx file found directly inside it.
 */
using System.IO;
using System.Linq;

namespace BrilaTro
{
    public class DataFile
    {
        public const string SirsltFileExtension = ".sirslt";
        public const string DxFileExtension = ".dx";

        public const string DotDFileExtension = ".d";

        public DataFile(string fullPath)
        {
            this.FullPath = fullPath;
            this.FileName = Path.GetFileName(fullPath);
            this.FolderName = Path.GetFileName(Path.GetDirectoryName(fullPath));
            // For example /x/RUN1.D is kept as it is, while /x/RUN1.dx becomes /x/RUN1.d.
            this.FullDotDFileName = Path.GetExtension(fullPath).ToLower() == DotDFileExtension ? fullPath : Path.ChangeExtension(fullPath, DotDFileExtension); // keeps X.D as it is named (Linux is case-sensitive)
            this.FullDxFileName = Path.ChangeExtension(fullPath, DxFileExtension);
            if (fullPath.ToLower().EndsWith(SirsltFileExtension))
            {
                // When the folder holds no .dx file, FirstOrDefault gives null, and
                // Path.ChangeExtension of null returns null, so both names end up null.
                this.FullDxFileName = Directory.GetFiles(fullPath, "*.dx", SearchOption.TopDirectoryOnly).FirstOrDefault();
                this.FullDotDFileName = Path.ChangeExtension(this.FullDxFileName, DotDFileExtension);
            }
        }

        /// <summary>
        /// Ends with .D
        /// </summary>
        public string FullDotDFileName { get; set; }

        /// <summary>
        /// Ends with .dx
        /// </summary>
        public string FullDxFileName { get; set; }

        public string FullPath { get; set; }

        public string FileName { get; set; }

        public string FolderName { get; set; }

        public SampleTypes SampleType { get; private set; }

        public string LevelName { get; set; }
    }
}
