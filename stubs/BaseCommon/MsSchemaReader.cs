// Stands in for the data-system MSScan.xsd reader under the name the CyvaVik raw-data writer uses (shared
// BaseCommon assembly): the same reader as MsScanSchemaReader, disposable.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class MsSchemaReader : MsScanSchemaReader, IDisposable
    {
        public void Dispose()
        {
            Clear();
        }
    }
}
