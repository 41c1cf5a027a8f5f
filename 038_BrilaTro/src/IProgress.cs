using System.Threading;

namespace BrilaTro
{
    /// <summary>
    /// A progress window a long analysis reports to (FormProgress, FormAnalyzeProgress) and is
    /// cancelled through.
    /// </summary>
    public interface IProgress
    {
        CancellationTokenSource CancellationTokenSource { get; set; }
        bool Cancelled { get; set; }
        int Value { get; set; }
        bool IsDisposing { get; }
        string Description { set; }
        void Close();
    }
}
