using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Properties;
using Agilent.CyvaVik.Framework.Diagnostics;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    /// <summary>
    /// Signals contain information of detector name, detector instance, channel and injector.\n
    /// This is essentially a container to meta data about the individual signal.
    /// </summary>
    public class SignalInfo
    {
        #region Private Vars
        private string signalDetails;
        #endregion

        #region ctor
        /// <summary>
        /// Constructor for the Signal Information.
        /// </summary>
        /// <param name="shortName">signal short name</param>
        public SignalInfo(string shortName)
        {
            // Null, empty and whitespace-free input are all rejected here; a name of spaces only
            // passes this check and is trimmed to empty below.
            if (string.IsNullOrEmpty(shortName))
            {
                ArgumentNullException ane = new ArgumentNullException("shortName", Resources.SignalInfo_Error_NoName);

                Trace.Log.Exception(ane);
                throw ane;
            }

            this.Name = shortName;

            //MSD, DAD, FLD, VWD, RID, ELSD, FID, TCD, NPD. FPD, FPD2, AED - not supported
            Dictionary<string, DetectorType> detectors = new Dictionary<string, DetectorType>();
            // Both "MSD" and "MS" map to Ms. Keys are matched in insertion order, so "MSD" must
            // stay ahead of "MS", or an "MSD" name would report the detector name "MS".
            detectors.Add("MSD", DetectorType.Ms);
            detectors.Add("MS", DetectorType.Ms);

            detectors.Add("UV", DetectorType.Uv);
            detectors.Add("DAD", DetectorType.Dad);
            detectors.Add("FLD", DetectorType.Fld);
            detectors.Add("MWD", DetectorType.Mwd);
            detectors.Add("VWD", DetectorType.Vwd);
            detectors.Add("RID", DetectorType.Rid);
            detectors.Add("ELSD", DetectorType.Elsd);

            detectors.Add("ADC", DetectorType.Adc);
            detectors.Add("FID", DetectorType.Fid);
            detectors.Add("TCD", DetectorType.Tcd);
            detectors.Add("NPD", DetectorType.Npd);
            // "DFPD" sits ahead of "FPD" and "MECD" ahead of "ECD" for the same reason: the longer
            // key has to be tried first.
            detectors.Add("DFPD", DetectorType.Dfpd);
            detectors.Add("FPD", DetectorType.Fpd);
            detectors.Add("MECD", DetectorType.Mecd);
            detectors.Add("ECD", DetectorType.Ecd);
            
            detectors.Add("AFC", DetectorType.Afc);
            detectors.Add("TST", DetectorType.Tst);

            signalDetails = shortName.Trim();
            // The match is by substring of the upper-cased name, not by prefix, and only the first
            // key found wins.
            foreach (var detectorName in detectors.Keys.Where(detectorName => signalDetails.ToUpperInvariant().Contains(detectorName)))
            {
                Detector = detectors[detectorName];
                DetectorName = detectorName;
                // The detector name's length is cut from the start of the untrimmed short name,
                // which assumes the key begins the name; for "MSD1 SIM" this leaves "1 SIM".
                signalDetails = shortName.Substring(detectorName.Length).Trim();

                SeparationTechnology = GetSeparationTechnology(Detector);

                // These three must run in this order, since each one consumes its part of
                // signalDetails. Instance comes first, then the channel gets what remains, and the
                // injector is read last from that same remainder.
                ReadDetectorInstance();
                ReadDetectorChannel();
                ReadInjector();

                return;
            }

            // Reached only when no known detector key occurs anywhere in the name.
            SetUnknownSignal();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Contains the channel.
        /// </summary>
        public string Channel { get; private set; }

        /// <summary>
        /// Contains detector type.
        /// </summary>
        public DetectorType Detector { get; private set; }

        /// <summary>
        /// Contains the detector name. This name is extracted by the 
        /// <see cref="SignalInfo"/> when given the signal name.
        /// </summary>
        public string DetectorName { get; private set; }
        
        /// <summary>
        /// Contains the detector instance.
        /// </summary>
        public short DetectorInstance { get; private set; }

        /// <summary>
        /// Contains the name of the injector.
        /// </summary>
        public string Injector { get; private set; }

        /// <summary>
        /// Contains the signal name. This is in the same format as the short signal 
        /// names Agilent uses (MSD SIM, MSD Total Ion, etc).
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The separation technology used to generate this signal.
        /// </summary>
        public SeparationTechnology SeparationTechnology { get; private set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Get the separation technology used to generate this sourcetype.
        /// </summary>
        /// <param name="detector">detector</param>
        /// <returns></returns>
        public static SeparationTechnology GetSeparationTechnology(DetectorType detector)
        {
            Dictionary<DetectorType, SeparationTechnology> map = new Dictionary<DetectorType, SeparationTechnology>()
            {
                {DetectorType.Dad , SeparationTechnology.LiquidChromatography},
                {DetectorType.Fld , SeparationTechnology.LiquidChromatography},
                {DetectorType.Mwd , SeparationTechnology.LiquidChromatography},
                {DetectorType.Vwd , SeparationTechnology.LiquidChromatography},
                {DetectorType.Rid , SeparationTechnology.LiquidChromatography},
                {DetectorType.Elsd , SeparationTechnology.LiquidChromatography},
                
                {DetectorType.Fid , SeparationTechnology.GasChromatography},
                {DetectorType.Tcd , SeparationTechnology.GasChromatography},
                {DetectorType.Npd , SeparationTechnology.GasChromatography},
                {DetectorType.Fpd , SeparationTechnology.GasChromatography},
                {DetectorType.Dfpd , SeparationTechnology.GasChromatography},
                {DetectorType.Ecd , SeparationTechnology.GasChromatography},
                {DetectorType.Mecd , SeparationTechnology.GasChromatography},

                {DetectorType.Ce , SeparationTechnology.CapillaryElectrophoresis},
                {DetectorType.Ms , SeparationTechnology.MassSpectrometry},
                {DetectorType.Msms , SeparationTechnology.MassSpectrometry},
                {DetectorType.Adc , SeparationTechnology.Unknown},
            };

            // Detector types missing from the map, such as Uv, Afc and Tst, fall back to Unknown
            // here rather than throwing.
            if (!map.ContainsKey(detector))
            {
                return SeparationTechnology.Unknown;
            }

            return map[detector];
        }

        /// <summary>
        /// Determine whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">object to compare</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            SignalInfo signalInfo = obj as SignalInfo;
            // Equality is by Name alone, compared ordinally and case-sensitively; GetHashCode is
            // also based on Name, so the two stay consistent.
            return signalInfo != null && this.Name.Equals(signalInfo.Name);
        }

        /// <summary>
        /// Determine whether the specified SignalInfo object is equal to the current instance.
        /// </summary>
        /// <param name="signalInfo"><see cref="SignalInfo"/> object to compare this instance to</param>
        /// <returns></returns>
        public bool Equals(SignalInfo signalInfo)
        {
            // This overload throws on null, unlike the object overload, which returns false.
            if (signalInfo == null)
                throw new ArgumentNullException("signalInfo");

            return this.Name.Equals(signalInfo.Name);            
        }

        /// <summary>
        /// Determine whether the specified object is equal to the current object.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
        #endregion

        #region Private Methods
        private void ReadDetectorChannel()
        {
            this.Channel = string.IsNullOrEmpty(this.signalDetails) ?
                string.Empty : this.signalDetails;
        }

        private void ReadDetectorInstance()
        {
            if (string.IsNullOrEmpty(this.signalDetails))
            {
                this.DetectorInstance = 1;
                return;
            }

            // Only one leading digit from 1 to 9 is read, so "12" gives instance 1 and leaves "2"
            // for the channel. A leading 0 is not taken as an instance.
            if (this.signalDetails[0] >= '1' && this.signalDetails[0] <= '9')
            {
                this.DetectorInstance = (short)(signalDetails[0] - '1' + 1);
                this.signalDetails = this.signalDetails.Substring(1).Trim();
            }
            else
            {
                this.DetectorInstance = 1;
            }
        }

        private void ReadInjector()
        {
            if (string.IsNullOrEmpty(this.signalDetails))
            {
                this.Injector = string.Empty;
                return;
            }

            // An injector is recognised only when the whole remainder is "Front" or "Back"; in
            // that case the channel keeps the same text.
            if (this.signalDetails.Equals("Front", StringComparison.OrdinalIgnoreCase) ||
                this.signalDetails.Equals("Back", StringComparison.OrdinalIgnoreCase))
            {
                this.Injector = this.signalDetails;
                this.signalDetails = string.Empty;
            }
            else
            {
                this.Injector = string.Empty;
            }
        }

        private void SetUnknownSignal()
        {
            this.Detector = DetectorType.Unknown;
            // The first digit from 1 to 9 splits the name: the text before it is the detector
            // name. For "XYZ2 A", that gives name "XYZ", instance 2 and channel "A".
            Regex regex = new Regex("[1-9]");
            Match match = regex.Match(signalDetails);
            int matchIndex = match.Index;
            // A failed match has Index 0 and an empty Value; this test tells that case apart from
            // a digit found at position 0.
            if (matchIndex == 0 && string.IsNullOrEmpty(match.Value)) //No signal number in string
            {
                this.DetectorName = this.signalDetails;
                this.DetectorInstance = 0;
                this.Channel = string.Empty;
                return;
            }

            this.DetectorName = this.signalDetails.Substring(0, matchIndex);
            this.signalDetails = this.signalDetails.Substring(this.DetectorName.Length).Trim();
            
            ReadDetectorInstance();
            ReadDetectorChannel();
            this.Injector = string.Empty;
        }
        #endregion
    }
}
