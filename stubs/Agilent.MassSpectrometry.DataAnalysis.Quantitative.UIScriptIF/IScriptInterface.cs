// Stands in for the Quant main application's UI script interface (UIScriptIF): the script engine the main window
// hosts (scripts run in a scope of named variables) and the tool handler whose tool runs a script expression.
// Contracts only: the main application implements them.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
{
    using System.IO;
    using System.Text;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;

    /// <summary>What the main window offers scripts (IUIState.ScriptInterface).</summary>
    public interface IScriptInterface
    {
        IUIScriptEngine ScriptEngine { get; }
    }

    /// <summary>The UI's script engine; it also runs script files for the command context (ScriptEngine.IScriptEngine).</summary>
    public interface IUIScriptEngine : ScriptEngine.IScriptEngine
    {
        /// <summary>The engine's shared scope: variables set there stay for later scripts.</summary>
        IScriptScope Globals { get; }

        /// <summary>A new, empty scope.</summary>
        IScriptScope CreateScope();

        /// <summary>Runs the script text read from the reader in the scope.</summary>
        object Execute(TextReader reader, Encoding encoding, IScriptScope scope);
    }

    /// <summary>Named variables a script sees.</summary>
    public interface IScriptScope
    {
        void SetVariable(string name, object value);
    }

    /// <summary>A tool handler that runs script expressions (ScriptToolHandler in the Quant UI utilities).</summary>
    public interface IScriptToolHandler : IToolHandler
    {
        string Module { get; set; }
        string ExecuteExpression { get; set; }
        string SetStateExpression { get; set; }
        IScriptScope Scope { get; }
    }
}
