namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities
{
    public static class Constants
    {
        /// <summary>
        /// Name of the custom field that holds injection metadata items on a document.
        /// </summary>
        public const string InjectionMetadataCustomField = "InjectionMetaDataItems";
        
        /// <summary>
        /// Property to specify original packaging mode.
        /// </summary>
        public const string OriginalPackagingModeCustomField = "OriginalPackagingMode";
    }
}
