/*
 * Sets up the command processor's function table. The static RegisterFunctions takes a CCpClient,
 * reads its CP processor, and calls AddFunction once for each function. Each call pairs a
 * script-level function name with a CP_FUNCTIONHANDLER delegate, an array of the OBJ_ argument
 * types, and the same cpClient. Several names are added more than once with different type arrays.
 * That lets one name map to several handlers that differ by argument count or argument type.
 */
using System;
using System.Windows.Forms;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using CommandProcessorEx;

namespace DORMEREX
{
    public partial class CommandProcessorEx : IDisposable
    {
        //--------------------------------------
        //
        //   Register new functions
        //
        //--------------------------------------
        #region RegisterFunctions
        private static void RegisterFunctions(CCpClient cpClient)
        {
            // The processor is read from the client once into a local, but the client itself is
            // still passed as the last argument of every AddFunction call below.
            CommandProcessor CP = cpClient.CP;

            // Function names with special characters in them can only be specified via constants
            CP.AddFunction(g_AssignmentFunc, new CP_FUNCTIONHANDLER(ScalarArrayEltAssign), new Type[]{typeof(OBJ_SCALAR), typeof(OBJ_SCALARARRAY), typeof(OBJ_SCALAR)},cpClient);
            // Second handler under the same assignment name: its type list has a matrix and two
            // trailing scalars, where the array form before it has an array and one scalar. The
            // two entries therefore differ in both argument count and container type.
            CP.AddFunction(g_AssignmentFunc, new CP_FUNCTIONHANDLER(ScalarMatrixEltAssign), new Type[]{typeof(OBJ_SCALAR), typeof(OBJ_SCALARMATRIX), typeof(OBJ_SCALAR), typeof(OBJ_SCALAR)},cpClient);
            // The third assignment entry has the same argument count as the scalar-array form but
            // uses string types in the first two positions, so the types alone tell these two
            // entries apart.
            CP.AddFunction(g_AssignmentFunc, new CP_FUNCTIONHANDLER(StringArrayEltAssign), new Type[]{typeof(OBJ_STRING), typeof(OBJ_STRINGARRAY), typeof(OBJ_SCALAR)},cpClient);

            // Five selector entries share g_SelectorFunc, and each lists the container type first
            // followed by the arguments that select from it.
            CP.AddFunction(g_SelectorFunc, new CP_FUNCTIONHANDLER(StringScalarSelect),      new Type[]{typeof(OBJ_STRING), typeof(OBJ_SCALAR)},cpClient);
            CP.AddFunction(g_SelectorFunc, new CP_FUNCTIONHANDLER(ScalarArrayScalarSelect), new Type[]{typeof(OBJ_SCALARARRAY), typeof(OBJ_SCALAR)},cpClient);
            // The matrix selector is the only selector entry with three arguments: a matrix and
            // two scalars.
            CP.AddFunction(g_SelectorFunc, new CP_FUNCTIONHANDLER(ScalarMatrixScalarSelect),new Type[]{typeof(OBJ_SCALARMATRIX), typeof(OBJ_SCALAR), typeof(OBJ_SCALAR)},cpClient);
            CP.AddFunction(g_SelectorFunc, new CP_FUNCTIONHANDLER(StringArrayScalarSelect),  new Type[]{typeof(OBJ_STRINGARRAY), typeof(OBJ_SCALAR)},cpClient);
            // This string entry takes an OBJ_RANGE instead of a scalar, so the same selector name
            // has both a scalar form and a range form for strings.
            CP.AddFunction(g_SelectorFunc, new CP_FUNCTIONHANDLER(StringRangeSelect),        new Type[]{typeof(OBJ_STRING), typeof(OBJ_RANGE)},cpClient );

            // Variable function: $
            CP.AddFunction("_$",               new CP_FUNCTIONHANDLER(corecp_function__Dolr),               new Type[]{typeof(OBJ_SCALAR),typeof(OBJ_STRING)},cpClient);           

            // Named functions follow, each with its argument types listed in order; apart from the
            // matrix and array entries, they use only OBJ_SCALAR and OBJ_STRING.
            CP.AddFunction("ABS",              new CP_FUNCTIONHANDLER(corecp_function_abs),	            new Type[]{typeof(OBJ_SCALAR)},cpClient);    
            // ARRAYSTAT is the only named entry that takes a scalar array together with a scalar.
            CP.AddFunction("ARRAYSTAT",        new CP_FUNCTIONHANDLER(corecp_function_arraystat),	            new Type[]{typeof(OBJ_SCALARARRAY),typeof(OBJ_SCALAR)},cpClient);
            CP.AddFunction("ASC",              new CP_FUNCTIONHANDLER(corecp_function_asc),	            new Type[]{typeof(OBJ_STRING)},cpClient);    
            // BIT_AND, MOD and POW are the only named functions that take two scalars.
            CP.AddFunction("BIT_AND",          new CP_FUNCTIONHANDLER(corecp_function_bit_and),	            new Type[]{typeof(OBJ_SCALAR),typeof(OBJ_SCALAR)},cpClient);    
            CP.AddFunction("BYTELEN",          new CP_FUNCTIONHANDLER(corecp_function_bytelen),	            new Type[]{typeof(OBJ_STRING)},cpClient);	
            CP.AddFunction("CEIL",             new CP_FUNCTIONHANDLER(corecp_function_ceil),	            new Type[]{typeof(OBJ_SCALAR)},cpClient);    
            // CHECK, DDEINITIATE, EQSTR, FILEATTRIBUTES$, INSTR, REVERSEINSTR and STRCMP each take
            // exactly two strings.
            CP.AddFunction("CHECK",            new CP_FUNCTIONHANDLER(corecp_function_check),               new Type[]{typeof(OBJ_STRING),typeof(OBJ_STRING)},cpClient);
            CP.AddFunction("CHR$",             new CP_FUNCTIONHANDLER(corecp_function_chrDolr),	            new Type[]{typeof(OBJ_SCALAR)},cpClient);    
            // COLS and ROWS each take a single scalar matrix and are bound to the ScalarMatrix
            // handlers rather than to corecp_function_ ones.
            CP.AddFunction("COLS",             new CP_FUNCTIONHANDLER(ScalarMatrixCols),	            new Type[]{typeof(OBJ_SCALARMATRIX)},cpClient);    
            // An empty type array registers a function that takes no arguments; DATE$, DATE4$,
            // GETCWD$, MTIME, RAND, TIME and TIME$ below are registered the same way.
            CP.AddFunction("CPTITLE$",         new CP_FUNCTIONHANDLER(corecp_function_cptitleDolr),  new Type[]{},cpClient);    
            CP.AddFunction("DATE$",            new CP_FUNCTIONHANDLER(corecp_function_dateDolr),	  new Type[]{},cpClient);    
            CP.AddFunction("DATE4$",           new CP_FUNCTIONHANDLER(corecp_function_date4Dolr),	  new Type[]{},cpClient);    
            CP.AddFunction("DDEINITIATE",      new CP_FUNCTIONHANDLER(corecp_function_ddeinitiate),	            new Type[]{typeof(OBJ_STRING),typeof(OBJ_STRING)},cpClient);    
            CP.AddFunction("EOF",              new CP_FUNCTIONHANDLER(corecp_function_eof),	            new Type[]{typeof(OBJ_SCALAR)},cpClient);    
            // EXEC is the only named entry whose arguments are a string followed by a scalar.
            CP.AddFunction("EXEC",             new CP_FUNCTIONHANDLER(corecp_function_exec),	            new Type[]{typeof(OBJ_STRING),typeof(OBJ_SCALAR)},cpClient);        
            CP.AddFunction("EXP",              new CP_FUNCTIONHANDLER(corecp_function_exp),	            new Type[]{typeof(OBJ_SCALAR)},cpClient);    
            CP.AddFunction("EQSTR",            new CP_FUNCTIONHANDLER(corecp_function_eqstr),               new Type[]{typeof(OBJ_STRING),typeof(OBJ_STRING)},cpClient);
            CP.AddFunction("FILEATTRIBUTES$",  new CP_FUNCTIONHANDLER(corecp_function_fileattributesDolr),  new Type[]{typeof(OBJ_STRING),typeof(OBJ_STRING)},cpClient);        
            CP.AddFunction("FILESTAT",         new CP_FUNCTIONHANDLER(corecp_function_filestat),	    new Type[]{typeof(OBJ_STRING)},cpClient);    
            // FINDCLOSE and FINDNEXTFILE each take a scalar first, while FINDFIRSTFILE takes only
            // strings, three of them.
            CP.AddFunction("FINDCLOSE",        new CP_FUNCTIONHANDLER(corecp_function_findclose),	    new Type[]{typeof(OBJ_SCALAR)},cpClient);    
            CP.AddFunction("FINDFIRSTFILE",    new CP_FUNCTIONHANDLER(corecp_function_findfirstfile),	    new Type[]{typeof(OBJ_STRING),typeof(OBJ_STRING),typeof(OBJ_STRING)},cpClient);    
            CP.AddFunction("FINDNEXTFILE",     new CP_FUNCTIONHANDLER(corecp_function_findnextfile),	    new Type[]{typeof(OBJ_SCALAR),typeof(OBJ_STRING)},cpClient);
            CP.AddFunction("FLOOR",            new CP_FUNCTIONHANDLER(corecp_function_floor),	            new Type[]{typeof(OBJ_SCALAR)},cpClient);    
            CP.AddFunction("FREESPACE",        new CP_FUNCTIONHANDLER(corecp_function_freespace),	    new Type[]{typeof(OBJ_STRING)},cpClient);    
            CP.AddFunction("GETCWD$",          new CP_FUNCTIONHANDLER(corecp_function_getcwdDolr),	    new Type[]{},cpClient);    
            // GETINIINT and the first GETINISTRING$ entry share the same three-string argument
            // list but are bound to different handlers.
            CP.AddFunction("GETINIINT",        new CP_FUNCTIONHANDLER(corecp_function_getiniint),	    new Type[]{typeof(OBJ_STRING),typeof(OBJ_STRING),typeof(OBJ_STRING)},cpClient);           
            CP.AddFunction("GETINISTRING$",    new CP_FUNCTIONHANDLER(corecp_function_getinistringDolr),    new Type[]{typeof(OBJ_STRING),typeof(OBJ_STRING),typeof(OBJ_STRING)},cpClient);
            // GETINISTRING$ is registered twice, with three strings and with four strings. Because
            // every argument is a string, argument count is the only difference between the two
            // entries.
            CP.AddFunction("GETINISTRING$",    new CP_FUNCTIONHANDLER(corecp_Function_getinistringDolr_Value),    new Type[]{typeof(OBJ_STRING), typeof(OBJ_STRING), typeof(OBJ_STRING), typeof(OBJ_STRING)}, cpClient);
            // INISTRFORINT$ mixes argument types: two strings followed by a scalar.
            CP.AddFunction("INISTRFORINT$",    new CP_FUNCTIONHANDLER(corecp_function_inistrforintDolr),    new Type[]{typeof(OBJ_STRING),typeof(OBJ_STRING),typeof(OBJ_SCALAR)},cpClient);            
            CP.AddFunction("INSTR",            new CP_FUNCTIONHANDLER(corecp_function_instr),	            new Type[]{typeof(OBJ_STRING),typeof(OBJ_STRING)},cpClient);    
            CP.AddFunction("ISOPEN",           new CP_FUNCTIONHANDLER(corecp_function_isopen),	            new Type[]{typeof(OBJ_SCALAR)},cpClient);    
            CP.AddFunction("LEN",              new CP_FUNCTIONHANDLER(corecp_function_len),	            new Type[]{typeof(OBJ_STRING)},cpClient);    
            CP.AddFunction("LN",               new CP_FUNCTIONHANDLER(corecp_function_ln),	            new Type[]{typeof(OBJ_SCALAR)},cpClient);    
            CP.AddFunction("LOG",              new CP_FUNCTIONHANDLER(corecp_function_log),	            new Type[]{typeof(OBJ_SCALAR)},cpClient);    
            CP.AddFunction("LOWER$",           new CP_FUNCTIONHANDLER(corecp_function_lowerDolr),	    new Type[]{typeof(OBJ_STRING)},cpClient);   
            CP.AddFunction("MOD",              new CP_FUNCTIONHANDLER(corecp_function_mod),	            new Type[]{typeof(OBJ_SCALAR),typeof(OBJ_SCALAR)},cpClient);    
            CP.AddFunction("MTIME",            new CP_FUNCTIONHANDLER(corecp_function_mtime),	    new Type[]{},cpClient);    
            // NUM has four entries, one for each argument type: scalar, scalar array, string and
            // string array. Each entry has its own handler.
            CP.AddFunction("NUM",              new CP_FUNCTIONHANDLER(ScalarNum),	                    new Type[]{typeof(OBJ_SCALAR)},cpClient);
            CP.AddFunction("NUM",              new CP_FUNCTIONHANDLER(ScalarArrayNum),	                    new Type[]{typeof(OBJ_SCALARARRAY)},cpClient);
            CP.AddFunction("NUM",              new CP_FUNCTIONHANDLER(StringNum),	                    new Type[]{typeof(OBJ_STRING)},cpClient);
            // The string-array NUM entry is the only named registration that takes an
            // OBJ_STRINGARRAY.
            CP.AddFunction("NUM",              new CP_FUNCTIONHANDLER(StringArrayNum),	                    new Type[]{typeof(OBJ_STRINGARRAY)},cpClient);
            CP.AddFunction("POW",              new CP_FUNCTIONHANDLER(corecp_function_pow),	            new Type[]{typeof(OBJ_SCALAR),typeof(OBJ_SCALAR)},cpClient);    
            CP.AddFunction("RAND",             new CP_FUNCTIONHANDLER(corecp_function_rand),	    new Type[]{},cpClient);    
            CP.AddFunction("REVERSEINSTR",     new CP_FUNCTIONHANDLER(corecp_function_reverseinstr),	    new Type[]{typeof(OBJ_STRING),typeof(OBJ_STRING)},cpClient);    
            CP.AddFunction("ROUND",            new CP_FUNCTIONHANDLER(corecp_function_round),	            new Type[]{typeof(OBJ_SCALAR)},cpClient);    
            CP.AddFunction("ROWS",             new CP_FUNCTIONHANDLER(ScalarMatrixRows),	            new Type[]{typeof(OBJ_SCALARMATRIX)},cpClient);    
            // SETINISTRING also has two entries: this one with four strings, and the next with
            // five strings bound to a separate handler.
            CP.AddFunction("SETINISTRING",     new CP_FUNCTIONHANDLER(corecp_function_setinistring),        new Type[]{typeof(OBJ_STRING),typeof(OBJ_STRING),typeof(OBJ_STRING),typeof(OBJ_STRING)},cpClient);
            CP.AddFunction("SETINISTRING",     new CP_FUNCTIONHANDLER(corecp_function_setinistring_Value),    new Type[]{typeof(OBJ_STRING), typeof(OBJ_STRING), typeof(OBJ_STRING), typeof(OBJ_STRING), typeof(OBJ_STRING)}, cpClient);
            CP.AddFunction("SQR",              new CP_FUNCTIONHANDLER(corecp_function_sqr),	            new Type[]{typeof(OBJ_SCALAR)},cpClient);    
            CP.AddFunction("SQRT",             new CP_FUNCTIONHANDLER(corecp_function_sqrt),	            new Type[]{typeof(OBJ_SCALAR)},cpClient);    
            CP.AddFunction("STRCMP",           new CP_FUNCTIONHANDLER(corecp_function_strcmp),	            new Type[]{typeof(OBJ_STRING),typeof(OBJ_STRING)},cpClient);    
            // TIME and TIME$ both take no arguments but are bound to different handlers.
            CP.AddFunction("TIME",             new CP_FUNCTIONHANDLER(corecp_function_time),	            new Type[]{},cpClient);    
            CP.AddFunction("TIME$",            new CP_FUNCTIONHANDLER(corecp_function_timeDolr),	    new Type[]{},cpClient);    
            CP.AddFunction("TRUNC",            new CP_FUNCTIONHANDLER(corecp_function_trunc),	            new Type[]{typeof(OBJ_SCALAR)},cpClient);    
            CP.AddFunction("UPPER$",           new CP_FUNCTIONHANDLER(corecp_function_upperDolr),	    new Type[]{typeof(OBJ_STRING)},cpClient);   
            CP.AddFunction("VAL",              new CP_FUNCTIONHANDLER(corecp_function_val),	            new Type[]{typeof(OBJ_STRING)},cpClient);  
            // VAL takes a string and VAL$ takes a scalar, so these two related names take opposite
            // argument types.
            CP.AddFunction("VAL$",             new CP_FUNCTIONHANDLER(corecp_function_valDolr),	            new Type[]{typeof(OBJ_SCALAR)},cpClient);    
        }
        #endregion
    }
}
