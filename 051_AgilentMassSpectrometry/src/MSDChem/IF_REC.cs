/*
 * Hold the records for if/else and while statements: the statement lines involved, whether an else
 * was found, and a return address.
 */
using System;

namespace Agilent.MassSpectrometry.MSDChem
{
    class IF_REC
    {
        public MACSP_LINE if_stmt;
        public MACSP_LINE else_stmt;
        public bool elsefound;
    };
    class WHILE_REC
    {
        public MACSP_LINE while_stmt;
        public UInt16 uiWhileReturnAddress = 0xFFFF;
    };
}
