/*
 * Gives typed, write-only access to a StorableObjectPropertyList. Every public member hands a
 * PropertyValue, together with a fixed numeric id cast to AnyPropertyId, to the inherited setProp.
 * Most ids have two entry points: a set_NAME(index, pv) method that passes an explicit index, and
 * a NAME property whose setter calls the index-free setProp overload. For id 44009 the indexer
 * plays the indexed role and DMPLAOBJECT_FULLDESIGNATION plays the index-free one. No member reads
 * a value back, keeps state of its own or checks its arguments, so storage and validation rest
 * entirely with the base list. Disposal goes through the Dispose(bool) override, which calls the
 * base Dispose from a finally block on both of its paths.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel
{
  /// <summary>
  /// The class declares no fields, so it holds no state of its own. Each member only maps a name to
  /// a numeric id and forwards the call, so any value written through it ends up wherever
  /// StorableObjectPropertyList keeps its data.
  /// </summary>
  public class MergedArticleReferencePropertyList : StorableObjectPropertyList
  {
      /// <summary>
      /// Binds the list to an existing StorableObject by passing obj straight to the base
      /// constructor. What happens to obj, including a null obj, is decided by the base class,
      /// because nothing here inspects it.
      /// </summary>
      public MergedArticleReferencePropertyList(StorableObject obj) : base(obj)
      {
      }

      /// <summary>
      /// Builds the list without an owning object. The parameterless base constructor runs
      /// implicitly, so whatever state it sets up is all the list has before the first setProp
      /// call.
      /// </summary>
      public MergedArticleReferencePropertyList()
      {
      }

    /// <summary>
    /// Called only from the true branch of Dispose. It runs inside a try block whose finally still
    /// disposes the base, so an exception from here cannot skip base cleanup.
    /// </summary>
    private void ReleaseManagedResources()
    {
    }

    /// <summary>
    /// Called only from the false branch of Dispose. It is again wrapped in a try/finally, so
    /// base.Dispose(false) follows even if this helper throws.
    /// </summary>
    private void ReleaseUnmanagedResources()
    {
    }

    /// <summary>
    /// This attribute from System.Runtime.ExceptionServices lets the method's exception handling
    /// take part in corrupted-state exceptions on runtimes that honour it. .NET Core and later
    /// ignore it.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool dispose)
    {
      // The flag selects one of the two private release helpers. The same flag value is then
      // passed to the base, so the base sees the same managed-or-not distinction that was used
      // here.
      if (dispose)
      {
        // This is try/finally, not try/catch: an exception from the managed helper is not
        // swallowed. It propagates to the caller after base.Dispose(true) has run.
        try
        {
          // On the true path only the managed helper runs, and the unmanaged helper is not called
          // from this branch.
          ReleaseManagedResources();
        }
        finally
        {
          // Placing the base call in finally ensures the base list releases its own resources even
          // when ReleaseManagedResources throws. Moving it into the try block would skip base
          // cleanup whenever the helper fails.
          base.Dispose(dispose);
        }
      }
      else
      {
        // The second branch mirrors the first: the helper for the false path runs first, and the
        // base call is protected by finally.
        try
        {
          // Only the unmanaged helper runs when dispose is false, and the managed helper is
          // skipped entirely.
          ReleaseUnmanagedResources();
        }
        finally
        {
          // The base class receives false here, so its own Dispose takes the same branch that this
          // override took.
          base.Dispose(dispose);
        }
      }
    }

    /// <summary>
    /// Indexed writer for id 1100, the first id of the plant block. That block uses 1100 for the
    /// top level, 1101 to 1109 for nine numbered sub levels, 1120 to 1122 for full and leading
    /// forms, 1130 to 1139 for DESCR forms, 1140 for WITHPREFIX and 1150 for the full DESCR.
    /// </summary>
    public void set_DESIGNATION_PLANT(int index, PropertyValue pv)
    {
      // Both index and pv are passed on unchanged. Nothing here compares index to a range, so
      // negative or out-of-range values are accepted or rejected by setProp alone.
      this.setProp((AnyPropertyId) 1100, index, pv);
    }

    /// <summary>
    /// The property is write-only because it has no get accessor. A value assigned here cannot be
    /// read back through this class.
    /// </summary>
    public PropertyValue DESIGNATION_PLANT
    {
      set
      {
        // Uses the two-argument setProp overload, so no slot index is supplied. Whether that acts
        // like set_DESIGNATION_PLANT(0, pv) is decided by the base overloads, not by this class.
        this.setProp((AnyPropertyId) 1100, value);
      }
    }

    /// <summary>
    /// Sub level n of the plant block maps to 1100 + n, so n = 1 gives 1101.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT1(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1101, index, pv);
    }

    /// <summary>
    /// Assigning this property runs setProp(1101, value). The indexed method above writes the same
    /// id with an explicit slot.
    /// </summary>
    public PropertyValue DESIGNATION_SUBPLANT1
    {
      set
      {
        this.setProp((AnyPropertyId) 1101, value);
      }
    }

    /// <summary>
    /// SUBPLANT2 maps to 1100 + 2 = 1102. Callers see only the name, so editing the number would
    /// silently send their writes to a different property.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT2(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1102, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT2
    {
      set
      {
        this.setProp((AnyPropertyId) 1102, value);
      }
    }

    /// <summary>
    /// Level 3 is 1103. The method and the property below both hard-code this id, so any edit must
    /// change both to keep them pointing at the same property.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT3(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1103, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT3
    {
      set
      {
        this.setProp((AnyPropertyId) 1103, value);
      }
    }

    /// <summary>
    /// Level 4 is 1104, following the same base-plus-level rule as levels 1 to 3.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT4(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1104, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT4
    {
      set
      {
        this.setProp((AnyPropertyId) 1104, value);
      }
    }

    /// <summary>
    /// Level 5 is 1100 + 5 = 1105.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT5(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1105, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT5
    {
      set
      {
        this.setProp((AnyPropertyId) 1105, value);
      }
    }

    /// <summary>
    /// Level 6 is 1106. Like every set_ method here, it returns nothing and reports no outcome, so
    /// success or failure is visible only through setProp's own behaviour.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT6(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1106, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT6
    {
      set
      {
        this.setProp((AnyPropertyId) 1106, value);
      }
    }

    /// <summary>
    /// Level 7 is 1107.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT7(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1107, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT7
    {
      set
      {
        this.setProp((AnyPropertyId) 1107, value);
      }
    }

    /// <summary>
    /// Level 8 is 1108.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT8(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1108, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT8
    {
      set
      {
        this.setProp((AnyPropertyId) 1108, value);
      }
    }

    /// <summary>
    /// Level 9 is 1109, the last numbered sub level. The block then jumps to 1120, so this class
    /// maps no id from 1110 to 1119.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT9(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1109, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT9
    {
      set
      {
        this.setProp((AnyPropertyId) 1109, value);
      }
    }

    /// <summary>
    /// FULLPLANT sits at base + 20 = 1120. The same +20 offset recurs in every designation block,
    /// for example 1220 for location and 1820 for product.
    /// </summary>
    public void set_DESIGNATION_FULLPLANT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1120, index, pv);
    }

    /// <summary>
    /// Index-free writer for 1120. Like the others, it relies on setProp for conversion or
    /// validation of the PropertyValue.
    /// </summary>
    public PropertyValue DESIGNATION_FULLPLANT
    {
      set
      {
        this.setProp((AnyPropertyId) 1120, value);
      }
    }

    /// <summary>
    /// FULLSUBPLANT is base + 21 = 1121.
    /// </summary>
    public void set_DESIGNATION_FULLSUBPLANT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1121, index, pv);
    }

    public PropertyValue DESIGNATION_FULLSUBPLANT
    {
      set
      {
        this.setProp((AnyPropertyId) 1121, value);
      }
    }

    /// <summary>
    /// LEADINGPARTS is base + 22 = 1122. The later designation blocks repeat this offset at 1222,
    /// 1322, 1422, 1622, 1722 and 1822.
    /// </summary>
    public void set_DESIGNATION_PLANT_LEADINGPARTS(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1122, index, pv);
    }

    public PropertyValue DESIGNATION_PLANT_LEADINGPARTS
    {
      set
      {
        this.setProp((AnyPropertyId) 1122, value);
      }
    }

    /// <summary>
    /// DESCR ids start at base + 30, so the plant level's own DESCR is 1130.
    /// </summary>
    public void set_DESIGNATION_PLANT_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1130, index, pv);
    }

    public PropertyValue DESIGNATION_PLANT_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1130, value);
      }
    }

    /// <summary>
    /// A sub level's DESCR id is base + 30 + n. For example, SUBPLANT1_DESCR = 1100 + 30 + 1 =
    /// 1131.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT1_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1131, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT1_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1131, value);
      }
    }

    /// <summary>
    /// Level 2 gives 1132, which is 30 above SUBPLANT2's 1102.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT2_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1132, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT2_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1132, value);
      }
    }

    /// <summary>
    /// Level 3 gives 1133. Confusing 1103 with 1133 would write the level value into the
    /// description slot, or the other way round.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT3_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1133, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT3_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1133, value);
      }
    }

    /// <summary>
    /// Level 4 gives 1134.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT4_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1134, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT4_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1134, value);
      }
    }

    /// <summary>
    /// Level 5 gives 1135.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT5_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1135, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT5_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1135, value);
      }
    }

    /// <summary>
    /// Level 6 gives 1136.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT6_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1136, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT6_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1136, value);
      }
    }

    /// <summary>
    /// Level 7 gives 1137.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT7_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1137, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT7_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1137, value);
      }
    }

    /// <summary>
    /// Level 8 gives 1138.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT8_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1138, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT8_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1138, value);
      }
    }

    /// <summary>
    /// Level 9 gives 1139, the last DESCR sub level of the plant block.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT9_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1139, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT9_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1139, value);
      }
    }

    /// <summary>
    /// WITHPREFIX sits at base + 40 = 1140, one step past the DESCR run.
    /// </summary>
    public void set_DESIGNATION_FULLPLANT_WITHPREFIX(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1140, index, pv);
    }

    public PropertyValue DESIGNATION_FULLPLANT_WITHPREFIX
    {
      set
      {
        this.setProp((AnyPropertyId) 1140, value);
      }
    }

    /// <summary>
    /// The full DESCR form sits at base + 50 = 1150, the highest id in the plant block.
    /// </summary>
    public void set_DESIGNATION_FULLPLANT_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1150, index, pv);
    }

    public PropertyValue DESIGNATION_FULLPLANT_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1150, value);
      }
    }

    /// <summary>
    /// The location block uses the plant layout shifted by 100, so DESIGNATION_LOCATION is 1200
    /// where DESIGNATION_PLANT is 1100.
    /// </summary>
    public void set_DESIGNATION_LOCATION(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1200, index, pv);
    }

    /// <summary>
    /// Write-only like its plant counterpart. It forwards setProp(1200, value) without an index.
    /// </summary>
    public PropertyValue DESIGNATION_LOCATION
    {
      set
      {
        this.setProp((AnyPropertyId) 1200, value);
      }
    }

    /// <summary>
    /// Location sub level n maps to 1200 + n, so level 1 is 1201.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION1(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1201, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION1
    {
      set
      {
        this.setProp((AnyPropertyId) 1201, value);
      }
    }

    /// <summary>
    /// Level 2 is 1202.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION2(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1202, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION2
    {
      set
      {
        this.setProp((AnyPropertyId) 1202, value);
      }
    }

    /// <summary>
    /// Level 3 is 1203.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION3(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1203, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION3
    {
      set
      {
        this.setProp((AnyPropertyId) 1203, value);
      }
    }

    /// <summary>
    /// Level 4 is 1204.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION4(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1204, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION4
    {
      set
      {
        this.setProp((AnyPropertyId) 1204, value);
      }
    }

    /// <summary>
    /// Level 5 is 1205.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION5(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1205, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION5
    {
      set
      {
        this.setProp((AnyPropertyId) 1205, value);
      }
    }

    /// <summary>
    /// Level 6 is 1206.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION6(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1206, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION6
    {
      set
      {
        this.setProp((AnyPropertyId) 1206, value);
      }
    }

    /// <summary>
    /// Level 7 is 1207.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION7(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1207, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION7
    {
      set
      {
        this.setProp((AnyPropertyId) 1207, value);
      }
    }

    /// <summary>
    /// Level 8 is 1208.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION8(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1208, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION8
    {
      set
      {
        this.setProp((AnyPropertyId) 1208, value);
      }
    }

    /// <summary>
    /// Level 9 is 1209. As in the plant block, this class maps nothing from 1210 to 1219.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION9(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1209, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION9
    {
      set
      {
        this.setProp((AnyPropertyId) 1209, value);
      }
    }

    /// <summary>
    /// FULLLOCATION is 1200 + 20 = 1220.
    /// </summary>
    public void set_DESIGNATION_FULLLOCATION(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1220, index, pv);
    }

    public PropertyValue DESIGNATION_FULLLOCATION
    {
      set
      {
        this.setProp((AnyPropertyId) 1220, value);
      }
    }

    /// <summary>
    /// FULLSUBLOCATION is 1221.
    /// </summary>
    public void set_DESIGNATION_FULLSUBLOCATION(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1221, index, pv);
    }

    public PropertyValue DESIGNATION_FULLSUBLOCATION
    {
      set
      {
        this.setProp((AnyPropertyId) 1221, value);
      }
    }

    /// <summary>
    /// LOCATION_LEADINGPARTS is 1222.
    /// </summary>
    public void set_DESIGNATION_LOCATION_LEADINGPARTS(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1222, index, pv);
    }

    public PropertyValue DESIGNATION_LOCATION_LEADINGPARTS
    {
      set
      {
        this.setProp((AnyPropertyId) 1222, value);
      }
    }

    /// <summary>
    /// The location DESCR run starts at 1230, 30 above the block base.
    /// </summary>
    public void set_DESIGNATION_LOCATION_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1230, index, pv);
    }

    public PropertyValue DESIGNATION_LOCATION_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1230, value);
      }
    }

    /// <summary>
    /// SUBLOCATION1_DESCR is 1200 + 30 + 1 = 1231.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION1_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1231, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION1_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1231, value);
      }
    }

    /// <summary>
    /// Level 2 DESCR is 1232.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION2_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1232, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION2_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1232, value);
      }
    }

    /// <summary>
    /// Level 3 DESCR is 1233.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION3_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1233, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION3_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1233, value);
      }
    }

    /// <summary>
    /// Level 4 DESCR is 1234.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION4_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1234, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION4_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1234, value);
      }
    }

    /// <summary>
    /// Level 5 DESCR is 1235.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION5_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1235, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION5_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1235, value);
      }
    }

    /// <summary>
    /// Level 6 DESCR is 1236.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION6_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1236, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION6_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1236, value);
      }
    }

    /// <summary>
    /// Level 7 DESCR is 1237.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION7_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1237, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION7_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1237, value);
      }
    }

    /// <summary>
    /// Level 8 DESCR is 1238.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION8_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1238, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION8_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1238, value);
      }
    }

    /// <summary>
    /// Level 9 DESCR is 1239.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION9_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1239, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION9_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1239, value);
      }
    }

    /// <summary>
    /// FULLLOCATION_WITHPREFIX is 1200 + 40 = 1240.
    /// </summary>
    public void set_DESIGNATION_FULLLOCATION_WITHPREFIX(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1240, index, pv);
    }

    public PropertyValue DESIGNATION_FULLLOCATION_WITHPREFIX
    {
      set
      {
        this.setProp((AnyPropertyId) 1240, value);
      }
    }

    /// <summary>
    /// FULLLOCATION_DESCR is 1250, which closes the location block.
    /// </summary>
    public void set_DESIGNATION_FULLLOCATION_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1250, index, pv);
    }

    public PropertyValue DESIGNATION_FULLLOCATION_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1250, value);
      }
    }

    /// <summary>
    /// The functional-assignment block starts at 1300 and repeats the same offsets: +1 to +9, +20
    /// to +22, +30 to +39, +40 and +50.
    /// </summary>
    public void set_DESIGNATION_FUNCTIONALASSIGNMENT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1300, index, pv);
    }

    /// <summary>
    /// The index-free form writes 1300 through the two-argument overload.
    /// </summary>
    public PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT
    {
      set
      {
        this.setProp((AnyPropertyId) 1300, value);
      }
    }

    /// <summary>
    /// SUBFUNCTIONALASSIGNMENT1 is 1300 + 1 = 1301.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT1(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1301, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT1
    {
      set
      {
        this.setProp((AnyPropertyId) 1301, value);
      }
    }

    /// <summary>
    /// Level 2 is 1302.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT2(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1302, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT2
    {
      set
      {
        this.setProp((AnyPropertyId) 1302, value);
      }
    }

    /// <summary>
    /// Level 3 is 1303.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT3(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1303, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT3
    {
      set
      {
        this.setProp((AnyPropertyId) 1303, value);
      }
    }

    /// <summary>
    /// Level 4 is 1304.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT4(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1304, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT4
    {
      set
      {
        this.setProp((AnyPropertyId) 1304, value);
      }
    }

    /// <summary>
    /// Level 5 is 1305.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT5(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1305, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT5
    {
      set
      {
        this.setProp((AnyPropertyId) 1305, value);
      }
    }

    /// <summary>
    /// Level 6 is 1306.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT6(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1306, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT6
    {
      set
      {
        this.setProp((AnyPropertyId) 1306, value);
      }
    }

    /// <summary>
    /// Level 7 is 1307.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT7(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1307, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT7
    {
      set
      {
        this.setProp((AnyPropertyId) 1307, value);
      }
    }

    /// <summary>
    /// Level 8 is 1308.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT8(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1308, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT8
    {
      set
      {
        this.setProp((AnyPropertyId) 1308, value);
      }
    }

    /// <summary>
    /// Level 9 is 1309.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT9(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1309, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT9
    {
      set
      {
        this.setProp((AnyPropertyId) 1309, value);
      }
    }

    /// <summary>
    /// FULLFUNCTIONALASSIGNMENT is 1320.
    /// </summary>
    public void set_DESIGNATION_FULLFUNCTIONALASSIGNMENT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1320, index, pv);
    }

    public PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT
    {
      set
      {
        this.setProp((AnyPropertyId) 1320, value);
      }
    }

    /// <summary>
    /// FULLSUBFUNCTIONALASSIGNMENT is 1321.
    /// </summary>
    public void set_DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1321, index, pv);
    }

    public PropertyValue DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT
    {
      set
      {
        this.setProp((AnyPropertyId) 1321, value);
      }
    }

    /// <summary>
    /// FUNCTIONALASSIGNMENT_LEADINGPARTS is 1322.
    /// </summary>
    public void set_DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1322, index, pv);
    }

    public PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS
    {
      set
      {
        this.setProp((AnyPropertyId) 1322, value);
      }
    }

    /// <summary>
    /// FUNCTIONALASSIGNMENT_DESCR is 1330.
    /// </summary>
    public void set_DESIGNATION_FUNCTIONALASSIGNMENT_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1330, index, pv);
    }

    public PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1330, value);
      }
    }

    /// <summary>
    /// Level 1 DESCR is 1300 + 30 + 1 = 1331.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1331, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1331, value);
      }
    }

    /// <summary>
    /// Level 2 DESCR is 1332.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1332, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1332, value);
      }
    }

    /// <summary>
    /// Level 3 DESCR is 1333.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1333, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1333, value);
      }
    }

    /// <summary>
    /// Level 4 DESCR is 1334.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1334, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1334, value);
      }
    }

    /// <summary>
    /// Level 5 DESCR is 1335.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1335, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1335, value);
      }
    }

    /// <summary>
    /// Level 6 DESCR is 1336.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1336, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1336, value);
      }
    }

    /// <summary>
    /// Level 7 DESCR is 1337.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1337, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1337, value);
      }
    }

    /// <summary>
    /// Level 8 DESCR is 1338.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1338, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1338, value);
      }
    }

    /// <summary>
    /// Level 9 DESCR is 1339.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1339, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1339, value);
      }
    }

    /// <summary>
    /// FULLFUNCTIONALASSIGNMENT_WITHPREFIX is 1340.
    /// </summary>
    public void set_DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1340, index, pv);
    }

    public PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX
    {
      set
      {
        this.setProp((AnyPropertyId) 1340, value);
      }
    }

    /// <summary>
    /// FULLFUNCTIONALASSIGNMENT_DESCR is 1350, the last id of this block.
    /// </summary>
    public void set_DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1350, index, pv);
    }

    public PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1350, value);
      }
    }

    /// <summary>
    /// The place-of-installation block starts at 1400 and has the same internal layout as the three
    /// blocks before it.
    /// </summary>
    public void set_DESIGNATION_PLACEOFINSTALLATION(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1400, index, pv);
    }

    /// <summary>
    /// The index-free writer for 1400 behaves exactly like the other bare properties: one call,
    /// with no index and no return value.
    /// </summary>
    public PropertyValue DESIGNATION_PLACEOFINSTALLATION
    {
      set
      {
        this.setProp((AnyPropertyId) 1400, value);
      }
    }

    /// <summary>
    /// Sub level 1 is 1400 + 1 = 1401.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION1(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1401, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION1
    {
      set
      {
        this.setProp((AnyPropertyId) 1401, value);
      }
    }

    /// <summary>
    /// Level 2 is 1402.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION2(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1402, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION2
    {
      set
      {
        this.setProp((AnyPropertyId) 1402, value);
      }
    }

    /// <summary>
    /// Level 3 is 1403.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION3(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1403, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION3
    {
      set
      {
        this.setProp((AnyPropertyId) 1403, value);
      }
    }

    /// <summary>
    /// Level 4 is 1404.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION4(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1404, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION4
    {
      set
      {
        this.setProp((AnyPropertyId) 1404, value);
      }
    }

    /// <summary>
    /// Level 5 is 1405.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION5(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1405, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION5
    {
      set
      {
        this.setProp((AnyPropertyId) 1405, value);
      }
    }

    /// <summary>
    /// Level 6 is 1406.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION6(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1406, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION6
    {
      set
      {
        this.setProp((AnyPropertyId) 1406, value);
      }
    }

    /// <summary>
    /// Level 7 is 1407.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION7(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1407, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION7
    {
      set
      {
        this.setProp((AnyPropertyId) 1407, value);
      }
    }

    /// <summary>
    /// Level 8 is 1408.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION8(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1408, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION8
    {
      set
      {
        this.setProp((AnyPropertyId) 1408, value);
      }
    }

    /// <summary>
    /// Level 9 is 1409.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION9(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1409, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION9
    {
      set
      {
        this.setProp((AnyPropertyId) 1409, value);
      }
    }

    /// <summary>
    /// FULLPLACEOFINSTALLATION is 1420.
    /// </summary>
    public void set_DESIGNATION_FULLPLACEOFINSTALLATION(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1420, index, pv);
    }

    public PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION
    {
      set
      {
        this.setProp((AnyPropertyId) 1420, value);
      }
    }

    /// <summary>
    /// FULLSUBPLACEOFINSTALLATION is 1421.
    /// </summary>
    public void set_DESIGNATION_FULLSUBPLACEOFINSTALLATION(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1421, index, pv);
    }

    public PropertyValue DESIGNATION_FULLSUBPLACEOFINSTALLATION
    {
      set
      {
        this.setProp((AnyPropertyId) 1421, value);
      }
    }

    /// <summary>
    /// PLACEOFINSTALLATION_LEADINGPARTS is 1422.
    /// </summary>
    public void set_DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1422, index, pv);
    }

    public PropertyValue DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS
    {
      set
      {
        this.setProp((AnyPropertyId) 1422, value);
      }
    }

    /// <summary>
    /// PLACEOFINSTALLATION_DESCR is 1430.
    /// </summary>
    public void set_DESIGNATION_PLACEOFINSTALLATION_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1430, index, pv);
    }

    public PropertyValue DESIGNATION_PLACEOFINSTALLATION_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1430, value);
      }
    }

    /// <summary>
    /// Level 1 DESCR is 1400 + 30 + 1 = 1431.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION1_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1431, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION1_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1431, value);
      }
    }

    /// <summary>
    /// Level 2 DESCR is 1432.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1432, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1432, value);
      }
    }

    /// <summary>
    /// Level 3 DESCR is 1433.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1433, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1433, value);
      }
    }

    /// <summary>
    /// Level 4 DESCR is 1434.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1434, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1434, value);
      }
    }

    /// <summary>
    /// Level 5 DESCR is 1435.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1435, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1435, value);
      }
    }

    /// <summary>
    /// Level 6 DESCR is 1436.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1436, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1436, value);
      }
    }

    /// <summary>
    /// Level 7 DESCR is 1437.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1437, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1437, value);
      }
    }

    /// <summary>
    /// Level 8 DESCR is 1438.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1438, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1438, value);
      }
    }

    /// <summary>
    /// Level 9 DESCR is 1439.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION9_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1439, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION9_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1439, value);
      }
    }

    /// <summary>
    /// FULLPLACEOFINSTALLATION_WITHPREFIX is 1440.
    /// </summary>
    public void set_DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1440, index, pv);
    }

    public PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX
    {
      set
      {
        this.setProp((AnyPropertyId) 1440, value);
      }
    }

    /// <summary>
    /// FULLPLACEOFINSTALLATION_DESCR is 1450.
    /// </summary>
    public void set_DESIGNATION_FULLPLACEOFINSTALLATION_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1450, index, pv);
    }

    public PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1450, value);
      }
    }

    /// <summary>
    /// The user-defined block skips the 1500 range and starts at 1600. Its sub levels are named
    /// SUB1 to SUB9 rather than carrying a numbered prefix, but the offsets are unchanged.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1600, index, pv);
    }

    /// <summary>
    /// Writes 1600 with no index.
    /// </summary>
    public PropertyValue DESIGNATION_USERDEFINED
    {
      set
      {
        this.setProp((AnyPropertyId) 1600, value);
      }
    }

    /// <summary>
    /// DESIGNATION_USERDEFINED_SUB1 is 1600 + 1 = 1601.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB1(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1601, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB1
    {
      set
      {
        this.setProp((AnyPropertyId) 1601, value);
      }
    }

    /// <summary>
    /// SUB2 is 1602.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB2(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1602, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB2
    {
      set
      {
        this.setProp((AnyPropertyId) 1602, value);
      }
    }

    /// <summary>
    /// SUB3 is 1603.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB3(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1603, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB3
    {
      set
      {
        this.setProp((AnyPropertyId) 1603, value);
      }
    }

    /// <summary>
    /// SUB4 is 1604.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB4(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1604, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB4
    {
      set
      {
        this.setProp((AnyPropertyId) 1604, value);
      }
    }

    /// <summary>
    /// SUB5 is 1605.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB5(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1605, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB5
    {
      set
      {
        this.setProp((AnyPropertyId) 1605, value);
      }
    }

    /// <summary>
    /// SUB6 is 1606.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB6(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1606, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB6
    {
      set
      {
        this.setProp((AnyPropertyId) 1606, value);
      }
    }

    /// <summary>
    /// SUB7 is 1607.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB7(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1607, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB7
    {
      set
      {
        this.setProp((AnyPropertyId) 1607, value);
      }
    }

    /// <summary>
    /// SUB8 is 1608.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB8(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1608, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB8
    {
      set
      {
        this.setProp((AnyPropertyId) 1608, value);
      }
    }

    /// <summary>
    /// SUB9 is 1609.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB9(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1609, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB9
    {
      set
      {
        this.setProp((AnyPropertyId) 1609, value);
      }
    }

    /// <summary>
    /// FULLUSERDEFINED is 1620.
    /// </summary>
    public void set_DESIGNATION_FULLUSERDEFINED(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1620, index, pv);
    }

    public PropertyValue DESIGNATION_FULLUSERDEFINED
    {
      set
      {
        this.setProp((AnyPropertyId) 1620, value);
      }
    }

    /// <summary>
    /// FULLSUBUSERDEFINED is 1621.
    /// </summary>
    public void set_DESIGNATION_FULLSUBUSERDEFINED(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1621, index, pv);
    }

    public PropertyValue DESIGNATION_FULLSUBUSERDEFINED
    {
      set
      {
        this.setProp((AnyPropertyId) 1621, value);
      }
    }

    /// <summary>
    /// USERDEFINED_LEADINGPARTS is 1622.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_LEADINGPARTS(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1622, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_LEADINGPARTS
    {
      set
      {
        this.setProp((AnyPropertyId) 1622, value);
      }
    }

    /// <summary>
    /// USERDEFINED_DESCR is 1630.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1630, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1630, value);
      }
    }

    /// <summary>
    /// SUB1_DESCR is 1600 + 30 + 1 = 1631.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB1_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1631, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB1_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1631, value);
      }
    }

    /// <summary>
    /// SUB2_DESCR is 1632.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB2_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1632, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB2_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1632, value);
      }
    }

    /// <summary>
    /// SUB3_DESCR is 1633.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB3_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1633, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB3_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1633, value);
      }
    }

    /// <summary>
    /// SUB4_DESCR is 1634.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB4_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1634, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB4_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1634, value);
      }
    }

    /// <summary>
    /// SUB5_DESCR is 1635.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB5_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1635, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB5_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1635, value);
      }
    }

    /// <summary>
    /// SUB6_DESCR is 1636.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB6_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1636, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB6_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1636, value);
      }
    }

    /// <summary>
    /// SUB7_DESCR is 1637.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB7_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1637, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB7_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1637, value);
      }
    }

    /// <summary>
    /// SUB8_DESCR is 1638.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB8_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1638, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB8_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1638, value);
      }
    }

    /// <summary>
    /// SUB9_DESCR is 1639.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB9_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1639, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB9_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1639, value);
      }
    }

    /// <summary>
    /// FULLUSERDEFINED_WITHPREFIX is 1640.
    /// </summary>
    public void set_DESIGNATION_FULLUSERDEFINED_WITHPREFIX(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1640, index, pv);
    }

    public PropertyValue DESIGNATION_FULLUSERDEFINED_WITHPREFIX
    {
      set
      {
        this.setProp((AnyPropertyId) 1640, value);
      }
    }

    /// <summary>
    /// FULLUSERDEFINED_DESCR is 1650.
    /// </summary>
    public void set_DESIGNATION_FULLUSERDEFINED_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1650, index, pv);
    }

    public PropertyValue DESIGNATION_FULLUSERDEFINED_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1650, value);
      }
    }

    /// <summary>
    /// The installation-number block starts at 1700. Unlike the others it has no numbered sub
    /// levels and no per-level DESCR entries, so only 1700, 1720 to 1722, 1730, 1740 and 1750 are
    /// mapped.
    /// </summary>
    public void set_DESIGNATION_INSTALLATIONNUMBER(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1700, index, pv);
    }

    /// <summary>
    /// The property writes 1700 through the index-free overload.
    /// </summary>
    public PropertyValue DESIGNATION_INSTALLATIONNUMBER
    {
      set
      {
        this.setProp((AnyPropertyId) 1700, value);
      }
    }

    /// <summary>
    /// FULLINSTALLATIONNUMBER is 1720, the same +20 offset used by the other blocks, even though
    /// 1701 to 1709 are not used here.
    /// </summary>
    public void set_DESIGNATION_FULLINSTALLATIONNUMBER(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1720, index, pv);
    }

    public PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER
    {
      set
      {
        this.setProp((AnyPropertyId) 1720, value);
      }
    }

    /// <summary>
    /// FULLSUBINSTALLATIONNUMBER is 1721.
    /// </summary>
    public void set_DESIGNATION_FULLSUBINSTALLATIONNUMBER(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1721, index, pv);
    }

    public PropertyValue DESIGNATION_FULLSUBINSTALLATIONNUMBER
    {
      set
      {
        this.setProp((AnyPropertyId) 1721, value);
      }
    }

    /// <summary>
    /// INSTALLATIONNUMBER_LEADINGPARTS is 1722.
    /// </summary>
    public void set_DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1722, index, pv);
    }

    public PropertyValue DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS
    {
      set
      {
        this.setProp((AnyPropertyId) 1722, value);
      }
    }

    /// <summary>
    /// INSTALLATIONNUMBER_DESCR is 1730. No 1731 to 1739 follow.
    /// </summary>
    public void set_DESIGNATION_INSTALLATIONNUMBER_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1730, index, pv);
    }

    public PropertyValue DESIGNATION_INSTALLATIONNUMBER_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1730, value);
      }
    }

    /// <summary>
    /// FULLINSTALLATIONNUMBER_WITHPREFIX is 1740.
    /// </summary>
    public void set_DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1740, index, pv);
    }

    public PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX
    {
      set
      {
        this.setProp((AnyPropertyId) 1740, value);
      }
    }

    /// <summary>
    /// FULLINSTALLATIONNUMBER_DESCR is 1750.
    /// </summary>
    public void set_DESIGNATION_FULLINSTALLATIONNUMBER_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1750, index, pv);
    }

    public PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1750, value);
      }
    }

    /// <summary>
    /// The product block starts at 1800 and is again fully populated with base, nine sub levels,
    /// full forms, DESCR forms, WITHPREFIX and full DESCR.
    /// </summary>
    public void set_DESIGNATION_PRODUCT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1800, index, pv);
    }

    /// <summary>
    /// Writes 1800 with no index.
    /// </summary>
    public PropertyValue DESIGNATION_PRODUCT
    {
      set
      {
        this.setProp((AnyPropertyId) 1800, value);
      }
    }

    /// <summary>
    /// SUBPRODUCT1 is 1800 + 1 = 1801.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT1(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1801, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT1
    {
      set
      {
        this.setProp((AnyPropertyId) 1801, value);
      }
    }

    /// <summary>
    /// SUBPRODUCT2 is 1802.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT2(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1802, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT2
    {
      set
      {
        this.setProp((AnyPropertyId) 1802, value);
      }
    }

    /// <summary>
    /// SUBPRODUCT3 is 1803.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT3(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1803, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT3
    {
      set
      {
        this.setProp((AnyPropertyId) 1803, value);
      }
    }

    /// <summary>
    /// SUBPRODUCT4 is 1804.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT4(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1804, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT4
    {
      set
      {
        this.setProp((AnyPropertyId) 1804, value);
      }
    }

    /// <summary>
    /// SUBPRODUCT5 is 1805.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT5(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1805, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT5
    {
      set
      {
        this.setProp((AnyPropertyId) 1805, value);
      }
    }

    /// <summary>
    /// SUBPRODUCT6 is 1806.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT6(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1806, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT6
    {
      set
      {
        this.setProp((AnyPropertyId) 1806, value);
      }
    }

    /// <summary>
    /// SUBPRODUCT7 is 1807.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT7(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1807, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT7
    {
      set
      {
        this.setProp((AnyPropertyId) 1807, value);
      }
    }

    /// <summary>
    /// SUBPRODUCT8 is 1808.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT8(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1808, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT8
    {
      set
      {
        this.setProp((AnyPropertyId) 1808, value);
      }
    }

    /// <summary>
    /// SUBPRODUCT9 is 1809.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT9(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1809, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT9
    {
      set
      {
        this.setProp((AnyPropertyId) 1809, value);
      }
    }

    /// <summary>
    /// FULLPRODUCT is 1820.
    /// </summary>
    public void set_DESIGNATION_FULLPRODUCT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1820, index, pv);
    }

    public PropertyValue DESIGNATION_FULLPRODUCT
    {
      set
      {
        this.setProp((AnyPropertyId) 1820, value);
      }
    }

    /// <summary>
    /// FULLSUBPRODUCT is 1821.
    /// </summary>
    public void set_DESIGNATION_FULLSUBPRODUCT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1821, index, pv);
    }

    public PropertyValue DESIGNATION_FULLSUBPRODUCT
    {
      set
      {
        this.setProp((AnyPropertyId) 1821, value);
      }
    }

    /// <summary>
    /// PRODUCT_LEADINGPARTS is 1822.
    /// </summary>
    public void set_DESIGNATION_PRODUCT_LEADINGPARTS(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1822, index, pv);
    }

    public PropertyValue DESIGNATION_PRODUCT_LEADINGPARTS
    {
      set
      {
        this.setProp((AnyPropertyId) 1822, value);
      }
    }

    /// <summary>
    /// PRODUCT_DESCR is 1830.
    /// </summary>
    public void set_DESIGNATION_PRODUCT_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1830, index, pv);
    }

    public PropertyValue DESIGNATION_PRODUCT_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1830, value);
      }
    }

    /// <summary>
    /// SUBPRODUCT1_DESCR is 1800 + 30 + 1 = 1831.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT1_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1831, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT1_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1831, value);
      }
    }

    /// <summary>
    /// SUBPRODUCT2_DESCR is 1832.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT2_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1832, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT2_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1832, value);
      }
    }

    /// <summary>
    /// SUBPRODUCT3_DESCR is 1833.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT3_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1833, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT3_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1833, value);
      }
    }

    /// <summary>
    /// SUBPRODUCT4_DESCR is 1834.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT4_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1834, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT4_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1834, value);
      }
    }

    /// <summary>
    /// SUBPRODUCT5_DESCR is 1835.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT5_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1835, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT5_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1835, value);
      }
    }

    /// <summary>
    /// SUBPRODUCT6_DESCR is 1836.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT6_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1836, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT6_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1836, value);
      }
    }

    /// <summary>
    /// SUBPRODUCT7_DESCR is 1837.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT7_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1837, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT7_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1837, value);
      }
    }

    /// <summary>
    /// SUBPRODUCT8_DESCR is 1838.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT8_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1838, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT8_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1838, value);
      }
    }

    /// <summary>
    /// SUBPRODUCT9_DESCR is 1839.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT9_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1839, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT9_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1839, value);
      }
    }

    /// <summary>
    /// FULLPRODUCT_WITHPREFIX is 1840.
    /// </summary>
    public void set_DESIGNATION_FULLPRODUCT_WITHPREFIX(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1840, index, pv);
    }

    public PropertyValue DESIGNATION_FULLPRODUCT_WITHPREFIX
    {
      set
      {
        this.setProp((AnyPropertyId) 1840, value);
      }
    }

    /// <summary>
    /// FULLPRODUCT_DESCR is 1850, the last designation id before the INSTANCE group.
    /// </summary>
    public void set_DESIGNATION_FULLPRODUCT_DESCR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 1850, index, pv);
    }

    public PropertyValue DESIGNATION_FULLPRODUCT_DESCR
    {
      set
      {
        this.setProp((AnyPropertyId) 1850, value);
      }
    }

    /// <summary>
    /// The INSTANCE group leaves the designation numbering and uses sparse ids: 19007, then 19022
    /// and 19023.
    /// </summary>
    public void set_INSTANCE_FULLPLACEMENTLOCATION(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 19007, index, pv);
    }

    public PropertyValue INSTANCE_FULLPLACEMENTLOCATION
    {
      set
      {
        this.setProp((AnyPropertyId) 19007, value);
      }
    }

    /// <summary>
    /// INSTANCE_PAGENAME is 19022. Its neighbour 19023 belongs to INSTANCE_PAGEFULLNAME, so the two
    /// differ by one digit.
    /// </summary>
    public void set_INSTANCE_PAGENAME(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 19022, index, pv);
    }

    public PropertyValue INSTANCE_PAGENAME
    {
      set
      {
        this.setProp((AnyPropertyId) 19022, value);
      }
    }

    /// <summary>
    /// INSTANCE_PAGEFULLNAME is 19023.
    /// </summary>
    public void set_INSTANCE_PAGEFULLNAME(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 19023, index, pv);
    }

    public PropertyValue INSTANCE_PAGEFULLNAME
    {
      set
      {
        this.setProp((AnyPropertyId) 19023, value);
      }
    }

    /// <summary>
    /// The FUNC group starts at 20003. Its ids are not contiguous: 20003 to 20005, 20012 to 20019,
    /// 20024 to 20027, and then scattered values up to 20474.
    /// </summary>
    public void set_FUNC_DEVICETAG_MAIN(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20003, index, pv);
    }

    public PropertyValue FUNC_DEVICETAG_MAIN
    {
      set
      {
        this.setProp((AnyPropertyId) 20003, value);
      }
    }

    /// <summary>
    /// FUNC_DEVICETAG_NESTED is 20004.
    /// </summary>
    public void set_FUNC_DEVICETAG_NESTED(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20004, index, pv);
    }

    public PropertyValue FUNC_DEVICETAG_NESTED
    {
      set
      {
        this.setProp((AnyPropertyId) 20004, value);
      }
    }

    /// <summary>
    /// FUNC_IDENTDEVICETAG is 20005.
    /// </summary>
    public void set_FUNC_IDENTDEVICETAG(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20005, index, pv);
    }

    public PropertyValue FUNC_IDENTDEVICETAG
    {
      set
      {
        this.setProp((AnyPropertyId) 20005, value);
      }
    }

    /// <summary>
    /// FUNC_PREFIX, CODE, COUNTER and SUFFIX take the consecutive ids 20012 to 20015.
    /// </summary>
    public void set_FUNC_PREFIX(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20012, index, pv);
    }

    public PropertyValue FUNC_PREFIX
    {
      set
      {
        this.setProp((AnyPropertyId) 20012, value);
      }
    }

    /// <summary>
    /// FUNC_CODE is 20013.
    /// </summary>
    public void set_FUNC_CODE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20013, index, pv);
    }

    public PropertyValue FUNC_CODE
    {
      set
      {
        this.setProp((AnyPropertyId) 20013, value);
      }
    }

    /// <summary>
    /// FUNC_COUNTER is 20014. The PropertyValue type carries the value, so this class makes no
    /// distinction between numeric and text properties.
    /// </summary>
    public void set_FUNC_COUNTER(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20014, index, pv);
    }

    public PropertyValue FUNC_COUNTER
    {
      set
      {
        this.setProp((AnyPropertyId) 20014, value);
      }
    }

    /// <summary>
    /// FUNC_SUFFIX is 20015.
    /// </summary>
    public void set_FUNC_SUFFIX(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20015, index, pv);
    }

    public PropertyValue FUNC_SUFFIX
    {
      set
      {
        this.setProp((AnyPropertyId) 20015, value);
      }
    }

    /// <summary>
    /// The NESTED counterparts follow at 20016 to 20019, each 4 above its main form: PREFIX 20012
    /// maps to NESTEDPREFIX 20016.
    /// </summary>
    public void set_FUNC_NESTEDPREFIX(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20016, index, pv);
    }

    public PropertyValue FUNC_NESTEDPREFIX
    {
      set
      {
        this.setProp((AnyPropertyId) 20016, value);
      }
    }

    /// <summary>
    /// FUNC_NESTEDCODE is 20013 + 4 = 20017.
    /// </summary>
    public void set_FUNC_NESTEDCODE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20017, index, pv);
    }

    public PropertyValue FUNC_NESTEDCODE
    {
      set
      {
        this.setProp((AnyPropertyId) 20017, value);
      }
    }

    /// <summary>
    /// FUNC_NESTEDCOUNTER is 20018.
    /// </summary>
    public void set_FUNC_NESTEDCOUNTER(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20018, index, pv);
    }

    public PropertyValue FUNC_NESTEDCOUNTER
    {
      set
      {
        this.setProp((AnyPropertyId) 20018, value);
      }
    }

    /// <summary>
    /// FUNC_NESTEDSUFFIX is 20019.
    /// </summary>
    public void set_FUNC_NESTEDSUFFIX(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20019, index, pv);
    }

    public PropertyValue FUNC_NESTEDSUFFIX
    {
      set
      {
        this.setProp((AnyPropertyId) 20019, value);
      }
    }

    /// <summary>
    /// FUNC_MOUNTINGLOCATION is 20024.
    /// </summary>
    public void set_FUNC_MOUNTINGLOCATION(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20024, index, pv);
    }

    public PropertyValue FUNC_MOUNTINGLOCATION
    {
      set
      {
        this.setProp((AnyPropertyId) 20024, value);
      }
    }

    /// <summary>
    /// FUNC_GRAVINGTEXT is 20025.
    /// </summary>
    public void set_FUNC_GRAVINGTEXT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20025, index, pv);
    }

    public PropertyValue FUNC_GRAVINGTEXT
    {
      set
      {
        this.setProp((AnyPropertyId) 20025, value);
      }
    }

    /// <summary>
    /// FUNC_COMPONENTTYPE is 20026.
    /// </summary>
    public void set_FUNC_COMPONENTTYPE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20026, index, pv);
    }

    public PropertyValue FUNC_COMPONENTTYPE
    {
      set
      {
        this.setProp((AnyPropertyId) 20026, value);
      }
    }

    /// <summary>
    /// FUNC_TECHNICAL_CHARACTERISTIC is 20027.
    /// </summary>
    public void set_FUNC_TECHNICAL_CHARACTERISTIC(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20027, index, pv);
    }

    public PropertyValue FUNC_TECHNICAL_CHARACTERISTIC
    {
      set
      {
        this.setProp((AnyPropertyId) 20027, value);
      }
    }

    /// <summary>
    /// FUNC_TEXT_AUTOMATIC is 20031.
    /// </summary>
    public void set_FUNC_TEXT_AUTOMATIC(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20031, index, pv);
    }

    public PropertyValue FUNC_TEXT_AUTOMATIC
    {
      set
      {
        this.setProp((AnyPropertyId) 20031, value);
      }
    }

    /// <summary>
    /// FUNC_DEVICETAG_FULLNAME is 20058.
    /// </summary>
    public void set_FUNC_DEVICETAG_FULLNAME(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20058, index, pv);
    }

    public PropertyValue FUNC_DEVICETAG_FULLNAME
    {
      set
      {
        this.setProp((AnyPropertyId) 20058, value);
      }
    }

    /// <summary>
    /// FUNC_CABLE_LAYOUT_FORM is 20092.
    /// </summary>
    public void set_FUNC_CABLE_LAYOUT_FORM(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20092, index, pv);
    }

    public PropertyValue FUNC_CABLE_LAYOUT_FORM
    {
      set
      {
        this.setProp((AnyPropertyId) 20092, value);
      }
    }

    /// <summary>
    /// FUNC_TYPE is 20121.
    /// </summary>
    public void set_FUNC_TYPE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20121, index, pv);
    }

    public PropertyValue FUNC_TYPE
    {
      set
      {
        this.setProp((AnyPropertyId) 20121, value);
      }
    }

    /// <summary>
    /// The DT run occupies 20150 to 20160 in the order PAGECOUNTER, PAGESUBCOUNTER, COLUMN, ROW,
    /// SECTION, FUNCTIONCODE, then five supplementary fields.
    /// </summary>
    public void set_FUNC_DT_PAGECOUNTER(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20150, index, pv);
    }

    public PropertyValue FUNC_DT_PAGECOUNTER
    {
      set
      {
        this.setProp((AnyPropertyId) 20150, value);
      }
    }

    /// <summary>
    /// FUNC_DT_PAGESUBCOUNTER is 20151.
    /// </summary>
    public void set_FUNC_DT_PAGESUBCOUNTER(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20151, index, pv);
    }

    public PropertyValue FUNC_DT_PAGESUBCOUNTER
    {
      set
      {
        this.setProp((AnyPropertyId) 20151, value);
      }
    }

    /// <summary>
    /// FUNC_DT_COLUMN is 20152.
    /// </summary>
    public void set_FUNC_DT_COLUMN(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20152, index, pv);
    }

    public PropertyValue FUNC_DT_COLUMN
    {
      set
      {
        this.setProp((AnyPropertyId) 20152, value);
      }
    }

    /// <summary>
    /// FUNC_DT_ROW is 20153.
    /// </summary>
    public void set_FUNC_DT_ROW(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20153, index, pv);
    }

    public PropertyValue FUNC_DT_ROW
    {
      set
      {
        this.setProp((AnyPropertyId) 20153, value);
      }
    }

    /// <summary>
    /// FUNC_DT_SECTION is 20154.
    /// </summary>
    public void set_FUNC_DT_SECTION(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20154, index, pv);
    }

    public PropertyValue FUNC_DT_SECTION
    {
      set
      {
        this.setProp((AnyPropertyId) 20154, value);
      }
    }

    /// <summary>
    /// FUNC_DT_FUNCTIONCODE is 20155.
    /// </summary>
    public void set_FUNC_DT_FUNCTIONCODE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20155, index, pv);
    }

    public PropertyValue FUNC_DT_FUNCTIONCODE
    {
      set
      {
        this.setProp((AnyPropertyId) 20155, value);
      }
    }

    /// <summary>
    /// Supplementary field k of the DT run maps to 20155 + k, so field 01 is 20156.
    /// </summary>
    public void set_FUNC_DT_SUPPLEMENTARYFIELD01(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20156, index, pv);
    }

    public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD01
    {
      set
      {
        this.setProp((AnyPropertyId) 20156, value);
      }
    }

    /// <summary>
    /// Field 02 is 20157.
    /// </summary>
    public void set_FUNC_DT_SUPPLEMENTARYFIELD02(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20157, index, pv);
    }

    public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD02
    {
      set
      {
        this.setProp((AnyPropertyId) 20157, value);
      }
    }

    /// <summary>
    /// Field 03 is 20158.
    /// </summary>
    public void set_FUNC_DT_SUPPLEMENTARYFIELD03(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20158, index, pv);
    }

    public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD03
    {
      set
      {
        this.setProp((AnyPropertyId) 20158, value);
      }
    }

    /// <summary>
    /// Field 04 is 20159.
    /// </summary>
    public void set_FUNC_DT_SUPPLEMENTARYFIELD04(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20159, index, pv);
    }

    public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD04
    {
      set
      {
        this.setProp((AnyPropertyId) 20159, value);
      }
    }

    /// <summary>
    /// Field 05 is 20160, the end of the DT run.
    /// </summary>
    public void set_FUNC_DT_SUPPLEMENTARYFIELD05(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20160, index, pv);
    }

    public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD05
    {
      set
      {
        this.setProp((AnyPropertyId) 20160, value);
      }
    }

    /// <summary>
    /// The DT2 run repeats the DT layout 20 higher: DT_PAGECOUNTER 20150 maps to DT2_PAGECOUNTER
    /// 20170.
    /// </summary>
    public void set_FUNC_DT2_PAGECOUNTER(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20170, index, pv);
    }

    public PropertyValue FUNC_DT2_PAGECOUNTER
    {
      set
      {
        this.setProp((AnyPropertyId) 20170, value);
      }
    }

    /// <summary>
    /// FUNC_DT2_PAGESUBCOUNTER is 20151 + 20 = 20171.
    /// </summary>
    public void set_FUNC_DT2_PAGESUBCOUNTER(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20171, index, pv);
    }

    public PropertyValue FUNC_DT2_PAGESUBCOUNTER
    {
      set
      {
        this.setProp((AnyPropertyId) 20171, value);
      }
    }

    /// <summary>
    /// FUNC_DT2_COLUMN is 20172.
    /// </summary>
    public void set_FUNC_DT2_COLUMN(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20172, index, pv);
    }

    public PropertyValue FUNC_DT2_COLUMN
    {
      set
      {
        this.setProp((AnyPropertyId) 20172, value);
      }
    }

    /// <summary>
    /// FUNC_DT2_ROW is 20173.
    /// </summary>
    public void set_FUNC_DT2_ROW(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20173, index, pv);
    }

    public PropertyValue FUNC_DT2_ROW
    {
      set
      {
        this.setProp((AnyPropertyId) 20173, value);
      }
    }

    /// <summary>
    /// FUNC_DT2_SECTION is 20174.
    /// </summary>
    public void set_FUNC_DT2_SECTION(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20174, index, pv);
    }

    public PropertyValue FUNC_DT2_SECTION
    {
      set
      {
        this.setProp((AnyPropertyId) 20174, value);
      }
    }

    /// <summary>
    /// FUNC_DT2_FUNCTIONCODE is 20175.
    /// </summary>
    public void set_FUNC_DT2_FUNCTIONCODE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20175, index, pv);
    }

    public PropertyValue FUNC_DT2_FUNCTIONCODE
    {
      set
      {
        this.setProp((AnyPropertyId) 20175, value);
      }
    }

    /// <summary>
    /// DT2 supplementary field 01 is 20176, which is 20 above DT field 01.
    /// </summary>
    public void set_FUNC_DT2_SUPPLEMENTARYFIELD01(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20176, index, pv);
    }

    public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD01
    {
      set
      {
        this.setProp((AnyPropertyId) 20176, value);
      }
    }

    /// <summary>
    /// DT2 field 02 is 20177.
    /// </summary>
    public void set_FUNC_DT2_SUPPLEMENTARYFIELD02(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20177, index, pv);
    }

    public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD02
    {
      set
      {
        this.setProp((AnyPropertyId) 20177, value);
      }
    }

    /// <summary>
    /// DT2 field 03 is 20178.
    /// </summary>
    public void set_FUNC_DT2_SUPPLEMENTARYFIELD03(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20178, index, pv);
    }

    public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD03
    {
      set
      {
        this.setProp((AnyPropertyId) 20178, value);
      }
    }

    /// <summary>
    /// DT2 field 04 is 20179.
    /// </summary>
    public void set_FUNC_DT2_SUPPLEMENTARYFIELD04(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20179, index, pv);
    }

    public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD04
    {
      set
      {
        this.setProp((AnyPropertyId) 20179, value);
      }
    }

    /// <summary>
    /// DT2 field 05 is 20180.
    /// </summary>
    public void set_FUNC_DT2_SUPPLEMENTARYFIELD05(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20180, index, pv);
    }

    public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD05
    {
      set
      {
        this.setProp((AnyPropertyId) 20180, value);
      }
    }

    /// <summary>
    /// FUNC_DEVICETAG_MAIN_WITHSEPARATOR is 20211. The WITHSEPARATOR ids skip 20213.
    /// </summary>
    public void set_FUNC_DEVICETAG_MAIN_WITHSEPARATOR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20211, index, pv);
    }

    public PropertyValue FUNC_DEVICETAG_MAIN_WITHSEPARATOR
    {
      set
      {
        this.setProp((AnyPropertyId) 20211, value);
      }
    }

    /// <summary>
    /// FUNC_DEVICETAG_NESTED_WITHSEPARATOR is 20212.
    /// </summary>
    public void set_FUNC_DEVICETAG_NESTED_WITHSEPARATOR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20212, index, pv);
    }

    public PropertyValue FUNC_DEVICETAG_NESTED_WITHSEPARATOR
    {
      set
      {
        this.setProp((AnyPropertyId) 20212, value);
      }
    }

    /// <summary>
    /// FUNC_DEVICETAG_FULLNAME_WITHSEPARATOR is 20214.
    /// </summary>
    public void set_FUNC_DEVICETAG_FULLNAME_WITHSEPARATOR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20214, index, pv);
    }

    public PropertyValue FUNC_DEVICETAG_FULLNAME_WITHSEPARATOR
    {
      set
      {
        this.setProp((AnyPropertyId) 20214, value);
      }
    }

    /// <summary>
    /// The indexed method for 20244 has no attributes, unlike the property below. Calls to it
    /// compile without an obsolete warning and stay visible in IntelliSense.
    /// </summary>
    public void set_FUNC_DEVICETAG_BYLEVEL(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20244, index, pv);
    }

    /// <summary>
    /// EditorBrowsable(Never) hides the property from IntelliSense for consuming assemblies, and
    /// Obsolete makes every use compile with a warning showing the given message. The assignment
    /// still reaches setProp(20244, value).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue FUNC_DEVICETAG_BYLEVEL
    {
      set
      {
        this.setProp((AnyPropertyId) 20244, value);
      }
    }

    /// <summary>
    /// FUNC_CRAFTCODE, CIRCUITNUMBER and COMPONENTNUMBER take the consecutive ids 20316 to 20318.
    /// </summary>
    public void set_FUNC_CRAFTCODE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20316, index, pv);
    }

    public PropertyValue FUNC_CRAFTCODE
    {
      set
      {
        this.setProp((AnyPropertyId) 20316, value);
      }
    }

    /// <summary>
    /// FUNC_CIRCUITNUMBER is 20317.
    /// </summary>
    public void set_FUNC_CIRCUITNUMBER(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20317, index, pv);
    }

    public PropertyValue FUNC_CIRCUITNUMBER
    {
      set
      {
        this.setProp((AnyPropertyId) 20317, value);
      }
    }

    /// <summary>
    /// FUNC_COMPONENTNUMBER is 20318.
    /// </summary>
    public void set_FUNC_COMPONENTNUMBER(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20318, index, pv);
    }

    public PropertyValue FUNC_COMPONENTNUMBER
    {
      set
      {
        this.setProp((AnyPropertyId) 20318, value);
      }
    }

    /// <summary>
    /// FUNC_DEVICETAG_MAINNAME is 20335.
    /// </summary>
    public void set_FUNC_DEVICETAG_MAINNAME(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20335, index, pv);
    }

    public PropertyValue FUNC_DEVICETAG_MAINNAME
    {
      set
      {
        this.setProp((AnyPropertyId) 20335, value);
      }
    }

    /// <summary>
    /// FUNC_DEVICETAG_NESTEDNAME is 20336.
    /// </summary>
    public void set_FUNC_DEVICETAG_NESTEDNAME(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20336, index, pv);
    }

    public PropertyValue FUNC_DEVICETAG_NESTEDNAME
    {
      set
      {
        this.setProp((AnyPropertyId) 20336, value);
      }
    }

    /// <summary>
    /// Id 20337 follows the same split as 20244: the indexed method is unmarked, and only the
    /// property carries the hiding and obsolete attributes.
    /// </summary>
    public void set_FUNC_DEVICETAG_BYLEVEL_NAME(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20337, index, pv);
    }

    /// <summary>
    /// The attribute order is reversed compared with FUNC_DEVICETAG_BYLEVEL, which has no effect in
    /// C#. The property still hides from IntelliSense and warns on use.
    /// </summary>
    [Obsolete("This property is for internal use only.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_DEVICETAG_BYLEVEL_NAME
    {
      set
      {
        this.setProp((AnyPropertyId) 20337, value);
      }
    }

    /// <summary>
    /// FUNC_MODULE_ID is 20359.
    /// </summary>
    public void set_FUNC_MODULE_ID(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20359, index, pv);
    }

    public PropertyValue FUNC_MODULE_ID
    {
      set
      {
        this.setProp((AnyPropertyId) 20359, value);
      }
    }

    /// <summary>
    /// FUNC_CRAFT is 20466.
    /// </summary>
    public void set_FUNC_CRAFT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20466, index, pv);
    }

    public PropertyValue FUNC_CRAFT
    {
      set
      {
        this.setProp((AnyPropertyId) 20466, value);
      }
    }

    /// <summary>
    /// FUNC_SUBCRAFT is 20467.
    /// </summary>
    public void set_FUNC_SUBCRAFT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20467, index, pv);
    }

    public PropertyValue FUNC_SUBCRAFT
    {
      set
      {
        this.setProp((AnyPropertyId) 20467, value);
      }
    }

    /// <summary>
    /// The five ISPLACEDIN properties take 20470 to 20474 in declaration order.
    /// </summary>
    public void set_FUNC_ISPLACEDIN_CIRCUIT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20470, index, pv);
    }

    public PropertyValue FUNC_ISPLACEDIN_CIRCUIT
    {
      set
      {
        this.setProp((AnyPropertyId) 20470, value);
      }
    }

    /// <summary>
    /// FUNC_ISPLACEDIN_SINGLELINE is 20471.
    /// </summary>
    public void set_FUNC_ISPLACEDIN_SINGLELINE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20471, index, pv);
    }

    public PropertyValue FUNC_ISPLACEDIN_SINGLELINE
    {
      set
      {
        this.setProp((AnyPropertyId) 20471, value);
      }
    }

    /// <summary>
    /// FUNC_ISPLACEDIN_PAIRCROSSREFERENCE is 20472.
    /// </summary>
    public void set_FUNC_ISPLACEDIN_PAIRCROSSREFERENCE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20472, index, pv);
    }

    public PropertyValue FUNC_ISPLACEDIN_PAIRCROSSREFERENCE
    {
      set
      {
        this.setProp((AnyPropertyId) 20472, value);
      }
    }

    /// <summary>
    /// FUNC_ISPLACEDIN_OVERVIEW is 20473.
    /// </summary>
    public void set_FUNC_ISPLACEDIN_OVERVIEW(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20473, index, pv);
    }

    public PropertyValue FUNC_ISPLACEDIN_OVERVIEW
    {
      set
      {
        this.setProp((AnyPropertyId) 20473, value);
      }
    }

    /// <summary>
    /// FUNC_ISPLACEDIN_PROCESSANDINSTDIAGRAM is 20474, the last FUNC id.
    /// </summary>
    public void set_FUNC_ISPLACEDIN_PROCESSANDINSTDIAGRAM(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20474, index, pv);
    }

    public PropertyValue FUNC_ISPLACEDIN_PROCESSANDINSTDIAGRAM
    {
      set
      {
        this.setProp((AnyPropertyId) 20474, value);
      }
    }

    /// <summary>
    /// The ARTICLEREF run is contiguous from 20480 to 20514. ARTICLE_PARTIAL_LENGTH entries are
    /// interleaved in it, so a name prefix does not tell which run an id sits in.
    /// </summary>
    public void set_ARTICLEREF_IDENTNAME(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20480, index, pv);
    }

    /// <summary>
    /// Writes 20480 through the index-free overload.
    /// </summary>
    public PropertyValue ARTICLEREF_IDENTNAME
    {
      set
      {
        this.setProp((AnyPropertyId) 20480, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_PARTNO is 20481.
    /// </summary>
    public void set_ARTICLEREF_PARTNO(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20481, index, pv);
    }

    public PropertyValue ARTICLEREF_PARTNO
    {
      set
      {
        this.setProp((AnyPropertyId) 20481, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_COUNT is 20482. PLACED and NOTPLACED follow at 20483 and 20484, and the total is
    /// far off at 20499.
    /// </summary>
    public void set_ARTICLEREF_COUNT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20482, index, pv);
    }

    public PropertyValue ARTICLEREF_COUNT
    {
      set
      {
        this.setProp((AnyPropertyId) 20482, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_COUNT_PLACED is 20483.
    /// </summary>
    public void set_ARTICLEREF_COUNT_PLACED(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20483, index, pv);
    }

    public PropertyValue ARTICLEREF_COUNT_PLACED
    {
      set
      {
        this.setProp((AnyPropertyId) 20483, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_COUNT_NOTPLACED is 20484.
    /// </summary>
    public void set_ARTICLEREF_COUNT_NOTPLACED(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20484, index, pv);
    }

    public PropertyValue ARTICLEREF_COUNT_NOTPLACED
    {
      set
      {
        this.setProp((AnyPropertyId) 20484, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_MOUNTINGPLATE is 20485.
    /// </summary>
    public void set_ARTICLEREF_MOUNTINGPLATE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20485, index, pv);
    }

    public PropertyValue ARTICLEREF_MOUNTINGPLATE
    {
      set
      {
        this.setProp((AnyPropertyId) 20485, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_PARTTYPE is 20486.
    /// </summary>
    public void set_ARTICLEREF_PARTTYPE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20486, index, pv);
    }

    public PropertyValue ARTICLEREF_PARTTYPE
    {
      set
      {
        this.setProp((AnyPropertyId) 20486, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_POSNR is 20487.
    /// </summary>
    public void set_ARTICLEREF_POSNR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20487, index, pv);
    }

    public PropertyValue ARTICLEREF_POSNR
    {
      set
      {
        this.setProp((AnyPropertyId) 20487, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_VARIANT is 20488.
    /// </summary>
    public void set_ARTICLEREF_VARIANT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20488, index, pv);
    }

    public PropertyValue ARTICLEREF_VARIANT
    {
      set
      {
        this.setProp((AnyPropertyId) 20488, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_FUNCTIONGROUP is 20489.
    /// </summary>
    public void set_ARTICLEREF_FUNCTIONGROUP(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20489, index, pv);
    }

    public PropertyValue ARTICLEREF_FUNCTIONGROUP
    {
      set
      {
        this.setProp((AnyPropertyId) 20489, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_PIECETYPE is 20490.
    /// </summary>
    public void set_ARTICLEREF_PIECETYPE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20490, index, pv);
    }

    public PropertyValue ARTICLEREF_PIECETYPE
    {
      set
      {
        this.setProp((AnyPropertyId) 20490, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_ASSIGNMENT is 20491.
    /// </summary>
    public void set_ARTICLEREF_ASSIGNMENT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20491, index, pv);
    }

    public PropertyValue ARTICLEREF_ASSIGNMENT
    {
      set
      {
        this.setProp((AnyPropertyId) 20491, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_ASSEMBLY is 20492.
    /// </summary>
    public void set_ARTICLEREF_ASSEMBLY(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20492, index, pv);
    }

    public PropertyValue ARTICLEREF_ASSEMBLY
    {
      set
      {
        this.setProp((AnyPropertyId) 20492, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_MODULE_PART is 20493.
    /// </summary>
    public void set_ARTICLEREF_MODULE_PART(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20493, index, pv);
    }

    public PropertyValue ARTICLEREF_MODULE_PART
    {
      set
      {
        this.setProp((AnyPropertyId) 20493, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_SUPPRESSINPARTSLIST is 20494. Whatever kind of value it expects, PropertyValue
    /// carries it, and this class does no type check.
    /// </summary>
    public void set_ARTICLEREF_SUPPRESSINPARTSLIST(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20494, index, pv);
    }

    public PropertyValue ARTICLEREF_SUPPRESSINPARTSLIST
    {
      set
      {
        this.setProp((AnyPropertyId) 20494, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_PROJECTARTICLE is 20495.
    /// </summary>
    public void set_ARTICLEREF_PROJECTARTICLE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20495, index, pv);
    }

    public PropertyValue ARTICLEREF_PROJECTARTICLE
    {
      set
      {
        this.setProp((AnyPropertyId) 20495, value);
      }
    }

    /// <summary>
    /// ARTICLE_PARTIAL_LENGTH is 20496, followed by its VALUE and UNIT forms at 20497 and 20498.
    /// </summary>
    public void set_ARTICLE_PARTIAL_LENGTH(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20496, index, pv);
    }

    public PropertyValue ARTICLE_PARTIAL_LENGTH
    {
      set
      {
        this.setProp((AnyPropertyId) 20496, value);
      }
    }

    /// <summary>
    /// ARTICLE_PARTIAL_LENGTH_VALUE is 20497.
    /// </summary>
    public void set_ARTICLE_PARTIAL_LENGTH_VALUE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20497, index, pv);
    }

    public PropertyValue ARTICLE_PARTIAL_LENGTH_VALUE
    {
      set
      {
        this.setProp((AnyPropertyId) 20497, value);
      }
    }

    /// <summary>
    /// ARTICLE_PARTIAL_LENGTH_UNIT is 20498.
    /// </summary>
    public void set_ARTICLE_PARTIAL_LENGTH_UNIT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20498, index, pv);
    }

    public PropertyValue ARTICLE_PARTIAL_LENGTH_UNIT
    {
      set
      {
        this.setProp((AnyPropertyId) 20498, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_COUNT_TOTAL is 20499.
    /// </summary>
    public void set_ARTICLEREF_COUNT_TOTAL(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20499, index, pv);
    }

    public PropertyValue ARTICLEREF_COUNT_TOTAL
    {
      set
      {
        this.setProp((AnyPropertyId) 20499, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_CABLE_LENGTH_SUM is 20500.
    /// </summary>
    public void set_ARTICLEREF_CABLE_LENGTH_SUM(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20500, index, pv);
    }

    public PropertyValue ARTICLEREF_CABLE_LENGTH_SUM
    {
      set
      {
        this.setProp((AnyPropertyId) 20500, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_ADDITIONAL_TEXTFIELD is 20501.
    /// </summary>
    public void set_ARTICLEREF_ADDITIONAL_TEXTFIELD(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20501, index, pv);
    }

    public PropertyValue ARTICLEREF_ADDITIONAL_TEXTFIELD
    {
      set
      {
        this.setProp((AnyPropertyId) 20501, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_ADDITIONAL_BOOLFIELD is 20502.
    /// </summary>
    public void set_ARTICLEREF_ADDITIONAL_BOOLFIELD(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20502, index, pv);
    }

    public PropertyValue ARTICLEREF_ADDITIONAL_BOOLFIELD
    {
      set
      {
        this.setProp((AnyPropertyId) 20502, value);
      }
    }

    /// <summary>
    /// The two TOTALPURCHASEPRICE entries take 20503 and 20504. The suffix number counts from 1, so
    /// _1 maps to 20502 + 1.
    /// </summary>
    public void set_ARTICLEREF_TOTALPURCHASEPRICE_1(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20503, index, pv);
    }

    public PropertyValue ARTICLEREF_TOTALPURCHASEPRICE_1
    {
      set
      {
        this.setProp((AnyPropertyId) 20503, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_TOTALPURCHASEPRICE_2 is 20504.
    /// </summary>
    public void set_ARTICLEREF_TOTALPURCHASEPRICE_2(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20504, index, pv);
    }

    public PropertyValue ARTICLEREF_TOTALPURCHASEPRICE_2
    {
      set
      {
        this.setProp((AnyPropertyId) 20504, value);
      }
    }

    /// <summary>
    /// ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT is 20505.
    /// </summary>
    public void set_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20505, index, pv);
    }

    public PropertyValue ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT
    {
      set
      {
        this.setProp((AnyPropertyId) 20505, value);
      }
    }

    /// <summary>
    /// ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT is 20506. IN and WITH differ by a single word but
    /// map to different ids.
    /// </summary>
    public void set_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20506, index, pv);
    }

    public PropertyValue ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT
    {
      set
      {
        this.setProp((AnyPropertyId) 20506, value);
      }
    }

    /// <summary>
    /// ARTICLE_QUANTITY_IN_PROJECT_UNIT is 20507.
    /// </summary>
    public void set_ARTICLE_QUANTITY_IN_PROJECT_UNIT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20507, index, pv);
    }

    public PropertyValue ARTICLE_QUANTITY_IN_PROJECT_UNIT
    {
      set
      {
        this.setProp((AnyPropertyId) 20507, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_ARTICLEDEFINITION is 20508.
    /// </summary>
    public void set_ARTICLEREF_ARTICLEDEFINITION(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20508, index, pv);
    }

    public PropertyValue ARTICLEREF_ARTICLEDEFINITION
    {
      set
      {
        this.setProp((AnyPropertyId) 20508, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_COUNT_NOTPLACED_3D is 20509, separate from COUNT_NOTPLACED at 20484.
    /// </summary>
    public void set_ARTICLEREF_COUNT_NOTPLACED_3D(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20509, index, pv);
    }

    public PropertyValue ARTICLEREF_COUNT_NOTPLACED_3D
    {
      set
      {
        this.setProp((AnyPropertyId) 20509, value);
      }
    }

    /// <summary>
    /// ARTICLE_PARTIAL_LENGTH_FULL is 20510.
    /// </summary>
    public void set_ARTICLE_PARTIAL_LENGTH_FULL(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20510, index, pv);
    }

    public PropertyValue ARTICLE_PARTIAL_LENGTH_FULL
    {
      set
      {
        this.setProp((AnyPropertyId) 20510, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_ASSEMBLYSTRUCTURE is 20511.
    /// </summary>
    public void set_ARTICLEREF_ASSEMBLYSTRUCTURE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20511, index, pv);
    }

    public PropertyValue ARTICLEREF_ASSEMBLYSTRUCTURE
    {
      set
      {
        this.setProp((AnyPropertyId) 20511, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_ASSEMBLYVARIANT is 20512.
    /// </summary>
    public void set_ARTICLEREF_ASSEMBLYVARIANT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20512, index, pv);
    }

    public PropertyValue ARTICLEREF_ASSEMBLYVARIANT
    {
      set
      {
        this.setProp((AnyPropertyId) 20512, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_LENGTH_SUM is 20513.
    /// </summary>
    public void set_ARTICLEREF_LENGTH_SUM(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20513, index, pv);
    }

    public PropertyValue ARTICLEREF_LENGTH_SUM
    {
      set
      {
        this.setProp((AnyPropertyId) 20513, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_NUMBEROFPACKAGES is 20514, the last id of the contiguous ARTICLEREF run.
    /// </summary>
    public void set_ARTICLEREF_NUMBEROFPACKAGES(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20514, index, pv);
    }

    public PropertyValue ARTICLEREF_NUMBEROFPACKAGES
    {
      set
      {
        this.setProp((AnyPropertyId) 20514, value);
      }
    }

    /// <summary>
    /// The ARTICLE group starts at 22002 and is sparse, with ids rising up to 22337.
    /// </summary>
    public void set_ARTICLE_TYPENR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22002, index, pv);
    }

    /// <summary>
    /// Writes 22002 without an index.
    /// </summary>
    public PropertyValue ARTICLE_TYPENR
    {
      set
      {
        this.setProp((AnyPropertyId) 22002, value);
      }
    }

    /// <summary>
    /// ARTICLE_ORDERNR is 22003.
    /// </summary>
    public void set_ARTICLE_ORDERNR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22003, index, pv);
    }

    public PropertyValue ARTICLE_ORDERNR
    {
      set
      {
        this.setProp((AnyPropertyId) 22003, value);
      }
    }

    /// <summary>
    /// DESCR1 to DESCR3 take 22004 to 22006, so DESCR1 maps to 22003 + 1.
    /// </summary>
    public void set_ARTICLE_DESCR1(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22004, index, pv);
    }

    public PropertyValue ARTICLE_DESCR1
    {
      set
      {
        this.setProp((AnyPropertyId) 22004, value);
      }
    }

    /// <summary>
    /// ARTICLE_DESCR2 is 22005.
    /// </summary>
    public void set_ARTICLE_DESCR2(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22005, index, pv);
    }

    public PropertyValue ARTICLE_DESCR2
    {
      set
      {
        this.setProp((AnyPropertyId) 22005, value);
      }
    }

    /// <summary>
    /// ARTICLE_DESCR3 is 22006.
    /// </summary>
    public void set_ARTICLE_DESCR3(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22006, index, pv);
    }

    public PropertyValue ARTICLE_DESCR3
    {
      set
      {
        this.setProp((AnyPropertyId) 22006, value);
      }
    }

    /// <summary>
    /// ARTICLE_MANUFACTURER is 22007.
    /// </summary>
    public void set_ARTICLE_MANUFACTURER(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22007, index, pv);
    }

    public PropertyValue ARTICLE_MANUFACTURER
    {
      set
      {
        this.setProp((AnyPropertyId) 22007, value);
      }
    }

    /// <summary>
    /// ARTICLE_SUPPLIER is 22008.
    /// </summary>
    public void set_ARTICLE_SUPPLIER(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22008, index, pv);
    }

    public PropertyValue ARTICLE_SUPPLIER
    {
      set
      {
        this.setProp((AnyPropertyId) 22008, value);
      }
    }

    /// <summary>
    /// ARTICLE_NOTE is 22009.
    /// </summary>
    public void set_ARTICLE_NOTE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22009, index, pv);
    }

    public PropertyValue ARTICLE_NOTE
    {
      set
      {
        this.setProp((AnyPropertyId) 22009, value);
      }
    }

    /// <summary>
    /// ARTICLE_MACRO is 22010. ARTICLE_MACRONAME is a different id, 22018.
    /// </summary>
    public void set_ARTICLE_MACRO(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22010, index, pv);
    }

    public PropertyValue ARTICLE_MACRO
    {
      set
      {
        this.setProp((AnyPropertyId) 22010, value);
      }
    }

    /// <summary>
    /// HEIGHT, WIDTH and DEPTH take 22012 to 22014. Any unit or number format is carried inside the
    /// PropertyValue.
    /// </summary>
    public void set_ARTICLE_HEIGHT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22012, index, pv);
    }

    public PropertyValue ARTICLE_HEIGHT
    {
      set
      {
        this.setProp((AnyPropertyId) 22012, value);
      }
    }

    /// <summary>
    /// ARTICLE_WIDTH is 22013.
    /// </summary>
    public void set_ARTICLE_WIDTH(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22013, index, pv);
    }

    public PropertyValue ARTICLE_WIDTH
    {
      set
      {
        this.setProp((AnyPropertyId) 22013, value);
      }
    }

    /// <summary>
    /// ARTICLE_DEPTH is 22014.
    /// </summary>
    public void set_ARTICLE_DEPTH(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22014, index, pv);
    }

    public PropertyValue ARTICLE_DEPTH
    {
      set
      {
        this.setProp((AnyPropertyId) 22014, value);
      }
    }

    /// <summary>
    /// ARTICLE_MACRONAME is 22018.
    /// </summary>
    public void set_ARTICLE_MACRONAME(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22018, index, pv);
    }

    public PropertyValue ARTICLE_MACRONAME
    {
      set
      {
        this.setProp((AnyPropertyId) 22018, value);
      }
    }

    /// <summary>
    /// ARTICLE_MOUNTINGSITE is 22022.
    /// </summary>
    public void set_ARTICLE_MOUNTINGSITE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22022, index, pv);
    }

    public PropertyValue ARTICLE_MOUNTINGSITE
    {
      set
      {
        this.setProp((AnyPropertyId) 22022, value);
      }
    }

    /// <summary>
    /// ARTICLE_PRODUCTSUBGROUP is 22028. PRODUCTGROUP is higher at 22041 and PRODUCTTOPGROUP higher
    /// still at 22138, so the id order does not follow the naming hierarchy.
    /// </summary>
    public void set_ARTICLE_PRODUCTSUBGROUP(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22028, index, pv);
    }

    public PropertyValue ARTICLE_PRODUCTSUBGROUP
    {
      set
      {
        this.setProp((AnyPropertyId) 22028, value);
      }
    }

    /// <summary>
    /// ARTICLE_PRODUCTGROUP is 22041.
    /// </summary>
    public void set_ARTICLE_PRODUCTGROUP(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22041, index, pv);
    }

    public PropertyValue ARTICLE_PRODUCTGROUP
    {
      set
      {
        this.setProp((AnyPropertyId) 22041, value);
      }
    }

    /// <summary>
    /// ARTICLE_PICTUREFILE is 22045.
    /// </summary>
    public void set_ARTICLE_PICTUREFILE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22045, index, pv);
    }

    public PropertyValue ARTICLE_PICTUREFILE
    {
      set
      {
        this.setProp((AnyPropertyId) 22045, value);
      }
    }

    /// <summary>
    /// ARTICLE_ERPNR is 22056.
    /// </summary>
    public void set_ARTICLE_ERPNR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22056, index, pv);
    }

    public PropertyValue ARTICLE_ERPNR
    {
      set
      {
        this.setProp((AnyPropertyId) 22056, value);
      }
    }

    /// <summary>
    /// ARTICLE_UNIQUEID is 22060.
    /// </summary>
    public void set_ARTICLE_UNIQUEID(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22060, index, pv);
    }

    public PropertyValue ARTICLE_UNIQUEID
    {
      set
      {
        this.setProp((AnyPropertyId) 22060, value);
      }
    }

    /// <summary>
    /// ARTICLE_CABLEDESIGNATION is 22064.
    /// </summary>
    public void set_ARTICLE_CABLEDESIGNATION(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22064, index, pv);
    }

    public PropertyValue ARTICLE_CABLEDESIGNATION
    {
      set
      {
        this.setProp((AnyPropertyId) 22064, value);
      }
    }

    /// <summary>
    /// The sales prices take 22107 and 22108, with the _n suffix equal to the id minus 22106.
    /// </summary>
    public void set_ARTICLE_SALESPRICE_1(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22107, index, pv);
    }

    public PropertyValue ARTICLE_SALESPRICE_1
    {
      set
      {
        this.setProp((AnyPropertyId) 22107, value);
      }
    }

    /// <summary>
    /// ARTICLE_SALESPRICE_2 is 22108.
    /// </summary>
    public void set_ARTICLE_SALESPRICE_2(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22108, index, pv);
    }

    public PropertyValue ARTICLE_SALESPRICE_2
    {
      set
      {
        this.setProp((AnyPropertyId) 22108, value);
      }
    }

    /// <summary>
    /// ARTICLE_PRODUCTTOPGROUP is 22138.
    /// </summary>
    public void set_ARTICLE_PRODUCTTOPGROUP(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22138, index, pv);
    }

    public PropertyValue ARTICLE_PRODUCTTOPGROUP
    {
      set
      {
        this.setProp((AnyPropertyId) 22138, value);
      }
    }

    /// <summary>
    /// WEAR, SPARE, MAINTENANCE, LIFETIME, STRESS, USAGE and GROUPSYMBOLMACRO take the consecutive
    /// ids 22139 to 22145.
    /// </summary>
    public void set_ARTICLE_WEAR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22139, index, pv);
    }

    public PropertyValue ARTICLE_WEAR
    {
      set
      {
        this.setProp((AnyPropertyId) 22139, value);
      }
    }

    /// <summary>
    /// ARTICLE_SPARE is 22140.
    /// </summary>
    public void set_ARTICLE_SPARE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22140, index, pv);
    }

    public PropertyValue ARTICLE_SPARE
    {
      set
      {
        this.setProp((AnyPropertyId) 22140, value);
      }
    }

    /// <summary>
    /// ARTICLE_MAINTENANCE is 22141.
    /// </summary>
    public void set_ARTICLE_MAINTENANCE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22141, index, pv);
    }

    public PropertyValue ARTICLE_MAINTENANCE
    {
      set
      {
        this.setProp((AnyPropertyId) 22141, value);
      }
    }

    /// <summary>
    /// ARTICLE_LIFETIME is 22142.
    /// </summary>
    public void set_ARTICLE_LIFETIME(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22142, index, pv);
    }

    public PropertyValue ARTICLE_LIFETIME
    {
      set
      {
        this.setProp((AnyPropertyId) 22142, value);
      }
    }

    /// <summary>
    /// ARTICLE_STRESS is 22143.
    /// </summary>
    public void set_ARTICLE_STRESS(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22143, index, pv);
    }

    public PropertyValue ARTICLE_STRESS
    {
      set
      {
        this.setProp((AnyPropertyId) 22143, value);
      }
    }

    /// <summary>
    /// ARTICLE_USAGE is 22144.
    /// </summary>
    public void set_ARTICLE_USAGE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22144, index, pv);
    }

    public PropertyValue ARTICLE_USAGE
    {
      set
      {
        this.setProp((AnyPropertyId) 22144, value);
      }
    }

    /// <summary>
    /// ARTICLE_GROUPSYMBOLMACRO is 22145.
    /// </summary>
    public void set_ARTICLE_GROUPSYMBOLMACRO(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22145, index, pv);
    }

    public PropertyValue ARTICLE_GROUPSYMBOLMACRO
    {
      set
      {
        this.setProp((AnyPropertyId) 22145, value);
      }
    }

    /// <summary>
    /// The FREE_DATA description, value and unit entries take 22146 to 22148. The related FULL,
    /// IDENTNAME and NEWVALUE entries are far away at 22234, 22336 and 22337.
    /// </summary>
    public void set_ARTICLE_FREE_DATA_DESCRIPTION(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22146, index, pv);
    }

    public PropertyValue ARTICLE_FREE_DATA_DESCRIPTION
    {
      set
      {
        this.setProp((AnyPropertyId) 22146, value);
      }
    }

    /// <summary>
    /// ARTICLE_FREE_DATA_VALUE is 22147, while FREE_DATA_NEWVALUE has its own id, 22337.
    /// </summary>
    public void set_ARTICLE_FREE_DATA_VALUE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22147, index, pv);
    }

    public PropertyValue ARTICLE_FREE_DATA_VALUE
    {
      set
      {
        this.setProp((AnyPropertyId) 22147, value);
      }
    }

    /// <summary>
    /// ARTICLE_FREE_DATA_UNIT is 22148.
    /// </summary>
    public void set_ARTICLE_FREE_DATA_UNIT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22148, index, pv);
    }

    public PropertyValue ARTICLE_FREE_DATA_UNIT
    {
      set
      {
        this.setProp((AnyPropertyId) 22148, value);
      }
    }

    /// <summary>
    /// ARTICLE_IDENTCODE is 22208, followed by IDENTTYPE at 22209.
    /// </summary>
    public void set_ARTICLE_IDENTCODE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22208, index, pv);
    }

    public PropertyValue ARTICLE_IDENTCODE
    {
      set
      {
        this.setProp((AnyPropertyId) 22208, value);
      }
    }

    /// <summary>
    /// ARTICLE_IDENTTYPE is 22209.
    /// </summary>
    public void set_ARTICLE_IDENTTYPE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22209, index, pv);
    }

    public PropertyValue ARTICLE_IDENTTYPE
    {
      set
      {
        this.setProp((AnyPropertyId) 22209, value);
      }
    }

    /// <summary>
    /// ARTICLE_REPORT_IDENTIFIER is 22214. ARTICLE_REPORT_SYMBOL is 22228.
    /// </summary>
    public void set_ARTICLE_REPORT_IDENTIFIER(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22214, index, pv);
    }

    public PropertyValue ARTICLE_REPORT_IDENTIFIER
    {
      set
      {
        this.setProp((AnyPropertyId) 22214, value);
      }
    }

    /// <summary>
    /// ARTICLE_EXTERNAL_PLACEMENT is 22220.
    /// </summary>
    public void set_ARTICLE_EXTERNAL_PLACEMENT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22220, index, pv);
    }

    public PropertyValue ARTICLE_EXTERNAL_PLACEMENT
    {
      set
      {
        this.setProp((AnyPropertyId) 22220, value);
      }
    }

    /// <summary>
    /// ARTICLE_REPORT_SYMBOL is 22228.
    /// </summary>
    public void set_ARTICLE_REPORT_SYMBOL(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22228, index, pv);
    }

    public PropertyValue ARTICLE_REPORT_SYMBOL
    {
      set
      {
        this.setProp((AnyPropertyId) 22228, value);
      }
    }

    /// <summary>
    /// ARTICLE_FREE_DATA_FULL is 22234.
    /// </summary>
    public void set_ARTICLE_FREE_DATA_FULL(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22234, index, pv);
    }

    public PropertyValue ARTICLE_FREE_DATA_FULL
    {
      set
      {
        this.setProp((AnyPropertyId) 22234, value);
      }
    }

    /// <summary>
    /// ARTICLE_DISCONTINUED is 22258.
    /// </summary>
    public void set_ARTICLE_DISCONTINUED(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22258, index, pv);
    }

    public PropertyValue ARTICLE_DISCONTINUED
    {
      set
      {
        this.setProp((AnyPropertyId) 22258, value);
      }
    }

    /// <summary>
    /// This id, 22289, sits inside the ARTICLE number range even though its name carries the
    /// ARTICLEREF prefix.
    /// </summary>
    public void set_ARTICLEREF_PARTSLISTGROUP(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22289, index, pv);
    }

    public PropertyValue ARTICLEREF_PARTSLISTGROUP
    {
      set
      {
        this.setProp((AnyPropertyId) 22289, value);
      }
    }

    /// <summary>
    /// ARTICLE_FREE_DATA_IDENTNAME is 22336.
    /// </summary>
    public void set_ARTICLE_FREE_DATA_IDENTNAME(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22336, index, pv);
    }

    public PropertyValue ARTICLE_FREE_DATA_IDENTNAME
    {
      set
      {
        this.setProp((AnyPropertyId) 22336, value);
      }
    }

    /// <summary>
    /// ARTICLE_FREE_DATA_NEWVALUE is 22337, the last ARTICLE id.
    /// </summary>
    public void set_ARTICLE_FREE_DATA_NEWVALUE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22337, index, pv);
    }

    public PropertyValue ARTICLE_FREE_DATA_NEWVALUE
    {
      set
      {
        this.setProp((AnyPropertyId) 22337, value);
      }
    }

    /// <summary>
    /// EDITINGAREA_CRAFT stands alone at 25000, outside every other numeric run in the class.
    /// </summary>
    public void set_EDITINGAREA_CRAFT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 25000, index, pv);
    }

    public PropertyValue EDITINGAREA_CRAFT
    {
      set
      {
        this.setProp((AnyPropertyId) 25000, value);
      }
    }

    /// <summary>
    /// HARNESS_NAME stands alone at 31143.
    /// </summary>
    public void set_HARNESS_NAME(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31143, index, pv);
    }

    public PropertyValue HARNESS_NAME
    {
      set
      {
        this.setProp((AnyPropertyId) 31143, value);
      }
    }

    /// <summary>
    /// The twenty custom supplementary fields map to 40300 + nn, so field 01 is 40301 and field 20
    /// is 40320. As with the other marked ids, only the properties carry the attributes and the
    /// indexed methods stay unmarked.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD01(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40301, index, pv);
    }

    /// <summary>
    /// The Obsolete message points callers to access user-defined properties by identifying name,
    /// and EditorBrowsable(Never) hides this member from IntelliSense. The assignment itself still
    /// forwards to setProp(40301, value).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD01
    {
      set
      {
        this.setProp((AnyPropertyId) 40301, value);
      }
    }

    /// <summary>
    /// Field 02 is 40302.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD02(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40302, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD02
    {
      set
      {
        this.setProp((AnyPropertyId) 40302, value);
      }
    }

    /// <summary>
    /// Field 03 is 40303.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD03(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40303, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD03
    {
      set
      {
        this.setProp((AnyPropertyId) 40303, value);
      }
    }

    /// <summary>
    /// Field 04 is 40304.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD04(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40304, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD04
    {
      set
      {
        this.setProp((AnyPropertyId) 40304, value);
      }
    }

    /// <summary>
    /// Field 05 is 40305.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD05(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40305, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD05
    {
      set
      {
        this.setProp((AnyPropertyId) 40305, value);
      }
    }

    /// <summary>
    /// Field 06 is 40306.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD06(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40306, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD06
    {
      set
      {
        this.setProp((AnyPropertyId) 40306, value);
      }
    }

    /// <summary>
    /// Field 07 is 40307.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD07(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40307, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD07
    {
      set
      {
        this.setProp((AnyPropertyId) 40307, value);
      }
    }

    /// <summary>
    /// Field 08 is 40308.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD08(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40308, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD08
    {
      set
      {
        this.setProp((AnyPropertyId) 40308, value);
      }
    }

    /// <summary>
    /// Field 09 is 40309.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD09(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40309, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD09
    {
      set
      {
        this.setProp((AnyPropertyId) 40309, value);
      }
    }

    /// <summary>
    /// Field 10 is 40310. The two-digit suffix keeps 40310 distinct from 40301.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD10(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40310, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD10
    {
      set
      {
        this.setProp((AnyPropertyId) 40310, value);
      }
    }

    /// <summary>
    /// Field 11 is 40311.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD11(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40311, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD11
    {
      set
      {
        this.setProp((AnyPropertyId) 40311, value);
      }
    }

    /// <summary>
    /// Field 12 is 40312.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD12(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40312, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD12
    {
      set
      {
        this.setProp((AnyPropertyId) 40312, value);
      }
    }

    /// <summary>
    /// Field 13 is 40313.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD13(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40313, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD13
    {
      set
      {
        this.setProp((AnyPropertyId) 40313, value);
      }
    }

    /// <summary>
    /// Field 14 is 40314.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD14(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40314, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD14
    {
      set
      {
        this.setProp((AnyPropertyId) 40314, value);
      }
    }

    /// <summary>
    /// Field 15 is 40315.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD15(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40315, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD15
    {
      set
      {
        this.setProp((AnyPropertyId) 40315, value);
      }
    }

    /// <summary>
    /// Field 16 is 40316.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD16(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40316, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD16
    {
      set
      {
        this.setProp((AnyPropertyId) 40316, value);
      }
    }

    /// <summary>
    /// Field 17 is 40317.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD17(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40317, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD17
    {
      set
      {
        this.setProp((AnyPropertyId) 40317, value);
      }
    }

    /// <summary>
    /// Field 18 is 40318.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD18(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40318, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD18
    {
      set
      {
        this.setProp((AnyPropertyId) 40318, value);
      }
    }

    /// <summary>
    /// Field 19 is 40319.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD19(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40319, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD19
    {
      set
      {
        this.setProp((AnyPropertyId) 40319, value);
      }
    }

    /// <summary>
    /// Field 20 is 40320, the last custom field. The next id, 40321, begins the SAFETYRELATED run.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD20(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40320, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD20
    {
      set
      {
        this.setProp((AnyPropertyId) 40320, value);
      }
    }

    /// <summary>
    /// The SAFETYRELATED run continues the 403xx numbering. HIERARCHY_k maps to 40320 + k, so
    /// HIERARCHY_1 is 40321 and HIERARCHY_5 is 40325.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_HIERARCHY_1(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40321, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_HIERARCHY_1
    {
      set
      {
        this.setProp((AnyPropertyId) 40321, value);
      }
    }

    /// <summary>
    /// HIERARCHY_2 is 40322.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_HIERARCHY_2(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40322, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_HIERARCHY_2
    {
      set
      {
        this.setProp((AnyPropertyId) 40322, value);
      }
    }

    /// <summary>
    /// HIERARCHY_3 is 40323.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_HIERARCHY_3(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40323, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_HIERARCHY_3
    {
      set
      {
        this.setProp((AnyPropertyId) 40323, value);
      }
    }

    /// <summary>
    /// HIERARCHY_4 is 40324.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_HIERARCHY_4(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40324, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_HIERARCHY_4
    {
      set
      {
        this.setProp((AnyPropertyId) 40324, value);
      }
    }

    /// <summary>
    /// HIERARCHY_5 is 40325.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_HIERARCHY_5(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40325, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_HIERARCHY_5
    {
      set
      {
        this.setProp((AnyPropertyId) 40325, value);
      }
    }

    /// <summary>
    /// SAFETYRELATED_INPUT, OUTPUT and LOGIC take 40326 to 40328.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_INPUT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40326, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_INPUT
    {
      set
      {
        this.setProp((AnyPropertyId) 40326, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_OUTPUT is 40327.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_OUTPUT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40327, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_OUTPUT
    {
      set
      {
        this.setProp((AnyPropertyId) 40327, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_LOGIC is 40328.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_LOGIC(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40328, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_LOGIC
    {
      set
      {
        this.setProp((AnyPropertyId) 40328, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_PL is 40329.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_PL(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40329, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_PL
    {
      set
      {
        this.setProp((AnyPropertyId) 40329, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_SILCL is 40330.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_SILCL(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40330, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_SILCL
    {
      set
      {
        this.setProp((AnyPropertyId) 40330, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_PFHD is 40331.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_PFHD(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40331, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_PFHD
    {
      set
      {
        this.setProp((AnyPropertyId) 40331, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_TMT1 is 40332.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_TMT1(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40332, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_TMT1
    {
      set
      {
        this.setProp((AnyPropertyId) 40332, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_MTTFD is 40333.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_MTTFD(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40333, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_MTTFD
    {
      set
      {
        this.setProp((AnyPropertyId) 40333, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_LAMBDAD is 40334.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_LAMBDAD(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40334, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_LAMBDAD
    {
      set
      {
        this.setProp((AnyPropertyId) 40334, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_MTTF is 40335. MTTFD at 40333 is a different id despite the similar
    /// name.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_MTTF(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40335, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_MTTF
    {
      set
      {
        this.setProp((AnyPropertyId) 40335, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_MTBF is 40336.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_MTBF(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40336, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_MTBF
    {
      set
      {
        this.setProp((AnyPropertyId) 40336, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_RDF is 40337.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_RDF(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40337, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_RDF
    {
      set
      {
        this.setProp((AnyPropertyId) 40337, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_B10 is 40338, and B10D follows at 40339.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_B10(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40338, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_B10
    {
      set
      {
        this.setProp((AnyPropertyId) 40338, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_B10D is 40339, the last of the nineteen consecutive SAFETYRELATED ids.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_B10D(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40339, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_B10D
    {
      set
      {
        this.setProp((AnyPropertyId) 40339, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_CONSTRUCTION_NAME is 40340. It continues the 403xx numbering but switches back to
    /// the ARTICLEREF prefix.
    /// </summary>
    public void set_ARTICLEREF_CONSTRUCTION_NAME(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40340, index, pv);
    }

    public PropertyValue ARTICLEREF_CONSTRUCTION_NAME
    {
      set
      {
        this.setProp((AnyPropertyId) 40340, value);
      }
    }

    /// <summary>
    /// Id 40341 follows the same split as 20244: the indexed method is unmarked, and only the
    /// property is hidden and marked obsolete.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_POSID(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40341, index, pv);
    }

    /// <summary>
    /// The property warns at compile time on every use but writes the same id as the unmarked
    /// method above.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue ARTICLE_SAFETYRELATED_POSID
    {
      set
      {
        this.setProp((AnyPropertyId) 40341, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_TERMINALSORTCODE is 40342.
    /// </summary>
    public void set_ARTICLEREF_TERMINALSORTCODE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40342, index, pv);
    }

    public PropertyValue ARTICLEREF_TERMINALSORTCODE
    {
      set
      {
        this.setProp((AnyPropertyId) 40342, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_CRAFT is 40343, a different id from FUNC_CRAFT at 20466.
    /// </summary>
    public void set_ARTICLEREF_CRAFT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40343, index, pv);
    }

    public PropertyValue ARTICLEREF_CRAFT
    {
      set
      {
        this.setProp((AnyPropertyId) 40343, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_SUBCRAFT is 40344, a different id from FUNC_SUBCRAFT at 20467.
    /// </summary>
    public void set_ARTICLEREF_SUBCRAFT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40344, index, pv);
    }

    public PropertyValue ARTICLEREF_SUBCRAFT
    {
      set
      {
        this.setProp((AnyPropertyId) 40344, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_USED_SAFETYRELATEDVALUE is 40345, and its _NAME form is 40346.
    /// </summary>
    public void set_ARTICLEREF_USED_SAFETYRELATEDVALUE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40345, index, pv);
    }

    public PropertyValue ARTICLEREF_USED_SAFETYRELATEDVALUE
    {
      set
      {
        this.setProp((AnyPropertyId) 40345, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_USED_SAFETYRELATEDVALUE_NAME is 40346.
    /// </summary>
    public void set_ARTICLEREF_USED_SAFETYRELATEDVALUE_NAME(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40346, index, pv);
    }

    public PropertyValue ARTICLEREF_USED_SAFETYRELATEDVALUE_NAME
    {
      set
      {
        this.setProp((AnyPropertyId) 40346, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_HARNESSPROD_GUID is 40347. The GUID arrives as an ordinary PropertyValue, and no
    /// format check happens here.
    /// </summary>
    public void set_ARTICLEREF_HARNESSPROD_GUID(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40347, index, pv);
    }

    public PropertyValue ARTICLEREF_HARNESSPROD_GUID
    {
      set
      {
        this.setProp((AnyPropertyId) 40347, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_AML_GUID is 40348, the highest id in the class apart from 44009.
    /// </summary>
    public void set_ARTICLEREF_AML_GUID(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 40348, index, pv);
    }

    public PropertyValue ARTICLEREF_AML_GUID
    {
      set
      {
        this.setProp((AnyPropertyId) 40348, value);
      }
    }

    /// <summary>
    /// The set-only indexer is bound to id 44009, so list[3] = pv runs setProp(44009, 3, pv). It is
    /// the indexed counterpart of DMPLAOBJECT_FULLDESIGNATION, which has no set_ method of its own,
    /// and no other id can be reached through it.
    /// </summary>
    public PropertyValue this[int index]
    {
      set
      {
        // The indexer passes its index straight through, so the no-range-check rule for the set_
        // methods applies here too.
        this.setProp((AnyPropertyId) 44009, index, value);
      }
    }

    /// <summary>
    /// Index-free writer for 44009. Together with the indexer, it gives this id the same pair of
    /// entry points that set_NAME and NAME give the other ids.
    /// </summary>
    public PropertyValue DMPLAOBJECT_FULLDESIGNATION
    {
      set
      {
        this.setProp((AnyPropertyId) 44009, value);
      }
    }
  }
}
