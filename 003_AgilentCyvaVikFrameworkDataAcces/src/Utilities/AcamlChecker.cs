/*
 * Runs every business rule and every fix against a loaded ACAML document, in ascending
 * OrderNumber. The rule and fix types are found by reflection over the calling assembly.
 * ApplyBusinessRules creates each rule with one false constructor argument, applies it and logs
 * the result; a failed rule marked ThrowIfFailed ends the run with a DataLoadingException.
 * ApplyFixes also merges in fixes returned by the plugin loader held in the instance field, and
 * applies each one only when its own NeedsFix check says so. The two paths share no state except
 * that loader.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;

    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Properties;
    using Agilent.CyvaVik.Framework.DataAccess.PluginInfrastructure;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    internal class AcamlChecker
    {
        #region Fields
        /// <summary>
        /// Supplies the plugin fixes for LoadAcamlFixes. This instance field is why ApplyFixes is
        /// an instance method while ApplyBusinessRules is static.
        /// </summary>
        private readonly AcamlFixPluginLoader acamlFixPluginLoader = new AcamlFixPluginLoader();
        #endregion

        #region Methods

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Agilent.Chromatography.DataAnalysis.Diagnostics.TraceBase.Info(System.String)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Agilent.Chromatography.DataAnalysis.Diagnostics.TraceBase.Error(System.String)", Justification = "Traces must not be localized.")]
        internal static void ApplyBusinessRules(IACAML acaml, IStorageFileAccess storageFileAccess)
        {
            #region Apply business rules
            // The SortedList is rebuilt with fresh rule instances on every call and enumerates in
            // ascending key order. Rules numbered 20, 5 and 10 therefore run as 5, 10, 20.
            foreach (var currentBusinessRule in LoadAcamlBusinessRules())
            {
                var success = currentBusinessRule.Value.Apply(storageFileAccess, acaml);
                if (success)
                {
                    TraceDataAccess.Log.Info("Business rule '{0}' applied successfully.", currentBusinessRule.Value.GetType().Name);
                }
                else
                {
                    // Only the first message of the failed rule is logged; if Messages is empty,
                    // the placeholder gets an empty string.
                    TraceDataAccess.Log.Error(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "Applying business rule '{0}' failed. First failure: {1}",
                            currentBusinessRule.Value.GetType().Name,
                            currentBusinessRule.Value.Messages.Any() ? currentBusinessRule.Value.Messages.ElementAt(0) : string.Empty));

                    // Without ThrowIfFailed a failed rule is only logged, and the loop goes on to
                    // the next rule.
                    if (currentBusinessRule.Value.ThrowIfFailed)
                    {
                        var exception = new DataLoadingException(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                Resources.Error_BusinessRuleFailed,
                                currentBusinessRule.Value.GetType().Name));
                        TraceDataAccess.Log.Exception(exception);

                        // Rules with a higher OrderNumber are not applied after this throw. Rules
                        // already applied are not undone here.
                        throw exception;
                    }
                }
            }
            #endregion Apply business rules
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Agilent.Chromatography.DataAnalysis.Diagnostics.TraceBase.Info(System.String)", Justification = "Traces must not be localized.")]
        internal void ApplyFixes(IACAML acaml, IPathHelper pathHelper)
        {
            #region Apply all registered fixes
            var fixes = LoadAcamlFixes();

            foreach (var currentFix in fixes)
            {
                // Fixes run in order, so a later fix's NeedsFix sees the document as changed by
                // the earlier fixes.
                if (currentFix.Value.NeedsFix(pathHelper, acaml))
                {
                    currentFix.Value.Apply(pathHelper, acaml);
                    TraceDataAccess.Log.Info("{0} applied.", currentFix.Value.GetType().Name);
                }
            }
            #endregion Apply all registered fixes
        }

        private static SortedList<int, IAcamlBusinessRule> LoadAcamlBusinessRules()
        {
            var businessRules = new SortedList<int, IAcamlBusinessRule>();

            // GetInterfaces includes inherited interfaces, so subclasses of a rule type are picked
            // up as well.
            var businessRuleTypes = (from t in Assembly.GetCallingAssembly().GetTypes()
                                     where t.GetInterfaces().Contains(typeof(IAcamlBusinessRule))
                                     select t).ToList();

            // Each rule type is constructed with one argument, false, so it needs a constructor
            // that accepts a single bool.
            foreach (var businessRule in (from acamlBusinessRuleType in businessRuleTypes select Activator.CreateInstance(acamlBusinessRuleType, new object[] { false })).OfType<IAcamlBusinessRule>())
            {
                // SortedList.Add throws ArgumentException on a duplicate key, so two rules must
                // never share an OrderNumber.
                businessRules.Add(businessRule.OrderNumber, businessRule);
            }

            return businessRules;
        }

        private SortedList<int, IAcamlFix> LoadAcamlFixes()
        {
            var fixes = new SortedList<int, IAcamlFix>();

            var defaultFixTypes = (from t in Assembly.GetCallingAssembly().GetTypes()
                                   where t.GetInterfaces().Contains(typeof(IAcamlFix))
                                   select t).ToList();

            // Built-in fix types are created through their parameterless constructors.
            foreach (var fix in defaultFixTypes.Select<Type, object>(Activator.CreateInstance).OfType<IAcamlFix>())
            {
                fixes.Add(fix.OrderNumber, fix);
            }

            // Plugin fixes go into the same sorted list. Their OrderNumber must differ from every
            // built-in fix and from each other, or Add throws.
            var customFixes = acamlFixPluginLoader.LoadAll();

            foreach (var customFix in customFixes)
            {
                fixes.Add(customFix.OrderNumber, customFix);
            }

            return fixes;
        }
        #endregion Methods
    }
}
