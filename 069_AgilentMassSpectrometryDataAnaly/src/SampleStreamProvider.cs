/*
 * Wraps an IStreamProvider for one sample folder. Open resolves relative names against PathName
 * with the provider's Combine and passes rooted names through unchanged. Close and Dispose drop
 * the provider; after that, StreamProvider, and therefore Open, throw ObjectDisposedException.
 */
using System;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The streams of one sample (a .d folder) opened through a stream provider; relative names are taken
    /// inside the sample folder.
    /// </summary>
    public class SampleStreamProvider : ISampleStreamProvider
    {
        private IStreamProvider m_streamProvider;

        public SampleStreamProvider(string pathName, IStreamProvider streamProvider)
        {
            PathName = pathName;
            m_streamProvider = streamProvider;
        }

        public IStreamProvider StreamProvider
        {
            get
            {
                if (m_streamProvider == null)
                    throw new ObjectDisposedException(GetType().Name);
                return m_streamProvider;
            }
        }

        public string PathName { get; private set; }

        public Stream Open(string pathName, FileMode mode, FileAccess access, FileShare share)
        {
            if (!Path.IsPathRooted(pathName))
                pathName = StreamProvider.Combine(PathName, pathName);
            return StreamProvider.Open(pathName, mode, access, share);
        }

        /// <summary>
        /// Returns this object when it implements T, otherwise null; no other provider is
        /// consulted.
        /// </summary>
        public T GetProvider<T>() where T : class
        {
            return this as T;
        }

        public void Close()
        {
            m_streamProvider = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
