/*
 * Implements the getmsref command, which reads one reference spectrum and its header fields from a
 * PBM library and publishes them as command-processor variables; with entry number 0 it publishes
 * the library's entry count instead. The library name comes from the g_Qual_Lib1Dollar variable
 * unless argument 2 is given. _LIBPATH$ becomes the current directory, so a relative name resolves
 * against it. A full spectrum is taken from FULL.D inside the library when one is requested and
 * can be read; otherwise the condensed spectrum is decoded from the library through MS_DB_MZ and
 * kln.
 */
using System;
using System.IO;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.PBMSearch;
using Properties = CoreDA.Properties;

namespace DORMEREX
{
    public partial class CoreDA
    {
        #region da_command_getmsref

        public static void da_command_getmsref(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cpOrig = cpClient.CP;

            if (args[1 - 1] == null)
            {
                throw new CommandProcessorException("IDS_APLIC_EXP_A_NUM", Properties.Resources.IDS_APLIC_EXP_A_NUM);
            }

            // The entry number is rounded to even at midpoints, so 2.5 gives 2 and 3.5 gives 4.
            int u32EntryNum = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
            string strDBName = string.Empty;

            if (cpOrig.TryGetString(g_Qual_Lib1Dollar, out string strMacroTemp))
                strDBName = strMacroTemp;

            if (args[2 - 1] != null)
                strDBName = OBJ_STRING.CP_STRINGPARAM(args, 2);

            string strExt = ".L";
            pbmio_CorrectFileExt(ref strDBName, strExt);
            // Argument 3 names the destination object and defaults to X. Argument 4 selects
            // condensed (the default) or full spectrum through IsLeftSubstring; anything else is
            // rejected.
            string strDest = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 3, "X");
            string strType;
            if (args[4 - 1] == null) strType = g_CondMS;
            else strType = OBJ_STRING.CP_STRINGPARAM(args, 4);

            bool bGetFullRcd;
            if (IsLeftSubstring(strType, g_CondMS)) bGetFullRcd = false;
            else if (IsLeftSubstring(strType, "FULLMS")) bGetFullRcd = true;
            else
            {
                throw new CommandProcessorException("IDS_MS_DB_EXP_COND_FULL", Properties.Resources.IDS_MS_DB_EXP_COND_FULL);
            }

            cpOrig.GetString("_LIBPATH$", out string libPath);

            // The last character of _LIBPATH$ is dropped before use; an empty value is left
            // unchanged.
            if (libPath.Length > 0)
                libPath = libPath.Substring(0, libPath.Length - 1);

            Directory.SetCurrentDirectory(libPath);

            // pos integer indicates we want to get the spectrum from the library
            if (u32EntryNum == 0)
            {
                ExposeNumberOfEntries(cpOrig, strDBName);
            }
            else
            {
                bool bTryCondensed = false;
                LIBDF_HEADERRECORD header = new LIBDF_HEADERRECORD();
                OBJ_MS ms = null;

                // For a full-spectrum request, RetrieveFullMS is tried first. If it reads no full
                // spectrum, bTryCondensed sends the entry down the condensed path as well.
                if (bGetFullRcd)
                {
                    RetrieveFullMS(cpOrig, strDBName, u32EntryNum, out ms, out bTryCondensed, header);
                }

                if ((!bGetFullRcd) || bTryCondensed)
                {
                    MassSpectrum pMS;
                    PbmGetLibEntry(cpOrig, strDBName, u32EntryNum, out pMS, header);
                    OBJ_MS.OBJOP_CREATE(1, out ms);
                    ms.pMassSpectra[0] = pMS;
                }

                cpOrig.SetObject(strDest, ms);
                cpOrig.SetScalar(g_Melt_Pt, header.meltPt);
                cpOrig.SetScalar(g_Boil_Pt, header.boilPt);
                cpOrig.SetScalar(g_Mol_Wt, header.weight);
                cpOrig.SetScalar(g_Ret_Index, header.retIndex);

                // The CAS number is split into three parts and formatted with g_CasFormat.
                ExplodeCASNumber(header.CASnumber, out int n1, out short n2, out short n3);

                string tmp = string.Format(g_CasFormat, n1, n2, n3);
                cpOrig.SetString(g_Cas_NumDollar, tmp);

                tmp = header.name;
                cpOrig.SetString(g_Hit_NameDollar, tmp);

                tmp = header.formula;
                cpOrig.SetString("MOL_FORMULA$", tmp);

                tmp = header.CIDnumber;
                cpOrig.SetString("COMPANY_ID$", tmp);

                tmp = header.misc;
                cpOrig.SetString("MISC_INFO$", tmp);

                // PBMINCLUDE is 1 when the entry's Deleted field is 0, and 0 otherwise.
                cpOrig.SetScalar("PBMINCLUDE", (header.Deleted != 0) ? 0 : 1);

                // The closing message shows whether the condensed spectrum was used in place of a
                // full one.
                cpOrig.PutMsg(CPMessageType.INFORMATION, bTryCondensed ? Properties.Resources.IDS_PBM_TRY_CONDENSED : Properties.Resources.IDS_DACOR_DONE);
            }
        }

