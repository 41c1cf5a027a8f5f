using System;
using System.Data.OleDb;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Read MassList from a database file, e.g. AaPLogTable.mdb
    /// </summary>
    public interface IMassListReader
    {
        /// <summary>
        /// Must be called first; a false result means the names and masses cannot be read.
        /// </summary>
        bool OpenMassListFile(String fileFullPath);
        String[] GetMassListNames();
        /// <summary>
        /// Returns the masses for a name taken from GetMassListNames.
        /// </summary>
        double[] GetMasses(String massListName);
        String DefaultMasslistFile { get; set; }
    }
}
