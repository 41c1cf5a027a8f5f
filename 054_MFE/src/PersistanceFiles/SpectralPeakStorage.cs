/*
 * Accumulates peak lists one spectrum at a time and spills them to a temporary file when too many
 * peaks are held in memory. Calibrations, counts and the m/z range are kept for every spectrum
 * added, while the list cache is cleared after each spill. Enumeration replays spectra in the
 * order they were added: the spilled ones are read in sequence from the file, then the cached ones
 * follow, each with its calibration reattached. FinishAdding has to be called before enumerating,
 * and Dispose deletes the temporary file.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using System.IO;
using Mathematics;
using BasicTypes;

namespace PersistanceFiles 
{
    /// <summary>
    /// This class has function collection for accumulating peaklist generated
    /// in the fly.
    /// </summary>
	public class SpectralPeakStorage : IEnumerable<PeakList>
	{
		/// <summary>
		/// Limit on peaks held in memory; a spill happens once the in-memory count exceeds it.
		/// </summary>
		const int CachetotalPeakCountThreshold = 15000000;

		List<PeakList> m_cache = new List<PeakList>(2048);
		List<TOFCalib> m_calibs = new List<TOFCalib>(2048);

		int m_totalPeakCount = 0;
		/// <summary>
		/// These starting values make MZRange report (float.MaxValue, 0) until a non-empty list is
		/// added.
		/// </summary>
		double m_minMZ = float.MaxValue, m_maxMZ = 0.0;

		int m_peakCountInCashe;
        BinaryWriter m_diskWriter;
		string m_tmpFilePath;
        PeakListEnumerator m_enumerator;

        public SpectralPeakStorage( string persistanceFilePath )
		{
			// The path needs a dot: "run.mfe" gives "run.tmp", and a path without a dot makes
			// Substring(0, -1) throw.
			int lastDotIndex = persistanceFilePath.LastIndexOf( '.' );
			m_tmpFilePath = persistanceFilePath.Substring( 0, lastDotIndex ) + ".tmp";
		}


		public void AddPeakLists( IList<PeakList> peakLists )
		{
			int totalPeakCount = 0;
			foreach( PeakList peaks in peakLists )
			{
				Add( peaks );
				if( peaks != null )
					totalPeakCount += peaks.Length;
			}
			ManageCache( totalPeakCount );
		}

		public void AddPeakList( PeakList peaks )
		{
			Add( peaks );
			ManageCache( peaks.Length );
		}

		void Add( PeakList peaks )
		{
			m_cache.Add( peaks );
			
			// Null and empty lists still take a cache slot and a calibration entry, keeping
			// indices aligned with spectrum order.
			if( peaks == null || peaks.Length <= 0 )
			{
				if( peaks == null )
					m_calibs.Add( null );
				else
					m_calibs.Add( peaks.Calib );
				return;
			}

			m_calibs.Add( peaks.Calib );
			// The first and last peaks are taken as the list's m/z extremes.
			double minMZ = peaks[ 0 ].Location;
			double maxMZ = peaks[ peaks.Length -1 ].Location;
			m_minMZ = ( m_minMZ <= minMZ ) ? m_minMZ : minMZ;
			m_maxMZ = ( m_maxMZ >= maxMZ ) ? m_maxMZ : maxMZ;
		}

		public void FinishAdding( )
		{
			// Closing flushes the spilled data so the enumerator can open the file for reading.
			// m_diskWriter stays non-null, so CleanUp still knows a file exists.
			if( m_diskWriter != null )
				m_diskWriter.Close();
		}

		public void Dispose()
		{
			CleanUp();
		}
		private void CleanUp()
		{
			if( m_diskWriter != null)
			{
				m_diskWriter = null;
				// The temporary file is deleted only if a spill created it.
				File.Delete( m_tmpFilePath );
			}

            // Only the enumerator from the latest GetEnumerator call is tracked and disposed.
            if( m_enumerator != null )
                m_enumerator.Dispose();
		}

		#region IEnumerable<PeakList> Members

		public IEnumerator<PeakList> GetEnumerator()
		{
            // The enumerator opens the temporary file only when some lists were spilled.
            m_enumerator = new PeakListEnumerator( m_cache, m_calibs, m_tmpFilePath );
            return m_enumerator;
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion


		/// <summary>
		/// m_calibs is never cleared, so this counts every spectrum, spilled ones included.
		/// </summary>
		public int	SpectraCount			{ get { return m_calibs.Count; } }
		public int	TotalPeakCount			{ get { return m_totalPeakCount; } }
		public RangeDouble	MZRange				{ get { return new RangeDouble( m_minMZ, m_maxMZ ); } }
		public IList<TOFCalib> Calibrations		{ get { return m_calibs; } }

		void ManageCache( int peakCountAdded )
		{
			m_totalPeakCount += peakCountAdded;
			m_peakCountInCashe += peakCountAdded;

			// Example: adding lists that bring the peaks since the last spill to 15,000,001 writes
			// the whole cache to disk and starts the count again from zero.
			if( m_peakCountInCashe > SpectralPeakStorage.CachetotalPeakCountThreshold )
			{
				AddToDisk( m_cache );
				m_cache.Clear();
				m_peakCountInCashe = 0;
				System.GC.Collect();
			}
		}
		void AddToDisk( IList<PeakList> peakLists )
		{
			if( m_diskWriter == null )
			{
				FileStream fileStream = new FileStream( m_tmpFilePath, FileMode.Create );
				m_diskWriter = new BinaryWriter(fileStream);
			}

			// Records use the block's per-spectrum format, so ReadPeakList can read them back in
			// order.
			SpectralPeakBlockIO.WritePeakLists( m_diskWriter, m_cache );
		}

		public IList<PeakList>	SequenciallyAccessiblePeakLists
		{
			get
			{
				// Equal counts mean nothing was spilled and every list is in memory; otherwise the
				// result is null.
				if( m_cache.Count == m_calibs.Count )
					return m_cache;
				else
					return null;
			}
		}

        private class PeakListEnumerator : IEnumerator<PeakList>
        {
			BinaryReader		m_reader;
            IList<TOFCalib>     m_calibs;
            IList<PeakList>     m_cache;

			int m_index = -1;

			public PeakListEnumerator( IList<PeakList> cache, IList<TOFCalib> calibs, string filePath )
			{
                m_calibs = calibs;
                m_cache = cache;

                // A cache shorter than the calibration list means the earlier spectra are on disk.
                if( m_cache.Count < m_calibs.Count )
                {
                    FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                    m_reader = new BinaryReader(fileStream);
                }
			}


			object System.Collections.IEnumerator.Current
			{
				get { return this.Current; }
			}

			public bool MoveNext()
			{
				m_index++;
				// MoveNext reads nothing; data is fetched in Current.
				return m_index < m_calibs.Count;
			}

			void System.Collections.IEnumerator.Reset()
			{
				// Rewinds the file so the spilled lists are replayed from the first.
				if( m_reader != null )
					m_reader.BaseStream.Seek( 0, SeekOrigin.Begin );
				m_index = -1;
			}

			public PeakList Current
			{
				get
				{
					PeakList peaks = null;

                    int diskCount = m_calibs.Count - m_cache.Count;
                    // Example: 5,000 spectra with 1,200 still cached give diskCount 3,800, so
                    // index 3,800 maps to m_cache[0]. Each read of Current at a spilled index
                    // consumes the next file record, so Current is read once per MoveNext there.
                    if (m_index < diskCount)
					{
						// Read from file.
						peaks = SpectralPeakBlockIO.ReadPeakList( m_reader );
                    }
                    else
                    {
                        peaks = m_cache[m_index - diskCount];
                    }

					// Spilled null lists come back empty, so they also receive their calibration.
					if( peaks != null )
						peaks.Calib = m_calibs[ m_index ];
					return peaks;
				}
			}

			public void Dispose()
			{
				if( m_reader != null )
                {
                    m_reader.Close();
                }
			}
		}
	}
}
