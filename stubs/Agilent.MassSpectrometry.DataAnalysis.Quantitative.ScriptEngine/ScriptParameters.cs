// Stands in for the Quant script engine: what a script run needs (the command context, assemblies, code, language).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ScriptEngine
{
    using System;
    using System.IO;

    public class ScriptParameters
    {
        public ScriptParameters(MarshalByRefObject customStub, object context, string[] commandAssemblies,
            bool debug, string language, TextReader scriptCode)
        {
            CustomStub = customStub;
            Context = context;
            CommandAssemblies = commandAssemblies;
            Debug = debug;
            Language = language;
            ScriptCode = scriptCode;
        }

        public MarshalByRefObject CustomStub { get; private set; }
        public object Context { get; private set; }
        public string[] CommandAssemblies { get; private set; }
        public bool Debug { get; private set; }
        public string Language { get; private set; }
        public TextReader ScriptCode { get; private set; }
        public string[] ReferenceAssemblies { get; set; }
        public string[] Imports { get; set; }
        public string OutputFolder { get; set; }
    }
}
