// Stands in for the Quant script engine: an engine that runs a script file (the UI's scripting host hands one in).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ScriptEngine
{
    public interface IScriptEngine
    {
        object ExecuteFile(string file, object scope);
    }
}
