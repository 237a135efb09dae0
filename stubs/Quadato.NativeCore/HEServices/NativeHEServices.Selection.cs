// Stand-in for the platform's native core: what the host's user has selected (projects in the project management,
// objects in the editors) and the host's search database (the objects its last searches found, per project). The
// host program (a test) sets them.
using System.Collections.Generic;
using Quadato.DorvaLix.DataModel;

public static unsafe partial class NativeHEServices
{
    private static readonly List<ushort> s_selectedProjects = new List<ushort>();
    private static readonly List<ObjectState> s_selectedObjects = new List<ObjectState>();
    private static readonly List<ObjectState> s_searchResults = new List<ObjectState>();

    /// <summary>The host's part: the user selects these projects (database ids) and objects.</summary>
    public static void Select(ushort[] projects, ObjectState[] objects)
    {
        lock (s_selectedObjects)
        {
            s_selectedProjects.Clear();
            s_selectedProjects.AddRange(projects);
            s_selectedObjects.Clear();
            s_selectedObjects.AddRange(objects);
        }
    }

    /// <summary>The selected projects that are open.</summary>
    public static ushort[] GetSelectedProjects()
    {
        lock (s_selectedObjects)
        {
            return s_selectedProjects.FindAll(nId => NativeDataModel.Project(nId) != null).ToArray();
        }
    }

    /// <summary>The selected objects (with bRecursive, also the objects they hold, at any depth), each once.</summary>
    public static ObjectState[] GetSelectedObjects(bool bRecursive)
    {
        List<ObjectState> objects = new List<ObjectState>();
        lock (s_selectedObjects)
        {
            foreach (ObjectState obj in s_selectedObjects)
            {
                Collect(obj, bRecursive, objects);
            }
        }
        return objects.ToArray();
    }

    private static void Collect(ObjectState obj, bool bRecursive, List<ObjectState> objects)
    {
        if (objects.Contains(obj))
        {
            return;
        }
        objects.Add(obj);
        if (bRecursive)
        {
            foreach (ObjectState child in obj.Children)
            {
                Collect(child, true, objects);
            }
        }
    }

    /// <summary>The host's part: a search found the object.</summary>
    public static void AddSearchResult(ObjectState obj)
    {
        lock (s_searchResults)
        {
            s_searchResults.Add(obj);
        }
    }

    /// <summary>The objects of the project the searches found, from the start index on, at most that many.</summary>
    public static ObjectState[] GetSearchResults(ushort nProjectId, uint nStartIndex, uint nCount)
    {
        lock (s_searchResults)
        {
            List<ObjectState> found = s_searchResults.FindAll(obj => obj.Project != null && obj.Project.Id == nProjectId);
            List<ObjectState> result = new List<ObjectState>();
            for (long i = nStartIndex; i < found.Count && i - nStartIndex < nCount; i++)
            {
                result.Add(found[(int)i]);
            }
            return result.ToArray();
        }
    }

    public static void ClearSearchResults(ushort nProjectId)
    {
        lock (s_searchResults)
        {
            s_searchResults.RemoveAll(obj => obj.Project != null && obj.Project.Id == nProjectId);
        }
    }
}

public static unsafe partial class NativeHEServices
{
    private static ObjectState s_openedInEditor;

    /// <summary>The objects of the type in the open project whose name is the name, in the project's order.</summary>
    public static ObjectState[] FindObjects(ushort nProjectId, uint nTypeId, string strName)
    {
        return NativeDataModel.Project(nProjectId).Objects.FindAll(obj => obj.TypeId == nTypeId && PageName(obj) == strName).ToArray();
    }

    /// <summary>The host opens the object (a page, an installation space) in its editor.</summary>
    public static void OpenInEditor(ObjectState obj)
    {
        s_openedInEditor = obj;
    }

    /// <summary>The host's part: the object its editor shows; null for none.</summary>
    public static ObjectState GetOpenedInEditor()
    {
        return s_openedInEditor;
    }
}