        #endregion

        #region Helper routines for da_command_getmsref

        static void ExposeNumberOfEntries(CommandProcessor cp, string strPBMDatabaseName)
        {
            var pbmDb = new CPbmMsDb();
            pbmDb.OpenLibrary(strPBMDatabaseName, 0);
            int libraryEntries = pbmDb.GetLibEntryCount();
            cp.SetScalar("PBMDB_ENTRIES", libraryEntries);
            pbmDb.CloseLibrary();
        }

        /// <summary>
        /// Checks entryNum against the library's entry count (1 to nEntries), reads the header,
        /// then tries FULL.D. On success it sets the spectrum contents from the reference format
        /// strings; if no full spectrum was read, it returns with tryCondensed true.
        /// </summary>
        static void RetrieveFullMS(CommandProcessor cp, string libname, int entryNum, out OBJ_MS objMSResult, out bool tryCondensed, LIBDF_HEADERRECORD header)
        {
            objMSResult = null;
            tryCondensed = false;

            var pbmDb = new CPbmMsDb();
            pbmDb.OpenLibrary(libname, 0);
            int nEntries = pbmDb.GetLibEntryCount();
            if (entryNum > nEntries || entryNum <= 0)
            {
                throw new CommandProcessorException("IDS_APLIC_INDEX_ERR", Properties.Resources.IDS_APLIC_INDEX_ERR);
            }

            pbmDb.LibReadHeader(entryNum, ref header);
            GetFullMS(libname, entryNum, out objMSResult, out tryCondensed);
            if (tryCondensed) return;

            OBJ_MS ms = objMSResult;
            string temp = string.Format(Properties.Resources.IDS_MS_DB_FULL_REFMS_FMT, entryNum, libname);
            ms.pMassSpectra[0].SetContents(temp);

            FormatRefSpectrumContents(ref temp, entryNum, header.name);
            ms.pMassSpectra[0].SetContents(temp);
            pbmDb.CloseLibrary();
        }

        /// <summary>
        /// Reads the spectrum at the same 1-based entry number from FULL.D inside the library
        /// folder. tryCondensed starts true and is cleared only after a spectrum has been read, so
        /// a missing file or a failed OpenRead leaves ms null and tryCondensed true. The file is
        /// closed even if the read throws.
        /// </summary>
        private static void GetFullMS(string libname, int entryNum, out OBJ_MS ms, out bool tryCondensed)
        {
            string fullsay = Path.Combine(libname, "FULL.D");
            tryCondensed = true;
            ms = null;

            if (File.Exists(fullsay))
            {
                double pSpecTime;
                ushort pSpecPoints;
                double[] pMassValues;
                double[] pAbundances;

                MSDChemDataMSFile dataMSFile = new MSDChemDataMSFile();
                if (dataMSFile.OpenRead(fullsay))
                {
                    try
                    {
                        dataMSFile.GetSpectrumByIndex1Based(entryNum, out pSpecTime, out pSpecPoints, out pMassValues, out pAbundances);
                    }
                    finally
                    {
                        dataMSFile.Close();
                    }

                    OBJ_MS.OBJOP_CREATE(1, out ms);
                    ms.pMassSpectra[0].SetData(pMassValues, pAbundances);
                    tryCondensed = false;
                }
            }
        }

