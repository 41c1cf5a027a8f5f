/*
 * Holds internal string constants whose values repeat the name after the Key_ prefix; because they
 * are const, each use is compiled in as the literal.
 */
namespace Agilent.MSAcquisition.DAAutomation
{
    /// <summary>
    /// Static, so it cannot be instantiated and only groups these keys.
    /// </summary>
    internal static class DAAutomationConstants
    {
        public const string Key_ConnectionString = @"ConnectionString";
        public const string Key_ConnectionTicket = @"ConnectionTicket";
        public const string Key_InstrumentID = @"InstrumentID";
        public const string Key_ProjectId = @"ProjectId";
        public const string Key_WorkAreaName = @"WorkAreaName";
        public const string Key_AppVersion = @"AppVersion";
        public const string Key_Reason = @"Reason";
        public const string Key_AutomationReturnFilePath = @"AutomationReturnFilePath";
        public const string Key_GenerateChecksum = @"GenerateChecksum";
        public const string Key_DataFilePathOfLocalStorage = @"DataFilePathOfLocalStorage";
        public const string Key_DataFilePathOfDataStorage = @"DataFilePathOfDataStorage";
    }
}
