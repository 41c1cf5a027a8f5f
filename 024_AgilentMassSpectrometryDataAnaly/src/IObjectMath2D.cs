using System;
using System.Xml.Serialization;
using Agilent.MassSpectrometry.XmlHandling;
using Agilent.MassSpectrometry.Processing;
using Agilent.MassSpectrometry.DataAnalysis.ProcessUnify;
using Agilent.CyvaVik.Framework.Common.Util;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// This interface defines the operations that Polaris currently supports for operating on data objects. Some
    /// of these methods, e.g., Smooth, will change the contents of their target object.
    /// 
    /// Use of this interface allows a processing algorithm to be written in a manner independent of the underlying
    /// data object. For instance, the Clip() method will handle the editing of data for spectra, chromatograms
    /// and scan frames (which are collections of spectra).
    /// </summary>
	[CLSCompliant(false)]
    public interface IObjectMath2D
    {
        /// <summary>
        /// Adds two data objects. If they don't have matching XSampleSets, the ClippingRanges of dataObject2 will be applied
        /// to both data objects.
        /// </summary>
        /// <param name="operand1">IFXData containing the addend</param>
        /// <param name="operand2">IFXData containingth eaddend</param>
        
        IFXData Add(IFXData operand1, IFXData operand2);

        /// <summary>
        /// Subtracts the second data object from the first. If they don't have matching XSampleSets, the
        /// ClippingRanges of operand2 will be applied
        /// to both data objects.
        /// </summary>
        /// <param name="operand1">IFXData containing the minuend</param>
        /// <param name="operand2">IFXData containing the subtrahend</param>
        
        IFXData Subtract(IFXData operand1, IFXData operand2);

        /// <summary>
        /// Subtracts the second object from the first explicitly controlling suppression of zero truncation
        /// If the Y value of the result is less than zero, it will be forced to zero
        /// </summary>
        /// <param name="operand1">object containing the minuend</param>
        /// <param name="operand2">object containing the subtrahend</param>
        /// <param name="supressNegativeY">bool to controller truncation at zero</param>
        
		IFXData Subtract(IFXData operand1, IFXData operand2, bool supressNegativeY);

        /// <summary>
        /// Averages two or more objects. 
        /// </summary>
        /// <param name="operand1">first IFXData for containment in averages</param>
        
		IFXData Average(params IFXData[] operand1);      

        /// <summary>
        /// Adds the supplied scalar to the data object.
        /// </summary>
        /// <param name="operand1">data object to be added</param>
        /// <param name="scalar">Float number contain in scalar to be added</param>
        
		void Add(ref IFXData operand1, float scalar);

        /// <summary>
        /// Subtracts the supplied scalar from the data object.
        /// </summary>
        /// <param name="operand1">object containing the minuend</param>
        /// <param name="scalar">Float number contain in scalar to be subtracted</param>
		
        void Subtract(ref IFXData operand1, float scalar);

        /// <summary>
        /// Subtracts the supplied scalar from the data object explicitly controlling suppression of zero truncation
        /// If the Y value of the result is less than zero, it will be forced to zero
        /// </summary>
        /// <param name="operand1">object containing the minuend</param>
        /// <param name="scalar">Float number contain in scalar to be subtracted</param>
        /// <param name="suppressNegativeY">bool to controller truncation at zero</param>
		
        void Subtract(ref IFXData operand1, float scalar, bool suppressNegativeY);

        /// <summary>
        /// Multiples Y-values of the supplied data object by the scalar.
        /// </summary>
        /// <param name="operand1">first IFXData to be multiplied</param>
        /// <param name="scalar">Float number contain in scalar to be multiplied</param>
        
		void Multiply(ref IFXData operand1, float scalar);

        /// <summary>
        /// Divides the Y-values of the supplied data object by the operand.
        /// </summary>
        /// <param name="operand1">object containing the dividend</param>
        /// <param name="scalar">Float number contain in divisor to divided</param>
        
		void Divide(ref IFXData operand1, float scalar);

        /// <summary>
        /// This method removes all data between the specified x-values. Data outside that range is returned,
	    /// i.e., the complement of the specified range.
        /// </summary>
        /// <param name="operand1">data object to be trimmed</param>
        /// <param name="xmin">Double for min xvalue in x axis</param>
        /// <param name="xmax">Double for max xvalue in x axis</param>
		void Trim(ref IFXData operand1, double xmin, double xmax);

        /// <summary>
        /// This method removes Y-values under the specified threshold. If a point at which the threshold is
	    /// crossed is removed, but one of its neighbors isn't, a Y value of 0 is returned for the eliminated
	    /// sample. In this way the returned data will not show a steep descent at the previous sample ssociated
	    /// with an abrupt transition from some value to zero. If the first or last samples are eligible for
	    /// this 'zero-sampling,' 0 will only be returned if it is above 0; otherwise it is omitted from the data set.
        /// </summary>
        /// <param name="operand1">object containing the data to be thresholded</param>
        /// <param name="threshold">Float number to used for define the threshold</param>
        void Threshold(ref IFXData operand1, float threshold);

        /// <summary>
        /// This method performs boxcar smoothing.
        /// </summary>
        /// <param name="operand1">data object to be smoothed</param>
        /// <param name="parameters">parameters describing smoothing behavior</param>
		
        [CLSCompliant(false)]
        void Smooth(IFXData operand1, IPSetSmoothing parameters);
        
		/// <summary>
        /// Inserts bounding data points at each end of the X-value range.
        /// </summary>
        /// <param name="dataObject">IFXData object to have bounding points added</param>

		
        [CLSCompliant(false)]
        void AddBoundingPoints(IFXData dataObject);

        /// <summary>
        /// This method calculates noise and assigns the noise value to the NoiseLevel property
        /// of the data object. If noiseMultiplier isn't 0, the data object is subsequently thresholded.
        /// </summary>
        
        void Noise(IFXData operand, RangeCollection noiseRanges, NoiseType typeOfNoise, 
			double noiseMultiplier, double minimumAssignedNoise);
        
        /// <summary>
        /// Removes data outside the range/s specified as (<i>xmin</i>, <i>xmax</i>) pairs, such that all samples with an
	    /// x-value greater than <i>xmin</i> and less than <i>xmax</i> are returned.
        /// </summary>
        /// <param name="operand">data object to be clipped</param>
        /// <param name="clippingRanges">IPSetRangeCollection of the ClippingRanges describing the clipping</param>

        void Clip(ref IFXData operand, IPSetRangeCollection clippingRanges);
        
        /// <summary>
        /// Removes data outside the range/s specified as (<i>xmin</i>, <i>xmax</i>) pairs, such that all samples with an
	    /// x-value greater than <i>xmin</i> and less than <i>xmax</i> are returned.
        /// </summary>
        /// <param name="operand">data object to be clipped</param>
        /// <param name="clippingRanges">RangeCollection of the ClippingRanges describing the clipping</param>
        void Clip(ref IFXData operand, RangeCollection clippingRanges);
    }
}
