/*
 * Defines a data writer that puts RapidFire-specific write utilities into the base writer, plus a
 * validation class that COM clients can create.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using Agilent.MassSpectrometry.DataAnalysis;


    public class RapidFireDataWriter : BaseDataWriter
    {
        public RapidFireDataWriter()
        {
            // Assigns the RapidFire variant to the write-utility field inherited from
            // BaseDataWriter when the writer is constructed.
            m_msWriteUtils = new BdaMsWriteUtilsRapidFire();
        }
    }

    /// <summary>
    /// AutoDual gives COM clients both early-bound and late-bound access, under the fixed GUID and
    /// ProgId declared here.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true), Guid("60D2113F-46ED-43e7-B7F8-CF0F1B1AF09E"), ProgId("BaseDataWriter.DataFileValidation")]
    public class DataFileValidation
    {
        public DataFileValidation()
        {
        }

        public bool Validate(string datafilepathname)
        {
            return true;
        }
    }
}
