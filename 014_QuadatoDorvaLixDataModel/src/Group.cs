using Quadato.DorvaLix.Base;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Quadato.DorvaLix.DataModel
{
  /// <summary>
  /// The object represents logically connected objects of an electrical, logical or mechanical structure.
  /// </summary>
  public partial class Group : Placement
  {
    /// <summary>
    /// For internal use only. Use the static factory methods instead.
    /// </summary>
    private protected unsafe Group(DmgGroupHandle* handle)
      : base((DmgInstanceHandle*) handle)
    {
    }

    /// <summary>
    /// The try/finally makes sure the base class releases its state even if this class's own
    /// cleanup throws, in both the dispose and the finalize path.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          this.DisposeManaged();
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
          this.FinalizeNative();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }

    /// <summary>
    /// For internal use only.
    /// </summary>
    public unsafe Group()
      : base(null)
    {
    }
    /// <summary>
    /// Sets the sub placements of the group, replacing the current ones.
    /// </summary>
    public virtual Placement[] SubPlacements
    {
      get => this.getSubPlacements();
      set
      {
        // The current sub placements are read before ungrouping, because the getter would return a
        // different set afterwards.
        Placement[] subPlacements = this.SubPlacements;
        // Passing false keeps the group alive while it is empty for a moment, so the new
        // placements can still be inserted into it.
        this.UnGroup(subPlacements, false);
        this.InsertSubPlacements(value);
      }
    }

    /// <summary>
    /// Returns the property list of the object.
    /// </summary>
    public GroupPropertyList Properties
    {
      get
      {
        // The property list is created on first access and cached in the properties field, so
        // later calls return the same instance.
        return (GroupPropertyList) (this.properties ?? this.createPropertyList());
      }
    }

    /// <summary>
    /// Ungroups one or more placements from a group (stored in group or parent group).
    /// </summary>
    /// <param name="placements"> Array of <see cref="Placement"/> objects.</param>
    /// <param name="bRemoveEmptyGroup"> If <b>True</b>, the group containing the subgroup is deleted if the group becomes empty.</param>
    public void UnGroup(Placement[] placements, [MarshalAs(UnmanagedType.U1)] bool bRemoveEmptyGroup)
    {
      // Type names are compared by full name rather than with "is", so subclasses of these types
      // are not blocked.
      if (this.GetType().FullName == typeof (MasterData.SymbolVariant).FullName)
        throw new ForbiddenOperationException(this.GetType(), new StackFrame().GetMethod().Name);
      if (this.GetType().FullName == typeof (DimensionGroup).FullName)
        throw new ForbiddenOperationException(this.GetType(), new StackFrame().GetMethod().Name);
      int index = 0;
      // The guard skips the loop for an empty array, but the redraw below still runs. A null array
      // throws on Length.
      if (0 < placements.Length)
      {
        do
        {
          // The third argument is false here, so the single-item overload does not redraw each
          // time. A single redraw follows the loop instead.
          this.UnGroup(placements[index], bRemoveEmptyGroup, false);
          ++index;
        }
        while (index < placements.Length);
      }
      this.GedRedraw();
    }

    /// <summary>
    /// Ungroups one or more placements from a group (stored in group or parent group).
    /// </summary>
    /// <param name="placements"> Array of <see cref="Placement"/> objects.</param>
    public void UnGroup(Placement[] placements)
    {
      this.UnGroup(placements, false);
    }

    /// <summary>
    /// Ungroups a placement from a group (stored in group or parent group).
    /// </summary>
    /// <param name="placement"> Instance of <see cref="Placement"/> object.</param>
    /// <param name="bRemoveEmptyGroup"> If <b>True</b>, the group containing the subgroup is deleted if the group becomes empty.</param>
    public void UnGroup(Placement placement, [MarshalAs(UnmanagedType.U1)] bool bRemoveEmptyGroup)
    {
      // The single-placement overloads pass true, which presumably makes them redraw on their own,
      // unlike the array loop.
      this.UnGroup(placement, bRemoveEmptyGroup, true);
    }

    /// <summary>
    /// Ungroups a placement from a group (stored in group or parent group).
    /// </summary>
    /// <param name="placement"> Instance of <see cref="Placement"/> object.</param>
    public void UnGroup(Placement placement)
    {
      this.UnGroup(placement, false, true);
    }

    /// <summary>
    /// Ungroups a placement from its parent group (stored in group or parent group).
    /// </summary>
    public void DeepUnGroup()
    {
      this.DeepUnGroup(false);
    }

    /// <summary>
    /// Returns the bounding box of the <see cref="Group"/>.
    /// </summary>
    /// <returns>Bounding box as an array of points</returns>
    public override unsafe PointD[] GetBoundingBox()
    {
      // Groups that contain a report block reference take their bounds from the display interface
      // instead of from the base placement geometry.
      if (containsReportBlockRefernce(this.getHandle()))
        return this.GetBoundingBoxFromDisplayInterface();
      return base.GetBoundingBox();
    }

    /// <summary>
    /// Internal use Only.
    /// </summary>
    internal override unsafe void setHandle(BaseHandle* handle)
    {
      // The cast checks the handle against this wrapper's type before the wrapper adopts it.
      this.useHandle(Module1.CastToGroupHandle(handle, 144U));
    }

    /// <summary>
    /// Internal use only.
    /// </summary>
    internal static ushort getStaticTypeId()
    {
      return Module1.GetGroupTypeId();
    }

    /// <summary>
    /// Saves the created object in the data base.
    /// </summary>
    private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
    {
      Module1.CreateGroupObject(result, nId);
    }

    /// <summary>
    /// Creates the property list of the object.
    /// </summary>
    private protected override UniversalPropertyList createPropertyList()
    {
      GroupPropertyList groupPropertyList = new GroupPropertyList(this);
      // The list is stored before it is returned, so the lazy getter builds it only once.
      this.properties = groupPropertyList;
      return groupPropertyList;
    }

    private void DisposeManaged()
    {
    }

    private void FinalizeNative()
    {
    }

    /// <summary>
    /// For internal use only, do not use!
    /// </summary>
    protected internal enum DMClassId
    {
      /// <summary>
      /// This is the native class identifier for this wrapper type. It must match the native data
      /// model.
      /// </summary>
      InternalTypeId = 26, // 0x0000001A
    }
  }
}
