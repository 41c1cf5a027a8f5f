using System;
using System.Globalization;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Exceptions;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Properties;
using Agilent.CyvaVik.Framework.Diagnostics;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// Represents numeric x and y data points. 
	/// </summary>
	public sealed partial class Data : IData
	{
		private readonly double originalXValue;

		/// <summary>
		/// Creates a new instance of <see cref="Data"/>.
		/// </summary>
		/// <param name="xValues">An array of numeric values.</param>
		/// <param name="yValues">An array of numeric values.</param>
		/// <exception cref="ArgumentException">Thrown when a value array is missing or the count of x and y values differs.</exception>
		public Data(double[] xValues, double[] yValues)
		{
			if (xValues == null)
			{
				var exception = new ArgumentException(string.Format(CultureInfo.CurrentCulture, Resources.Error_MissingNonEquidistantXValues));
				Trace.Log.Exception(exception);
				throw exception;
			}

			if (yValues == null)
			{
				var exception = new ArgumentException(string.Format(CultureInfo.CurrentCulture, Resources.Error_MissingNonEquidistantYValues));
				Trace.Log.Exception(exception);
				throw exception;
			}

			// Each x value needs a matching y value, because Shift and Subtract work on them point
			// by point.
			if (yValues.Length != xValues.Length)
			{
				var exception = new ArgumentException(string.Format(CultureInfo.CurrentCulture, Resources.Error_NonEquidistantDataNumberOfXAndYMustBeEqual));
				Trace.Log.Exception(exception);
				throw exception;
			}

			// deep clone values
			XValues = new double[xValues.Length];
			YValues = new double[yValues.Length];
			// The arrays are copied so that later shifts never alter the caller's arrays, and the
			// caller cannot alter this instance's values either.
			Array.Copy(xValues, XValues, xValues.Length);
			Array.Copy(yValues, YValues, yValues.Length);

			// The first x value is kept as the baseline that Shift measures its offsets from. An
			// empty xValues array throws IndexOutOfRangeException here.
			originalXValue = XValues[0];
		}

		/// <summary>
		/// Gets the X values.
		/// </summary>
		public double[] XValues { get; private set; }

		/// <summary>
		/// Gets the Y values.
		/// </summary>
		public double[] YValues { get; private set; }

		/// <summary>
		/// Creates a new instance of <see cref="IData"/> with cloned X-Y values.
		/// </summary>
		/// <returns>A new instance of <see cref="IData"/>.</returns>
		public IData Clone()
		{
			// The constructor copies the arrays again, but it also resets the shift baseline to
			// the current first x value, so a clone of shifted data counts its own shifts from its
			// current position.
			return new Data(XValues, YValues);
		}

		/// <summary>
		/// Offsets all x values with the given delta. Only time units (in minutes) are allowed for the delta.
		/// </summary>
		/// <remarks>
		/// Resetting a shift by shifting back is not supported due to rounding errors!
		/// </remarks>
		/// <param name="delta">Delta value to shift.</param>
		/// <exception cref="NotSupportedException">Thrown when the shift is supposed to reset a current value to orginal value.</exception>
		public void Shift(double delta)
		{
			// A zero delta is rejected because, with the absolute offset logic below, it would
			// mean moving back to the original x values.
			if(System.Math.Abs(delta) <= 0)
			{
				throw new NotSupportedException("Resetting time shift is not supported. Due to rounding errors it is not guaranteed to get the orginal values.");
			}

			double calculatedDelta;

			// When nothing has been shifted yet, the full delta is applied as given.
			if (System.Math.Abs(XValues[0] - originalXValue) <= 0)
			{
				calculatedDelta = delta;
			}
			else
			{
				// XValues[0] minus the first x value seen at construction gives the offset already
				// applied, so the new delta is absolute and not cumulative: original 2.0, now 2.5,
				// Shift(1.0) moves every x by 0.5 to end at 3.0.
				double currentShift = XValues[0] - originalXValue;
				calculatedDelta = delta - currentShift;
			}

			for (int i = 0; i <= XValues.Length - 1; i++)
			{
				XValues[i] = XValues[i] + calculatedDelta;
			}
		}
	}
}
