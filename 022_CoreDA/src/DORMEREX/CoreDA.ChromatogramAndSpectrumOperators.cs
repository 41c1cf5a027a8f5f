/*
 * Implements command-processor operators on chromatogram and mass spectrum objects: adding or
 * subtracting chromatograms, scaling or transforming signals, picking single values or spectra,
 * and moving chromatograms between multi-signal objects. The public static entry points get the
 * CoreDA module and CommandProcessor from a CCpClient and hand typed operands to private workers.
 * Each scaling worker builds a result sized like the operand, copies attributes per signal, calls
 * InitPut, writes points through a per-operation helper, then calls FinPut. Insert, pull-out and
 * join move signal references between objects and null the old slot; insert and join then delete
 * the source variable by name.
 */
namespace DORMEREX
{
	using Agilent.MassSpectrometry;
	using Agilent.MassSpectrometry.MSDChem;
	using System;
	using System.Collections.Generic;

	public partial class CoreDA
	{
		/// <summary>
		/// Pairs signals by index up to the smaller count, so 3 signals in r and 2 in s give a
		/// 2-signal result. For each pair it walks S's own points over the abscissa range both
		/// signals share and adds R's value interpolated at each S abscissa, negated when subtract
		/// is true. The result therefore takes S's sampling. cp is not used.
		/// </summary>
		private static void ChromatogramAddSubtract(CommandProcessor cp, OBJ_CHROMATOGRAM r, OBJ_CHROMATOGRAM s, bool subtract, out OBJ_CHROMATOGRAM theObjChromatogramResult)
		{
			int numSignalR = r.pChromatograms.Count;
			int numSignalS = s.pChromatograms.Count;
			int numChromGrams = Math.Min(numSignalR, numSignalS);
			ObjChromatogramCreate(out OBJ_CHROMATOGRAM objChromatogramResult, null, numChromGrams);
			double ordinateS = 0.0;
			uint numPoints;
			// One interpolator serves all signals; it is reinitialized from R's signal at the top
			// of each iteration.
			INTERPOLATOR_STATE op1State = new INTERPOLATOR_STATE();
			// generate the added (or subtracted) chromatograms
			for (int i = 0; i < numChromGrams; i++)
			{
				op1State.initializeinterpolator(r.pChromatograms[i]);

				// The result is sized to S's point count because output abscissas come from S;
				// points outside the overlap are not put, so fewer points than allocated may be
				// written.
				numPoints = s.pChromatograms[i].GetSize();
				r.pChromatograms[i].GetAbscissaRange(out var rlow, out var rhigh);
                s.pChromatograms[i].GetAbscissaRange(out var slow, out var shigh);
				// Overlap example: R spanning 1.0–5.0 and S spanning 2.0–6.0 give absciss1 2.0 and
				// absciss2 5.0.
				double absciss1 = Math.Max(slow, rlow);
				double absciss2 = Math.Min(shigh, rhigh);

				OBJ_CHROMATOGRAM chromResultLocal = objChromatogramResult;
                chromResultLocal.pChromatograms[i].SetNumPoints(numPoints);
                chromResultLocal.pChromatograms[i].InitPut();

				double absciss = TAB_HUGE_VAL;
                // advance to the absciss that is closest to start
                int j = 0;
                // Linear scan for the first S point at or after the overlap start. If none is
                // found, j ends equal to numPoints and ordinateS stays 0.
                while (j < (int)numPoints)
				{
                    s.pChromatograms[i].GetXData(j, out absciss);
                    // only if absciss greater than start
                    if (absciss >= absciss1)
                    {
                        break;
                    }
                    j++;
                }
                // get the S ordinate
                if (j < (int)numPoints)
                {
                    s.pChromatograms[i].GetYData(j, out ordinateS);
                }

				Dictionary<double, double> chromData = new Dictionary<double, double>();
				// The end bound is exclusive, so an S point exactly at absciss2 is not written.
				while (absciss < absciss2)
				{
                    double ordinateR = op1State.Interpolate(absciss);
                    if (subtract)
                    {
                        ordinateR = -ordinateR;
                    }

                    // Clip to the int32 range if necessary.
                    double dTotIntensity = ordinateR + ordinateS;
					// The sum is clamped to the Int32 range before Truncate, so 3.0e9 becomes
					// 2147483647.
					if (dTotIntensity > 2147483647.0)
					{
						dTotIntensity = 2147483647.0;
					}
					else if (dTotIntensity < -2147483648.0)
					{
						dTotIntensity = -2147483648.0;
					}
					try
					{
						// Dictionary.Add throws on a repeated key, so the catch is reached only
						// when an abscissa repeats within one signal. chromData is not read
						// anywhere else.
						chromData.Add(absciss, Truncate(dTotIntensity));
					}
					catch
					{
						System.Windows.Forms.MessageBox.Show("Add-Subtract Debug Problem");
					}
                    // Each point goes in as two PutData calls, abscissa first and ordinate second,
                    // between InitPut and FinPut.
                    chromResultLocal.pChromatograms[i].PutData(absciss);
                    chromResultLocal.pChromatograms[i].PutData(Truncate(dTotIntensity));
                    ++j;
                    // Advancing j loads the next S point; its abscissa drives the loop test.
                    s.pChromatograms[i].GetXData(j, out absciss);
                    s.pChromatograms[i].GetYData(j, out ordinateS);
                } // while

                chromResultLocal.pChromatograms[i].FinPut();
                string cchText;
                ushort theFlag;
                // Origin text and modification flag record the operation: 1 for a sum, 2 for a
                // difference. Contents and earlier modifications come from S, not R.
                if (subtract)
                {
                    cchText = global::CoreDA.Properties.Resources.IDS_DACOR_CHROM_DIFF;
                    theFlag = 2;
                }
                else
                {
                    cchText = global::CoreDA.Properties.Resources.IDS_DACOR_CHROM_SUM;
                    theFlag = 1;
                }
                chromResultLocal.pChromatograms[i].SetOrigin(cchText);
                chromResultLocal.pChromatograms[i].SetContents(s.pChromatograms[i].GetContents());
                chromResultLocal.pChromatograms[i].DataModificationsUnion(s.pChromatograms[i].DataModifications);
                chromResultLocal.pChromatograms[i].DataModificationsFlag(theFlag);
            } // for (int i=0; i < total_num_chromatogram; i++)

            theObjChromatogramResult = objChromatogramResult;

            return;
		}

