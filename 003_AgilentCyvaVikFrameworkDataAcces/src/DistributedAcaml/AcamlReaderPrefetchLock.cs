namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DistributedAcaml
{
    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;

    /// <summary>
    /// Disposable lock around the actual functionlity of the IAcamlReader.
    /// Ensures call to: 
    /// BeginInjectionAcamlPrefetching
    /// EndInjectionAcamlPrefetching
    /// </summary>
    internal sealed class AcamlReaderPrefetchLock : System.IDisposable
    {
        /// <summary>
        /// Reader to handle association with for prefetching purposes
        /// </summary>
        private readonly IAcamlReader _reader;

        /// <summary>
        /// Construct a AcamlReaderLock
        /// </summary>
        ///<param name="reader">reader to lock</param> 
        public AcamlReaderPrefetchLock(IAcamlReader reader)
        {
            // Prefetching begins in the constructor and ends in Dispose. Use this in a using block
            // so each Begin call is paired with an End call, even when an exception is thrown.
            this._reader = reader.CheckNotNull("reader");

            this._reader.BeginInjectionAcamlPrefetching();
        }

        /// <summary>
        /// Ends the prefetching of the reader on Dispose
        /// </summary>
        public void Dispose()
        {
            this._reader.EndInjectionAcamlPrefetching();
        }
    }
}
