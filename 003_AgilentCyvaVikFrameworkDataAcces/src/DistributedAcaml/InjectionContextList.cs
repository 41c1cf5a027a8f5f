namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DistributedAcaml
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

    /// <summary>
    /// Collection of injection result information
    /// </summary>
    internal class InjectionContextList : IEnumerable<InjectionContext>
    {
        /// <summary>
        /// Collected information for each injection
        /// </summary>
        private readonly List<InjectionContext> _contexts = new List<InjectionContext>();

        /// <summary>
        /// all injection results
        /// </summary>
        public IEnumerable<InjectionResultType> AllInjectionResults
        {
            // This yields one entry per context, in insertion order, with no null filtering or
            // de-duplication, unlike the properties below.
            get { return this._contexts.Select(ctx => ctx.InjectionResult); }
        }

        /// <summary>
        /// all data analysis methods
        /// </summary>
        public IEnumerable<MethodType> AllDataAnalsisMethods
        {
            // Contexts without a method are skipped. Distinct uses the type's default equality, so
            // a method object shared by several injections appears once.
            get { return this._contexts.Where(ctx => ctx.DataAnalsisMethod != null).Select(ctx => ctx.DataAnalsisMethod).Distinct(); }
        }

        /// <summary>
        /// all data analysis method configurations
        /// </summary>
        public IEnumerable<MethodConfigurationType> AllDataAnalsisMethodConfigurations
        {
            get { return this._contexts.Where(ctx => ctx.DataAnalsisMethodConfiguration != null).Select(ctx => ctx.DataAnalsisMethodConfiguration).Distinct(); }
        }

        /// <summary>
        /// all additional calibration curves
        /// </summary>
        public IEnumerable<CalibrationCurveType> AllCalibrationCurves
        {
            // Every context's CalibrationCurves must be non-null for this to enumerate. An empty
            // list contributes nothing. Like the other queries, it is deferred and reflects the
            // contexts present at enumeration time.
            get { return this._contexts.SelectMany(ctx => ctx.CalibrationCurves).Distinct(); }
        }

        /// <summary>
        /// Add injection context to the collection
        /// </summary>
        public void Add(InjectionContext context)
        {
            context = context.CheckNotNull("context");

            this._contexts.Add(context);
        }

        /// <summary>
        /// Get the enumerator over the injection context collection
        /// </summary>
        public IEnumerator<InjectionContext> GetEnumerator()
        {
            return this._contexts.GetEnumerator();
        }

        /// <summary>
        /// Get the enumerator over the injection context collection
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this._contexts.GetEnumerator();
        }
    }
}