		/// <summary>
		/// Swaps the operands so ChromatogramScalarMultiply always gets the scalar first;
		/// ScalarTimesChromatogram passes them in the order given.
		/// </summary>
		public static void ChromatogramTimesScalar(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult)
		{
			CoreDA d = cpClient.DORMEREXModule as CoreDA;
			CommandProcessor cp = cpClient.CP;
			d.ChromatogramScalarMultiply(cp, operand2, operand1, out cpResult);
		}
		public static void ScalarTimesChromatogram(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult)
		{
			CoreDA d = cpClient.DORMEREXModule as CoreDA;
			CommandProcessor cp = cpClient.CP;
			d.ChromatogramScalarMultiply(cp, operand1, operand2, out cpResult);
		}
		/// <summary>
		/// The casts throw if the operands are of other types, and a zero scalar is rejected. Time
		/// resolution is fetched, but with operation 1 only the multiply path runs, so it does not
		/// affect the values.
		/// </summary>
		public void ChromatogramScalarMultiply(CommandProcessor cp, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult)
		{
			OBJ_SCALAR objScalar1 = (OBJ_SCALAR)operand1;
			OBJ_CHROMATOGRAM objChromatogramOperand = (OBJ_CHROMATOGRAM)operand2;
			double tValue = objScalar1.Value;

			if (tValue == 0.0)
			{
				throw new CommandProcessorException("IDS_APLIC_ILL_TO_MULTBY0", global::CoreDA.Properties.Resources.IDS_APLIC_ILL_TO_MULTBY0);
			}
			double dScaleFactor = DataFileUtilities.GetTimeResolutionInMinutes(cp);
			ChromatogramScalingOp(objChromatogramOperand, out OBJ_CHROMATOGRAM objChromatogramResult, tValue, 0.0, 0, 1, dScaleFactor);

			cpResult = objChromatogramResult;
		}
		/// <summary>
		/// operation 1 multiplies by scalar, 2 applies a linear transform to x or y as chosen by
		/// xfmFlag, and 3 normalizes so the largest ordinate becomes scalar. Any other value
		/// allocates points but puts none. Every result signal gets modification flag 4 whatever
		/// the operation.
		/// </summary>
		private void ChromatogramScalingOp(OBJ_CHROMATOGRAM objChromatogramOperand, out OBJ_CHROMATOGRAM cpResult, double scalar, double offset, short xfmFlag, short operation,
											double scaleFactor)
		{
			ObjChromatogramCreate(out OBJ_CHROMATOGRAM objChromatogramResult, null, objChromatogramOperand.pChromatograms.Count);

			for (int index = 0; index < objChromatogramOperand.pChromatograms.Count; index++)
			{
                objChromatogramResult.pChromatograms[index].SetNumPoints(objChromatogramOperand.pChromatograms[index].GetSize());
                objChromatogramResult.pChromatograms[index].SetContents(objChromatogramOperand.pChromatograms[index].GetContents());
                objChromatogramResult.pChromatograms[index].SetOrigin(objChromatogramOperand.pChromatograms[index].GetOrigin());
                objChromatogramResult.pChromatograms[index].DataModificationsUnion(objChromatogramOperand.pChromatograms[index].DataModifications);
                objChromatogramResult.pChromatograms[index].DataModificationsFlag(4);
                objChromatogramResult.pChromatograms[index].InitPut();

                switch (operation)
				{
					case 1:
                        MultiplyChromatogramByConstant(objChromatogramResult.pChromatograms[index], objChromatogramOperand.pChromatograms[index], scalar);
						break;
					case 2:
                        TransformChromatogram(objChromatogramResult.pChromatograms[index], objChromatogramOperand.pChromatograms[index], xfmFlag, scalar, offset, scaleFactor);
						break;
					case 3:
                        objChromatogramOperand.pChromatograms[index].GetOrdinateRange(out _, out var iDataMax);

						// Normalize example: a maximum of 500 and a scalar of 100 give a factor of
						// 0.2, so 500 maps to 100. A signal whose maximum is 0 gets factor 0.
						var factor = iDataMax == 0.0 ? 0.0 : scalar / iDataMax;

                        MultiplyChromatogramByConstant(objChromatogramResult.pChromatograms[index], objChromatogramOperand.pChromatograms[index], factor);
						break;
				}
                objChromatogramResult.pChromatograms[index].FinPut();
            }
			cpResult = objChromatogramResult;
		}

