using System;
using System.Globalization;
using VelriLix.Properties;

namespace Agilent.MassSpectrometry.MSDChem {
	/// <summary>
	///  A scalar object that holds a double-precision floating point value 
	/// </summary>
	public class OBJ_SCALAR:  OBJ_BASECLASS {
		/// <summary>
		/// The scalar value of the object
		/// </summary>
		public double Value { get; private set; }

		#region Command Processor scalar operations

		/// <summary>
		/// Negate a scalar object
		/// </summary>
		/// <param name="cpClient">command processor client requesting the operation</param>
		/// <param name="operand">Operand of the negation operation</param>
		/// <param name="cpResult">The result object</param>
		public static void scalr_Negate(CCpClient cpClient, OBJ_BASECLASS operand, out OBJ_BASECLASS cpResult) {
			// The cast assumes the dispatcher only routes scalar operands here; any other object
			// type throws InvalidCastException.
			OBJ_SCALAR resultScalar = new OBJ_SCALAR(-((OBJ_SCALAR)operand).Value);
			cpResult = resultScalar;
		}

		/// <summary>
		/// Apply the Boolean negation of a scalar object (scalar values of 0 evaluate false, all other scalar values evaluate as true)
		/// </summary>
		/// <param name="cpClient">command processor client requesting the operation</param>
		/// <param name="operand">Operand of the negation operation</param>
		/// <param name="cpResult">The result object</param>
		public static void scalr_Not(CCpClient cpClient, OBJ_BASECLASS operand, out OBJ_BASECLASS cpResult) {
			// Only an exact 0 is false, so 1e-300 negates to 0; NaN compares unequal to 0 and also
			// yields 0.
			OBJ_SCALAR resultScalar = new OBJ_SCALAR(((OBJ_SCALAR)operand).Value == 0 ? 1 : 0);
			cpResult = resultScalar;
		}

		/// <summary>
		/// Test for greater or equal operator
		/// </summary>
		/// <param name="cpClient">command processor client requesting the operation</param>
		/// <param name="operand1">Left operand</param>
		/// <param name="operand2">Right operand</param>
		/// <param name="cpResult">The result object</param>
		/// returns true if operand1 is >= operand2
		public static void scalr_GreaterEq(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult) {
			// Comparisons yield 1 or 0 as a scalar rather than a bool, so results can feed
			// arithmetic; any NaN operand makes this 0.
			OBJ_SCALAR resultScalar = new OBJ_SCALAR(((OBJ_SCALAR)operand1).Value >= ((OBJ_SCALAR)operand2).Value ? 1 : 0);
			cpResult = resultScalar;
		}

		/// <summary>
		/// An unknown operation code leaves dResult at 0.0 instead of throwing.
		/// </summary>
		protected static void DoScalarBinOp(double dLeft, double dRight, out double dResult, ushort usOperation) {
			dResult = 0.0;
			switch (usOperation) {
				case CPOBJSCALAR_ADD:
					dResult = dLeft + dRight;
					break;
				case CPOBJSCALAR_SUBTRACT:
					dResult = dLeft - dRight;
					break;
				case CPOBJSCALAR_MULTIPLY:
					dResult = dLeft * dRight;
					break;
				case CPOBJSCALAR_DIVIDE:
					// Plain IEEE division: a zero divisor here gives Infinity or NaN, so callers
					// must check for zero first as scalr_Divide does.
					dResult = dLeft / dRight;
					break;
			}
		}

		/// <summary>
		/// Addition operator for scalar objects
		/// </summary>
		/// <param name="cpClient">command processor client requesting the operation</param>
		/// <param name="operand1">Left operand</param>
		/// <param name="operand2">Right operand</param>
		/// <param name="cpResult">The result object</param>
		/// returns operand1 + operand2
		public static void scalr_Add(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult) {
			// The out parameter must be assigned on every path, including the exception path from
			// the casts below.
			cpResult = null;
			double dLeftOp = ((OBJ_SCALAR)operand1).Value;
			double dRightOp = ((OBJ_SCALAR)operand2).Value;
			double dResult;

			DoScalarBinOp(dLeftOp, dRightOp, out dResult, CPOBJSCALAR_ADD);
			OBJ_SCALAR resultScalar = new OBJ_SCALAR(dResult);
			cpResult = resultScalar;

		}
		/// <summary>
		/// Subtraction operator for scalar
		/// </summary>
		/// <param name="cpClient">command processor client requesting the operation</param>
		/// <param name="operand1">Left operand</param>
		/// <param name="operand2">Right operand</param>
		/// <param name="cpResult">The result object</param>
		/// returns operand1 - operand2
		public static void scalr_Subtract(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult) {
			cpResult = null;
			double dLeftOp = ((OBJ_SCALAR)operand1).Value;
			double dRightOp = ((OBJ_SCALAR)operand2).Value;
			double dResult;

			DoScalarBinOp(dLeftOp, dRightOp, out dResult, CPOBJSCALAR_SUBTRACT);
			OBJ_SCALAR resultScalar = new OBJ_SCALAR(dResult);
			cpResult = resultScalar;
		}

