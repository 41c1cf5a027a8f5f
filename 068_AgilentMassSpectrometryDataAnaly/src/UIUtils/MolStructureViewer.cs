/*
 * Renders a molecule given as mol file text with one shared MolecularStructureViewer, whose
 * Structure and font settings every call overwrites. Draw parses the text, records the structure
 * into a metafile (or a bitmap on Mono) sized to the target rectangle, then paints that image into
 * the rectangle with black remapped to the requested color. DrawStructure instead draws straight
 * onto the target, scaling the viewer's font by the DPI ratio and restoring every changed setting
 * afterwards. Text that does not parse draws nothing. Dispose releases the viewer, and the drawing
 * methods use it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Permissions;

using Agilent.MassSpectrometry.DataAnalysis.MetaboliteID;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    public sealed class MolStructureViewer : IDisposable
    {
        private const string CatError = "[ERROR] MolFileViewer";
        private const string CatVerbose = "[ERROR] MolFileViewer";

        private MolecularStructureViewer m_viewer = null;

        public MolStructureViewer()
        {
            m_viewer = new MolecularStructureViewer();
        }

        public void Dispose()
        {
            if( null != m_viewer )
            {
                m_viewer.Dispose();
                m_viewer = null;
            }
        }

        public bool Initialize()
        {
            return true;
        }

        public bool IsValid
        {
            get { return true; }
        }

        [SecurityPermission( SecurityAction.LinkDemand, UnmanagedCode = true )]
        public void Draw( Graphics graphics, String moldata, Color color, Rectangle rect )
        {
            // A zero or negative size returns before any parsing, which also keeps the later
            // Bitmap and metafile frame from getting an empty size.
            if( 0 >= rect.Width || 0 >= rect.Height ) return;

            try
            {
                _Draw( graphics, moldata, color, rect );
            }
            catch( Exception ex )
            {
                // The exception is written to the trace only when ts.TraceError is true, and the
                // bare throw rethrows it with its original stack.
                Trace.WriteLineIf( ts.TraceError, ex, CatError );
                throw;
            }
        }

        [SecurityPermission( SecurityAction.LinkDemand, UnmanagedCode = true )]
        private void _Draw( Graphics graphics, String moldata, Color color, Rectangle rect )
        {
            // The stream backs the recorded metafile, so it stays open until the image has been
            // drawn and disposed below.
            using( MemoryStream stream = new MemoryStream() )
            {
                // libgdiplus (Mono) records nothing into a metafile: there the structure is drawn through a bitmap.
                Image metafile = IsMono ? (Image)CreateBitmap( moldata, rect ) : CreateMetafile( graphics, moldata, rect, stream );
                // Null means the mol text did not parse; nothing is drawn and no error is raised.
                if( null != metafile )
                {
                    using( ImageAttributes attributes = new ImageAttributes() )
                    {
                        // Only pixels that are exactly Color.Black are remapped, so passing red
                        // turns black bonds and labels red and leaves other colors as the viewer
                        // drew them.
                        List<ColorMap> table = new List<ColorMap>();

                        ColorMap map = new ColorMap();
                        map.OldColor = Color.Black;
                        map.NewColor = color;
                        table.Add( map );

                        attributes.SetRemapTable( table.ToArray() );
                        // The source rectangle starts at 0,0 with the target's size in pixels, the
                        // same size as the image frame, so the image maps one to one onto rect.
                        graphics.DrawImage( metafile, rect, 0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel, attributes );
                    }

                    metafile.Dispose();
                }
            }
        }

        /// <summary>
        /// Evaluated once when the type is initialized; the Mono.Runtime type exists only when
        /// running on Mono.
        /// </summary>
        private static readonly bool IsMono = null != Type.GetType( "Mono.Runtime" );

        /// <summary>
        /// The structure drawn on a bitmap of the rectangle's size (what the metafile holds), or null as CreateMetafile.
        /// </summary>
        private Bitmap CreateBitmap( String moldata, Rectangle rect )
        {
            MolecularStructure structure = null;
            using( StringReader reader = new StringReader( moldata ) )
            {
                structure = MolFileReader.ReadFromStream( reader );
            }
            if( null == structure )
            {
                return null;
            }
            // The bitmap matches the target size and the structure is drawn from its origin, just
            // as in the metafile frame.
            Bitmap result = new Bitmap( rect.Width, rect.Height );
            using( Graphics graphics2 = Graphics.FromImage( result ) )
            {
                m_viewer.Structure = structure;
                m_viewer.DrawStructure( graphics2 );
            }
            return result;
        }

        /// <summary>
        /// Returns a metafile the caller must dispose, recorded into the caller's stream, which
        /// must outlive the metafile. Its frame is the rectangle's size in pixels, with the
        /// viewer's own Graphics as the reference device.
        /// </summary>
        public Metafile CreateMetafile( Graphics graphics, String moldata, Rectangle rect, Stream stream )
        {
            MolecularStructure structure = null;
            using( StringReader reader = new StringReader( moldata ) )
            {
                structure = MolFileReader.ReadFromStream( reader );
            }
            if( null == structure )
            {
                return null;
            }

            Metafile result = null;
            using( Graphics memgraphics = m_viewer.CreateGraphics() )
            {
                // GetHdc locks memgraphics until ReleaseHdc, which sits in finally so the handle
                // is released even if the Metafile constructor throws.
                IntPtr hnd = memgraphics.GetHdc();
                try
                {
                    result = new Metafile( stream, hnd, new Rectangle( 0, 0, rect.Width, rect.Height ), MetafileFrameUnit.Pixel, EmfType.EmfOnly );
                }
                finally
                {
                    memgraphics.ReleaseHdc( hnd );
                }
            }

            // Drawing through a Graphics built on the metafile records into it, and disposing that
            // Graphics ends the recording.
            using( Graphics graphics2 = Graphics.FromImage( result ) )
            using( Region region = new Region( new Rectangle( 0, 0, rect.Width, rect.Height ) ) )
            {
                // The clip is narrowed to the frame while drawing, so nothing outside it is
                // recorded, and the earlier clip is put back before disposal.
                Region reg = graphics2.Clip;
                graphics2.Clip = region;

                m_viewer.Structure = structure;
                m_viewer.DrawStructure( graphics2 );

                graphics2.Flush();
                graphics2.Clip = reg;
            }

            return result;
        }

        public void DrawStructure( Graphics graphics, String moldata )
        {
            MolecularStructure structure = null;
            using( StringReader reader = new StringReader( moldata ) )
            {
                structure = MolFileReader.ReadFromStream( reader );
            }
            if( null == structure )
            {
                return;
            }

            // These settings are saved because the try block changes them, and finally writes them
            // back even if drawing throws.
            Font font = m_viewer.Font;
            Font tempfont = null;

            double fontScalingFactor = m_viewer.FontScalingFactor;
            float minFontSize = m_viewer.MinFontSize;
            float maxFontSize = m_viewer.MaxFontSize;

            try
            {
                using( Graphics memgraphics = m_viewer.CreateGraphics() )
                {
                    // Ratio of the target's vertical DPI to the viewer's: a 600 dpi printer
                    // against a 96 dpi screen gives 6.25, so a 9 pt font becomes 56.25 pt.
                    float scale = graphics.DpiY / memgraphics.DpiY;
                    float size = font.Size * scale;

                    tempfont = new Font( font.FontFamily, size );

                    // adjust scaling factors also, because MS changes the values set by user when font is changed
                    m_viewer.FontScalingFactor = m_viewer.FontScalingFactor / scale;
                    m_viewer.MinFontSize = m_viewer.MinFontSize / scale;
                    m_viewer.MaxFontSize = m_viewer.MaxFontSize / scale;

                    m_viewer.Font = tempfont;

                    m_viewer.Structure = structure;
                    m_viewer.DrawStructure( graphics );
                }
            }
            finally
            {
                // The original font is put back before tempfont is disposed, so the viewer never
                // keeps a disposed font.
                m_viewer.Font = font;

                m_viewer.FontScalingFactor = fontScalingFactor;
                m_viewer.MinFontSize = minFontSize;
                m_viewer.MaxFontSize = maxFontSize;

                if( null != tempfont )
                {
                    tempfont.Dispose();
                }
            }
        }
    }
}
