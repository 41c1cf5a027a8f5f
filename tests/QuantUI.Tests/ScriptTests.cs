using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Xunit;

namespace QuantUI.Tests
{
    /// <summary>
    /// Scripting: the script class compile the Quant UI prepares for its command scripts (ScriptUtils) and the
    /// script tool handler that runs a toolbar tool's Python expressions in the main window's script engine.
    /// </summary>
    public class ScriptTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "QuantUIScript" + Guid.NewGuid().ToString("N"));

        public ScriptTests() { Directory.CreateDirectory(m_dir); }

        public void Dispose() { Directory.Delete(m_dir, true); }

        [Fact]
        public void InitScriptCompilesTheScriptClassOverTheCommandAssemblies()
        {
            // the script's options name it and its references (ScriptFile), as the script menu reads them
            string path = Path.Combine(m_dir, "Calc.quant.cs");
            File.WriteAllText(path, "//!<script>\n//!<name>Calc</name>\n//!<reference>System.Xml.dll</reference>\n//!</script>\nint x = 1;\n");
            ScriptFile file = ScriptFile.ParseOptions(path);
            Assert.Equal("CSharp", file.Language);

            Assembly commands = typeof(CmdSetIntegrator).Assembly; // QuantAppCmd
            Assembly script = ScriptUtils.InitScript("QuantScripts", file.Name, new[] { commands }, file.GetReferences());

            Assert.NotNull(script);
            Type scriptType = script.GetType("QuantScripts.Calc", true);
            Assert.Equal("QuantScripts.Calc_Base", scriptType.BaseType.FullName);
            Assert.True(scriptType.BaseType.IsAbstract);
            scriptType.GetMethod("_MainMethod").Invoke(Activator.CreateInstance(scriptType), null); // the empty script runs

            // a reference that cannot be found: the compile errors are traced and no assembly is returned
            Assert.Null(ScriptUtils.InitScript("QuantScripts", "Calc", new[] { commands }, new[] { Path.Combine(m_dir, "Missing.dll") }));
        }

        [Fact]
        public void ScriptToolRunsItsModuleExpressionsInTheMainWindowsEngine()
        {
            File.WriteAllText(Path.Combine(m_dir, "quanttools.py"),
                "def toggle(ui, tool):\n    tool.Checked = not tool.Checked\n    return ui.HasBatch\n");
            var engine = new PythonScriptInterface(m_dir);
            IUIState uiState = UIState(engine, true);
            var tool = new ToolState();

            IScriptToolHandler handler = new ScriptToolHandler(null, "quanttools",
                "ToolState.Enabled = UIState.HasBatch", "lastResult = quanttools.toggle(UIState, ToolState)");
            handler.SetState(tool, uiState);
            Assert.True(tool.Enabled);
            Assert.False(engine.GlobalScope.ContainsVariable("ToolState")); // the state runs in a fresh scope

            handler.Execute(tool, uiState);
            Assert.True(tool.Checked);
            Assert.True((bool)engine.GlobalScope.GetVariable("lastResult")); // Execute runs in the shared globals
            Assert.Same(tool, engine.GlobalScope.GetVariable("ToolState"));
        }

        [Fact]
        public void ScriptToolErrorsReachTheCaller()
        {
            var engine = new PythonScriptInterface(m_dir);
            var tool = new ToolState();

            // no expression: nothing runs and the UI state is not looked at
            new ScriptToolHandler(null, "quanttools", null, null).Execute(tool, "not a UI state");
            // the UI state must be the main window's
            Assert.Throws<InvalidCastException>(() => new ScriptToolHandler(null, null, null, "x = 1").Execute(tool, "not a UI state"));
            // a script error is traced and thrown on to the tool
            var handler = new ScriptToolHandler(null, null, "ToolState.Enabled = no_such_name", "raise ValueError('bad tool')");
            var error = Assert.ThrowsAny<Exception>(() => handler.Execute(tool, UIState(engine, false)));
            Assert.Contains("bad tool", error.Message);
            Assert.ThrowsAny<Exception>(() => handler.SetState(tool, UIState(engine, false)));
            // a module that is not there
            Assert.ThrowsAny<Exception>(() => new ScriptToolHandler(null, "nosuchmodule", null, "x = 1").Execute(tool, UIState(engine, false)));
        }

        private static IUIState UIState(IScriptInterface scriptInterface, bool hasBatch)
        {
            return Fake<IUIState>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "ScriptInterface", a => scriptInterface },
                { "HasBatch", a => hasBatch },
            });
        }

        private sealed class ToolState : IToolState
        {
            public bool Enabled { get; set; }
            public bool Checked { get; set; }
        }

        /// <summary>The main window's script interface: an IronPython engine whose module search path is the scripts folder.</summary>
        private sealed class PythonScriptInterface : IScriptInterface, IUIScriptEngine
        {
            private readonly Microsoft.Scripting.Hosting.ScriptEngine m_engine = IronPython.Hosting.Python.CreateEngine();
            private readonly Scope m_globals;

            public PythonScriptInterface(string scriptFolder)
            {
                m_engine.SetSearchPaths(new[] { scriptFolder });
                m_globals = new Scope(m_engine.CreateScope());
            }

            public Microsoft.Scripting.Hosting.ScriptScope GlobalScope { get { return m_globals.Inner; } }

            public IUIScriptEngine ScriptEngine { get { return this; } }

            public IScriptScope Globals { get { return m_globals; } }

            public IScriptScope CreateScope() { return new Scope(m_engine.CreateScope()); }

            public object Execute(TextReader reader, Encoding encoding, IScriptScope scope)
            {
                return m_engine.Execute(reader.ReadToEnd(), ((Scope)scope).Inner);
            }

            public object ExecuteFile(string file, object scope)
            {
                return m_engine.ExecuteFile(file, ((Scope)(scope ?? m_globals)).Inner);
            }

            private sealed class Scope : IScriptScope
            {
                public Scope(Microsoft.Scripting.Hosting.ScriptScope inner) { Inner = inner; }
                public Microsoft.Scripting.Hosting.ScriptScope Inner { get; private set; }
                public void SetVariable(string name, object value) { Inner.SetVariable(name, value); }
            }
        }
    }
}