		/// <summary>
		/// Multiplication operator for scalar objects
		/// </summary>
		/// <param name="cpClient">command processor client requesting the operation</param>
		/// <param name="operand1">Left operand</param>
		/// <param name="operand2">Right operand</param>
		/// <param name="cpResult">The result object</param>
		/// returns operand1 * operand2
		public static void scalr_Multiply(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult) {
			cpResult = null;
			double dLeftOp = ((OBJ_SCALAR)operand1).Value;
			double dRightOp = ((OBJ_SCALAR)operand2).Value;
			double dResult;

			DoScalarBinOp(dLeftOp, dRightOp, out dResult, CPOBJSCALAR_MULTIPLY);
			OBJ_SCALAR resultScalar = new OBJ_SCALAR(dResult);
			cpResult = resultScalar;
		}

		/// <summary>
		/// Division operator for scalar objects
		/// </summary>
		/// <param name="cpClient">command processor client requesting the operation</param>
		/// <param name="operand1">Left operand</param>
		/// <param name="operand2">Right operand</param>
		/// <param name="cpResult">The result object</param>
		/// returns operand1 / operand2
		public static void scalr_Divide(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult) {
			cpResult = null;
			double dLeftOp = ((OBJ_SCALAR)operand1).Value;
			double dRightOp = ((OBJ_SCALAR)operand2).Value;
			double dResult;

			// Exact comparison only: -0.0 also matches, but a tiny nonzero divisor passes and can
			// overflow to Infinity.
			if (dRightOp == 0) {
				throw new CommandProcessorException("ERR_CP_DIVIDE_BY_ZERO", Resources.ERR_CP_DIVIDE_BY_ZERO);
			}

			DoScalarBinOp(dLeftOp, dRightOp, out dResult, CPOBJSCALAR_DIVIDE);
			OBJ_SCALAR resultScalar = new OBJ_SCALAR(dResult);
			cpResult = resultScalar;
		}

		/// <summary>
		/// Less than operator
		/// </summary>
		/// <param name="cpClient">command processor client requesting the operation</param>
		/// <param name="operand1">Left operand</param>
		/// <param name="operand2">Right operand</param>
		/// <param name="cpResult">The result object</param>
		/// returns true if operand1 is < operand 2
		public static void scalr_Less(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult) {
			// With a NaN operand every ordered comparison gives 0, so Less and GreaterEq can both
			// be 0 for the same pair.
			OBJ_SCALAR resultScalar = new OBJ_SCALAR(((OBJ_SCALAR)operand1).Value < ((OBJ_SCALAR)operand2).Value ? 1 : 0);
			cpResult = resultScalar;
		}

		/// <summary>
		/// greater than operator
		/// </summary>
		/// <param name="cpClient">command processor client requesting the operation</param>
		/// <param name="operand1">Left operand</param>
		/// <param name="operand2">Right operand</param>
		/// <param name="cpResult">The result object</param>
		/// returns true if operand1 is > operand2
		public static void scalr_Greater(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult) {
			OBJ_SCALAR resultScalar = new OBJ_SCALAR(((OBJ_SCALAR)operand1).Value > ((OBJ_SCALAR)operand2).Value ? 1 : 0);
			cpResult = resultScalar;
		}

		/// <summary>
		/// Less than or equal operator
		/// </summary>
		/// <param name="cpClient">command processor client requesting the operation</param>
		/// <param name="operand1">Left operand</param>
		/// <param name="operand2">Right operand</param>
		/// <param name="cpResult">The result object</param>
		/// returns true if operand1 is <= operand2
		public static void scalr_LessEq(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult) {
			OBJ_SCALAR resultScalar = new OBJ_SCALAR(((OBJ_SCALAR)operand1).Value <= ((OBJ_SCALAR)operand2).Value ? 1 : 0);
			cpResult = resultScalar;
		}

		/// <summary>
		/// Not equal operator
		/// </summary>
		/// <param name="cpClient">command processor client requesting the operation</param>
		/// <param name="operand1">Left operand</param>
		/// <param name="operand2">Right operand</param>
		/// <param name="cpResult">The result object</param>
		/// returns true if operand1 != operand2
		public static void scalr_NotEqual(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult) {
			// NaN is unequal to itself, so NotEqual returns 1 and Equal returns 0 when either side
			// is NaN.
			OBJ_SCALAR resultScalar = new OBJ_SCALAR(((OBJ_SCALAR)operand1).Value != ((OBJ_SCALAR)operand2).Value ? 1 : 0);
			cpResult = resultScalar;
		}

