/*
 * Searches a measured mass spectrum against the configured spectral libraries through
 * DotProductSearch and turns each library hit into a LibEntryValues record. DoSearch gets the
 * usable definitions from GetLibraryDefinitions and, for each one, opens the library and runs the
 * search, with up to three attempts for each step. It then reads each hit's compound data and
 * spectrum and keeps only hits within the allowed retention index distance. The static
 * LastWriteTimes map records when each library file was first searched. ReloadLibrariesIfNeeded
 * compares those times with the files at most once per minute and closes libraries whose files
 * have changed since.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MoreLinq;
using Agilent.MassSpectrometry.DataAnalysis;
using BrilaTro.Logging;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Reflection;

namespace BrilaTro
{
	public class SpectrumSearch
	{
		/// <summary>
		/// Time of the last change scan. MinValue, or any value more than 60 seconds old, makes the
		/// next ReloadLibrariesIfNeeded call scan every definition.
		/// </summary>
		static public DateTime LastWriteTimesCheck = DateTime.MinValue;
		/// <summary>
		/// Write time of each library path, recorded the first time DoSearch opens it. The entry is
		/// removed when the library is closed, so the next search records the new time.
		/// </summary>
		static public Dictionary<string, DateTime> LastWriteTimes = new Dictionary<string, DateTime>();

		/// <summary>
		/// Set only when DoSearch finds no usable definition; otherwise it keeps its previous
		/// value.
		/// </summary>
		public string ExecutionMessage { get; private set; }

		/// <summary>
		/// A definition is kept only if it is enabled, has MsMatch within 0..100 and its path
		/// exists as a file or directory. Its type must also match the path's ending, ignoring
		/// case: Agilent needs ".L" and Agile needs ".XML". For example, an Agilent definition
		/// pointing to "lib.xml" is dropped.
		/// </summary>
		public static LibraryDefinition[] GetLibraryDefinitions()
		{
			var ldl = LibraryDefinitionList.FromCache();

			if (ldl == null)
			{
				// With no cached list, a single item with default values is used instead.
				ldl = new LibraryDefinitionList();
				var l = ldl.AddNewItem();
				l.SetDefaultValues();
			}

			// Eliminate disabled and invalid definitions
			var result =
				ldl.Where(l => l.Enabled).Where(l => l.MsMatch >= 0 && l.MsMatch <= 100)
					.Where(l => !string.IsNullOrWhiteSpace(l.FileName) && (File.Exists(l.FileName) || Directory.Exists(l.FileName)))
					.Where(l => l.LibraryFileType != LibraryFileType.Invalid &&
						((l.LibraryFileType == LibraryFileType.Agilent && l.FileName.ToUpper().EndsWith(".L")) || (l.LibraryFileType == LibraryFileType.Agile && l.FileName.ToUpper().EndsWith(".XML")))
				).ToArray();

			return result;
		}

		public static void SetReloadLibrariesFlag()
		{
			LastWriteTimesCheck = DateTime.MinValue;
		}

		/// <summary>
		/// Runs two searches with a one-peak spectrum (m/z 43) and RI 0 so the libraries are opened
		/// up front, with a forced full garbage collection between the two runs.
		/// </summary>
		public static void PreloadLibraries()
		{
			var ss = new SpectrumSearch();
			ss.DoSearch(ColumnPhaseType.NonPolar, new SpectrumPoints(new double[] { 43 }, new double[] { 1000 }, 1), 0);
			GC.Collect(int.MaxValue, GCCollectionMode.Forced, true);
			ss.DoSearch(ColumnPhaseType.NonPolar, new SpectrumPoints(new double[] { 43 }, new double[] { 1000 }, 1), 0);
		}

		public static void ReloadLibrariesIfNeeded()
		{
			// These libraries will be cached - thus we must be able to detect changes and reload them after they changed
			var lds = GetLibraryDefinitions();

			// Limits file checks to one pass per 60 seconds; SetReloadLibrariesFlag and
			// UnloadLibraries move the check time back so the next call scans at once.
			if ((DateTime.Now - LastWriteTimesCheck).TotalSeconds > 60)
			{
				lds.ForEach(ReloadLibraryIfNeeded);
				LastWriteTimesCheck = DateTime.Now;
			}
		}
		

		public static void UnloadLibraries()
		{
			UnloadLibraries(GetLibraryDefinitions());
		}

		private static void UnloadLibraries(LibraryDefinition[] lds)
		{
			// Unload all libraries as the caching of libraries apparently does not consider the lastwritetime, and thus new search results will be wrong
			var curLibs = LibraryManager.GetInstance().GetLibraries();
			foreach (var library in curLibs)
			{
				library.CloseLibrary();
			}

			// Moving the check time back one day puts it past the 60-second limit, so the next
			// ReloadLibrariesIfNeeded call scans.
			LastWriteTimesCheck = DateTime.Now.AddDays(-1);
		}

		private static void ReloadLibraryIfNeeded(LibraryDefinition ld)
		{
			var fi = new FileInfo(ld.FileName);

			DateTime ltw;
			// An untracked path gets MinValue, so any existing file counts as newer, but nothing
			// happens unless that library is open.
			if (!LastWriteTimes.TryGetValue(ld.FileName, out ltw))
			{
				ltw = DateTime.MinValue;
			}

			if (fi.LastWriteTime > ltw)
			{
				// Unload this one
				var openLib = LibraryManager.GetInstance().GetLibraries()
					.FirstOrDefault((lib) => (string.Equals(lib.LibraryPath, ld.FileName)));
				if (openLib != null)
				{
					// The library is opened with its path and then closed. Dropping its recorded
					// time lets the next DoSearch store the current write time.
					openLib.OpenLibrary(ld.FileName, true);
					openLib.CloseLibrary();
					LastWriteTimes.Remove(ld.FileName);

					Logging.Logging.Debug("Library modified", "ReloadLibraryIfNeeded");
				}
			}
		}


		public List<LibEntryValues> DoSearch(ColumnPhaseType columnPhaseType, SpectrumPoints spectrumPoints, double ri)
		{
			var libraryHits = new List<LibEntryValues>();

			if (!AppSettings.IsMassHunterWorkstationInstalled)
			{
				Logging.Logging.Warning("Agilent MassHunter Workstation software is not installed, cannot search spectra", "DoSearch");
				return libraryHits;
			}

			// Rounds half up for non-negative values, e.g. 1234.5 becomes 1235; this is compared
			// with each hit's LibRi below.
			int pkRi = (int)(ri + 0.5);

			var lds = GetLibraryDefinitions();

			if (lds.Length == 0)
				this.ExecutionMessage = "No enabled, existing or valid libraries found";

			lds.ForEach((ld) =>
			{
				var amountLevel1LibraryField = ld.AmountLevel1Field;
				var amountLevel2LibraryField = ld.AmountLevel2Field;

				// An unmatched phase keeps None, so libRi stays 0 for every hit from this library.
				var riLibraryField = LibraryField.None;
				switch (columnPhaseType)
				{
					case ColumnPhaseType.NonPolar:
						riLibraryField = ld.RiFieldNonPolar;
						break;
					case ColumnPhaseType.SemiPolar:
						riLibraryField = ld.RiFieldSemiPolar;
						break;
					case ColumnPhaseType.Polar:
						riLibraryField = ld.RiFieldPolar;
						break;
				}

				// defaults for .L and .D
				MSLibraryFormat format = MSLibraryFormat.REGULAR_LIB_DIR;
				switch (ld.LibraryFileType)
				{
					case LibraryFileType.Agilent:
						var d = new DirectoryInfo(ld.FileName);
						// Zero-length files whose names start with SIGN in the top level of the .L
						// directory are deleted before the library is opened.
						var files = d.GetFiles("SIGN*", SearchOption.TopDirectoryOnly);
						foreach (var f in files)
						{
							if (f.Length == 0)
								f.Delete();
						}
						break;

					case LibraryFileType.Agile:
						format = MSLibraryFormat.XML;
						break;
				}

				LibrarySearchParams param = new LibrarySearchParams
				{
					ScreeningEnabled = (ld.LibraryScreeningType != LibraryScreeningType.Off),
					ScreeningType = (ld.LibraryScreeningType == LibraryScreeningType.ByCas ? ScreeningType.ByCas : ScreeningType.ByMW),
					MinMatchScore = ld.MsMatch,
					MaxHitCount = ld.MaxHitCount
				};

				try
				{
					DotProductSearch ms = null;
					// Up to three attempts with a 10 ms pause after each failure; the first
					// failure is not logged. If all three fail, ms stays null and this library
					// adds no hits.
					for (int i = 0; i < 3; i++)
					{
						try
						{
							ms = new DotProductSearch(ld.FileName, format, param);
						}
						catch (Exception ex)
						{
							if (i > 0)
							{
								Logging.Logging.Debug(string.Format("Retrying {0} of {1}, Error library {2}, {3}", i + 1, 3, Path.GetFileNameWithoutExtension(ld.FileName), ex.Message), "DoSearch");
							}
							Thread.Sleep(10);
							continue;
						}
						break;
					}

					var masAccuracy = LibrarySearchMassAccuracy.None;
					if (ms != null)
					{
						System.Collections.Generic.List<CandidateHit> hits = null;
						// Uses the same three-attempt pattern for the search itself.
						for (int i = 0; i < 3; i++)
						{
							try
							{
								hits = ms.Search(
									spectrumPoints.NormPoints.Select((p) => (p.X)).ToArray(),
									spectrumPoints.NormPoints.Select((p) => (p.Y)).ToArray(),
									masAccuracy);
							}
							catch (Exception ex)
							{
								if (i > 0)
								{
									Logging.Logging.Debug(string.Format("Retrying {0} of {1}, Error library {2}, {3}", i + 1, 3, Path.GetFileNameWithoutExtension(ld.FileName), ex.Message), "DoSearch");
								}
								Thread.Sleep(10);
								continue;
							}
							break;
						}

						foreach (var hit in hits)
						{
							var vals = new LibEntryValues();

							var info = ms.Library.GetCompoundInfo(hit.SpectrumId);

							double[] libRefMZs = null;
							double[] libRefIntensities = null;
							ms.Library.GetSpectrum(hit.SpectrumId, ref libRefMZs, ref libRefIntensities);

							// The entry ID comes from whichever ID type the hit carries at
							// runtime; any other type leaves it unset.
							var srid = hit.SpectrumId as SpectrumRowId;
							if (srid != null)
							{
								vals.EntryID = srid.CompoundID;
							}

							var lepid = hit.SpectrumId as LibEntryId;
							if (lepid != null)
							{
								vals.EntryID = lepid.Value;
							}

							vals.Priority = ld.Priority;

							vals.SpectrumBase64 = new SpectrumPoints(libRefMZs, libRefIntensities, AppSettings.Instance.CurrentMethod.SpectrumExtraction.MaxSpectrumPeakCount).Base64;

							vals.CompoundName = info.CompoundName?.Trim();
							vals.Formula = info.Formula?.Trim();
							vals.Mw = info.MolecularWeight;
							vals.Mp = info.MeltPt;
							vals.Bp = info.BoilPt;
							// Properties are looked up by name at runtime. The first of the two
							// that exists supplies Rt; if neither exists, Rt keeps its default.
							foreach (var n in new string[] { "RetentionTime", "RetentionTimeRTL" })
							{
								PropertyInfo pi = info.GetType().GetProperty(n);
								if (pi == null)
									continue;
								vals.Rt = (double)pi.GetValue(info, null);
								break;
							}
							foreach (var n in new string[] { "RetentionIndex" })
							{
								PropertyInfo pi = info.GetType().GetProperty(n);
								if (pi == null)
									continue;
								vals.Ri = (double)pi.GetValue(info, null);
								// Brings the RI into a common scale, e.g. 1234000 becomes 1234 and
								// 1.234 becomes 1234.
								if (vals.Ri > 50000)
									vals.Ri /= 1000;
								if (vals.Ri < 5)
									vals.Ri *= 1000;
								break;
							}

							var libRi = 0d;
							switch (riLibraryField)
							{
								case LibraryField.Bp: libRi = vals.Bp; break;
								case LibraryField.Mp: libRi = vals.Mp; break;
								case LibraryField.Rt: libRi = vals.Rt; break;
								case LibraryField.Ri: libRi = vals.Ri; break;
							}

							// A factor below 1e-6, including zero or a negative value, counts as
							// 1. For example, Rt 12.3 with factor 100 gives 1230.
							libRi *= ld.RiFactor < 0.000001 ? 1 : ld.RiFactor;

							// Only values above 1.1 and up to 10000 are kept as a library RI;
							// anything else becomes 0.
							if (libRi <= 1.1)
							{
								// Invalid or not set
								libRi = 0;
							}

							if (libRi > 10000)
							{
								// Too high to be valid
								libRi = 0;
							}

							// Only Bp or Mp can supply an amount; any other field leaves it null.
							double? amountLevel1 = null;
							switch (amountLevel1LibraryField)
							{
								case LibraryField.Bp: amountLevel1 = vals.Bp; break;
								case LibraryField.Mp: amountLevel1 = vals.Mp; break;
								case LibraryField.None: break;
							}

							double? amountLevel2 = null;
							switch (amountLevel2LibraryField)
							{
								case LibraryField.Bp: amountLevel2 = vals.Bp; break;
								case LibraryField.Mp: amountLevel2 = vals.Mp; break;
								case LibraryField.None: break;
							}

							vals.AmountLevel1 = amountLevel1;
							vals.AmountLevel2 = amountLevel2;
							vals.LibRi = (int)(libRi + 0.5);
							vals.Library = ms.Library.LibraryName;
							vals.Cas = info?.ReferenceNumber?.Trim();
							vals.Info = info?.UniqueKey?.Trim();
							vals.Match = (int)(hit.MatchFactor + 0.5);

							// Hits outside the max riDelta are ignored
							if (!ld.UseMaxRiDelta || Math.Abs(vals.LibRi - pkRi) <= ld.MaxRiDelta)
							{
								lock (libraryHits)
								{
									libraryHits.Add(vals);
								}
							}
						}
					}

					// Keep track of libraries which we opened - later we need to know when they were written to
					if (!LastWriteTimes.ContainsKey(ld.FileName))
					{
						// The time is stored only on the first search of this path, so later
						// writes to the file show up as newer in ReloadLibraryIfNeeded.
						var fi = new FileInfo(ld.FileName);
						LastWriteTimes[ld.FileName] = fi.LastWriteTime;
					}
				}
				catch (Exception ex)
				{
					// A failure in one library is logged, and the search goes on with the next
					// definition.
					Logging.Logging.Exception(ex, "DoSearch");
				}
			});

			return libraryHits;
		}
	}
}
