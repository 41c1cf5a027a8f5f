namespace Agilent.MassSpectrometry.MSDChem
{
    public delegate void CP_OLDCOMMANDHANDLER(CCpClient cpClient, string strCommandLine);		// Old style command signature 

    /// <summary>
    /// Function handlers return their value through cpResult. The parser adds that result to its
    /// temp list.
    /// </summary>
    public delegate void CP_FUNCTIONHANDLER(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult);			// Standard function text 

    public delegate void CP_COMMANDHANDLER(CCpClient cpClient, OBJ_BASECLASS[] args);			// New style command signature 
}
