using System;
using System.Linq;
using System.Text;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.PBMSearch;
using FormPBMDBEntry = CoreDA.FormPBMDBEntry;
using Properties = CoreDA.Properties;

namespace DORMEREX
{
    /// <summary> This is a mode-independent class that provides functions to the
    /// DataAnalysis packages.  </summary>
    public partial class CoreDA
    {
        /// <summary> Converts (some of) the user entered fields from the form into the
        /// appropriate values and does some basic validity checking.  </summary>
        /// <remarks>Called from FormPBMDBEntry.cs.  </remarks>
        internal static void AdjustUserHeaderEntry(
            CommandProcessor cp,
            FormPBMDBEntry.LEDUI_USERINPUT userInput )
        {
            // Remove leading and trailing spaces and tabs from the name field and the formula.
            userInput.Name = userInput.Name.Trim( new char[] { ' ', '\t' } );
            userInput.userFormula = userInput.userFormula.Trim( new char[] { ' ', '\t' } );
            if ( string.Empty == userInput.Name )
                throw new CommandProcessorException( "IDS_LED_NAME_REQ",
                    Properties.Resources.IDS_LED_NAME_REQ );
            if ( string.Empty == userInput.userFormula && !userInput.validWeight )
                throw new CommandProcessorException( "IDS_LED_MOLWT_OR_MOLFM_REQ",
                    Properties.Resources.IDS_LED_MOLWT_OR_MOLFM_REQ );

            // inits
            userInput.nullOutMolFm = false;
            userInput.xfmFormula = userInput.userFormula;

            // parse the user's molfm to see if it's a valid chemical formula and if so what is its mwt
            // ParseMolecularFormula() trashes the input parm so use "temp" as that trashable
            userInput.temp = userInput.xfmFormula;
            ParseMolecularFormula( cp, userInput.temp, out userInput.computedMW );

            // A computed weight of zero means the formula could not be parsed. The formula is then
            // blanked and the user's weight is used.
            if ( 0.0 == userInput.computedMW )
            { // The user's molecular formula was unparseable!  Null it out
                userInput.xfmFormula = "";
                userInput.nullOutMolFm = true;
                userInput.mwChoice = 1; // result of RadioButton.Checked
                userInput.displayComputedMW = false;
            }
            // The parsed weight is capped at MAX_MOLECULAR_WEIGHT.
            if ( userInput.computedMW > MAX_MOLECULAR_WEIGHT )
                userInput.computedMW = MAX_MOLECULAR_WEIGHT;

            // As a FYI, this is the longest molecularformula string ever seen, and is
            // taken from an SDF record: 347-04-4 [CAS][WAXS] "(+-)-alpha-[1-[[1-[[1-"
            // "[(aminocarbonyl)methyl]amino]-1-oxobutan-2-yl]amino]-1-oxobutan-2-yl]-2"
            // "-oxoimidazolidine-4-valeric acid" C11H20N4O4 [XREG,RN] "(+-)-.alpha.-[1"
            // "-[[1-[[1-[(aminocarbonyl)methyl]amino]-1-oxobutan-2-yl]amino]-1-oxobuta"
            // "n-2-yl]-2-oxoimidazolidine-4-valeric acid" $ ""
            if ( userInput.xfmFormula.Length > 255)
                throw new CommandProcessorException( "IDS_LED_LONG_XLATE_MOLFM",
                    Properties.Resources.IDS_LED_LONG_XLATE_MOLFM );

            // The molecular formula is parseable, so use the computed weight
            if ( 0.0 != userInput.computedMW )
            {
                // the wt was computed, use that weight
                userInput.mwChoice = 1; // result of RadioButton.Checked
                userInput.displayComputedMW = false;
            }

            // if the mw wasn't validated AND the user entered a valid formula, then use the computed mw and display with "+"
            if ( string.Empty != userInput.xfmFormula && !userInput.validWeight )
            {
                userInput.mwChoice = 0;
                userInput.displayComputedMW = true;
            }

            // bind its temperatures to be in range
            BoundTemperature( ref userInput.meltPt );
            BoundTemperature( ref userInput.boilPt );

            // And Limit its retention index to be in range as well;
            if ( userInput.retIndex > 100000.0 )
                userInput.retIndex = 100000.0;
            if ( userInput.retIndex < 0.0 )
                userInput.retIndex = 0.0;
        }

        // private support for AdjustUserHeaderEntry()
        private static void BoundTemperature( ref double temperature )
        {
            if ( temperature < NULL_TEMPERATURE )
                temperature = NULL_TEMPERATURE;
            if ( temperature > MaxTemp() )
                temperature = MaxTemp();
        }

        /// <summary> Returns the highest temperature that can be stored.  </summary>
        internal static double MaxTemp()
        {
            // Temperatures must stay below this bound. (32767 - 1) / 10 = 3276.6, so the value
            // times ten still fits in a short.
            return ( (double) short.MaxValue - 1.0 ) / 10.0;
        }

