/*
 * Chooses a revision-specific reader for a Peltetec 240 method file. GetMethod asks
 * GetRevisionNumber for the file's revision and builds the matching Rev1, Rev2 or Rev3 object from
 * the same arguments.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.PeltetecWS {
    internal partial class PeltetecMethod240Factory : IDisposable {
        public PeltetecMethod240Factory() {
        }

        private void FinalReleaseComObject() {
        }

        /// <summary>
        /// Returns null when the revision is anything but 1, 2 or 3, so callers must check the
        /// result; for example, revision 2 yields a PeltetecMethod240Rev2.
        /// </summary>
        public static unsafe PeltetecMethod GetMethod(sbyte* aFileName, int aModuleType, int aModuleAddress) {
            PeltetecMethod peltetecMethod = null;
            switch (PeltetecMethod240Factory.GetRevisionNumber(aFileName, aModuleType, aModuleAddress)) {
                case 1:
                    peltetecMethod = new PeltetecMethod240Rev1(aFileName, aModuleType, aModuleAddress);
                    break;
                case 2:
                    peltetecMethod = new PeltetecMethod240Rev2(aFileName, aModuleType, aModuleAddress);
                    break;
                case 3:
                    peltetecMethod = new PeltetecMethod240Rev3(aFileName, aModuleType, aModuleAddress);
                    break;
            }
            return peltetecMethod;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
        }

        /// <summary>
        /// Runs Dispose(true) and then suppresses finalization; the virtual overload has an empty
        /// body here.
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
