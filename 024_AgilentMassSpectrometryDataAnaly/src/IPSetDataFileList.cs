/*
 * Holds the selected batch-extractor files as an ICoreList of IBatchExtractorFileSelect, plus the
 * most recently opened directory as a string.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetDataFileList
{
  ICoreList<IBatchExtractorFileSelect> SelectedFileName { get; set; }
  string RecentOpenedDirectory { get; set; }
  new IPSetDataFileList Clone();
  bool Equals(IPSetDataFileList other);

}; // IPSetDataFileList
}
