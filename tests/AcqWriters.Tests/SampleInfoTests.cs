/*
 * Saves sample-info fields as five parallel arrays (names, display names, values, types, units)
 * into a data folder's subfolder. It reads them back through two reader interfaces: one takes a
 * path, the other a storage service with a virtual path. It also checks that a folder without the
 * .D extension is refused. Finally, it checks that a save which throws, here because of a
 * duplicate field name, leaves the earlier file's values in place.
 */
using System.IO;
using Agilent.MSAcquisition.SampleInfoRW;
using Xunit;

namespace AcqWriters.Tests
{
    public class SampleInfoTests
    {
        [Fact]
        public void SaveThenGet_RoundTripsFields()
        {
            using (var t = new TempDir())
            {
                string d = t.DataFile("s1.D");
                var si = new TallalorSampleInfo();
                // The arrays are parallel: index 1 is the Dilution field with value 2.5, type 3
                // and unit x.
                string[] names = { "Sample Name", "Dilution" }, display = { "Name", "Dilution" }, values = { "blank", "2.5" }, units = { "", "x" };
                int[] types = { 1, 3 };
                ((ITallalorSampleInfoWriter)si).SaveSampleInfo(d, "AcqData", ref names, ref display, ref values, ref types, ref units);
                Assert.True(File.Exists(Path.Combine(d, "AcqData", "sample_info.xml")));

                string[] n, dn, v, u; int[] ty;
                ((ITallalorSampleInfoReader)new TallalorSampleInfo()).GetSampleInfo(d, "AcqData", out n, out dn, out v, out ty, out u);
                Assert.Equal(names, n);
                Assert.Equal(values, v);
                Assert.Equal(types, ty);
                Assert.Equal("x", u[1]);

                ((Agilent.MSAcquisition.SampleInfoRW.IDataStorageAwareSampleInfoXmlReader)new TallalorSampleInfo()).GetSampleInfo(
                    new Agilent.Shared.DataStorage.Services.LocalDataStorage(), new Agilent.Shared.DataStorage.Services.LocalVirtualPath(d), "AcqData", out n, out dn, out v, out ty, out u);
                // The storage-aware reader, given local storage and the same folder as a virtual
                // path, must return the same values as the path-based reader.
                Assert.Equal(values, v);
            }
        }

        [Fact]
        public void Save_RefusesNonDataFolder()
        {
            using (var t = new TempDir())
            {
                // DataFile still creates the AcqData subfolder, so the refusal rests on the .X
                // extension alone.
                string d = t.DataFile("s1.X");
                string[] a = { "A" }, b = { "A" }, c = { "1" }, e = { "" }; int[] ty = { 1 };
                Assert.Throws<InvalidDataException>(() => ((ITallalorSampleInfoWriter)new TallalorSampleInfo()).SaveSampleInfo(d, "AcqData", ref a, ref b, ref c, ref ty, ref e));
            }
        }

        [Fact]
        public void FailedSave_KeepsTheExistingSampleInfo()
        {
            using (var t = new TempDir())
            {
                string d = t.DataFile("s1.D");
                string[] names = { "Sample Name" }, display = { "Name" }, values = { "blank" }, units = { "" };
                int[] types = { 1 };
                ((ITallalorSampleInfoWriter)new TallalorSampleInfo()).SaveSampleInfo(d, "AcqData", ref names, ref display, ref values, ref types, ref units);

                // Two fields share the name Sample Name, so this save must throw. The reread below
                // shows the first save's value, blank, survives.
                string[] dup = { "Sample Name", "Sample Name" }, dupDisplay = { "Name", "Name" }, dupValues = { "a", "b" }, dupUnits = { "", "" };
                int[] dupTypes = { 1, 1 };
                Assert.ThrowsAny<System.Exception>(() => ((ITallalorSampleInfoWriter)new TallalorSampleInfo()).SaveSampleInfo(d, "AcqData", ref dup, ref dupDisplay, ref dupValues, ref dupTypes, ref dupUnits));

                string[] n, dn, v, u; int[] ty;
                ((ITallalorSampleInfoReader)new TallalorSampleInfo()).GetSampleInfo(d, "AcqData", out n, out dn, out v, out ty, out u);
                Assert.Equal(values, v);
            }
        }
    }
}
