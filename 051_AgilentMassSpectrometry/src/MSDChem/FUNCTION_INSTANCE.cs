/*
 * Describes one overload of a function: the client that registered it, its handler and its
 * expected argument types.
 */
using System;

namespace Agilent.MassSpectrometry.MSDChem
{
    public class FUNCTION_INSTANCE
    {
        public CCpClient CPClient { get; private set; }
        public CP_FUNCTIONHANDLER FunctionHandler {get; private set;}
        public Type[] Arguments { get; private set; }
        
        public FUNCTION_INSTANCE(CCpClient cpClient, CP_FUNCTIONHANDLER functionHandler, Type[] argumentTypes)
        {
            CPClient = cpClient;
            FunctionHandler = functionHandler;
            // The types are copied into a new array, so later changes to the caller's array do not
            // change this overload's signature. A null argumentTypes throws on Length.
            Arguments = new Type[argumentTypes.Length];
            for (int i = 0; i < Arguments.Length; i++)
            {
                Arguments[i] = argumentTypes[i];
            }
        }
    }
}
