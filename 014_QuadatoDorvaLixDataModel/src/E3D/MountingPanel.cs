using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.E3D;

public partial class MountingPanel :
    Function3D
{
  /// <summary>
  /// Takes the cabinet base handle directly, unlike the other wrappers, which take their own
  /// narrowed handle type.
  /// </summary>
  private protected unsafe MountingPanel(DMCabBaseHandle* handle) : base(handle)
  {
  }

  /// <summary>
  /// Unbound until one of the Create or CreateTransient overloads runs.
  /// </summary>
  public unsafe MountingPanel() : base(null)
  {
  }

  private void releaseManaged()
  {
  }

  private void releaseUnmanaged()
  {
  }

  /// <inheritdoc />
  public MountingPanelPropertyList Properties => (MountingPanelPropertyList) (this.properties ?? this.createPropertyList());

  /// <summary>
  /// Creates a new MountingPanel in the database based on parameters
  /// </summary>
  /// <param name="oProject">Project object</param>
  /// <param name="strPartNr">PartNr of the part to insert into the mounting panel</param>
  /// <param name="strVariant">variant of the part to insert into the mounting panel</param>
  /// <param name="nMacroVariant">Number of the macro variant of the part to use</param>
  /// <param name="listOfAdditionalPlacements">List of additional placements for creating a MountingPanel with cutouts (you need to pass the placements created).</param>
  public void Create(
    Project oProject,
    string strPartNr,
    string strVariant,
    int nMacroVariant,
    List<Placement3D> listOfAdditionalPlacements)
  {
    // The false flag makes the panel persistent; CreateTransient passes true with the same
    // arguments.
    this.Create_Internal(oProject, strPartNr, strVariant, nMacroVariant, false, listOfAdditionalPlacements);
  }

  /// <summary>
  /// Creates a new MountingPanel in the database based on height, width and depth
  /// </summary>
  /// <param name="oProject">Project object</param>
  /// <param name="dHeight">Height of the MountingPanel</param>
  /// <param name="dWidth">Width of the MountingPanel</param>
  /// <param name="dDepth">Depth of the MountingPanel</param>
  public unsafe void Create(Project oProject, double dHeight, double dWidth, double dDepth) => this.Create_Internal(oProject, dHeight, dWidth, dDepth, false, null);

  /// <summary>
  /// Creates a new MountingPanel in the database, based on parameters
  /// </summary>
  /// <param name="oProject">Project object</param>
  /// <param name="strArticleNr">ArticleNr of the MountingPanel variant to use</param>
  /// <param name="strVariant">Variant title of the MountingPanel variant to use</param>
  public unsafe void Create(Project oProject, string strArticleNr, string strVariant) => this.Create_Internal(oProject, strArticleNr, strVariant, false, null);

  /// <summary>
  /// Creates a new transient MountingPanel based on parameters
  /// </summary>
  /// <param name="oProject">Project object</param>
  /// <param name="strPartNr">PartNr of the part to insert into the mounting panel</param>
  /// <param name="strVariant">variant of the part to insert into the mounting panel</param>
  /// <param name="nMacroVariant">Number of the macro variant of the part to use</param>
  /// <param name="listOfAdditionalPlacements">List of additional placements for creating a MountingPanel with cutouts (you need to pass the placements created).</param>
  public void CreateTransient(
    Project oProject,
    string strPartNr,
    string strVariant,
    int nMacroVariant,
    List<Placement3D> listOfAdditionalPlacements)
  {
    // Same path as Create, but the true flag marks the panel as transient.
    this.Create_Internal(oProject, strPartNr, strVariant, nMacroVariant, true, listOfAdditionalPlacements);
  }

  /// <summary>
  /// Creates a new transient MountingPanel based on height, width and depth
  /// </summary>
  /// <param name="oProject">Project object</param>
  /// <param name="dHeight">Height of the MountingPanel</param>
  /// <param name="dWidth">Width of the MountingPanel</param>
  /// <param name="dDepth">Depth of the MountingPanel</param>
  public unsafe void CreateTransient(Project oProject, double dHeight, double dWidth, double dDepth) => this.Create_Internal(oProject, dHeight, dWidth, dDepth, true, null);

  /// <summary>
  /// Creates a new transient MountingPanel based on parameters
  /// </summary>
  /// <param name="oProject">Project object</param>
  /// <param name="strArticleNr">ArticleNr of the MountingPanel variant to use</param>
  /// <param name="strVariant">Variant title of the MountingPanel variant to use</param>
  public unsafe void CreateTransient(Project oProject, string strArticleNr, string strVariant) => this.Create_Internal(oProject, strArticleNr, strVariant, true, null);

  /// <summary>
  /// Narrows to the mounting panel handle, which is more specific than the handle the constructor
  /// accepts.
  /// </summary>
  internal override unsafe void setHandle(BaseHandle* handle) => this.useHandle((BaseHandle*) handle->As<DMCabMountingPanelHandle>());

  internal static ushort getStaticTypeId() => DMCabMountingPanelHandle.getStaticTypeId();

  /// <summary>
  /// Caches the list, so Properties builds it only once.
  /// </summary>
  private protected override UniversalPropertyList createPropertyList() => this.properties = new MountingPanelPropertyList(
      this);

  /// <summary>
  /// Base Dispose runs in finally, so it always runs.
  /// </summary>
  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
  {
    if (bDisposing)
    {
      try
      {
        this.releaseManaged();
      }
      finally
      {
        base.Dispose(true);
      }
    }
    else
    {
      try
      {
        this.releaseUnmanaged();
      }
      finally
      {
        base.Dispose(false);
      }
    }
  }

  /// <summary>
  /// Each Create path relies on this id matching the native mounting panel class.
  /// </summary>
  protected internal enum DMClassId
  {
    InternalTypeId = 184, // 0x000000B8
  }
    }
