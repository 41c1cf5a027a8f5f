/*
 * Holds a signal whose sample times are not stored but computed as start plus step times index, so
 * only the start, the step and the sample values are kept. The time array, the time range, lookup
 * and interpolation all come from those two numbers and the sample count from SignalData. It can
 * be saved to and loaded from XML with XmlSerializer, where the time array carries the start and
 * step.
 */
namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.DataStructures
{
	using System;
	using System.IO;
	using System.Xml;
	using System.Xml.Serialization;
	using Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.Interfaces;

	[Serializable]
	public class EquidistantSignalData : SignalData, IEquidistantSignalData
	{
		private double m_xMin;
		private double m_xStep;

		/// <summary>An empty signal, as ReadFromXml fills it.</summary>
		public EquidistantSignalData()
		{
		}

		public EquidistantSignalData(double xStart, double xStep, double[] signal)
		{
			Initialize(xStart, xStep, signal);
		}

		public EquidistantSignalData(double xStart, double xStep, int count)
		{
			Initialize(xStart, xStep, count);
		}

		public virtual void Initialize(double xStart, double xStep, double[] signal)
		{
			m_xMin = xStart;
			m_xStep = xStep;
			// The array is stored by reference, not copied; going through YValues also clears the
			// cached signal range so SignalMin and SignalMax are recomputed.
			YValues = signal;
		}

		public virtual void Initialize(double xStart, double xStep, int count)
		{
			m_xMin = xStart;
			m_xStep = xStep;
			// Samples start at zero; a count of 0 gives an empty signal whose XMax is XMin minus
			// the step.
			YValues = new double[count];
		}

		public virtual double GetXValue(int index)
		{
			if (index < Count)
			{
				return XMin + XStep * index;
			}
			throw new IndexOutOfRangeException();
		}

		/// <summary>The signal at a time, interpolated between the two samples around it.</summary>
		public virtual double GetSignalValue(double signalValue)
		{
			// Example: XMin 0, step 0.5, five samples, time 1.3: left index floor(1.3/0.5)=2,
			// fraction (1.3-1.0)/0.5=0.6, result y[2]+0.6*(y[3]-y[2]). Times at or past XMax
			// return the last sample; times below XMin get index 0 and a negative fraction,
			// extending the line through the first two samples.
			int index = GetLeftIndex(signalValue);
			if (index >= Count - 1)
			{
				return SignalValues[Count - 1];
			}
			double fraction = (signalValue - GetXValue(index)) / XStep;
			return SignalValues[index] + fraction * (SignalValues[index + 1] - SignalValues[index]);
		}

		public virtual int GetLeftIndex(double leftIndex)
		{
			if (leftIndex <= XMin)
			{
				return 0;
			}
			if (leftIndex >= XMax)
			{
				return Count - 1;
			}
			// Rounds down to the sample at or before the time, so 1.3 with step 0.5 gives 2, not
			// 3.
			return (int)Math.Floor((leftIndex - XMin) / XStep);
		}

		/// <summary>
		/// Returns true whenever it returns; any failure is logged and rethrown, and the writer is
		/// closed either way.
		/// </summary>
		public bool WriteToXml(string xmlDataFile)
		{
			bool written = false;
			StreamWriter writer = null;
			try
			{
				try
				{
					XmlSerializer serializer = new XmlSerializer(typeof(EquidistantSignalData));
					writer = new StreamWriter(xmlDataFile);
					serializer.Serialize(writer, this);
					written = true;
				}
				catch (NullReferenceException nullReferenceException)
				{
					TraceModule.Log.ExceptionSimplistic(nullReferenceException);
					throw nullReferenceException;
				}
				catch (IOException ioException)
				{
					TraceModule.Log.ExceptionSimplistic(ioException);
					throw ioException;
				}
				catch (Exception exception)
				{
					TraceModule.Log.ExceptionSimplistic(exception);
					throw exception;
				}
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}
			}
			return written;
		}

		/// <summary>
		/// Returns a new object instead of filling this one, or null when the file does not exist.
		/// </summary>
		public EquidistantSignalData ReadFromXml(string xmlDataFile)
		{
			EquidistantSignalData signalData = null;
			if (File.Exists(xmlDataFile))
			{
				XmlSerializer serializer = new XmlSerializer(typeof(EquidistantSignalData));
				FileStream stream = new FileStream(xmlDataFile, FileMode.Open);
				try
				{
					try
					{
						XmlReaderSettings settings = new XmlReaderSettings();
						// DTDs are refused and no external resources are resolved while parsing.
						settings.DtdProcessing = DtdProcessing.Prohibit;
						settings.XmlResolver = null;
						signalData = (EquidistantSignalData)serializer.Deserialize(XmlReader.Create(stream, settings));
					}
					catch (NullReferenceException nullReferenceException)
					{
						TraceModule.Log.ExceptionSimplistic(nullReferenceException);
						throw nullReferenceException;
					}
					catch (IOException ioException)
					{
						TraceModule.Log.ExceptionSimplistic(ioException);
						throw ioException;
					}
					catch (Exception exception)
					{
						TraceModule.Log.ExceptionSimplistic(exception);
						throw exception;
					}
				}
				finally
				{
					stream.Close();
				}
			}
			return signalData;
		}

		public virtual double XStep
		{
			get { return m_xStep; }
		}

		public override double[] SignalValues
		{
			set { YValues = value; }
		}

		public override double[] XValues
		{
			get
			{
				double[] values = new double[0];
				if (Count > 0)
				{
					values = new double[Count];
					for (int i = 0; i < Count; i++)
					{
						values[i] = XMin + XStep * i;
					}
				}
				return values;
			}
			// The times written by WriteToXml give back the start and the step.
			set
			{
				// Fewer than two times leave the start and step unchanged; times after the second
				// are ignored.
				if (value != null && value.Length > 1)
				{
					m_xMin = value[0];
					m_xStep = value[1] - value[0];
				}
			}
		}

		public override double XMin
		{
			get { return m_xMin; }
		}

		public override double XMax
		{
			get { return (Count - 1) * m_xStep + m_xMin; }
		}
	}
}
