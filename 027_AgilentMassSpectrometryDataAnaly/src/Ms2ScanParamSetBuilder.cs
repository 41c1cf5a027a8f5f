/*
 * Builds chromatogram extraction parameter sets for MS2 scan data, and each request starts from a
 * clone of a shared static template. The templates get no settings here, so clones hold default
 * PSetExtractChrom and PSetExtractSpectrum values. A compound row's main m/z range and any
 * parseable values from its semicolon-separated additional list become the included mass ranges. A
 * qualifier row contributes only its main range. When a row's m/z is null, the parameter set is
 * left as it was.
 */
using System;
using System.Globalization;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    // This creator is for MS2 Scan Source Files
    internal class Ms2ScanParamSetBuilder : ParamSetBuilder
    {
        // Create templates that can be cloned later
        private static IPSetExtractChrom sParamSet = new PSetExtractChrom();
        private static IPSetExtractSpectrum sRequest = new PSetExtractSpectrum();

        protected override IPSetExtractChrom ExtractChromPSetTemplate
        {
            get { return Ms2ScanParamSetBuilder.sParamSet.Clone(); }
        }

        protected override IPSetExtractSpectrum ExtractSpectrumPSetTemplate
        {
            get { return Ms2ScanParamSetBuilder.sRequest.Clone(); }
        }

        // Build ParamSetRequests

        protected override void DefineChromMassRange(IPSetExtractChrom paramSet, ITargetCompoundRow compoundRow)
        {
            if (!compoundRow.IsMZNull())
            {

                // Any IncludeMassRanges already on the parameter set are replaced, not merged; the
                // new collection copies its unit and value type from the main range.
                RangeCollection rangeOfInterestsList = new RangeCollection();
                IRange rangeOfInterest = GetMZRange(compoundRow);
                rangeOfInterestsList.DataUnit = rangeOfInterest.DataUnit;
                rangeOfInterestsList.DataValueType = rangeOfInterest.DataValueType;
                rangeOfInterestsList.Add(rangeOfInterest);
                paramSet.IncludeMassRanges = rangeOfInterestsList;
                // Add in another ion, eg. iMZ2
                if (!compoundRow.IsMZAdditionalNull())
                {
                    // An input like "300.2;x;;310" adds ranges for 300.2 and 310 only, because
                    // entries that fail both parses, empty ones included, are ignored.
                    string[] additionalMZ = compoundRow.MZAdditional.Split(';');
                    foreach (string mz in additionalMZ)
                    {
                        // The invariant culture is tried first, so a dot is always the decimal
                        // separator; a value the current culture wrote (e.g. "150,1") still parses.
                        double am;
                        // try to parse mz, if can't then ignore
                        if (double.TryParse(mz, NumberStyles.Float, CultureInfo.InvariantCulture, out am) || double.TryParse(mz, out am))
                        {
                            IRange mzRange = GetMZRange(am, compoundRow);
                            // Goes into the collection assigned just above, after the main range,
                            // so the range order follows the list.
                            paramSet.IncludeMassRanges.Add(mzRange);
                        }
                    }
                }
            }
        }

        protected override void DefineChromMassRange(IPSetExtractChrom paramSet, ITargetQualifierRow qualifierRow)
        {
            if (!qualifierRow.IsMZNull())
            {

                RangeCollection rangeOfInterestsList = new RangeCollection();
                // No additional m/z list is read for a qualifier, so its chromatogram has one
                // included range.
                IRange rangeOfInterest = GetMZRange(qualifierRow);
                rangeOfInterestsList.DataUnit = rangeOfInterest.DataUnit;
                rangeOfInterestsList.DataValueType = rangeOfInterest.DataValueType;
                rangeOfInterestsList.Add(rangeOfInterest);
                paramSet.IncludeMassRanges = rangeOfInterestsList;

            }

        }

    }
}