        /// <summary> Populates a PBMSearch header data structure using the
        /// user input from the form.  </summary>
        /// <remarks>Called from FormPBMDBEntry.cs.  </remarks>
        internal static void FormatHeaderForDatabase(
            FormPBMDBEntry.LEDUI_USERINPUT userInput,
            PbmHeaderWriteRecord header,
            int msIndexC,
            out short molWeight,
            out string molFormula )
        {
            // write the actual header info now
            header.PutSize( 825 );

            /* miscellaneous fields are stored in one byte */
            header.PutMisc( userInput.Misc );

            header.PutName( userInput.Name );

            header.PutMolecularFormula( userInput.xfmFormula );

            header.PutCASnumber( userInput.CASnumber );

            // Set the weight, in amu, of the compound the spectrum was obtained from
            var wt = userInput.mwChoice == 0 ? userInput.computedMW : userInput.weight;
            header.PutWeight( wt );

            // Set the retention index of the compound the spectrum was obtained from
            header.PutRetIndex( userInput.retIndex );

            // user's company ID
            header.PutCIDNumber( userInput.userCompanyId );

            // set melting point
            header.PutMeltPt( userInput.meltPt );

            // set boil point
            header.PutBoilPt( userInput.boilPt );

            // Set search options and misc. flags from the bottom of the GUI form
            header.PutFlags( (uint) userInput.flags );

            // and now some mandatory things that needed calculating
            molFormula = userInput.xfmFormula;
            // The weight is rounded to a whole mass for the short. Values are bounded by
            // MAX_MOLECULAR_WEIGHT upstream.
            molWeight = (short) Math.Round( wt );
            header.PutMSindexC( (uint) msIndexC );
        }

