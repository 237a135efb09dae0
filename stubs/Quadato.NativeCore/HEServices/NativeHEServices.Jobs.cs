// Stand-in for the platform's native core: the jobs the host runs for the HEServices API and that the stand-in holds
// no model for (printing on a printer, renumbering, publishing, translating): each is put into the host's job list
// with what it was asked, where the host program (a test) can read it. Printing into a file writes the file: one
// line per printed page.
using System;
using System.Collections.Generic;
using System.IO;
using Quadato.DorvaLix.DataModel;

namespace Quadato.NativeCore.HEServices
{
    /// <summary>A job the host was asked to run: its name, the project (database id; 0 for none) and its arguments.</summary>
    public sealed class HostJob
    {
        public string Name;
        public ushort ProjectId;
        public object[] Arguments;
    }

    /// <summary>The options of a print job (the native print parameters).</summary>
    public sealed class PrintOptions
    {
        public bool Sorted;
        public bool Reverse;
        public bool ToFile;
        public bool AllPages;
    }
}

public static unsafe partial class NativeHEServices
{
    private static readonly List<Quadato.NativeCore.HEServices.HostJob> s_jobs = new List<Quadato.NativeCore.HEServices.HostJob>();

    public static void RunJob(string strJob, ushort nProjectId, params object[] arguments)
    {
        lock (s_jobs)
        {
            s_jobs.Add(new Quadato.NativeCore.HEServices.HostJob { Name = strJob, ProjectId = nProjectId, Arguments = arguments });
        }
    }

    /// <summary>The host's part: the jobs it was asked to run, oldest first.</summary>
    public static Quadato.NativeCore.HEServices.HostJob[] GetJobs()
    {
        lock (s_jobs)
        {
            return s_jobs.ToArray();
        }
    }

    /// <summary>The database id of the open project of the link file; 0 for none.</summary>
    public static ushort FindProjectId(string strLinkFile)
    {
        ProjectState project = FindProject(strLinkFile);
        return project == null ? (ushort)0 : project.Id;
    }

    /// <summary>The link file of the open project of the id.</summary>
    public static string GetProjectFile(ushort nProjectId)
    {
        return NativeDataModel.Project(nProjectId).FileName;
    }

    /// <summary>The page's name: its PAGE_NAME property (11000), as the page's property list names it.</summary>
    private static string PageName(ObjectState page)
    {
        object value;
        PropertyValueState name;
        if (page.Properties.Values.TryGetValue(11000, out name) && name.Entries.TryGetValue(0, out value) && value is string && (string)value != "")
        {
            return (string)value;
        }
        return page.Attributes.TryGetValue("Name", out value) ? (string)value : page.Name;
    }

    /// <summary>The objects of the page type in the open project (all, or those with the names), in the project's order.</summary>
    public static ObjectState[] GetPages(ushort nProjectId, uint nPageTypeId, ICollection<string> names)
    {
        List<ObjectState> pages = new List<ObjectState>();
        foreach (ObjectState obj in NativeDataModel.Project(nProjectId).Objects)
        {
            if (obj.TypeId == nPageTypeId && (names == null || names.Contains(PageName(obj))))
            {
                pages.Add(obj);
            }
        }
        return pages.ToArray();
    }

    public static Quadato.NativeCore.HEServices.PrintOptions NewPrintOptions()
    {
        return new Quadato.NativeCore.HEServices.PrintOptions();
    }

