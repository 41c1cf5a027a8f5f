using System.Linq;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    /// <summary>
    /// Fixes InjectionMeasDataType.InjectionSeparationMedia.UsedForInjection values.
    /// Data conversion functionality has been updated to set one of the InjectionSeparationMedia.UsedForInjection values to true.
    /// This class will fix already converted/migrated data (<see cref="IACAML"/> acaml) and set
    /// UsedForInjection value  to true for sample data (ie run) for which:
    /// 1) Injection has 1 InjectionSeparationMedium
    /// Ex:
    ///  <InjectionMeasData>
    ///    <SeparationMedia>
    ///      <SeparationMedium id="SepMedium example" name="HP1031788100.D">
    ///        <Reference ref="C:\Chem32\1\DATA\PROBLEMATIC DATA\HP-MSD\HP1031788100.D">
    ///      </Reference></SeparationMedium>
    ///    </SeparationMedia>
    ///     ... other code
    ///    <InjectionSeparationMedia UsedForInjection="false">
    ///      <SeparationMedium_ID id="SepMedium example"></SeparationMedium_ID>
    ///    </InjectionSeparationMedia>
    ///    ... other code
    ///  </InjectionMeasData>
    /// 2) Injection has more than 1 InjectionSeparationMedium and none of them has UsedForInjection set to true;
    /// then the first one is set to true.
    /// </summary>
    internal sealed class SeparationMediaUsedForInjectionAcamlFix : IAcamlFix
    {
        /// <summary>
        /// Gets a value indicating the execution order of the <see cref="IAcamlFix"/> component.
        /// </summary>
        public int OrderNumber
        {
            get
            {
                // Runs after the method clone fix (220) and before the relative retention time fix
                // (240).
                return 230;
            }
        }

        /// <summary>
        /// Fixes an ACAML object model.
        /// </summary>
        /// <param name="pathHelper">A reference to the path helper for the data.</param>
        /// <param name="acaml">An instance of <see cref="IACAML"/> to fix.</param>
        /// <returns><c>True</c> if the ACAML was changed; otherwise <c>false</c>.</returns>
        public bool Apply(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, nameof(acaml));

            bool modified = false;

            // Without measurement data there are no separation media to mark.
            if (acaml.Doc.Content.Injections == null || acaml.Doc.Content.Injections.MeasData == null)
            {
                return false;
            }

            foreach (InjectionMeasDataType injectionMeasData in acaml.Doc.Content.Injections.MeasData.Where(
                                                injectionMeasData => injectionMeasData.InjectionSeparationMedia != null))
            {

                //there is only one InjectionSeparationMedium set usedforinjection=true
                if (injectionMeasData.InjectionSeparationMedia.Count == 1 &&
                    !injectionMeasData.InjectionSeparationMedia[0].UsedForInjection)
                {
                    // Example: a single medium with UsedForInjection false becomes true; one
                    // already true is left, so re-running changes nothing.
                    injectionMeasData.InjectionSeparationMedia[0].UsedForInjection = true;
                    modified = true;
                }

                //if multiple found grab the first one and use that one
                if (injectionMeasData.InjectionSeparationMedia.Count > 1)
                {
                    //if all are set to ignore it grab the first 
                    if (injectionMeasData.InjectionSeparationMedia.All(i => !i.UsedForInjection))
                    {
                        // Example: three media that are all false mark only the first; the other
                        // two stay false.
                        injectionMeasData.InjectionSeparationMedia[0].UsedForInjection = true;
                        modified = true;
                    }
                }
            }

            // Returns false when every injection already had a marked medium or had none.
            return modified;
        }

        /// <summary>
        /// Determines whether fix is needed or not.
        /// </summary>
        /// <param name="pathHelper">A reference to the path helper for the data.</param>
        /// <param name="acaml">An instance of <see cref="IACAML"/> to fix.</param>
        /// <returns><c>True</c> if the ACAML contains injection measurement data; otherwise <c>false</c>.</returns>
        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, nameof(acaml));

            return acaml.Doc.Content.Injections != null && acaml.Doc.Content.Injections.MeasData != null;
        }
    }
}