        /// <summary>
        /// Validates entryNum, reads the header, then finds the condensed spectrum through
        /// header.MSindexC, which must lie between 1 and maxSpectraIndex. Each stored ion is
        /// decoded: its mass through MS_DB_MZ scaled by RETRV_MAX, its abundance through kln. The
        /// library is closed on every exit, including thrown errors.
        /// </summary>
        static void PbmGetLibEntry(CommandProcessor cp, string libraryName, int entryNum, out MassSpectrum ms, LIBDF_HEADERRECORD header)
        {
            ms = new MassSpectrum();
            var pbmDb = new CPbmMsDb();

            pbmDb.OpenLibrary(libraryName, 0);
            try
            {
                int nEntries = pbmDb.GetLibEntryCount();
                if (entryNum > nEntries || entryNum <= 0)
                {
                    throw new CommandProcessorException("IDS_APLIC_INDEX_ERR", Properties.Resources.IDS_APLIC_INDEX_ERR);
                }

                pbmDb.LibReadHeader(entryNum, ref header);
                pbmDb.OpenPBMLibrary(libraryName, 0, false);

                short retentionTimeSecondsx100 = 0;
                int maxSpectraIndex = 0;
                pbmDb.GetCondSpecInfo(header.MSindexC, ref retentionTimeSecondsx100, ref maxSpectraIndex);

                if (header.MSindexC > maxSpectraIndex || header.MSindexC < 1)
                {
                    throw new CommandProcessorException("IDS_PBMIO_NO_ENTRY", Properties.Resources.IDS_PBMIO_NO_ENTRY);
                }

                PBMDF_CONDENSEDSPECTRUM pPbm = null;
                pbmDb.GetSpectrumByEntry(header.MSindexC, ref pPbm);

                ms.SetNumPoints((uint)pPbm.numOfIons);
                // The origin text carries the retention time as stored, in hundredths of a second.
                string tempString = string.Format(Properties.Resources.IDS_MS_DB_REFMS_FMT, entryNum, libraryName, retentionTimeSecondsx100);
                ms.SetOrigin(tempString);

                FormatRefSpectrumContents(ref tempString, entryNum, header.name);
                ms.SetContents(tempString);
                ms.InitPut();
                for (short i = 0; i < pPbm.numOfIons; i++)
                {
                    ms.PutPair((RETRV_MAX * MS_DB_MZ(pPbm.spectrum[0, i])), kln(pPbm.spectrum[1, i]));
                }
                ms.FinPut();
            }
            finally
            {
                pbmDb.CloseLibrary();
            }
        }

        /// <summary>
        /// Keeps the low 11 bits of the stored mass word, giving 0 to 2047; 2128 becomes 80.
        /// </summary>
        static short MS_DB_MZ(short n)
        {
            return (short)((n) & 2047);
        }   // (0x07ff)

        /// <summary>
        /// Expands a logarithmic abundance code: values 1 to 9209 become exp(i/1000) rounded to the
        /// nearest integer, so 4382 gives 80. Codes outside 1 to 9210 are treated as 0 and return 0
        /// rather than exp(0) = 1, and 9210 returns PBM_MAX_MOLWT.
        /// </summary>
        static short kln(short i)
        {
            if ((i < 1) || (i > 9210)) i = 0;

            short n;
            n = (short)Math.Floor(Math.Exp((double)(i) / 1000.0) + 0.5);

            if (i == 9210)
                n = PBM_MAX_MOLWT;
            else if (i == 0)
                n = 0;

            return n;
        }
        #endregion
    }
}
