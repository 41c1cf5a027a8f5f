using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.MSDChem
{
	/// <summary>
	/// The class of ojects tracked by the command processor
	/// </summary>
	public abstract class OBJ_BASECLASS
	{
		/// <summary>
		/// Public fields shared by every command processor object; the symbol table clears tagValue
		/// on insert.
		/// </summary>
		public byte classId;
		public byte tagValue;

		/// <summary>
		/// Duplicates this object instance.
		/// </summary>
		/// <param name="duplicate">
		/// When this method returns, contains the duplicated object.
		/// </param>
		public abstract void OBJOP_DUPLICATE( out OBJ_BASECLASS duplicate );

		/// <summary>
		/// Destroys the underlying object.
		/// </summary>
		public abstract void OBJOP_DESTROY();

		/// <summary>
		/// Constructor
		/// </summary>
		public OBJ_BASECLASS() {
		}

		/// <summary>
		/// Command processor intrinsic helper method (internal to the class, for new method implementations)
		/// </summary>
		/// <param name="argv">array of arguments to the command processor intrinsic</param>
		/// <param name="a">1-based index into the arguments for the argument to retrieve</param>
		/// <returns>Parameter a as an object</returns>
		public static OBJ_BASECLASS CP_PARAM(OBJ_BASECLASS[] argv, ushort a) {
			// a is 1-based: a of 1 returns argv[0].
			return argv[a - 1];
		}
	}

	/// <summary>
	/// Entry in the command processors binary operation lookup table
	/// </summary>
	public class OBJ_BINOPTABLEENTRY
	{
		/// <summary>
		/// Typed object although the constructor always stores a string.
		/// </summary>
		public object OperatorFriendlyName { get; internal set; }
		/// <summary>
		/// Delegate invoked to evaluate a binary operator in a command, e.g. +, -, *, /
		/// </summary>
		public CP_BINOPHANDLER binaryOperationHandler;

		/// <summary>
		/// Instances of this binary operation, perhaps for specific types for the operands/result
		/// </summary>
		public List<OBJ_BINOPLISTENTRY> binaryOperationInstances;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="strHumanReadableOperatorName">the operator name -- for example: + - / *</param>
		public OBJ_BINOPTABLEENTRY(string strHumanReadableOperatorName) {
			this.OperatorFriendlyName = strHumanReadableOperatorName;
		}
	};
}
