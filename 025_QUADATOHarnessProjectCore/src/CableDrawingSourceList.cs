/*
 * Holds the data sources of one cable drawing, and optionally the electrical options it was built
 * with. MutateData renames parent and reported IDs through an old-to-new ID map and refreshes the
 * parent name and change time from the live designer. The lookup and remove methods act on the
 * first entry whose reported ID matches.
 */
using QUADATO.Harness.Common.Persistence;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore
{
  [Serializable]
  [SerializedClass("CDSourceList")]
  public class CableDrawingSourceList : List<IDataSource>, IDataSources, IDisposable
  {
      /// <summary>
      /// Set only by the ElectricOptionList constructor; the other constructors leave it null.
      /// </summary>
      [Serialized("elopt")]
      ElectricOptionList _elOpts;

      public CableDrawingSourceList()
          : base() { }

      public CableDrawingSourceList(ElectricOptionList elOptions)
      {
          _elOpts = elOptions;
      }

      public CableDrawingSourceList(IEnumerable<IDataSource> e)
          : base(e) { }

      public ElectricOptionList ElOptions
      {
          get { return _elOpts; }
      }

      public IEnumerable<IDataSource> GetSources()
      {
        return this;
      }

    public IEnumerable<IDataSource> DataSources
    {
    get { return this; }
    // Replaces the whole contents: Clear runs first, then the new sources are appended.
    set
    {
        Clear();
        AddRange(value);
    }
    }

    public void MutateData(Dictionary<string, string> mutatedData)
    {
        foreach (var datasource in this)
        {
            // Freshness is judged before any ID is renamed. A source that is not a
            // CableDrawingSource reaches IsUpToDate as null through the "as" cast.
            bool wasUpToDate = Flex2DDrawing.IsUpToDate(datasource as CableDrawingSource);
            string neww = string.Empty;
            // IDs missing from the map stay as they are. A null ParentID makes TryGetValue throw
            // ArgumentNullException.
            if (mutatedData.TryGetValue(datasource.ParentID, out neww))
            {
                datasource.ParentID = neww;
            }

            // The lookup uses the renamed parent ID, so the name comes from the designer the ID
            // now points to.
            if (SelfControler<FlexBaseOrganizer>.FindInstance(datasource.ParentID) != null)
                datasource.ParentName = SelfControler<FlexBaseOrganizer>.FindInstance(datasource.ParentID).Name;
            string newob = string.Empty;
            if (mutatedData.TryGetValue(datasource.ReportedObjectID, out newob))
                datasource.ReportedObjectID = newob;
            // Only sources that were current before renaming get the designer's newer time. A
            // stale source stays stale.
            if (wasUpToDate && SelfControler<FlexBaseOrganizer>.FindInstance(datasource.ParentID) != null)
                datasource.LastModifiedSource = SelfControler<FlexBaseOrganizer>.FindInstance(datasource.ParentID).CommonProps.LastModified;
        }
    }

    public void Dispose()
    {
      Clear();
    }

    /// <summary>
    /// Returns the first source's ElConfigId, or an empty string when the list is empty.
    /// </summary>
    public string ElectricalConfigurationID
    {
        get
        {
            foreach (var ids in this)
                return ids.ElConfigId;
            return string.Empty;
        }
    }

    public void GetCableUnitOriginInfo(Occurrences.CableDrawing.OccCCableUnit cableUnit, out string designerID, out string designerName)
    {
        // Both outputs stay empty when no source has cableUnit.IDW as its reported ID.
        designerID = string.Empty;
        designerName = string.Empty;
        foreach (var ids in this)
        {
            if (ids.ReportedObjectID == cableUnit.IDW)
            {
                designerID = ids.ParentID;
                designerName = ids.ParentName;
                return;
            }
        }
    }

    /// <summary>
    /// Removes the source.
    /// </summary>
    /// <param name="sourceIDW">The cable unit identifier.</param>
    public void RemoveCableUnitSourceByID(string sourceIDW)
    {
        IDataSource toRemove = null;
        foreach (var src in this)
        {
            if (src.ReportedObjectID == sourceIDW)
            { toRemove = src; break; }
        }
        // With no match, toRemove is still null and Remove(null) returns false, so nothing
        // changes. Only the first match is removed.
        Remove(toRemove);
    }
  }
}
