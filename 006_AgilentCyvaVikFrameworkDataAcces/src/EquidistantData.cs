using System;
using System.Linq;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Math;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Utilities;


    /// <summary>
    /// Class represents hibernate domain object of type equidistant, used for  the member Data of member SpectrumData of type one to optionally many.
    /// </summary>
    public sealed class EquidistantData : IEquidistantData
    {
        private readonly double originalXMin;

        /// <summary>
        /// Initializes a new instance of the <see cref="EquidistantData"/> class.
        /// </summary>
        /// <param name="yValues">The Y values.</param>
        /// <param name="xMin">The X min.</param>
        /// <param name="xStep">The X step.</param>
        public EquidistantData(double[] yValues, double xMin, double xStep)
        {
            // An empty Y array is rejected, so every instance holds at least one point; a null
            // array throws on the Length access.
            if (yValues.Length == 0)
            {
                throw new ArgumentException(Properties.Resources.Error_EquidistantMissingYValue);
            }

            YValues = yValues;
            XMin = xMin;
            XStep = xStep;
            // The construction-time XMin is kept as the reference that every later Shift is
            // measured against.
            this.originalXMin = xMin;
            
            // The caller's array is copied, so changes to it after construction do not reach this
            // instance.
            this.YValues = new double[yValues.Length];
            Array.Copy(yValues, this.YValues, yValues.Length);

        }

        /// <summary>
        /// Gets or sets Min of X.
        /// </summary>
        /// <value>The X min.</value>
        public double XMin { get; private set; }

        /// <summary>
        /// Gets or sets Steps of X.
        /// </summary>
        /// <value>The X step.</value>
        public double XStep { get; private set; }

        /// <summary>
        /// Gets or sets Y values of the specrum.
        /// </summary>
        /// <value>The Y values.</value>
        public double[] YValues { get; private set; }

        //Expicitly implemented so it is not public
        double[] IData.XValues
        {
            get
            {
                // Equidistant data carries no explicit X array; X values follow from XMin and
                // XStep.
                return null;
            }
        }

        /// <summary>
        /// Shifts the specified delta.
        /// </summary>
        /// <param name="delta">The delta.</param>
        public void Shift(double delta)
        {
            // A zero delta resets XMin to its construction value, so Shift(0) undoes all earlier
            // shifts.
            if (System.Math.Abs(delta) <= 0)
            {
                this.XMin = this.originalXMin;
            }

            double diffToNewReference;
            // Shifts are absolute, not cumulative: the result is always originalXMin + delta.
            // Example: original 2.0, Shift(0.5) gives 2.5, and a later Shift(0.3) gives 2.3, not
            // 2.8.
            if (System.Math.Abs(this.XMin - this.originalXMin) <= 0)
            {
                diffToNewReference = delta;
            }
            else
            {
                var diffToOriginalReference = this.XMin - this.originalXMin;
                diffToNewReference = delta - diffToOriginalReference;
            }

            this.XMin += diffToNewReference;
        }

        /// <summary>
        /// Subtracts the specified data object from the current object.
        /// </summary>
        /// <param name="dataToSubtract">The data to be subtracted.</param>
        public void Subtract(IData dataToSubtract)
        {
            // A null result means the two data sets could not be subtracted point by point, which
            // is reported as inconsistent data.
            var result = DataOperations.Sub(this, dataToSubtract);

            if (result == null)
            {
                throw new Exceptions.InconsistentDataException();
            }

            // Only Y values are replaced; XMin and XStep stay as they were.
            this.YValues = result.YValues;
        }

        IData ICloneableData<IData>.Clone()
        {
            // The constructor copies YValues, so the clone does not share the array with this
            // instance.
            return new EquidistantData(this.YValues, this.XMin, this.XStep);
        }

        IEquidistantData ICloneableData<IEquidistantData>.Clone()
        {
            return new EquidistantData(this.YValues, this.XMin, this.XStep);
        }
    }
}
