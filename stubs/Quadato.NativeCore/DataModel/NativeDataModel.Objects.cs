// Stand-in for the platform's native core: handles to data-model objects. A handle is a native block whose first
// slot holds the object's state; copies of a handle point at the same object.
using System;
using Quadato.DorvaLix.DataModel;

public static unsafe partial class NativeDataModel
{
    /// <summary>Size of the native handle types (BaseHandle and the handles derived from it).</summary>
    public const ulong HandleSize = 24;

    public static ObjectState Object(void* handle)
    {
        return NativeHandle.Get<ObjectState>(handle);
    }

    /// <summary>A new handle to the object (null for none).</summary>
    public static void* NewHandle(ObjectState obj)
    {
        if (obj == null)
        {
            return null;
        }
        void* p = Allocate(HandleSize);
        NativeHandle.Attach(p, obj);
        return p;
    }

    public static void* CopyHandle(void* handle)
    {
        return NewHandle(Object(handle));
    }

    /// <summary>Makes the target handle point at the source's object (an empty source empties it).</summary>
    public static void AssignHandle(void* target, void* source)
    {
        NativeHandle.Detach(target);
        ObjectState obj = Object(source);
        if (obj != null)
        {
            NativeHandle.Attach(target, obj);
        }
    }

    public static void DestroyHandle(void* handle)
    {
        NativeHandle.Detach(handle);
    }

    public static void DeleteHandle(void* handle)
    {
        if (handle != null)
        {
            NativeHandle.Detach(handle);
            Free(handle);
        }
    }

    public static bool IsValid(void* handle)
    {
        return Object(handle) != null;
    }

    public static bool IsTransient(void* handle)
    {
        ObjectState obj = Object(handle);
        return obj == null || obj.IsTransient;
    }

    public static bool SameObject(void* left, void* right)
    {
        return Object(left) == Object(right);
    }

    public static EPropertyList* GetObjectPropertyList(void* handle)
    {
        ObjectState obj = Object(handle);
        if (obj.PropertyListBlock == IntPtr.Zero)
        {
            EPropertyList* list = (EPropertyList*)Allocate(8);
            NativeHandle.Attach(list, obj.Properties);
            obj.PropertyListBlock = new IntPtr(list);
        }
        return (EPropertyList*)obj.PropertyListBlock.ToPointer();
    }

    /// <summary>A new transient object of the type (not yet in a project).</summary>
    public static ObjectState NewObject(uint nTypeId)
    {
        return new ObjectState { TypeId = nTypeId };
    }
}

public static unsafe partial class NativeDataModel
{
    /// <summary>Write-locks the object for this session.</summary>
    public static void LockObject(void* handle)
    {
        Object(handle).Locked = true;
    }
}

public static unsafe partial class NativeDataModel
{
    /// <summary>A value the object holds besides its properties; null when never set.</summary>
    public static object GetAttribute(void* handle, string strName)
    {
        object value;
        Object(handle).Attributes.TryGetValue(strName, out value);
        return value;
    }

    public static void SetAttribute(void* handle, string strName, object value)
    {
        Object(handle).Attributes[strName] = value;
    }
}

public static unsafe partial class NativeDataModel
{
    /// <summary>A new handle to the project object the object is stored in; null for a transient object.</summary>
    public static void* GetProjectHandle(void* handle)
    {
        ObjectState obj = Object(handle);
        return obj == null || obj.Project == null ? null : NewHandle(obj.Project.Root);
    }

    /// <summary>A new handle to the object the object is placed in; null for none.</summary>
    public static void* GetParentHandle(void* handle)
    {
        ObjectState obj = Object(handle);
        return obj == null ? null : NewHandle(obj.Parent);
    }
}

public static unsafe partial class NativeDataModel
{
    /// <summary>New handles to the objects the object holds, of the type (0 for any), in the order they were added.</summary>
    public static System.IntPtr[] GetChildHandles(void* handle, uint nTypeId)
    {
        ObjectState obj = Object(handle);
        System.Collections.Generic.List<System.IntPtr> result = new System.Collections.Generic.List<System.IntPtr>();
        if (obj != null)
        {
            foreach (ObjectState child in obj.Children)
            {
                if (nTypeId == 0 || child.TypeId == nTypeId)
                {
                    result.Add(new System.IntPtr(NewHandle(child)));
                }
            }
        }
        return result.ToArray();
    }
}

