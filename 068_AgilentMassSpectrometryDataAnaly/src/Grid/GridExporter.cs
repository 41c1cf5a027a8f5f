/*
 * Abstract base for grid exporters: subclasses implement Export and override Dispose(bool), which
 * the finalizer calls with false and Dispose() calls with true.
 */
using System;
using Agilent.MassHunter.Quantitative.UIModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
    {
    public abstract class GridExporter : IDisposable
        {
        // Perform the exporting.
        public abstract bool Export(IGridControl grid, GridExportMode mode);

        protected GridExporter()
            {
            }

        // Destructor
        ~GridExporter()
            {
            Dispose(false);
            }

        // Dispose()
        public void Dispose()
            {
            Dispose(true);
            // Skips the finalizer once the object has been disposed explicitly.
            GC.SuppressFinalize(this);
            }

        // Actual disposal of the object.
        protected virtual void Dispose(bool disposing)
            {
            }
        }

    }
