/*
 * Stands for a client of a CommandProcessor. It holds the processor, an optional module object and
 * a module file name that other code in the assembly sets and that starts empty. Disconnect clears
 * only the module reference.
 */
using System;

namespace Agilent.MassSpectrometry.MSDChem
{
    public class CCpClient
    {
        public Object DORMEREXModule { get; private set; }
        public CommandProcessor CP {get; private set;}

        internal string strModuleFileName = String.Empty;
        
        public CCpClient(CommandProcessor cp)
        {
            CP = cp;
        }

        public CCpClient(CommandProcessor cp, Object oDORMEREXModule)
        {
            CP = cp;
            DORMEREXModule = oDORMEREXModule;
        }

        public void Disconnect()
        {
            DORMEREXModule = null;
        }
        
        public string GetModuleFileName()
        {
            return strModuleFileName;
        }
    }
}
