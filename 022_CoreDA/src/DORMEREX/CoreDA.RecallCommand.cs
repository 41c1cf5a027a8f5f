/*
 * Restores a chromatogram or mass spectrum object from an XML file and stores it in the command
 * processor under a given name. Both the object name and the file name are required, and the file
 * must exist. The reader moves to the first MSDChem-STORE element, and that element's signalType
 * attribute selects which object type unpacks the rest. The reader is closed in the finally block
 * on both the success and the failure path.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.CPQuantitation;
using Agilent.MassSpectrometry.CPQuantitationPlot;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Properties = CoreDA.Properties;

namespace DORMEREX
{

    public partial class CoreDA
    {

        public static void da_command_recall(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor commandProcessor = cpClient.CP;

            // Parameters are checked in order, so the first missing one is the one reported.
            for (ushort i = 1; i <= 2; i++)
            {
                if (OBJ_BASECLASS.CP_PARAM(args, i) == null)
                {
                    throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, i));
                }
            }

            string strObjName = OBJ_STRING.CP_STRINGPARAM(args, 1);
            string strFileName = OBJ_STRING.CP_STRINGPARAM(args, 2);

            //check for existance of file quickly

            if (!System.IO.File.Exists(strFileName))
            {
                // The early existence test gives a missing file the file-open message rather than
                // a read failure later.
                throw new CommandProcessorException("SYSERR_OPENFILE_FAILED",
                    String.Format(Properties.Resources.SYSERR_OPENFILE_FAILED, strFileName));
            }

            // With XmlResolver set to null, external resources such as DTDs referenced by the file
            // are not fetched.
            XmlReader xmlRdr = new XmlTextReader(strFileName) { XmlResolver = null };

            try
            {
                // A file without an MSDChem-STORE element is rejected.
                if (!xmlRdr.ReadToDescendant("MSDChem-STORE"))
                {
                    throw new CommandProcessorException("IDS_DACOR_CANNOT_RESTORE", Properties.Resources.IDS_DACOR_CANNOT_RESTORE);
                }
                string strSignalType = xmlRdr.GetAttribute("signalType");

                OBJ_BASECLASS oc;

                // The comparison is case-sensitive, so "Chromatogram" is rejected. A missing
                // attribute gives null, which matches neither string and leads to the restore
                // error.
                if (String.Compare(strSignalType, "chromatogram", false) == 0)
                {
                    OBJ_CHROMATOGRAM objChromatogram;

                    OBJ_CHROMATOGRAM.OBJOP_UNPACKAGE(out objChromatogram, xmlRdr, strSignalType);
                    oc = objChromatogram;
                }
                else if (String.Compare(strSignalType, "ms", false) == 0)
                {
                    OBJ_MS objMS;

                    OBJ_MS.OBJOP_UNPACKAGE(out objMS, xmlRdr, strSignalType);
                    oc = objMS;
                }
                else
                {
                    throw new CommandProcessorException("IDS_DACOR_CANNOT_RESTORE", Properties.Resources.IDS_DACOR_CANNOT_RESTORE);
                }
                commandProcessor.SetObject(strObjName, oc);

            }
            catch (XmlException)
            {
                // Malformed XML is reported with the same restore error. Command errors thrown
                // inside the try are not XmlException and pass through unchanged.
                throw new CommandProcessorException("IDS_DACOR_CANNOT_RESTORE", Properties.Resources.IDS_DACOR_CANNOT_RESTORE);
            }
            finally
            {
                xmlRdr.Close();
            }
        }
    }
}
