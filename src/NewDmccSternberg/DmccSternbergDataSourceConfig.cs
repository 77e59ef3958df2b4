/*
 * Carries what the data source reads to build its datasets: the asset set, id and file for the
 * trial JSON, and comma-separated index lists picking fixed trials.
 */
using UnityEngine;
using NewMuri;
using TaskPattern;

namespace NewDmccSternberg
{
public class DmccSternbergDataSourceConfig : ITaskDataSourceConfig
{
	public DatasetSourceAssetSet datasetSourceAssetSet;
	/// <summary>
	/// Copied onto every trial of the default, practice and remedial datasets.
	/// </summary>
	public DmccSternbergTimingConfig timingConfig;
	public string fixedTrials;
	public string fixedPracticeTrials;
	public string datasetId;
	public string trialJsonFile;
}

}  // end namespace NewDmccSternberg
