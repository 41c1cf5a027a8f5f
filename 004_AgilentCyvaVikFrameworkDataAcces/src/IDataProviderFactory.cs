namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    using System;
    using System.Collections.Generic;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;

    /// <summary>
    /// Document based data provider factory.
    /// </summary>
    public interface IDataProviderFactory
    {
        /// <summary>
        /// Gets data provider for specified document with specified provider type.
        /// </summary>
        /// <typeparam name="TProviderInterface">
        /// Type of the provider to return.
        /// </typeparam>
        /// <param name="docId">
        /// ID of the document.
        /// </param>
        /// <returns>
        /// Provider of the document.
        /// </returns>
        TProviderInterface GetProvider<TProviderInterface>(Guid docId) where TProviderInterface : class, IProvider;

        /// <summary>
        /// Gets data provider for specified document with specified provider type.
        /// </summary>
        /// <typeparam name="TProviderInterface">
        /// Type of the provider to return.
        /// </typeparam>
        /// <param name="acaml">
        /// ACAML document.
        /// </param>
        /// <returns>
        /// Provider of the document.
        /// </returns>
        TProviderInterface GetProvider<TProviderInterface>(IACAML acaml) where TProviderInterface : class, IProvider;

        /// <summary>
        /// Gets all providers available for specific document.
        /// </summary>
        /// <param name="docId">
        /// ID of the document.
        /// </param>
        /// <returns>
        /// Collection of providers of the document.
        /// </returns>
        IEnumerable<IProvider> GetProviderSet(Guid docId);

        /// <summary>
        /// Gets all providers available for specific document.
        /// </summary>
        /// <param name="acaml">
        /// ACAML document.
        /// </param>
        /// <returns>
        /// Collection of providers of the document.
        /// </returns>
        IEnumerable<IProvider> GetProviderSet(IACAML acaml);

        /// <summary>
        /// Determines whether document specified by its ID is registered with factory.
        /// </summary>
        /// <param name="acaml">
        /// ACAML document.
        /// </param>
        /// <returns>
        /// True if registered, otherwise false.
        /// </returns>
        bool IsRegistered(IACAML acaml);

        /// <summary>
        /// Registers ACAML document with factory.
        /// </summary>
        /// <param name="acaml">
        /// ACAML to process.
        /// </param>
        /// <param name="prepareForWriteAccess"><c>True</c> if the acaml should prepare for dirty check. <c>False</c>otherwise.
        /// </param>
        /// <returns>
        /// True on success, otherwise false.
        /// </returns>
        bool RegisterAcaml(IACAML acaml, bool prepareForWriteAccess);
    }
}
