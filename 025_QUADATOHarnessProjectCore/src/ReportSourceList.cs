/*
 * Holds the data sources of one report. MutateData renames parent and reported IDs through an
 * old-to-new ID map and refreshes the parent name and change time from the live designer. There is
 * no electrical options list.
 */
using QUADATO.Harness.Common.Persistence;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore
{
    [Serializable]
    [SerializedClass("ReportSourceList")]
    public class ReportSourceList : List<IDataSource>, IDataSources, IDisposable
    {
        public ReportSourceList():base()
        {}

        public ReportSourceList(IEnumerable<IDataSource> e) : base(e)
        {}

        public IEnumerable<IDataSource> GetSources()
        {
            return this;
        }

        public IEnumerable<IDataSource> DataSources
        {
            get { return this; }
            set 
            { 
                // Clear runs before AddRange, so the new sources replace the old ones.
                Clear(); 
                AddRange(value);
            }
        }

        public string  ElectricalConfigurationID {
            get 
            {
                // Returns the first source's ElConfigId, or an empty string for an empty list.
                foreach (var ids in this)
                    return ids.ElConfigId;
                return string.Empty;
            }
        }

        public void MutateData(Dictionary<string, string> mutatedData)
        {
            foreach (var datasource in this)
            {
                // Freshness is read before any ID is renamed. A source that is not a ReportSource
                // is passed as null.
                bool wasUpToDate = FlexReport.IsUpToDate(datasource as ReportSource);
                string neww = string.Empty;
                // IDs missing from the map are kept. A null ParentID makes TryGetValue throw
                // ArgumentNullException.
                if (mutatedData.TryGetValue(datasource.ParentID, out neww))
                {
                    datasource.ParentID = neww;
                }

                if (SelfControler<FlexBaseOrganizer>.FindInstance(datasource.ParentID) != null)
                    datasource.ParentName = SelfControler<FlexBaseOrganizer>.FindInstance(datasource.ParentID).Name;
                string newob = string.Empty;
                if (mutatedData.TryGetValue(datasource.ReportedObjectID, out newob))
                    datasource.ReportedObjectID = newob;
                // Only sources that were current before renaming take the designer's newer time.
                if (wasUpToDate && SelfControler<FlexBaseOrganizer>.FindInstance(datasource.ParentID) != null)
                    datasource.LastModifiedSource = SelfControler<FlexBaseOrganizer>.FindInstance(datasource.ParentID).CommonProps.LastModified;
            }
        }

        public void Dispose()
        {
            // Disposing only empties the list.
            Clear();
        }
    }

}