    /// <summary>
    /// Prints the pages, in copies, on the printer: into the target file when the options say so (one line per printed
    /// page: its name; sorted: whole sets one after the other), else as a job of the host's printer. With AllPages off only pages marked changed print.
    /// </summary>
    public static void PrintPages(string strPrinterName, ObjectState[] pages, int nCopies, Quadato.NativeCore.HEServices.PrintOptions options, string strTargetFile)
    {
        List<string> lines = new List<string>();
        List<ObjectState> printed = new List<ObjectState>(pages);
        if (!options.AllPages)
        {
            printed.RemoveAll(page => !(page.Attributes.ContainsKey("Changed") && (bool)page.Attributes["Changed"]));
        }
        if (options.Reverse)
        {
            printed.Reverse();
        }
        int nSets = options.Sorted ? Math.Max(nCopies, 1) : 1;
        int nEach = options.Sorted ? 1 : Math.Max(nCopies, 1);
        for (int nSet = 0; nSet < nSets; nSet++)
        {
            foreach (ObjectState page in printed)
            {
                for (int i = 0; i < nEach; i++)
                {
                    lines.Add(PageName(page));
                }
            }
        }
        if (options.ToFile)
        {
            File.WriteAllLines(Module1.SubstitutePath(strTargetFile), lines.ToArray());
        }
        else
        {
            RunJob("Print", printed.Count > 0 ? printed[0].Project.Id : (ushort)0, strPrinterName, lines.ToArray());
        }
    }

    /// <summary>Sets the languages the project's texts are displayed in (separated by ";").</summary>
    public static void SetDisplayedLanguages(ushort nProjectId, string strLanguages)
    {
        NativeDataModel.Project(nProjectId).Root.Attributes["DisplayedLanguages"] = strLanguages ?? "";
    }

    /// <summary>The languages the project's texts are displayed in; "" for none set.</summary>
    public static string GetDisplayedLanguages(ushort nProjectId)
    {
        object value;
        return NativeDataModel.Project(nProjectId).Root.Attributes.TryGetValue("DisplayedLanguages", out value) ? (string)value : "";
    }

    /// <summary>
    /// Takes the languages out of the languages the project's texts are displayed in. False (nothing taken out) when
    /// one of them is not displayed.
    /// </summary>
    public static bool RemoveDisplayedLanguages(ushort nProjectId, ICollection<string> languages)
    {
        List<string> displayed = new List<string>(GetDisplayedLanguages(nProjectId).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
        foreach (string strLanguage in languages)
        {
            if (!displayed.Contains(strLanguage))
            {
                return false;
            }
        }
        displayed.RemoveAll(languages.Contains);
        SetDisplayedLanguages(nProjectId, string.Join(";", displayed.ToArray()));
        return true;
    }

    /// <summary>
    /// Compares the two open projects: true when they hold objects of the same types with the same values, in the same
    /// order (bCompareProperties off: the types only).
    /// </summary>
    public static bool SameProjects(ushort nProjectId, ushort nRefProjectId, bool bCompareProperties)
    {
        List<ObjectState> objects = NativeDataModel.Project(nProjectId).Objects;
        List<ObjectState> refObjects = NativeDataModel.Project(nRefProjectId).Objects;
        if (objects.Count != refObjects.Count)
        {
            return false;
        }
        for (int i = 0; i < objects.Count; i++)
        {
            if (objects[i].TypeId != refObjects[i].TypeId)
            {
                return false;
            }
            if (bCompareProperties && !SameValues(objects[i].Properties, refObjects[i].Properties))
            {
                return false;
            }
        }
        return true;
    }

    private static bool SameValues(PropertyListState list, PropertyListState refList)
    {
        if (list.Values.Count != refList.Values.Count)
        {
            return false;
        }
        foreach (KeyValuePair<ushort, PropertyValueState> value in list.Values)
        {
            PropertyValueState refValue;
            if (!refList.Values.TryGetValue(value.Key, out refValue) || value.Value.Entries.Count != refValue.Entries.Count)
            {
                return false;
            }
            foreach (KeyValuePair<int, object> entry in value.Value.Entries)
            {
                object refEntry;
                if (!refValue.Entries.TryGetValue(entry.Key, out refEntry) || !Equals(entry.Value, refEntry))
                {
                    return false;
                }
            }
        }
        return true;
    }
}
