namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    /// <summary>
    /// The <see cref="GenericAnalyticalResultDataInfo"/> is an implementation of  
    /// <see cref="IGenericAnalyticalResultDataInfo"></see> interface.
    /// </summary>
    public class GenericAnalyticalResultDataInfo : IGenericAnalyticalResultDataInfo
    {
        /// <summary>
        /// Gets or sets an optional description of the <see cref="GenericAnalyticalResultDataInfo"/> data channel.
        /// </summary>
        public string DataChannelDescription { get; set; }

        /// <summary>
        /// Gets or sets an identifier for <see cref="GenericAnalyticalResultDataInfo"/> data channel.
        /// </summary>
        public string DataChannelId { get; set; }

        /// <summary>
        /// Gets or sets a name for the <see cref="GenericAnalyticalResultDataInfo"/> data channel.
        /// </summary>
        public string DataChannelName { get; set; }

        /// <summary>
        /// Gets or sets an identifier for the  <see cref="GenericAnalyticalResultDataInfo"/> data content.
        /// </summary>
        public string DataContentId { get; set; }

        /// <summary>
        /// Gets or sets a number for the <see cref="GenericAnalyticalResultDataInfo"/> data content.
        /// </summary>
        public string DataContentSequenceNumber { get; set; }

        /// <summary>
        /// Gets or sets a type of the <see cref="GenericAnalyticalResultDataInfo"/> data content.
        /// </summary>
        public string DataContentType { get; set; }

        /// <summary>
        /// Gets or sets a path to the raw data file for the <see cref="GenericAnalyticalResultDataInfo"/> data.
        /// </summary>
        public string RawDataFilePath { get; set; }

        /// <summary>
        /// The unique signal id used for the correlation between raw data and analytical results.
        /// </summary>
        public string TraceId { get; set; }
    }
}
