/*
 * Declares access to one compound database opened by full path. It exposes the database name and
 * version, queries entries into DataSets by formula, mass, time or CCS with tolerances, and
 * fetches library spectrum info by ID. It is IDisposable, so callers dispose of it when done.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    public interface ICpdDbAccessor : IDisposable, IResultAttributeDefinitions
    {
        bool OpenDatabase(string fullPath);

        string DatabaseName { get; }
        string DatabaseVersion { get; }

        DataSet SearchByFormula(RadicalSearchMode dbFilter, string formulaToMatch);

        DataSet SearchByMass(RadicalSearchMode dbFilter, double massToMatch, double massTolerance);

        /// <summary>
        /// Each target value comes with its own tolerance, and allowEntriesWithoutTimes is passed
        /// with the retention-time pair.
        /// </summary>
        DataSet SearchByMassAndTime(RadicalSearchMode dbFilter,
                                    double massToMatch,
                                    double massTolerance,
                                    bool allowEntriesWithoutTimes,
                                    double retentionTimeToMatch,
                                    double retentionTimeTolerance);

        /// <summary>
        /// Extends the mass-and-time search with a CCS value, its tolerance and a flag for entries
        /// without CCS.
        /// </summary>
        DataSet SearchByMassAndTimeAndCCS(RadicalSearchMode dbFilter,
                                        double massToMatch,
                                        double massTolerance,
                                        bool allowEntriesWithoutTimes,
                                        double retentionTimeToMatch,
                                        double retentionTimeTolerance,
                                        bool allowEntriesWithoutCCS,
                                        double CCS,
                                        double CCSToMatchTolerance);

        DataSet GetAllDBEntries();

        List<LibSpectrumInfo> SearchSpectrumByID(int Id);
    }

}
