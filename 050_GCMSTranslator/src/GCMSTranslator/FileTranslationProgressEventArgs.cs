/*
 * Carries one progress report from the translation worker to its listener: an event type plus a
 * file name, a token with a message, or a file count. Each constructor fills the fields its kind
 * of event needs and leaves the rest empty or zero.
 */
using System;

namespace GCMSTranslator
{
    class FileTranslationProgressEventArgs : EventArgs
    {
        internal string filename;
        internal string message;
        internal FileTranslationEventType eventType;
        internal int numFilesToTranslate;
        /// <summary>
        /// Every constructor overwrites this initializer: 0 for the filename and count forms, the
        /// caller's value for the token form.
        /// </summary>
        internal int token = -1;

        internal FileTranslationProgressEventArgs(string filename, FileTranslationEventType eventType, string message)
        {
            this.filename = filename;
            this.message = message;
            this.eventType = eventType;
            this.token = 0;
        }

        /// <summary>
        /// Reports the result of a file that was already announced; the export form uses the token
        /// as the row index into its status table.
        /// </summary>
        internal FileTranslationProgressEventArgs(int token, FileTranslationEventType eventType, string message)
        {
            this.filename = string.Empty;
            this.message = message;
            this.eventType = eventType;
            this.token = token;
        }
        
        /// <summary>
        /// Announces how many files one folder holds; the other two constructors leave
        /// numFilesToTranslate at 0.
        /// </summary>
        internal FileTranslationProgressEventArgs(int numFilesToTranslate)
        {
            this.filename = string.Empty;
            this.message = string.Empty;
            this.eventType = FileTranslationEventType.PrepareTranslateFolder;
            this.token = 0;
            this.numFilesToTranslate = numFilesToTranslate;
        }
    }
}
