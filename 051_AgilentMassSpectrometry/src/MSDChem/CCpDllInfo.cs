/*
 * Pairs a loaded .NET assembly with its client object. Only the constructor sets either value.
 */
using System.Reflection;

namespace Agilent.MassSpectrometry.MSDChem
{
    internal class CCpDllInfo
    {
        internal CCpDllInfo(Assembly assembly, CCpClient cpclient)
        {
            DotNetAssembly = assembly;
            CPClient = cpclient;
        }
        internal Assembly DotNetAssembly { get; private set; }
        internal CCpClient CPClient { get; private set; }
    }
}
