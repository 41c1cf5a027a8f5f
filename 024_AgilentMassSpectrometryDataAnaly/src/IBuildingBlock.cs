using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// Oligonucleotide building block definition.
    /// </summary>
    public interface IBuildingBlock {
        /// <summary>
        /// Gets or sets the oligonucleotide formula.
        /// </summary>
        string OligonucleotideFormula { get; set; }

        /// <summary>
        /// Gets or sets the oligonucleotide name.
        /// </summary>
        string OligonucleotideName { get; set; }

        /// <summary>
        /// Gets or sets the oligonucleotide symbol.
        /// </summary>
        string OligonucleotideSymbol { get; set; }

        /// <summary>
        /// Gets or sets the base formula.
        /// </summary>
        string BaseFormula { get; set; }

        /// <summary>
        /// Gets or sets the item type of the oligonucleotide.
        /// </summary>
        E_ITEMTYPE OligonucleotideType { get; set; }

        /// <summary>
        /// Gets or sets the building block type.
        /// </summary>
        BuildingBlockType BuildingBlockType { get; set; }

        /// <summary>
        /// Gets or sets the nucleobase id.
        /// </summary>
        string OligonucleotideNucleoBaseId { get; set; }

        /// <summary>
        /// Determines whether the specified building block is equal to this one.
        /// </summary>
        /// <param name="other">The other building block.</param>
        /// <param name="ignoreType">true to ignore the item type.</param>
        bool Equals( IBuildingBlock other, bool ignoreType = false );

        /// <summary>
        /// Reads the building block from XML.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="isMethodType">true for a method building block.</param>
        void ReadFromXml( XmlReader reader, bool isMethodType = true );

        /// <summary>
        /// Writes the building block to XML.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="isMethodType">true for a method building block.</param>
        void WriteToXml( XmlWriter writer, bool isMethodType = true );
    }
}
