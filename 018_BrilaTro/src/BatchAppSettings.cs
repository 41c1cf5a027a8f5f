/*
 * Declares two enums, for report calculation and review status, whose members each carry a
 * GridEnumColor attribute naming a color.
 */
using BrilaTro.Grid;


namespace BrilaTro
    {
    public enum ReportCalculation
        {
        [GridEnumColor("Red")]
        Exclude,

        [GridEnumColor("Lime")]
        Report,

        [GridEnumColor("DarkGreen")]
        Highlight,
        }

    public enum ReviewStatus
        {
        [GridEnumColor("White")]
        None,

        /// <summary>
        /// Unknown shares Red with ReportCalculation.Exclude.
        /// </summary>
        [GridEnumColor("Red")]
        Unknown,

        [GridEnumColor("Yellow")]
        Tentative,

        [GridEnumColor("Lime")]
        Approved,

        [GridEnumColor("Green")]
        FullyApproved,
        }
    }
