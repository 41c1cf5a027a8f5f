/*
 * Entry points of the integrator: a signal object or a pair of time and signal arrays becomes raw
 * data that Integrate turns into the peak list. The signal-object overload first derives the time
 * scale from the signal's time unit and writes it into the caller's parameters, then passes the
 * signal's time and sample arrays to the array overload.
 */
namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator
{
	using System;
	using System.Collections.Generic;
	using Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.Interfaces;

	public sealed partial class TwelveTone
	{
		private TwelveTone()
		{
		}

		public static void DoIntegration(ISignalData signalData, TwelveToneParameters twelveToneParameters, out IList<IPeak> peakList)
		{
			try
			{
				TraceModule.Log.Info("Started integration process.");
				TimeUnitType unitType = signalData.XUnitType;
				// XAxisScale is seconds per time unit, so minutes give 60 and hours 3600. With an
				// unknown unit the caller's scale is kept unless it is zero, when it becomes 1;
				// units not listed here leave it as it is.
				if (unitType == TimeUnitType.Unknown)
				{
					if (twelveToneParameters.DetectorParameters.XAxisScale == 0.0)
					{
						twelveToneParameters.DetectorParameters.XAxisScale = 1.0;
					}
				}
				else if (unitType == TimeUnitType.Milliseconds)
				{
					twelveToneParameters.DetectorParameters.XAxisScale = 0.001;
				}
				else if (unitType == TimeUnitType.Seconds)
				{
					twelveToneParameters.DetectorParameters.XAxisScale = 1.0;
				}
				else if (unitType == TimeUnitType.Minutes)
				{
					twelveToneParameters.DetectorParameters.XAxisScale = 60.0;
				}
				else if (unitType == TimeUnitType.Hours)
				{
					twelveToneParameters.DetectorParameters.XAxisScale = 3600.0;
				}
				// For an equidistant signal, XValues builds a fresh time array from the start and
				// step at this point.
				DoIntegration(signalData.XValues, signalData.SignalValues, twelveToneParameters, out peakList);
			}
			catch (IndexOutOfRangeException indexException)
			{
				TraceModule.Log.ExceptionSimplistic(indexException);
				throw indexException;
			}
			catch (InvalidCastException castException)
			{
				TraceModule.Log.ExceptionSimplistic(castException);
				throw castException;
			}
			catch (Exception exception)
			{
				TraceModule.Log.ExceptionSimplistic(exception);
				throw exception;
			}
		}

		public static void DoIntegration(double[] time, double[] signal, TwelveToneParameters twelveToneParameters, out IList<IPeak> peakList)
		{
			RawData rawData = new RawData();
			// The point count is taken from the signal array's length.
			rawData.CreateExplicitData(time, signal, signal.Length);
			Integrate(rawData, twelveToneParameters, out peakList);
		}
	}
}