        /// <summary> Takes a spectrum and condenses it for insertion into a library:
        /// the abundances are renormalized, unallowed peaks and neutral losses are
        /// removed, and the remaining peaks are ranked, limited by the molecular weight
        /// and sorted.  </summary>
        private static void CondenseSpectrum(
            CommandProcessor cp,
            OBJ_MS msObj,
            string molFormula,
            short molWeight,
            bool reCondense,
            out PBMDF_CONDENSEDSPECTRUM pbmStruct,
            out short maxUA,
            PBMSearcher searcher )
        {
            short iMS, rdex;
            double normalizeFactor, norm;
            short iNumMS, nValid, iValid;
            short mwIndex = 0;
            short massIndex, molWtIndex, mwFlag, nElements, iMaxAbd, lowMass, maxPeaks;
            short clCount, brCount, sCount, siCount, seCount, bCount, snCount, feCount;
            short kpua, kpuaMass;
            bool checkNeutralLosses;
            short molIonMass, maxAllowedMass, molIonIndex;
            short[,] pMassSpecBuf;
            short peakMass, peakAbund, prevMass, prevAbund;
            // Peak-count thresholds, read as condenser[iMS - 15]. Every iMS the loop below visits
            // must map to an index inside this table of 12 entries.
            short[] condenser = new short[] { 0, 170, 180, 195, 215, 240, 270, 305, 350, 420, 500, 600 };
            double fSliceEnd, fSliceStart;

            MassSpectrum pSpectrum = msObj.pMassSpectra[0];     // get first full MS

            pSpectrum.GetOrdinateRange( out fSliceStart, out fSliceEnd );
            if ( 0.0 == fSliceEnd )
                throw new CommandProcessorException( "IDS_LED_NO_POS_PEAKS",
                    Properties.Resources.IDS_LED_NO_POS_PEAKS );

            // scale the base peak to the maximum abundance
            normalizeFactor = MAX_MOLECULAR_WEIGHT / fSliceEnd;

            iNumMS = (short) pSpectrum.GetSize();
            if ( iNumMS == 0 )
                throw new CommandProcessorException( "IDS_PBM_NO_ADD_NULL_ENTRY",
                    Properties.Resources.IDS_PBM_NO_ADD_NULL_ENTRY );
            pMassSpecBuf = new short[ iNumMS, 3 ];
            // 3 columns: sort key, m/z and abundance

            prevMass = prevAbund = -1;

            // Fill the buffer with the rounded m/z values and the scaled abundances
            rdex = -1;
            for ( iMS = 0; iMS < (short) pSpectrum.GetSize(); iMS++ )
            {
                double xData, yData;
                pSpectrum.GetXData( iMS, out xData );
                peakMass = PBMSearcher.PbmMsRound( xData * DataFileUtilities.GetMZResolutionInAMU( cp ) );
                pSpectrum.GetYData( iMS, out yData );
                peakAbund = (short) Math.Truncate( yData * normalizeFactor );

                // Dropped and merged peaks lower iNumMS but leave no row, so rows 0..iNumMS-1 are
                // the compacted peaks.
                if ( peakAbund <= 0 || peakMass <= 0 )
                { // drop peaks without a positive mass or abundance
                    iNumMS--;
                }
                else if ( peakMass == prevMass )
                { // same rounded mass as the previous peak: keep the larger abundance
                    if ( peakAbund > prevAbund )
                    {
                        pMassSpecBuf[rdex, 2] = peakAbund;
                        prevAbund = peakAbund;
                    }
                    iNumMS--;
                }
                else
                {
                    rdex++;
                    pMassSpecBuf[rdex, 1] = peakMass;
                    prevMass = peakMass;
                    pMassSpecBuf[rdex, 2] = peakAbund;
                    prevAbund = peakAbund;
                }
            }

            mwFlag = 0;
            nElements = 0;
            iMaxAbd = 0;
            lowMass = 30000;
            maxPeaks = PBMDF_PBMSPECTRUMARRAYSIZE;
            if ( iNumMS < 1 )
                throw new CommandProcessorException( "IDS_PBM_NO_ADD_NULL_ENTRY",
                    Properties.Resources.IDS_PBM_NO_ADD_NULL_ENTRY );
            // The peak count must fit the condensed spectrum array.
            if ( iNumMS > maxPeaks )
                throw new CommandProcessorException( "IDS_PBM_TOO_MANY_PEAKS",
                    Properties.Resources.IDS_PBM_TOO_MANY_PEAKS );
            // Condensing needs a molecular weight from 1 to PBM_MAX_MOLWT.
            if ( molWeight < 1 || molWeight > PBM_MAX_MOLWT )
                throw new CommandProcessorException( "IDS_PBM_MOLWT_OUT_OF_RANGE",
                    Properties.Resources.IDS_PBM_MOLWT_OUT_OF_RANGE );

            // mark the bad and the small peaks
            for ( iMS = 1; iMS <= iNumMS; iMS++ )
            {
                if ( pMassSpecBuf[iMS - 1, 1] < 1 )
                    throw new CommandProcessorException( "IDS_LED_BAD_M_A_PAIR",
                        Properties.Resources.IDS_LED_BAD_M_A_PAIR );
                if ( pMassSpecBuf[iMS - 1, 2] < 0 )
                    throw new CommandProcessorException( "IDS_LED_BAD_M_A_PAIR",
                        Properties.Resources.IDS_LED_BAD_M_A_PAIR );
                if ( pMassSpecBuf[iMS - 1, 2] == 0 )
                {
                    nElements++;
                    pMassSpecBuf[iMS - 1, 0] = -32768;
                    if ( nElements == iNumMS )
                        throw new CommandProcessorException( "IDS_LED_ALL_PEAKS_BAD",
                            Properties.Resources.IDS_LED_ALL_PEAKS_BAD );
                }
                // Weak peaks are zeroed, with a threshold that rises as the mass falls. For
                // example, m/z 100 needs an abundance of at least 30 and m/z 150 needs at least
                // 20. Removing every peak raises an error.
                if ( pMassSpecBuf[iMS - 1, 1] < 80 && pMassSpecBuf[iMS - 1, 2] < 40
                    || ( pMassSpecBuf[iMS - 1, 1] < 120 && pMassSpecBuf[iMS - 1, 2] < 30
                    || pMassSpecBuf[iMS - 1, 1] < 200 && pMassSpecBuf[iMS - 1, 2] < 20 ) )
                {
                    nElements++;
                    pMassSpecBuf[iMS - 1, 2] = 0;
                    pMassSpecBuf[iMS - 1, 0] = -32768;
                    if ( nElements == iNumMS )
                        throw new CommandProcessorException( "IDS_LED_ALL_PEAKS_BAD",
                            Properties.Resources.IDS_LED_ALL_PEAKS_BAD );
                }
            }

            // isotope effects of the halogens, sulfur and silicon
            clCount = NumElementInFormula( "Cl", molFormula );
            brCount = NumElementInFormula( "Br", molFormula );
            sCount = NumElementInFormula( "S", molFormula );
            siCount = NumElementInFormula( "Si", molFormula );

            // This is the nominal mass of the molecular ion, shifted up by 2 for every four
            // halogen isotope units. For example, molWeight 200 with one Br and one Cl gives (2 +
            // 1) / 4.0 + 0.49 = 1.24, which truncates to 1. That adds 2, so molIonMass is 202.
            molIonMass = (short) ( molWeight + (short) Math.Truncate( ( 2 * brCount + clCount ) / 4.0 + 0.49 ) * 2 );
            // Peaks above this mass cannot come from the compound, allowing for heavy isotopes.
            // (siCount + sCount) / 2 is integer division. For example, molWeight 200 with one Cl
            // and one Br gives 200 + 2 + 4 + 0 = 206.
            maxAllowedMass = (short) ( molWeight + 2 + 2 * ( clCount + brCount ) + ( siCount + sCount ) / 2 );

            // decide whether the neutral losses are to be checked
            checkNeutralLosses = true;
            if ( molWeight < 50 )
                checkNeutralLosses = false;
            if ( molWeight == PBM_MAX_MOLWT )
                checkNeutralLosses = false;
            if ( clCount > 1 )
                checkNeutralLosses = false;
            if ( brCount > 1 )
                checkNeutralLosses = false;
            if ( molFormula.Length == 0 || molFormula[0] == '\0' )
                checkNeutralLosses = false;
            seCount = NumElementInFormula( "Se", molFormula );
            bCount = NumElementInFormula( "B", molFormula );
            snCount = NumElementInFormula( "Sn", molFormula );
            feCount = NumElementInFormula( "Fe", molFormula );
            if ( seCount + bCount + snCount + feCount > 0 )
                checkNeutralLosses = false;

            // renormalize until the base peak keeps the maximum abundance
            while ( iMaxAbd != PBM_MAX_MOLWT )
            {
                Renormalize( pMassSpecBuf, iNumMS, PBM_MAX_MOLWT, out norm );
                // On re-condensation the neutral-loss passes are skipped, both here and in
                // LogicalNLS.
                if ( !reCondense )
                {
                    if ( checkNeutralLosses )
                        IllogicalNLE( cp, pMassSpecBuf, molFormula, iNumMS, molWeight );
                }
                nElements = 0;
                for ( iMS = 1; iMS <= iNumMS; iMS++ )
                {
                    if ( pMassSpecBuf[iMS - 1, 0] != -32768 )
                    {
                        pMassSpecBuf[iMS - 1, 0] = 0;
                        lowMass = Math.Min( lowMass, pMassSpecBuf[iMS - 1, 1] );
                        // Peaks above the allowed mass or the array size are dropped, and so are
                        // m/z 18, 28 and 32. Removing the last remaining peak raises an error.
                        if ( pMassSpecBuf[iMS - 1, 1] > maxPeaks || pMassSpecBuf[iMS - 1, 1] > maxAllowedMass
                            || pMassSpecBuf[iMS - 1, 1] == 18 || pMassSpecBuf[iMS - 1, 1] == 28 || pMassSpecBuf[iMS - 1, 1] == 32 )
                        {
                            if ( pMassSpecBuf[iMS - 1, 2] != 0 )
                            {
                                nElements++;
                                if ( nElements == iNumMS )
                                    throw new CommandProcessorException( "IDS_LED_ALL_PEAKS_BAD",
                                        Properties.Resources.IDS_LED_ALL_PEAKS_BAD );
                                pMassSpecBuf[iMS - 1, 2] = 0;
                                pMassSpecBuf[iMS - 1, 0] = -32768;
                            }
                        }
                        iMaxAbd = Math.Max( iMaxAbd, pMassSpecBuf[iMS - 1, 2] );
                        if ( pMassSpecBuf[iMS - 1, 1] == molIonMass )
                            mwFlag = 1;
                    }
                    else
                    {
                        // Peaks already marked as removed are counted so that nValid excludes
                        // them.
                        nElements++;
                    }
                }
            }

            // Perform Neutral Loss profile optimization after condensation
            if ( !reCondense )
            {
                LogicalNLS( pMassSpecBuf, iNumMS, molWeight, mwFlag, searcher );
            }

            // build the sort keys
            for ( iMS = 1; iMS <= iNumMS; iMS++ )
            {
                // -32768 marks a removed peak and 31744 (31 * 1024) marks a pinned peak. Both keep
                // their keys, so removed peaks sort apart from the others and pinned peaks keep
                // their place.
                if ( pMassSpecBuf[iMS - 1, 0] != -32768 && pMassSpecBuf[iMS - 1, 0] != 31744 )
                {
                    if ( pMassSpecBuf[iMS - 1, 2] == PBM_MAX_MOLWT || pMassSpecBuf[iMS - 1, 1] == molIonMass )
                    {
                        if ( pMassSpecBuf[iMS - 1, 1] <= maxPeaks )
                            pMassSpecBuf[iMS - 1, 0] = 31744;
                    }
                    else
                    {
                        // The sort key packs the value from local_KUA times 1024, bit 512 for an
                        // abundance above 100, and the mass capped at 511 in the low 9 bits.
                        massIndex = local_KUA( pMassSpecBuf[iMS - 1, 1], pMassSpecBuf[iMS - 1, 2], searcher );
                        massIndex *= 1024;
                        if ( pMassSpecBuf[iMS - 1, 2] > 100 )
                            massIndex |= 512;
                        molWtIndex = pMassSpecBuf[iMS - 1, 1];
                        if ( molWtIndex > 511 )
                            molWtIndex = 511;
                        pMassSpecBuf[iMS - 1, 0] = (short) ( massIndex | molWtIndex );
                    }
                }
            }
            // This sorts on the key column so that the kept peaks come first.
            HeapSort( 1, pMassSpecBuf, 1, iNumMS );

            // the number of peaks to keep depends on the molecular weight
            nValid = (short) ( iNumMS - nElements );
            // The loop scans from the highest threshold down, and the first one below molWeight
            // sets how many peaks are kept. For example, with molWeight 300, 305 fails and 270
            // passes at iMS 21, so at most 21 peaks are kept.
            for ( iMS = LIBMT_HIMASSINDEX; iMS >= 15; iMS-- )
            {
                if ( molWeight > condenser[iMS - 15] )
                {
                    mwIndex = iMS;
                    break;
                }
            }
            // At the maximum molecular weight, the kept-peak count is fixed at 15.
            if ( molWeight == PBM_MAX_MOLWT )
                mwIndex = 15;
            // The number of kept peaks is limited both by molecular weight and by the number of
            // peaks still valid.
            iValid = Math.Min( mwIndex, nValid );

            // calculate new sort keys for the kept peaks
            for ( iMS = 1; iMS <= iValid; iMS++ )
            {
                kpua = local_KPUA( pMassSpecBuf[iMS - 1, 1], pMassSpecBuf[iMS - 1, 2], searcher );
                kpuaMass = pMassSpecBuf[iMS - 1, 1];
                if ( kpuaMass > 511 )
                    kpuaMass = 511;
                // Abundances of 900 or more set bit 512, so strong peaks sort ahead of weak peaks
                // with the same KPUA value.
                if ( pMassSpecBuf[iMS - 1, 2] >= 900 )
                    kpuaMass |= 512;
                pMassSpecBuf[iMS - 1, 0] = (short) ( kpuaMass | (short) ( kpua * 1024 ) );
            }
            HeapSort( 1, pMassSpecBuf, 1, iValid );

            maxUA = 0;
            bool found = false;
            // maxUA is the mass of the first of the top three peaks that is above m/z 50 with an
            // abundance over 900. If none qualifies, the loop below takes the first peak with an
            // abundance of at least 900. If there is no such peak either, maxUA is left at the
            // last peak visited.
            for ( iMS = 1; iMS <= 3; iMS++ )
            {
                maxUA = pMassSpecBuf[iMS - 1, 1];
                if ( pMassSpecBuf[iMS - 1, 1] > 50 && pMassSpecBuf[iMS - 1, 2] > 900 )
                {
                    found = true;
                    break;
                }
            }
            if ( !found )
            {
                for ( iMS = 1; iMS <= iValid; iMS++ )
                {
                    maxUA = pMassSpecBuf[iMS - 1, 1];
                    if ( pMassSpecBuf[iMS - 1, 2] >= 900 )
                        break;
                }
            }

            // sort on the m/z column
            HeapSort( 0, pMassSpecBuf, 2, iValid );

            molIonIndex = 0;
            // maxUA is capped at the spectrum array size before it is packed into SK2.
            if ( maxUA > PBMDF_PBMSPECTRUMARRAYSIZE )
            {
                maxUA = PBMDF_PBMSPECTRUMARRAYSIZE;
            }

            pbmStruct = new PBMDF_CONDENSEDSPECTRUM();

            pbmStruct.lowMass = lowMass;
            pbmStruct.numOfIons = iValid;

            // With deferred sorting, SK2 holds the mass of the last peak of abundance 340 or more,
            // and numOfIons also carries maxUA above its low 5 bits. Otherwise SK2 holds -maxUA.
            if ( DeferSort( cp ) )
            {
                short sortKey2 = Generate2ndSortKey( pMassSpecBuf, iValid );
                LIBMT_ASSIGN_SK2( ref pbmStruct.SK2_MIIndex, sortKey2 );
                LIBMT_ASSIGN_SK2( ref pbmStruct.numOfIons, maxUA );
            }
            else
            {
                LIBMT_ASSIGN_SK2( ref pbmStruct.SK2_MIIndex, (short) ( -maxUA ) );
            }

            // finish converting the spectrum to PBMSearch format
            for ( iMS = 1; iMS <= iValid; iMS++ )
            {
                pMassSpecBuf[iMS - 1, 0] = local_KUA( pMassSpecBuf[iMS - 1, 1], pMassSpecBuf[iMS - 1, 2], searcher );
                if ( pMassSpecBuf[iMS - 1, 1] == molIonMass )
                {
                    molIonIndex = iMS;
                }
                // The m/z and the UA share one short, so the two assignments must target the same
                // element.
                LIBMT_ASSIGN_MZ( ref pbmStruct.spectrum[0, iMS - 1], pMassSpecBuf[iMS - 1, 1] );
                LIBMT_ASSIGN_UA( ref pbmStruct.spectrum[0, iMS - 1], pMassSpecBuf[iMS - 1, 0] );
                pbmStruct.spectrum[1, iMS - 1] = iln( pMassSpecBuf[iMS - 1, 2] );
            }
            // molIonIndex stays 0 when no kept peak has the molecular ion mass.
            LIBMT_ASSIGN_MIINDEX( ref pbmStruct.SK2_MIIndex, molIonIndex );
            // KVmax starts at -3 and then adds each peak's UA plus 3, or plus 4 for strong peaks.
            pbmStruct.KVmax = -3;
            for ( iMS = 1; iMS <= iValid; iMS++ )
            {
                // iln(900) is 6802, so this test is true only for abundances of 901 and above.
                // Those peaks add 4 to KVmax instead of 3.
                if ( pbmStruct.spectrum[1, iMS - 1] > 6802 )
                {
                    pbmStruct.KVmax = (short) ( pbmStruct.KVmax + LIBMT_UA( pbmStruct.spectrum[0, iMS - 1] ) + 4 );
                }
                else
                {
                    pbmStruct.KVmax = (short) ( pbmStruct.KVmax + LIBMT_UA( pbmStruct.spectrum[0, iMS - 1] ) + 3 );
                }
            }
        }

