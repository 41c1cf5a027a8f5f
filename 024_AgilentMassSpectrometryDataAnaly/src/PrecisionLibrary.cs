/*
 * Keeps one table of display precision settings, keyed by a value type and a unit, and uses it to
 * turn numbers into text. PrecisionLibrary is a static front that forwards every call to a single
 * private PLib instance. That instance is created when the type is first used, and its constructor
 * seeds the default settings. PLib stores entries in a two-level dictionary guarded by one lock,
 * stamps each change with the current time, and falls back to fixed answers when a pair is absent.
 * Format looks up the pair and builds a composite format string from its precision type and digit
 * count.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public class PrecisionLibrary
	{
		/// <summary>
		/// The single shared store. Because it is static and initialised inline, the default table
		/// is built once per application domain, before any member here first runs.
		/// </summary>
		private static PLib m_plib = new PLib();

		/// <summary>
		/// Returns DateTime.MinValue when the pair has never been set, so an unknown pair always
		/// looks older than any cached stamp.
		/// </summary>
		public static DateTime LastChange(DataValueType dvType, DataUnit units)
		{
			return m_plib.LastChange(dvType, units);
		}

		/// <summary>
		/// Time of the most recent set of any pair. Right after start-up it equals the stamp of the
		/// last default seeded in the PLib constructor.
		/// </summary>
		public static DateTime LastChangeOfAny
		{
			get { return m_plib.LastChangeOfAny; }
		}

		/// <summary>
		/// Returns null for an unknown pair. Otherwise it returns a new PrecisionInfo built from
		/// the stored one, not the stored object itself.
		/// </summary>
		public static IPrecisionInfo GetPrecision(DataValueType dvType, DataUnit units)
		{
			return m_plib.GetPrecisionInfo(dvType, units);
		}

		/// <summary>
		/// Falls back to 1 digit when the pair has no entry.
		/// </summary>
		public static int GetPrecisionDigits(DataValueType dvType, DataUnit units)
		{
			return m_plib.GetPrecisionDigits(dvType, units);
		}

		/// <summary>
		/// Updates the existing entry in place or adds a new one. In either case it refreshes both
		/// the pair's change time and the global change time.
		/// </summary>
		public static void SetPrecision(DataValueType dvType, DataUnit units, IPrecisionInfo info)
		{
			m_plib.SetPrecisionInfo(dvType, units, info);
		}

		public static void SetPrecision(DataValueType dvType, DataUnit units, DisplayPrecisionType precisionType, long digits)
		{
			m_plib.SetPrecisionValues(dvType, units, precisionType, digits);
		}

		/// <summary>
		/// Each parameter's UsageKey is split by pset.ParseKey into the value type and unit that
		/// address the entry. Each value is then stored one at a time, taking the lock separately
		/// for each parameter, through the same path as SetPrecision.
		/// </summary>
		public static void UpdatePrecisions(IPSetPrecision pset)
		{
			foreach (IParameter p in pset)
			{
				IPrecisionParameter pp = p as IPrecisionParameter;
				pset.ParseKey(p.UsageKey, out var dvt, out var du);
				IPrecisionInfo info = pp.Value;
				m_plib.SetPrecisionInfo(dvt, du, info);
			}
		}

		/// <summary>
		/// Example: 12.3456 with Second and Minute, seeded as Fixed 3, gives the format "{0:F3}"
		/// and the text "12.346". The decimal separator comes from the current culture, because
		/// AppendFormat gets no format provider.
		/// </summary>
		public static string Format(double dValue, DataValueType dvType, DataUnit units)
		{
			IPrecisionInfo info = m_plib.GetPrecisionInfo(dvType, units);

			// Used only when the pair is unknown, so the value prints with its default ToString
			// text.
			string formatString = "{0}";

			if (info != null)
			{
				formatString = CompositeFormatString(info.PrecisionType, info.Digits);
			}

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendFormat(formatString, dValue);
			return sb.ToString();
		}

		public static string Format(long lValue, DataValueType dvType, DataUnit units)
		{
			// Widening to double means a long whose magnitude is beyond 2^53 may not print
			// exactly.
			return Format((double)lValue, dvType, units);
		}

		/// <summary>
		/// Any precision type other than Fixed, Scientific or SignificantDigits adds no letter, so
		/// the digits alone become a custom format string. Example: "{0:2}" prints a literal 2.
		/// </summary>
		private static string CompositeFormatString(DisplayPrecisionType precisionType, long numDigits)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{0:");
			// Fixed with 3 digits yields "{0:F3}", Scientific with 4 yields "{0:E4}", and
			// SignificantDigits with 6 yields "{0:G6}".
			if (precisionType == DisplayPrecisionType.Fixed)
			{
				sb.Append("F");
			}
			else if (precisionType == DisplayPrecisionType.Scientific)
			{
				sb.Append("E");
			}
			else if (precisionType == DisplayPrecisionType.SignificantDigits)
			{
				sb.Append("G");
			}

			// The digit count is rendered with the UI culture and then embedded as the precision
			// of the format specifier.
			sb.Append(numDigits.ToString(System.Globalization.CultureInfo.CurrentUICulture));
			sb.Append("}");

			return sb.ToString();
		}

		/// <summary>
		/// Holds the actual table. Every read or write of m_dict happens under m_myLock.
		/// </summary>
		private class PLib
		{
			/// <summary>
			/// Pairs one setting with the time it was last written.
			/// </summary>
			private class PrecisionEntry
			{
				private DateTime m_lastChangeTime;
				private IPrecisionInfo m_precisionInfo;

				public PrecisionEntry()
				{
					// SetPrecisionInfo overwrites this stamp with the shared change time, so a
					// stored entry agrees with LastChangeOfAny.
					m_lastChangeTime = DateTime.Now;
					m_precisionInfo = null;
				}

				public System.DateTime LastChangeTime
				{
					get { return m_lastChangeTime; }
					set { m_lastChangeTime = value; }
				}

				public IPrecisionInfo PrecisionInfo
				{
					get { return m_precisionInfo; }
					set { m_precisionInfo = value; }
				}
			}

			/// <summary>
			/// The outer key is the value type and the inner key is the unit. An inner dictionary
			/// is created on the first set for its value type and is never removed.
			/// </summary>
			private System.Collections.Generic.Dictionary<DataValueType, Dictionary<DataUnit, PrecisionEntry>> m_dict;
			private DateTime m_lastChangeTime;

			/// <summary>
			/// One lock covers both dictionary levels and the global change time.
			/// </summary>
			protected readonly Object m_myLock = new Object();

			public PLib()
			{
				m_dict = new Dictionary<DataValueType, Dictionary<DataUnit, PrecisionEntry>>();

				m_lastChangeTime = DateTime.Now;

				// Default settings. Each call goes through SetPrecisionValues, so a pair listed
				// twice would keep its later setting.
				SetPrecisionValues(DataValueType.Second, DataUnit.Minute, DisplayPrecisionType.Fixed, 3);

				SetPrecisionValues(DataValueType.Second, DataUnit.Second, DisplayPrecisionType.Fixed, 1);

				SetPrecisionValues(DataValueType.Second, DataUnit.None, DisplayPrecisionType.Fixed, 0);

				SetPrecisionValues(DataValueType.TimeInMinutes, DataUnit.Minute, DisplayPrecisionType.Fixed, 3);

				SetPrecisionValues(DataValueType.TimeInMinutes, DataUnit.Second, DisplayPrecisionType.Fixed, 1);

				SetPrecisionValues(DataValueType.MassDeltaResolution, DataUnit.AtomicMassUnit, DisplayPrecisionType.Fixed, 2);

				SetPrecisionValues(DataValueType.MassResolution, DataUnit.Dalton, DisplayPrecisionType.Fixed, 2);

				SetPrecisionValues(DataValueType.MassResolvingPower, DataUnit.Dalton, DisplayPrecisionType.Fixed, 2);

                SetPrecisionValues(DataValueType.DeconvolutedMass, DataUnit.Dalton, DisplayPrecisionType.Fixed, 2);

                SetPrecisionValues(DataValueType.DeconvolutedMassError, DataUnit.AtomicMassUnit, DisplayPrecisionType.Fixed, 2);

                SetPrecisionValues(DataValueType.CycleTime, DataUnit.Second, DisplayPrecisionType.Fixed, 3);

                SetPrecisionValues(DataValueType.PeakPurity, DataUnit.Percent, DisplayPrecisionType.Fixed, 1);

                SetPrecisionValues(DataValueType.PeakIntensity, DataUnit.Counts, DisplayPrecisionType.Fixed, 0);
                SetPrecisionValues(DataValueType.PeakIntensity, DataUnit.CountsPerSecond, DisplayPrecisionType.Fixed, 1);

				SetPrecisionValues(DataValueType.RelativeAbundance, DataUnit.Percent, DisplayPrecisionType.Fixed, 5);
				SetPrecisionValues(DataValueType.RelativeAbundance, DataUnit.ParticlesPerMillion, DisplayPrecisionType.Fixed, 5);

				SetPrecisionValues(DataValueType.UnattendedSetupStepsScores, DataUnit.Fraction, DisplayPrecisionType.Fixed, 5);

				SetPrecisionValues(DataValueType.UnattendedSetupStepsScores, DataUnit.Points, DisplayPrecisionType.Fixed, 2);

                SetPrecisionValues(DataValueType.PeakNoiseLevel, DataUnit.AtomicMassUnit, DisplayPrecisionType.Fixed, 2);

                SetPrecisionValues(DataValueType.MassTolerance, DataUnit.Fraction, DisplayPrecisionType.Fixed, 5);
                SetPrecisionValues(DataValueType.MassTolerance, DataUnit.Permille, DisplayPrecisionType.Fixed, 2);

                SetPrecisionValues(DataValueType.MassError, DataUnit.Percent, DisplayPrecisionType.Fixed, 5);
                SetPrecisionValues(DataValueType.MassError, DataUnit.ParticlesPerMillion, DisplayPrecisionType.Fixed, 2);

                SetPrecisionValues(DataValueType.AbundanceLimits, DataUnit.AtomicMassUnit, DisplayPrecisionType.Fixed, 0);

                SetPrecisionValues(DataValueType.MassAccuracy, DataUnit.Index, DisplayPrecisionType.Fixed, 0);
                SetPrecisionValues(DataValueType.MassResolution, DataUnit.Index, DisplayPrecisionType.Fixed, 0);
                SetPrecisionValues(DataValueType.MassResolvingPower, DataUnit.Index, DisplayPrecisionType.Fixed, 2);
                SetPrecisionValues(DataValueType.DeconvolutedMass, DataUnit.Index, DisplayPrecisionType.Fixed, 2);

                SetPrecisionValues(DataValueType.MassResolution, DataUnit.MassToCharge, DisplayPrecisionType.Fixed, 3);
                SetPrecisionValues(DataValueType.MassResolvingPower, DataUnit.MassToCharge, DisplayPrecisionType.Fixed, 2);
                SetPrecisionValues(DataValueType.DeconvolutedMass, DataUnit.MassToCharge, DisplayPrecisionType.Fixed, 2);

                SetPrecisionValues(DataValueType.Temperature, DataUnit.Celsius, DisplayPrecisionType.Fixed, 2);

                SetPrecisionValues(DataValueType.MassAccuracy, DataUnit.MassToCharge, DisplayPrecisionType.Fixed, 2);

                SetPrecisionValues(DataValueType.ScanNumber, DataUnit.Scans, DisplayPrecisionType.Fixed, 0);

                SetPrecisionValues(DataValueType.MassResolution, DataUnit.MilliDalton, DisplayPrecisionType.Fixed, 2);
                SetPrecisionValues(DataValueType.MassResolvingPower, DataUnit.MilliDalton, DisplayPrecisionType.Fixed, 2);
                SetPrecisionValues(DataValueType.DeconvolutedMass, DataUnit.MilliDalton, DisplayPrecisionType.Fixed, 2);
                SetPrecisionValues(DataValueType.MassAccuracy, DataUnit.MilliDalton, DisplayPrecisionType.Fixed, 2);

                SetPrecisionValues(DataValueType.PeakWindow, DataUnit.AtomicMassUnit, DisplayPrecisionType.Fixed, 3);
                SetPrecisionValues(DataValueType.PeakHeight, DataUnit.AtomicMassUnit, DisplayPrecisionType.Fixed, 1);
                SetPrecisionValues(DataValueType.PeakArea, DataUnit.AtomicMassUnit, DisplayPrecisionType.Fixed, 2);

                SetPrecisionValues(DataValueType.MassAccuracy, DataUnit.Dalton, DisplayPrecisionType.Fixed, 2);

                SetPrecisionValues(DataValueType.EndTime, DataUnit.AtomicMassUnit, DisplayPrecisionType.Fixed, 0);
                SetPrecisionValues(DataValueType.DetectorOffset, DataUnit.AtomicMassUnit, DisplayPrecisionType.Fixed, 2);
                SetPrecisionValues(DataValueType.Pressure, DataUnit.Torr, DisplayPrecisionType.Fixed, 2);
                SetPrecisionValues(DataValueType.SignalToNoise, DataUnit.AtomicMassUnit, DisplayPrecisionType.Fixed, 1);
                SetPrecisionValues(DataValueType.Timeout, DataUnit.Millisecond, DisplayPrecisionType.Fixed, 2);
                SetPrecisionValues(DataValueType.Pressure, DataUnit.Pascal, DisplayPrecisionType.Fixed, 2);
                SetPrecisionValues(DataValueType.DetectorVoltage, DataUnit.Volt, DisplayPrecisionType.Fixed, 2);
                SetPrecisionValues(DataValueType.MassResolvingPower, DataUnit.AtomicMassUnit, DisplayPrecisionType.Fixed, 2);
                SetPrecisionValues(DataValueType.DeconvolutedMass, DataUnit.AtomicMassUnit, DisplayPrecisionType.Fixed, 2);
			}

			public System.DateTime LastChangeOfAny
			{
				get { return m_lastChangeTime; }
			}

			public DateTime LastChange(DataValueType dvType, DataUnit units)
			{
				lock (m_myLock)
				{
					DateTime lastChg = DateTime.MinValue;

					if (m_dict.ContainsKey(dvType))
					{
						Dictionary<DataUnit, PrecisionEntry> unitsDict = m_dict[dvType];

						if (unitsDict.ContainsKey(units))
						{
							lastChg = unitsDict[units].LastChangeTime;
						}
					}

					return lastChg;
				}
			}

			public IPrecisionInfo GetPrecisionInfo(DataValueType dvType, DataUnit units)
			{
				lock (m_myLock)
				{
					IPrecisionInfo info = null;

					if (m_dict.ContainsKey(dvType))
					{
						Dictionary<DataUnit, PrecisionEntry> unitsDict = m_dict[dvType];

						if (unitsDict.ContainsKey(units))
						{
							PrecisionEntry entry = unitsDict[units];
							info = new PrecisionInfo(entry.PrecisionInfo);
						}
					}

					return info;
				}
			}

			public int GetPrecisionDigits(DataValueType dvType, DataUnit units)
			{
				int digits = 1;

				lock (m_myLock)
				{
					if (m_dict.ContainsKey(dvType))
					{
						Dictionary<DataUnit, PrecisionEntry> unitsDict = m_dict[dvType];

						if (unitsDict.ContainsKey(units))
						{
							PrecisionEntry entry = unitsDict[units];
							digits = (int)entry.PrecisionInfo.Digits;
						}
					}
				}

				return digits;
			}

			public void SetPrecisionInfo(DataValueType dvType, DataUnit units, IPrecisionInfo info)
			{
				lock (m_myLock)
				{
					bool found = false;

					if (m_dict.ContainsKey(dvType))
					{
						Dictionary<DataUnit, PrecisionEntry> unitsDict = m_dict[dvType];

						if (unitsDict.ContainsKey(units))
						{
							// Existing entry: the stored info object is modified in place. Only
							// Digits and PrecisionType are copied from the argument, so the
							// caller's object is not kept.
							found = true;
							PrecisionEntry entry = unitsDict[units];
							IPrecisionInfo pinfo = entry.PrecisionInfo;
							pinfo.Digits = info.Digits;
							pinfo.PrecisionType = info.PrecisionType;

							// The global time and the per-entry time share one DateTime.Now
							// reading, so the two compare equal.
							m_lastChangeTime = DateTime.Now;
							entry.LastChangeTime = m_lastChangeTime;
						}
					}

					if (!found)
					{
						m_lastChangeTime = DateTime.Now;

						PrecisionEntry newEnt = new PrecisionEntry();
						// New entry: stores a new PrecisionInfo built from the argument rather
						// than the argument itself.
						newEnt.PrecisionInfo = new PrecisionInfo(info);
						newEnt.LastChangeTime = m_lastChangeTime;

						Dictionary<DataUnit, PrecisionEntry> unitsDict = null;

						// Adds the inner dictionary on first use of this value type. The pair was
						// just found absent under the same lock, so Add cannot meet a duplicate
						// key.
						if (m_dict.ContainsKey(dvType))
						{
							unitsDict = m_dict[dvType];
							unitsDict.Add(units, newEnt);
						}
						else
						{
							unitsDict = new Dictionary<DataUnit, PrecisionEntry>();
							unitsDict.Add(units, newEnt);
							m_dict.Add(dvType, unitsDict);
						}
					}
				}
			}

			public void SetPrecisionValues(DataValueType dvType, DataUnit units, DisplayPrecisionType precisionType, long digits)
			{
				// C# locks are re-entrant for the owning thread, so SetPrecisionInfo can take
				// m_myLock again inside this block.
				lock (m_myLock)
				{
					IPrecisionInfo info = new PrecisionInfo();

					info.Digits = digits;
					info.PrecisionType = precisionType;

					this.SetPrecisionInfo(dvType, units, info);
				}
			}

		}
	}
}
