/*
 * Recalibrates one calibration level of the open quant database from a quant result file. The
 * instance method first snapshots each database compound's level info into calInfoArray, including
 * a response ratio against its internal standard. It then reads each result record, matches it to
 * a database compound by name and hands both to RecalibrateDBRecord. Depending on m_RecalibParms,
 * that method updates the level response, average count and concentration, the target retention
 * time and the qualifier relative responses. Finally, the database timestamp is set when anything
 * changed, and summary statistics can be published as RECALSTAT.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.CPQuantitation;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Agilent.MassSpectrometry.MSDChem;
using CommandProcessorEx;
using Properties = CoreDA.Properties;


namespace DORMEREX
{
	public partial class CoreDA
	{

		public static void da_command_recalib(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			CommandProcessor commandProcessor = cpClient.CP;
			CoreDA thisIn = cpClient.DORMEREXModule as CoreDA;

			if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
			{
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 1));
			}
			string strRsltFileName = OBJ_STRING.CP_STRINGPARAM(args, 1);
			// A nonzero rounded second parameter requests the RECALSTAT statistics; omitted means
			// 0.
			ushort setStats = (ushort)(Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 2, (double)0)));

			thisIn.da_command_recalib(commandProcessor, strRsltFileName, setStats);
		}



		private void da_command_recalib(CommandProcessor cp, string strRsltFileName, ushort setStats)
		{
			// Recalibration needs an open database and throws when none is loaded.
			if (null == m_Qdb)
			{
				throw new CommandProcessorException("IDS_QUANT_NO_OPEN_DBFILE", Properties.Resources.IDS_QUANT_NO_OPEN_DBFILE);
			}


			QUANT_QDB_MEMMAP quantDatabase = m_Qdb.GetQuantDB;

			QUANT_ENVIRONMENT rsltEnv;
			short numCompounds, headerInfo;
			GetQuantHdrInfo(cp, out numCompounds, out headerInfo, strRsltFileName, out rsltEnv);

			double d;
			// Only the recalibration run type forces recalibrate mode. For any other run type,
			// whatever addOrRecal already holds is kept.
			cp.GetScalar("_RUNTYPE", out d);
			if ((int)Math.Round(d) == (int)RunTypeValues.RUNTYPEVAL_RECAL)
			{
				m_RecalibParms.addOrRecal = (short)RecalibValues.RECALVAL_RECAL;
			}

			//set up the array of calieration level information by compound database order
			QUANT_CALIB_LEVEL_INFO_WITHINDEX[] calInfoArray = new QUANT_CALIB_LEVEL_INFO_WITHINDEX[Math.Max((int)numCompounds, m_Qdb.GetQuantDB.dbRec.Count)];
			ushort calib_level_to_modify = (ushort)m_RecalibParms.level_to_modify;

			for (int j = 0; j < calInfoArray.Length; j++)
			{
				if (j >= m_Qdb.GetQuantDB.dbRec.Count)
					break;
				QUANT_CPNDENTRY cpdref = m_Qdb.GetQuantDB.dbRec[j];
				calInfoArray[j] = new QUANT_CALIB_LEVEL_INFO_WITHINDEX(cpdref.calib_level_info[calib_level_to_modify].AverageCounter,
					cpdref.calib_level_info[calib_level_to_modify].Concentration,
					cpdref.calib_level_info[calib_level_to_modify].Response,
					j);
				ushort u16RelatedCpndNum;
				// The ratio is taken before any record is modified, so it reflects the old level.
				// Example: response 200 and concentration 10, against an internal standard with
				// response 400 and concentration 20, gives (200/10)/(400/20) = 1.
				if (cpdref.istd_peak_ == 0 &&
					m_Qdb.GetQuantDB.GetRelatedIstdCpndNum((ushort)j,
					out u16RelatedCpndNum) && cpdref.istd_peak_ == 0)
				{
					//ratio of target compound response and target compound amount divided by istd response and istd amount
					//used until level response only adjusted for amount
					calInfoArray[j].ResponseRatio = calInfoArray[j].Response / calInfoArray[j].Concentration /
						(m_Qdb.GetQuantDB.dbRec[u16RelatedCpndNum].calib_level_info[calib_level_to_modify].Response / m_Qdb.GetQuantDB.dbRec[u16RelatedCpndNum].calib_level_info[calib_level_to_modify].Concentration);
				}
			}

			int numRecalibrated = 0;
			ushort numNotFound = 0;
			bool bConcChange = false;
			// numCompounds comes from the result file header and may differ from the database
			// size.
			for (short i = 0; i < numCompounds; i++)
			{
				QUANT_CPNDENTRY peak;
				string cpndName;

				//=========================== Consider compounds not found
				bool bCpndNotFoundNewLevel = false;
				QUANT_RSLT_FILE_REC rsltFileRecord;
				QUANT_ENVIRONMENT modifiedEnv;
				// Result records are read with 1-based numbers, hence i + 1.
				GetQuantResult(cp, out rsltFileRecord, (short)(i + 1), strRsltFileName, out modifiedEnv, (ushort)0);

				// An unidentified compound is always counted as not found. With a nonzero
				// addOrRecal it is skipped; with zero it goes on to have its level reset.
				if (0 == rsltFileRecord.rslt.primaryHit.identified)
				{
					++numNotFound;

					if (m_RecalibParms.addOrRecal != 0)
					{
						continue;
					}
					else
					{
						bCpndNotFoundNewLevel = true;
						bConcChange = true;
					}
				}

				//=========================== Match compounds in result file to compounds in Quant DB

				//extract compound name from DB
				qrslt_GetCompound(rsltFileRecord, out peak);
				cpndName = peak.CompoundName;

				//find the matching compound in the DB

				short listIndex;
				// listIndex is -1 when no database name matches. Such compounds are neither
				// updated nor counted as recalibrated.
				MatchCpndListByName(quantDatabase, cpndName, out listIndex);

				if (listIndex != -1)
				{		//should always be found
					if (!bCpndNotFoundNewLevel)
					{
						// Not-found compounds taking the new-level path are updated but not
						// counted as recalibrated.
						++numRecalibrated;
					}
					QUANT_CPNDENTRY quantref;
					quantDatabase.GetCompoundNumber((ushort)listIndex, out quantref);
					RecalibrateDBRecord(cp, quantref, rsltFileRecord.rslt, bCpndNotFoundNewLevel, (ushort)listIndex, calInfoArray);
				}
			} // x compound

			calInfoArray = null;

			CloseCpndFile();

			// The timestamp is set only when a level actually changed, either through a not-found
			// reset or through at least one recalibration.
			if (bConcChange || 0 < numRecalibrated)
			{
				//   mark document dirty if recalibrated
				qutil_SetQuantDatabaseTimeStamp(cp, quantDatabase);
			}

			//	recalibration statistics: compounds in library; compounds in result; compounds recalibrated; compounds neither recalibrated nor not found.
			if (setStats != 0)
			{
				// The library size is read after updates, but recalibration does not add or remove
				// entries.
				ushort numCpndsInLibrary = (ushort)(m_Qdb.GetQuantDB).GetSizeInEntries();
				OBJ_SCALARARRAY recalStats;
				OBJ_SCALARARRAY.OBJOP_CREATE(4, out recalStats);
				recalStats[0] = (double)(numCpndsInLibrary);
				recalStats[1] = (double)(numCompounds);
				recalStats[2] = (double)(numRecalibrated);
				// Example: 10 result compounds, 6 recalibrated and 2 not found gives 2. Identified
				// compounds with no name match land in this slot.
				recalStats[3] = (double)(numCompounds - numRecalibrated - (int)numNotFound);
				cp.SetObject("RECALSTAT", recalStats);
			}

			CloseCpndFile();
		}


		/// <summary>
		/// Applies one result record to one database compound at the level given by
		/// m_RecalibParms.level_to_modify. u16CPND is the compound's database index and also
		/// indexes calInfoArray.
		/// </summary>
		void RecalibrateDBRecord(CommandProcessor cp, QUANT_CPNDENTRY compoundEntry, QUANT_RESULTS result, bool bNotFoundNewLevelCase,
			ushort u16CPND, QUANT_CALIB_LEVEL_INFO_WITHINDEX[] calInfoArray)
		{
			ushort level = (ushort)(m_RecalibParms.level_to_modify);

			if (bNotFoundNewLevelCase)
			{
				// In the not-found new-level case, the level is cleared to the null response with
				// a count of 0. Its concentration is set to the internal-standard or compound
				// amount, and nothing else changes.
				compoundEntry.SetLevelResponse(level, QUANT_CPNDENTRY.QUANT_NULL_RESPONSE);
				compoundEntry.SetLevelAverageCount(level, 0);

				double newAmt = compoundEntry.IsIstd ? m_RecalibParms.istdAmt : m_RecalibParms.cpndAmt;
				compoundEntry.SetLevelConcentration(level, newAmt);
				return;
			}

			// An unidentified or qdel-flagged hit leaves the entry unchanged.
			if (result.primaryHit.identified == 0 || result.primaryHit.qdel != 0)
			{
				return;
			}

			// The response block runs when a response mode is chosen, or always in add mode.
			if (m_RecalibParms.resp_avg_repl != 0 || m_RecalibParms.addOrRecal == (short)RecalibValues.RECALVAL_ADD)
			{
				double oldResponse = compoundEntry.GetLevelResponse(level);
				ushort oldAverageCounter = compoundEntry.GetLevelAverageCount(level);

				// A level with no existing info cannot be averaged, so replacement is forced.
				short actual_resp_avg_repl = compoundEntry.LevelInfoExists(level)
					? m_RecalibParms.resp_avg_repl : (short)RespAvgReplValues.RESPAVGREPLVAL_REPL;

				// Example of averaging: an old response of 100 with a count of 3 and a new hit of
				// 200 gives (300 + 200) / 4 = 125.
				double newResponse = actual_resp_avg_repl == (short)RespAvgReplValues.RESPAVGREPLVAL_AVG
					? (((oldResponse * oldAverageCounter) + result.primaryHit.response) / (oldAverageCounter + 1.0))
					: result.primaryHit.response;

				ushort relatedCpndNum;

				//calculate the non-Istd compound response
				if ((compoundEntry.istd_peak_ == 0) && (m_Qdb.GetQuantDB).GetRelatedIstdCpndNum(u16CPND, out relatedCpndNum))
				{
					// For a compound with a related internal standard, the hit's response is
					// discarded. It is rebuilt from the snapshot ratio times this concentration
					// times the standard's current response-to-concentration ratio. Example: ratio
					// 1, concentration 10, standard response 500 and concentration 20 give 250.
					// The standard's values are read as currently stored, so they may already be
					// updated if it came earlier in this pass.
					QUANT_CPNDENTRY Istd;

					m_Qdb.GetQuantDB.GetCompoundNumber(relatedCpndNum, out Istd);

					double istdResponse = Istd.GetLevelResponse(level);

					double istdConc = Istd.GetLevelConcentration(level);

					double cpndConc = compoundEntry.GetLevelConcentration(level);

					newResponse = (calInfoArray[u16CPND].ResponseRatio * cpndConc * (istdResponse / istdConc));
					compoundEntry.SetLevelResponse(level, newResponse);

					//  istd and cpnd are the same lvl (for fixed lvls only)
				}
				else if ((compoundEntry.istd_peak_ != 0) ||
					!(m_Qdb.GetQuantDB).GetRelatedIstdCpndNum(u16CPND, out relatedCpndNum))
				{
					// Internal standards and compounds without a related standard take the
					// averaged or replaced hit response directly.
					compoundEntry.SetLevelResponse(level, newResponse);
				}

				// Averaging increments the count but stops at ushort.MaxValue, so it cannot wrap
				// to 0. Replacement resets the count to 1, and any other mode value keeps the old
				// count.
				ushort newAverageCounter = oldAverageCounter;

				if (actual_resp_avg_repl == (int)RespAvgReplValues.RESPAVGREPLVAL_AVG &&
					oldAverageCounter != ushort.MaxValue)
				{
					newAverageCounter = (ushort)(oldAverageCounter + 1);

				}
				else if (actual_resp_avg_repl == (int)RespAvgReplValues.RESPAVGREPLVAL_REPL)
				{
					newAverageCounter = 1;
				}


				compoundEntry.SetLevelAverageCount(level, newAverageCounter);

				//  update istd & sample amount if calibrating
				if (m_RecalibParms.addOrRecal == (int)RecalibValues.RECALVAL_ADD)
				{
					// The new concentration is set after the response was computed, so the
					// internal-standard branch above used the previous concentration.
					double newAmt = compoundEntry.IsIstd ? m_RecalibParms.istdAmt : m_RecalibParms.cpndAmt;

					compoundEntry.SetLevelConcentration(level, newAmt);
					compoundEntry.SampleIstdConc = m_RecalibParms.istdAmt;
				}
			} // responses

			// rt modifications

			if (m_RecalibParms.rt_avg_repl != 0 && m_RecalibParms.addOrRecal == (int)RecalibValues.RECALVAL_RECAL)
			{
				uint oldRT = compoundEntry.TargetRTMsec;
				uint newRT = m_RecalibParms.rt_avg_repl == (short)RtAvgReplValues.RTAVGREPLVAL_AVG
					? (uint)((oldRT * 3.0 + result.primaryHit.tgt_rt) / 4.0)
					: result.primaryHit.tgt_rt;

				compoundEntry.TargetRTMsec = newRT;
			}

			// qualifier modification only 

			if (m_RecalibParms.repl_qual_ion_rel_resp && m_RecalibParms.addOrRecal == (int)RecalibValues.RECALVAL_RECAL)
			{
				// Each of the three qualifier responses is stored relative to the primary
				// response. A zero primary response stores 0 instead of dividing.
				for (ushort u16qual = 0; u16qual < 3; u16qual++)
				{
					double newQualResp = result.primaryHit.response == 0.0 ? 0.0
						: result.primaryHit.qualifier_resp[u16qual] / result.primaryHit.response;

					compoundEntry.SetQualifierRelResp(u16qual, newQualResp);
				}
			}
		} // RecalibrateDBRecord



		private static void CloseCpndFile()
		{
		}

		/// <summary>
		/// Scans the database linearly with a case-insensitive comparison. With duplicate names the
		/// first index wins, and -1 means no match.
		/// </summary>
		private static void MatchCpndListByName(QUANT_QDB_MEMMAP quantDatabase, string name,
			out short cpndLocation)
		{
			ushort count = (ushort)(quantDatabase.GetSizeInEntries());

			cpndLocation = -1;
			for (ushort i = 0; i < count; i++)
			{
				QUANT_CPNDENTRY compound;
				quantDatabase.GetCompoundNumber(i, out compound);

				string compoundName = compound.CompoundName;
				if (0 == String.Compare(compoundName, name, true))
				{
					cpndLocation = (short)i;
					break;
				}
			}
		}


	} // CoreDA
} // DORMEREX
