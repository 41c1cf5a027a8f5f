/*
 * Computing options that are shown in a property grid through Browsable, Category, DisplayName and
 * Description attributes. The options cover library preloading, 7zip storage, parallelism, undo
 * behaviour and the graphics scale used for lineup export.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using BrilaTro.Utils;

namespace BrilaTro.Data
{
    public class ComputingSettings
    {
        [Browsable(true), Category("General")]
        [DisplayName("Preload libraries")]
        [Description(
            "MS Spectrum libraries will be pre-loaded at launch. This might slow down the application initially. Try to minimize the number of libraries.")]
        public bool PreloadLibraries { get; set; }

        [Browsable(true), Category("General")]
        [DisplayName("Use 7zip storage")]
        [Description("Use 7zip will create srb batch files smaller (might be slower)")]
        public bool Use7Zip { get; set; }

        [Browsable(true), Category("General")]
        [DisplayName("Use parallel processing")]
        [Description("Parallel processing will speed up many functions")]
        public bool ParallelProcessing { get; set; } = true;

        /// <summary>
        /// Hidden from the grid and rebuilt on every read. When parallel processing is on, it
        /// leaves one core free but never goes below one: 8 processors give 7, and 1 processor
        /// gives Max(0, 1) = 1. When it is off, the value is always 1.
        /// </summary>
        [Browsable(false)]
        public ParallelOptions ParallelOptions =>
            new ParallelOptions
            {
                MaxDegreeOfParallelism = ParallelProcessing ? Math.Max((Environment.ProcessorCount - 1), 1) : 1
            };

        /// <summary>
        /// The value is in milliseconds, so the default 3000 waits 3 seconds after the last change.
        /// </summary>
        [Browsable(true), Category("Undo")]
        [DisplayName("Delay")]
        [Description("Store undo data after milliseconds delay since last modification")]
        public int UndoDelayTime { get; set; } = 3000;

        [Browsable(true), Category("Undo")]
        [DisplayName("Table values")]
        [Description(
            "Switch off Undo for table values (might interrupt the user interface multiple seconds for large batches)")]
        public bool UndoTableValues { get; set; }

        [Browsable(true), Category("Undo")]
        [DisplayName("Chromatogram window")]
        [Description(
            "Switch off Undo for chromatogram functions (might interrupt the user interface multiple seconds for large batches)")]
        public bool UndoChromatogramWindow { get; set; } = true;

        /// <summary>
        /// The value is a percentage, so the default 150 means 1.5 times the size.
        /// </summary>
        [Browsable(true), Category("Lineup export")]
        [DisplayName("Chromatogram graphics scale factor, eg: 150%")]
        [Description("")]
        public int GraphicsScaleFactor { get; set; } = 150;
    }
}
