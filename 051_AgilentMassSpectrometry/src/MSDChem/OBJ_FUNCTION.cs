/*
 * Holds every overload of one callable function as FUNCTION_INSTANCE entries, each made of a
 * handler, its argument types and the client that registered it. OBJOP_CREATE builds the object
 * with its first overload, and AddOverloadedInstance appends more. fnobj_FindMatch picks the first
 * overload whose types exactly match a call's arguments, and fnobj_RemoveInstanceByPasskey drops
 * every overload one client registered. Any attempt to duplicate the object throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Agilent.MassSpectrometry.MSDChem
{
    public class OBJ_FUNCTION : OBJ_BASECLASS
    {
        /// <summary>
        /// Kept in registration order, which decides the winner when two overloads share a
        /// signature.
        /// </summary>
        private List<FUNCTION_INSTANCE> functionInstances;

        public FUNCTION_INSTANCE this[int index] { get { return functionInstances[index]; } }


        public OBJ_FUNCTION()
            : base()
        {
            functionInstances = new List<FUNCTION_INSTANCE>();
        }

        public int NumberOfOverloads { get { return functionInstances.Count; } }

        public override void OBJOP_DUPLICATE(out OBJ_BASECLASS objBaseclassDuplicate)
        {
            // Function objects cannot be copied, so callers get a CommandProcessorException with
            // the code ERR_CP_CANNOT_COPY_FUNCTION.
            throw new CommandProcessorException("ERR_CP_CANNOT_COPY_FUNCTION",
                VelriLix.Properties.Resources.ERR_CP_CANNOT_COPY_FUNCTION);
        }

        public override void OBJOP_DESTROY()
        {

        }

        public override string ToString()
        {
            String strFunctionObjectDescription = VelriLix.Properties.Resources.IDS_FUNCTION_OBJECT_DESCRIPTION;
            // The resource text is used as a format string and is filled with the current overload
            // count.
            return string.Format(strFunctionObjectDescription, null == functionInstances ? 0 : functionInstances.Count);
        }

        public static void OBJOP_CREATE(out OBJ_FUNCTION functionObj, CP_FUNCTIONHANDLER functionHandler, Type[] argList, CCpClient cpClient)
        {
            functionObj = new OBJ_FUNCTION();
            functionObj.AddOverloadedInstance(functionHandler, argList, cpClient);
        }

        public void AddOverloadedInstance(CP_FUNCTIONHANDLER functionHandler, Type[] argList, CCpClient cpClient)
        {
            // Duplicates are not rejected. A second overload with an identical signature is stored
            // but is never chosen by fnobj_FindMatch.
            FUNCTION_INSTANCE functionInstance = new FUNCTION_INSTANCE(cpClient, functionHandler, argList);
            this.functionInstances.Add(functionInstance);
        }

        /// <summary>
        /// Returns the handler and client of the first matching overload. For example, with
        /// overloads (Int32) and (String, Int32) registered in that order, a call with one String
        /// argument matches neither and throws ERR_CP_INVALID_ARGLIST.
        /// </summary>
        public void fnobj_FindMatch(OBJ_BASECLASS[] functionArguments, out CP_FUNCTIONHANDLER result, out CCpClient cpClient)
        {
            bool found = false;
            FUNCTION_INSTANCE foundFunctionInstance = null;

            // An object with no overloads reports the same error as a failed match.
            if (0 == functionInstances.Count)
            {
                throw new CommandProcessorException("ERR_CP_INVALID_ARGLIST",
                    VelriLix.Properties.Resources.ERR_CP_INVALID_ARGLIST);
            }

            for (short i = 0; i < functionInstances.Count; i++)
            {
                foundFunctionInstance = functionInstances[i];
                int numberOfExpectedArguments = foundFunctionInstance.Arguments.Length;
                if (numberOfExpectedArguments == functionArguments.Length)
                {
                    short j;
                    for (j = 0; j < numberOfExpectedArguments; j++)
                    {
                        // The comparison is on exact runtime types, so an argument of a derived
                        // type does not match, and a null argument throws on GetType.
                        if (functionArguments[j].GetType() != foundFunctionInstance.Arguments[j])
                        {
                            break;
                        }
                    }
                    // j reaches the expected count only when no argument mismatched. A
                    // zero-argument overload therefore matches an empty argument array.
                    if (j == numberOfExpectedArguments)
                    {
                        found = true;
                        break;
                    }
                }
            }
            if (found)
            {
                result = foundFunctionInstance.FunctionHandler;
                cpClient = foundFunctionInstance.CPClient;
                return;
            }

            throw new CommandProcessorException("ERR_CP_INVALID_ARGLIST",
                    VelriLix.Properties.Resources.ERR_CP_INVALID_ARGLIST);
        }

        public void fnobj_RemoveInstanceByPasskey(CCpClient cpClientWhichRegisteredThisFunctionInstance)
        {
            FUNCTION_INSTANCE functionInstance = null;
            // The loop walks backwards so that removals do not shift the instances still to be
            // checked. Afterwards the object may hold no overloads at all.
            for (int i = this.functionInstances.Count - 1; i >= 0; i--)
            {
                functionInstance = functionInstances[i];
                if (functionInstance.CPClient == cpClientWhichRegisteredThisFunctionInstance)
                {
                    // Remove takes out the first list element equal to this instance.
                    // FUNCTION_INSTANCE does not override Equals, so that is this same reference.
                    functionInstances.Remove(functionInstance);
                }
            }
        }

        public static string OBJOP_GETCLASS()
        {
            return "Function";
        }
    }
}
