/*
 * Records ACAML load failures as a map from storage path to error message, readable through the
 * exposed dictionary.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    using System.Collections.Generic;

    public class AcamlLoadingErrorLog : IAcamlLoadingErrorLog
    {
        private readonly IDictionary<string, string> failedAcamls;

        public AcamlLoadingErrorLog()
        {
            this.failedAcamls = new Dictionary<string, string>();
        }

        public IDictionary<string, string> FailedAcamls
        {
            get
            {
                // Returns the live dictionary, not a copy.
                return this.failedAcamls;
            }
        }

        /// <summary>
        /// A repeated path replaces its earlier message, since Add alone would throw on a duplicate
        /// key.
        /// </summary>
        public void AddState(string storagePath, string message)
        {
            if (this.failedAcamls.ContainsKey(storagePath))
            {
                this.failedAcamls[storagePath] = message;
                return;
            }

            this.failedAcamls.Add(storagePath, message);
        }
    }
}
