/*
 * An immutable record of one binary-operator registration: the left and right operand types it
 * applies to, the handler to call, and the client that registered it. All four are set only by the
 * constructor.
 */
using System;

namespace Agilent.MassSpectrometry.MSDChem
{
    public class OBJ_BINOPLISTENTRY
    {
        public OBJ_BINOPLISTENTRY(Type leftOperandType, Type rightOperandType, CP_BINOPHANDLER binaryOperationHandler, CCpClient cpClient)
        {
            this.LeftOperandType = leftOperandType;
            this.RightOperandType = rightOperandType;
            this.BinaryOperationHandler = binaryOperationHandler;
            this.CPClient = cpClient;
        }
        public Type LeftOperandType { get; private set; }
        public Type RightOperandType { get; private set; }

        public CP_BINOPHANDLER BinaryOperationHandler { get; private set; }

        public CCpClient CPClient { get; private set; }
    }
}
