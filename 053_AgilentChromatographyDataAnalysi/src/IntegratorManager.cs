/*
 * Declares the pointer-based callbacks an integrator uses to set up a peak table, store each peak,
 * fetch data blocks from a start time, and poll and read timed events; subclasses supply them.
 */
namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator
{
    using System;
    using System.Runtime.InteropServices;

    unsafe public abstract class IntegratorManager : IDisposable
    {
        		// Methods
		
		protected IntegratorManager()
		{
		}

		public abstract unsafe int InitPeakTable(PEAK_INFO_HDR* peakInfomationHeader);
		
		public abstract unsafe int StorePeak(PEAK_INFO* peakInformation);
		
		public abstract unsafe int GetThisDataBlock(double startTime, double* time, double* value, int* numberOfPoints, int* lastColumn);

		public abstract double CheckTimedEvent();

		public abstract unsafe void GetTimedEvent(TIMED_EVENT* timedEvent);
		
		/// <summary>
		/// Has nothing to release, so disposing has no effect here.
		/// </summary>
		private void ReleaseResources()
		{
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseResources();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

    }
}
