using System;
using System.Text;

namespace Agilent.MassSpectrometry.MSDChem {
	/// <summary>
	/// An object that is holds a string
	/// </summary>
	public class OBJ_STRING :  OBJ_BASECLASS {
		/// <summary>
		/// The string value of the object
		/// </summary>
		public string StringValue { get; private set; }
    
		/// <summary>
		/// A default constructed string object
		/// </summary>
		public OBJ_STRING() {
		}
    
		/// <summary>
		/// The string value of the object
		/// </summary>
		/// <returns>string value of the object</returns>
		public override string ToString() {
			// Returns null for a default-constructed object whose value was never set.
			return this.StringValue;
		}

		/// <summary>
		/// Helper function to create a new string object
		/// </summary>
		/// <param name="stringObj">resulting string object</param>
		/// <param name="stringVal">value of string object</param>
		protected static void strng_Create(out OBJ_STRING stringObj, string stringVal) {
			stringObj = new OBJ_STRING();
			stringObj.StringValue = stringVal;
		}

		/// <summary>
		/// Command Processor intrinsic (internal) helper functions
		/// </summary>
		/// <param name="argv">array of parameters to a command processor function call</param>
		/// <param name="ParamIndex">1-base index into the parameter array of the parameter to fetch</param>
		/// <returns>String value of object parameter ParamIndex into intrinsic function call</returns>
		public static string CP_STRINGPARAM(OBJ_BASECLASS[] argv, ushort ParamIndex) {
			return ((OBJ_STRING)argv[ParamIndex - 1]).StringValue;
		}

		/// <summary>
		/// Command Processor intrinsic (internal) helper functions
		/// </summary>
		/// <param name="argv">array of parameters to a command processor function call</param>
		/// <param name="ParamIndex">1-base index into the parameter array of the parameter to fetch</param>
		/// <param name="b">If no parameter ParamIndex was passed into the command, value assigned from b</param>
		/// <returns>String value of object parameter ParamIndex into intrinsic function call</returns>
		public static string CP_STRINGPARAMDEFAULT(OBJ_BASECLASS[] argv, ushort ParamIndex, string b) {
			return (argv[ParamIndex - 1] == null) ? b : ((OBJ_STRING)argv[ParamIndex - 1]).StringValue;
		}

		/// <summary>
		/// Create a string object
		/// </summary>
		/// <param name="strValue">strValue</param>
		/// <param name="p2">create newly created string into p2</param>
		public static void OBJOP_CREATE(string strValue, out OBJ_STRING p2) {
			// Null is stored as an empty string, so objects made here never hold null.
			OBJ_STRING.strng_Create(out p2, strValue == null ? string.Empty : strValue);
		}

		/// <summary>
		/// Copy a string object
		/// </summary>
		/// <param name="pDuplicate">duplicated string object</param>
		public override void OBJOP_DUPLICATE(out OBJ_BASECLASS pDuplicate) {
			OBJ_STRING pTemp;
			// Strings are immutable, so sharing the reference gives an independent copy.
			OBJ_STRING.strng_Create(out pTemp, this.StringValue);

			pDuplicate = pTemp;
		}

		/// <summary>
		/// Clean-up a string object (not needed just part of framwework/command processor)
		/// </summary>
		public override void OBJOP_DESTROY() {
		}

		/// <returns>The word the systemtable identifies as an instance of class String</returns>
		public static string OBJOP_GETCLASS() {
			return "String";
		}

		#region Command Processor string operations

		/// <summary>
		/// Add two string objects with the + operator
		/// </summary>
		/// <param name="cpClient">command processor client requesting the operation</param>
		/// <param name="operand1">Left operand</param>
		/// <param name="operand2">Right operand</param>
		/// <param name="objBaseClassResult">The result object</param>
		/// returns operand1 + operand2
		public static void strng_Add(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS objBaseClassResult) {
			// A null StringValue on either side is appended as nothing, so concatenation does not
			// throw for it.
			StringBuilder sbTemp = new StringBuilder();

			sbTemp.Append(((OBJ_STRING)operand1).StringValue);
			sbTemp.Append(((OBJ_STRING)operand2).StringValue);

			OBJ_STRING objStringResult;
			OBJ_STRING.strng_Create(out objStringResult, sbTemp.ToString());
			objBaseClassResult = objStringResult;
		}
		#endregion Command Processor string operations
	}

	/// <summary>
	/// An object that is holds a variable name string
	/// </summary>
	public class OBJ_VARNAMECLASS :  OBJ_STRING {
    
		/// <summary>
		///  Returns the word the systemtable identifies as an instance of class Symbol
		/// </summary>
		/// <returns>"Symbol"</returns>
		public new static string OBJOP_GETCLASS() {
			// Hides rather than overrides the base static, so the class word depends on the type
			// the call is made through.
			return "Symbol";
		}
    
	}        
}
