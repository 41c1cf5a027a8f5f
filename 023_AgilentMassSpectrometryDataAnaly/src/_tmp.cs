namespace Agilent.MassSpectrometry.DataAnalysis.DataAccess { public class DataAccess { public BDAEventSink BDAEventSink; public dynamic CancelIndicator; public void NotifyFunctionProgress(params object[] a){} } }
namespace Agilent.MassSpectrometry.DataAnalysis { public class BDAEventSink { public void InitializeTrackingProgress(int a,int b, ref int c){} } }