		/// <summary>
		/// Copies each time unchanged and writes the intensity scaled by StickyMult, again as an
		/// abscissa/ordinate PutData pair.
		/// </summary>
		private static void MultiplyChromatogramByConstant(Chromatogram chromatogramResult, Chromatogram operand, double factor)
		{
			uint numPointsChromatogram = operand.GetSize();
			for (uint j = 0; j < numPointsChromatogram; j++)
			{
				operand.GetXData((int)j, out var time);
                operand.GetYData((int)j, out var intensity);
                StickyMult(intensity, factor, out var integer);
                chromatogramResult.PutData(time);
                chromatogramResult.PutData(integer);
            }
		}
        /// <summary>
        /// index 0 transforms the abscissa as m*x + b; any other value transforms the ordinate the
        /// same way. For x, b is first divided by the time resolution, so b 0.5 with resolution
        /// 0.01 becomes 50.
        /// </summary>
        private static void TransformChromatogram(Chromatogram chromatogramRslt, Chromatogram operand, short index, double m, double b, double dTimeResolutionInMinutes)
		{
			if (index == 0)
			{
				b = b / dTimeResolutionInMinutes;
			}
            uint numPoints = operand.GetSize();
            for (int j = 0; j < (int)numPoints; j++)
			{
                operand.GetXData(j, out var d1);
				operand.GetYData(j, out var d2);

				double out1;
				double out2;
				if (index == 0)
				{
					out1 = b + (m * d1);
					out2 = d2;
				}
				else
				{
					out1 = d1;
					out2 = b + (m * d2);
				}
                chromatogramRslt.PutData(out1);
                chromatogramRslt.PutData(out2);
            }
			// After an x transform, the inverse transform coefficients are recomputed from the
			// operand's. Example: operand coefficients (0.01, 0), m 2 and raw b 50 give b restored
			// to 0.5, xslope 0.005 and xint -0.0025.
			if (index == 0)
			{
				operand.GetInverseXfmCoeffs(out var d1, out var d2);

				double xslope;
				if (m != 0.0)
				{
					xslope = d1 / m;
				}
				else
				{
					// an arbitrary value when the scale factor is zero
					xslope = 1.0;
				}
				// convert the offset back to the original time units
				b = b * dTimeResolutionInMinutes;

				double xint = d2 - (b * xslope);

                chromatogramRslt.SetInverseXfmCoeffs(xslope, xint);
            }
		}

