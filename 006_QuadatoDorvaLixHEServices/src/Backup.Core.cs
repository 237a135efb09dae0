// The worker of Backup: the projects are backed up by the host, each into an archive file in the
// target path, named as the caller asks or after the project.
using System.IO;

namespace Quadato.DorvaLix.HEServices
{
  public partial class Backup
  {
    /// <summary>
    /// Create backup of multiple projects (see the overload without <paramref name="bQuietMode"/>).
    /// </summary>
    /// <param name="bQuietMode"><c>true</c> to back up without asking the user.</param>
    public void Project(System.Collections.Specialized.StringCollection strColPrjSelection,
                        string strComment,
                        string strTargetPath,
                        System.Collections.Specialized.StringCollection strColArcName,
                        Backup.Type eBakMethod,
                        Backup.Medium eBakMedia,
                        double dSplitSize,
                        Backup.Amount eBakAmount,
                        bool bCompressPrj,
                        bool bInclExtDocs,
                        bool bInclImages,
                        bool bQuietMode)
    {
      for (int i = 0; i < strColPrjSelection.Count; i++)
      {
        string strName = strColArcName != null && i < strColArcName.Count && !string.IsNullOrEmpty(strColArcName[i])
          ? strColArcName[i] : Path.GetFileNameWithoutExtension(strColPrjSelection[i]);
        if (!NativeHEServices.BackupProject(strColPrjSelection[i], Path.Combine(strTargetPath, strName + NativeHEServices.ArchiveExtension), strComment, (int)eBakAmount))
        {
          throw new Quadato.DorvaLix.DataModel.ProjectOpenException(strColPrjSelection[i]);
        }
      }
    }
  }
}
