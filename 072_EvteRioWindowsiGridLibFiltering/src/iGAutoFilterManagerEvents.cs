using System;

namespace EvteRio.Windows.iGridLib.Filtering {
    /// <summary>
    /// Provides data for the <see cref="iGAutoFilterManager.FilterApplied"/> event.
    /// </summary>
    public class iGFilterAppliedEventArgs : EventArgs {
        /// <summary>
        /// The number of grid rows that passed the filter.
        /// </summary>
        public readonly int FilteredRowCount;
        
        /// <summary>
        /// The number of grid rows that had been processed when the filter is declared as applied.
        /// <para>Processed count may differ from the grid row count if grid is still processing filter events or the filter
        /// is canceled by a <see cref="iGAutoFilter.BeforeApply"/> event handler.</para>
        /// </summary>
        public readonly int ProcessedRowCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="iGFilterAppliedEventArgs"/> class with the specified filtered and processed rows counts.
        /// </summary>
        /// <param name="filteredRowCount">The number of grid rows that passed the filter.</param>
        /// <param name="processedRowCount">The number of grid rows that had been processed.</param>
        public iGFilterAppliedEventArgs(int filteredRowCount, int processedRowCount) {
            // Both counts are fixed at construction, so handlers read a snapshot.
            // ProcessedRowCount can be below the grid row count, for example 80 of 100 rows when
            // the filter was declared applied before all rows were processed.
            this.FilteredRowCount = filteredRowCount;
            this.ProcessedRowCount = processedRowCount;
        }
    }

    /// <summary>
    /// Provides data for the <see cref="iGAutoFilterManager.FilterBoxVisibilityChanged"/> event.
    /// </summary>
    public class iGFilterBoxVisibilityChangedEventArgs : EventArgs {
        /// <summary>
        /// The column index.
        /// </summary>
        public readonly int ColIndex;

        /// <summary>
        /// <value>True</value> if filter box is visible; <value>false</value> otherwise.
        /// </summary>
        public readonly bool Visible;

        /// <summary>
        /// Initializes a new instance of the <see cref="iGFilterBoxVisibilityChangedEventArgs"/> class with the
        /// specified column index and visibility.
        /// </summary>
        /// <param name="colIndex">The column index.</param>
        /// <param name="visible">True if filter box is visible; false otherwise.</param>
        public iGFilterBoxVisibilityChangedEventArgs(int colIndex, bool visible) {
            // Visible carries the new visibility state of the filter box for column ColIndex.
            this.ColIndex = colIndex;
            this.Visible = visible;
        }
    }

    /// <summary>
    /// Provides data for the <see cref="iGAutoFilterManager.FilterBoxDynamicCaption"/> event.
    /// </summary>
    public class iGFilterBoxDynamicCaptionEventArgs : EventArgs {
        /// <summary>
        /// The column index.
        /// </summary>
        public readonly int ColIndex;

        /// <summary>
        /// Gets or sets the caption of the filter box.
        /// </summary>
        public string Caption;

        /// <summary>
        /// Initializes a new instance of the <see cref="iGFilterBoxDynamicCaptionEventArgs"/> class with the
        /// specified column index and caption.
        /// </summary>
        /// <param name="colIndex">The column index.</param>
        /// <param name="caption">The default or modified by the user caption.</param>
        public iGFilterBoxDynamicCaptionEventArgs(int colIndex, string caption) {
            // Caption is a writable field so that a handler can replace the default text. The
            // value passed in is the default or user caption, and whatever is left in the field
            // after the handlers run is what the raiser can use.
            this.ColIndex = colIndex;
            this.Caption = caption;
        }
    }
    
    /// <summary>
    /// Represents the method that handles the <see cref="iGAutoFilterManager.FilterApplied"/> event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">An <see cref="iGFilterAppliedEventArgs"/> that contains the event data.</param>
    public delegate void iGFilterAppliedEventHandler(object sender, iGFilterAppliedEventArgs e);

    /// <summary>
    /// Represents the method that handles the <see cref="iGAutoFilterManager.FilterBoxVisibilityChanged"/> event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">An <see cref="iGFilterBoxVisibilityChangedEventArgs"/> that contains the event data.</param>
    public delegate void iGFilterBoxVisibilityChangedEventHandler(object sender, iGFilterBoxVisibilityChangedEventArgs e);
    
    /// <summary>
    /// Represents the method that handles the <see cref="iGAutoFilterManager.FilterBoxDynamicCaption"/> event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">An <see cref="iGFilterBoxDynamicCaptionEventArgs"/> that contains the event data.</param>
    public delegate void iGFilterBoxDynamicCaptionEventHandler(object sender, iGFilterBoxDynamicCaptionEventArgs e);

    /// <summary>
    /// Provides data for the <see cref="iGAutoFilterManager.CreateColAutoFilter"/> event.
    /// </summary>
    public class iGCreateColAutoFilterEventArgs : EventArgs {
        /// <summary>
        /// The column index.
        /// </summary>
        public readonly int ColIndex;

        /// <summary>
        /// Gets or sets whether the default logic is executed. Default value is true.
        /// </summary>
        public bool DoDefault;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="iGCreateColAutoFilterEventArgs"/> class with the
        /// specified column index.
        /// </summary>
        /// <param name="colIndex">The column index.</param>
        public iGCreateColAutoFilterEventArgs(int colIndex) {
            // DoDefault starts as true, so default filter creation runs unless a handler sets it
            // to false. With no subscribed handlers the default path is always taken.
            ColIndex = colIndex;
            this.DoDefault = true;
        }
    }

    /// <summary>
    /// Represents the method that handles the <see cref="iGAutoFilterManager.CreateColAutoFilter"/> event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">An <see cref="iGCreateColAutoFilterEventArgs"/> that contains the event data.</param>
    public delegate void iGCreateColAutoFilterEventHandler(object sender, iGCreateColAutoFilterEventArgs e);
}
