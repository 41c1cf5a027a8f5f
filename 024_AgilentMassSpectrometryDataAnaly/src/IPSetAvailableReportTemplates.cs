/*
 * Describes a collection of report templates reached by integer index. It also holds a path, an
 * engine choice, a name check and a read-only migration flag.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetAvailableReportTemplates : IParameterSet

{
  /// <summary>
  /// Pair this with CountTemplates to walk the collection. The interface does not say what an index
  /// outside that count does.
  /// </summary>
  IPSetReportTemplateDefinition GetReportTemplate(int index);
  System.Collections.Generic.List<string> GetRDLAcqMethodReportTemplate();
  [MsBackedProperty(PropertyName="Path", PropertyType="System.String", UseMsBackingForGet=true)]
  string Path
  { get; set; }

  [MsBackedProperty(PropertyName="Engine", PropertyType="Agilent.MassSpectrometry.DataAnalysis.ReportTemplateEngine", UseMsBackingForGet=true)]
  ReportTemplateEngine Engine
  { get; set; }

  /// <summary>
  /// CountTemplates has no setter and no backing attribute, unlike the properties around it.
  /// </summary>
  int CountTemplates
  { get; }

  bool CheckReportTemplate(string templateName);
  /// <summary>
  /// Carries the same attribute as the read/write properties but has only a getter, so callers
  /// cannot set it through this interface.
  /// </summary>
  [MsBackedProperty(PropertyName="EngineMigrated", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool EngineMigrated
  { get; }

  new IPSetAvailableReportTemplates Clone();
  bool Equals(IPSetAvailableReportTemplates other);
  
}; // IPSetAvailableReportTemplates
}
