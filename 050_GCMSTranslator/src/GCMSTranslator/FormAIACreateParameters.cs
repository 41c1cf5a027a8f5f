using System;
using System.Collections.Generic;

namespace GCMSTranslator
{
    /// <summary>
    /// /AIACreate: data-system .D folders to AIA (.cdf) files, through the command processor's
    /// GCXLATE / HGXLATE (TranslateToAIAWorkerThread).
    /// </summary>
    internal class FormAIACreateParameters : FormTranslationParameters
    {
        internal FormAIACreateParameters(string outputDir, List<string> folders)
        {
            Build("Data-system .D to AIA", ".D folders (separated by ;)", "Output folder (empty: beside each .D)");
            textBoxInput.Text = JoinFolders(folders);
            textBoxOutput.Text = outputDir;
            // Given folders are translated at once and the form closes when they are done.
            autoTranslate = autoClose = folders != null && folders.Count > 0;
        }

        protected override void Translate(string input, string output)
        {
            TranslateToAIAWorkerThread worker = new TranslateToAIAWorkerThread(new List<string>(SplitFolders(input)), output, this);
            worker.SetCallback(ProgressCallback);
            workerStarted = true;
            worker.Start();
        }
    }
}
