/*
 * Returns the sample's data for one category as an ADO.NET DataSet.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ISample
    {
        System.Data.DataSet GetSampleData(SampleCategory category);
    }
}
