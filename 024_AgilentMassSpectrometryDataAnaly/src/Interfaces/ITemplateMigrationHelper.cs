namespace Agilent.MassSpectrometry.DataAnalysis.Interfaces
{
    /// <summary>
    /// Migrates a template found at the given path.
    /// </summary>
    public interface ITemplateMigrationHelper
    {
        /// <summary>
        /// Performs the migration of the template at the given path.
        /// </summary>
        /// <param name="path">the template path</param>
        string PerformTemplateMigration(string path);
    }
}
