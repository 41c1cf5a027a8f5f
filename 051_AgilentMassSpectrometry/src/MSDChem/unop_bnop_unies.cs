/*
 * Declare the signatures for unary and binary operator handlers; each receives the installing
 * client and returns its result through an out parameter.
 */
namespace Agilent.MassSpectrometry.MSDChem
{
    public delegate void CP_UNOPHANDLER(CCpClient cpClientInstallingThisUnaryOperator, OBJ_BASECLASS operand1, out OBJ_BASECLASS cpResult);
    public delegate void CP_BINOPHANDLER(CCpClient cpClientInstallingThisBinaryOperator, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult);
}
