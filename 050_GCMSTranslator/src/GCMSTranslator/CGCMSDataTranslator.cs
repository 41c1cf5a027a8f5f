/*
 * Declares the shared types for the translator: command-line switches, kinds of file-translation
 * progress events, a progress-reporting interface with its event delegate, and the translation
 * types that can be selected. The interface pairs a per-file start call that returns an int with
 * outcome calls that each take an int token.
 */
namespace GCMSTranslator {
    using System.Windows.Forms;

    internal enum CommandLineSwitches {
        /// <summary>
        /// Later members count up from this 1, so DataMStoSignalCH is 13 and no switch has the
        /// value 0.
        /// </summary>
        XMLOutputFile = 1,
        MZDataSchema,
        OutputDir,
        KeepXMLOutputFile,
        MZDataFileOnly,
        AIAExport,
        QuantDB,
        AIACreate,
        QuantRes,
        PeltetecMSData,
        PeltetecMethod,
        CompoundExchangeFormat,
        DataMStoSignalCH
    } // CommandLineSwitches

    internal enum FileTranslationEventType {
        /// <summary>
        /// Null is 0, the default value of this enum.
        /// </summary>
        Null,
        PrepareTranslateFolder,
        OneFileStartTranslation,
        OneFileTranslationSucceeded,
        OneFileTranslationFailed,
        TranslationSessionCompleted
    } // FileTranslationEventType

    public interface IReportTranslationProgress {

        int TranslationStarted( string fileName );
        void TranslationSucceeded( int token, string comment );
        void TranslationFailed( int token, string comment );
        void TranslationSessionDone();
        void TranslationSessionBegin( int numFiles );

    } // IReportTranslationProgress

    internal delegate void FileTranslationProgressEventHandler( object sender, FileTranslationProgressEventArgs e );

    internal enum FormSelectTranslationTypeSelections {
        /// <summary>
        /// None is 0, so a default-initialized selection reads as None.
        /// </summary>
        None,
        DATA_MS,
        QDB,
        MH_TO_AIA,
        AIA_TO_MH,
        CEF,
        PELTETEC_DATA,
        PELTETEC_METHOD
    } // FormSelectTranslationTypeSelections
} // GCMSTranslator
