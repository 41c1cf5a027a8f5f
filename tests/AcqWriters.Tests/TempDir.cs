/*
 * Creates a uniquely named folder under the system temp path for one test and deletes it with all
 * its contents on dispose. DataFile makes a named folder with an empty AcqData subfolder inside
 * it.
 */
using System;
using System.IO;

namespace AcqWriters.Tests
{
    sealed class TempDir : IDisposable
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "acqw_" + Guid.NewGuid().ToString("N"));

        public TempDir() { Directory.CreateDirectory(Path); }

        public string DataFile(string name)
        {
            string d = System.IO.Path.Combine(Path, name);
            Directory.CreateDirectory(System.IO.Path.Combine(d, "AcqData"));
            return d;
        }

        public void Dispose()
        {
            // Read-only files would make the recursive delete throw, so every file's attributes
            // are reset to Normal first.
            foreach (string f in Directory.GetFiles(Path, "*", SearchOption.AllDirectories)) File.SetAttributes(f, FileAttributes.Normal);
            Directory.Delete(Path, true);
        }
    }
}
