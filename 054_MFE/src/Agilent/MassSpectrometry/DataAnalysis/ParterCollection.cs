using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// All precursors that elute within a time window 
    /// </summary>
    public interface ICoelutedPrecursors
    {
        /// <summary>
        /// Time around which the precursors in the group elute.
        /// </summary>
        double RetentionTime { get; }
        IList<IPrecursorCompound> Precursors { get; }

        /// <summary>
        /// GroupID is a unique identifier of precursors that are confirmed to come from a particular eluting group. 
        /// No relationship among GroupIDs themselves.
        /// If -1, 'this' group has not received ID parentage confirmation.
        /// </summary>
        int GroupID { get; }

        /// <summary>
        /// Max of sum of precursors' normalized target.
        /// </summary>
        double Height { get; }

    }

    /// <summary>
    /// Specifies a compound with masses and retentionTime. No data.
    /// </summary>
    public interface IChanneledCompound
    {   /// <summary>
        /// Mass of compound.
        /// </summary>
        double Mass { get;}
        /// <summary>
        /// Retention Time of compound.
        /// </summary>
        double RetentionTime { get; }
        /// <summary>
        /// Eluting compound's chromatographic channels.
        /// </summary>
        Agilent.MassSpectrometry.DataAnalysis.MassHunter.ICompound[] CompoundChannels { get; }
        /// <summary>
        /// Abundance of compound at a particular chromatograph channel.
        /// </summary>
        double GetAbundance(int channel); 
    }

    /// <summary>
    /// Specifies a precursor compound.
    /// </summary>
    public interface IPrecursorCompound : IChanneledCompound
    {
        /// <summary>
        /// Products whose parent is this compound. A pseudoproduction spectrum is 
        /// a sorted product of mass and abundance pairs obtain from a precursor with no
        /// corresponding MS/MS data. Its height is the derived to convert the
        /// detected counts to normalized counts.
        /// </summary>
        IList<IProductCompound> Products { get; }

        /// <summary>
        /// Sum of the sqrt-normalized Targeted Abundances across all precursor's SNE bounding channels.
        /// Zero if SpallRate targeting mode, but a pseudoproduction spectrum is available from
        /// the MLD MS scan.
        /// </summary>
        double Abundance { get; }

        /// <summary>
        /// Maximum of the normalized ion group abundance.
        /// </summary>
        double Height { get; }

       
         /// <summary>
         /// Builds a pseudo product spectrum for this precursor, with peak heights taken as the
         /// given choice directs.
         /// </summary>
         SpectralPeak[] GetProductPseudoSpectrum(PseuSpectraHeightChoice pseuSpectraHeightChoice);
        
    }


    /// <summary>
    /// Specifies a product compound.
    /// </summary>
    public interface IProductCompound : IChanneledCompound
    {

        /// <summary>
        /// Compounds that is the ionization result of this product.
        /// </summary>
        IList<IPrecursorCompound> Precursors { get;}
    }   
}
