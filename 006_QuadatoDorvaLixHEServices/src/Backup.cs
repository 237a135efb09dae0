using System;
using System.Runtime.ExceptionServices;

using Quadato.DorvaLix;
using Quadato.DorvaLix.Internal;
using Quadato.DorvaLix.MasterData;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.HEServices.Exceptions;

namespace Quadato.DorvaLix.HEServices
{
  /// <summary>
  /// Represent QUADATO pro PROJECT project backup methods.
  /// </summary>
  public partial class Backup : IDisposable
  {
    #region Bakup vars
    /// <summary>
    /// The type of the master data.
    /// </summary>
    public enum MasterDataType : int
    {
      /// <summary>
      /// Symbols.
      /// </summary>
      Symbols = 1,
      /// <summary>
      /// Macros.
      /// </summary>
      Macros                            = 2,
      /// <summary>
      /// Forms.
      /// </summary>
      Forms                             = 3,
      /// <summary>
      /// Articles.
      /// </summary>
      Articles                          = 4,
      /// <summary>
      /// Language.
      /// </summary>
      Languages                         = 5,
      /// <summary>
      /// Standard sheet.
      /// </summary>
      StandardSheet                     = 6,
      /// <summary>
      /// Station data.
      /// </summary>
      StationData                       = 7,
      /// <summary>
      /// Base project.
      /// </summary>
      BaseProject                       = 8,
      /// <summary>
      /// A project template.
      /// </summary>
      ProjectTemplate                   = 9,
      /// <summary>
      /// Outline.
      /// </summary>
      Outline                           = 10
    };


    /// <summary>
    /// Selects which backup operation is run. The explicit values must stay fixed if they are
    /// passed on to native code as integers, so new members belong at the end.
    /// </summary>
    public enum Type
    {
          /// <summary>
          /// Create Prj backup.
          /// </summary>
        MakeBackup = 0,
        /// <summary>
        /// Outputs source materials for translation.
        /// </summary>
        SourceOut = 1,
        /// <summary>
        /// Perform project archiving.
        /// </summary>
        Archive   = 2,
        /// <summary>
        /// Perform project packing.
        /// </summary>
        Pack      = 3,
        /// <summary>
        /// Exports data as e-mail.
        /// </summary>
        EMail     = 4,
        /// <summary>
        /// Perform PRJ base project backup.
        /// </summary>
        CreateBase = 5
    };

    /// <summary>
    /// Where the backup is written. The members have no explicit values, so reordering them changes
    /// their numeric values.
    /// </summary>
    public enum Medium
    {
        Disk,
        EMail
    };

    /// <summary>
    /// How much of the project goes into the backup. The members are numbered implicitly, so keep
    /// the current order.
    /// </summary>
    public enum Amount
    {
        All,
        Min
    };
    #endregion

    #region Backup methods
    /// <summary>
    /// Create backup of multiple projects.
    /// "Targetpath" does not overwrite any existing files, instead files in "Targetpath" are reif renamed.
    /// <code>
    /// // back up data with default settings
    /// Backup backup = new Backup();
    /// 
    /// // Back up master data
    /// backup.MasterData();
    /// 
    /// </code>
    /// </summary>
    /// <param name="strColPrjSelection">List of project to be backed up (as whole QUADATO pro PROJECT projects).</param>
    /// <param name="strComment">Comment for all backup files.</param>
    /// <param name="strTargetPath">The target path for the back up files.</param>
    /// <param name="strColArcName">List of file names (one or more) for each backup file. If empty the project names will be used.</param>
    /// <param name="eBakMethod">The back up method.</param>
    /// <param name="eBakMedia">The back up media.</param>
    /// <param name="dSplitSize">The diskette pitch in megabyte (only for disk backup).</param>
    /// <param name="eBakAmount">The back up amount.</param>
    /// <param name="bCompressPrj"><c>true</c> to compress the project database.</param>
    /// <param name="bInclExtDocs"><c>true</c> to include external documents.</param>
    /// <param name="bInclImages"><c>true</c> to include campture images.</param>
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
                        bool bInclImages)
    {
      // The short overload always passes false for the trailing flag. Callers that need that flag
      // must use the full overload.
      Project(strColPrjSelection, strComment, strTargetPath, strColArcName, eBakMethod, eBakMedia,
              dSplitSize , eBakAmount, bCompressPrj, bInclExtDocs, bInclImages, false);
    }
    #endregion

    #region constructor, Dispose
    /// <summary>
    /// Construct Backup object.
    /// Methods of this class perform functions that are similar to those in QUADATO pro PROJECT. 
    /// </summary>
    public Backup()
    {
    }




    /// <summary>
    /// Releases the allocated ressources.
    /// </summary>
    /// <param name="disposing"><c>true</c> means explicit call; <c>false</c> means called by Finalize().</param>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
    }
    #endregion

    #region IDisposable impl.
    /// <summary>
    /// Releases the allocated ressources.
    /// </summary>
    public void Dispose()
    {
      // Dispose(bool) is empty here, so this pair only keeps the standard dispose pattern for
      // derived classes.
      Dispose(true);
      // No finalizer is declared in this part of the class, so this call costs little. It stays so
      // a later finalizer is not run twice after Dispose.
      System.GC.SuppressFinalize(this);
    }
    #endregion
  };
}
