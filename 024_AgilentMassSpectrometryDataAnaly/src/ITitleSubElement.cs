using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// One part of a title element that the user may switch on or off.
    /// </summary>
    public interface ITitleSubElement : System.ICloneable
    {

        /// <summary>
        /// When false the sub element is required, so IsEnabled is not meant to be turned off.
        /// </summary>
        bool IsOptional { get; }

        bool IsEnabled { get; set; }

        string DisplayName { get; }

        TitleSubElementType SubElementType { get; }

        /// <summary>
        /// Creates a copy of this title sub element.
        /// </summary>
        /// <returns>A copy.</returns>
        ITitleSubElement Clone();	 
        
        /// <summary>
        /// Compare if current ITitleSubElement is equal to the other ITitleSubElement
        /// </summary>
        bool Equals(ITitleSubElement other);	
    }
}