		/// <summary>
		/// Equality operator
		/// </summary>
		/// <param name="cpClient">command processor client requesting the operation</param>
		/// <param name="operand1">Left operand</param>
		/// <param name="operand2">Right operand</param>
		/// <param name="cpResult">The result object</param>
		/// returns true if operand1 == operand2
		public static void scalr_Equal(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult) {
			// Exact floating comparison: 0.1 + 0.2 compared with 0.3 gives 0.
			OBJ_SCALAR resultScalar = new OBJ_SCALAR(((OBJ_SCALAR)operand1).Value == ((OBJ_SCALAR)operand2).Value ? 1 : 0);
			cpResult = resultScalar;
		}

		#endregion Command Processor scalar operations

		/// <summary>
		/// These codes select the branch in DoScalarBinOp; changing a value must keep the four
		/// distinct.
		/// </summary>
		public const ushort CPOBJSCALAR_ADD = 0x0000;
		public const ushort CPOBJSCALAR_SUBTRACT = 0x0001;
		public const ushort CPOBJSCALAR_MULTIPLY = 0x0002;
		public const ushort CPOBJSCALAR_DIVIDE = 0x0003;


		/// <summary>
		/// Command Processor intrinsic (internal) helper functions
		/// </summary>
		/// <param name="argv">array of parameters to a command processor function call</param>
		/// <param name="ParamIndex">1-base index into the parameter array of the parameter to fetch</param>
		/// <returns>scalar value argument into command processors intrinsic function call</returns>
		public static double CP_SCALARPARAM(OBJ_BASECLASS[] argv, ushort ParamIndex) {
			// ParamIndex is 1-based: index 1 reads argv[0]; passing 0 wraps to -1 in int
			// arithmetic and throws IndexOutOfRangeException.
			return ((OBJ_SCALAR)argv[ParamIndex - 1]).Value;
		}

		/// <summary>
		/// Command Processor intrinsic (internal) helper functions
		/// </summary>
		/// <param name="argv">array of parameters to a command processor function call</param>
		/// <param name="ParamIndex">1-base index into the parameter array of the parameter to fetch</param>
		/// <param name="d">If no parameter ParamIndex was passed into the command, value assigned from d</param>
		/// <returns>Scalar value of object parameter ParamIndex into intrinsic function call</returns>
		public static double CP_SCALARPARAMDEFAULT(OBJ_BASECLASS[] argv, ushort ParamIndex, double d) {
			// A null slot means the argument was omitted and the default d is returned; the index
			// must still be within argv's length.
			return (argv[ParamIndex - 1] == null) ? d : ((OBJ_SCALAR)argv[ParamIndex - 1]).Value;
		}
		/// <summary>
		/// Construct a scalar object with a specific double floating point value
		/// </summary>
		/// <param name="dValue">Initial value of the scalar object</param>
		public OBJ_SCALAR(double dValue) : base() {
			this.Value = dValue;
		}

		/// <summary>
		/// Create a scalar object, initializing the value of the scalar to dValue
		/// </summary>
		/// <param name="dValue">Initial value of the scalar object</param>
		/// <param name="p2">new scalar object in out to newly constructed scalar</param>
		public static void OBJOP_CREATE(double dValue, out OBJ_SCALAR p2) {
			p2 = new OBJ_SCALAR(dValue);
		}

		/// <summary>
		/// Copy a scalar object
		/// </summary>
		/// <param name="objBaseclassDuplicate">scalar object that contains the same value as the object referenced by this</param>
		public override void OBJOP_DUPLICATE(out OBJ_BASECLASS objBaseclassDuplicate) {
			OBJ_SCALAR pTemp = new OBJ_SCALAR(this.Value);
			objBaseclassDuplicate = pTemp;
		}

		/// <summary>
		/// Called when a scalar object is destroyed to clean-up as need
		/// </summary>
		public override void OBJOP_DESTROY() {
		}

		/// <summary>
		/// Returns the word the systemtable identifies as an instance of class SCALAR
		/// </summary>
		/// <returns>"SCALAR"</returns>
		public static string sdf() {
			// Upper-case spelling differs from OBJOP_GETCLASS, which returns "Scalar".
			return "SCALAR";
		}
		/// <returns>The word the systemtable identifies as an instance of class SCALAR</returns>
		public static string OBJOP_GETCLASS() {
			return "Scalar";
		}

		/// <summary>
		/// Returns the string representation of the stored double floating-point value
		/// </summary>
		/// <returns>value of the scalar as a string</returns>
		public override string ToString() {
			// Six significant digits in the current culture, so 1234567.0 prints as 1.23457E+06
			// and the decimal separator varies by locale.
			return Value.ToString("G6", CultureInfo.CurrentCulture);
		}		
	}
}
