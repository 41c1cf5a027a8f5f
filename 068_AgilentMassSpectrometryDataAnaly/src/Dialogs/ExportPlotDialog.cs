/*
 * Shows a native export-graphics file dialog for a plot control, prefills it from the export
 * parameters and the user configuration, and writes the user's choices back. It first builds an
 * ordered list of image formats: EMF and BMP are seeded, then each GDI+ encoder is added, and
 * encoders are merged by format GUID. The position of each format in that list sets the dialog's
 * one-based filter index, which is used both to preselect the current format and to map the user's
 * choice back. The structure's Flags field carries the pane, fit and unit options into the dialog
 * and back out. On success the file path gets the chosen format's default extension when its own
 * extension differs, and the last folder and the size units are saved to configuration.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CustomDialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;
using Agilent.MassSpectrometry.GUI.Plot;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    public sealed class ExportPlotDialog
    {
        #region ImageFormatInfo Class

        /// <summary>
        /// Pairs a format GUID with a display description and a semicolon-separated wildcard
        /// extension pattern such as "*.JPG;*.JPEG".
        /// </summary>
        private class ImageFormatInfo
        {
            private Guid m_formatId;
            private string m_description;
            private string m_extention;

            internal ImageFormatInfo(ImageCodecInfo codec)
            {
                m_formatId = codec.FormatID;
                m_description = codec.FormatDescription;
                m_extention = codec.FilenameExtension;
            }

            internal ImageFormatInfo(Guid formatId, string description, string extension)
            {
                m_formatId = formatId;
                m_description = description;
                m_extention = extension;
            }

            internal Guid FormatId
            {
                get { return m_formatId; }
            }

            internal string Description
            {
                get { return m_description; }
            }

            /// <summary>
            /// Settable so that an encoder's extension list can replace the pattern seeded for EMF
            /// or BMP.
            /// </summary>
            internal string Extension
            {
                get { return m_extention; }
                set { m_extention = value; }
            }

            /// <summary>
            /// Takes the first pattern in the list and strips leading asterisks, so "*.JPG;*.JPEG"
            /// gives ".JPG"; a null pattern gives an empty string.
            /// </summary>
            internal string GetDefaultExtention()
            {
                if (m_extention == null)
                {
                    return string.Empty;
                }
                string[] splitExtensions = m_extention.Split(new char[] { ';' });
                if (splitExtensions.Length == 0)
                {
                    return string.Empty;
                }
                return splitExtensions[0].TrimStart(new char[] { '*' }); 
            }

            /// <summary>
            /// Compares the path's extension to the default ignoring case, so "plot.jpg" is left as
            /// is, but "plot.jpeg" becomes "plot.jpeg.JPG" because only the first pattern counts; a
            /// null path or an empty default returns the path unchanged.
            /// </summary>
            internal string SetExtension(string filePath)
            {
                if (filePath != null)
                {
                    string usedExtension = Path.GetExtension(filePath);
                    string defaultExtension = GetDefaultExtention();
                    if (!string.IsNullOrEmpty(defaultExtension) && 
                        string.Compare(usedExtension, defaultExtension, StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        filePath = filePath + defaultExtension;
                    }
                }
                return filePath;
            }
        }
        #endregion

        /// <summary>
        /// Bit flags exchanged with the native dialog through the structure's Flags field; they are
        /// set before the call and read back after it returns.
        /// </summary>
        private const uint FlagSingleGraph = 1u;
        private const uint FlagCurrentGraphOnly = 4u;
        private const uint FlagFitToHeight = 8u;
        private const uint FlagCm = 16u;
        private const uint FlagInches = 32u;

        private ExportPlotDialog()
        {
        }

        /// <summary>
        /// LinkDemand requires the immediate caller to hold unmanaged-code permission, because the
        /// method calls into native code.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static bool ShowDialog(PlotControl parent, IExportPlotParameters parameters)
        {            
            // The dictionary gives lookup by GUID for merging and for the final extension fix; the
            // list keeps insertion order, which must match the order of filters in the filter
            // string.
            Dictionary<Guid, ImageFormatInfo> imageTypes = new Dictionary<Guid, ImageFormatInfo>();
            List<ImageFormatInfo> imageTypesList = new List<ImageFormatInfo>();
            
            ImageFormatInfo emfFormat = new ImageFormatInfo(ImageFormat.Emf.Guid, Resources.Label_EnhancedMetafiles, "*.EMF");
            imageTypes[emfFormat.FormatId] = emfFormat;
            imageTypesList.Add(emfFormat);

            ImageFormatInfo bmpFormat = new ImageFormatInfo(ImageFormat.Bmp.Guid, Resources.Label_BitmapFiles, "*.BMP");
            imageTypes[bmpFormat.FormatId] = bmpFormat;
            imageTypesList.Add(bmpFormat);

            // An encoder whose GUID is already present, such as BMP, only replaces the extension
            // pattern and keeps the seeded description and list position.
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
            {
                ImageFormatInfo imageFormat = new ImageFormatInfo(codec);
                if (imageTypes.ContainsKey(imageFormat.FormatId))
                {
                    imageTypes[imageFormat.FormatId].Extension = codec.FilenameExtension;
                }
                else
                {
                    imageTypes.Add(imageFormat.FormatId, imageFormat);
                    imageTypesList.Add(imageFormat);
                }
            }
           
            // Stays 0 when the current format is not listed; otherwise it is one-based, so list
            // entry 0 maps to filter 1.
            int ndxFilter = 0;
            StringBuilder filterString = new StringBuilder();
            for (int i = 0; i < imageTypesList.Count; i++)
            {
                ImageFormatInfo imageFormat = imageTypesList[i];
                if (imageFormat.FormatId == parameters.ImageFormat.Guid)
                {
                    ndxFilter = i + 1;
                }
                // Each format adds "description (pattern)|pattern|", the pipe-delimited display
                // and pattern pair used by Windows file filters.
                filterString.AppendFormat(CultureInfo.CurrentUICulture, "{0} ({1})|{2}|",
                    imageFormat.Description, imageFormat.Extension,  imageFormat.Extension);
            }
         
            // A saved folder that is null or no longer exists becomes an empty initial directory.
            string directory = UIConfiguration.ExportGraphicsLastFolder;
            if (null == directory || !Directory.Exists(directory))
            {
                directory = String.Empty;
            }

            EXPORTGRAPHICSFILEDIALOG efd = new EXPORTGRAPHICSFILEDIALOG();
            efd.lStructSize = Marshal.SizeOf(typeof(EXPORTGRAPHICSFILEDIALOG));
            efd.hwndOwner = parent.Handle;
            efd.lpstrTitle = Resources.DlgTitle_ExportGraphics;
            efd.lpstrInitialDir = directory;
            efd.lpstrFilter = filterString.ToString();
            efd.nFilterIndex = ndxFilter;
            efd.scale = parameters.Zoom;
            efd.width = parameters.PageSize.Width;
            efd.height = parameters.PageSize.Height;
            // The parent's current DPI goes into the structure, and the Graphics object is
            // disposed right after it is read.
            using (System.Drawing.Graphics g = parent.CreateGraphics())
            {
                efd.dpix = g.DpiX;
                efd.dpiy = g.DpiY;
            }
            // A 1×1 pane layout is marked single-graph and never gets the current-only flag;
            // otherwise current-only is set when the parameters don't ask for all panes.
            if (1 == parent.Panes.RowCount && 1 == parent.Panes.ColumnCount)
            {
                efd.Flags |= FlagSingleGraph;
            }
            else if (!parameters.AllPanes)
            {
                efd.Flags |= FlagCurrentGraphOnly;
            }
         
            switch (parameters.FitType)
            {
                #region case BEST_FIT:
                case PrintPlotFitType.BestFit:
                    {
                        // neither zoom nor fit
                        break;
                    }
                #endregion

                #region case FIT_HEIGHT_TO_SIZE:
                case PrintPlotFitType.FitToHeight:
                    {
                        efd.Flags |= FlagFitToHeight;
                        break;
                    }
                #endregion
            }

            // Only the exact lowercase strings "inches" and "cm" set a unit flag; any other value
            // leaves both clear, which is saved back as "pixels".
            string measurementUnits = UIConfiguration.ExportGraphicsSizeUnits;
            if ("inches" == measurementUnits)
            {
                efd.Flags |= FlagInches;
            }
            else if ("cm" == measurementUnits)
            {
                efd.Flags |= FlagCm;
            }
         
            bool dialogResult = NativeMethods.ShowExportGraphicsFileDialog(ref efd);
         
            // On cancel, the parameters and the configuration are left untouched.
            if (dialogResult)
            {
                parameters.FilePath = efd.lpstrFile;
                // AllPanes becomes true whenever the current-only flag is clear, which includes
                // the single-graph case.
                parameters.AllPanes = (FlagCurrentGraphOnly & efd.Flags) == 0;
                parameters.FitType = ((FlagFitToHeight & efd.Flags) != 0) ?
                    PrintPlotFitType.FitToHeight : PrintPlotFitType.BestFit;
                parameters.Zoom = efd.scale;
                parameters.PageSize = new System.Drawing.SizeF(efd.width, efd.height);
                // Maps the one-based index back to the list: an index of 2 selects
                // imageTypesList[1], BMP; an index of 0 falls back to EMF.
                if (0 < efd.nFilterIndex)
                {
                    parameters.ImageFormat = new ImageFormat(imageTypesList[efd.nFilterIndex - 1].FormatId);
                }
                else
                {
                    parameters.ImageFormat = ImageFormat.Emf;
                }
                if (imageTypes.ContainsKey(parameters.ImageFormat.Guid))
                {
                    parameters.FilePath = imageTypes[parameters.ImageFormat.Guid].SetExtension(parameters.FilePath);
                }
                // The folder is taken from the path as returned by the dialog, before any
                // extension was appended.
                UIConfiguration.ExportGraphicsLastFolder = Path.GetDirectoryName(efd.lpstrFile);
                UIConfiguration.ExportGraphicsSizeUnits = ((FlagInches & efd.Flags) != 0) ?
                    "inches" : ((FlagCm & efd.Flags) != 0) ? "cm" : "pixels";
            }

            return dialogResult;
        }
    }
}