        /// <summary> Support function for CondenseSpectrum().  </summary>
        private static short local_KUA( short mass, short abund, PBMSearcher searcher )
        {
            short KUAsum = -1;
            // This returns -1 for a mass or abundance outside the accepted ranges. Results are
            // clamped to 0..VW_NUMWIN, and abundances below 25 always give 0.
            if ( ( mass >= 1 ) && ( abund <= 9999 ) && ( abund >= 1 ) )
            {
                short sum = (short) ( searcher.asgnu( mass ) );
                // Masses 36 and 40 get 2 subtracted before the abundance term is added.
                if ( ( mass == 36 ) || ( mass == 40 ) )
                {
                    sum = (short) ( sum - 2 );
                }
                sum = (short) ( sum + searcher.aasgn( abund, mass ) );
                if ( sum < 0 )
                {
                    KUAsum = 0;
                }
                else if ( sum > VW_NUMWIN )
                {
                    KUAsum = VW_NUMWIN;
                }
                else
                {
                    KUAsum = sum;
                }
                if ( abund < 25 )
                {
                    KUAsum = 0;
                }
            }
            return KUAsum;
        }

        /// <summary> Support function for CondenseSpectrum().  </summary>
        private static short local_KPUA( short mass, short abund, PBMSearcher searcher )
        {
            short KPUAsum = -1;
            // This returns -1 for out-of-range input, otherwise a value clamped to 0..VW_NUMWIN.
            if ( ( mass >= 1 ) && ( abund <= 9999 ) && ( abund >= 1 ) )
            {
                KPUAsum = (short) ( searcher.upasn( mass ) );
                KPUAsum = (short) ( KPUAsum + searcher.aasgn( abund, mass ) );
                if ( KPUAsum < 0 )
                {
                    KPUAsum = 0;
                }
                else if ( KPUAsum > VW_NUMWIN )
                {
                    KPUAsum = VW_NUMWIN;
                }
            }
            return KPUAsum;
        }

