/*
 * Defines IntegratorSettings, a ParameterSet subclass with two parameters, and uses it to test
 * cloning, equality, change events and the XML round trip through ParameterSet.CreateParameterSet.
 * Further tests cover instantiating a set by class name, the text of range collections and
 * PrecisionLibrary formatting. Values are reached through string-keyed parameters, so the ids used
 * in the constructor, the properties and NewParameterForID must match.
 */
using System;
using System.IO;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace QualCore.Tests
{
    /// <summary>A parameter set built the way the integrator parameter sets build theirs.</summary>
    [Serializable]
    public class IntegratorSettings : ParameterSet
    {
        public IntegratorSettings()
        {
            // Threshold starts at 5.0, with no unit and no display precision.
            SetParameter("Threshold", new DoubleParameter(deltaValue: 0.0, startValue: 5.0, valueType: DataValueType.Double,
                dataUnit: DataUnit.None, displayPrecisionType: DisplayPrecisionType.None));
            SetParameter("Shoulders", new BoolParameter(false));
        }

        /// <summary>
        /// The copy constructor adds nothing of its own and leaves the copying to the base class.
        /// </summary>
        public IntegratorSettings(IntegratorSettings source)
            : base(source)
        {
        }

        public double Threshold
        {
            get { return ((IDoubleParameter)this["Threshold"]).Value; }
            set { ((IDoubleParameter)this["Threshold"]).Value = value; }
        }

        public bool Shoulders
        {
            get { return ((IBoolParameter)this["Shoulders"]).Value; }
            set { ((IBoolParameter)this["Shoulders"]).Value = value; }
        }

        protected override IParameter NewParameterForID(string internalID)
        {
            // Returns an empty parameter of the right type for an id: a DoubleParameter for
            // Threshold and a BoolParameter for any other id, Shoulders included.
            return internalID == "Threshold" ? (IParameter)new DoubleParameter() : new BoolParameter();
        }
    }

    /// <summary>Parameter sets (clone, compare, XML), range collections, precision library.</summary>
    public class ParameterSetTests
    {
        [Fact]
        public void Clone_IsEqual_UntilAValueChanges()
        {
            var settings = new IntegratorSettings { Threshold = 7.5, Shoulders = true };

            var copy = (IntegratorSettings)((ICloneable)settings).Clone();

            // The cast selects the IParameterSet overload of Equals, which turns false once a
            // value differs.
            Assert.True(settings.Equals((IParameterSet)copy));
            copy.Threshold = 8.0;
            Assert.False(settings.Equals((IParameterSet)copy));
            // Changing the copy leaves the original at 7.5.
            Assert.Equal(7.5, settings.Threshold);
        }

        [Fact]
        public void Xml_WrittenAndReadBack_GivesAnEqualSet()
        {
            var settings = new IntegratorSettings { Threshold = 12.25, Shoulders = true };
            var text = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text))
                settings.WriteXml(writer);

            XmlReader reader = XmlReader.Create(new StringReader(text.ToString()));
            // CreateParameterSet is given the reader positioned on the root element.
            reader.MoveToContent();
            IParameterSet read = ParameterSet.CreateParameterSet(reader);

            // The XML restores the concrete IntegratorSettings class, not only a base
            // ParameterSet.
            var back = Assert.IsType<IntegratorSettings>(read);
            Assert.Equal(12.25, back.Threshold);
            Assert.True(back.Shoulders);
            Assert.True(settings.Equals(read));
        }

        [Fact]
        public void UnknownClass_IsRefusedWithItsNameInTheMessage()
        {
            var ex = Assert.Throws<ArgumentException>(() => ParameterSet.InstantiateParameterSet("No.Such.PSet", null));
            // The message names the class exactly as it was requested.
            Assert.Equal("Could not instantiate No.Such.PSet", ex.Message);
        }

        [Fact]
        public void AssemblyNamedByItsPathOnAnotherInstall_IsTakenFromTheProgramFolder()
        {
            // A fresh domain, so that the integrator library is not loaded already.
            AppDomain domain = AppDomain.CreateDomain("psets", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // DoCallBack runs the static method inside the other domain, which reports back
                // through SetData because no return value crosses the domain.
                domain.DoCallBack(InstantiateCoreAgileSettingsNamedByAnotherPath);
                Assert.Equal("PSetCoreAgile", domain.GetData("pset"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void InstantiateCoreAgileSettingsNamedByAnotherPath()
        {
            IParameterSet ps = ParameterSet.InstantiateParameterSet("Agilent.MassSpectrometry.DataAnalysis.PSetCoreAgile",
                Path.Combine(Path.GetTempPath(), "OtherInstall", "CoreAgileIntegrator.dll"));
            AppDomain.CurrentDomain.SetData("pset", ps.GetType().Name);
        }

        [Fact]
        public void ValueEquals_AndChangeEvent_FollowTheParameters()
        {
            var settings = new IntegratorSettings();
            var other = new IntegratorSettings();
            int changes = 0;
            settings.ValueChangedEvent += (s, e) => changes++;

            Assert.True(settings.ValueEquals(other));
            settings.Shoulders = true;
            Assert.False(settings.ValueEquals(other));
            // Exactly one change event fires for the one value that was set.
            Assert.Equal(1, changes);
        }

        [Fact]
        public void RangeCollection_ValueString_ListsRangesWithUnitAndCutsAtMaxValues()
        {
            var ranges = new RangeCollection();
            ranges.Add(new MinMaxRange(1.5, 2.5) { DataUnit = DataUnit.Minutes, DataValueType = DataValueType.AcqTime });
            ranges.Add(new MinMaxRange(3.0, 3.0) { DataUnit = DataUnit.Minutes, DataValueType = DataValueType.AcqTime });

            string sep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            // Values show two decimals, and ranges are joined by the culture's list separator and
            // a space. The single-point range shows as one value, and the unit follows once at the
            // end.
            Assert.Equal("1.50-2.50" + sep + " 3.00 min", ranges.ValueString(0, true));
            // With a limit of 2, only the first range is listed, then "..." before the unit.
            Assert.Equal("1.50-2.50 ... min", ranges.ValueString(2, true));
            Assert.Equal(1.5, ranges.OverallRange.Start);
            Assert.Equal(3.0, ranges.OverallRange.End);
        }

        [Fact]
        public void PrecisionLibrary_FormatsByValueTypeAndUnit()
        {
            // The expected strings come from ToString, so the culture's decimal separator matches.
            // A Second value shown in minutes rounds to three decimals, and in seconds to one.
            Assert.Equal(1.235.ToString("F3"), PrecisionLibrary.Format(1.23456, DataValueType.Second, DataUnit.Minute));
            Assert.Equal(74.1.ToString("F1"), PrecisionLibrary.Format(74.06, DataValueType.Second, DataUnit.Second));
        }
    }
}