public static unsafe partial class NativeDataModel
{
    private static readonly System.Collections.Generic.Dictionary<ushort, ProjectState> s_projects = new System.Collections.Generic.Dictionary<ushort, ProjectState>();

    /// <summary>The open project of the database id; null for none.</summary>
    public static ProjectState Project(ushort nId)
    {
        ProjectState project;
        s_projects.TryGetValue(nId, out project);
        return project;
    }

    /// <summary>Opens (registers) a project under a new database id.</summary>
    public static ProjectState OpenProject(string strFileName, uint nProjectTypeId)
    {
        ushort nId = 1;
        while (s_projects.ContainsKey(nId))
        {
            nId++;
        }
        ProjectState project = new ProjectState { FileName = strFileName, Id = nId };
        project.Root = new ObjectState { TypeId = nProjectTypeId, Project = project };
        project.Root.Properties.Project = project;
        s_projects[nId] = project;
        return project;
    }

    public static void CloseProject(ushort nId)
    {
        s_projects.Remove(nId);
    }

    /// <summary>
    /// Creates an object of the type in the project of the id (none: a transient object) and points the result handle
    /// (a block the caller allocated) at it.
    /// </summary>
    public static void CreateObject(void* result, uint nTypeId, ushort nId)
    {
        ObjectState obj = NewObject(nTypeId);
        ProjectState project = Project(nId);
        if (project != null)
        {
            project.Add(obj);
        }
        NativeHandle.Detach(result);
        NativeHandle.Attach(result, obj);
    }

    /// <summary>A handle as the handle of a derived class: the same native object.</summary>
    public static void* Cast(void* handle)
    {
        return handle;
    }

    /// <summary>The database id of the project the object is in; ushort.MaxValue for none.</summary>
    public static ushort GetProjectId(void* handle)
    {
        ObjectState obj = Object(handle);
        return obj == null || obj.Project == null ? ushort.MaxValue : obj.Project.Id;
    }

    public static uint GetTypeId(void* handle)
    {
        ObjectState obj = Object(handle);
        return obj == null ? 0u : obj.TypeId;
    }

    public static long GetObjectId(void* handle)
    {
        ObjectState obj = Object(handle);
        return obj == null ? 0L : obj.ObjectId;
    }
}

public static unsafe partial class NativeDataModel
{
    /// <summary>Places the object in the parent object (none: in no object).</summary>
    public static void SetParent(void* handle, void* hParent)
    {
        ObjectState obj = Object(handle);
        ObjectState parent = Object(hParent);
        if (obj.Parent != null)
        {
            obj.Parent.Children.Remove(obj);
        }
        obj.Parent = parent;
        if (parent != null)
        {
            parent.Children.Add(obj);
        }
    }
}

public static unsafe partial class NativeDataModel
{
    /// <summary>A new handle to the object that stands for the open project of the id; null for none.</summary>
    public static void* NewProjectHandle(ushort nId)
    {
        ProjectState project = Project(nId);
        return project == null ? null : NewHandle(project.Root);
    }

    /// <summary>The number of objects of the type in the open project of the id.</summary>
    public static int CountObjects(ushort nId, uint nTypeId)
    {
        ProjectState project = Project(nId);
        if (project == null)
        {
            return 0;
        }
        int nCount = 0;
        foreach (ObjectState obj in project.Objects)
        {
            if (obj.TypeId == nTypeId)
            {
                nCount++;
            }
        }
        return nCount;
    }
}

public static unsafe partial class NativeDataModel
{
    /// <summary>New handles to the objects of the type (0 for any) in the open project of the id.</summary>
    public static System.IntPtr[] GetProjectObjectHandles(ushort nId, uint nTypeId)
    {
        System.Collections.Generic.List<System.IntPtr> result = new System.Collections.Generic.List<System.IntPtr>();
        ProjectState project = Project(nId);
        if (project != null)
        {
            foreach (ObjectState obj in project.Objects)
            {
                if (nTypeId == 0 || obj.TypeId == nTypeId)
                {
                    result.Add(new System.IntPtr(NewHandle(obj)));
                }
            }
        }
        return result.ToArray();
    }

    /// <summary>A new handle to the object of the id in the open project of the id; null for none.</summary>
    public static void* FindObjectHandle(ushort nId, long nObjectId)
    {
        ProjectState project = Project(nId);
        if (project != null)
        {
            foreach (ObjectState obj in project.Objects)
            {
                if (obj.ObjectId == nObjectId)
                {
                    return NewHandle(obj);
                }
            }
        }
        return null;
    }
}