        /// <summary> Support function for CondenseSpectrum().  </summary>
        private static short LIBMT_UA( short n )
        {
            // This reads the bits kept under the mask 0xF800, shifted down by LINESPERPAGE.
            // LIBMT_ASSIGN_UA must use the same shift.
            return (short) ( ( n & 0xF800 ) >> LINESPERPAGE );
        }

        /// <summary> Support function for CondenseSpectrum().  </summary>
        private static void LIBMT_ASSIGN_UA( ref short a, short b )
        {
            // Only the bits under 0xF800 are replaced, so the m/z stored by LIBMT_ASSIGN_MZ in the
            // low 11 bits survives.
            a = (short) ( ( a & ~0xF800 ) | ( b << LINESPERPAGE ) );
        }

        /// <summary> Support function for CondenseSpectrum().  </summary>
        private static void LIBMT_ASSIGN_SK2( ref short a, short b )
        {
            // The low 5 bits of a are kept and b is stored above them. For example, a = 0x0003 and
            // b = 10 give 0x0143.
            a = (short) ( ( a & 0x1F ) | ( b << 5 ) );
        }

        /// <summary> Support function for CondenseSpectrum().  </summary>
        private static void LIBMT_ASSIGN_MIINDEX( ref short a, short b )
        {
            a = (short) ( ( a & ~0x1F ) | ( ( VW_NUMWIN ) & b ) );
        }

