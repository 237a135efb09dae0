// Stand-in for the platform's native core: revisions of a project. An object that differs from its revision (the
// object of the same id in the revision project, by its values; or one the revision lacks) is marked changed and
// carries the revision marker; completing a page records its revision and takes its changed mark.
using System.Collections.Generic;
using Quadato.DorvaLix.DataModel;

public static unsafe partial class NativeHEServices
{
    private static void Mark(ObjectState obj, string strRevisionMarker)
    {
        obj.Attributes["Changed"] = true;
        obj.Attributes["RevisionMarker"] = strRevisionMarker ?? "";
    }

    /// <summary>
    /// Marks the objects of the project that differ from the revision project (bRemoveOldMarkers: markers of an
    /// earlier comparison go first; bAppendResult: objects marked before stay marked).
    /// </summary>
    public static void CompareRevision(ushort nProjectId, ushort nRevisionId, bool bRemoveOldMarkers, string strRevisionMarker, bool bAppendResult)
    {
        Dictionary<long, ObjectState> revision = new Dictionary<long, ObjectState>();
        foreach (ObjectState obj in NativeDataModel.Project(nRevisionId).Objects)
        {
            revision[obj.ObjectId] = obj;
        }
        foreach (ObjectState obj in NativeDataModel.Project(nProjectId).Objects)
        {
            if (bRemoveOldMarkers || !bAppendResult)
            {
                obj.Attributes.Remove("Changed");
                obj.Attributes.Remove("RevisionMarker");
            }
            ObjectState old;
            if (!revision.TryGetValue(obj.ObjectId, out old) || old.TypeId != obj.TypeId || !SameValues(obj.Properties, old.Properties))
            {
                Mark(obj, strRevisionMarker);
            }
        }
    }

    /// <summary>Marks the objects of the project marked changed with the revision marker.</summary>
    public static void AddRevisionMarkers(ushort nProjectId, string strRevisionMarker)
    {
        foreach (ObjectState obj in NativeDataModel.Project(nProjectId).Objects)
        {
            object changed;
            if (obj.Attributes.TryGetValue("Changed", out changed) && (bool)changed)
            {
                Mark(obj, strRevisionMarker);
            }
        }
    }

    /// <summary>Completes the revision of the page: records index, description and reason; the page is no longer changed.</summary>
    public static void CompletePage(ObjectState page, string strIndex, string strDescription, string strReasonOfChange)
    {
        page.Attributes["RevisionIndex"] = strIndex ?? "";
        page.Attributes["RevisionDescription"] = strDescription ?? "";
        page.Attributes["RevisionReason"] = strReasonOfChange ?? "";
        page.Attributes.Remove("Changed");
    }
}
