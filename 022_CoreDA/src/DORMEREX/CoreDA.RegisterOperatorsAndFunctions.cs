/*
 * Registers handlers with the command processor held by the given client so that chromatogram and
 * mass-spectrum objects can be used in the processor's expressions. One method binds binary
 * operators, each keyed by a left operand type, a right operand type and an operator code. The
 * other binds functions, each keyed by a name and an ordered list of argument types. Both methods
 * read the processor from the client and pass the same client into every registration.
 */
using System;
using System.Windows.Forms;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;

namespace DORMEREX
{
	public partial class CoreDA
	{
		void RegisterCPOperators(CCpClient cpClient)
		{
			CommandProcessor commandProcessor = cpClient.CP;
			// Each handler is bound to one exact pair of operand types, so the chromatogram and
			// mass-spectrum forms of the same operator code need separate entries.
			commandProcessor.AddBinaryOperator(cpClient, typeof(OBJ_CHROMATOGRAM), typeof(OBJ_CHROMATOGRAM), 0, new CP_BINOPHANDLER(ChromatogramAdd));
			commandProcessor.AddBinaryOperator(cpClient, typeof(OBJ_CHROMATOGRAM), typeof(OBJ_CHROMATOGRAM), 1, new CP_BINOPHANDLER(ChromatogramSubtract));
			// Code 2 is registered for both scalar-then-object and object-then-scalar orders,
			// because an entry matches only one operand order.
			commandProcessor.AddBinaryOperator(cpClient, typeof(OBJ_SCALAR), typeof(OBJ_CHROMATOGRAM), 2, new CP_BINOPHANDLER(ScalarTimesChromatogram));
			commandProcessor.AddBinaryOperator(cpClient, typeof(OBJ_CHROMATOGRAM), typeof(OBJ_SCALAR), 2, new CP_BINOPHANDLER(ChromatogramTimesScalar));
			commandProcessor.AddBinaryOperator(cpClient, typeof(OBJ_SCALAR), typeof(OBJ_MS), 2, new CP_BINOPHANDLER(ScalarTimesMassSpectrum));
			commandProcessor.AddBinaryOperator(cpClient, typeof(OBJ_MS), typeof(OBJ_SCALAR), 2, new CP_BINOPHANDLER(MassSpectrumTimesScalar));
			commandProcessor.AddBinaryOperator(cpClient, typeof(OBJ_MS), typeof(OBJ_MS), 0, new CP_BINOPHANDLER(MassSpectrumAdd));
			commandProcessor.AddBinaryOperator(cpClient, typeof(OBJ_MS), typeof(OBJ_MS), 1, new CP_BINOPHANDLER(MassSpectrumSubtract));
		}


		void RegisterCPFunctions(CCpClient cpClient)
		{
			CommandProcessor commandProcessor = cpClient.CP;
			// The same selector name is registered four times, and entries differ only by argument
			// types: a chromatogram or spectrum with two scalars, or with one.
			commandProcessor.AddFunction(g_SelectorFunc, new CP_FUNCTIONHANDLER(ChromatogramScalarSelect), new Type[] { typeof(OBJ_CHROMATOGRAM), typeof(OBJ_SCALAR), typeof(OBJ_SCALAR) }, cpClient);
			commandProcessor.AddFunction(g_SelectorFunc, new CP_FUNCTIONHANDLER(ChromatogramSignalSelect), new Type[] { typeof(OBJ_CHROMATOGRAM), typeof(OBJ_SCALAR) }, cpClient);
			commandProcessor.AddFunction(g_SelectorFunc, new CP_FUNCTIONHANDLER(MassSpectrumScalarSelect), new Type[] { typeof(OBJ_MS), typeof(OBJ_SCALAR), typeof(OBJ_SCALAR) }, cpClient);
			commandProcessor.AddFunction(g_SelectorFunc, new CP_FUNCTIONHANDLER(MassSpectrumSpectrumSelect), new Type[] { typeof(OBJ_MS), typeof(OBJ_SCALAR) }, cpClient);
            // Assignment entries take a target object, a source of the same type and a scalar, all
            // in that order.
            commandProcessor.AddFunction(g_AssignmentFunc, new CP_FUNCTIONHANDLER(ChromatogramEltAssign), new Type[] { typeof(OBJ_CHROMATOGRAM), typeof(OBJ_CHROMATOGRAM), typeof(OBJ_SCALAR) }, cpClient);
            commandProcessor.AddFunction(g_AssignmentFunc, new CP_FUNCTIONHANDLER(MassSpectrumEltAssign), new Type[] { typeof(OBJ_MS), typeof(OBJ_MS), typeof(OBJ_SCALAR) }, cpClient);
			commandProcessor.AddFunction("CHECKOBJ", new CP_FUNCTIONHANDLER(da_function_checkobj), new Type[] { typeof(OBJ_STRING) }, cpClient);
			commandProcessor.AddFunction("INVERSEB", new CP_FUNCTIONHANDLER(da_function_InverseB), new Type[] { typeof(OBJ_CHROMATOGRAM) }, cpClient);
			commandProcessor.AddFunction("INVERSEM", new CP_FUNCTIONHANDLER(da_function_InverseM), new Type[] { typeof(OBJ_CHROMATOGRAM) }, cpClient);
			commandProcessor.AddFunction("MENUSTATE", new CP_FUNCTIONHANDLER(da_function_menustate), new Type[] { typeof(OBJ_SCALAR) }, cpClient);
			// NUM is registered once for chromatograms and once for spectra, so the handler is
			// chosen by the type of its single argument.
			commandProcessor.AddFunction("NUM", new CP_FUNCTIONHANDLER(da_function_num_CGRAM), new Type[] { typeof(OBJ_CHROMATOGRAM) }, cpClient);
			commandProcessor.AddFunction("NUM", new CP_FUNCTIONHANDLER(da_function_num_MS), new Type[] { typeof(OBJ_MS) }, cpClient);
			commandProcessor.AddFunction("SUBZERO", new CP_FUNCTIONHANDLER(da_function_subzero), new Type[] { typeof(OBJ_MS), typeof(OBJ_MS) }, cpClient);
			commandProcessor.AddFunction("WINEXIST", new CP_FUNCTIONHANDLER(da_function_winexist), new Type[] { typeof(OBJ_SCALAR) }, cpClient);
			commandProcessor.AddFunction("WINVARNAME$", new CP_FUNCTIONHANDLER(da_function_winvarnameDollar), new Type[] { typeof(OBJ_SCALAR) }, cpClient);
		}
	}
}