        /// <summary> Support function for CondenseSpectrum().  </summary>
        private static void LIBMT_ASSIGN_MZ( ref short a, short b )
        {
            // Only the low 11 bits (0x7FF, up to 2047) hold the m/z. The bits under 0xF800 are
            // kept.
            a = (short) ( ( a & 0XF800 ) | ( b & 0x7FF ) );
        }

        /// <summary> Support function for CondenseSpectrum().  </summary>
        private static short iln(short i)
        {
            if(i<1 || i>9999)
                i = 1;
            // The stored abundance is 1000 * ln(i), rounded. For example, i = 900 gives 6802 and i
            // = 1 gives 0. Out-of-range input is treated as 1.
            return (short)Math.Floor( 1000.0 * Math.Log( (double)i ) + 0.5 );
        }

        /// <summary> Support function for CondenseSpectrum().  </summary>
        private static void Renormalize(
            short[,] lpmassSpecBufr,
            short nPeak,
            short normF,
            out double fNorm )
        {
            short maxAbundance = 0;
            fNorm = 0.0;
            for ( short i = 1; i <= nPeak; i++ )
            {
                maxAbundance = PBMSP_IMAX( maxAbundance, lpmassSpecBufr[i - 1, 2] );
            }
            if ( normF != maxAbundance ) // nothing to do if the base peak already has the requested abundance
            {
                // The base peak differs from normF here, and an all-zero spectrum cannot be
                // scaled.
                if ( maxAbundance == 0 )
                {
                    throw new CommandProcessorException( "IDS_LED_ALL_PEAKS_BAD",
                         Properties.Resources.IDS_LED_ALL_PEAKS_BAD );
                }
                // For example, with a base peak of 500 and normF 1000, fNorm is 2.0 and every
                // abundance doubles. The + 0.5 rounds to the nearest value.
                fNorm = (double) normF / (double) maxAbundance;
                for ( short i = 1; i <= nPeak; i++ )
                {
                    double j = lpmassSpecBufr[i-1, 2] * fNorm + 0.5;
                    lpmassSpecBufr[i - 1, 2] = (short) ( Math.Truncate( j ) );
                }
            }
        }

        /// <summary>
        /// The result is cast to short, so callers pass values within short range.
        /// </summary>
        private static short PBMSP_IMAX( int a, int b )
        {
            return (short) ( a > b ? a : b );
        }

        /// <summary> Support function for CondenseSpectrum(): returns the mass of the
        /// last peak with an abundance of at least 340.  </summary>
        private static short Generate2ndSortKey(short[,] lpMSBuf, int iNumCondensedPeaks)
        {
            int index;
            short largeMass = 0;

            for ( index = 0; index < iNumCondensedPeaks; index++ )
            {
                short abundance = lpMSBuf[index, 2];

                if ( 340 <= abundance )
                {
                    largeMass = lpMSBuf[index, 1];
                }
            }
            return largeMass;
        }

        /// <summary> Support function for CondenseSpectrum(): counts the atoms of an
        /// element in a molecular formula.  </summary>
        private static short NumElementInFormula( string element, string formula )
        {
            short result = 0;

            while ( true )
            {
                // This counts every occurrence. A symbol followed by a lowercase letter belongs to
                // a longer element and is skipped. For example, "S" is not counted in "Si", and
                // "C6H4Br2" gives 2 for "Br".
                if ( !formula.Contains( element ) )
                    break;

                int foundAt = formula.IndexOf( element );
                if ( -1 == foundAt )
                    break;

                formula = formula.Substring( foundAt + element.Length );
                if ( formula.Length == 0 ) // the element ends the formula
                {
                    result++;
                    break;
                }

                char nextChar = formula[0];
                string strNumeral = ExtractIntegerNumeral( formula );
                if ( 0 < strNumeral.Length ) // it was a number
                {
                    short count;
                    // A numeral that does not fit in a short leaves count at 0.
                    short.TryParse( strNumeral, out count );
                    result += count;
                }
                else
                {
                    // a lowercase letter means a longer element symbol, not this one
                    if ( nextChar >= 'a' && nextChar <= 'z' )
                        continue;
                    result++;
                }
            }
            return result;
        }

        /// <summary> Support function for NumElementInFormula(): returns the digits
        /// that begin the formula.  </summary>
        private static string ExtractIntegerNumeral( string formula )
        {
            StringBuilder retVal = new StringBuilder();
            for ( int i = 0; i < formula.Length; i++ )
            {
                if ( char.IsDigit( formula[i] ) )
                {
                    retVal.Append( formula[i] );
                }
                else
                {
                    break;
                }
            }
            return retVal.ToString();
        }

