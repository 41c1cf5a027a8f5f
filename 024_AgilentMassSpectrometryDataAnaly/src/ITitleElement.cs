using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// A title element built from sub elements, joined by Separator when shown.
    /// </summary>
    public interface ITitleElement : System.ICloneable
    {

        /// <summary>
        /// Ordered sub elements of this title element; each can be enabled or disabled on its own.
        /// </summary>
        ICoreList<ITitleSubElement> SubElementList { get; set; }

        string DisplayName { get; }

        string Separator { get; set; }

        TitleElementType ElementType { get; }

        /// <summary>
        /// Creates a copy of this title element.
        /// </summary>
        /// <returns>A copy.</returns>
        ITitleElement Clone();      
        
        /// <summary>
        /// Compare if current ITitleElement is equal to the other ITitleElement
        /// </summary>
        bool Equals(ITitleElement other);
    }
}
