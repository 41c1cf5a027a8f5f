/*
 * Pairs a variable name, fixed at construction, with an internal CPVariableChanged delegate field.
 */
namespace Agilent.MassSpectrometry.MSDChem
{
    class VARNAME_RECORD
    {
        internal CPVariableChangedEventHandler CPVariableChanged;
        internal string VarName { get; private set; }
        internal VARNAME_RECORD(string strVariableName)
        {
            VarName = strVariableName;
        }
    };
}
