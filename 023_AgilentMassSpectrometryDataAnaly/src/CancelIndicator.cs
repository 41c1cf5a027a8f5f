namespace Agilent.MassSpectrometry.DataAnalysis.DataAccess
{
    /// <summary>
    /// The cancel request of a long read: the caller sets Cancel, the read checks it between its steps.
    /// </summary>
    public class CancelIndicator
    {
        public bool Cancel { get; set; }
    }
}
