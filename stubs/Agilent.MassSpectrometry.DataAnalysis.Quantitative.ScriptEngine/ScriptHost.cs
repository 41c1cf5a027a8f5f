// Stands in for the Quant script engine host. A C# script is the body of a method
//     static void Run(<context type> Context, MarshalByRefObject Stub)
// compiled by CodeDom with the command assemblies, the reference assemblies and the imports, then run
// on a thread-pool thread. Compile errors throw ScriptException from EndRun. Other languages are not here.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ScriptEngine
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using Microsoft.CSharp;

    public static class ScriptHost
    {
        private delegate object RunScript(ScriptParameters parameters);

        public static IAsyncResult BeginRun(ScriptParameters parameters, AsyncCallback callback, object state)
        {
            if (parameters == null)
                throw new ArgumentNullException("parameters");
            string language = parameters.Language ?? "C#";
            if (!language.Equals("C#", StringComparison.OrdinalIgnoreCase) &&
                !language.Equals("CSharp", StringComparison.OrdinalIgnoreCase) &&
                !language.Equals("cs", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Script language '" + language + "' is not supported.");
            RunScript run = Run;
            return run.BeginInvoke(parameters, callback, state);
        }

        public static object EndRun(IAsyncResult result)
        {
            var ar = (System.Runtime.Remoting.Messaging.AsyncResult)result;
            return ((RunScript)ar.AsyncDelegate).EndInvoke(result);
        }

        private static object Run(ScriptParameters parameters)
        {
            Type contextType = parameters.Context.GetType();
            var refs = new List<string> { "System.dll", "System.Core.dll", "System.Data.dll", "System.Xml.dll" };
            AddAssembly(refs, contextType.Assembly);
            foreach (AssemblyName an in contextType.Assembly.GetReferencedAssemblies())
                AddAssembly(refs, TryLoad(an.FullName));
            foreach (string name in (parameters.CommandAssemblies ?? new string[0]).Concat(parameters.ReferenceAssemblies ?? new string[0]))
                AddAssembly(refs, File.Exists(name) ? Assembly.LoadFrom(name) : TryLoad(name));

            var code = new StringBuilder();
            code.AppendLine("using System;");
            foreach (string ns in parameters.Imports ?? new string[0])
                code.AppendLine("using " + ns + ";");
            code.AppendLine("public static class QuantScript {");
            code.AppendLine("public static void Run(" + contextType.FullName.Replace('+', '.') + " Context, System.MarshalByRefObject Stub) {");
            code.AppendLine(parameters.ScriptCode.ReadToEnd());
            code.AppendLine("}}");

            var options = new CompilerParameters(refs.ToArray())
            {
                GenerateInMemory = true,
                IncludeDebugInformation = parameters.Debug,
            };
            if (!string.IsNullOrEmpty(parameters.OutputFolder) && Directory.Exists(parameters.OutputFolder))
                options.TempFiles = new TempFileCollection(parameters.OutputFolder, parameters.Debug);

            CompilerResults results;
            using (var provider = new CSharpCodeProvider())
                results = provider.CompileAssemblyFromSource(options, code.ToString());
            if (results.Errors.HasErrors)
                throw new ScriptException(string.Join(Environment.NewLine,
                    results.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).Select(e => e.ToString()).ToArray()));

            MethodInfo main = results.CompiledAssembly.GetType("QuantScript").GetMethod("Run");
            try
            {
                main.Invoke(null, new object[] { parameters.Context, parameters.CustomStub });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
            return null;
        }

        private static Assembly TryLoad(string name)
        {
            try { return Assembly.Load(name); }
            catch (IOException) { return null; }
            catch (BadImageFormatException) { return null; }
        }

        private static void AddAssembly(List<string> refs, Assembly assembly)
        {
            if (assembly == null || assembly.IsDynamic || string.IsNullOrEmpty(assembly.Location))
                return;
            string fileName = Path.GetFileName(assembly.Location);
            if (refs.Any(r => string.Equals(Path.GetFileName(r), fileName, StringComparison.OrdinalIgnoreCase)))
                return;
            refs.Add(assembly.Location);
        }
    }

    [Serializable]
    public class ScriptException : Exception
    {
        public ScriptException(string message) : base(message) { }
    }
}
