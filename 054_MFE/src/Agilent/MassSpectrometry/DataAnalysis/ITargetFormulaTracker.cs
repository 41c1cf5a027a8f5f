using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A tracker that keeps the formula, its parsed contents, and the various types of
    /// results that depend only on the generation of molecules based on the formula.
    /// </summary>
    public interface ITargetFormulaTracker
    {   
        /// <summary>
        /// Gets or sets the original formula.
        /// the results are stored in a table using the formula as an index,
        /// and the formula and parsed formula must remain correct in the results.
        /// Thus, the index formula cannot be modified after the results object is created.
        /// </summary>
        string FormulaString { get; set; }
        /// <summary>
        /// GetsParsed formula.
        /// </summary>
        Dictionary<string, int> ParsedFormula { get; }

        /// <summary>
        /// Returns how many message available.
        /// </summary>
        int MessageCount { get; }
        /// <summary>
        /// Append a message.
        /// </summary>
        /// <param name="message"></param>
        void AppendMessage(string message);
        /// <summary>
        ///  Gets the message.
        /// </summary>
        /// <param name="index">0-based</param>
        /// <returns></returns>
        string GetMessage(int index);

        /// <summary>
        /// Counters for the stages of formula generation.
        /// </summary>
        int EvaluatedFormulas { get; set; }
        /// <summary>
        /// Formulas that passed the plausibility rules.
        /// </summary>
        int PlausibleFormulas { get; set; }
        /// <summary>
        /// Formulas that were given a full score.
        /// </summary>
        int FullyScoredFormulas { get; set; }
    }





}
