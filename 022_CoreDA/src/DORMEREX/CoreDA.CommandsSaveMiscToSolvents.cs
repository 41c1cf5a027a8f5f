/*
 * Writes macro parameter files and strategy files, shows the data-file, quant-globals and SIM
 * group table dialogs, and loads plot colors from the XML configuration. It also subtracts a
 * grouped minimum-intensity background from every scan into a new MS file, and sets up quant
 * analysis and report state. Each static da_command_* handler takes the client and argument array,
 * rejects missing required arguments with CommandProcessorException, and usually forwards to an
 * instance method on the CoreDA taken from cpClient.DORMEREXModule. Instance methods share module
 * fields: integration settings, the genie integrator, the quant database and state, and color and
 * peak lists. Results go back as command processor variables and status messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.DORMEREXModuleUtilities;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.MSDChem.QDB;
using CoreDA;
using Properties = CoreDA.Properties;

namespace DORMEREX
{
  public partial class CoreDA
  {
    #region Methods

    /// <summary>
    /// Writes a macro file whose first macro holds one RTEINTPARMS line and a RETURN. It is named
    /// MyIntParms when rteintOnly is set and RteMethParms otherwise. In the full case a second
    /// macro, LoadMiscParams, follows; it replays the library, qualitative report, percent report,
    /// window and m/z settings read from cp, then calls RteMethParms.
    /// </summary>
    private void SaveMiscParams(CommandProcessor cp, String filename, bool rteintOnly)
    {
      // create the file
      StreamWriter sw;
      // Only an IOException while opening is turned into the command processor's open-file error;
      // an existing file is overwritten.
      try
      {
        sw = new StreamWriter(filename);
      }
      catch (IOException)
      {
        throw new CommandProcessorException(MSDChemMessageID.SYSERR_OPENFILE_FAILED.ToString(),
          string.Format(Properties.Resources.SYSERR_OPENFILE_FAILED, filename));
      }

      String macroName;
      if (rteintOnly)
      {
        macroName = "NAME MyIntParms";
      }
      else
      {
        macroName = "NAME RteMethParms";
      }
      sw.WriteLine(macroName);

      // decode RTEINTPARMS var
      String strText;
      // The RTEINTPARMS line is built from the module's current peak filter and integration
      // fields, not from cp variables.
      msint_FormParamCommand(out strText);
      sw.WriteLine(strText);

      // finish with a RETURN
      sw.WriteLine("  RETURN");

      // In rteintOnly mode the file ends after the first macro, so the LIB3 and report variables
      // are never read.
      if (rteintOnly)
      {
        // finish with this command and exit
        sw.Close();
        return;
      }

      // LIB3 vars
      double dblScorerLimit;
      String logOutFileName, libItemName, libSearchPath;
      double fragmentIon_tolerance;

      // These Read* helpers fill the local values from cp; the lines written below use them in a
      // fixed argument order.
      ReadLIB3Vars(cp, out logOutFileName, out libItemName, out libSearchPath,
        out dblScorerLimit, out fragmentIon_tolerance);

      // PCTRPTOPT command
      PCNTRPT_OPTIONS plotReportSettings = new PCNTRPT_OPTIONS();
      ReadPCTOPTVars(cp, plotReportSettings);

      // QUALRPTOPT command
      int pList, pBpk, pMSp, pMax;
      String strProfName, strParmFile;
      int nSubset, bUseStartMinute;
      double nStartMinute;
      ReadLSRVars(cp, out pList, out pBpk, out nSubset,
        out pMSp, out pMax, out strProfName, out strParmFile,
        out bUseStartMinute, out nStartMinute);

      // write vars
      sw.WriteLine();
      sw.WriteLine("NAME LoadMiscParams");
      sw.WriteLine("LOCAL a$,b$,c$,d$");
      // The format's first slot takes the local letter and the second the value, so a$, b$, c$ and
      // d$ get the log file, library item, search path and parameter file. This matches the LOCAL
      // line above and the a$,b$,c$ and d$ arguments of QUALPARMS.
      strText = string.Format(g_MsdaMisc_StrVars, 'a', logOutFileName);
      sw.WriteLine(strText);
      strText = string.Format(g_MsdaMisc_StrVars, 'b', libItemName);
      sw.WriteLine(strText);
      strText = string.Format(g_MsdaMisc_StrVars, 'c', libSearchPath);
      sw.WriteLine(strText);
      strText = string.Format(g_MsdaMisc_StrVars, 'd', strParmFile);
      sw.WriteLine(strText);
      strText = string.Format("  QUALRPTOPT {0},{1},{2},{3},\"{4}\",{5}", pList, pBpk, pMSp, nSubset, strProfName,
        pMax);
      sw.WriteLine(strText);
      // The flag is 1 only when a parameter file name is present; an empty name gives 0, so the
      // macro does not use d$.
      int nUseParm = strParmFile.Length > 0 ? 1 : 0;
      strText = string.Format("  QUALPARMS a$,b$,c$,{0},{1},{2},{3},{4},d$",
        dblScorerLimit, fragmentIon_tolerance, bUseStartMinute, nStartMinute, nUseParm);
      sw.WriteLine(strText);
      // The percent-report flag follows the same rule: 1 when intParamFile is non-empty, else 0.
      int nUseIPF =  plotReportSettings.intParamFile.Length > 0 ? 1 : 0;
      strText = string.Format("  PCTRPTOPT {0},{1},{2},{3},\"{4}\",{5},{6},\"{7}\"",
        plotReportSettings.time, plotReportSettings.screen, plotReportSettings.printer,
        plotReportSettings.file, plotReportSettings.filestr, plotReportSettings.method, 
        nUseIPF, plotReportSettings.intParamFile);
      sw.WriteLine(strText);

      // PCTSCWIN command
      double dblValue;
      cp.TryGetScalar("SPECTRAL_WINDOW", out dblValue);
      strText = string.Format("  SPECTRAL_WINDOW = {0}", dblValue);
      sw.WriteLine(strText);

      cp.TryGetScalar("PCTSCWIN", out dblValue);
      strText = string.Format("  PCTSCWIN = {0}", dblValue);
      sw.WriteLine(strText);

      // MZRANGE command
      double dblMinMZ, dblMaxMZ;
      GetMZRange(cp, out dblMinMZ, out dblMaxMZ);
      // The format already ends in \r\n and WriteLine adds another line break, so a blank line
      // comes before the call to RteMethParms.
      strText = string.Format("  MZRANGE = {0}:{1}\r\n", dblMinMZ, dblMaxMZ);
      sw.WriteLine(strText);
      // LoadMiscParams calls RteMethParms, the macro written at the top of this same file, so
      // loading the misc values also restores the integration parameters.
      sw.WriteLine("  RteMethParms");
      sw.WriteLine("  RETURN");
      sw.Close();
    }

    /// <summary>
    /// Builds one RTEINTPARMS line with twelve comma-separated arguments. The threshold is the
    /// absolute area threshold when the filter is PFTArea and the percent threshold otherwise.
    /// Smoothing becomes 1 or 0, enums are written as their short values, and peak location is 0
    /// for PLTApex and 1 for anything else.
    /// </summary>
    private void msint_FormParamCommand(out String cmd)
    {
      double peakThreshold = (chromPeakFilter.PeakFilter == PeakFilterType.PFTArea) ?
        chromPeakFilter.PeakAreaAbsThreshold : chromPeakFilter.PeakAreaPctThreshold;

      cmd = string.Format("  RTEINTPARMS {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}",
        (short)chromPeakFilter.PeakFilter,
        peakThreshold,
        chromPeakFilter.MaximumPeakCount,
        rteIntParms.Smoothing == true ? 1 : 0,
        rteIntParms.StartThreshold,
        rteIntParms.StopThreshold,
        rteIntParms.BaselineReset,
        rteIntParms.BaselineValley,
        (short)rteIntParms.DetectionFiltering,
        (short)rteIntParms.BaselinePreference,
        rteintScaleFactor,
        rteIntParms.PeakLocation == PeakLocationType.PLTApex ? 0 : 1);
    }

    /// <summary>
    /// Argument 1, the file name, is required. The strategy macro is written by the module
    /// instance, then a done status message is posted.
    /// </summary>
    public static void da_command_savestrategy(CCpClient cpClient, OBJ_BASECLASS[] args)
    {
      CommandProcessor cp = cpClient.CP;
      CoreDA da = cpClient.DORMEREXModule as CoreDA;
      if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
      {
        throw new CommandProcessorException(MSDChemMessageID.ERR_CP_NULL_PARAM.ToString(),
          String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 1));
      }
      String filename = OBJ_STRING.CP_STRINGPARAM(args, 1);

      // save vars
      da.PutStrategyToFile(filename);
      cp.PutMsg(CPMessageType.CPMSG_STATUS, Properties.Resources.IDS_DACOR_DONE);
    }

    // The STRATEGY MACRO Commands
    private void PutStrategyToFile(string filename)
    {
      string sVars;
      // The resource template's nine placeholders take the PBM fields in order, and each boolean
      // is written as 1 or 0.
      sVars = string.Format(
        Properties.Resources.IDS_PBMSTRAT_MACRO,
        m_pbmDeltaUA,
        m_pbmThreshold,
        m_pbmQuadFit ? 1 : 0,
        m_pbmBasePeakLvl,
        m_pbm_SortScheme ? 1 : 0,
        m_pbm_DelDupCAS ? 1 : 0,
        m_pbm_LowMW,
        m_pbm_HighMW,
        m_pbm_MaxList);

      // sw starts as null so that finally closes it only if the constructor succeeded; the false
      // argument overwrites rather than appends.
      StreamWriter sw = null;
      try
      {
        sw = new StreamWriter(filename, false);
        sw.Write(sVars);
      }
      catch (IOException)
      {
        throw new CommandProcessorException(MSDChemMessageID.SYSERR_OPENFILE_FAILED.ToString(),
          string.Format(Properties.Resources.SYSERR_OPENFILE_FAILED, filename));
      }
      finally
      {
        if (sw != null)
        {
          sw.Close();
        }
      }
    }

    #region Handler Methods for Data Analysis Commands



    /// <summary>
    /// All work for this command is done by the shared generic scan routine.
    /// </summary>
    public static void da_command_scan_quicksilver(CCpClient cpClient, OBJ_BASECLASS[] args)
    {
      DataFileUtilities.GenericScanCommand(cpClient.CP, args);
    }

    // selectdatafile - let the user select a data file.
    // Set _DATAPATH$ and _DATAFILE$ for use in data analysis.
    public static void da_command_selectdatafile(CCpClient cpClient, OBJ_BASECLASS[] args)
    {
      CommandProcessor cp = cpClient.CP;

      // look for current or last sample file
      {
        // The dialog opens on the current _DATAFILE$ and _DATAPATH$; a missing variable leaves
        // that start value empty.
        String dataPath = string.Empty;
        String dataFile = string.Empty;
        String strValue;

        if (cp.TryGetString("_DATAFILE$", out strValue))
        {
          dataFile = strValue;
        }

        if (cp.TryGetString("_DATAPATH$", out strValue))
        {
          int sLength = strValue.Length;
          // A single trailing backslash is removed before the path goes to the dialog, e.g.
          // "data\" becomes "data"; an empty string is left alone.
          if (sLength > 0 && strValue[sLength - 1] == '\\')
          {
            strValue = strValue.Substring(0, sLength - 1);
          }
          dataPath = strValue;
        }

        String strHelpFile = Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.GetHelpPathName(cp);
        DialogResult dlgRet;

        using (FormSelectDataFile frm = new FormSelectDataFile(cp, dataPath, dataFile, strHelpFile))
        {
          dlgRet = cp.DisplayCPDialog(frm, true);

          if (dlgRet == DialogResult.OK)
          {
            String strCurrentDataPath = frm.CurrentDataPath;
            int sLength = strCurrentDataPath.Length;

            // append a '\' if needed
            if (!strCurrentDataPath.EndsWith(@"" + Path.DirectorySeparatorChar))
            {
              // The separator is added back so that a stored _DATAPATH$ always ends with one and
              // can be joined directly with _DATAFILE$.
              strCurrentDataPath += Path.DirectorySeparatorChar;
            }

            cp.SetString("_DATAPATH$", strCurrentDataPath);
            cp.SetString("_DATAFILE$", frm.ListBoxSelection);
          }
        }

        int nButton;
        // The g_Button scalar becomes 1 for OK and 0 for any other dialog result, so calling
        // macros can test whether a file was chosen.
        if (dlgRet == DialogResult.OK)
        {
          nButton = 1;
        }
        else
        {
          nButton = 0;
        }
        cp.SetScalar(CoreDA.g_Button, nButton);
      }
    }

    /// <summary>
    /// Loads color overrides for this instance from msdchem.xml. _INSTNUM is rounded, or 1 when
    /// missing. Each color found overwrites one slot of m_dwUserColorChoice and a missing key keeps
    /// the slot's current value. Slots 0 to 2 hold frame, title and axes, 3 to 10 hold plot colors
    /// 0 to 7, 15 holds background and 16 holds barline.
    /// </summary>
    private void RetrieveColorConfiguration(CommandProcessor cp)
    {
      double dblInstNumber;
      int nInstanceNum = cp.TryGetScalar("_INSTNUM", out dblInstNumber) ? (int)Math.Round(dblInstNumber) : 1;

      XMLConfiguration xMLConfig = MSDChemUtil.SetApplicationFileName("msdchem.xml");

      uint dwColor;
      if (xMLConfig.GetConfiguredColor(nInstanceNum, "DA Frame", out dwColor))
      {
        // save the color in correct position in array
        m_dwUserColorChoice[0] = dwColor;
      }

      if (xMLConfig.GetConfiguredColor(nInstanceNum, "DA Title", out dwColor))
      {
        // save the color in correct position in array
        m_dwUserColorChoice[1] = dwColor;
      }

      if (xMLConfig.GetConfiguredColor(nInstanceNum, "DA Axes", out dwColor))
      {
        // save the color in correct position in array
        m_dwUserColorChoice[2] = dwColor;
      }

      // Plot color names run from "DA Plot 0" to "DA Plot 7" and map to slots 3 to 10.
      for (int i = 0; i < 8; ++i)
      {
        String strColorName = string.Format("DA Plot {0}", i);
        if (xMLConfig.GetConfiguredColor(nInstanceNum, strColorName, out dwColor))
        {
          // save the color in correct position in array
          m_dwUserColorChoice[3 + i] = dwColor;
        }
      }

      if (xMLConfig.GetConfiguredColor(nInstanceNum, "DA Baselines", out dwColor))
      {
        // save the color in correct position in array
        m_dwUserColorChoice[DAWIN_BASELN_COLOR] = dwColor;
      }

      if (xMLConfig.GetConfiguredColor(nInstanceNum, "DA Retention Times", out dwColor))
      {
        // save the color in correct position in array
        m_dwUserColorChoice[DAWIN_RTIMES_COLOR] = dwColor;
      }

      if (xMLConfig.GetConfiguredColor(nInstanceNum, "DA Background", out dwColor))
      {
        // save the color in correct position in array
        m_dwUserColorChoice[15] = dwColor;
      }
      if (xMLConfig.GetConfiguredColor(nInstanceNum, "DA Annotation", out dwColor))
      {
        // save the color in correct position in array
        m_dwUserColorChoice[DAWIN_ANNOTATION_COLOR] = dwColor;
      }
      if (xMLConfig.GetConfiguredColor(nInstanceNum, "DA Barline", out dwColor))
      {
        // save the color in correct position in array
        m_dwUserColorChoice[16] = dwColor;
      }

      // The barline slot becomes an XOR with the background. With background 0xFFFFFF and barline
      // 0x0000FF the stored value is 0xFFFF00; with a zero background it is unchanged.
      m_dwUserColorChoice[16] ^= m_dwUserColorChoice[15];	// xor with background to make own color
    }


    /// <summary>
    /// The colors are reloaded from configuration before vw_setcolors applies them.
    /// </summary>
    public static void da_command_setplotcolors(CCpClient cpClient, OBJ_BASECLASS[] args)
    {
      CoreDA da = cpClient.DORMEREXModule as CoreDA;
      CommandProcessor cp = cpClient.CP;
      da.RetrieveColorConfiguration(cp);
      da.vw_setcolors();
    }

    // setupcalib
    public static void da_command_setupcalib(CCpClient cpClient, OBJ_BASECLASS[] args)
    {
      CommandProcessor cp = cpClient.CP;
      CoreDA coreDAObj = cpClient.DORMEREXModule as CoreDA;
      coreDAObj.da_command_setupcalib(cp);
    }

  
    /// <summary>
    /// A non-zero USERTEINT is passed to the dialog as a flag, and the method path and file are
    /// joined into one name. OK marks the method changed, copies the dialog into the quant
    /// environment and sets _BUTTON to 1; any other result sets g_Button to 0.
    /// </summary>
    private void da_command_setupcalib(CommandProcessor cp)
    {
      double dblSpecialCpnds;
      cp.TryGetScalar("USERTEINT", out dblSpecialCpnds);

      String methodPath, methodFile;
      cp.TryGetString("_METHPATH$", out methodPath);
      cp.TryGetString("_METHFILE$", out methodFile);
      String fullyQualifiedMethodFileName = Path.Combine(methodPath, methodFile);

      using (FormQuantGlobals dlg = new FormQuantGlobals(Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.GetHelpPathName(cp), fullyQualifiedMethodFileName,
        m_Qdb.GetQuantDB, dblSpecialCpnds != 0))
      {
        DialogResult dlgRet = cp.DisplayCPDialog(dlg, true);
        if (dlgRet == DialogResult.OK)
        {
          Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.MethodChanged(cp);
          UpdateQuantGlobals(cp, dlg);
          cp.SetScalar("_BUTTON", 1);
        }
        else
        {
          cp.SetScalar(CoreDA.g_Button, 0);
        }
      }
    }

    /// <summary>
    /// Copies the dialog values into the quant database environment, then pushes the environment
    /// into cp variables through quant_SetCPStateVars with the QUANT_ENV mask.
    /// </summary>
    private void UpdateQuantGlobals(CommandProcessor cp, FormQuantGlobals dlg)
    {
      QUANT_ENVIRONMENT qdbEnv = m_Qdb.GetQuantDB.env;
      qdbEnv.title = dlg.Title;
      qdbEnv.defUnitsStr = dlg.CalibrationUnits;
      qdbEnv.paramFile = dlg.IntegrationParameterFile;
      // The retention-time radius is stored as uint.
      qdbEnv.rt_radius = (uint)dlg.DefaultPlusMinusMilliseconds;
      qdbEnv.defIstdConc = dlg.DefaultISTDConcentration;

      qdbEnv.refWin = dlg.ReferenceWindowMilliseconds;
      qdbEnv.refWinType = dlg.ReferenceWindowType;
      qdbEnv.nonRefWin = dlg.NonReferenceWindowMilliseconds;
      qdbEnv.nonRefWinType = dlg.NonReferenceWindowType;
      qdbEnv.corrWin = dlg.CorrelationWindowMilliseconds;

      // flags starts at zero and receives the curve-fit bits first, then the weighting bits. The
      // second store to defCurveFit therefore holds both settings.
      ushort flags = 0;
      QUANT_CPNDENTRY.QUANT_SET_CF_TYPE(ref flags, dlg.DefaultCurveFit);
      qdbEnv.defCurveFit = flags;

      QUANT_CPNDENTRY.QUANT_SET_WT_TYPE(ref flags, dlg.DefaultDataPointWeighting);
      qdbEnv.defCurveFit = flags;

      // The height flag is stored as a short, 1 or 0.
      qdbEnv.quantByHeight = (short)((dlg.QuantByHeight) ? 1 : 0);

      // set the env variables in cp
      quant_SetCPStateVars(cp, (int)QuantStateVarsMask.QUANT_ENV);
    }

    public static void da_command_setwinattribute(CCpClient cpClient, OBJ_BASECLASS[] args)
    {
      CommandProcessor cp = cpClient.CP;
      CoreDA coreDA = cpClient.DORMEREXModule as CoreDA;
      coreDA.da_command_setwinattribute(cp);
    }

    private void da_command_setwinattribute(CommandProcessor cp)
    {
    }

    // spectra quicksilver file
    // Params: quicksilver file object, filename, percentage, start scans
    public static void da_command_SFX(CCpClient cpClient, OBJ_BASECLASS[] args)
    {
      CommandProcessor cp = cpClient.CP;
      OBJ_QUICKSILVERFILE qsOBJ = (OBJ_QUICKSILVERFILE)OBJ_BASECLASS.CP_PARAM(args, 1);
      ISpectralDataFile idf = qsOBJ;
      IChromatographicDataFile tcn = (IChromatographicDataFile)qsOBJ;
      if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
      {
        throw new CommandProcessorException(MSDChemMessageID.ERR_CP_NULL_PARAM.ToString(),
          String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 2));
      }

      // The command has already been processed, so do not need to check for Not Present error conditions here.
      string strTempFile = OBJ_STRING.CP_STRINGPARAM(args, 2);
      double dblPct = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 3, 0.0);
      int nScanStart = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 4, 3.0));
      BarfOutPeakDetectedFile(cp, tcn, idf, strTempFile, dblPct, nScanStart);
    }

 
    /// <summary>
    /// Argument 1 is required; any non-zero value turns shoulder detection on.
    /// </summary>
    public static void da_command_shoulders(CCpClient cpClient, OBJ_BASECLASS[] args)
    {
      CommandProcessor cp = cpClient.CP;
      CoreDA coreDAObj = cpClient.DORMEREXModule as CoreDA;

      // The command has already been processed, so do not need to check for Not Present error conditions here.
      if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
      {
        throw new CommandProcessorException(MSDChemMessageID.ERR_CP_NULL_PARAM.ToString(),
          String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 1));
      }

      bool onOff = (OBJ_SCALAR.CP_SCALARPARAM(args, 1) == 0) ? false : true;
      coreDAObj.da_command_shoulders(cp, onOff);
    }

    /// <summary>
    /// Sets the genie shoulder flag, then posts an on or off status message.
    /// </summary>
    private void da_command_shoulders(CommandProcessor cp, bool bOnOff)
    {
      set_shoulders_enabled(bOnOff);
      string strMsg;
      if (bOnOff)
      {
        strMsg = Properties.Resources.IDS_GENIE_SHOULD_DETECT_ON;
      }
      else
      {
        strMsg = Properties.Resources.IDS_GENIE_SHOULD_DETECT_OFF;
      }
      cp.PutMsg(CPMessageType.CPMSG_STATUS, strMsg);
    }

    private void set_shoulders_enabled(bool bOnOff)
    {
      genie.m_pGenieGetAndSet.shoulders_enabled = bOnOff;
    }

    /// <summary>
    /// The output is always named datasfx.ms inside the directory given as argument 2.
    /// </summary>
    public static void da_command_simfix(CCpClient cpClient, OBJ_BASECLASS[] args)
    {
      CommandProcessor cp = cpClient.CP;
      OBJ_QUICKSILVERFILE objQ = OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_QUICKSILVERFILE;
      if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
      {
        throw new CommandProcessorException(MSDChemMessageID.ERR_CP_NULL_PARAM.ToString(),
          String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 2));
      }
      string strDestDir = OBJ_STRING.CP_STRINGPARAM(args, 2);
      string outputFileName = Path.Combine(strDestDir, "datasfx.ms");
      processData(cp, objQ, outputFileName);
    }

    /// <summary>
    /// Pass one reads scans 1 to N and groups consecutive scans with identical mass arrays. Each
    /// group keeps an elementwise minimum intensity row in intenmat, and scannum holds the group's
    /// last scan. Pass two subtracts the group row from each scan and appends it with its retention
    /// time. Example: scans 1 to 3 with intensities [5,9], [4,10] and [6,8] give background [4,8]
    /// and scannum[0]=3.
    /// </summary>
    private static void processData(CommandProcessor cp,
      OBJ_QUICKSILVERFILE objQ, string strOutputFileName)
    {
      IChromatographicDataFile objQChrom = (IChromatographicDataFile)objQ;
      ISpectralDataFile objQSpec = (ISpectralDataFile)objQ;


      // One background row per group, sized once the scan count and scan lengths are known.
      double[][] intenmat;
      uint[] scannum;

      double[] lastMasses, lastIntensities;
      double[] curMasses, curInts;
      double dummy1;
      uint rtIndex, numberOfScanPoints;

      bool bScansEqual = true;

      // create the file
      MSDChemDataMSFile msFile = new MSDChemDataMSFile();
      // Any existing output file is deleted first; only an IOException from OpenWrite is turned
      // into the open-file error.
      if (File.Exists(strOutputFileName))
      {
        File.Delete(strOutputFileName);
      }
      try
      {
        msFile.OpenWrite(strOutputFileName, objQ.msdChemDataMSFile);
      }
      catch (IOException)
      {
        throw new CommandProcessorException(MSDChemMessageID.SYSERR_OPENFILE_FAILED.ToString(),
          string.Format(Properties.Resources.SYSERR_OPENFILE_FAILED, strOutputFileName));
      }
      int nBackgroundIndex = 0;
      uint ii, nCurIndex = 0;
      uint jj;
      // finally closes the output file even when reading a scan throws.
      try
      {
        objQChrom.GetNumPoints(out numberOfScanPoints);
        // N+1 rows is enough because there can be at most one group per scan.
        intenmat = new double[numberOfScanPoints + 1][];
        scannum = new uint[numberOfScanPoints + 1];

        // Scan indexes start at 1; the first scan seeds group 0 with a copy of its intensities.
        objQSpec.GetScanByIndex(ii = 1, out lastMasses, out lastIntensities, out dummy1, out rtIndex);
        nCurIndex = (uint)lastMasses.Length;
        intenmat[nBackgroundIndex] = new double[nCurIndex];

        for (jj = 0; jj < nCurIndex; ++jj)
        {
          intenmat[nBackgroundIndex][jj] = lastIntensities[jj];
        }

        scannum[nBackgroundIndex] = 1;

        uint numlastMasses;  // indexed length and index to current scan
        for (ii = 2; ii <= numberOfScanPoints; ++ii)
        {
          objQSpec.GetScanByIndex(ii, out curMasses, out curInts, out dummy1, out rtIndex);
          numlastMasses = (uint)curMasses.Length;

          // Two scans are equal only if they have the same point count and every mass matches
          // exactly as a double.
          bScansEqual = true;
          if (nCurIndex != numlastMasses)
          {
            bScansEqual = false;
          }
          else
          {
            for (jj = 0; jj < nCurIndex; ++jj)
            {
              if (lastMasses[jj] != curMasses[jj])
              {
                bScansEqual = false;
                break;
              }
            }
          }
          if (bScansEqual)
          {
            // keep the lowest intensities
            for (jj = 0; jj < numlastMasses; ++jj)
            {
              // Within a group each position keeps the lowest intensity seen, e.g. 5 then 4 then 6
              // leaves 4.
              if (intenmat[nBackgroundIndex][jj] > curInts[jj])
                intenmat[nBackgroundIndex][jj] = curInts[jj];
            }
          }
          else
          {
            // the scan lengths or masses differ

            ++nBackgroundIndex;
            intenmat[nBackgroundIndex] = new double[numlastMasses];
            for (jj = 0; jj < numlastMasses; ++jj)
            {
              intenmat[nBackgroundIndex][jj] = curInts[jj];
            }
          }
          // The current group's entry is overwritten on every scan, so it ends up holding the
          // group's last scan number.
          scannum[nBackgroundIndex] = ii;

          lastMasses = null;
          lastIntensities = null;
          // The current scan becomes the reference for the next comparison. Masses within a group
          // are identical, so comparing with the previous scan equals comparing with the group's
          // first.
          lastMasses = curMasses;
          lastIntensities = curInts;
          nCurIndex = numlastMasses;
        }

        // release the current scan arrays
        curMasses = null;
        curInts = null;

        // write the file
        // for each scan, join with background scan and write it
        nBackgroundIndex = 0;
        // Pass two rereads every scan and starts again at group 0.
        for (uint scanNum = 1; scanNum <= numberOfScanPoints; ++scanNum)
        {
          objQSpec.GetScanByIndex(scanNum, out lastMasses, out lastIntensities, out dummy1, out rtIndex);
          nCurIndex = (uint)lastMasses.Length;
          // Groups are contiguous runs, so the index moves up at most one per scan. With
          // scannum[0]=3, scan 4 moves to group 1.
          if (scanNum > scannum[nBackgroundIndex])
            ++nBackgroundIndex;
          for (jj = 0; jj < nCurIndex; ++jj)
          {
            // Each background value is the group minimum, so a reread matching pass one gives zero
            // or positive results, e.g. [4,10]-[4,8]=[0,2].
            lastIntensities[jj] -= intenmat[nBackgroundIndex][jj];
          }
          objQSpec.ScanIndexToRetentionTime(out dummy1, scanNum);
          double rTime = dummy1;
          msFile.AppendSpectrum(lastMasses, lastIntensities, rTime);
          lastMasses = null;
          lastIntensities = null;
        }
      }
      finally
      {
        msFile.Close();
      }

      // clean up memory
      lastMasses = null;
      lastIntensities = null;

    }

    #endregion Handler Methods for Data Analysis Commands

    public static void da_command_simgrptbl(CCpClient cpClient, OBJ_BASECLASS[] args)
    {
      CoreDA coreDaObj = cpClient.DORMEREXModule as CoreDA;
      CommandProcessor cp = cpClient.CP;
      coreDaObj.da_command_simgrptble(cp);
    }

    private void da_command_simgrptble(CommandProcessor cp)
    {
      // The form is shown through Invoke on the client main window, so it runs on that window's
      // thread.
      cp.ClientMainWindow.Invoke(new ShowSIMGroupTableDelegate(this.ShowSIMGroupTable), new object[] { cp });
    }

    private void ShowSIMGroupTable(CommandProcessor cp)
    {
      // using disposes the modal form after it closes.
      using (FormSIMGroupTable form = new FormSIMGroupTable(cp))
      {
        form.ShowDialog();
      }
    }

    /// <summary>
    /// Both arguments are required: argument 1 (non-zero means on) and argument 2, the event time.
    /// </summary>
    public static void da_command_solvents(CCpClient cpClient, OBJ_BASECLASS[] args)
    {
      CommandProcessor cp = cpClient.CP;
      CoreDA coreDAObj = cpClient.DORMEREXModule as CoreDA;

      if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
      {
        throw new CommandProcessorException(MSDChemMessageID.ERR_CP_NULL_PARAM.ToString(),
          String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 1));
      }
      if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
      {
        throw new CommandProcessorException(MSDChemMessageID.ERR_CP_NULL_PARAM.ToString(),
          String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 2));
      }

      bool onOff = (OBJ_SCALAR.CP_SCALARPARAM(args, 1) == 0) ? false : true;
      double p2 = OBJ_SCALAR.CP_SCALARPARAM(args, 2);

      coreDAObj.da_command_solvents(cp, onOff, p2);
    }
    /// <summary>
    /// Adds a solvent timed event to the genie list, EN_EVENT_UNDEF1 for on and EN_EVENT_UNDEF2 for
    /// off, with value 0. ChkEventTime takes time by reference, so later steps use the possibly
    /// changed value. A negative time adds the delete text to the message and is shown as its
    /// absolute value, e.g. -2.5 shows 2.5.
    /// </summary>
    private void da_command_solvents(CommandProcessor cp, bool bOnOff, double time)
    {
      string strDelete = string.Empty;
      GenieIntegrator.TimedEventCode eventFlag;
      string str;

      eventFlag = (bOnOff ? GenieIntegrator.TimedEventCode.EN_EVENT_UNDEF1 : GenieIntegrator.TimedEventCode.EN_EVENT_UNDEF2);
      ChkEventTime(ref time, true);
      GenieIntegrator.TimedEvent newEvent = new GenieIntegrator.TimedEvent();
      newEvent.time = time;
      newEvent.event_code = eventFlag;
      newEvent.value = 0;
      genie.m_TimedEventList.Add(newEvent);
      if (time < 0)
      {
        strDelete = Properties.Resources.IDS_GENIE_DELETE;
      }

      string strOn = (GenieIntegrator.TimedEventCode.EN_EVENT_UNDEF1 == eventFlag ? Properties.Resources.IDS_DACOR_ON : Properties.Resources.IDS_DACOR_OFF);
      str = string.Format(Properties.Resources.IDS_GENIE_SOLV_DETECT, strDelete, strOn, Math.Abs(time));
      cp.PutMsg(CPMessageType.CPMSG_STATUS, str);
    }




    /// <summary>
    /// All work for this command is done by the shared generic spectrum routine.
    /// </summary>
    public static void da_command_spectrum_quicksilver(CCpClient cpClient, OBJ_BASECLASS[] args)
    {
      DataFileUtilities.GenericSpectrumCommand(cpClient.CP, args);
    }

    #region STARTANALYSIS Command

    // startanalysis
    public static void da_command_startanalysis(CCpClient cpClient, OBJ_BASECLASS[] args)
    {
      // Both arguments are optional: the result file name defaults to empty and the
      // special-compound flag defaults to 0.
      CommandProcessor cp = cpClient.CP;
      CoreDA coreDAObj = cpClient.DORMEREXModule as CoreDA;

      string strResultFileName = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 1, string.Empty);
      double dblUseQCpnds = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 2, 0);

      coreDAObj.da_command_startanalysis(cp, strResultFileName, dblUseQCpnds);
    }

    /// <summary>
    /// The flag is rounded, so 0.4 turns special compounds off and 0.6 turns them on. Quant state
    /// is reset, and the result name and compound count, narrowed to ushort, are stored. g_CalPeaks
    /// is set, time-reference and ISTD entries are counted, and a named result file is initialized.
    /// g_TR_Corr is set from the state at the end.
    /// </summary>
    private void da_command_startanalysis(CommandProcessor cp, String quantResultsFileName,
  double usequal)
    {
      QUANT_QDB_MEMMAP quantDatabase = this.m_Qdb.GetQuantDB;
      String macroParam;
      macroParam = quantResultsFileName;
      bool useSpecialCpnds = (0 != Math.Round(usequal));

      qcomp_Init(m_QuantState, true, useSpecialCpnds);
      QUANT_STATE quant = m_QuantState;

      // Save MS off first since closing the qdb may destroy the pointer.
      quant.rsltFileName = macroParam;
      ushort nCpndsInDb = (ushort)quantDatabase.GetSizeInEntries();
      quant.nCpndsInDb = nCpndsInDb;
      if (useSpecialCpnds == false)
        quant.alternateHitIndex = 0;
      cp.SetScalar(CoreDA.g_CalPeaks, (double) nCpndsInDb);

      ushort ntimeRefCpnds;
      SpecialEntryCount(quantDatabase, 1, out ntimeRefCpnds);
      ushort nISTDs;
      SpecialEntryCount(quantDatabase, 2, out nISTDs);

      if (!string.IsNullOrEmpty(quant.rsltFileName))
      {
        QUANT_RSLTFILE_MEMMAP qResults = new QUANT_RSLTFILE_MEMMAP(quant.rsltFileName);
        // Any load failure is ignored, so a result file that does not exist yet is still
        // initialized from the database below.
        try
        {
          qResults.Load();
        }
        catch
        {
          // do not open the file because it did not previously exist
        }

        qResults.InitQuantResult(quantDatabase, (short)nCpndsInDb, (short)ntimeRefCpnds, nISTDs, quant.rsltFileName,
          useSpecialCpnds);
      }

      cp.SetScalar(CoreDA.g_TR_Corr, quant.istd_rt_ratio);
    }

    /// <summary>
    /// Type 1 counts entries marked as time references. Type 2 counts entries whose istd_peak_ is
    /// neither -1 nor 0. Any other type counts nothing. The database size is re-read on each loop
    /// test.
    /// </summary>
    private static void SpecialEntryCount(QUANT_QDB_MEMMAP quantDatabase, short cpndType, out ushort count)
    {
      count = 0;
      for (int i = 0; i < quantDatabase.GetSizeInEntries(); i++)
      {
        QUANT_CPNDENTRY cpnd = quantDatabase.dbRec[i];
        if ((cpndType == 1 && cpnd.IsTimeReference) || (cpndType == 2 && cpnd.istd_peak_ != -1 && cpnd.istd_peak_ != 0))
          count++;
      }
    }
    #endregion STARTANALYSIS Command

    #region STARTREPORT Command

    /// <summary>
    /// A missing argument 1 raises IDS_QUANT_NO_FILENAME instead of the generic null-parameter
    /// error.
    /// </summary>
    public static void da_command_startreport(CCpClient cpClient, OBJ_BASECLASS[] args)
    {
      CoreDA coreDA = cpClient.DORMEREXModule as CoreDA;
      CommandProcessor cp = cpClient.CP;
      String strFileName;
      if (OBJ_BASECLASS.CP_PARAM(args, 1) != null)
      {
        strFileName = OBJ_STRING.CP_STRINGPARAM(args, 1);
      }
      else
      {
        throw new CommandProcessorException("IDS_QUANT_NO_FILENAME", Properties.Resources.IDS_QUANT_NO_FILENAME);
      }

      coreDA.da_command_startreport(cp, strFileName);
    }

    /// <summary>
    /// Only FileNotFoundException from Load becomes the open-file error. The result and
    /// time-reference counts are then copied into scalars, and the file timestamp and calibration
    /// update time into strings.
    /// </summary>
    private void da_command_startreport(CommandProcessor cp, String quantResultsFileName)
    {
      QUANT_RSLTFILE_MEMMAP qReport = new QUANT_RSLTFILE_MEMMAP(quantResultsFileName);
      try
      {
        qReport.Load();
      }
      catch (FileNotFoundException)
      {
        throw new CommandProcessorException(MSDChemMessageID.SYSERR_OPENFILE_FAILED.ToString(),
          string.Format(Properties.Resources.SYSERR_OPENFILE_FAILED, quantResultsFileName));
      }
      QUANT_RSLTFILE_HDR report = qReport.header;
      cp.SetScalar(CoreDA.g_CalPeaks, report.NumberOfResults);
      cp.SetScalar(CoreDA.g_NTimeRefs, report.NumberOfTimeReferenceCompounds);

      String strDate;
      GetFileTimeStamp(quantResultsFileName, out strDate);
      cp.SetString("QT_TIMESTAMP$", strDate);
      cp.SetString("Q_CAL_UPDTIME$", report.env.db_timestamp.ToString());
    }
    #endregion STARTREPORT Command

    #region STARTSET Command

    public static void da_command_startset(CCpClient cpClient, OBJ_BASECLASS[] args)
    {
      CoreDA da = cpClient.DORMEREXModule as CoreDA;
      // The sort argument defaults to 0.
      da.StartSet(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 1, 0));
    }

    /// <summary>
    /// The sort method is tested on the unrounded argument, so only exactly 0 selects and 0.3
    /// sorts. Each call starts a fresh empty peak list and zeroes the group and peak counts.
    /// </summary>
    private void StartSet(double p1)
    {
      double method = Math.Round(p1);
      CoreDA.QUANT_INDIV_PEAK.sortMethod = (0 == p1) ? CoreDA.PeakSortMethod.select : CoreDA.PeakSortMethod.sort;

      if (m_qv_Int.listOfIndividualPeaks != null)
      {
        m_qv_Int.listOfIndividualPeaks = null;
      }
      m_qv_Int.listOfIndividualPeaks = new List<QUANT_INDIV_PEAK>();
      m_qv_Int.nGroups = 0;
      m_qv_Int.nPeaks = 0;
    }

    #endregion STARTSET Command

    #endregion Methods
  }
}
