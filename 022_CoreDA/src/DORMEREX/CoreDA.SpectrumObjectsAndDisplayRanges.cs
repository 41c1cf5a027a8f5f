/*
 * Combines, splits and measures mass-spectrum and chromatogram objects, and works out the ranges
 * and window settings used to plot them. Arithmetic runs per spectrum: ms_AddSubtract reads the
 * spectral window and suppression scalars from the CommandProcessor, calls MsBinaryAdd or
 * MsBinarySub, and records the operation in the result's contents and modification bits, which
 * draw_GetDataPlotTitle later turns into a title suffix. ObjMsInsert, ObjMsPullOut and ObjMsJoin
 * move spectra between OBJ_MS lists through ObjMsSetSize. For plotting, GetDataRange gives raw
 * data bounds, GetDispRange turns them into integer bin units, and Ctnr_InitById stores both in a
 * new CONTAINER with attributes from InitObjectAttributes, GetWinAttribs and GetLayoutAttribs.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;

using CoreDA;

namespace DORMEREX
{
	public partial class CoreDA
	{
		/// <summary>
		/// Combines objMSLeft and objMSRight pairwise by index; the result has min(left, right)
		/// spectra, so extra spectra in the longer operand are ignored. Operation 0 adds, and both
		/// 1 and 2 go through MsBinarySub. Each result spectrum takes its attributes from both
		/// inputs, the left one's contents plus any subtraction suffix, the union of both inputs'
		/// modification bits, and one arithmetic bit.
		/// </summary>
		private void ms_AddSubtract(CommandProcessor cp, OBJ_MS objMSLeft, OBJ_MS objMSRight, Int16 operation, out OBJ_MS objMSRslt)
		{
			const short cmd_AS_Add = 0;
			const short cmd_AS_Subtract = 1;
			const short cmd_AS_Offset = 2;
			const ushort MS_DataModifiedArithmeticAddend = 1;
			const ushort MS_DataModifiedArithmeticSubtractor = 2;

			double dBinWidthInAMU = DataFileUtilities.GetMZResolutionInAMU(cp);
			int iSpectraInLeft = objMSLeft.pMassSpectra.Count;
			int iSpectraInRight = objMSRight.pMassSpectra.Count;
			int iSpectraInResult = Math.Min(iSpectraInLeft, iSpectraInRight);
			double dVar;
			ushort fSuppressNegs;

			ObjMsCreate(cp, out objMSRslt, null, iSpectraInResult);

			for (int iSpectrumIndex = 0; iSpectrumIndex < iSpectraInResult; iSpectrumIndex++)
			{
				if (operation == cmd_AS_Subtract)
				{
					// Subtraction reads the suppression flag from the g_Suppress scalar, and any
					// nonzero value becomes 1. Offset always uses 1. For add the flag is passed
					// nowhere.
					cp.TryGetScalar(g_Suppress, out dVar);
					fSuppressNegs = (ushort)((0 == dVar) ? 0 : 1);
				}
				else
				{
					fSuppressNegs = ((operation == cmd_AS_Offset) ? (ushort)1 : (ushort)0);
				}

				if (!cp.TryGetScalar(g_SpectralWindow, out dVar))
				{
					dVar = DEF_SW_AMU;
				}
				// The spectral window in AMU becomes a count of m/z bins; for example, a 0.5 AMU
				// window with 0.1 AMU bins gives wMassDelta 5. The rounded quotient is cast to
				// ushort.
				ushort wMassDelta = (ushort)(Math.Round(dVar / dBinWidthInAMU));

				double[] mzRslt = null;
				double[] intensityRslt = null;
				if (operation == cmd_AS_Add)
				{
					MsBinaryAdd(objMSLeft.pMassSpectra[iSpectrumIndex],
						objMSRight.pMassSpectra[iSpectrumIndex],
						out mzRslt, out intensityRslt, wMassDelta);
				}
				else
				{
					MsBinarySub(objMSLeft.pMassSpectra[iSpectrumIndex],
						objMSRight.pMassSpectra[iSpectrumIndex],
						out mzRslt, out intensityRslt, wMassDelta, fSuppressNegs);
				}

				string operatorStr;
				MassSpectrum[] inMsRefArray = new MassSpectrum[2];
				if (operation == cmd_AS_Subtract)
				{
					operatorStr = "-";
				}
				else
				{
					operatorStr = "+";
				}
				inMsRefArray[0] = objMSLeft.pMassSpectra[iSpectrumIndex];
				inMsRefArray[1] = objMSRight.pMassSpectra[iSpectrumIndex];
				// The operator string is "-" only for subtraction, so offset spectra are labelled
				// with "+" even though their data come from MsBinarySub.
				MsAttributeInherit(objMSRslt.pMassSpectra[iSpectrumIndex], inMsRefArray, operatorStr);

				OBJ_MS objMS = objMSRslt;
				objMS.pMassSpectra[iSpectrumIndex].SetData(mzRslt, intensityRslt);
				
				string contents;
				string strSubtract = string.Empty;
				if (cmd_AS_Subtract == operation || cmd_AS_Offset == operation)
				{
					// The suffix is added only for subtract and offset, and stays empty unless
					// GetSubtractHackAppendage finds that both spectra come from the same file
					// with nonzero scan numbers.
					GetSubtractHackAppendage(objMSLeft.pMassSpectra[iSpectrumIndex], objMSRight.pMassSpectra[iSpectrumIndex], out strSubtract);
				}
				objMSLeft.pMassSpectra[iSpectrumIndex].GetContents(out contents);
				contents += strSubtract;
				objMS.pMassSpectra[iSpectrumIndex].SetContents(contents);

				/* append the modification bits from each spectrum */
				objMS.pMassSpectra[iSpectrumIndex].DataModificationsUnion(objMSLeft.pMassSpectra[iSpectrumIndex].DataModifications);
				objMS.pMassSpectra[iSpectrumIndex].DataModificationsUnion(objMSRight.pMassSpectra[iSpectrumIndex].DataModifications);
				// Add sets bit 1 and both subtract and offset set bit 2; draw_GetDataPlotTitle
				// reads these same bit values back.
				objMS.pMassSpectra[iSpectrumIndex].DataModificationsFlag((operation == cmd_AS_Add) ? MS_DataModifiedArithmeticAddend : MS_DataModifiedArithmeticSubtractor);
			}
		}

		/// <summary>
		/// Gives " (-N)", with N taken from rMS2's scan number, when both spectra report non-null
		/// file names that match without regard to case and both scan numbers are nonzero. In every
		/// other case the result is the empty string. For example, same file and rMS2 scan 42 give
		/// " (-42)".
		/// </summary>
		private static void GetSubtractHackAppendage(MassSpectrum rMS1, MassSpectrum rMS2, out string strSubtract)
		{
			UInt32 dummy;

			strSubtract = string.Empty;

			string strFileName1 = rMS1.GetFileName();
			string strFileName2 = rMS2.GetFileName();

			if (null == strFileName1 || null == strFileName2)
			{
				return;
			}

			// The third argument of string.Compare makes the match ignore case, so "A.D" and "a.d"
			// count as the same file.
			if (0 != string.Compare(strFileName1, strFileName2, true))
			{
				return;       // Are from different files, don't hack
			}
			else // Check for identical scan numbers
			{
				rMS1.GetScanNumber(out dummy);


				if (0 == dummy)
				{
					return;        // Scan not registered, don't hack
				}


				rMS2.GetScanNumber(out dummy);

				if (0 == dummy)
				{
					return;        // Scan not registered, don't hack
				}
				strSubtract = string.Format(" (-{0})", dummy);
			}
		}

		/// <summary>
		/// Adds the first spectrum of objMS2 to the single spectrum of objMS1 through
		/// ms_AddSubtract with the add code, so the result holds at most one spectrum. More than
		/// one spectrum in objMS1 throws ERR_DA_MUST_BE_SINGLE_MS.
		/// </summary>
		public void GetAddMundgeDFPlotterSpectra(CommandProcessor cp, OBJ_MS objMS1, OBJ_MS objMS2, out OBJ_MS objMSRslt)
		{
			const short cmd_AS_Add = 0;

			if (objMS1.pMassSpectra.Count > 1)
			{
				throw new CommandProcessorException("ERR_DA_MUST_BE_SINGLE_MS", global::CoreDA.Properties.Resources.ERR_DA_MUST_BE_SINGLE_MS);
			}

			OBJ_MS objMSLeft = new OBJ_MS();
			// AddRange copies references, so the scan-number change below also changes the
			// spectrum object that objMS1 holds.
			objMSLeft.pMassSpectra.AddRange(objMS1.pMassSpectra);

			// hack - add a fictional scan/spectrum 1 at end of scan numbers		
			uint dummy;
			objMSLeft.pMassSpectra[0].GetScanNumber(out dummy);
			++dummy;
			// Adding one to uint.MaxValue wraps to 0, and 0 is the value GetSubtractHackAppendage
			// treats as an unregistered scan, so the wrapped value is moved on to 1.
			if (0 == dummy)
			{
				++dummy;
			}
			objMSLeft.pMassSpectra[0].SetScanNumber(dummy);

			OBJ_MS objMSRight = new OBJ_MS();
			objMSRight.pMassSpectra.Add(objMS2.pMassSpectra[0]);
			// The right operand is renumbered to scan 0, which changes the spectrum object held in
			// objMS2.
			objMSRight.pMassSpectra[0].SetScanNumber(0);

			var op = cmd_AS_Add;
			ms_AddSubtract(cp, objMSLeft, objMSRight, op, out objMSRslt);
		}

		/// <summary>
		/// Retrieves both spectra's m/z and intensity arrays, wraps each in a SPECMATH_MEMHANDLE
		/// and passes them to msavg_Accumulate with the bin window wMassDelta.
		/// </summary>
		private static void MsBinaryAdd(MassSpectrum massSpectrumLeftAddend, MassSpectrum massSpectrumRightAddend, out double[] mz, out double[] intensity, ushort wMassDelta)
		{
			SPECMATH_MEMHANDLE rsltMsData = new SPECMATH_MEMHANDLE();
			mz = null;
			intensity = null;

			double[] leftAddendMz;
			double[] leftAddendIntensity;
			massSpectrumLeftAddend.RetrieveMs(out leftAddendMz, out leftAddendIntensity);
			var leftAddendMsData = new SPECMATH_MEMHANDLE(leftAddendMz, leftAddendIntensity);

			double[] rightAddendMz;
			double[] rightAddendIntensity;
			massSpectrumRightAddend.RetrieveMs(out rightAddendMz, out rightAddendIntensity);
			var rightAddendMsData = new SPECMATH_MEMHANDLE(rightAddendMz, rightAddendIntensity);

			msavg_Accumulate(ref leftAddendMsData, ref rightAddendMsData, ref rsltMsData, wMassDelta);
			// The output arrays are read from the left addend's handle, which msavg_Accumulate
			// receives by ref, and not from rsltMsData.
			leftAddendMsData.GetData(out mz, out intensity);
		}

		/// <summary>
		/// Fills the result handle from the minuend first, then passes minuend, subtrahend and the
		/// bin window to msmath_Subtract. The output arrays are read from the result handle, not
		/// from the operands.
		/// </summary>
		private static void MsBinarySub(MassSpectrum massSpectrumMinuend, MassSpectrum massSpectrumSubtrahend, out double[] mz, out double[] response, ushort wMassDelta, ushort fSuppressNegs)
		{
			SPECMATH_MEMHANDLE rsltMsData = new SPECMATH_MEMHANDLE();
			mz = null;
			response = null;

			double[] minuendMz;
			double[] minuendIntensity;
			massSpectrumMinuend.RetrieveMs(out minuendMz, out minuendIntensity);
			var minuendMsData = new SPECMATH_MEMHANDLE(minuendMz, minuendIntensity);

			double[] subtrahendMz;
			double[] subtrahendIntensity;
			massSpectrumSubtrahend.RetrieveMs(out subtrahendMz, out subtrahendIntensity);
			var subtrahendMsData = new SPECMATH_MEMHANDLE(subtrahendMz, subtrahendIntensity);

			msbsb_Initialize(rsltMsData, minuendMsData);
			// The last argument is true when fSuppressNegs is 0, so the flag reaches
			// msmath_Subtract inverted.
			msmath_Subtract(rsltMsData, minuendMsData, subtrahendMsData, wMassDelta, fSuppressNegs == 0);
			rsltMsData.GetData(out mz, out response);
		}

		/// <summary>
		/// Moves the single spectrum of objMSSource into objMSDestination at a 1-based position,
		/// then deletes the source variable by name. A source holding more than one spectrum throws
		/// ERR_DA_MUST_BE_SINGLE_MS.
		/// </summary>
		private void ObjMsInsert(CommandProcessor cp, int iIndex1Based, OBJ_MS objMSDestination, string strSourceName, OBJ_MS objMSSource)
		{
			int iIndex;
			if (objMSSource.pMassSpectra.Count > 1)
			{
				throw new CommandProcessorException("ERR_DA_MUST_BE_SINGLE_MS", global::CoreDA.Properties.Resources.ERR_DA_MUST_BE_SINGLE_MS);
			}

			// Out-of-range positions are clamped and not rejected: 0 or less inserts at the front,
			// and a position past the end appends. For example, with 3 spectra, position 5 gives
			// iIndex 3.
			if (1 > iIndex1Based)
			{
				iIndex = 0;
			}
			else if (objMSDestination.pMassSpectra.Count < iIndex1Based)
			{
				iIndex = objMSDestination.pMassSpectra.Count;
			}
			else
			{
				iIndex = iIndex1Based - 1;
			}

			// Convert to the destination
			ObjMsSetSize(objMSDestination, objMSDestination.pMassSpectra.Count + 1);

			// After the list grows by one null slot, entries shift up one place from the end down
			// to iIndex + 1, which frees slot iIndex for the new spectrum.
			for (int j = objMSDestination.pMassSpectra.Count - 1; j >= (iIndex + 1); j--)
			{
				objMSDestination.pMassSpectra[j] = objMSDestination.pMassSpectra[j - 1];
			}
			objMSDestination.pMassSpectra[iIndex] = objMSSource.pMassSpectra[0];

			// Eliminate from source - not overly delicated since source is destroyed here
			objMSSource.pMassSpectra[0] = null;

			// Destroy source
			cp.DelVariable(strSourceName);
		}

		/// <summary>
		/// Resizes the spectrum list in place, adding null slots when it grows and removing
		/// trailing entries when it shrinks. A request for 0 returns false and leaves the list
		/// unchanged; all other handled sizes return true.
		/// </summary>
		private static bool ObjMsSetSize(OBJ_MS objMS, int iNumSpectra)
		{
			if (iNumSpectra == 0)
			{
				return false;
			}

			List<MassSpectrum> pSpectra = objMS.pMassSpectra;

			int i;
			if (pSpectra == null)
			{
				objMS.pMassSpectra.Clear();
				for (i = 0; i < iNumSpectra; i++)
				{
					objMS.pMassSpectra.Add(null);
				}
			}
			else
			{
				int iOldSize = objMS.pMassSpectra.Count;

				if (iNumSpectra == iOldSize)
				{
					return true;
				}
				else if (iNumSpectra > iOldSize)
				{
					for (i = iOldSize; i < iNumSpectra; i++)
					{
						objMS.pMassSpectra.Add(null);
					}
				}
				else
				{
					objMS.pMassSpectra.RemoveRange(iNumSpectra, iOldSize - iNumSpectra);
				}
			}
			return true;
		}

		/// <summary>
		/// Moves one spectrum, chosen by a 1-based index, out of a list of at least two into a new
		/// one-spectrum OBJ_MS, which is stored under strDestinationName. The source shrinks by
		/// one. A source with fewer than two spectra, or an index outside 1..count, throws.
		/// </summary>
		private static void ObjMsPullOut(CommandProcessor cp, OBJ_MS objMSSource, uint ulIndex1Based, string strSourceName, string strDestinationName)
		{
			OBJ_MS objMS;
			uint ulIndex;
			uint ulSize = (uint)objMSSource.pMassSpectra.Count;
			if (2 > ulSize)
			{
				throw new CommandProcessorException("ERR_DA_MUST_BE_MULTI_MS", global::CoreDA.Properties.Resources.ERR_DA_MUST_BE_MULTI_MS);
			}

			if (1 > ulIndex1Based || ulIndex1Based > ulSize)
			{
				throw new CommandProcessorException("IDS_APLIC_INDEX_ERR", global::CoreDA.Properties.Resources.IDS_APLIC_INDEX_ERR);
			}
			ulIndex = ulIndex1Based - 1;

			ObjMsCreate(cp, out objMS, null, 1);
			// Copy to
			objMS.pMassSpectra[0] = null;
			// The chosen spectrum object is moved by reference, so the new object and the old slot
			// briefly share it until the slot is cleared.
			objMS.pMassSpectra[0] = objMSSource.pMassSpectra[(int)ulIndex];

			// Drop from source
			objMSSource.pMassSpectra[(int)ulIndex] = null;
			// Later entries shift down one place and the now-duplicated last slot is removed. For
			// example, with 4 spectra and index 2, entries 2 and 3 move to 1 and 2, and slot 3 is
			// dropped.
			for (int i = (int)ulIndex; i < (ulSize - 1); i++)
			{
				objMSSource.pMassSpectra[i] = objMSSource.pMassSpectra[i + 1];
			}
			objMSSource.pMassSpectra.RemoveAt((objMSSource.pMassSpectra.Count - 1));

			cp.SetObject(strDestinationName, objMS);
		}

		/// <summary>
		/// Appends every spectrum of objMS2 to objMS1 in order, clears objMS2's slots, and then
		/// deletes the variable named strObj2Name.
		/// </summary>
		private static void ObjMsJoin(CommandProcessor cp, OBJ_MS objMS1, string strObj2Name, OBJ_MS objMS2)
		{
			int iSize1 = objMS1.pMassSpectra.Count;
			int iSize2 = iSize1 + objMS2.pMassSpectra.Count;

			ObjMsSetSize(objMS1, iSize2);
			for (int i = iSize1; i < iSize2; i++)
			{
				objMS1.pMassSpectra[i] = objMS2.pMassSpectra[i - iSize1];
				objMS2.pMassSpectra[i - iSize1] = null;
			}

			// Destroy source
			cp.DelVariable(strObj2Name);
		}

		/// <summary>
		/// Returns null instead of throwing when OBJOP_CREATE raises any exception, so callers must
		/// check for null.
		/// </summary>
		public static IChromatographicDataFile GetIChromatographicDataFile(string pathFileName)
		{
			OBJ_QUICKSILVERFILE qsDataFile;
			try
			{
				OBJ_QUICKSILVERFILE.OBJOP_CREATE(pathFileName, out qsDataFile);
			}
			catch
			{
				return null;
			}
			return qsDataFile;
		}

		/// <summary>
		/// Fits ln_y to a parabola c0 + c1·x + c2·x², which is a Gaussian in y, and returns its
		/// peak position -c1 / (2·c2). For example, c1 = 20 and c2 = -2 give a mean of 5. The
		/// result is -1 when the regression fails or c2 is not below -FLT_MIN, because the parabola
		/// must open downward to have a peak.
		/// </summary>
		private static short GaussianFit(double[] x, double[] ln_y, int numPoints, out double mean, out double confidence)
		{
			const int MAX_CONSTANT = 30;
			const double FLT_MIN = 1.175494351e-38;

			var conf_xvar = new double[MAX_CONSTANT] { 12.706, 4.303, 3.182, 2.776, 2.571, 2.447, 2.365, 2.306, 2.262, 2.228, 2.201, 2.179, 2.160, 2.145, 2.131, 2.120, 2.110, 2.101, 2.093, 2.086, 2.080, 2.074, 2.069, 2.064, 2.060, 2.056, 2.052, 2.048, 2.045, 2.042 };

			MAT_REGRESSION fit = new MAT_REGRESSION();
			double variance;

			mean = 0;
			confidence = -1;

			// This value is the residual degrees of freedom, n - 3 for three coefficients. It
			// divides the residual and also selects the table multiplier.
			int conf_points_arr_idx = numPoints - 3;

			if (HigherOrderRegression(x, ln_y, numPoints, 2, fit) == -1 //  Gaussian is a parabola
				|| (-fit.coeff[2] < FLT_MIN))
			{

				return (-1); //  paramter failed to produce real answer
			}
			mean = -fit.coeff[1] / (2 * fit.coeff[2]);
			// Confidence stays -1 unless there is at least one degree of freedom and c1 is far
			// enough from zero to divide by.
			if (conf_points_arr_idx > 0 && Math.Abs(fit.coeff[1]) > FLT_MIN)
			{
				variance = fit.residual / conf_points_arr_idx;
				// Propagates the fit variance to the mean through the inverted normal-equation
				// entries A[1,1], A[2,2] and A[1,2] left by Eliminate, using the relative error
				// terms of c1 and c2.
				variance = (mean * mean) * variance * ((fit.A[1, 1] / (fit.coeff[1] * fit.coeff[1])) + (fit.A[2, 2] / (fit.coeff[2] * fit.coeff[2])) - ((2 * fit.A[1, 2]) / (fit.coeff[1] * fit.coeff[2])));

				if (conf_points_arr_idx > MAX_CONSTANT)
				{
					conf_points_arr_idx = MAX_CONSTANT;
				}
				if (variance > FLT_MIN)
				{
					// Degrees of freedom above 30 use the last table entry. For example, 5 points
					// give 2 degrees of freedom, which selects conf_xvar[1] = 4.303.
					confidence = Math.Sqrt(variance) * conf_xvar[conf_points_arr_idx - 1];
				}
			}
			return (0);
		}

		/// <summary>
		/// Builds the least-squares normal equations for a polynomial of degree wParam: r[j] holds
		/// the sum of x^j for j up to 2·wParam, and b[j] holds the sum of x^j·y. A[i,j] = r[i+j]
		/// plus the augmented column b is solved by Eliminate. It then stores the coefficients and
		/// the sum of squared residuals in fp. The arrays hold degree 4 at most.
		/// </summary>
		private static short HigherOrderRegression(double[] x, double[] y, int numPoints, short wParam, MAT_REGRESSION fp)
		{
			const int MAX_TERMS = 5;

			var r = new double[2 * MAX_TERMS - 1];
			var b = new double[MAX_TERMS];
			short i, j;
			int k;
			double pp, e;

			// A negative wParam means the same degree with the first-row and first-column changes
			// applied below before solving.
			bool use_ones = wParam < 0;
			if (use_ones)
			{
				wParam = (short)-wParam;
			}

			for (j = 0; j <= (wParam << 1); j++)
			{
				r[j] = 0.0;
				if (j <= wParam)
				{
					b[j] = 0.0;
				}
			}
			for (k = 0; k < numPoints; k++)
			{
				pp = 1.0;
				for (j = 0; j <= (wParam << 1); j++)
				{
					if (j <= wParam)
					{
						b[j] += pp * y[k];
					}
					r[j] += pp;
					pp *= x[k];
				}
			}
			for (i = 0; i <= wParam; i++)
			{
				for (j = 0; j <= wParam; j++)
				{
					fp.A[i, j] = r[i + j];
				}
				fp.A[i, wParam + 1] = b[i];
			}
			if (use_ones)
			{
				for (i = 0; i <= wParam; i++)
				{
					fp.A[0, i + 1] = 0.0;
					fp.A[i, 0] = 1.0;
				}
			}
			if (Eliminate(fp, (short)(wParam + 1)) == -1)
			{
				return (-1);
			}
			// After Eliminate, column wParam + 1 holds the solution, so coefficient i is read from
			// row i.
			for (i = 0; i <= wParam; i++)
			{
				fp.coeff[i] = fp.A[i, wParam + 1];
			}
			fp.residual = 0.0;
			for (k = 0; k < numPoints; k++)
			{
				pp = 1.0;
				e = 0.0;
				for (j = 0; j <= wParam; j++)
				{
					e += pp * fp.coeff[j];
					pp *= x[k];
				}
				e = y[k] - e;
				e *= e;
				fp.residual += e;
			}
			return (0);
		}

		//	-1 if illegal, invertex matrix, 0 if successful
		private static int Eliminate(MAT_REGRESSION fp, short nRows)
		{
			// Inverts the nRows×nRows left part of fp.A in place by Gauss-Jordan steps without row
			// swaps, then overwrites column nRows with the inverse times that column, which is the
			// solution. It returns -1 if any pivot falls below FLT_MIN, negative pivots included,
			// and 0 on success. The inverse stays in fp.A for the variance terms in GaussianFit.
			const int MAX_TERMS = 5;
			const double FLT_MIN = 1.175494351e-38;

			int k;
			short i, j, l;

			double pp;
			var r = new double[MAX_TERMS];
			for (k = 0; k < nRows; k++)
			{
				if ((pp = fp.A[k, k]) < FLT_MIN)
				{
					return (-1);
				}
				pp = 1.0 / pp;
				// The pivot slot is set to 1 before the row is scaled, so it ends up holding
				// 1/pivot, which is the inverse's entry in this in-place scheme.
				fp.A[k, k] = 1.0;
				for (i = 0; i < nRows; i++)
				{
					fp.A[k, i] = fp.A[k, i] * pp;
				}
				for (j = 0; j < nRows; j++)
				{
					if (j != k)
					{
						pp = fp.A[j, k];
						fp.A[j, k] = 0.0;
						for (l = 0; l < nRows; l++)
						{
							fp.A[j, l] -= (fp.A[k, l] * pp);
						}
					}
				}
			}
			for (i = 0; i < nRows; i++)
			{
				r[i] = 0;
				for (j = 0; j < nRows; j++)
				{
					r[i] += fp.A[i, j] * fp.A[j, nRows];
				}
			}
			for (i = 0; i < nRows; i++)
			{
				fp.A[i, nRows] = r[i];
			}
			return (0);
		}

		static private void GetMsRange(OBJ_MS objMS, out DAGRA_DATARANGE dataRange)
		{
			double dLeftMin, dRightMax;
			double dUpMin = 0, dDownMax = 0;

			double dLeft = 0, dRight = 0;
			double dUp = 0, dDown = 0;

			for (int i = 0; i < objMS.pMassSpectra.Count; i++)
			{
				MassSpectrum ms = objMS.pMassSpectra[i];

				ms.GetMzRange(out dLeftMin, out dRightMax);
				ms.GetOrdinateRange(out dUpMin, out dDownMax);

				dLeft = Math.Min(dLeft, dLeftMin);
				dUp = Math.Min(dUp, dUpMin);
				dRight = Math.Max(dRight, dRightMax);
				dDown = Math.Max(dDown, dDownMax);
			}

			// set default Mz range and Ordinate range if Mz or ordinate range is absent
			const double zMzRange = 10.0;
			// The min/max accumulators start at zero, so the resulting range always includes 0 on
			// both axes. A zero-width range, as with no spectra, is widened by 10 on m/z and 100
			// on the ordinate, for example 0..10 by 0..100.
			const double zOrdinateRange = 100.0;
			if (0 == (dRight - dLeft))
			{
				dRight += zMzRange;
			}
			if (0 == (dDown - dUp))
			{
				dDown += zOrdinateRange;
			}
			dataRange = new DAGRA_DATARANGE(dLeft, dRight, dUp, dDown);
		}

		static private void GetChromatogramRange(OBJ_CHROMATOGRAM objChro, out DAGRA_DATARANGE dataRange)
		{
			Double dTimeMin, dTimeMax;
			Double dOrdMin = 0, dOrdMax = 0;

			Double dLeft = 0, dRight = 0;
			Double dUp = 0, dDown = 0;

			for (int i = 0; i < objChro.pChromatograms.Count; i++)
			{
				Chromatogram aChromatogram = objChro.pChromatograms[i];

				aChromatogram.GetTimeRange(out dTimeMin, out dTimeMax);
				aChromatogram.GetOrdinateRange(out dOrdMin, out dOrdMax);

				// set default time range and Ordinate range if time or ordinate range is absent
				if (0 == (dTimeMax - dTimeMin))
				{
					// Each chromatogram's flat extent is padded before the union; for example, a
					// single point at 2.0 min becomes 2.0..3.0. With no chromatograms the range
					// stays all zeros and is not padded.
					dTimeMax += 1.0;
				}
				if (0 == (dOrdMax - dOrdMin))
				{
					dOrdMax += 100.0;
				}
				dLeft = Math.Min(dLeft, dTimeMin);
				dUp = Math.Min(dUp, dOrdMin);
				dRight = Math.Max(dRight, dTimeMax);
				dDown = Math.Max(dDown, dOrdMax);
			}

			dataRange = new DAGRA_DATARANGE(dLeft, dRight, dUp, dDown);
		}

		/// <summary>
		/// Chooses the range helper by runtime type and throws IDS_APLIC_NO_DRAW for anything other
		/// than OBJ_MS or OBJ_CHROMATOGRAM.
		/// </summary>
		private void GetDataRange(OBJ_BASECLASS objBaseClass, out DAGRA_DATARANGE dataRange)
		{
			OBJ_MS objMS = objBaseClass as OBJ_MS;
			OBJ_CHROMATOGRAM objChro;
			if (objMS != null)
			{
				GetMsRange(objMS, out dataRange);
			}
			else if ((objChro = objBaseClass as OBJ_CHROMATOGRAM) != null)
			{
				GetChromatogramRange(objChro, out dataRange);
			}
			else
			{
				throw new CommandProcessorException("IDS_APLIC_NO_DRAW", global::CoreDA.Properties.Resources.IDS_APLIC_NO_DRAW);
			}
		}

		/// <summary>
		/// Adds a margin of 10 AMU on each side, scaled up for spans over 300. For example,
		/// 100..700 has a span of 600, giving a margin of 20 and a display of 80..720.
		/// </summary>
		static private void ms_FindMassDispRange(DAGRA_DATARANGE dataRange, out double dispMassLow, out double dispMassHigh)
		{
			double dMgin = 10.0;
			double xRange = dataRange.xhigh - dataRange.xlow;
			if (xRange > 300.0)
			{
				dMgin *= xRange / 300.0;
			}

			dispMassLow = dataRange.xlow - dMgin;
			dispMassHigh = dataRange.xhigh + dMgin;
		}

		/// <summary>
		/// Produces the display rectangle in integer bin units. X is the user range if one is given
		/// (min differs from max) and otherwise comes from the data; it is divided by the m/z
		/// resolution or the time resolution. Y is the user range if given and otherwise the data
		/// maximum and the data minimum capped at 0. Unsupported object types throw
		/// IDS_APLIC_NO_DRAW.
		/// </summary>
		private static void GetDispRange(CommandProcessor cp, OBJ_BASECLASS objBaseClass, DAGRA_DATARANGE dataRange, double userXmin, double userXmax, int userYmin, int userYmax, out DAGRA_DISPRANGE displayRange)
		{
			double xMin, xMax;
			double dummy;
			double yMin = 0, yMax = 0;
			double xlow = 0, xhigh = 0;
			bool userSpecifiedYRange = false;

			double dMzResolutionInAMU = DataFileUtilities.GetMZResolutionInAMU(cp);

			Type ms = objBaseClass.GetType();
			if (userYmin != userYmax)
			{
				// An equal min and max means no user Y range. A user range is clamped to
				// ±2,147,000,000.
				int yLimit = 2147000000;
				yMin = Math.Max(-yLimit, userYmin);
				yMax = Math.Min(yLimit, userYmax);
				userSpecifiedYRange = true;
			}

			// Y-Values are the entire dataset. No trimming the vertical range
			// when the signal is weak.
			if (objBaseClass as OBJ_MS != null)
			{
				// Here: mass based x-value- adjust for draw limits to keep draw time reasonable
				// but not cutting off cgram on a "boundary" wher peaks may "fall off".
				if (userXmax != userXmin)
				{
					// The user m/z range is clamped to ±1.0737e8 AMU before being converted to
					// bins.
					double xAbsoluteMax = 1.0737e+08;
					xMin = Math.Max(-xAbsoluteMax, userXmin);
					xMax = Math.Min(xAbsoluteMax, userXmax);
				}
				else
				{
					ms_FindMassDispRange(dataRange, out xMin, out xMax);
				}

				if (!userSpecifiedYRange) // Client has not specified Y bounds
				{
					yMax = (long)Math.Round(dataRange.yhigh);
					dummy = Math.Min(dataRange.ylow, 0.0);
					yMin = (long)Math.Round(dummy);
				}
				// AMU become m/z bin counts; for example, 80 AMU at 0.1 AMU resolution gives 800.
				xlow = (long)Math.Round(xMin / dMzResolutionInAMU);
				xhigh = (long)Math.Round(xMax / dMzResolutionInAMU);
			}
			else if (objBaseClass as OBJ_CHROMATOGRAM != null)
			{
				// Here: time based x-value- adjust for draw limits to keep draw time reasonable
				// but not cutting off cgram on a "boundary" wher peaks may "fall off".
				if (userXmin != userXmax)
				{
					// The user time range is clamped to ±35000 minutes. Without a user range the
					// raw data bounds are used with no margin, unlike the mass case.
					double maxAbsoluteRT = 35000;
					xMin = Math.Max(-maxAbsoluteRT, userXmin);
					xMax = Math.Min(maxAbsoluteRT, userXmax);
				}
				else
				{
					xMin = dataRange.xlow;
					xMax = dataRange.xhigh;
				}

				if (!userSpecifiedYRange) // Client has not specified Y bounds
				{
					yMax = (long)Math.Round(dataRange.yhigh);
					dummy = Math.Min(dataRange.ylow, 0.0);
					yMin = (long)Math.Round(dummy);
				}
				double dTimeResolutionInMinutes = DataFileUtilities.GetTimeResolutionInMinutes(cp);
				xlow = (long)Math.Round(xMin / dTimeResolutionInMinutes);
				xhigh = (long)Math.Round(xMax / dTimeResolutionInMinutes);
			}
			else
			{
				throw new CommandProcessorException("IDS_APLIC_NO_DRAW", global::CoreDA.Properties.Resources.IDS_APLIC_NO_DRAW);
			}
			displayRange = new DAGRA_DISPRANGE((long)xlow, (long)xhigh, (long)yMin, (long)yMax);
		}

		private void MassSpectrumObjInitAttribs(OBJ_MS objMS, out OBJATTRIBS objAttribs, double dMZResolutionInAMU)
		{
			objAttribs = new OBJATTRIBS();
			objAttribs.type = typeof(OBJ_MS);              // New data type signal MS or Chrom
			objAttribs.numChildren = (Int16)(objMS.pMassSpectra.Count);
			objAttribs.labelPeaks = m_sLabelMassPeaks;

			// datascalex is bins per AMU, for example 10 for 0.1 AMU resolution. Ctnr_InitById
			// multiplies data x by it so data and display use the same units.
			objAttribs.datascalex = (int)Math.Round(1 / dMZResolutionInAMU);
		}

		private void ChromatogramObjInitAttribs(OBJ_CHROMATOGRAM objChromatogram, out OBJATTRIBS objAttributes, double dTimeResolutionMin)
		{
			objAttributes = new OBJATTRIBS();
			objAttributes.type = typeof(OBJ_CHROMATOGRAM);              // New data type signal MS or Chrom
			objAttributes.numChildren = (Int16)(objChromatogram.pChromatograms.Count);
			objAttributes.labelPeaks = m_sLabelTimePeaks;

			// The argument is already 1 / resolution, and the cast truncates, so 0.03 min gives
			// 33.33 and then 33.
			objAttributes.datascalex = (int)dTimeResolutionMin;
		}

		private void InitObjectAttributes(CommandProcessor cp, OBJ_BASECLASS objBaseClass, out OBJATTRIBS objAttributes)
		{

			OBJ_MS objMS = objBaseClass as OBJ_MS;
			OBJ_CHROMATOGRAM objChromatogram;
			if (objMS != null)
			{
				MassSpectrumObjInitAttribs(objMS, out objAttributes, DataFileUtilities.GetMZResolutionInAMU(cp));
			}
			else if ((objChromatogram = objBaseClass as OBJ_CHROMATOGRAM) != null)
			{
				ChromatogramObjInitAttribs(objChromatogram, out objAttributes, 1 / DataFileUtilities.GetTimeResolutionInMinutes(cp));
			}
			else
			{
				throw new CommandProcessorException("IDS_APLIC_NO_DRAW", global::CoreDA.Properties.Resources.IDS_APLIC_NO_DRAW);
			}
		}

		/* Public defines are in terms of containers -- the ID refers to a container*/
		private CONTAINER Ctnr_GetContainerById(Int32 Id)
		{
			// Returns null for an id outside 0..VW_NUMWIN-1 or one with no container entry yet.
			if (Id < 0 || Id >= VW_NUMWIN)
			{
				return null;
			}

			if (m_ViewWnd.ContainsKey(Id))
			{
				return m_ViewWnd[Id];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Sets the window's fractional position and size: window 3 fills the whole area, window 4
		/// takes the quarter from x 0.5 and y 0, window 0 and other odd ids take the band from y
		/// 0.5, and other even ids take the band from y 0. Ids out of range leave dRectPosition
		/// unchanged.
		/// </summary>
		static private void InitWinPosition(int winId, ref DRECT dRectPosition)
		{
			if (winId < 0 || winId >= VW_NUMWIN)
			{
				return;
			}
			switch (winId)
			{
				case 3:
					dRectPosition.xmin = 0;
					dRectPosition.ymin = 0;
					dRectPosition.xlen = 1.0;
					dRectPosition.ylen = 1.0;
					break;

				case 4:
					dRectPosition.xmin = 0.5;
					dRectPosition.ymin = 0;
					dRectPosition.xlen = 0.5;
					dRectPosition.ylen = 0.5;
					break;

				default:
					if (winId == 0 || (winId % 2) == 1)
					{
						dRectPosition.xmin = 0;
						dRectPosition.ymin = 0.5;
						dRectPosition.xlen = 1.0;
						dRectPosition.ylen = 0.5;
					}
					else
					{
						dRectPosition.xmin = 0;
						dRectPosition.ymin = 0;
						dRectPosition.xlen = 1.0;
						dRectPosition.ylen = 0.5;
					}
					break;
			}
		}

		/// <summary>
		/// Resets winAttribs in place and then sets its position for winId, so the caller's object
		/// is the one changed.
		/// </summary>
		static private void SetWinAttribDefault(int winId, WINATTRIBS winAttribs)
		{
			winAttribs.MakeDefault();
			InitWinPosition(winId, ref winAttribs.position);
		}

		/// <summary>
		/// Every slot gets a new default object, even when the array already exists, so earlier
		/// per-window settings are discarded.
		/// </summary>
		private void InitWinAttributes(ref WINATTRIBS[] winAttribsCollection)
		{
			if (winAttribsCollection == null)
			{
				winAttribsCollection = new WINATTRIBS[VW_NUMWIN];
			}

			for (int i = 0; i < VW_NUMWIN; i++)
			{
				winAttribsCollection[i] = new WINATTRIBS();
				SetWinAttribDefault(i, winAttribsCollection[i]);
			}
		}

		/// <summary>
		/// For an id out of range, the caller's object is reset to defaults. Otherwise the
		/// collection is built on first use and the caller's reference is replaced by Clone of the
		/// stored entry.
		/// </summary>
		private void GetWinAttribs(int winId, ref WINATTRIBS winAttribs)
		{
			if (winId < 0 || winId >= VW_NUMWIN)
			{
				SetWinAttribDefault(winId, winAttribs);
				return;
			}
			if (m_winAttribsCollection == null)
			{
				InitWinAttributes(ref m_winAttribsCollection);
			}
			if (m_winAttribsCollection == null)
			{
				SetWinAttribDefault(winId, winAttribs);
				return;
			}

			WINATTRIBS[] attribs = m_winAttribsCollection;
			if (attribs == null)
			{
				SetWinAttribDefault(winId, winAttribs);
			}
			else
			{
				winAttribs = attribs[winId].Clone() as WINATTRIBS;
			}
		}

		static private void SetLayoutAttribDefault(LATTRIBS layoutAttribs)
		{
			layoutAttribs.bShowTitles = true;
			layoutAttribs.iColorOffset = 0;
			layoutAttribs.bNoYAxis = false;
			layoutAttribs.bSeparated = true;
		}

		/// <summary>
		/// Ids out of range get defaults set on the caller's object, and valid ids replace the
		/// caller's reference with the stored layout entry. In both cases bSeparated is then taken
		/// from the chromatogram setting for OBJ_CHROMATOGRAM and from the MS setting for anything
		/// else, null included.
		/// </summary>
		private void GetLayoutAttribs(Int32 winId, ref LATTRIBS layoutAttribs, OBJ_BASECLASS objBaseClass)
		{
			if (winId < 0 || winId >= VW_NUMWIN)
			{
				SetLayoutAttribDefault(layoutAttribs);
			}
			else
			{
				layoutAttribs = m_LayoutAttribs[winId];
			}
			layoutAttribs.bSeparated = objBaseClass != null && objBaseClass as OBJ_CHROMATOGRAM != null
				? m_bCgramSeparatePlots
				: m_bMsSeparatePlots;
		}

		private void Ctnr_InitById(CommandProcessor cp, Int32 CtnrId, OBJ_BASECLASS objBaseClass, DAGRA_DATARANGE dataRange, DAGRA_DISPRANGE displayRange, OBJATTRIBS objAttributes)
		{
			// Valid container ids start at 1, so id 0 is rejected here even though the lookup and
			// attribute helpers accept it.
			if (CtnrId < 1 || CtnrId >= VW_NUMWIN)
			{
				throw new CommandProcessorException("IDS_APLIC_WINNUM_OUTOFRANGE", global::CoreDA.Properties.Resources.IDS_APLIC_WINNUM_OUTOFRANGE);
			}
			// An existing container's plot form is killed before the container is replaced, so one
			// id never keeps two live plots.
			CONTAINER container = Ctnr_GetContainerById(CtnrId);
			if (container != null)
			{
				if (container.formInstrumentDataPlot != null)
				{
					container.formInstrumentDataPlot.Kill();
				}
			}
			container = new CONTAINER(objBaseClass);
			m_ViewWnd[CtnrId] = container;

			container.objAttribs = objAttributes;


			// Stuff in default window attributes first, these should be overridden
			// later by the menu attributes...
			GetWinAttribs(CtnrId, ref container.winAttribs);
			// Window and layout defaults are written straight into the new container's fields
			// through ref.
			GetLayoutAttribs(CtnrId, ref container.layout.attribs, objBaseClass);

			/* Zoom range would be default (i.e. same as plot) unless told
			   otherwise and re-initialized (different than plot) subsequently */

			container.layout.lrectZoom.left = displayRange.xlow;
			// The zoom rectangle starts equal to the display range, which is already in bin units.
			container.layout.lrectZoom.right = displayRange.xhigh;
			container.layout.lrectZoom.top = displayRange.ylow;
			container.layout.lrectZoom.bottom = displayRange.yhigh;

			/* Data Range must include zoom range */
			container.layout.lrectData.left = (long)Math.Round(dataRange.xlow * container.objAttribs.datascalex);
			// Data x is scaled by datascalex into the display units, which is why objAttribs must
			// be set first. For example, 100..700 AMU at scale 10 gives 1000..7000.
			container.layout.lrectData.right = (long)Math.Round(dataRange.xhigh * container.objAttribs.datascalex);
			container.layout.lrectData.top = (long)Math.Round(dataRange.ylow);
			container.layout.lrectData.bottom = (long)Math.Round(dataRange.yhigh);

			container.layout.lrectData.top = Math.Min(displayRange.ylow, container.layout.lrectData.top);
			container.layout.lrectData.bottom = Math.Max(displayRange.yhigh, container.layout.lrectData.bottom);
			container.layout.lrectData.left = Math.Min(displayRange.xlow, container.layout.lrectData.left);
			// The data rectangle is widened to contain the display range; for example, data
			// 1000..7000 with display 800..7200 becomes 800..7200.
			container.layout.lrectData.right = Math.Max(displayRange.xhigh, container.layout.lrectData.right);
		}

		/// <summary>
		/// Appends a suffix built from the arithmetic bits set by ms_AddSubtract: 1 gives "+", 2
		/// gives "-" and 4 gives "*". For example, pModif 3 builds " (+,-," and dropping the last
		/// character gives " (+,-". Zero leaves the title unchanged.
		/// </summary>
		private void draw_GetDataPlotTitle(string strDataDescription, ushort pModif, out string title)
		{
			const ushort MS_DataModifiedArithmeticAddend = 1;
			const ushort MS_DataModifiedArithmeticSubtractor = 2;
			const ushort MS_DataModifiedArithmeticMultiplicand = 4;

			title = strDataDescription;

			string msModifWord = String.Empty;
			if (pModif != 0)
			{
				msModifWord += " (";
				if ((pModif & MS_DataModifiedArithmeticAddend) != 0)
				{
					msModifWord += "+,";
				}
				if ((pModif & MS_DataModifiedArithmeticSubtractor) != 0)
				{
					msModifWord += "-,";
				}
				if ((pModif & MS_DataModifiedArithmeticMultiplicand) != 0)
				{
					msModifWord += "*,";
				}
				msModifWord = msModifWord.Substring(0, msModifWord.Length - 1);
			}
			title += msModifWord;
		}
	}
}
