#region Using Directives
using System;
#endregion
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CefFileIO
{
    public class CefFileReader
    {
        /// <summary>
        /// Instantiate an ICefFile object. The file is opened as read only
        /// and is released on disposal of the object.
        /// </summary>
        /// <param name="fullFileName">Path to the file to be opened.</param>
        /// <returns>The opened ICefFile object.</returns>
        public static ICefFile Open(String fullFileName)
        {
            return new CefFile(fullFileName);
        }

        /// <summary>
        /// Instantiate an ICefFile object, based on stream input.
        /// The stream is closed on disposal of the object.
        /// </summary>
        /// <param name="fullFileName">Full file name of the file to be opened.</param>
        /// <param name="stream">Stream for instantiating the file.</param>
        public static ICefFile Open(String fullFileName, System.IO.Stream stream)
        {
            return new CefFile(fullFileName, stream);
        }
    }
}
