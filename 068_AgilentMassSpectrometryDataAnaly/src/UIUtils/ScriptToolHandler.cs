/*
 * Runs script text as a toolbar tool's action and as its state update. Execute and SetState each
 * cast the UI state to IUIState and pick a scope. They bind the UI and tool state into that scope
 * as the variables UIState and ToolState, prepend an import line when a module is set, and run the
 * text through the UI state's script engine. The expressions and the optional scope are set at
 * construction; the expressions can also be changed through the properties. An empty expression
 * makes the matching call do nothing.
 */
#region Using directives

using System;
using System.Text;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using System.IO;
using System.Diagnostics;
#endregion

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// ScriptToolHandler
    /// </summary>
    public class ScriptToolHandler : IScriptToolHandler
    {
        #region constructor
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="scope"></param>
        /// <param name="module"></param>
        /// <param name="state"></param>
        /// <param name="execute"></param>
        public ScriptToolHandler(IScriptScope scope, string module,  string state, string execute)
        {
            // A null scope is allowed; each call then takes a scope from the UI state's script
            // engine instead.
            m_scope = scope;
            m_module = module;
            m_state = state;
            m_execute = execute;
        }
        /// <summary>
        /// constructor
        /// </summary>
        public ScriptToolHandler()
        {
        }


        #endregion
        #region IScriptToolHandler members
        /// <summary>
        /// Module
        /// </summary>
        public string Module { get { return m_module; } set { m_module = value; } }
        /// <summary>
        /// ExecuteExpression
        /// </summary>
        public string ExecuteExpression { get { return m_execute; } set { m_execute = value; } }
        /// <summary>
        /// SetStateExpression
        /// </summary>
        public string SetStateExpression { get { return m_state; } set { m_state = value; } }
        /// <summary>
        /// Scope
        /// </summary>
        public IScriptScope Scope { get { return m_scope; } }
        #endregion
        #region IToolHandler members       
        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="toolState"></param>
        /// <param name="objUiState"></param>
        public void Execute(IToolState toolState, object objUiState)
        {
            // With no execute expression, the call returns before the UI state is cast or any
            // scope variable is set.
            if (string.IsNullOrEmpty(m_execute))
            {
                return;
            }

            // Throws InvalidCastException if objUiState is some other type; the script engine is
            // always reached through this object below.
            IUIState uiState = (IUIState)objUiState;

			// Without a fixed scope, the engine's global scope is used, so UIState, ToolState and
			// any names the script defines remain there for later scripts that share those
			// globals.
			IScriptScope scope = (m_scope == null) ? uiState.ScriptInterface.ScriptEngine.Globals : m_scope;
			scope.SetVariable("UIState", objUiState);
			scope.SetVariable("ToolState", toolState);

			// For module "tools" and expression "run()", the text becomes "import tools" and then
			// "run()", each on its own line, so the import runs first.
			StringBuilder sb = new StringBuilder();
			if(!string.IsNullOrEmpty(m_module))
			{
				sb.Append("import ");
				sb.AppendLine(m_module);
			}
			sb.AppendLine(m_execute);
			using (StringReader reader = new StringReader(sb.ToString()))
			{
				try
				{
					uiState.ScriptInterface.ScriptEngine.Execute(reader, Encoding.Unicode, scope);
				}
				catch (Exception e)
				{
					// The failure is traced and then rethrown unchanged, so the caller still
					// receives the original exception.
					Trace.WriteLineIf(ts.TraceError, e, CatError);
					throw;
				}
			}
        }
        /// <summary>
        /// SetState
        /// </summary>
        /// <param name="toolState"></param>
        /// <param name="objUiState"></param>
        public void SetState(IToolState toolState, object objUiState)
        {
            if (string.IsNullOrEmpty(m_state))
            {
                return;
            }

            IUIState uiState = (IUIState)objUiState;

            // Unlike Execute, this creates a new scope on each call when none is fixed, so names
            // the state script defines do not carry over between calls.
            IScriptScope scope = (m_scope == null) ? uiState.ScriptInterface.ScriptEngine.CreateScope() : m_scope;
            scope.SetVariable("UIState", objUiState);
            scope.SetVariable("ToolState", toolState);
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(m_module))
            {
                sb.Append("import ");
                sb.AppendLine(m_module);
            }
            sb.AppendLine(m_state);
            using (StringReader reader = new StringReader(sb.ToString()))
            {
                try
                {
                    uiState.ScriptInterface.ScriptEngine.Execute(reader, Encoding.Unicode, scope);
                }
                catch (Exception e)
                {
                    Trace.WriteLineIf(ts.TraceError, e, CatError);
                    throw;
                }
            }
        }
        #endregion
        #region members

        /// <summary>
        /// Script text and scope are kept per handler and are not checked until Execute or SetState
        /// runs.
        /// </summary>
        string m_module;
        string m_state;
        string m_execute;
        IScriptScope m_scope;
        const string CatError = "[ERROR] ScriptToolHandler";
        #endregion
    }
}
