/*
 * Defines integrator settings: a tangent-skim mode with front and tail height ratios and a valley
 * ratio, a baseline-correction choice, and a peak-to-valley ratio. Two tables of integration
 * events, initial and timed, are read and replaced through generic get/set pairs constrained to
 * IPSetIntegrationEvent, so the caller chooses the element type. AddNewTimedEvent adds a single
 * event and returns an int. GetNextEventTime and SupportedTimedEvents are read-only helpers.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetChemStationIntegratorSettings : IParameterSet

{
  [MsBackedProperty(PropertyName="TangentSkimMode", PropertyType="Agilent.MassSpectrometry.DataAnalysis.TangentSkimModeType", UseMsBackingForGet=true)]
  TangentSkimModeType TangentSkimMode
  { get; set; }

  [MsBackedProperty(PropertyName="FrontSkimHeightRatio", PropertyType="System.Double", UseMsBackingForGet=true)]
  double FrontSkimHeightRatio
  { get; set; }

  [MsBackedProperty(PropertyName="TailSkimHeightRatio", PropertyType="System.Double", UseMsBackingForGet=true)]
  double TailSkimHeightRatio
  { get; set; }

  [MsBackedProperty(PropertyName="SkimValleyRatio", PropertyType="System.Double", UseMsBackingForGet=true)]
  double SkimValleyRatio
  { get; set; }

  [MsBackedProperty(PropertyName="BaselineCorrection", PropertyType="Agilent.MassSpectrometry.DataAnalysis.BaselineCorrectionType", UseMsBackingForGet=true)]
  BaselineCorrectionType BaselineCorrection
  { get; set; }

  [MsBackedProperty(PropertyName="PeakToValleyRatio", PropertyType="System.Double", UseMsBackingForGet=true)]
  double PeakToValleyRatio
  { get; set; }


  /// <summary>
  /// Get and Set are separate calls. The interface does not say whether the returned list is the
  /// stored table or a copy, so a caller that edits a table should pass it back through the
  /// matching setter.
  /// </summary>
  ICoreList<T> GetInitialEventsTable<T>() where T : IPSetIntegrationEvent;

  void SetInitialEventsTable<T>(ICoreList<T> eventTable) where T : IPSetIntegrationEvent;

  ICoreList<T> GetTimedEventsTable<T>() where T : IPSetIntegrationEvent;

  void SetTimedEventsTable<T>(ICoreList<T> eventTable) where T : IPSetIntegrationEvent;
  /// <summary>
  /// This is the only member here with MsBackedMethod. Its Params string names the single
  /// IPSetIntegrationEvent parameter, and its ReturnType System.Int32 matches the int return.
  /// </summary>
  [MsBackedMethod(MethodName="AddNewTimedEvent", ReturnType="System.Int32", UseMsBackingMethod=true, Params="Agilent.MassSpectrometry.DataAnalysis.IPSetIntegrationEvent")]
  int AddNewTimedEvent(IPSetIntegrationEvent psetIntegrationEvent);

  double GetNextEventTime();

  /// <summary>
  /// A get-only array of event types, so callers cannot replace it through this interface.
  /// </summary>
  IntegrationEventType[] SupportedTimedEvents
  { get; }

  new IPSetChemStationIntegratorSettings Clone();
  bool Equals(IPSetChemStationIntegratorSettings other);
  
}; // IPSetChemStationIntegratorSettings
}
