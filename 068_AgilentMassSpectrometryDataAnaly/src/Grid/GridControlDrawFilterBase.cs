/*
 * Partial draw filter that asks to intercept drawing only for grid elements inside a group header
 * or band header, at the phase before the image background. Every other element gets
 * DrawPhase.None and is drawn normally.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
    public partial class GridControlDrawFilterBase : IUIElementDrawFilter
    {
        /// <summary>
        /// Read once from GridConfiguration when the filter is constructed.
        /// </summary>
        bool m_headerWrapText = GridConfiguration.HeaderWrapText;

        public virtual DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            if (drawParams.Element.GetContext(typeof(GroupHeader)) != null ||
                drawParams.Element.GetContext(typeof(BandHeader)) != null)
            {
                return DrawPhase.BeforeDrawImageBackground;
            }
            return DrawPhase.None;
        }
    }
}
