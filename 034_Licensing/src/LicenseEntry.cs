using System;

namespace Licensing
{
    /// <summary>
    /// A Row in table License in a license file (within a zip)
    /// </summary>
    public class LicenseEntry
    {
        public string Company { get; set; }

        public string SerialNumber { get; set; }
        /// <summary>
        /// Null when the column is absent or the cell is empty. Compared against user and domain
        /// names.
        /// </summary>
        public string UserName { get; set; }
      
        public DateTime ExpireDate { get; set; }
    }
}
