using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Exceptions;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Utilities;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// Represents a chromatogram (time base data) and related information only. 
	/// </summary>
	public class ChromData : IChromData
	{

		/// <summary>
		/// Creates a new <see cref="ChromData"/> instance.
		/// </summary>
		/// <param name="data">Data</param>
		/// <param name="xunit">X unit (must be a time)</param>
		/// <param name="yunit">Y unit</param>
		public ChromData(IData data, XUnit xunit, string yunit)
		{
			Data = data;
			XUnit = xunit;
			YUnit = yunit;
		}

		/// <summary>
		/// Gets the actual chromatogram data.
		/// </summary>
		public IData Data { get; private set; }

		/// <summary>
		/// Gets or sets a text describing the signal, may be empty.
		/// </summary>
		public string SignalDescription { get; set; }

		/// <summary>
		/// Gets or sets the signal name, e.g. DAD1A, MWD_A or ADCH_A  etc.
		/// </summary>
		public string SignalName { get; set; }

		/// <summary>
		/// Gets the X unit (e.g. UO=>min,UI=>sec,UH=milliseconds)
		/// </summary>
		public XUnit XUnit { get; private set; }

		/// <summary>
		/// Gets Y Unit Prefix (e.g. m for mAU)
		/// </summary>
		public string YUnit { get; private set; }

		/// <summary>
		/// Gets or sets the <see cref="IMsAcquisitionDetails"/>.
		/// </summary>
		public IMsAcquisitionDetails MsAcquisitionDetails { get; set; }

		/// <summary>
		/// Gets or sets the <see cref="IChromAcquisitionDetails"/>.
		/// </summary>
		public IChromAcquisitionDetails ChromAcquisitionDetails { get; set; }

		/// <summary>
		/// Creates a new instance of <see cref="IChromData"/> and clones all items.
		/// </summary>
		/// <returns>A new instance of <see cref="IChromData"/> with cloned items.</returns>
		public IChromData Clone()
		{
			// Only the data, the units and the signal names are copied; MsAcquisitionDetails and
			// ChromAcquisitionDetails stay null in the clone.
			return new ChromData(Data.Clone(), XUnit, YUnit) { SignalDescription = SignalDescription, SignalName = SignalName };
		}

		/// <summary>
		/// Shift chromatogram data with given time value and considering the given time unit.
		/// </summary>
		/// <param name="delta"></param>
		/// <param name="timeUnit"></param>
		public void Shift(double delta, TimeUnit timeUnit)
		{
			// UO => min, UI => sec, UH => milliseconds

			if (Data == null)
			{
				return;
			}

			// The delta is given in its own time unit and has to be converted to this
			// chromatogram's unit before Data.Shift applies it, for example 30 seconds becomes 0.5
			// on a minutes axis.
			TimeUnit chromTimeUnit = Utilities.TimeConverter.ConvertUnit(XUnit);

			double convertedDelta = Utilities.TimeConverter.ConvertValue(delta, timeUnit, chromTimeUnit);

			Data.Shift(convertedDelta);
		}

		/// <summary>
		/// Offsets all x values with the given delta. Only time units are allowed for the delta.
		/// </summary>
		/// <param name="delta"></param>
		public void Shift(double delta)
		{
			if (Data == null)
			{
				return;
			}

			Data.Shift(delta);
		}

		/// <summary>
		/// Subtracts the values of the given <see cref="ChromData"/> from the current data. The X units of given data will be convertered if necessary.
		/// </summary>
		/// <param name="dataToSubtract">The data to subtract from current data.</param>
		public void Subtract(IChromData dataToSubtract)
		{

			// If either signal is missing, this returns without doing anything and throws nothing.
			if (Data == null || dataToSubtract == null)
			{
				return;
			}

            // Subtraction works only on x values in the same time unit, so the other signal is
            // first converted to this signal's unit.
            IChromData data = ConvertDataToCompatibleUnit(dataToSubtract);

            Data.Subtract(data.Data);
		}

        /// <summary>
        /// Converts the given data to match the xunit of this data.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public IChromData ConvertDataToCompatibleUnit(IChromData data)
        {
            if(data == null)
            {
                throw new System.ArgumentNullException("data");
            }

			TimeUnit mainTimeUnit = Utilities.TimeConverter.ConvertUnit(XUnit);
			TimeUnit subtractTimeUnit = Utilities.TimeConverter.ConvertUnit(data.XUnit);

			// mainly to make code analysis happy, should not happen.
			if (mainTimeUnit == TimeUnit.Unknown || subtractTimeUnit == TimeUnit.Unknown)
			{
				// An x unit that does not map to a time unit cannot be converted, so this stops
				// with an exception.
				throw new UnknownUnitException();
			}

            // no converting necessary
            if(mainTimeUnit == subtractTimeUnit)
            {
                // When the units already match, the same instance is returned without copying, so
                // the caller must not change it on the assumption that it is a copy.
                return data;
            }

		    double timeStep, timeMinimum;

            // Equidistant data is fully described by its start and step, so only those two values
            // need converting, not every point.
            var equ = data.Data as IEquidistantData;
            
            // non equidistant data, convert each point...
            if (equ == null)
			{
				// Data with uneven spacing has to convert each x value on its own. The y values
				// are passed on and copied by the Data constructor.
				double[] convertedXValues = new double[data.Data.XValues.Length];
				for (int i = 0; i < data.Data.XValues.Length; i++)
				{
					convertedXValues[i] = Utilities.TimeConverter.ConvertValue(data.Data.XValues[i], subtractTimeUnit, mainTimeUnit);
				}

				return new ChromData(new Data(convertedXValues, data.Data.YValues), XUnit, data.YUnit);
			}

            // allows a more performant way by converting only two values instead of a a complete array.
		    timeStep = Utilities.TimeConverter.ConvertValue(equ.XStep, subtractTimeUnit, mainTimeUnit);

			timeMinimum = Utilities.TimeConverter.ConvertValue(equ.XMin, subtractTimeUnit, mainTimeUnit);

			// The converted copy uses this signal's x unit but keeps the y unit of the data passed
			// in.
			return new ChromData(new EquidistantData(data.Data.YValues, timeMinimum, timeStep), XUnit, data.YUnit);
        }
	}

	/// <summary>
	/// Represents a chromatogram (time base data) and related information. Contains 1:n extensions 
	/// that are not always, but in some contexts needed.
	/// </summary>
	public class ChromDataEx : ChromData, IChromDataEx
	{
		/// <summary>
		/// Creates a new <see cref="ChromDataEx"/> instance.
		/// </summary>
		/// <param name="data">Data</param>
		/// <param name="xUnit">X unit.</param>
		/// <param name="yUnit">Y unit.</param>
		public ChromDataEx(IData data, XUnit xUnit, string yUnit)
			: base(data, xUnit, yUnit)
		{

		}

		/// <summary>
		/// Creates a new <see cref="ChromDataEx"/> instance.
		/// </summary>
		/// <param name="data">Data</param>
		/// <param name="xUnit">X unit.</param>
		/// <param name="yUnit">Y unit.</param>
		/// <param name="originalName"></param>
		/// <param name="dataSlope"></param>
		/// <param name="dataIntercept"></param>
		public ChromDataEx(IData data, XUnit xUnit, string yUnit, string originalName, double? dataSlope, double? dataIntercept)
			: base(data, xUnit, yUnit)
		{
			OrginalName = originalName;
			DataIntercept = dataIntercept;
			DataSlope = dataSlope;
		}

		/// <summary>
		/// Creates a new <see cref="ChromDataEx"/> instance.
		/// </summary>
		/// <param name="data">Data</param>
		/// <param name="xUnit">X unit.</param>
		/// <param name="yUnit">Y unit.</param>
		/// <param name="originalName"></param>
		/// <param name="dataSlope"></param>
		/// <param name="dataIntercept"></param>
		/// <param name="yAxisScalingFactor"></param>
		public ChromDataEx(IData data, XUnit xUnit, string yUnit, string originalName, double? dataSlope, double? dataIntercept, double? yAxisScalingFactor)
			: base(data, xUnit, yUnit)
		{
			OrginalName = originalName;
			DataIntercept = dataIntercept;
			DataSlope = dataSlope;
			YScalingFactor = yAxisScalingFactor;
		}

		/// <summary>
		/// Gets the device measurement data intercept which, in association with the measurement
		/// data slope, determines the corresponding Volts or Counts of the raw data 
		/// samples in a measurement data file.
		/// <code>Volts|Counts=(sample count*datSlope)+datIntercept</code>
		/// </summary>
		public double? DataIntercept { get; private set; }

		/// <summary>
		/// Gets the device measurement data slope values which, in association with the measurement
		/// data intercept, determines the corresponding Volts or Counts of the raw 
		/// data samples in a measurement data file. 
		/// <code>Volts|Counts=(sample count*datSlope)+datIntercept</code>
		/// </summary>
		public double? DataSlope { get; private set; }

		/// <summary>
		/// Gets the orginal signal name. It may differ from 
		/// e.g. during pre processing steps.
		/// (e.g. Averaging).
		/// </summary>
		public string OrginalName { get; private set; }

		/// <summary>
		/// Gets the Y axis scaling factor which corresponds to a user setting in the user interface. 
		/// </summary>
		public double? YScalingFactor { get; private set; }

		IChromData ICloneableData<IChromData>.Clone()
		{
			// Both Clone interfaces are sent to the ChromDataEx version, so a clone keeps the
			// extended members whichever interface it is called through.
			return ((ICloneableData<IChromDataEx>)this).Clone();
		}

		IChromDataEx ICloneableData<IChromDataEx>.Clone()
		{
			// The acquisition details are not carried over to the clone.
			return new ChromDataEx(this.Data.Clone(), this.XUnit, YUnit)
			{
				SignalDescription = SignalDescription,
				SignalName = SignalName,
				DataIntercept = DataIntercept,
				DataSlope = DataSlope,
				OrginalName = OrginalName,
				YScalingFactor = YScalingFactor
			};
		}
	}
}
