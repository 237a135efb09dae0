/*
 * Describes where reported data comes from. A source names the reported object and its parent by
 * ID and name, with source type, last-modified time and a configuration ID, and the offline
 * variant adds part number, ERP number and description. IDataSources yields these sources, accepts
 * mutated data and is disposable.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.ProjectCore
{
	public interface IDataSource
	{
		DerivationSourceDataType SourceType { get; set; }
		string ReportedObjectID { get; set; }
		string ReportedObjectName { get; set; }
		string ParentID { get; set; }
		string ParentName { get; set; }
		System.DateTime LastModifiedSource { get; set; }
		string ElConfigId { get; set; }
	}

	public interface IDataSourceOffLineStorage : IDataSource
	{
		string ReportedObjectPartNumber { get; set; }
		string ReportedObjectERPNumber { get; set; }
		string ReportedDescription { get; set; }
	}

	public interface IDataSources : IDisposable
	{
		IEnumerable<IDataSource> GetSources();
		/// <summary>
		/// Takes mutated values as a map from string keys to string values.
		/// </summary>
		void MutateData(Dictionary<string, string> mutatedData);
		string ElectricalConfigurationID { get; }
	}
}
