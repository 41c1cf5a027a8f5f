/*
 * Compiles an in-memory assembly from two generated code units: a base class built using the
 * command assemblies' full names, and a script class whose script body is read from an empty
 * reader. Both units are passed to the C# CodeDom provider in one compile. The command assemblies'
 * file locations and any extra reference paths are added as references. On success the compiled
 * assembly is returned; on compile errors each error is written to trace output and null is
 * returned.
 */
#region Using directives

using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.CodeDom;
using Agilent.MassSpectrometry.CommandModel;
using System.CodeDom.Compiler;

#endregion


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// ScriptUtils
    /// </summary>
    public class ScriptUtils
    {
        #region constructor
        /// <summary>
        /// constructor
        /// </summary>
        ScriptUtils()
        {
        }
        #endregion
        #region methods
        /// <summary>
        /// Init Script
        /// </summary>
        /// <param name="nameSpace"></param>
        /// <param name="className"></param>
        /// <param name="commandAssemblies"></param>
        /// <param name="referenceAssemblies"></param>
        /// <returns>Assembly</returns>
        public static Assembly InitScript(string nameSpace,
            string className,
            Assembly[] commandAssemblies,
            string[] referenceAssemblies)
        {
            // Collects the full names of the command assemblies for the base-class generator; a
            // null array gives an empty list rather than an error.
            List<string> commamdImports = new List<string>();
            if (commandAssemblies != null)
            {
                for (int i = 0; i < commandAssemblies.Length; ++i)
                {
                    commamdImports.Add(commandAssemblies[i].FullName);
                }
            }
            // For className "Foo", the base class is named "Foo_Base" and the script class "Foo"
            // names it as its base, both using "_MainMethod" as the method name.
            CodeCompileUnit baseUnit = ScriptCompile.CreateCompileUnitBaseClass(nameSpace, className + "_Base", "_MainMethod", null, commamdImports.ToArray(), null);
            CodeCompileUnit scriptUnit = ScriptCompile.CreateCompileUnitScriptClass(nameSpace, className, className + "_Base", "_MainMethod", null, new StringReader(""));
            using (CodeDomProvider compiler = CodeDomProvider.CreateProvider("csharp"))
            {
                CompilerParameters cp = new CompilerParameters();
                // The assembly is built in memory with debug information, and temporary files are
                // deleted in the finally block whether compiling succeeds or throws.
                cp.GenerateInMemory = true;
                cp.IncludeDebugInformation = true;
                cp.TempFiles.KeepFiles = false;
                if (referenceAssemblies != null)
                {
                    cp.ReferencedAssemblies.AddRange(referenceAssemblies);
                }
                if (commandAssemblies != null)
                {
                    foreach (Assembly a in commandAssemblies)
                    {
                        // Command assemblies are referenced by their file location, so the
                        // compiler reads them from disk.
                        cp.ReferencedAssemblies.Add(a.Location);
                    }
                }
                try
                {
                    CompilerResults cr = compiler.CompileAssemblyFromDom(cp, baseUnit, scriptUnit);
                    // On any error nothing is returned here; the errors are only traced, and
                    // control falls through to the final return null.
                    if (cr.Errors.HasErrors)
                    {
                        for (int i = 0; i < cr.Errors.Count; ++i)
                        {
                            System.Diagnostics.Trace.WriteLine(cr.Errors[i].ToString());
                        }
                    }
                    else
                    {
                        return cr.CompiledAssembly;
                    }
                }
                finally
                {
                    cp.TempFiles.Delete();
                }
            }
            return null;
        }
        #endregion
    }
}
