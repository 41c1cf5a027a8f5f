/*
 * Holds a signal whose sample times are stored explicitly and may be unevenly spaced, in an array
 * kept the same length as the samples. The XValues and SignalValues setters enforce that length by
 * throwing IndexOutOfRangeException, so the Initialize overloads store samples before times.
 * Lookup by time guesses a position from the average spacing over the whole range, then walks left
 * or right to the pair of samples around the time, returning its left index or interpolating
 * between the pair. XML save and load work as for the equidistant signal.
 */
namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.DataStructures
{
	using System;
	using System.IO;
	using System.Xml;
	using System.Xml.Serialization;
	using Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.Interfaces;

	[Serializable]
	public class NonEquidistantSignalData : SignalData, INonEquidistantSignalData
	{
		private double[] m_XValues;

		public NonEquidistantSignalData(double[] time, double[] signal)
		{
			// Starts with an empty time array, matching the empty samples the base constructor
			// creates.
			XValues = new double[0];
			Initialize(time, signal);
		}

		public NonEquidistantSignalData(int count)
		{
			XValues = new double[0];
			Initialize(count);
		}

		public virtual void SetXValue(int index, double xValue)
		{
			if (index >= XValues.Length)
			{
				throw new IndexOutOfRangeException();
			}
			XValues[index] = xValue;
		}

		public virtual void Initialize(double[] time, double[] signal)
		{
			// Mismatched lengths are refused before anything is stored.
			if (time.Length != signal.Length)
			{
				throw new IndexOutOfRangeException();
			}
			// Samples go in first through YValues, which has no length check, so the XValues
			// setter that follows sees matching lengths.
			YValues = signal;
			XValues = time;
		}

		public virtual void Initialize(int count)
		{
			YValues = new double[count];
			XValues = new double[count];
		}

		public virtual double GetXValue(int index)
		{
			if (index < XValues.Length)
			{
				return XValues[index];
			}
			throw new IndexOutOfRangeException();
		}

		public virtual double GetSignalValue(double signalValue)
		{
			if (signalValue <= XMin)
			{
				return SignalValues[0];
			}
			if (signalValue >= XMax)
			{
				return SignalValues[Count - 1];
			}
			// Example: times {0,1,3,4}, time 2.5: average step 4/3, first guess
			// floor(2.5/1.333)=1; 2.5 is past times[1], so the walk goes right and stops before
			// times[2]=3, giving y[1]+(2.5-1)*(y[2]-y[1])/(3-1).
			double averageStep = (XValues[XValues.Length - 1] - XValues[0]) / (XValues.Length - 1);
			int index = (int)Math.Floor((signalValue - XMin) / averageStep);
			// When the guessed sample is at or after the time, step left until a sample lies
			// strictly before it, then interpolate from that sample to the one after it.
			if (signalValue <= XValues[index])
			{
				int previous = index - 1;
				while (index >= 0)
				{
					if (signalValue > XValues[previous])
					{
						int next = index;
						return SignalValues[previous] + (signalValue - XValues[previous]) * (SignalValues[next] - SignalValues[previous]) / (XValues[next] - XValues[previous]);
					}
					index--;
					previous--;
				}
				return SignalValues[0];
			}
			// Otherwise step right until the next sample lies strictly after the time.
			int following = index + 1;
			while (index < XValues.Length)
			{
				if (signalValue < XValues[following])
				{
					int next = index + 1;
					return SignalValues[index] + (signalValue - XValues[index]) * (SignalValues[next] - SignalValues[index]) / (XValues[next] - XValues[index]);
				}
				index++;
				following++;
			}
			return SignalValues[0];
		}

		public virtual int GetLeftIndex(double leftIndex)
		{
			if (leftIndex <= XMin)
			{
				return 0;
			}
			if (leftIndex >= XMax)
			{
				return XValues.Length - 1;
			}
			// Same search as GetSignalValue, returning the index of the left sample of the pair
			// instead of interpolating.
			double averageStep = (XValues[XValues.Length - 1] - XValues[0]) / (XValues.Length - 1);
			int index = (int)Math.Floor((leftIndex - XMin) / averageStep);
			if (leftIndex <= XValues[index])
			{
				int previous = index - 1;
				while (index >= 0)
				{
					if (leftIndex > XValues[previous])
					{
						return previous;
					}
					index--;
					previous--;
				}
				return 0;
			}
			int following = index + 1;
			while (index < XValues.Length)
			{
				if (leftIndex < XValues[following])
				{
					return index;
				}
				index++;
				following++;
			}
			return XValues.Length - 1;
		}

		/// <summary>
		/// Returns true whenever it returns; failures are logged and rethrown, and the writer is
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
					XmlSerializer serializer = new XmlSerializer(typeof(NonEquidistantSignalData));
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
		/// Returns a newly read object, or null when the file is missing; this instance is left
		/// unchanged.
		/// </summary>
		public NonEquidistantSignalData ReadFromXml(string xmlDataFile)
		{
			NonEquidistantSignalData signalData = null;
			if (File.Exists(xmlDataFile))
			{
				XmlSerializer serializer = new XmlSerializer(typeof(NonEquidistantSignalData));
				FileStream stream = new FileStream(xmlDataFile, FileMode.Open);
				try
				{
					try
					{
						XmlReaderSettings settings = new XmlReaderSettings();
						// DTDs are refused and no external resources are resolved while parsing.
						settings.DtdProcessing = DtdProcessing.Prohibit;
						settings.XmlResolver = null;
						signalData = (NonEquidistantSignalData)serializer.Deserialize(XmlReader.Create(stream, settings));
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

		public override double[] SignalValues
		{
			set
			{
				// Compared with the stored times, so new samples must keep the current length;
				// Initialize changes both lengths together.
				if (XValues.Length != value.Length)
				{
					throw new IndexOutOfRangeException();
				}
				YValues = value;
			}
		}

		public override double[] XValues
		{
			get { return m_XValues; }
			set
			{
				// Compared with the current samples, which is why the samples must be replaced
				// first when both change.
				if (value.Length == SignalValues.Length)
				{
					m_XValues = value;
				}
				else
				{
					throw new IndexOutOfRangeException();
				}
			}
		}

		public override double XMin
		{
			get
			{
				// XMin and XMax are the first and last stored times, and the lookups treat the
				// times as ascending; an empty signal throws here.
				if (XValues.Length < 1)
				{
					throw new IndexOutOfRangeException();
				}
				return XValues[0];
			}
		}

		public override double XMax
		{
			get
			{
				if (XValues.Length < 1)
				{
					throw new IndexOutOfRangeException();
				}
				return XValues[XValues.Length - 1];
			}
		}
	}
}
