// Stand-in for the platform's native core: its macro files. A macro saved here is kept in memory for the run (no
// file is written): a macro object holding copies of the objects it was made of, under its file name (without
// extension, case ignored), representation type and variant.
using System;
using System.Collections.Generic;
using System.IO;
using Quadato.DorvaLix.DataModel;

public static unsafe partial class NativeDataModel
{
    private static readonly List<ObjectState> s_macros = new List<ObjectState>();

    private static string macroName(string strFileName)
    {
        return Path.GetFileNameWithoutExtension((strFileName ?? string.Empty).Replace('\\', '/')).ToLowerInvariant();
    }

    /// <summary>A copy of the object (its values, and the objects it holds when asked) that belongs to no project.</summary>
    public static ObjectState CopyObject(ObjectState source, bool bWithChildren)
    {
        ObjectState copy = NewObject(source.TypeId);
        copy.Name = source.Name;
        foreach (KeyValuePair<string, object> attribute in source.Attributes)
        {
            copy.Attributes[attribute.Key] = attribute.Value;
        }
        foreach (KeyValuePair<ushort, PropertyValueState> value in source.Properties.Values)
        {
            copy.Properties.Values[value.Key] = value.Value.Clone();
        }
        if (bWithChildren)
        {
            foreach (ObjectState child in source.Children)
            {
                ObjectState childCopy = CopyObject(child, true);
                childCopy.Parent = copy;
                copy.Children.Add(childCopy);
            }
        }
        return copy;
    }

    /// <summary>
    /// Saves the objects (handles) as the macro of the name, representation type and variant, replacing one saved
    /// before under the same; the values of the header are kept with it. Returns a new handle to the macro.
    /// </summary>
    public static void* SaveMacro(string strFileName, int nRepresentationType, int nVariant, IntPtr[] objects, bool bWithChildren, IDictionary<string, object> header)
    {
        ObjectState macro = NewObject(0);
        macro.Name = macroName(strFileName);
        macro.Attributes["RepresentationType"] = nRepresentationType;
        macro.Attributes["Variant"] = nVariant;
        foreach (KeyValuePair<string, object> item in header)
        {
            macro.Attributes[item.Key] = item.Value;
        }
        foreach (IntPtr handle in objects)
        {
            ObjectState copy = CopyObject(Object(handle.ToPointer()), bWithChildren);
            copy.Parent = macro;
            macro.Children.Add(copy);
        }
        s_macros.RemoveAll(old => old.Name == macro.Name && (int)old.Attributes["RepresentationType"] == nRepresentationType && (int)old.Attributes["Variant"] == nVariant);
        s_macros.Add(macro);
        return NewHandle(macro);
    }

    /// <summary>Whether a macro of the name was saved (in any representation and variant).</summary>
    public static bool MacroExists(string strFileName)
    {
        string strName = macroName(strFileName);
        return s_macros.Exists(macro => macro.Name == strName);
    }

    /// <summary>
    /// A new handle to the saved macro of the name, representation type (-1: any) and variant (below 0: the first);
    /// null for none.
    /// </summary>
    public static void* OpenMacro(string strFileName, int nRepresentationType, int nVariant)
    {
        string strName = macroName(strFileName);
        foreach (ObjectState macro in s_macros)
        {
            if (macro.Name == strName
                && (nRepresentationType < 0 || (int)macro.Attributes["RepresentationType"] == nRepresentationType)
                && (nVariant < 0 || (int)macro.Attributes["Variant"] == nVariant))
            {
                return NewHandle(macro);
            }
        }
        return null;
    }
}
