/*
 * Checks the typed quantitation data set directly, without files or compliance. MakeBatch builds a
 * small batch in parent-before-child order so each foreign-key constraint finds its parent. The
 * tests then round-trip it through XML, break its key and relation constraints, read a null
 * column, toggle column events, and reach it through IQuantDataSet and an optimized per-sample
 * copy.
 */
using System.Data;
using System.IO;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace QuantData.Tests
{
    public class QuantitationDataSetTests
    {
        // A batch with two samples, one target compound, a qualifier, its peaks and a calibration level.
        private static QuantitationDataSet MakeBatch()
        {
            var ds = new QuantitationDataSet();
            for (short s = 1; s <= 2; s++)
            {
                var b = ds.Batch.NewBatchRow();
                // Both samples name sample 1 as their calibration reference, so sample 2 has no
                // calibration rows of its own.
                b.BatchID = 0; b.SampleID = s; b.SampleName = "S" + s; b.CalibrationReferenceSampleID = 1;
                ds.Batch.AddBatchRow(b);
                var c = ds.TargetCompound.NewTargetCompoundRow();
                c.BatchID = 0; c.SampleID = s; c.CompoundID = 0; c.CompoundName = "Caffeine"; c.PrimaryHitPeakID = 0;
                ds.TargetCompound.AddTargetCompoundRow(c);
                var q = ds.TargetQualifier.NewTargetQualifierRow();
                q.BatchID = 0; q.SampleID = s; q.CompoundID = 0; q.QualifierID = 0;
                ds.TargetQualifier.AddTargetQualifierRow(q);
                var p = ds.Peak.NewPeakRow();
                p.BatchID = 0; p.SampleID = s; p.CompoundID = 0; p.PeakID = 0; p.Area = 100.0 * s; p.RetentionTime = 1.5; p.ManuallyIntegrated = true;
                p.BaselineStart = p.BaselineStartOriginal = 0; p.BaselineEnd = p.BaselineEndOriginal = 0;
                p.IntegrationStartTime = p.IntegrationStartTimeOriginal = 1.4 + s; p.IntegrationEndTime = p.IntegrationEndTimeOriginal = 1.6;
                p.RetentionTimeOriginal = 1.5; p.TargetResponseOriginal = 100.0 * s;
                ds.Peak.AddPeakRow(p);
                var pq = ds.PeakQualifier.NewPeakQualifierRow();
                pq.BatchID = 0; pq.SampleID = s; pq.CompoundID = 0; pq.QualifierID = 0; pq.PeakID = 0; pq.Area = 10.0 * s;
                ds.PeakQualifier.AddPeakQualifierRow(pq);
            }
            // The only calibration row belongs to sample 1; sample 2 reaches it through its
            // reference.
            var cal = ds.Calibration.NewCalibrationRow();
            cal.BatchID = 0; cal.SampleID = 1; cal.CompoundID = 0; cal.LevelID = 0; cal.LevelConcentration = 5.0;
            ds.Calibration.AddCalibrationRow(cal);
            return ds;
        }

        [Fact]
        public void BatchWrittenToXmlAndReadBackKeepsEveryTable()
        {
            var ds = MakeBatch();
            var sw = new StringWriter();
            ds.WriteXml(sw); // as BatchFile and MethodDataSet write it

            var back = new QuantitationDataSet();
            // Reading into a new set with the same schema restores every table; the parent lookups
            // below also show that the relations survived.
            back.ReadXml(new StringReader(sw.ToString()));

            Assert.Equal(2, back.Batch.Count);
            Assert.Equal(2, back.TargetCompound.Count);
            Assert.Equal(2, back.TargetQualifier.Count);
            Assert.Equal(2, back.Peak.Count);
            Assert.Equal(2, back.PeakQualifier.Count);
            Assert.Equal(1, back.Calibration.Count);
            // Key (0, 2, 0, 0) selects sample 2's peak, whose area is 100 × 2.
            var peak = back.Peak.FindByBatchIDSampleIDCompoundIDPeakID(0, 2, 0, 0);
            Assert.Equal(200.0, peak.Area);
            Assert.Equal("Caffeine", peak.TargetCompoundRowParent.CompoundName);
            Assert.Equal("S2", peak.TargetCompoundRowParent.BatchRowParent.SampleName);
            // Calibration rows hang off sample 1's compound, which holds the single level.
            Assert.Single(back.TargetCompound.FindByBatchIDSampleIDCompoundID(0, 1, 0).GetCalibrationRows());
        }

        [Fact]
        public void SchemaVersionOfTheFileIsRecordedAsRead()
        {
            var attributes = new BatchAttributes();
            var reader = XmlReader.Create(new StringReader("<QuantitationDataSet SchemaVersion=\"65605\" />"));
            reader.MoveToContent(); // as BatchReader and MethodReader hand over the root element
            // The null second argument is accepted, and SchemaVersionRead reports the attribute's
            // value as an integer.
            attributes.ReadXml(reader, null);

            Assert.Equal(65605, attributes.SchemaVersionRead);
        }

        [Fact]
        public void DuplicateKeyAndOrphanRowAreRefused()
        {
            var ds = MakeBatch();
            var dup = ds.Batch.NewBatchRow();
            // Key (0, 1) already exists, so the unique key refuses the row whatever its other
            // columns hold.
            dup.BatchID = 0; dup.SampleID = 1;
            Assert.Throws<ConstraintException>(() => ds.Batch.AddBatchRow(dup));

            var orphan = ds.Peak.NewPeakRow();
            // No target compound has sample 9, so the relation from peak to compound refuses the
            // orphan.
            orphan.BatchID = 0; orphan.SampleID = 9; orphan.CompoundID = 0; orphan.PeakID = 0;
            Assert.Throws<InvalidConstraintException>(() => ds.Peak.AddPeakRow(orphan));
        }

        [Fact]
        public void NullColumnThrowsStrongTypingException()
        {
            var ds = MakeBatch();
            var c = ds.TargetCompound.FindByBatchIDSampleIDCompoundID(0, 1, 0);
            // ISTDCompoundID was never set, so it is DBNull; the typed getter throws rather than
            // returning a default, and callers must check IsISTDCompoundIDNull first.
            Assert.True(c.IsISTDCompoundIDNull());
            Assert.Throws<StrongTypingException>(() => c.ISTDCompoundID);
        }

        [Fact]
        public void ColumnChangedEventFiresUnlessDisabled()
        {
            var ds = MakeBatch();
            int calls = 0;
            // The handler counts raised events: the first assignment raises one, and the second,
            // made after ColumnEventsDisabled is set, raises none, which leaves 1.
            ds.Peak.AreaChanged += (s, e) => calls++;
            var p = ds.Peak.FindByBatchIDSampleIDCompoundIDPeakID(0, 1, 0, 0);
            p.Area = 1;
            ds.ColumnEventsDisabled = true;
            p.Area = 2;
            Assert.Equal(1, calls);
        }

        [Fact]
        public void OptimizedCopyOfOneSampleFindsRowsAndCopiesBack()
        {
            var ds = MakeBatch();
            // The copy holds sample 2 of batch 0, as the lookup for key (0, 2, 0) and the single
            // batch row after CopyTo show.
            var opt = new OptimizedQuantDataSet(ds, 0, 2);
            IQuantDataSet q = opt;
            var compound = q.FindTargetCompoundRow(0, 2, 0);
            // the per-sample copy carries the manual integration of the peak
            Assert.Equal(3.4, q.FindPrimaryPeakRow(compound).IntegrationStartTime);

            var target = new QuantitationDataSet();
            // CopyTo fills an empty data set, which ends with only that sample's batch row and its
            // peak.
            opt.CopyTo(target);
            Assert.Equal(1, target.Batch.Count);
            Assert.Equal(3.4, target.Peak.FindByBatchIDSampleIDCompoundIDPeakID(0, 2, 0, 0).IntegrationStartTime);
        }

        [Fact]
        public void CalibrationReferenceAndNewLevelThroughIQuantDataSet()
        {
            IQuantDataSet ds = MakeBatch();
            var compound2 = ds.FindTargetCompoundRow(0, 2, 0);
            // sample 2 takes its calibration from sample 1
            Assert.Equal((short)1, ds.GetCalReferenceForCompound(compound2).SampleID);
            // Sample 1's single level is returned for sample 2's compound.
            Assert.Single(ds.GetCalibrationRowsForCompound(compound2));
            // With level 0 already present, the new row for sample 1's compound gets LevelID 1.
            var newLevel = ds.CreateCalibrationRowForCompound(ds.FindTargetCompoundRow(0, 1, 0));
            Assert.Equal((short)1, newLevel.LevelID);
        }
    }
}