        /// <summary> Support function for CondenseSpectrum(): removes the neutral loss
        /// peaks that are too abundant for the compound's molecular formula, and
        /// renormalizes whenever the base peak is removed.  </summary>
        private static void IllogicalNLE( CommandProcessor pCP, short[,] lpMsBuf, string molFormula, short nPeak, short molWeight )
        {
            int iPeak;
            short siCount, pCount, oCount, fCount, clCount, brCount;
            short molIonAbund, molIonM1Abund, mass, abund, loss;

            // per neutral loss: minimum limit, divisor of the molecular ion abundance, enabled
            short[,] lossLimits = new short[,] {
                { 9999, 9999, 9999 },
                { 500, 10, 0 }, { 500, 10, 0 },
                { 200, 20, 0 },
                { 100, 33, 0 }, { 100, 33, 0 }, { 100, 33, 0 }, { 100, 33, 0 }, { 100, 33, 0 },
                { 100, 33, 0 }, { 100, 33, 0 }, { 100, 33, 0 }, { 100, 33, 0 }, { 100, 33, 0 },
                { 9999, 9999, 9999 }, { 9999, 9999, 9999 }, { 9999, 9999, 9999 },
                { 400, 9999, 0 },
                { 200, 9999, 0 },
                { 100, 9999, 0 }, { 100, 9999, 0 }, { 100, 9999, 0 },
                { 100, 9999, 0 }, { 100, 9999, 0 }, { 100, 9999, 0 },
                { 9999, 9999, 9999 }, { 9999, 9999, 9999 }, { 9999, 9999, 9999 },
                { 9999, 9999, 9999 }, { 9999, 9999, 9999 }, { 9999, 9999, 9999 },
                { 9999, 9999, 9999 }, { 9999, 9999, 9999 }, { 9999, 9999, 9999 },
                { 300, 9999, 0 }, { 300, 9999, 0 }, { 300, 9999, 0 }, { 300, 9999, 0 } };
            short[] lossAbund = new short[NEUTRALLOSSARRAYSIZE];
            for ( iPeak = 0; iPeak < NEUTRALLOSSARRAYSIZE; iPeak++ )
            {
                // Every loss starts enabled. The formula checks below set column 2 to 0 to disable
                // losses the composition explains.
                lossLimits[iPeak, 2] = PBM_MAX_MOLWT;
                lossAbund[iPeak] = 0;
            }

            siCount = NumElementInFormula( "Si", molFormula );
            pCount = NumElementInFormula( "P", molFormula );
            oCount = NumElementInFormula( "O", molFormula );
            fCount = NumElementInFormula( "F", molFormula );
            clCount = NumElementInFormula( "Cl", molFormula );
            brCount = NumElementInFormula( "Br", molFormula );

            // losses that the formula explains are not checked
            if ( siCount >= 1 )
            {
                lossLimits[1, 2] = 0;
                lossLimits[2, 2] = 0;
            }
            if ( siCount >= 2 )
            {
                lossLimits[3, 2] = 0;
                lossLimits[4, 2] = 0;
                lossLimits[5, 2] = 0;
                lossLimits[6, 2] = 0;
                lossLimits[12, 2] = 0;
                lossLimits[13, 2] = 0;
                lossLimits[23, 2] = 0;
                lossLimits[24, 2] = 0;
            }
            if ( pCount >= 1 )
            {
                lossLimits[1, 2] = 0;
                lossLimits[2, 2] = 0;
            }
            if ( fCount >= 1 )
            {
                lossLimits[18, 2] = 0;
                lossLimits[19, 2] = 0;
                lossLimits[20, 2] = 0;
                lossLimits[21, 2] = 0;
                lossLimits[34, 2] = 0;
                lossLimits[35, 2] = 0;
            }
            if ( fCount >= 2 )
            {
                lossLimits[36, 2] = 0;
                lossLimits[37, 2] = 0;
            }
            if ( oCount >= 1 )
            {
                lossLimits[17, 2] = 0;
                lossLimits[18, 2] = 0;
            }
            if ( oCount >= 2 )
            {
                lossLimits[34, 2] = 0;
                lossLimits[35, 2] = 0;
            }
            if ( oCount >= 4 )
            {
                lossLimits[36, 2] = 0;
                lossLimits[37, 2] = 0;
            }
            if ( clCount >= 1 )
            {
                lossLimits[12, 2] = 0;
                lossLimits[13, 2] = 0;
                lossLimits[23, 2] = 0;
                lossLimits[24, 2] = 0;
                lossLimits[34, 2] = 0;
                lossLimits[35, 2] = 0;
            }
            if ( brCount >= 2 )
            {
                lossLimits[12, 2] = 0;
                lossLimits[13, 2] = 0;
                lossLimits[23, 2] = 0;
                lossLimits[24, 2] = 0;
            }

            bool restart;
            do
            {
                restart = false;

                // find the molecular ion and the neutral loss abundances
                molIonAbund = 0;
                molIonM1Abund = 0;
                for ( iPeak = 1; iPeak <= nPeak; iPeak++ )
                {
                    mass = lpMsBuf[iPeak - 1, 1];
                    abund = lpMsBuf[iPeak - 1, 2];
                    loss = (short) ( molWeight - mass );
                    // lossAbund[k] holds the abundance of loss k + 1, so lossAbund[14] is loss 15.
                    if ( loss <= NEUTRALLOSSARRAYSIZE && loss >= 1 )
                    {
                        lossAbund[loss - 1] = abund;
                    }
                    if ( mass == molWeight )
                    {
                        molIonAbund = abund;
                    }
                    if ( mass == molWeight - 1 )
                    {
                        molIonM1Abund = abund;
                    }
                }
                // The molecular ion abundance includes the M-1 peak.
                molIonAbund += molIonM1Abund;

                // remove the neutral loss peaks that exceed their limits
                for ( iPeak = 1; iPeak <= nPeak; iPeak++ )
                {
                    mass = lpMsBuf[iPeak - 1, 1];
                    double norm;
                    short origAbund = lpMsBuf[iPeak - 1, 2];
                    loss = (short) ( molWeight - mass );
                    if ( loss <= NEUTRALLOSSARRAYSIZE && loss > 0 && lossLimits[loss - 1, 2] != 0 )
                    {
                        // The limit is the larger of the fixed minimum and the molecular ion
                        // abundance divided by the row's divisor. For example, loss 1 with
                        // molIonAbund 2000 gives max(500, 200) = 500.
                        short limit = PBMSP_IMAX( lossLimits[loss - 1, 0], molIonAbund / lossLimits[loss - 1, 1] );
                        if ( loss == 14 )
                        {
                            limit = PBMSP_IMAX( limit, lossAbund[14] / 3 );
                        }
                        if ( loss == 18 )
                        {
                            limit = PBMSP_IMAX( limit, PBMSP_IMAX( lossAbund[14] / 5, lossAbund[15] + lossAbund[16] / 3 ) );
                        }
                        if ( loss == 19 )
                        {
                            limit = PBMSP_IMAX( limit, lossAbund[14] / 5 );
                        }
                        if ( loss == 20 )
                        {
                            limit = PBMSP_IMAX( limit, lossAbund[17] / 4 );
                        }
                        if ( loss == 35 || loss == 36 )
                        {
                            limit = PBMSP_IMAX( limit, PBMSP_IMAX( lossAbund[32] / 3, lossAbund[33] / 3 ) );
                        }
                        if ( loss == 37 || loss == 38 )
                        {
                            limit = PBMSP_IMAX( limit, PBMSP_IMAX( lossAbund[34] / 2, lossAbund[35] / 2 ) );
                        }
                        if ( limit < lpMsBuf[iPeak - 1, 2] )
                        {
                            lpMsBuf[iPeak - 1, 2] = 0;
                            lpMsBuf[iPeak - 1, 0] = -32768;
                        }
                        // The base peak was removed, so every abundance is rescaled and all limits
                        // are recomputed from the start.
                        if ( origAbund == PBM_MAX_MOLWT && lpMsBuf[iPeak - 1, 2] != PBM_MAX_MOLWT )
                        {
                            // the base peak was removed: renormalize and start over
                            Renormalize( lpMsBuf, nPeak, PBM_MAX_MOLWT, out norm );
                            restart = true;
                            break;
                        }
                    }
                }
            } while ( restart );
        }

