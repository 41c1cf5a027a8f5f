namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    using System;
    using System.Collections.Generic;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    /// <summary>
    /// Provides access to global document attributes.
    /// </summary>
    public interface IGlobalDataProvider : IProvider
    {
        /// <summary>
        /// Nullable, so null is a valid value distinct from every enum member, and readers must
        /// handle it.
        /// </summary>
        AgilentApplicationEnum? AgilentApplication { get; set; }

        IDocInfoType DocumentInfo { get; }

        /// <summary>
        /// A plain sequence with no setter. GetInjectionMetadata fetches one entry by id.
        /// RefreshInjectionsMetadata re-reads the given injections from the ACAML and returns the
        /// refreshed entries.
        /// </summary>
        IEnumerable<IInjectionMetaData> InjectionsMetadata { get; }

        /// <summary>
        /// Has no setter. Definitions are added, updated and removed through the dedicated members
        /// below, not through this sequence. RemoveUnusedMethodDefinitions reports the ids it
        /// removed, so callers can update anything else that refers to them.
        /// </summary>
        IEnumerable<IMethodType> Methods { get; }

        /// <summary>
        /// Adds custom calculation result to ACAML.
        /// </summary>
        /// <param name="customCalcEmbeddedResultType">Custom calculation result.</param>
        void AddCustomCalculationResult(ICustomCalcEmbeddedResultType customCalcEmbeddedResultType);

        /// <summary>
        /// Add method definition to ACAML.
        /// </summary>
        /// <param name="methodDefinition">Method to add.</param>
        void AddMethodDefinition(IMethodType methodDefinition);

        /// <summary>
        /// Unlike the void overload, which takes a ready IMethodType, this overload builds the
        /// definition from a description, a modification date and a file reference and returns it.
        /// The dataFileReferencePath is the same kind of value that GetMethodDefinition(string)
        /// matches exactly as written in the ACAML.
        /// </summary>
        IMethodType AddMethodDefinition(IPathHelper pathHelper, string description, DateTime lastModifiedDate, string dataFileReferencePath);

        /// <summary>
        /// Applies injection metadata to existing container.
        /// </summary>
        /// <param name="injectionMetadata">The metadata to apply</param>
        void ApplyMetadata(IInjectionMetaData injectionMetadata);

        /// <summary>
        /// Clear all custom calculation result from ACAML.
        /// </summary>
        void ClearCustomCalculationResults();

        /// <summary>
        /// Clear all method definitions from ACAML.
        /// </summary>
        void ClearMethodDefinitions();

        /// <summary>
        /// Gets metadata of specific injection by it's ID.
        /// </summary>
        /// <param name="injectionId">ID of the injection to return</param>
        /// <returns>Metadata of the injection</returns>
        IInjectionMetaData GetInjectionMetadata(Guid injectionId);

        /// <summary>
        /// Gets specific method definition.
        /// </summary>
        /// <param name="methodId">ID of the method.</param>
        /// <returns>
        /// Method definition.
        /// </returns>
        IMethodType GetMethodDefinition(Guid methodId);

        /// <summary>
        /// Gets specific method definition.
        /// </summary>
        /// <param name="nonIdentParamBase">
        /// Parameter object referencing the method definition.
        /// </param>
        /// <returns>
        /// Method definition.
        /// </returns>
        IMethodType GetMethodDefinition(INonIdentParamBaseType nonIdentParamBase);

        /// <summary>
        /// Gets specific method definition.
        /// </summary>
        /// <param name="dataFileReferencePath">
        /// Method definition file name exactly as in ACAML.
        /// </param>
        /// <returns>
        /// Method definition.
        /// </returns>
        IMethodType GetMethodDefinition(string dataFileReferencePath);

        /// <summary>
        /// Performs exact fulltext search for specified keyword over all injections in document.
        /// </summary>
        /// <param name="keywords">Words</param>
        /// <returns>Collection of injections containing the word</returns>
        IEnumerable<AcamlInjectionId> PerformExactFulltextSearch(params string[] keywords);

        /// <summary>
        /// Performs fuzzy fulltext search for specified keyword over all injections in document.
        /// </summary>
        /// <param name="keywords">Words to search</param>
        /// <returns>Collection of injections containing the word</returns>
        IEnumerable<AcamlInjectionId> PerformFuzzyFulltextSearch(params string[] keywords);

        /// <summary>
        /// Refreshes injections metadata from ACAML.
        /// </summary>
        IEnumerable<IInjectionMetaData> RefreshInjectionsMetadata(
            IEnumerable<Guid> injectionIds);

        /// <summary>
        /// Removes custom calculation result from ACAML.
        /// </summary>
        /// <param name="customCalcEmbeddedResult">Custom calculation result to remove.</param>
        void RemoveCustomCalculationResult(ICustomCalcEmbeddedResultType customCalcEmbeddedResult);

        /// <summary>
        /// Removes custom calculation results associated with specific injection or flowchart.
        /// </summary>
        void RemoveCustomCalculationResults(Guid parentId);

        /// <summary>
        /// Removes method definition with specific ID from ACAML.
        /// </summary>
        /// <param name="methodDefinition">Method to remove.</param>
        void RemoveMethodDefinition(IMethodType methodDefinition);

        /// <summary>
        /// Removes custom calculation results which are not referenced by any other data item from ACAML.
        /// </summary>
        void RemoveUnusedCustomCalculationResults();

        /// <summary>
        /// Removes unused method definitions from ACAML.
        /// </summary>
        /// <returns>List of removed method IDs.</returns>
        IEnumerable<Guid> RemoveUnusedMethodDefinitions();

        /// <summary>
        /// Sets a new document ID.
        /// </summary>
        void SetNewDocumentId();

        /// <summary>
        /// Updates specific method definition.
        /// </summary>
        /// <param name="methodDefinition">Method definition to update.</param>
        void UpdateMethodDefinition(IMethodType methodDefinition);
    }
}
