// Stands in for the CommandModel framework: the CodeDom units a command script is compiled from. The base class
// is abstract with an abstract main method, its unit imports the namespaces of the command classes
// ([CommandClass]) of the command assemblies (loaded by name); the script class derives from it and its main method
// holds the script text as written.
namespace Agilent.MassSpectrometry.CommandModel
{
    using System;
    using System.CodeDom;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    public static class ScriptCompile
    {
        public static CodeCompileUnit CreateCompileUnitBaseClass(string nameSpace, string className, string mainMethodName,
            string[] imports, string[] commandAssemblies, string[] referenceAssemblies)
        {
            List<string> namespaces = new List<string>(imports ?? new string[0]);
            foreach (string name in commandAssemblies ?? new string[0])
            {
                foreach (Type type in Assembly.Load(name).GetExportedTypes())
                {
                    if (type.IsDefined(typeof(CommandClassAttribute), false) && !string.IsNullOrEmpty(type.Namespace) && !namespaces.Contains(type.Namespace))
                        namespaces.Add(type.Namespace);
                }
            }
            CodeTypeDeclaration baseClass = new CodeTypeDeclaration(className);
            baseClass.TypeAttributes = TypeAttributes.Public | TypeAttributes.Abstract;
            CodeMemberMethod main = new CodeMemberMethod();
            main.Name = mainMethodName;
            main.Attributes = MemberAttributes.Public | MemberAttributes.Abstract;
            baseClass.Members.Add(main);
            CodeCompileUnit unit = NewUnit(nameSpace, namespaces.ToArray(), baseClass);
            if (referenceAssemblies != null)
                unit.ReferencedAssemblies.AddRange(referenceAssemblies);
            return unit;
        }

        public static CodeCompileUnit CreateCompileUnitScriptClass(string nameSpace, string className, string baseClassName,
            string mainMethodName, string[] imports, TextReader scriptCode)
        {
            CodeTypeDeclaration scriptClass = new CodeTypeDeclaration(className);
            scriptClass.BaseTypes.Add(baseClassName);
            CodeMemberMethod main = new CodeMemberMethod();
            main.Name = mainMethodName;
            main.Attributes = MemberAttributes.Public | MemberAttributes.Override;
            string code = scriptCode.ReadToEnd();
            if (code.Trim().Length > 0)
                main.Statements.Add(new CodeSnippetStatement(code));
            scriptClass.Members.Add(main);
            return NewUnit(nameSpace, imports, scriptClass);
        }

        private static CodeCompileUnit NewUnit(string nameSpace, string[] imports, CodeTypeDeclaration type)
        {
            CodeNamespace ns = new CodeNamespace(nameSpace);
            foreach (string import in imports ?? new string[0])
                ns.Imports.Add(new CodeNamespaceImport(import));
            ns.Types.Add(type);
            CodeCompileUnit unit = new CodeCompileUnit();
            unit.Namespaces.Add(ns);
            return unit;
        }
    }
}