        /// <summary>
        /// Inserts the source's single signal at a clamped 1-based position and throws when the
        /// source holds more than one. With 3 destination signals, index 0 or 1 goes to slot 0, 2
        /// goes to slot 1, and 5 appends at slot 3.
        /// </summary>
        private void ObjChromatogramInsert(CommandProcessor cp, int iIndex1Based, OBJ_CHROMATOGRAM objChromatogramDestination, string strSourceName, OBJ_CHROMATOGRAM objChromatogramSource)
		{
			if (objChromatogramSource.pChromatograms.Count > 1)
			{
				throw new CommandProcessorException("ERR_DA_MUST_BE_SINGLE_CHRO", global::CoreDA.Properties.Resources.ERR_DA_MUST_BE_SINGLE_CHRO);
			}

			int saveIndex = iIndex1Based <= 1 ? 0 : objChromatogramDestination.pChromatograms.Count < iIndex1Based
                ? objChromatogramDestination.pChromatograms.Count
                : iIndex1Based - 1;
            // Insert a new chromatogram into the OBJ_CHROMATOGRAM
            ObjChromatogramSetSize(objChromatogramDestination, objChromatogramDestination.pChromatograms.Count + 1);
			// Move pointer in OBJ_CHROMATOGRAM after insert point
			for (int i = objChromatogramDestination.pChromatograms.Count - 1; i >= saveIndex + 1; i--)
			{
				objChromatogramDestination.pChromatograms[i] = objChromatogramDestination.pChromatograms[i - 1];
			}

			// insert new chromatograms
			objChromatogramDestination.pChromatograms[saveIndex] = objChromatogramSource.pChromatograms[0];
			objChromatogramSource.pChromatograms[0] = null; // or we will destroy a shared object...

			// Finish off
			cp.DelVariable(strSourceName);
		}

		/// <summary>
		/// Grows the list by appending nulls or shrinks it by removing from the end. It returns
		/// false only for a requested size of zero, leaving the list unchanged. Callers must fill
		/// any new null slots.
		/// </summary>
		private static bool ObjChromatogramSetSize(OBJ_CHROMATOGRAM objChromatogram, int iNumSignals)
		{
			// Set the chromatogram list to iNumSignals
			// Allocate chromatograms if required.
			if (iNumSignals == 0)
			{
				// Do not allow zero.
				return false;
			}

			if (objChromatogram.pChromatograms == null)
			{
				// No existing chromatograms, set it up!
                objChromatogram.pChromatograms.Clear();
				for (int i = 0; i < iNumSignals; i++)
				{
					objChromatogram.pChromatograms.Add(null);
				}
			}
			else
			{
				// Have allocated the chromatogram, WARNING, can not mix allocated
				// And non-allocated chromatograms in a OBJ_CHROMATOGRAM !!
				int iOldNumChromatograms = objChromatogram.pChromatograms.Count;
				if (iNumSignals == iOldNumChromatograms)
				{
					// No change
					return true;
				}
				else if (iNumSignals > iOldNumChromatograms)
				{
					for (int i = iOldNumChromatograms; i < iNumSignals; i++)
					{
						objChromatogram.pChromatograms.Add(null);
					}
				}
				else if (iNumSignals < iOldNumChromatograms)
				{
					objChromatogram.pChromatograms.RemoveRange(iNumSignals, iOldNumChromatograms - iNumSignals);
				}
			}
			return true;
		}

