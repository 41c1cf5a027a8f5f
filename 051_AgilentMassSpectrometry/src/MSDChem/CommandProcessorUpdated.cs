using System;
using System.Collections.Generic;
using System.Windows;

namespace Agilent.MassSpectrometry.MSDChem
{
	/// <summary>
	/// An entry for a specific type instance of unary operation, for example matching the 
	///  int OBJOP_NEGATE(&APR, OBJ_BASECLASS ** pObjAndResult) signature but for a more 
	///  derived form of OBJ_BASECLASS
	/// </summary>
	public class OBJ_UNOPLISTENTRY {
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="operandType">type of operand this unary operator applies to</param>
		/// <param name="cpClient">command processor client that can evaluate this unary instance</param>
		/// <param name="unOpHandler">delegate to invoke to for this command instance</param>
		public OBJ_UNOPLISTENTRY(Type operandType, CCpClient cpClient, CP_UNOPHANDLER unOpHandler) {
			// OperandType is the key used to choose this handler for a more derived operand type.
			this.OperandType = operandType;
			this.UnaryOperationHandler = unOpHandler;
			this.CPClient = cpClient;
		}

		/// <summary>
		/// Type of the operand this unary operator applies to
		/// </summary>
		public System.Type OperandType { get; private set; }

		/// <summary>
		/// Delegate to invoke to for this command instance
		/// </summary>
		public CP_UNOPHANDLER UnaryOperationHandler { get; private set; }

		/// <summary>
		/// Command Processor client that can evaluate this unary instance
		/// </summary>
		public CCpClient CPClient { get; private set; }
	};

	/// <summary>
	/// An entry in the command processors unary operator lookup table
	/// </summary>
	public class OBJ_UNOPTABLEENTRY {
		/// <summary>
		/// Delegate invoked to evaluate a unary opertor in a command, e.g. ! or - negative (see CCP_UNOPNEGATE)
		/// </summary>
		public CP_UNOPHANDLER UnaryOperationHandler { get; private set; }

		/// <summary>
		/// Instances of this unary operation, perhaps for a more derived object types for the operand/result
		/// </summary>
		public Dictionary<System.Type, OBJ_UNOPLISTENTRY> unaryOperationInstances;

		/// <summary>
		/// The operator name, e.g. !, - etc...
		/// </summary>
		public string OperationFriendlyName { get; private set; }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="strHumanReadableOperatorName">The operator name, e.g. !, - etc.</param>
		/// <param name="unaryOperationHandler">Delegate invoked to evaluate a unary opertor in a command, e.g. ! or - negative (see CCP_UNOPNEGATE)</param>
		public OBJ_UNOPTABLEENTRY(string strHumanReadableOperatorName, CP_UNOPHANDLER unaryOperationHandler) {
			// The handler given here is the fallback; type-specific handlers go in
			// unaryOperationInstances, which this constructor leaves null.
			this.OperationFriendlyName = strHumanReadableOperatorName;
			this.UnaryOperationHandler = unaryOperationHandler;
		}
	};
}
