namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DistributedAcaml
{
    using System.Collections.Generic;
    using System.Linq;

    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;

    /// <summary>
    /// Context of a set of injections.
    /// </summary>
    internal class SequenceContext
    {
        /// <summary>
        /// constructer taking the acaml object model from which to extract the information.
        /// </summary>
        public SequenceContext(IACAML acaml)
        {
            acaml.CheckNotNull("acaml");

            // Each collection is materialized with ToList, so which items belong is fixed when the
            // context is constructed. Later changes to the acaml's collections are not seen, and
            // reading a list again does not query the acaml again.
            this.Methods = acaml.GetMethods().ToList();
            this.Instruments = acaml.GetInstruments().ToList();
            this.SeparationMedia = acaml.GetSeparationMedia().ToList();
            this.SampleSetupContexts = acaml.GetSampleSetupContexts().ToList();
            this.SampleMeasDataContexts = acaml.GetSampleMeasDataContexts().ToList();
            this.SampleSetups = acaml.GetSampleSetups().ToList();
            this.SampleMeasDatas = acaml.GetSampleMeasData().ToList();
            this.InjectionMeasDatas = acaml.GetInjectionMeasData().ToList();
        }

        /// <summary>
        /// contained methods
        /// </summary>
        public List<MethodType> Methods { get; private set; }

        /// <summary>
        /// contained instruments
        /// </summary>
        public List<InstrumentType> Instruments { get; private set; }

        /// <summary>
        /// contained separation media
        /// </summary>
        public List<SeparationMediumType> SeparationMedia { get; private set; }

        /// <summary>
        /// contained sample setup contexts
        /// </summary>
        public List<SampleSetupContextType> SampleSetupContexts { get; private set; }

        /// <summary>
        /// contained sample meas data contexts
        /// </summary>
        public List<SampleMeasDataContextType> SampleMeasDataContexts { get; private set; }

        /// <summary>
        /// contained sample setups
        /// </summary>
        public List<SampleSetupType> SampleSetups { get; private set; }

        /// <summary>
        /// contained sample meas datas
        /// </summary>
        public List<SampleMeasDataType> SampleMeasDatas { get; private set; }

        /// <summary>
        /// contained Injection meas datas
        /// </summary>
        public List<InjectionMeasDataType> InjectionMeasDatas { get; private set; }
    }
}
