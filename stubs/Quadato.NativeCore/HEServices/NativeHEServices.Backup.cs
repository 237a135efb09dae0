// Stand-in for the platform's native core: backup of an open project into an archive file, and restore of an archive
// as a project that the core then holds open.
using System;
using System.IO;
using Quadato.DorvaLix.DataModel;
using Quadato.NativeCore.HEServices;

public static unsafe partial class NativeHEServices
{
    /// <summary>The extension of the archive files a backup writes.</summary>
    public const string ArchiveExtension = ".bak";

    /// <summary>The open project of the link file (path variables substituted); null for none.</summary>
    private static ProjectState FindProject(string strLinkFile)
    {
        string strFile = Module1.SubstitutePath(strLinkFile ?? "");
        for (ushort nId = 1; nId < ushort.MaxValue; nId++)
        {
            ProjectState project = NativeDataModel.Project(nId);
            if (project != null && (project.FileName == strLinkFile || Module1.SubstitutePath(project.FileName) == strFile))
            {
                return project;
            }
        }
        return null;
    }

    /// <summary>
    /// Writes the open project of the link file into the archive file (an archive there already is kept under a new
    /// name: ".1", ".2" ... before the extension). False when no such project is open.
    /// </summary>
    public static bool BackupProject(string strLinkFile, string strArchiveFile, string strComment, int nAmount)
    {
        ProjectState project = FindProject(strLinkFile);
        if (project == null)
        {
            return false;
        }
        ProjectArchive archive = new ProjectArchive
        {
            ProjectName = Path.GetFileNameWithoutExtension(project.FileName),
            Comment = strComment,
            Amount = nAmount,
            Root = ObjectRecord.From(project.Root)
        };
        foreach (ObjectState obj in project.Objects)
        {
            archive.Objects.Add(ObjectRecord.From(obj));
        }
        string strFile = Module1.SubstitutePath(strArchiveFile);
        if (File.Exists(strFile))
        {
            int n = 1;
            string strKept;
            while (File.Exists(strKept = Path.ChangeExtension(strFile, n + Path.GetExtension(strFile))))
            {
                n++;
            }
            File.Move(strFile, strKept);
        }
        archive.Write(strFile);
        return true;
    }

    /// <summary>
    /// Restores the project of the archive file as the project of the link file (none: the archive's project name in
    /// the folder) and holds it open. The link file of the restored project.
    /// </summary>
    public static string RestoreProject(string strArchiveFile, string strFolder, string strProjectName)
    {
        ProjectArchive archive = ProjectArchive.Read(Module1.SubstitutePath(strArchiveFile));
        string strLinkFile = Path.Combine(strFolder, (string.IsNullOrEmpty(strProjectName) ? archive.ProjectName : strProjectName) + ProjectExtension);
        ProjectState project = NativeDataModel.OpenProject(strLinkFile, archive.Root.TypeId);
        archive.Root.CopyTo(project.Root);
        System.Collections.Generic.Dictionary<long, ObjectState> restored = new System.Collections.Generic.Dictionary<long, ObjectState>();
        foreach (ObjectRecord record in archive.Objects)
        {
            ObjectState obj = project.Add(NativeDataModel.NewObject(record.TypeId));
            obj.ObjectId = record.ObjectId;
            record.CopyTo(obj);
            restored[record.ObjectId] = obj;
        }
        foreach (ObjectRecord record in archive.Objects)
        {
            ObjectState parent;
            if (record.ParentId >= 0 && restored.TryGetValue(record.ParentId, out parent))
            {
                restored[record.ObjectId].Parent = parent;
                parent.Children.Add(restored[record.ObjectId]);
            }
        }
        return strLinkFile;
    }

    /// <summary>The extension of a project's link file.</summary>
    public const string ProjectExtension = ".qdx";
}