		/// <summary>
		/// Requires at least two signals and a 1-based index within range. Moves the chosen signal
		/// into a new one-signal object stored under strDestinationName and closes the gap in the
		/// source. strSourceName is not used.
		/// </summary>
		private static void ObjChromatogramPullOut(CCpClient cpClient, OBJ_CHROMATOGRAM objChromatogramSource, uint ulIndex1Based, string strSourceName, string strDestinationName)
		{
            OBJ_CHROMATOGRAM objChromatogramResult;
			var cp = cpClient.CP;
			var numChromatogram = (uint)objChromatogramSource.pChromatograms.Count;
			if (numChromatogram < 2)
			{
				throw new CommandProcessorException("ERR_DA_MUST_BE_MULTI_CHRO", global::CoreDA.Properties.Resources.ERR_DA_MUST_BE_MULTI_CHRO);
			}
			if (ulIndex1Based < 1 || ulIndex1Based > numChromatogram)
			{
				throw new CommandProcessorException("IDS_APLIC_INDEX_ERR", global::CoreDA.Properties.Resources.IDS_APLIC_INDEX_ERR);
			}
			var ulIndex0Based = ulIndex1Based - 1;
            ObjChromatogramCreate(out objChromatogramResult, null, 1);
            objChromatogramResult.pChromatograms[0] = null;

			objChromatogramResult.pChromatograms[0] = objChromatogramSource.pChromatograms[(int)ulIndex0Based];
			objChromatogramSource.pChromatograms[(int)ulIndex0Based] = null;

			// Now, shuffle chromagrams from ulIndex0Based+1 to end, up by one...
			for (int i = (int)ulIndex0Based; i < numChromatogram - 1; i++)
			{
				objChromatogramSource.pChromatograms[i] = objChromatogramSource.pChromatograms[i + 1];
			}
			objChromatogramSource.pChromatograms.RemoveAt(objChromatogramSource.pChromatograms.Count - 1);

			cp.SetObject(strDestinationName, objChromatogramResult);
		}

		/// <summary>
		/// Appends object 2's signals to object 1 in their order, nulls object 2's slots and then
		/// deletes object 2's variable.
		/// </summary>
		private static void ObjChromatogramJoin(CommandProcessor cp, OBJ_CHROMATOGRAM objChromatogram1, string pObj2Name, OBJ_CHROMATOGRAM objChromatogram2)
		{
			var iInitialNumChromatograms = objChromatogram1.pChromatograms.Count;
			var iObj1NewSize = iInitialNumChromatograms + objChromatogram2.pChromatograms.Count;
            ObjChromatogramSetSize(objChromatogram1, iObj1NewSize);
			for (int j = iInitialNumChromatograms; j < iObj1NewSize; j++)
			{
				objChromatogram1.pChromatograms[j] = objChromatogram2.pChromatograms[j - iInitialNumChromatograms];
				objChromatogram2.pChromatograms[j - iInitialNumChromatograms] = null;
			}

			cp.DelVariable(pObj2Name);
		}

