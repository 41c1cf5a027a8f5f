/*
 * Lists compound-group filter settings as plain properties, with no base interface and no backing
 * attributes in this part. Most settings come in pairs, one plain and one suffixed MFE, and the
 * bIsMFE and bIsFBF flags sit beside them. The interface itself does not say which set of the pair
 * is used.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetCpdGroupFilters
{
  int FrequencyMin { get; set; }
  int FrequencyMinMFE { get; set; }
  /// <summary>
  /// The percentage minimums are ints like the count minimums, so a percentage is held as a whole
  /// number.
  /// </summary>
  int FrequencyMinPct { get; set; }
  int FrequencyMinPctMFE { get; set; }

  CpdGroupFilterMode FrequencyGroup { get; set; }
  CpdGroupFilterMode FrequencyGroupMFE { get; set; }
  CpdGroupFrequencyFilterMode FrequencyFilterMode { get; set; }
  CpdGroupFrequencyFilterMode FrequencyFilterModeMFE { get; set; }

  bool VolumeRelativeEnabled { get; set; }
  /// <summary>
  /// Relative volume and height are doubles, while their absolute partners are long.
  /// </summary>
  double VolumeRelative { get; set; }
  bool VolumeAbsoluteEnabled { get; set; }
  long VolumeAbsolute { get; set; }
  bool MFEScoreMinEnabled { get; set; }
  double MFEScoreMin { get; set; }

  bool HeightRelativeEnabled { get; set; }
  double HeightRelative { get; set; }
  bool HeightAbsoluteEnabled { get; set; }
  long HeightAbsolute { get; set; }
  bool TgtScoreMinEnabled { get; set; }
  double TgtScoreMin { get; set; }

  bool LimitToLargestNEnabled { get; set; }
  bool LimitToLargestNEnabledMFE { get; set; }
  long LimitToLargestN { get; set; }
  long LimitToLargestNMFE { get; set; }

  bool bIsMFE { get; set; }
  bool bIsFBF { get; set; }
}
}