        /// <summary> Support function for CondenseSpectrum().  </summary>
        private static void LogicalNLS(short[,] lpMsBuf, short nPeak, short molWeight, short mwFlag, PBMSearcher searcher)
        {
            short iSpec, iSpec0, index1, makeUA, Index0;
            // The first entry is never used; the loop below checks losses 18 to 64 from index 1.
            short[] LIBMT_Naught = new short[16] { 0, 18, 20, 27, 28, 30, 32, 34, 35, 42, 44, 46, 48, 56, 60, 64 };

            // look for major NL and NL2 peaks
            for ( iSpec = 1; iSpec <= nPeak; iSpec++ ) // array iSpec is 1-based as usual
            {
                if ( lpMsBuf[iSpec-1,0] != -32768 )
                {
                    lpMsBuf[iSpec-1,0] = 0;

                    // A peak whose mass is molWeight minus a listed loss gets a key with bit 512
                    // set and the mass capped at 511.
                    for ( index1 = 1; index1 <= 15; index1++ )
                    {
                        iSpec0 = (short) ( molWeight - LIBMT_Naught[index1] );
                        if ( lpMsBuf[iSpec-1,1] == iSpec0 )
                        {
                            makeUA = KUA( lpMsBuf[iSpec-1,1], lpMsBuf[iSpec-1,2], searcher );
                            makeUA = (short) ( makeUA * 1024 | 512 );
                            Index0 = 511;
                            if ( lpMsBuf[iSpec-1,1] < 511 )
                            {
                                Index0 = lpMsBuf[iSpec-1, 1];
                            }
                            lpMsBuf[iSpec-1,0] = (short) ( makeUA | Index0 );
                        }
                    }
                }
            }

            // After sorting, the top neutral-loss peak is pinned. The second is pinned only if the
            // molecular ion was not found.
            HeapSort( 1, lpMsBuf, 1, nPeak );
            if ( lpMsBuf[0,0] > 0 )
            {
                lpMsBuf[0,0] = 31744;
            }
            if ( lpMsBuf[1,0] > 0 && mwFlag != 1 )
            {
                lpMsBuf[1,0] = 31744;
            }
            return;
        }

        /// <summary> Support function for LogicalNLS().  </summary>
        private static short KUA( short mz, short abund, PBMSearcher searcher )
        {
            // Unlike local_KUA, this value is neither clamped nor range-checked.
            return (short) ( searcher.asgnu( mz ) + searcher.aasgn( abund, mz ) );
        }
    }
}