		/// <summary>
		/// Arguments are read from position 1. Index and dimension are rounded to the nearest
		/// integer with Math.Round, which rounds halves to even, so 2.6 gives 3 and 2.5 gives 2.
		/// </summary>
		public static void MassSpectrumScalarSelect(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
		{
			var cp = cpClient.CP;
			var objMS = (OBJ_MS)OBJ_BASECLASS.CP_PARAM(args, 1);
			var index = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 2));
			var dimension = (short)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 3));

			SelectMsVal(objMS, index, dimension, out var val);

			OBJ_SCALAR objScalarResult;
			OBJ_SCALAR.OBJOP_CREATE(val, out objScalarResult);
			cpResult = objScalarResult;
		}

		/// <summary>
		/// dimension 0 returns the abscissa and 1 returns the ordinate at a 0-based index. Only the
		/// first spectrum of the object is consulted.
		/// </summary>
		private static void SelectMsVal(OBJ_MS objMS, int index, short dimension, out double value)
		{
			if (dimension < 0 || dimension > 1)
			{
				throw new CommandProcessorException("IDS_APLIC_0_OR_1", global::CoreDA.Properties.Resources.IDS_APLIC_0_OR_1);
			}
			var currentMassSpectrum = objMS.pMassSpectra[0];
			if (index < 0 || index >= currentMassSpectrum.GetSize())
			{
				throw new CommandProcessorException("IDS_APLIC_INDEX_ERR", global::CoreDA.Properties.Resources.IDS_APLIC_INDEX_ERR);
			}
			if (dimension == 0)
			{
				currentMassSpectrum.GetXData(index, out value);
			}
			else
			{
				currentMassSpectrum.GetYData(index, out value);
			}
		}

		/// <summary>
		/// The index here is 1-based. The result is a one-spectrum object whose slot holds a new
		/// MassSpectrum built from the selected one.
		/// </summary>
		public static void MassSpectrumSpectrumSelect(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
		{
			var cp = cpClient.CP;
			var objMS = OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_MS;
			var index = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 2));

			if (index < 1 || index > objMS.pMassSpectra.Count)
			{
				throw new CommandProcessorException("IDS_APLIC_INDEX_ERR", global::CoreDA.Properties.Resources.IDS_APLIC_INDEX_ERR);
			}

			ObjMsCreate(cp, out var objMSRslt, null, 1);
			objMSRslt.pMassSpectra[0] = new MassSpectrum(objMS.pMassSpectra[index - 1]);

			cpResult = objMSRslt;
		}

		/// <summary>
		/// With a source, the count and each spectrum come from it; without one, iNewNumSpectra
		/// empty spectra are made. Each gets its draw method from the command-processor variable.
		/// </summary>
		private static void ObjMsCreate(CommandProcessor cp, out OBJ_MS objMSNew, OBJ_MS objMSSource, int iNewNumSpectra)
		{
			int iNumSpectra = objMSSource == null ? iNewNumSpectra : objMSSource.pMassSpectra.Count;
			OBJ_MS.OBJOP_CREATE((ushort)iNumSpectra, out objMSNew);

			for (int i = 0; i < iNumSpectra; i++)
			{
				objMSNew.pMassSpectra[i] = objMSSource == null ? new MassSpectrum() : new MassSpectrum(objMSSource.pMassSpectra[i]);
				GetDrawMethodFromVar(cp, objMSNew.pMassSpectra[i]);
			}
		}

		/// <summary>
		/// Reads the scalar named by g_MsCont. A missing variable or a value that truncates to 0
		/// gives method 1; any other value gives 2. The (int) cast truncates, so 0.7 counts as 0.
		/// </summary>
		private static void GetDrawMethodFromVar(CommandProcessor cp, MassSpectrum massSpectrum)
		{
			if (cp.TryGetScalar(g_MsCont, out var val))
			{
				if ((int)val == 0)
				{
					massSpectrum.SetDrawMethod(1); //draw vertical
				}
				else
				{
					massSpectrum.SetDrawMethod(2); //draw continuous
				}
			}
			else
			{
				massSpectrum.SetDrawMethod(1); //draw vertical
			}
		}

		/// <summary>
		/// args[0] supplies the new spectrum and args[1] is the target, indexed by the 1-based
		/// scalar in argument 3. When the same reference already fills the slot, it returns with a
		/// null result. Otherwise it stores a new spectrum built from the source and returns
		/// args[0]. The range error reports the 1-based index.
		/// </summary>
		public static void MassSpectrumEltAssign(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
		{
			var cp = cpClient.CP;
			cpResult = null;
			var index = (int)OBJ_SCALAR.CP_SCALARPARAM(args, 3) - 1;

			OBJ_MS objMSOperand1 = args[1] as OBJ_MS;
			OBJ_MS objMSOperand0 = args[0] as OBJ_MS;

			if (index < 0 || index >= objMSOperand1.pMassSpectra.Count)
			{
				throw new CommandProcessorException("ERR_DA_RANGE", string.Format(global::CoreDA.Properties.Resources.ERR_DA_RANGE, (index + 1)));
			}

			var originalMsCpy = objMSOperand1.pMassSpectra[index];
			var sourceMsCpy = objMSOperand0.pMassSpectra[0];

			if (originalMsCpy == sourceMsCpy)
			{
				// the same spectrum is already in place
				return;
			}
			else
			{
				cpResult = args[0];
				objMSOperand1.pMassSpectra[index] = new MassSpectrum(sourceMsCpy);
			}
		}

		/// <summary>
		/// Both multiply entry points pass the scalar first and the spectrum object second, so
		/// scalar*spectrum and spectrum*scalar behave the same.
		/// </summary>
		public static void ScalarTimesMassSpectrum(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult)
		{
			CoreDA cDA = cpClient.DORMEREXModule as CoreDA;
			CommandProcessor cp = cpClient.CP;
            // Make commutative.
            cDA.MassSpectrumScalarMultiply(cp, (OBJ_SCALAR)operand1, operand2 as OBJ_MS, out var objMs);

			cpResult = objMs;
		}

		public void MassSpectrumTimesScalar(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult)
		{
            MassSpectrumScalarMultiply(cpClient.CP, (OBJ_SCALAR)operand2, operand1 as OBJ_MS, out var objMs);
			cpResult = objMs;
		}

        /// <summary>
        /// A zero factor is rejected. The m/z resolution is passed on but only operation 2 uses it.
        /// </summary>
        private void MassSpectrumScalarMultiply(CommandProcessor cp, OBJ_SCALAR scaleFactor, OBJ_MS objMS, out OBJ_MS cpResult)
		{
            double dScaleFactor = scaleFactor.Value;
			if (dScaleFactor == 0.0)
			{
				throw new CommandProcessorException("IDS_APLIC_ILL_TO_MULTBY0", global::CoreDA.Properties.Resources.IDS_APLIC_ILL_TO_MULTBY0);
			}
			double mzResolutionInAMU = DataFileUtilities.GetMZResolutionInAMU(cp);
			MassSpectrumScalingOp(mzResolutionInAMU, objMS, out cpResult, dScaleFactor, 0.0, 0, 1);
        }

        /// <summary>
        /// Follows the same pattern as the chromatogram scaling, but attributes come through
        /// MsAttributeInherit with a modification string naming the operation. The point count is
        /// cast to ushort.
        /// </summary>
        private void MassSpectrumScalingOp(double dMZResolutionInAMU, OBJ_MS objMSOperand, out OBJ_MS objMSResult, double scalar, double offset, short xfmFlag, short operation)
		{
            OBJ_MS.OBJOP_CREATE((ushort)objMSOperand.pMassSpectra.Count, out var objMS);
			for (int index = 0; index < objMSOperand.pMassSpectra.Count; index++)
			{
				string modificationsString;
				switch (operation)
				{
					case 1:
						modificationsString = "MULT";
						break;
					case 2:
						modificationsString = "TRANSFORM";
						break;
					case 3:
						modificationsString = "NORM";
						break;
					default:
						modificationsString = string.Empty;
						break;
				}
				// A one-element guide array means CombineContents receives null as its second
				// guide.
				MassSpectrum[] guideObjMs = new[] { objMSOperand.pMassSpectra[index] };
                MsAttributeInherit(objMS.pMassSpectra[index], guideObjMs, modificationsString);
                objMS.pMassSpectra[index].SetNumPoints((ushort)objMSOperand.pMassSpectra[index].GetSize());
                objMS.pMassSpectra[index].InitPut();
				switch (operation)
				{
					case 1:
                        MultiplyMassSpectrumByConstant(objMS.pMassSpectra[index], objMSOperand.pMassSpectra[index], scalar);
						break;
					case 2:
                        TransformMassSpectrum(objMS.pMassSpectra[index], objMSOperand.pMassSpectra[index], xfmFlag, scalar, offset, dMZResolutionInAMU);
						break;
					case 3:
                        objMSOperand.pMassSpectra[index].GetOrdinateRange(out _, out var iDataMax);

						var factor = iDataMax == 0.0 ? 0.0 : scalar / iDataMax;

                        MultiplyMassSpectrumByConstant(objMS.pMassSpectra[index], objMSOperand.pMassSpectra[index], factor);
						break;
				}
                objMS.pMassSpectra[index].FinPut();
            }
			objMSResult = objMS;
        }

		/// <summary>
		/// Copies contents, origin, draw method, modifications and modification string from the
		/// first guide, then passes it and any second guide to CombineContents. An empty array
		/// leaves the result untouched.
		/// </summary>
		private static void MsAttributeInherit(MassSpectrum newMassSpectrum, MassSpectrum[] guideMassSpectra, string strModificationsString)
		{
			var numSpectrum = guideMassSpectra.Length;
			if (numSpectrum == 0)
			{
				return;
			}

			MassSpectrum guideSpectrum1 = guideMassSpectra[0];
			MassSpectrum theResultSpectrum = newMassSpectrum;
			theResultSpectrum.SetContents(guideSpectrum1.GetContents());
			theResultSpectrum.SetOrigin(guideSpectrum1.GetOrigin());
			theResultSpectrum.SetDrawMethod(guideSpectrum1.GetDrawMethod());
			theResultSpectrum.DataModificationsUnion(guideSpectrum1.DataModifications);
			theResultSpectrum.SetModificationString(guideSpectrum1.GetModificationString());
			if (numSpectrum >= 1)
			{
                MassSpectrum guideMs2 = numSpectrum >= 2 ? guideMassSpectra[1] : null;
				theResultSpectrum.CombineContents(guideSpectrum1, guideMs2);
			}
		}

		/// <summary>
		/// Scales each ordinate with StickyMult and writes it with its unchanged abscissa as one
		/// PutPair.
		/// </summary>
		private static void MultiplyMassSpectrumByConstant(MassSpectrum resultMassSpectrum, MassSpectrum operandMassSpectrum, double factor)
		{
			{
				int numPoints = operandMassSpectrum.GetSize();
				for (int i = 0; i < numPoints; i++)
				{
					operandMassSpectrum.GetXData(i, out var X);
					operandMassSpectrum.GetYData(i, out var Y);
                    StickyMult(Y, factor, out var Int);
                    resultMassSpectrum.PutPair(X, Int);
                }
			}
		}
		/// <summary>
		/// Works like TransformChromatogram but rounds both outputs to int with Math.Round, so 2.5
		/// becomes 2. No inverse coefficients are updated.
		/// </summary>
		private static void TransformMassSpectrum(MassSpectrum massSpectrumResult, MassSpectrum massSpectrumOperand, short index, double m, double b, double dMZResolutionInAMU)
		{
			if (index == 0)
			{
				b = b / dMZResolutionInAMU;
			}
			for (int j = 0; j < massSpectrumOperand.GetSize(); j++)
			{
				massSpectrumOperand.GetXData(j, out var d1);
				massSpectrumOperand.GetYData(j, out var d2);

				int out1;
				int out2;
				if (index == 0)
				{
					out1 = (int)Math.Round(b + (m * d1));
					out2 = (int)Math.Round(d2);
				}
				else
				{
					out1 = (int)Math.Round(d1);
					out2 = (int)Math.Round(b + (m * d2));
				}
				massSpectrumResult.PutPair(out1, out2);
			}
		}

		/// <summary>
		/// The add, subtract and da_function_subzero entry points share ms_AddSubtract and pass
		/// modes 0, 1 and 2 respectively; the last takes its operands from arguments 1 and 2.
		/// </summary>
		public static void MassSpectrumAdd(CCpClient cpClient, OBJ_BASECLASS objBaseClassOperand1, OBJ_BASECLASS objBaseClassOperand2, out OBJ_BASECLASS cpResult)
		{
			var DORMEREXModule = cpClient.DORMEREXModule as CoreDA;
			CommandProcessor cp = cpClient.CP;

            DORMEREXModule.ms_AddSubtract(cp, objBaseClassOperand1 as OBJ_MS, objBaseClassOperand2 as OBJ_MS, 0, out var objMS);

			cpResult = objMS;
		}
		public static void MassSpectrumSubtract(CCpClient cpClient, OBJ_BASECLASS objBaseClassOperand1, OBJ_BASECLASS objBaseClassOperand2, out OBJ_BASECLASS cpResult)
		{
			var DORMEREXModule = cpClient.DORMEREXModule as CoreDA;
			CommandProcessor cp = cpClient.CP;

            DORMEREXModule.ms_AddSubtract(cp, objBaseClassOperand1 as OBJ_MS, objBaseClassOperand2 as OBJ_MS, 1, out var objMS);
			cpResult = objMS;
		}
		public static void da_function_subzero(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
		{
			var DORMEREXModule = cpClient.DORMEREXModule as CoreDA;
			CommandProcessor cp = cpClient.CP;
            DORMEREXModule.ms_AddSubtract(cp, OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_MS, OBJ_BASECLASS.CP_PARAM(args, 2) as OBJ_MS, 2, out var objMs);
			cpResult = objMs;
		}

	}
}
