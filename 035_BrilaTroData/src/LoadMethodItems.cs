/*
 * Seven flags for choosing parts of a method; they are not initialized, so each one starts as
 * false.
 */
namespace BrilaTro.Data
{
    public class LoadMethodItems
    {
        public bool GeneralParameters { get; set; }  // also limits and others
        public bool IntegrationParameters { get; set; }
        public bool Librarylist { get; set; }
        public bool LineupParameters { get; set; }
        public bool WellknownGroups { get; set; }
        public bool WellknownCompounds { get; set; }
        public bool RiCalibration { get; set; }
    }
}
