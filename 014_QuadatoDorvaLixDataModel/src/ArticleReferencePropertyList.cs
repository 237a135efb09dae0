/*
 * Gives typed, write-only access to the properties an article reference can carry. Each supported
 * AnyPropertyId gets two members: a property whose setter calls the inherited setProp(id, value),
 * and a set_ method that calls setProp(id, index, value). Both forms do nothing but forward, so
 * all storage, validation and failure behaviour lives in StorableObjectPropertyList. Callers
 * assign the property for the plain value, or call set_X(i, pv) to target index i of the same id.
 * No member reads a value back, keeps state of its own or depends on call order, and the indexer
 * is the one member whose name carries no id: it writes indexed values of ARTICLEREF_AML_GUID.
 */
using Quadato.DorvaLix.AF;
using System.ComponentModel;

namespace Quadato.DorvaLix.DataModel
{
  /// <summary>
  /// Derives from StorableObjectPropertyList and adds no fields. Every member below is a one-line
  /// forward to the inherited setProp, so changing how a value is stored, checked or rejected means
  /// changing the base class, not this one.
  /// </summary>
  public class ArticleReferencePropertyList : StorableObjectPropertyList
  {
      /// <summary>
      /// Binds the list to an existing StorableObject by passing obj straight to the base
      /// constructor. This class does no null or type check on obj, so any such rule comes from the
      /// base.
      /// </summary>
      public ArticleReferencePropertyList(StorableObject obj) : base(obj)
      {
      }

      /// <summary>
      /// The parameterless form implicitly runs the base class's parameterless constructor, so no
      /// object is handed over here. Whether setProp works on a list built this way is decided by
      /// the base class.
      /// </summary>
      public ArticleReferencePropertyList()
      {
      }

    /// <summary>
    /// C# reserves the signature set_DESIGNATION_PLANT(PropertyValue) for the accessor of the
    /// property below. This method compiles only because its extra int parameter gives it a
    /// different signature. Traced: set_DESIGNATION_PLANT(3, pv) forwards (DESIGNATION_PLANT, 3,
    /// pv), while DESIGNATION_PLANT = pv forwards (DESIGNATION_PLANT, pv) with no index. The index
    /// is not range-checked here.
    /// </summary>
    public void set_DESIGNATION_PLANT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_PLANT, index, pv);
    }

    /// <summary>
    /// Write-only, with no get accessor, so reading list.DESIGNATION_PLANT does not compile. The
    /// same holds for every property and the indexer in this class.
    /// </summary>
    public PropertyValue DESIGNATION_PLANT
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_PLANT, value);
      }
    }

    /// <summary>
    /// SUBPLANT1 through SUBPLANT9 are nine distinct ids, each with its own pair of members.
    /// Nothing here links one level to another, so writing SUBPLANT1 leaves the other levels
    /// untouched by this class.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT1(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLANT1, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT1
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLANT1, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBPLANT2: set_DESIGNATION_SUBPLANT2(0, pv) reaches setProp as
    /// (DESIGNATION_SUBPLANT2, 0, pv).
    /// </summary>
    public void set_DESIGNATION_SUBPLANT2(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLANT2, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT2
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLANT2, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_SUBPLANT3 with the caller's index. The write-only property below drops
    /// the index and uses the two-argument setProp.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT3(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLANT3, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT3
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLANT3, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBPLANT4 pair: each member reduces to one setProp call and adds no checks,
    /// conversion or caching.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT4(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLANT4, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT4
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLANT4, value);
      }
    }

    /// <summary>
    /// Indexed form for DESIGNATION_SUBPLANT5. A negative or very large index passes through
    /// untouched, so how it is handled rests with the base class.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT5(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLANT5, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT5
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLANT5, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBPLANT6 is its own key, so writing it here does not touch SUBPLANT5 or
    /// SUBPLANT7.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT6(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLANT6, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT6
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLANT6, value);
      }
    }

    /// <summary>
    /// Same shape as the other SUBPLANT levels, keyed by DESIGNATION_SUBPLANT7. Only the id differs
    /// from its neighbours.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT7(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLANT7, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT7
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLANT7, value);
      }
    }

    /// <summary>
    /// Writes DESIGNATION_SUBPLANT8 at a given index. Assign the property below instead when no
    /// index is wanted.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT8(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLANT8, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT8
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLANT8, value);
      }
    }

    /// <summary>
    /// Last of the nine numbered SUBPLANT ids. The class declares no SUBPLANT10, so a tenth level
    /// has no member here.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT9(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLANT9, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT9
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLANT9, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLPLANT is written like any single id. No code here assembles it from the
    /// numbered SUBPLANT values, so keeping the two consistent is left to the caller or the base
    /// class.
    /// </summary>
    public void set_DESIGNATION_FULLPLANT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLPLANT, index, pv);
    }

    public PropertyValue DESIGNATION_FULLPLANT
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLPLANT, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLSUBPLANT is a separate key from DESIGNATION_FULLPLANT, and setting one
    /// through these members never sets the other.
    /// </summary>
    public void set_DESIGNATION_FULLSUBPLANT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLSUBPLANT, index, pv);
    }

    public PropertyValue DESIGNATION_FULLSUBPLANT
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLSUBPLANT, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_PLANT_LEADINGPARTS with the caller's index. As with every pair here, no
    /// value is computed locally.
    /// </summary>
    public void set_DESIGNATION_PLANT_LEADINGPARTS(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_PLANT_LEADINGPARTS, index, pv);
    }

    public PropertyValue DESIGNATION_PLANT_LEADINGPARTS
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_PLANT_LEADINGPARTS, value);
      }
    }

    /// <summary>
    /// The _DESCR ids are keys of their own, separate from the ids without the suffix, so
    /// DESIGNATION_PLANT_DESCR and DESIGNATION_PLANT are written independently.
    /// </summary>
    public void set_DESIGNATION_PLANT_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_PLANT_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_PLANT_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_PLANT_DESCR, value);
      }
    }

    /// <summary>
    /// SUBPLANT1_DESCR sits beside SUBPLANT1 but under a different id. This class does not pair the
    /// two, so the index given to one has no effect on the other.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT1_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLANT1_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT1_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLANT1_DESCR, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBPLANT2_DESCR. The index reaches setProp unchanged.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT2_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLANT2_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT2_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLANT2_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBPLANT3_DESCR pair: the property form calls the two-argument setProp and the
    /// method form calls the three-argument one.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT3_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLANT3_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT3_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLANT3_DESCR, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_SUBPLANT4_DESCR. A null pv is passed on as it is, since nothing here
    /// checks it.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT4_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLANT4_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT4_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLANT4_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBPLANT5_DESCR: one setProp call per member and no extra logic.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT5_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLANT5_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT5_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLANT5_DESCR, value);
      }
    }

    /// <summary>
    /// Writes DESIGNATION_SUBPLANT6_DESCR at the given index, independently of the
    /// DESIGNATION_SUBPLANT6 id.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT6_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLANT6_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT6_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLANT6_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBPLANT7_DESCR pair, using the same forwarding pattern as the other _DESCR
    /// levels.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT7_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLANT7_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT7_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLANT7_DESCR, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBPLANT8_DESCR: set_DESIGNATION_SUBPLANT8_DESCR(1, pv) becomes
    /// setProp(DESIGNATION_SUBPLANT8_DESCR, 1, pv).
    /// </summary>
    public void set_DESIGNATION_SUBPLANT8_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLANT8_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT8_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLANT8_DESCR, value);
      }
    }

    /// <summary>
    /// Ninth and last numbered _DESCR id of the SUBPLANT group.
    /// </summary>
    public void set_DESIGNATION_SUBPLANT9_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLANT9_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLANT9_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLANT9_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLPLANT_WITHPREFIX is stored under its own id. No prefix is added here, and
    /// the value goes to setProp exactly as passed.
    /// </summary>
    public void set_DESIGNATION_FULLPLANT_WITHPREFIX(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLPLANT_WITHPREFIX, index, pv);
    }

    public PropertyValue DESIGNATION_FULLPLANT_WITHPREFIX
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLPLANT_WITHPREFIX, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_FULLPLANT_DESCR and closes the PLANT block. The LOCATION,
    /// FUNCTIONALASSIGNMENT, PLACEOFINSTALLATION and PRODUCT blocks that follow repeat this layout:
    /// base id, nine subs, FULL, FULLSUB, LEADINGPARTS, DESCR ids, WITHPREFIX and FULL_DESCR.
    /// </summary>
    public void set_DESIGNATION_FULLPLANT_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLPLANT_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_FULLPLANT_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLPLANT_DESCR, value);
      }
    }

    /// <summary>
    /// Start of the LOCATION ids. Each member forwards exactly like its PLANT counterpart and only
    /// the AnyPropertyId changes, so a level added to one block does not appear in the others on
    /// its own.
    /// </summary>
    public void set_DESIGNATION_LOCATION(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_LOCATION, index, pv);
    }

    public PropertyValue DESIGNATION_LOCATION
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_LOCATION, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBLOCATION1 is the first of nine numbered SUBLOCATION ids, each a separate key.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION1(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBLOCATION1, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION1
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBLOCATION1, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBLOCATION2. The index is not validated here.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION2(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBLOCATION2, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION2
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBLOCATION2, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBLOCATION3 pair: the method keeps the index and the property drops it.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION3(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBLOCATION3, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION3
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBLOCATION3, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_SUBLOCATION4 with the caller's index and value unchanged.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION4(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBLOCATION4, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION4
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBLOCATION4, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBLOCATION5, using the same one-call forwarding as the rest of the block.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION5(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBLOCATION5, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION5
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBLOCATION5, value);
      }
    }

    /// <summary>
    /// Writes DESIGNATION_SUBLOCATION6, which is kept apart from SUBLOCATION5 and SUBLOCATION7.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION6(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBLOCATION6, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION6
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBLOCATION6, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBLOCATION7 at the given index: set_DESIGNATION_SUBLOCATION7(4, pv) forwards
    /// (DESIGNATION_SUBLOCATION7, 4, pv).
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION7(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBLOCATION7, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION7
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBLOCATION7, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBLOCATION8. Use the property below for the index-free
    /// overload.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION8(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBLOCATION8, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION8
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBLOCATION8, value);
      }
    }

    /// <summary>
    /// Last numbered SUBLOCATION id; no tenth is declared.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION9(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBLOCATION9, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION9
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBLOCATION9, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLLOCATION is set directly. This class does not derive it from the SUBLOCATION
    /// values.
    /// </summary>
    public void set_DESIGNATION_FULLLOCATION(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLLOCATION, index, pv);
    }

    public PropertyValue DESIGNATION_FULLLOCATION
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLLOCATION, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLSUBLOCATION is a key distinct from DESIGNATION_FULLLOCATION.
    /// </summary>
    public void set_DESIGNATION_FULLSUBLOCATION(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLSUBLOCATION, index, pv);
    }

    public PropertyValue DESIGNATION_FULLSUBLOCATION
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLSUBLOCATION, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_LOCATION_LEADINGPARTS with its index; no value is built here.
    /// </summary>
    public void set_DESIGNATION_LOCATION_LEADINGPARTS(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_LOCATION_LEADINGPARTS, index, pv);
    }

    public PropertyValue DESIGNATION_LOCATION_LEADINGPARTS
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_LOCATION_LEADINGPARTS, value);
      }
    }

    /// <summary>
    /// DESIGNATION_LOCATION_DESCR is separate from DESIGNATION_LOCATION, so writing one does not
    /// write the other.
    /// </summary>
    public void set_DESIGNATION_LOCATION_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_LOCATION_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_LOCATION_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_LOCATION_DESCR, value);
      }
    }

    /// <summary>
    /// First of the nine SUBLOCATION _DESCR ids, each forwarded with the caller's index.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION1_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBLOCATION1_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION1_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBLOCATION1_DESCR, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBLOCATION2_DESCR, with the index passed on as given.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION2_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBLOCATION2_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION2_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBLOCATION2_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBLOCATION3_DESCR pair, forwarding to the two setProp overloads.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION3_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBLOCATION3_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION3_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBLOCATION3_DESCR, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_SUBLOCATION4_DESCR with no null or range check.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION4_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBLOCATION4_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION4_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBLOCATION4_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBLOCATION5_DESCR: one setProp call per member.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION5_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBLOCATION5_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION5_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBLOCATION5_DESCR, value);
      }
    }

    /// <summary>
    /// Writes DESIGNATION_SUBLOCATION6_DESCR, independently of DESIGNATION_SUBLOCATION6.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION6_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBLOCATION6_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION6_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBLOCATION6_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBLOCATION7_DESCR, following the same pattern as its neighbours.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION7_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBLOCATION7_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION7_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBLOCATION7_DESCR, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBLOCATION8_DESCR.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION8_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBLOCATION8_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION8_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBLOCATION8_DESCR, value);
      }
    }

    /// <summary>
    /// Last numbered _DESCR id of the SUBLOCATION group.
    /// </summary>
    public void set_DESIGNATION_SUBLOCATION9_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBLOCATION9_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBLOCATION9_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBLOCATION9_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLLOCATION_WITHPREFIX goes to setProp as passed; no prefix is handled here.
    /// </summary>
    public void set_DESIGNATION_FULLLOCATION_WITHPREFIX(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLLOCATION_WITHPREFIX, index, pv);
    }

    public PropertyValue DESIGNATION_FULLLOCATION_WITHPREFIX
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLLOCATION_WITHPREFIX, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_FULLLOCATION_DESCR and closes the LOCATION block.
    /// </summary>
    public void set_DESIGNATION_FULLLOCATION_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLLOCATION_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_FULLLOCATION_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLLOCATION_DESCR, value);
      }
    }

    /// <summary>
    /// Start of the FUNCTIONALASSIGNMENT ids, which use the same layout and forwarding as the PLANT
    /// and LOCATION blocks.
    /// </summary>
    public void set_DESIGNATION_FUNCTIONALASSIGNMENT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT, index, pv);
    }

    public PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBFUNCTIONALASSIGNMENT1 is the first of nine numbered ids, and each one is
    /// written on its own.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT1(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT1, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT1
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT1, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBFUNCTIONALASSIGNMENT2; the index reaches setProp unchanged.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT2(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT2, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT2
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT2, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBFUNCTIONALASSIGNMENT3 pair: a method with an index and a write-only property
    /// without one.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT3(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT3, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT3
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT3, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_SUBFUNCTIONALASSIGNMENT4 and adds no checks of its own.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT4(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT4, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT4
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT4, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBFUNCTIONALASSIGNMENT5, one setProp call per member.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT5(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT5, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT5
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT5, value);
      }
    }

    /// <summary>
    /// Writes DESIGNATION_SUBFUNCTIONALASSIGNMENT6 without touching levels 5 or 7.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT6(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT6, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT6
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT6, value);
      }
    }

    /// <summary>
    /// set_DESIGNATION_SUBFUNCTIONALASSIGNMENT7(2, pv) forwards
    /// (DESIGNATION_SUBFUNCTIONALASSIGNMENT7, 2, pv).
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT7(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT7, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT7
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT7, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBFUNCTIONALASSIGNMENT8.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT8(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT8, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT8
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT8, value);
      }
    }

    /// <summary>
    /// Last numbered SUBFUNCTIONALASSIGNMENT id.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT9(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT9, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT9
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT9, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLFUNCTIONALASSIGNMENT is written directly and not composed here from the
    /// numbered levels.
    /// </summary>
    public void set_DESIGNATION_FULLFUNCTIONALASSIGNMENT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLFUNCTIONALASSIGNMENT, index, pv);
    }

    public PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLFUNCTIONALASSIGNMENT, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT, a key separate from
    /// DESIGNATION_FULLFUNCTIONALASSIGNMENT.
    /// </summary>
    public void set_DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT, index, pv);
    }

    public PropertyValue DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS with the caller's index.
    /// </summary>
    public void set_DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS, index, pv);
    }

    public PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FUNCTIONALASSIGNMENT_DESCR is its own id, apart from
    /// DESIGNATION_FUNCTIONALASSIGNMENT.
    /// </summary>
    public void set_DESIGNATION_FUNCTIONALASSIGNMENT_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT_DESCR, value);
      }
    }

    /// <summary>
    /// First of the nine SUBFUNCTIONALASSIGNMENT _DESCR ids.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR, with the index passed as given.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR pair, forwarding only.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR; pv is not checked here.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR: one setProp call per member.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR, value);
      }
    }

    /// <summary>
    /// Writes DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR, independently of the level-6 value id.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR, same as its neighbours.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR, value);
      }
    }

    /// <summary>
    /// Last numbered _DESCR id of the SUBFUNCTIONALASSIGNMENT group.
    /// </summary>
    public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX is stored as passed; no prefix is added
    /// here.
    /// </summary>
    public void set_DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX, index, pv);
    }

    public PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR and closes the FUNCTIONALASSIGNMENT
    /// block.
    /// </summary>
    public void set_DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR, value);
      }
    }

    /// <summary>
    /// Start of the PLACEOFINSTALLATION ids, which have the same layout as the blocks above.
    /// </summary>
    public void set_DESIGNATION_PLACEOFINSTALLATION(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_PLACEOFINSTALLATION, index, pv);
    }

    public PropertyValue DESIGNATION_PLACEOFINSTALLATION
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_PLACEOFINSTALLATION, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBPLACEOFINSTALLATION1 is the first of nine separate numbered ids.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION1(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION1, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION1
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION1, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBPLACEOFINSTALLATION2; the index is unchecked here.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION2(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION2, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION2
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION2, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBPLACEOFINSTALLATION3 pair: the method carries an index and the property does
    /// not.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION3(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION3, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION3
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION3, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_SUBPLACEOFINSTALLATION4 unchanged.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION4(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION4, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION4
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION4, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBPLACEOFINSTALLATION5, one setProp call per member.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION5(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION5, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION5
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION5, value);
      }
    }

    /// <summary>
    /// Writes DESIGNATION_SUBPLACEOFINSTALLATION6 only.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION6(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION6, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION6
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION6, value);
      }
    }

    /// <summary>
    /// set_DESIGNATION_SUBPLACEOFINSTALLATION7(0, pv) forwards
    /// (DESIGNATION_SUBPLACEOFINSTALLATION7, 0, pv).
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION7(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION7, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION7
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION7, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBPLACEOFINSTALLATION8.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION8(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION8, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION8
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION8, value);
      }
    }

    /// <summary>
    /// Last numbered SUBPLACEOFINSTALLATION id.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION9(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION9, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION9
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION9, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLPLACEOFINSTALLATION is written directly and not built from the levels here.
    /// </summary>
    public void set_DESIGNATION_FULLPLACEOFINSTALLATION(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLPLACEOFINSTALLATION, index, pv);
    }

    public PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLPLACEOFINSTALLATION, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLSUBPLACEOFINSTALLATION is a distinct key from the FULL id above.
    /// </summary>
    public void set_DESIGNATION_FULLSUBPLACEOFINSTALLATION(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLSUBPLACEOFINSTALLATION, index, pv);
    }

    public PropertyValue DESIGNATION_FULLSUBPLACEOFINSTALLATION
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLSUBPLACEOFINSTALLATION, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS with its index.
    /// </summary>
    public void set_DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS, index, pv);
    }

    public PropertyValue DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS, value);
      }
    }

    /// <summary>
    /// DESIGNATION_PLACEOFINSTALLATION_DESCR is kept apart from DESIGNATION_PLACEOFINSTALLATION.
    /// </summary>
    public void set_DESIGNATION_PLACEOFINSTALLATION_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_PLACEOFINSTALLATION_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_PLACEOFINSTALLATION_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_PLACEOFINSTALLATION_DESCR, value);
      }
    }

    /// <summary>
    /// First of the nine SUBPLACEOFINSTALLATION _DESCR ids.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION1_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION1_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION1_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION1_DESCR, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR pair, forwarding only.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR without checks.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR: one call per member.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR, value);
      }
    }

    /// <summary>
    /// Writes DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR independently of the value id.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR, same pattern.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR, value);
      }
    }

    /// <summary>
    /// Last numbered _DESCR id of the SUBPLACEOFINSTALLATION group.
    /// </summary>
    public void set_DESIGNATION_SUBPLACEOFINSTALLATION9_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION9_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION9_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION9_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX is forwarded as given, with no prefix logic
    /// here.
    /// </summary>
    public void set_DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX, index, pv);
    }

    public PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_FULLPLACEOFINSTALLATION_DESCR and closes the PLACEOFINSTALLATION block.
    /// </summary>
    public void set_DESIGNATION_FULLPLACEOFINSTALLATION_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLPLACEOFINSTALLATION_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLPLACEOFINSTALLATION_DESCR, value);
      }
    }

    /// <summary>
    /// Start of the USERDEFINED ids. This block names its levels DESIGNATION_USERDEFINED_SUB1 to
    /// SUB9 rather than DESIGNATION_SUB...1, so searching by the other blocks' pattern misses them.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED, value);
      }
    }

    /// <summary>
    /// DESIGNATION_USERDEFINED_SUB1 is the first of nine separate numbered ids in this naming.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB1(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB1, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB1
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB1, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_USERDEFINED_SUB2; the index reaches setProp unchanged.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB2(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB2, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB2
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB2, value);
      }
    }

    /// <summary>
    /// DESIGNATION_USERDEFINED_SUB3 pair: an indexed method and an index-free property.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB3(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB3, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB3
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB3, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_USERDEFINED_SUB4 with no checks.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB4(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB4, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB4
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB4, value);
      }
    }

    /// <summary>
    /// DESIGNATION_USERDEFINED_SUB5, one setProp call per member.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB5(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB5, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB5
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB5, value);
      }
    }

    /// <summary>
    /// Writes DESIGNATION_USERDEFINED_SUB6 only.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB6(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB6, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB6
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB6, value);
      }
    }

    /// <summary>
    /// set_DESIGNATION_USERDEFINED_SUB7(5, pv) forwards (DESIGNATION_USERDEFINED_SUB7, 5, pv).
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB7(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB7, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB7
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB7, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_USERDEFINED_SUB8.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB8(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB8, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB8
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB8, value);
      }
    }

    /// <summary>
    /// Last numbered USERDEFINED sub id.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB9(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB9, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB9
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB9, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLUSERDEFINED is written directly; this class does not compose it from the SUB
    /// values.
    /// </summary>
    public void set_DESIGNATION_FULLUSERDEFINED(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLUSERDEFINED, index, pv);
    }

    public PropertyValue DESIGNATION_FULLUSERDEFINED
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLUSERDEFINED, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLSUBUSERDEFINED is separate from DESIGNATION_FULLUSERDEFINED.
    /// </summary>
    public void set_DESIGNATION_FULLSUBUSERDEFINED(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLSUBUSERDEFINED, index, pv);
    }

    public PropertyValue DESIGNATION_FULLSUBUSERDEFINED
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLSUBUSERDEFINED, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_USERDEFINED_LEADINGPARTS with its index.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_LEADINGPARTS(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_LEADINGPARTS, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_LEADINGPARTS
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_LEADINGPARTS, value);
      }
    }

    /// <summary>
    /// DESIGNATION_USERDEFINED_DESCR is its own id, apart from DESIGNATION_USERDEFINED.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_DESCR, value);
      }
    }

    /// <summary>
    /// First of the nine USERDEFINED_SUBn_DESCR ids, which keep the _SUB naming.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB1_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB1_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB1_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB1_DESCR, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_USERDEFINED_SUB2_DESCR.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB2_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB2_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB2_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB2_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_USERDEFINED_SUB3_DESCR pair, forwarding only.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB3_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB3_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB3_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB3_DESCR, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_USERDEFINED_SUB4_DESCR unchanged.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB4_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB4_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB4_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB4_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_USERDEFINED_SUB5_DESCR: one setProp call per member.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB5_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB5_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB5_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB5_DESCR, value);
      }
    }

    /// <summary>
    /// Writes DESIGNATION_USERDEFINED_SUB6_DESCR independently of SUB6.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB6_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB6_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB6_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB6_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_USERDEFINED_SUB7_DESCR, same pattern.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB7_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB7_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB7_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB7_DESCR, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_USERDEFINED_SUB8_DESCR.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB8_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB8_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB8_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB8_DESCR, value);
      }
    }

    /// <summary>
    /// Last numbered _DESCR id of the USERDEFINED group.
    /// </summary>
    public void set_DESIGNATION_USERDEFINED_SUB9_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB9_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_USERDEFINED_SUB9_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB9_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLUSERDEFINED_WITHPREFIX is passed on as given.
    /// </summary>
    public void set_DESIGNATION_FULLUSERDEFINED_WITHPREFIX(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLUSERDEFINED_WITHPREFIX, index, pv);
    }

    public PropertyValue DESIGNATION_FULLUSERDEFINED_WITHPREFIX
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLUSERDEFINED_WITHPREFIX, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_FULLUSERDEFINED_DESCR and closes the USERDEFINED block.
    /// </summary>
    public void set_DESIGNATION_FULLUSERDEFINED_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLUSERDEFINED_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_FULLUSERDEFINED_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLUSERDEFINED_DESCR, value);
      }
    }

    /// <summary>
    /// The INSTALLATIONNUMBER block has no numbered sub ids or sub _DESCR ids, only seven pairs:
    /// base, FULL, FULLSUB, LEADINGPARTS, DESCR, FULL_WITHPREFIX and FULL_DESCR.
    /// </summary>
    public void set_DESIGNATION_INSTALLATIONNUMBER(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_INSTALLATIONNUMBER, index, pv);
    }

    public PropertyValue DESIGNATION_INSTALLATIONNUMBER
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_INSTALLATIONNUMBER, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLINSTALLATIONNUMBER is written directly like the other FULL ids.
    /// </summary>
    public void set_DESIGNATION_FULLINSTALLATIONNUMBER(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLINSTALLATIONNUMBER, index, pv);
    }

    public PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLINSTALLATIONNUMBER, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLSUBINSTALLATIONNUMBER is a key distinct from the FULL id.
    /// </summary>
    public void set_DESIGNATION_FULLSUBINSTALLATIONNUMBER(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLSUBINSTALLATIONNUMBER, index, pv);
    }

    public PropertyValue DESIGNATION_FULLSUBINSTALLATIONNUMBER
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLSUBINSTALLATIONNUMBER, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS with its index.
    /// </summary>
    public void set_DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS, index, pv);
    }

    public PropertyValue DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS, value);
      }
    }

    /// <summary>
    /// DESIGNATION_INSTALLATIONNUMBER_DESCR is separate from DESIGNATION_INSTALLATIONNUMBER.
    /// </summary>
    public void set_DESIGNATION_INSTALLATIONNUMBER_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_INSTALLATIONNUMBER_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_INSTALLATIONNUMBER_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_INSTALLATIONNUMBER_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX is forwarded as passed.
    /// </summary>
    public void set_DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX, index, pv);
    }

    public PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_FULLINSTALLATIONNUMBER_DESCR and closes the INSTALLATIONNUMBER block.
    /// </summary>
    public void set_DESIGNATION_FULLINSTALLATIONNUMBER_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLINSTALLATIONNUMBER_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLINSTALLATIONNUMBER_DESCR, value);
      }
    }

    /// <summary>
    /// Start of the PRODUCT ids, which return to the full layout with nine numbered SUBPRODUCT
    /// levels.
    /// </summary>
    public void set_DESIGNATION_PRODUCT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_PRODUCT, index, pv);
    }

    public PropertyValue DESIGNATION_PRODUCT
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_PRODUCT, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBPRODUCT1 is the first of nine separate numbered ids.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT1(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT1, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT1
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT1, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBPRODUCT2; the index is unchecked here.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT2(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT2, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT2
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT2, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBPRODUCT3 pair: the method keeps the index and the property drops it.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT3(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT3, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT3
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT3, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_SUBPRODUCT4 unchanged.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT4(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT4, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT4
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT4, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBPRODUCT5, one setProp call per member.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT5(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT5, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT5
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT5, value);
      }
    }

    /// <summary>
    /// Writes DESIGNATION_SUBPRODUCT6 only.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT6(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT6, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT6
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT6, value);
      }
    }

    /// <summary>
    /// set_DESIGNATION_SUBPRODUCT7(1, pv) forwards (DESIGNATION_SUBPRODUCT7, 1, pv).
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT7(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT7, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT7
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT7, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBPRODUCT8.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT8(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT8, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT8
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT8, value);
      }
    }

    /// <summary>
    /// Last numbered SUBPRODUCT id.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT9(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT9, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT9
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT9, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLPRODUCT is written directly and not assembled here.
    /// </summary>
    public void set_DESIGNATION_FULLPRODUCT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLPRODUCT, index, pv);
    }

    public PropertyValue DESIGNATION_FULLPRODUCT
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLPRODUCT, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLSUBPRODUCT is distinct from DESIGNATION_FULLPRODUCT.
    /// </summary>
    public void set_DESIGNATION_FULLSUBPRODUCT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLSUBPRODUCT, index, pv);
    }

    public PropertyValue DESIGNATION_FULLSUBPRODUCT
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLSUBPRODUCT, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_PRODUCT_LEADINGPARTS with its index.
    /// </summary>
    public void set_DESIGNATION_PRODUCT_LEADINGPARTS(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_PRODUCT_LEADINGPARTS, index, pv);
    }

    public PropertyValue DESIGNATION_PRODUCT_LEADINGPARTS
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_PRODUCT_LEADINGPARTS, value);
      }
    }

    /// <summary>
    /// DESIGNATION_PRODUCT_DESCR is its own id, apart from DESIGNATION_PRODUCT.
    /// </summary>
    public void set_DESIGNATION_PRODUCT_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_PRODUCT_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_PRODUCT_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_PRODUCT_DESCR, value);
      }
    }

    /// <summary>
    /// First of the nine SUBPRODUCT _DESCR ids.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT1_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT1_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT1_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT1_DESCR, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBPRODUCT2_DESCR.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT2_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT2_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT2_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT2_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBPRODUCT3_DESCR pair, forwarding only.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT3_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT3_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT3_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT3_DESCR, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_SUBPRODUCT4_DESCR without checks.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT4_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT4_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT4_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT4_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBPRODUCT5_DESCR: one call per member.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT5_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT5_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT5_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT5_DESCR, value);
      }
    }

    /// <summary>
    /// Writes DESIGNATION_SUBPRODUCT6_DESCR independently of SUBPRODUCT6.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT6_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT6_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT6_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT6_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_SUBPRODUCT7_DESCR, same pattern.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT7_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT7_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT7_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT7_DESCR, value);
      }
    }

    /// <summary>
    /// Indexed write of DESIGNATION_SUBPRODUCT8_DESCR.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT8_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT8_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT8_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT8_DESCR, value);
      }
    }

    /// <summary>
    /// Last numbered _DESCR id of the SUBPRODUCT group.
    /// </summary>
    public void set_DESIGNATION_SUBPRODUCT9_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT9_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_SUBPRODUCT9_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT9_DESCR, value);
      }
    }

    /// <summary>
    /// DESIGNATION_FULLPRODUCT_WITHPREFIX is forwarded as passed.
    /// </summary>
    public void set_DESIGNATION_FULLPRODUCT_WITHPREFIX(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLPRODUCT_WITHPREFIX, index, pv);
    }

    public PropertyValue DESIGNATION_FULLPRODUCT_WITHPREFIX
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLPRODUCT_WITHPREFIX, value);
      }
    }

    /// <summary>
    /// Forwards DESIGNATION_FULLPRODUCT_DESCR and closes the last DESIGNATION block.
    /// </summary>
    public void set_DESIGNATION_FULLPRODUCT_DESCR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FULLPRODUCT_DESCR, index, pv);
    }

    public PropertyValue DESIGNATION_FULLPRODUCT_DESCR
    {
      set
      {
        setProp(AnyPropertyId.DESIGNATION_FULLPRODUCT_DESCR, value);
      }
    }

    /// <summary>
    /// Six INSTANCE_ ids follow. Each is forwarded like the DESIGNATION ids, with the index passed
    /// through only by the set_ method.
    /// </summary>
    public void set_INSTANCE_PATHID(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.INSTANCE_PATHID, index, pv);
    }

    public PropertyValue INSTANCE_PATHID
    {
      set
      {
        setProp(AnyPropertyId.INSTANCE_PATHID, value);
      }
    }

    /// <summary>
    /// Indexed write of INSTANCE_POSID.
    /// </summary>
    public void set_INSTANCE_POSID(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.INSTANCE_POSID, index, pv);
    }

    public PropertyValue INSTANCE_POSID
    {
      set
      {
        setProp(AnyPropertyId.INSTANCE_POSID, value);
      }
    }

    /// <summary>
    /// INSTANCE_FULLPLACEMENTLOCATION is written directly; nothing here builds it from other ids.
    /// </summary>
    public void set_INSTANCE_FULLPLACEMENTLOCATION(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.INSTANCE_FULLPLACEMENTLOCATION, index, pv);
    }

    public PropertyValue INSTANCE_FULLPLACEMENTLOCATION
    {
      set
      {
        setProp(AnyPropertyId.INSTANCE_FULLPLACEMENTLOCATION, value);
      }
    }

    /// <summary>
    /// Forwards INSTANCE_TYPE with the caller's index. It is a different id from FUNC_TYPE further
    /// down.
    /// </summary>
    public void set_INSTANCE_TYPE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.INSTANCE_TYPE, index, pv);
    }

    public PropertyValue INSTANCE_TYPE
    {
      set
      {
        setProp(AnyPropertyId.INSTANCE_TYPE, value);
      }
    }

    /// <summary>
    /// INSTANCE_PAGENAME pair, forwarding only.
    /// </summary>
    public void set_INSTANCE_PAGENAME(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.INSTANCE_PAGENAME, index, pv);
    }

    public PropertyValue INSTANCE_PAGENAME
    {
      set
      {
        setProp(AnyPropertyId.INSTANCE_PAGENAME, value);
      }
    }

    /// <summary>
    /// INSTANCE_PAGEFULLNAME is a key separate from INSTANCE_PAGENAME, and neither is derived from
    /// the other here.
    /// </summary>
    public void set_INSTANCE_PAGEFULLNAME(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.INSTANCE_PAGEFULLNAME, index, pv);
    }

    public PropertyValue INSTANCE_PAGEFULLNAME
    {
      set
      {
        setProp(AnyPropertyId.INSTANCE_PAGEFULLNAME, value);
      }
    }

    /// <summary>
    /// Start of the FUNC_ ids. Every pair still makes exactly one setProp call, so no ordering
    /// between FUNC writes is enforced by this class.
    /// </summary>
    public void set_FUNC_FULLNAME(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_FULLNAME, index, pv);
    }

    public PropertyValue FUNC_FULLNAME
    {
      set
      {
        setProp(AnyPropertyId.FUNC_FULLNAME, value);
      }
    }

    /// <summary>
    /// Indexed write of FUNC_DEVICETAG_MAIN. It is separate from the _WITHSEPARATOR and MAINNAME
    /// ids that appear later.
    /// </summary>
    public void set_FUNC_DEVICETAG_MAIN(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DEVICETAG_MAIN, index, pv);
    }

    public PropertyValue FUNC_DEVICETAG_MAIN
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DEVICETAG_MAIN, value);
      }
    }

    /// <summary>
    /// FUNC_DEVICETAG_NESTED, forwarded with the caller's index.
    /// </summary>
    public void set_FUNC_DEVICETAG_NESTED(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DEVICETAG_NESTED, index, pv);
    }

    public PropertyValue FUNC_DEVICETAG_NESTED
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DEVICETAG_NESTED, value);
      }
    }

    /// <summary>
    /// Forwards FUNC_IDENTDEVICETAG unchanged.
    /// </summary>
    public void set_FUNC_IDENTDEVICETAG(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_IDENTDEVICETAG, index, pv);
    }

    public PropertyValue FUNC_IDENTDEVICETAG
    {
      set
      {
        setProp(AnyPropertyId.FUNC_IDENTDEVICETAG, value);
      }
    }

    /// <summary>
    /// FUNC_DEVICETAG_FULL is written directly; this class does not join MAIN and NESTED to produce
    /// it.
    /// </summary>
    public void set_FUNC_DEVICETAG_FULL(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DEVICETAG_FULL, index, pv);
    }

    public PropertyValue FUNC_DEVICETAG_FULL
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DEVICETAG_FULL, value);
      }
    }

    /// <summary>
    /// FUNC_PREFIX is set on its own and is not combined with FUNC_CODE or FUNC_COUNTER here.
    /// </summary>
    public void set_FUNC_PREFIX(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_PREFIX, index, pv);
    }

    public PropertyValue FUNC_PREFIX
    {
      set
      {
        setProp(AnyPropertyId.FUNC_PREFIX, value);
      }
    }

    /// <summary>
    /// Indexed write of FUNC_CODE.
    /// </summary>
    public void set_FUNC_CODE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_CODE, index, pv);
    }

    public PropertyValue FUNC_CODE
    {
      set
      {
        setProp(AnyPropertyId.FUNC_CODE, value);
      }
    }

    /// <summary>
    /// FUNC_COUNTER is forwarded as given; this class does not increment or generate it.
    /// </summary>
    public void set_FUNC_COUNTER(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_COUNTER, index, pv);
    }

    public PropertyValue FUNC_COUNTER
    {
      set
      {
        setProp(AnyPropertyId.FUNC_COUNTER, value);
      }
    }

    /// <summary>
    /// Forwards FUNC_SUFFIX with its index.
    /// </summary>
    public void set_FUNC_SUFFIX(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_SUFFIX, index, pv);
    }

    public PropertyValue FUNC_SUFFIX
    {
      set
      {
        setProp(AnyPropertyId.FUNC_SUFFIX, value);
      }
    }

    /// <summary>
    /// FUNC_NESTEDPREFIX starts the NESTED counterparts of PREFIX, CODE, COUNTER and SUFFIX, each a
    /// separate id.
    /// </summary>
    public void set_FUNC_NESTEDPREFIX(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_NESTEDPREFIX, index, pv);
    }

    public PropertyValue FUNC_NESTEDPREFIX
    {
      set
      {
        setProp(AnyPropertyId.FUNC_NESTEDPREFIX, value);
      }
    }

    /// <summary>
    /// Indexed write of FUNC_NESTEDCODE.
    /// </summary>
    public void set_FUNC_NESTEDCODE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_NESTEDCODE, index, pv);
    }

    public PropertyValue FUNC_NESTEDCODE
    {
      set
      {
        setProp(AnyPropertyId.FUNC_NESTEDCODE, value);
      }
    }

    /// <summary>
    /// FUNC_NESTEDCOUNTER is passed through and not computed here.
    /// </summary>
    public void set_FUNC_NESTEDCOUNTER(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_NESTEDCOUNTER, index, pv);
    }

    public PropertyValue FUNC_NESTEDCOUNTER
    {
      set
      {
        setProp(AnyPropertyId.FUNC_NESTEDCOUNTER, value);
      }
    }

    /// <summary>
    /// Forwards FUNC_NESTEDSUFFIX.
    /// </summary>
    public void set_FUNC_NESTEDSUFFIX(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_NESTEDSUFFIX, index, pv);
    }

    public PropertyValue FUNC_NESTEDSUFFIX
    {
      set
      {
        setProp(AnyPropertyId.FUNC_NESTEDSUFFIX, value);
      }
    }

    /// <summary>
    /// FUNC_MOUNTINGLOCATION pair. It is distinct from
    /// FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE_MOUNTINGLOCATION and
    /// FUNCTION3D_MOUNTINGLOCATION_AUTOMATIC below.
    /// </summary>
    public void set_FUNC_MOUNTINGLOCATION(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_MOUNTINGLOCATION, index, pv);
    }

    public PropertyValue FUNC_MOUNTINGLOCATION
    {
      set
      {
        setProp(AnyPropertyId.FUNC_MOUNTINGLOCATION, value);
      }
    }

    /// <summary>
    /// Indexed write of FUNC_GRAVINGTEXT.
    /// </summary>
    public void set_FUNC_GRAVINGTEXT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_GRAVINGTEXT, index, pv);
    }

    public PropertyValue FUNC_GRAVINGTEXT
    {
      set
      {
        setProp(AnyPropertyId.FUNC_GRAVINGTEXT, value);
      }
    }

    /// <summary>
    /// Forwards FUNC_COMPONENTTYPE with the caller's index.
    /// </summary>
    public void set_FUNC_COMPONENTTYPE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_COMPONENTTYPE, index, pv);
    }

    public PropertyValue FUNC_COMPONENTTYPE
    {
      set
      {
        setProp(AnyPropertyId.FUNC_COMPONENTTYPE, value);
      }
    }

    /// <summary>
    /// FUNC_TECHNICAL_CHARACTERISTIC is a separate key from
    /// FUNC_ARTICLEPLACEMENT_DEVICE_TECHNICAL_CHARACTERISTIC.
    /// </summary>
    public void set_FUNC_TECHNICAL_CHARACTERISTIC(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_TECHNICAL_CHARACTERISTIC, index, pv);
    }

    public PropertyValue FUNC_TECHNICAL_CHARACTERISTIC
    {
      set
      {
        setProp(AnyPropertyId.FUNC_TECHNICAL_CHARACTERISTIC, value);
      }
    }

    /// <summary>
    /// FUNC_TEXT_AUTOMATIC is written like any other id; nothing here fills it automatically.
    /// </summary>
    public void set_FUNC_TEXT_AUTOMATIC(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_TEXT_AUTOMATIC, index, pv);
    }

    public PropertyValue FUNC_TEXT_AUTOMATIC
    {
      set
      {
        setProp(AnyPropertyId.FUNC_TEXT_AUTOMATIC, value);
      }
    }

    /// <summary>
    /// FUNC_DEVICETAG_FULLNAME is distinct from FUNC_DEVICETAG_FULL above.
    /// </summary>
    public void set_FUNC_DEVICETAG_FULLNAME(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DEVICETAG_FULLNAME, index, pv);
    }

    public PropertyValue FUNC_DEVICETAG_FULLNAME
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DEVICETAG_FULLNAME, value);
      }
    }

    /// <summary>
    /// Forwards FUNC_CABLE_LAYOUT_FORM.
    /// </summary>
    public void set_FUNC_CABLE_LAYOUT_FORM(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_CABLE_LAYOUT_FORM, index, pv);
    }

    public PropertyValue FUNC_CABLE_LAYOUT_FORM
    {
      set
      {
        setProp(AnyPropertyId.FUNC_CABLE_LAYOUT_FORM, value);
      }
    }

    /// <summary>
    /// Indexed write of FUNC_TYPE, which is not the same id as INSTANCE_TYPE.
    /// </summary>
    public void set_FUNC_TYPE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_TYPE, index, pv);
    }

    public PropertyValue FUNC_TYPE
    {
      set
      {
        setProp(AnyPropertyId.FUNC_TYPE, value);
      }
    }

    /// <summary>
    /// First of the FUNC_DT_ ids: six named ids plus five numbered supplementary fields, all
    /// forwarded identically.
    /// </summary>
    public void set_FUNC_DT_PAGECOUNTER(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT_PAGECOUNTER, index, pv);
    }

    public PropertyValue FUNC_DT_PAGECOUNTER
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT_PAGECOUNTER, value);
      }
    }

    /// <summary>
    /// FUNC_DT_PAGESUBCOUNTER is separate from FUNC_DT_PAGECOUNTER.
    /// </summary>
    public void set_FUNC_DT_PAGESUBCOUNTER(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT_PAGESUBCOUNTER, index, pv);
    }

    public PropertyValue FUNC_DT_PAGESUBCOUNTER
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT_PAGESUBCOUNTER, value);
      }
    }

    /// <summary>
    /// Indexed write of FUNC_DT_COLUMN.
    /// </summary>
    public void set_FUNC_DT_COLUMN(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT_COLUMN, index, pv);
    }

    public PropertyValue FUNC_DT_COLUMN
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT_COLUMN, value);
      }
    }

    /// <summary>
    /// Forwards FUNC_DT_ROW with its index.
    /// </summary>
    public void set_FUNC_DT_ROW(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT_ROW, index, pv);
    }

    public PropertyValue FUNC_DT_ROW
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT_ROW, value);
      }
    }

    /// <summary>
    /// FUNC_DT_SECTION pair, forwarding only.
    /// </summary>
    public void set_FUNC_DT_SECTION(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT_SECTION, index, pv);
    }

    public PropertyValue FUNC_DT_SECTION
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT_SECTION, value);
      }
    }

    /// <summary>
    /// FUNC_DT_FUNCTIONCODE is a key of its own, apart from FUNC_CODE.
    /// </summary>
    public void set_FUNC_DT_FUNCTIONCODE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT_FUNCTIONCODE, index, pv);
    }

    public PropertyValue FUNC_DT_FUNCTIONCODE
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT_FUNCTIONCODE, value);
      }
    }

    /// <summary>
    /// FUNC_DT_SUPPLEMENTARYFIELD01 to 05 are five separate ids, and no sixth is declared.
    /// </summary>
    public void set_FUNC_DT_SUPPLEMENTARYFIELD01(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD01, index, pv);
    }

    public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD01
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD01, value);
      }
    }

    /// <summary>
    /// Indexed write of FUNC_DT_SUPPLEMENTARYFIELD02.
    /// </summary>
    public void set_FUNC_DT_SUPPLEMENTARYFIELD02(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD02, index, pv);
    }

    public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD02
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD02, value);
      }
    }

    /// <summary>
    /// Forwards FUNC_DT_SUPPLEMENTARYFIELD03 unchanged.
    /// </summary>
    public void set_FUNC_DT_SUPPLEMENTARYFIELD03(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD03, index, pv);
    }

    public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD03
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD03, value);
      }
    }

    /// <summary>
    /// FUNC_DT_SUPPLEMENTARYFIELD04, one call per member.
    /// </summary>
    public void set_FUNC_DT_SUPPLEMENTARYFIELD04(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD04, index, pv);
    }

    public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD04
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD04, value);
      }
    }

    /// <summary>
    /// Last FUNC_DT supplementary field.
    /// </summary>
    public void set_FUNC_DT_SUPPLEMENTARYFIELD05(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD05, index, pv);
    }

    public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD05
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD05, value);
      }
    }

    /// <summary>
    /// FUNC_DT2_ mirrors FUNC_DT_ id for id, eleven pairs in all, and the two sets are distinct
    /// keys: writing FUNC_DT2_PAGECOUNTER does not write FUNC_DT_PAGECOUNTER.
    /// </summary>
    public void set_FUNC_DT2_PAGECOUNTER(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT2_PAGECOUNTER, index, pv);
    }

    public PropertyValue FUNC_DT2_PAGECOUNTER
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT2_PAGECOUNTER, value);
      }
    }

    /// <summary>
    /// FUNC_DT2_PAGESUBCOUNTER, forwarded with its index.
    /// </summary>
    public void set_FUNC_DT2_PAGESUBCOUNTER(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT2_PAGESUBCOUNTER, index, pv);
    }

    public PropertyValue FUNC_DT2_PAGESUBCOUNTER
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT2_PAGESUBCOUNTER, value);
      }
    }

    /// <summary>
    /// Indexed write of FUNC_DT2_COLUMN.
    /// </summary>
    public void set_FUNC_DT2_COLUMN(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT2_COLUMN, index, pv);
    }

    public PropertyValue FUNC_DT2_COLUMN
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT2_COLUMN, value);
      }
    }

    /// <summary>
    /// Forwards FUNC_DT2_ROW.
    /// </summary>
    public void set_FUNC_DT2_ROW(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT2_ROW, index, pv);
    }

    public PropertyValue FUNC_DT2_ROW
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT2_ROW, value);
      }
    }

    /// <summary>
    /// FUNC_DT2_SECTION pair, forwarding only.
    /// </summary>
    public void set_FUNC_DT2_SECTION(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT2_SECTION, index, pv);
    }

    public PropertyValue FUNC_DT2_SECTION
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT2_SECTION, value);
      }
    }

    /// <summary>
    /// FUNC_DT2_FUNCTIONCODE is separate from FUNC_DT_FUNCTIONCODE.
    /// </summary>
    public void set_FUNC_DT2_FUNCTIONCODE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT2_FUNCTIONCODE, index, pv);
    }

    public PropertyValue FUNC_DT2_FUNCTIONCODE
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT2_FUNCTIONCODE, value);
      }
    }

    /// <summary>
    /// First of five FUNC_DT2 supplementary fields.
    /// </summary>
    public void set_FUNC_DT2_SUPPLEMENTARYFIELD01(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD01, index, pv);
    }

    public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD01
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD01, value);
      }
    }

    /// <summary>
    /// Indexed write of FUNC_DT2_SUPPLEMENTARYFIELD02.
    /// </summary>
    public void set_FUNC_DT2_SUPPLEMENTARYFIELD02(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD02, index, pv);
    }

    public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD02
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD02, value);
      }
    }

    /// <summary>
    /// Forwards FUNC_DT2_SUPPLEMENTARYFIELD03.
    /// </summary>
    public void set_FUNC_DT2_SUPPLEMENTARYFIELD03(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD03, index, pv);
    }

    public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD03
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD03, value);
      }
    }

    /// <summary>
    /// FUNC_DT2_SUPPLEMENTARYFIELD04, one call per member.
    /// </summary>
    public void set_FUNC_DT2_SUPPLEMENTARYFIELD04(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD04, index, pv);
    }

    public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD04
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD04, value);
      }
    }

    /// <summary>
    /// Last FUNC_DT2 supplementary field.
    /// </summary>
    public void set_FUNC_DT2_SUPPLEMENTARYFIELD05(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD05, index, pv);
    }

    public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD05
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD05, value);
      }
    }

    /// <summary>
    /// The _X and _Y offsets are two independent ids; setting one does not set the other, so a
    /// caller that needs both must make two calls.
    /// </summary>
    public void set_FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_X(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_X, index, pv);
    }

    public PropertyValue FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_X
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_X, value);
      }
    }

    /// <summary>
    /// Y counterpart of the offset above, forwarded the same way.
    /// </summary>
    public void set_FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_Y(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_Y, index, pv);
    }

    public PropertyValue FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_Y
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_Y, value);
      }
    }

    /// <summary>
    /// FUNC_DEVICETAG_MAIN_WITHSEPARATOR is its own id. No separator is inserted here; pv is stored
    /// as passed.
    /// </summary>
    public void set_FUNC_DEVICETAG_MAIN_WITHSEPARATOR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DEVICETAG_MAIN_WITHSEPARATOR, index, pv);
    }

    public PropertyValue FUNC_DEVICETAG_MAIN_WITHSEPARATOR
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DEVICETAG_MAIN_WITHSEPARATOR, value);
      }
    }

    /// <summary>
    /// FUNC_DEVICETAG_NESTED_WITHSEPARATOR, forwarded unchanged.
    /// </summary>
    public void set_FUNC_DEVICETAG_NESTED_WITHSEPARATOR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DEVICETAG_NESTED_WITHSEPARATOR, index, pv);
    }

    public PropertyValue FUNC_DEVICETAG_NESTED_WITHSEPARATOR
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DEVICETAG_NESTED_WITHSEPARATOR, value);
      }
    }

    /// <summary>
    /// FUNC_DEVICETAG_FULL_WITHSEPARATOR is distinct from FUNC_DEVICETAG_FULL.
    /// </summary>
    public void set_FUNC_DEVICETAG_FULL_WITHSEPARATOR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DEVICETAG_FULL_WITHSEPARATOR, index, pv);
    }

    public PropertyValue FUNC_DEVICETAG_FULL_WITHSEPARATOR
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DEVICETAG_FULL_WITHSEPARATOR, value);
      }
    }

    /// <summary>
    /// FUNC_DEVICETAG_FULLNAME_WITHSEPARATOR completes the four _WITHSEPARATOR ids.
    /// </summary>
    public void set_FUNC_DEVICETAG_FULLNAME_WITHSEPARATOR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DEVICETAG_FULLNAME_WITHSEPARATOR, index, pv);
    }

    public PropertyValue FUNC_DEVICETAG_FULLNAME_WITHSEPARATOR
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DEVICETAG_FULLNAME_WITHSEPARATOR, value);
      }
    }

    /// <summary>
    /// Forwards FUNC_ARTICLEPLACEMENT_INSTALLATIONSPACE_DESCRIPTION, which is separate from
    /// FUNC_ARTICLEPLACEMENT_INSTALLATIONSPACE below.
    /// </summary>
    public void set_FUNC_ARTICLEPLACEMENT_INSTALLATIONSPACE_DESCRIPTION(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_INSTALLATIONSPACE_DESCRIPTION, index, pv);
    }

    public PropertyValue FUNC_ARTICLEPLACEMENT_INSTALLATIONSPACE_DESCRIPTION
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_INSTALLATIONSPACE_DESCRIPTION, value);
      }
    }

    /// <summary>
    /// The indexed method carries no attribute, so set_FUNC_DEVICETAG_BYLEVEL(i, pv) compiles
    /// without warning even though the property for the same id is marked below.
    /// </summary>
    public void set_FUNC_DEVICETAG_BYLEVEL(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DEVICETAG_BYLEVEL, index, pv);
    }

    /// <summary>
    /// Any use of this property draws compiler warning CS0618 with the quoted message, and
    /// EditorBrowsableState.Never hides it from code completion in consuming projects. The
    /// forwarding itself is the same as for the unmarked properties.
    /// </summary>
    [System.Obsolete("This property is for internal use only.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_DEVICETAG_BYLEVEL
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DEVICETAG_BYLEVEL, value);
      }
    }

    /// <summary>
    /// Forwards FUNC_ARTICLEPLACEMENT_INSTALLATIONSPACE with its index.
    /// </summary>
    public void set_FUNC_ARTICLEPLACEMENT_INSTALLATIONSPACE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_INSTALLATIONSPACE, index, pv);
    }

    public PropertyValue FUNC_ARTICLEPLACEMENT_INSTALLATIONSPACE
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_INSTALLATIONSPACE, value);
      }
    }

    /// <summary>
    /// FUNC_CRAFTCODE is separate from FUNC_CRAFT and from ARTICLEREF_CRAFT further down.
    /// </summary>
    public void set_FUNC_CRAFTCODE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_CRAFTCODE, index, pv);
    }

    public PropertyValue FUNC_CRAFTCODE
    {
      set
      {
        setProp(AnyPropertyId.FUNC_CRAFTCODE, value);
      }
    }

    /// <summary>
    /// Indexed write of FUNC_CIRCUITNUMBER.
    /// </summary>
    public void set_FUNC_CIRCUITNUMBER(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_CIRCUITNUMBER, index, pv);
    }

    public PropertyValue FUNC_CIRCUITNUMBER
    {
      set
      {
        setProp(AnyPropertyId.FUNC_CIRCUITNUMBER, value);
      }
    }

    /// <summary>
    /// Forwards FUNC_COMPONENTNUMBER unchanged.
    /// </summary>
    public void set_FUNC_COMPONENTNUMBER(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_COMPONENTNUMBER, index, pv);
    }

    public PropertyValue FUNC_COMPONENTNUMBER
    {
      set
      {
        setProp(AnyPropertyId.FUNC_COMPONENTNUMBER, value);
      }
    }

    /// <summary>
    /// FUNC_DEVICETAG_MAINNAME is distinct from FUNC_DEVICETAG_MAIN.
    /// </summary>
    public void set_FUNC_DEVICETAG_MAINNAME(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DEVICETAG_MAINNAME, index, pv);
    }

    public PropertyValue FUNC_DEVICETAG_MAINNAME
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DEVICETAG_MAINNAME, value);
      }
    }

    /// <summary>
    /// FUNC_DEVICETAG_NESTEDNAME, forwarded with its index.
    /// </summary>
    public void set_FUNC_DEVICETAG_NESTEDNAME(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DEVICETAG_NESTEDNAME, index, pv);
    }

    public PropertyValue FUNC_DEVICETAG_NESTEDNAME
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DEVICETAG_NESTEDNAME, value);
      }
    }

    /// <summary>
    /// Like FUNC_DEVICETAG_BYLEVEL, only the property is marked; this indexed method for
    /// FUNC_DEVICETAG_BYLEVEL_NAME raises no warning.
    /// </summary>
    public void set_FUNC_DEVICETAG_BYLEVEL_NAME(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_DEVICETAG_BYLEVEL_NAME, index, pv);
    }

    /// <summary>
    /// Marked obsolete and hidden from completion, so each assignment to this property warns at
    /// compile time while still calling setProp as usual.
    /// </summary>
    [System.Obsolete("This property is for internal use only.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_DEVICETAG_BYLEVEL_NAME
    {
      set
      {
        setProp(AnyPropertyId.FUNC_DEVICETAG_BYLEVEL_NAME, value);
      }
    }

    /// <summary>
    /// FUNC_ARTICLEPLACEMENT_USEGRIPPERFROMMACRO is stored as given. This class does not make the
    /// GRIPPERFROMMACRO_X and _Y writes depend on it.
    /// </summary>
    public void set_FUNC_ARTICLEPLACEMENT_USEGRIPPERFROMMACRO(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_USEGRIPPERFROMMACRO, index, pv);
    }

    public PropertyValue FUNC_ARTICLEPLACEMENT_USEGRIPPERFROMMACRO
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_USEGRIPPERFROMMACRO, value);
      }
    }

    /// <summary>
    /// X value of the GRIPPERFROMMACRO pair, an id separate from GRIPPEROFFSET_X.
    /// </summary>
    public void set_FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_X(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_X, index, pv);
    }

    public PropertyValue FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_X
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_X, value);
      }
    }

    /// <summary>
    /// Y value of the GRIPPERFROMMACRO pair.
    /// </summary>
    public void set_FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_Y(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_Y, index, pv);
    }

    public PropertyValue FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_Y
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_Y, value);
      }
    }

    /// <summary>
    /// Indexed write of FUNC_MODULE_ID.
    /// </summary>
    public void set_FUNC_MODULE_ID(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_MODULE_ID, index, pv);
    }

    public PropertyValue FUNC_MODULE_ID
    {
      set
      {
        setProp(AnyPropertyId.FUNC_MODULE_ID, value);
      }
    }

    /// <summary>
    /// Forwards FUNC_ARTICLEPLACEMENT_CAPTIONID.
    /// </summary>
    public void set_FUNC_ARTICLEPLACEMENT_CAPTIONID(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_CAPTIONID, index, pv);
    }

    public PropertyValue FUNC_ARTICLEPLACEMENT_CAPTIONID
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_CAPTIONID, value);
      }
    }

    /// <summary>
    /// FUNC_ARTICLEPLACEMENT_ROTATIONANGLE is passed through with no range or unit conversion here.
    /// </summary>
    public void set_FUNC_ARTICLEPLACEMENT_ROTATIONANGLE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_ROTATIONANGLE, index, pv);
    }

    public PropertyValue FUNC_ARTICLEPLACEMENT_ROTATIONANGLE
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_ROTATIONANGLE, value);
      }
    }

    /// <summary>
    /// XSIZE and YSIZE are independent ids, each needing its own write.
    /// </summary>
    public void set_FUNC_ARTICLEPLACEMENT_PLACEMENT_XSIZE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_PLACEMENT_XSIZE, index, pv);
    }

    public PropertyValue FUNC_ARTICLEPLACEMENT_PLACEMENT_XSIZE
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_PLACEMENT_XSIZE, value);
      }
    }

    /// <summary>
    /// Y counterpart of the placement size above.
    /// </summary>
    public void set_FUNC_ARTICLEPLACEMENT_PLACEMENT_YSIZE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_PLACEMENT_YSIZE, index, pv);
    }

    public PropertyValue FUNC_ARTICLEPLACEMENT_PLACEMENT_YSIZE
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_PLACEMENT_YSIZE, value);
      }
    }

    /// <summary>
    /// FUNC_ARTICLEPLACEMENT_DEVICE_TECHNICAL_CHARACTERISTIC is distinct from
    /// FUNC_TECHNICAL_CHARACTERISTIC.
    /// </summary>
    public void set_FUNC_ARTICLEPLACEMENT_DEVICE_TECHNICAL_CHARACTERISTIC(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_DEVICE_TECHNICAL_CHARACTERISTIC, index, pv);
    }

    public PropertyValue FUNC_ARTICLEPLACEMENT_DEVICE_TECHNICAL_CHARACTERISTIC
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_DEVICE_TECHNICAL_CHARACTERISTIC, value);
      }
    }

    /// <summary>
    /// Forwards FUNC_ARTICLEPLACEMENT_DEVICE_FUNCTIONDEFINITION.
    /// </summary>
    public void set_FUNC_ARTICLEPLACEMENT_DEVICE_FUNCTIONDEFINITION(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_DEVICE_FUNCTIONDEFINITION, index, pv);
    }

    public PropertyValue FUNC_ARTICLEPLACEMENT_DEVICE_FUNCTIONDEFINITION
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_DEVICE_FUNCTIONDEFINITION, value);
      }
    }

    /// <summary>
    /// FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE_MOUNTINGLOCATION is separate from FUNC_MOUNTINGLOCATION
    /// and FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE.
    /// </summary>
    public void set_FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE_MOUNTINGLOCATION(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE_MOUNTINGLOCATION, index, pv);
    }

    public PropertyValue FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE_MOUNTINGLOCATION
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE_MOUNTINGLOCATION, value);
      }
    }

    /// <summary>
    /// Indexed write of FUNC_ARTICLEPLACEMENT_DEVICE_FUNCTIONTEXT.
    /// </summary>
    public void set_FUNC_ARTICLEPLACEMENT_DEVICE_FUNCTIONTEXT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_DEVICE_FUNCTIONTEXT, index, pv);
    }

    public PropertyValue FUNC_ARTICLEPLACEMENT_DEVICE_FUNCTIONTEXT
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_DEVICE_FUNCTIONTEXT, value);
      }
    }

    /// <summary>
    /// FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE is distinct from ARTICLEREF_MOUNTINGPLATE later in the
    /// file.
    /// </summary>
    public void set_FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE, index, pv);
    }

    public PropertyValue FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE, value);
      }
    }

    /// <summary>
    /// FUNC_CRAFT and FUNC_SUBCRAFT are two separate keys.
    /// </summary>
    public void set_FUNC_CRAFT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_CRAFT, index, pv);
    }

    public PropertyValue FUNC_CRAFT
    {
      set
      {
        setProp(AnyPropertyId.FUNC_CRAFT, value);
      }
    }

    /// <summary>
    /// Forwards FUNC_SUBCRAFT with its index.
    /// </summary>
    public void set_FUNC_SUBCRAFT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_SUBCRAFT, index, pv);
    }

    public PropertyValue FUNC_SUBCRAFT
    {
      set
      {
        setProp(AnyPropertyId.FUNC_SUBCRAFT, value);
      }
    }

    /// <summary>
    /// First of five FUNC_ISPLACEDIN_ ids. Each is written directly; this class does not work them
    /// out from where anything is placed.
    /// </summary>
    public void set_FUNC_ISPLACEDIN_CIRCUIT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ISPLACEDIN_CIRCUIT, index, pv);
    }

    public PropertyValue FUNC_ISPLACEDIN_CIRCUIT
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ISPLACEDIN_CIRCUIT, value);
      }
    }

    /// <summary>
    /// FUNC_ISPLACEDIN_SINGLELINE, forwarded unchanged.
    /// </summary>
    public void set_FUNC_ISPLACEDIN_SINGLELINE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ISPLACEDIN_SINGLELINE, index, pv);
    }

    public PropertyValue FUNC_ISPLACEDIN_SINGLELINE
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ISPLACEDIN_SINGLELINE, value);
      }
    }

    /// <summary>
    /// Indexed write of FUNC_ISPLACEDIN_PAIRCROSSREFERENCE.
    /// </summary>
    public void set_FUNC_ISPLACEDIN_PAIRCROSSREFERENCE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ISPLACEDIN_PAIRCROSSREFERENCE, index, pv);
    }

    public PropertyValue FUNC_ISPLACEDIN_PAIRCROSSREFERENCE
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ISPLACEDIN_PAIRCROSSREFERENCE, value);
      }
    }

    /// <summary>
    /// FUNC_ISPLACEDIN_OVERVIEW pair, forwarding only.
    /// </summary>
    public void set_FUNC_ISPLACEDIN_OVERVIEW(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ISPLACEDIN_OVERVIEW, index, pv);
    }

    public PropertyValue FUNC_ISPLACEDIN_OVERVIEW
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ISPLACEDIN_OVERVIEW, value);
      }
    }

    /// <summary>
    /// Last of the five FUNC_ISPLACEDIN_ ids.
    /// </summary>
    public void set_FUNC_ISPLACEDIN_PROCESSANDINSTDIAGRAM(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ISPLACEDIN_PROCESSANDINSTDIAGRAM, index, pv);
    }

    public PropertyValue FUNC_ISPLACEDIN_PROCESSANDINSTDIAGRAM
    {
      set
      {
        setProp(AnyPropertyId.FUNC_ISPLACEDIN_PROCESSANDINSTDIAGRAM, value);
      }
    }

    /// <summary>
    /// Start of the ARTICLEREF_ and ARTICLE_ ids. The two prefixes are mixed in the order below,
    /// and every pair still forwards exactly as above.
    /// </summary>
    public void set_ARTICLEREF_IDENTNAME(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_IDENTNAME, index, pv);
    }

    public PropertyValue ARTICLEREF_IDENTNAME
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_IDENTNAME, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLEREF_PARTNO.
    /// </summary>
    public void set_ARTICLEREF_PARTNO(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_PARTNO, index, pv);
    }

    public PropertyValue ARTICLEREF_PARTNO
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_PARTNO, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_COUNT is stored as given. This class does not check it against the PLACED or
    /// NOTPLACED counts that follow.
    /// </summary>
    public void set_ARTICLEREF_COUNT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_COUNT, index, pv);
    }

    public PropertyValue ARTICLEREF_COUNT
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_COUNT, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_COUNT_PLACED is written independently of ARTICLEREF_COUNT.
    /// </summary>
    public void set_ARTICLEREF_COUNT_PLACED(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_COUNT_PLACED, index, pv);
    }

    public PropertyValue ARTICLEREF_COUNT_PLACED
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_COUNT_PLACED, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_COUNT_NOTPLACED is not computed as COUNT minus COUNT_PLACED here; it is forwarded
    /// like any other value.
    /// </summary>
    public void set_ARTICLEREF_COUNT_NOTPLACED(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_COUNT_NOTPLACED, index, pv);
    }

    public PropertyValue ARTICLEREF_COUNT_NOTPLACED
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_COUNT_NOTPLACED, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_MOUNTINGPLATE, separate from FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE.
    /// </summary>
    public void set_ARTICLEREF_MOUNTINGPLATE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_MOUNTINGPLATE, index, pv);
    }

    public PropertyValue ARTICLEREF_MOUNTINGPLATE
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_MOUNTINGPLATE, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLEREF_PARTTYPE.
    /// </summary>
    public void set_ARTICLEREF_PARTTYPE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_PARTTYPE, index, pv);
    }

    public PropertyValue ARTICLEREF_PARTTYPE
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_PARTTYPE, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLEREF_POSNR.
    /// </summary>
    public void set_ARTICLEREF_POSNR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_POSNR, index, pv);
    }

    public PropertyValue ARTICLEREF_POSNR
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_POSNR, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_VARIANT is distinct from ARTICLEREF_ASSEMBLYVARIANT below.
    /// </summary>
    public void set_ARTICLEREF_VARIANT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_VARIANT, index, pv);
    }

    public PropertyValue ARTICLEREF_VARIANT
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_VARIANT, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLEREF_FUNCTIONGROUP with its index.
    /// </summary>
    public void set_ARTICLEREF_FUNCTIONGROUP(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_FUNCTIONGROUP, index, pv);
    }

    public PropertyValue ARTICLEREF_FUNCTIONGROUP
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_FUNCTIONGROUP, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_PIECETYPE pair, forwarding only.
    /// </summary>
    public void set_ARTICLEREF_PIECETYPE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_PIECETYPE, index, pv);
    }

    public PropertyValue ARTICLEREF_PIECETYPE
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_PIECETYPE, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLEREF_ASSIGNMENT.
    /// </summary>
    public void set_ARTICLEREF_ASSIGNMENT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_ASSIGNMENT, index, pv);
    }

    public PropertyValue ARTICLEREF_ASSIGNMENT
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_ASSIGNMENT, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_ASSEMBLY is separate from ARTICLEREF_ASSEMBLYSTRUCTURE and
    /// ARTICLEREF_ASSEMBLYVARIANT.
    /// </summary>
    public void set_ARTICLEREF_ASSEMBLY(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_ASSEMBLY, index, pv);
    }

    public PropertyValue ARTICLEREF_ASSEMBLY
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_ASSEMBLY, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLEREF_MODULE_PART.
    /// </summary>
    public void set_ARTICLEREF_MODULE_PART(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_MODULE_PART, index, pv);
    }

    public PropertyValue ARTICLEREF_MODULE_PART
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_MODULE_PART, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_SUPPRESSINPARTSLIST is stored as given; nothing in this class acts on it.
    /// </summary>
    public void set_ARTICLEREF_SUPPRESSINPARTSLIST(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_SUPPRESSINPARTSLIST, index, pv);
    }

    public PropertyValue ARTICLEREF_SUPPRESSINPARTSLIST
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_SUPPRESSINPARTSLIST, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLEREF_PROJECTARTICLE.
    /// </summary>
    public void set_ARTICLEREF_PROJECTARTICLE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_PROJECTARTICLE, index, pv);
    }

    public PropertyValue ARTICLEREF_PROJECTARTICLE
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_PROJECTARTICLE, value);
      }
    }

    /// <summary>
    /// ARTICLE_PARTIAL_LENGTH, _VALUE, _UNIT and the project-unit forms are all separate ids. This
    /// class performs no unit conversion between them, so each must be written on its own.
    /// </summary>
    public void set_ARTICLE_PARTIAL_LENGTH(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_PARTIAL_LENGTH, index, pv);
    }

    public PropertyValue ARTICLE_PARTIAL_LENGTH
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_PARTIAL_LENGTH, value);
      }
    }

    /// <summary>
    /// ARTICLE_PARTIAL_LENGTH_VALUE is forwarded without reference to the _UNIT id.
    /// </summary>
    public void set_ARTICLE_PARTIAL_LENGTH_VALUE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_PARTIAL_LENGTH_VALUE, index, pv);
    }

    public PropertyValue ARTICLE_PARTIAL_LENGTH_VALUE
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_PARTIAL_LENGTH_VALUE, value);
      }
    }

    /// <summary>
    /// ARTICLE_PARTIAL_LENGTH_UNIT, written independently.
    /// </summary>
    public void set_ARTICLE_PARTIAL_LENGTH_UNIT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_PARTIAL_LENGTH_UNIT, index, pv);
    }

    public PropertyValue ARTICLE_PARTIAL_LENGTH_UNIT
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_PARTIAL_LENGTH_UNIT, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLEREF_ADDITIONAL_TEXTFIELD.
    /// </summary>
    public void set_ARTICLEREF_ADDITIONAL_TEXTFIELD(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_ADDITIONAL_TEXTFIELD, index, pv);
    }

    public PropertyValue ARTICLEREF_ADDITIONAL_TEXTFIELD
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_ADDITIONAL_TEXTFIELD, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_ADDITIONAL_BOOLFIELD takes a PropertyValue like every other member. No bool-typed
    /// overload exists here, so any type check happens in the base class.
    /// </summary>
    public void set_ARTICLEREF_ADDITIONAL_BOOLFIELD(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_ADDITIONAL_BOOLFIELD, index, pv);
    }

    public PropertyValue ARTICLEREF_ADDITIONAL_BOOLFIELD
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_ADDITIONAL_BOOLFIELD, value);
      }
    }

    /// <summary>
    /// ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT is not converted from ARTICLE_PARTIAL_LENGTH here.
    /// </summary>
    public void set_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT, index, pv);
    }

    public PropertyValue ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT, value);
      }
    }

    /// <summary>
    /// ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT, a key separate from the IN_PROJECT_UNIT one.
    /// </summary>
    public void set_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT, index, pv);
    }

    public PropertyValue ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT, value);
      }
    }

    /// <summary>
    /// ARTICLE_QUANTITY_IN_PROJECT_UNIT is forwarded as given.
    /// </summary>
    public void set_ARTICLE_QUANTITY_IN_PROJECT_UNIT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_QUANTITY_IN_PROJECT_UNIT, index, pv);
    }

    public PropertyValue ARTICLE_QUANTITY_IN_PROJECT_UNIT
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_QUANTITY_IN_PROJECT_UNIT, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLEREF_ARTICLEDEFINITION.
    /// </summary>
    public void set_ARTICLEREF_ARTICLEDEFINITION(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_ARTICLEDEFINITION, index, pv);
    }

    public PropertyValue ARTICLEREF_ARTICLEDEFINITION
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_ARTICLEDEFINITION, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_COUNT_NOTPLACED_3D is a separate id from ARTICLEREF_COUNT_NOTPLACED.
    /// </summary>
    public void set_ARTICLEREF_COUNT_NOTPLACED_3D(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_COUNT_NOTPLACED_3D, index, pv);
    }

    public PropertyValue ARTICLEREF_COUNT_NOTPLACED_3D
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_COUNT_NOTPLACED_3D, value);
      }
    }

    /// <summary>
    /// ARTICLE_PARTIAL_LENGTH_FULL is written directly, not assembled from the VALUE and UNIT ids.
    /// </summary>
    public void set_ARTICLE_PARTIAL_LENGTH_FULL(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_PARTIAL_LENGTH_FULL, index, pv);
    }

    public PropertyValue ARTICLE_PARTIAL_LENGTH_FULL
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_PARTIAL_LENGTH_FULL, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLEREF_ASSEMBLYSTRUCTURE.
    /// </summary>
    public void set_ARTICLEREF_ASSEMBLYSTRUCTURE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_ASSEMBLYSTRUCTURE, index, pv);
    }

    public PropertyValue ARTICLEREF_ASSEMBLYSTRUCTURE
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_ASSEMBLYSTRUCTURE, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_ASSEMBLYVARIANT is distinct from ARTICLEREF_VARIANT.
    /// </summary>
    public void set_ARTICLEREF_ASSEMBLYVARIANT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_ASSEMBLYVARIANT, index, pv);
    }

    public PropertyValue ARTICLEREF_ASSEMBLYVARIANT
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_ASSEMBLYVARIANT, value);
      }
    }

    /// <summary>
    /// MESSAGEMGMT_MESSAGES is forwarded like the article ids; this class adds no message handling.
    /// </summary>
    public void set_MESSAGEMGMT_MESSAGES(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.MESSAGEMGMT_MESSAGES, index, pv);
    }

    public PropertyValue MESSAGEMGMT_MESSAGES
    {
      set
      {
        setProp(AnyPropertyId.MESSAGEMGMT_MESSAGES, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLE_TYPENR.
    /// </summary>
    public void set_ARTICLE_TYPENR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_TYPENR, index, pv);
    }

    public PropertyValue ARTICLE_TYPENR
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_TYPENR, value);
      }
    }

    /// <summary>
    /// ARTICLE_ORDERNR pair, forwarding only.
    /// </summary>
    public void set_ARTICLE_ORDERNR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_ORDERNR, index, pv);
    }

    public PropertyValue ARTICLE_ORDERNR
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_ORDERNR, value);
      }
    }

    /// <summary>
    /// ARTICLE_DESCR1 to ARTICLE_DESCR3 are three separate ids.
    /// </summary>
    public void set_ARTICLE_DESCR1(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_DESCR1, index, pv);
    }

    public PropertyValue ARTICLE_DESCR1
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_DESCR1, value);
      }
    }

    /// <summary>
    /// Second of the three ARTICLE_DESCR ids.
    /// </summary>
    public void set_ARTICLE_DESCR2(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_DESCR2, index, pv);
    }

    public PropertyValue ARTICLE_DESCR2
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_DESCR2, value);
      }
    }

    /// <summary>
    /// Last of the three ARTICLE_DESCR ids.
    /// </summary>
    public void set_ARTICLE_DESCR3(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_DESCR3, index, pv);
    }

    public PropertyValue ARTICLE_DESCR3
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_DESCR3, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLE_MANUFACTURER.
    /// </summary>
    public void set_ARTICLE_MANUFACTURER(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_MANUFACTURER, index, pv);
    }

    public PropertyValue ARTICLE_MANUFACTURER
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_MANUFACTURER, value);
      }
    }

    /// <summary>
    /// ARTICLE_SUPPLIER is separate from ARTICLE_MANUFACTURER.
    /// </summary>
    public void set_ARTICLE_SUPPLIER(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SUPPLIER, index, pv);
    }

    public PropertyValue ARTICLE_SUPPLIER
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SUPPLIER, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLE_NOTE.
    /// </summary>
    public void set_ARTICLE_NOTE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_NOTE, index, pv);
    }

    public PropertyValue ARTICLE_NOTE
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_NOTE, value);
      }
    }

    /// <summary>
    /// ARTICLE_MACRO is distinct from ARTICLE_MACRONAME and ARTICLE_GROUPSYMBOLMACRO.
    /// </summary>
    public void set_ARTICLE_MACRO(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_MACRO, index, pv);
    }

    public PropertyValue ARTICLE_MACRO
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_MACRO, value);
      }
    }

    /// <summary>
    /// ARTICLE_HEIGHT, WIDTH and DEPTH are three independent ids, with no unit handling here.
    /// </summary>
    public void set_ARTICLE_HEIGHT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_HEIGHT, index, pv);
    }

    public PropertyValue ARTICLE_HEIGHT
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_HEIGHT, value);
      }
    }

    /// <summary>
    /// Width counterpart, forwarded the same way.
    /// </summary>
    public void set_ARTICLE_WIDTH(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_WIDTH, index, pv);
    }

    public PropertyValue ARTICLE_WIDTH
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_WIDTH, value);
      }
    }

    /// <summary>
    /// Depth counterpart, forwarded the same way.
    /// </summary>
    public void set_ARTICLE_DEPTH(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_DEPTH, index, pv);
    }

    public PropertyValue ARTICLE_DEPTH
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_DEPTH, value);
      }
    }

    /// <summary>
    /// ARTICLE_MACRONAME, separate from ARTICLE_MACRO.
    /// </summary>
    public void set_ARTICLE_MACRONAME(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_MACRONAME, index, pv);
    }

    public PropertyValue ARTICLE_MACRONAME
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_MACRONAME, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLE_MOUNTINGSITE.
    /// </summary>
    public void set_ARTICLE_MOUNTINGSITE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_MOUNTINGSITE, index, pv);
    }

    public PropertyValue ARTICLE_MOUNTINGSITE
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_MOUNTINGSITE, value);
      }
    }

    /// <summary>
    /// ARTICLE_PRODUCTSUBGROUP is one of three group ids, with PRODUCTGROUP and PRODUCTTOPGROUP,
    /// and none is derived from another here.
    /// </summary>
    public void set_ARTICLE_PRODUCTSUBGROUP(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_PRODUCTSUBGROUP, index, pv);
    }

    public PropertyValue ARTICLE_PRODUCTSUBGROUP
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_PRODUCTSUBGROUP, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLE_PRODUCTGROUP.
    /// </summary>
    public void set_ARTICLE_PRODUCTGROUP(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_PRODUCTGROUP, index, pv);
    }

    public PropertyValue ARTICLE_PRODUCTGROUP
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_PRODUCTGROUP, value);
      }
    }

    /// <summary>
    /// ARTICLE_PICTUREFILE is stored as given; no file is opened or checked here.
    /// </summary>
    public void set_ARTICLE_PICTUREFILE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_PICTUREFILE, index, pv);
    }

    public PropertyValue ARTICLE_PICTUREFILE
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_PICTUREFILE, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLE_ERPNR.
    /// </summary>
    public void set_ARTICLE_ERPNR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_ERPNR, index, pv);
    }

    public PropertyValue ARTICLE_ERPNR
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_ERPNR, value);
      }
    }

    /// <summary>
    /// ARTICLE_WEIGHT_DISPLAY_UNIT is forwarded without conversion.
    /// </summary>
    public void set_ARTICLE_WEIGHT_DISPLAY_UNIT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_WEIGHT_DISPLAY_UNIT, index, pv);
    }

    public PropertyValue ARTICLE_WEIGHT_DISPLAY_UNIT
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_WEIGHT_DISPLAY_UNIT, value);
      }
    }

    /// <summary>
    /// ARTICLE_UNIQUEID is passed through; this class does not generate or check uniqueness.
    /// </summary>
    public void set_ARTICLE_UNIQUEID(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_UNIQUEID, index, pv);
    }

    public PropertyValue ARTICLE_UNIQUEID
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_UNIQUEID, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLE_CABLEDESIGNATION.
    /// </summary>
    public void set_ARTICLE_CABLEDESIGNATION(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_CABLEDESIGNATION, index, pv);
    }

    public PropertyValue ARTICLE_CABLEDESIGNATION
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_CABLEDESIGNATION, value);
      }
    }

    /// <summary>
    /// ARTICLE_SALESPRICE_1 and _2 are two separate ids.
    /// </summary>
    public void set_ARTICLE_SALESPRICE_1(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SALESPRICE_1, index, pv);
    }

    public PropertyValue ARTICLE_SALESPRICE_1
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SALESPRICE_1, value);
      }
    }

    /// <summary>
    /// Second sales price id, forwarded the same way.
    /// </summary>
    public void set_ARTICLE_SALESPRICE_2(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SALESPRICE_2, index, pv);
    }

    public PropertyValue ARTICLE_SALESPRICE_2
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SALESPRICE_2, value);
      }
    }

    /// <summary>
    /// ARTICLE_PRODUCTTOPGROUP, the third product group id.
    /// </summary>
    public void set_ARTICLE_PRODUCTTOPGROUP(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_PRODUCTTOPGROUP, index, pv);
    }

    public PropertyValue ARTICLE_PRODUCTTOPGROUP
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_PRODUCTTOPGROUP, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLE_WEAR.
    /// </summary>
    public void set_ARTICLE_WEAR(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_WEAR, index, pv);
    }

    public PropertyValue ARTICLE_WEAR
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_WEAR, value);
      }
    }

    /// <summary>
    /// ARTICLE_SPARE pair, forwarding only.
    /// </summary>
    public void set_ARTICLE_SPARE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SPARE, index, pv);
    }

    public PropertyValue ARTICLE_SPARE
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SPARE, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLE_MAINTENANCE.
    /// </summary>
    public void set_ARTICLE_MAINTENANCE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_MAINTENANCE, index, pv);
    }

    public PropertyValue ARTICLE_MAINTENANCE
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_MAINTENANCE, value);
      }
    }

    /// <summary>
    /// ARTICLE_LIFETIME is stored as given, with no range check here.
    /// </summary>
    public void set_ARTICLE_LIFETIME(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_LIFETIME, index, pv);
    }

    public PropertyValue ARTICLE_LIFETIME
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_LIFETIME, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLE_STRESS.
    /// </summary>
    public void set_ARTICLE_STRESS(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_STRESS, index, pv);
    }

    public PropertyValue ARTICLE_STRESS
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_STRESS, value);
      }
    }

    /// <summary>
    /// ARTICLE_USAGE pair, forwarding only.
    /// </summary>
    public void set_ARTICLE_USAGE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_USAGE, index, pv);
    }

    public PropertyValue ARTICLE_USAGE
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_USAGE, value);
      }
    }

    /// <summary>
    /// ARTICLE_GROUPSYMBOLMACRO, separate from ARTICLE_MACRO.
    /// </summary>
    public void set_ARTICLE_GROUPSYMBOLMACRO(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_GROUPSYMBOLMACRO, index, pv);
    }

    public PropertyValue ARTICLE_GROUPSYMBOLMACRO
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_GROUPSYMBOLMACRO, value);
      }
    }

    /// <summary>
    /// ARTICLE_FREE_DATA_ ids: DESCRIPTION, VALUE, UNIT, FULL, IDENTNAME and NEWVALUE are all
    /// separate keys and are written independently.
    /// </summary>
    public void set_ARTICLE_FREE_DATA_DESCRIPTION(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_FREE_DATA_DESCRIPTION, index, pv);
    }

    public PropertyValue ARTICLE_FREE_DATA_DESCRIPTION
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_FREE_DATA_DESCRIPTION, value);
      }
    }

    /// <summary>
    /// ARTICLE_FREE_DATA_VALUE is distinct from ARTICLE_FREE_DATA_NEWVALUE.
    /// </summary>
    public void set_ARTICLE_FREE_DATA_VALUE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_FREE_DATA_VALUE, index, pv);
    }

    public PropertyValue ARTICLE_FREE_DATA_VALUE
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_FREE_DATA_VALUE, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLE_FREE_DATA_UNIT.
    /// </summary>
    public void set_ARTICLE_FREE_DATA_UNIT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_FREE_DATA_UNIT, index, pv);
    }

    public PropertyValue ARTICLE_FREE_DATA_UNIT
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_FREE_DATA_UNIT, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLE_IDENTCODE.
    /// </summary>
    public void set_ARTICLE_IDENTCODE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_IDENTCODE, index, pv);
    }

    public PropertyValue ARTICLE_IDENTCODE
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_IDENTCODE, value);
      }
    }

    /// <summary>
    /// ARTICLE_IDENTTYPE, separate from ARTICLE_IDENTCODE.
    /// </summary>
    public void set_ARTICLE_IDENTTYPE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_IDENTTYPE, index, pv);
    }

    public PropertyValue ARTICLE_IDENTTYPE
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_IDENTTYPE, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLE_REPORT_IDENTIFIER.
    /// </summary>
    public void set_ARTICLE_REPORT_IDENTIFIER(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_REPORT_IDENTIFIER, index, pv);
    }

    public PropertyValue ARTICLE_REPORT_IDENTIFIER
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_REPORT_IDENTIFIER, value);
      }
    }

    /// <summary>
    /// ARTICLE_EXTERNAL_PLACEMENT pair, forwarding only.
    /// </summary>
    public void set_ARTICLE_EXTERNAL_PLACEMENT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_EXTERNAL_PLACEMENT, index, pv);
    }

    public PropertyValue ARTICLE_EXTERNAL_PLACEMENT
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_EXTERNAL_PLACEMENT, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLE_REPORT_SYMBOL.
    /// </summary>
    public void set_ARTICLE_REPORT_SYMBOL(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_REPORT_SYMBOL, index, pv);
    }

    public PropertyValue ARTICLE_REPORT_SYMBOL
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_REPORT_SYMBOL, value);
      }
    }

    /// <summary>
    /// ARTICLE_FREE_DATA_FULL is written directly, not built from the DESCRIPTION, VALUE and UNIT
    /// ids.
    /// </summary>
    public void set_ARTICLE_FREE_DATA_FULL(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_FREE_DATA_FULL, index, pv);
    }

    public PropertyValue ARTICLE_FREE_DATA_FULL
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_FREE_DATA_FULL, value);
      }
    }

    /// <summary>
    /// ARTICLE_DISCONTINUED is forwarded as given; this class does not block other writes based on
    /// it.
    /// </summary>
    public void set_ARTICLE_DISCONTINUED(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_DISCONTINUED, index, pv);
    }

    public PropertyValue ARTICLE_DISCONTINUED
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_DISCONTINUED, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLEREF_PARTSLISTGROUP.
    /// </summary>
    public void set_ARTICLEREF_PARTSLISTGROUP(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_PARTSLISTGROUP, index, pv);
    }

    public PropertyValue ARTICLEREF_PARTSLISTGROUP
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_PARTSLISTGROUP, value);
      }
    }

    /// <summary>
    /// ARTICLE_FREE_DATA_IDENTNAME, another separate FREE_DATA key.
    /// </summary>
    public void set_ARTICLE_FREE_DATA_IDENTNAME(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_FREE_DATA_IDENTNAME, index, pv);
    }

    public PropertyValue ARTICLE_FREE_DATA_IDENTNAME
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_FREE_DATA_IDENTNAME, value);
      }
    }

    /// <summary>
    /// ARTICLE_FREE_DATA_NEWVALUE is distinct from ARTICLE_FREE_DATA_VALUE.
    /// </summary>
    public void set_ARTICLE_FREE_DATA_NEWVALUE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_FREE_DATA_NEWVALUE, index, pv);
    }

    public PropertyValue ARTICLE_FREE_DATA_NEWVALUE
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_FREE_DATA_NEWVALUE, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLE_CPMS_GUID; the value is not parsed or checked here.
    /// </summary>
    public void set_ARTICLE_CPMS_GUID(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_CPMS_GUID, index, pv);
    }

    public PropertyValue ARTICLE_CPMS_GUID
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_CPMS_GUID, value);
      }
    }

    /// <summary>
    /// EDITINGAREA_CRAFT is separate from FUNC_CRAFT and ARTICLEREF_CRAFT.
    /// </summary>
    public void set_EDITINGAREA_CRAFT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.EDITINGAREA_CRAFT, index, pv);
    }

    public PropertyValue EDITINGAREA_CRAFT
    {
      set
      {
        setProp(AnyPropertyId.EDITINGAREA_CRAFT, value);
      }
    }

    /// <summary>
    /// Forwards HARNESS_NAME.
    /// </summary>
    public void set_HARNESS_NAME(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.HARNESS_NAME, index, pv);
    }

    public PropertyValue HARNESS_NAME
    {
      set
      {
        setProp(AnyPropertyId.HARNESS_NAME, value);
      }
    }

    /// <summary>
    /// FUNCTION3D_MOUNTINGLOCATION_AUTOMATIC is written like any other id; nothing here sets it
    /// automatically.
    /// </summary>
    public void set_FUNCTION3D_MOUNTINGLOCATION_AUTOMATIC(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNCTION3D_MOUNTINGLOCATION_AUTOMATIC, index, pv);
    }

    public PropertyValue FUNCTION3D_MOUNTINGLOCATION_AUTOMATIC
    {
      set
      {
        setProp(AnyPropertyId.FUNCTION3D_MOUNTINGLOCATION_AUTOMATIC, value);
      }
    }

    /// <summary>
    /// First of twenty numbered custom supplementary fields. The set_ methods carry no attribute,
    /// so these indexed calls compile without warning while each property form is marked obsolete.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD01(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD01, index, pv);
    }

    /// <summary>
    /// Using this property warns with the quoted message and it is hidden from completion. The
    /// assignment still forwards to setProp unchanged, as for the nineteen marked properties that
    /// follow.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD01
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD01, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD02, with no warning.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD02(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD02, index, pv);
    }

    /// <summary>
    /// Same obsolete marking and hiding as field 01.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD02
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD02, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD03 with its index.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD03(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD03, index, pv);
    }

    /// <summary>
    /// Marked like the other custom supplementary fields.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD03
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD03, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD04.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD04(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD04, index, pv);
    }

    /// <summary>
    /// Obsolete and hidden, same as its neighbours.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD04
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD04, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD05.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD05(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD05, index, pv);
    }

    /// <summary>
    /// Marked obsolete and hidden.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD05
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD05, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD06.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD06(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD06, index, pv);
    }

    /// <summary>
    /// Same attributes as the other custom fields.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD06
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD06, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD07.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD07(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD07, index, pv);
    }

    /// <summary>
    /// Marked obsolete and hidden.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD07
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD07, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD08.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD08(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD08, index, pv);
    }

    /// <summary>
    /// Same obsolete marking.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD08
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD08, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD09.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD09(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD09, index, pv);
    }

    /// <summary>
    /// Marked obsolete and hidden.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD09
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD09, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD10.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD10(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD10, index, pv);
    }

    /// <summary>
    /// Same attributes as field 01.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD10
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD10, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD11.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD11(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD11, index, pv);
    }

    /// <summary>
    /// Marked obsolete and hidden.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD11
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD11, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD12.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD12(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD12, index, pv);
    }

    /// <summary>
    /// Same obsolete marking.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD12
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD12, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD13.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD13(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD13, index, pv);
    }

    /// <summary>
    /// Marked obsolete and hidden.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD13
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD13, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD14.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD14(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD14, index, pv);
    }

    /// <summary>
    /// Same attributes as its neighbours.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD14
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD14, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD15.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD15(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD15, index, pv);
    }

    /// <summary>
    /// Marked obsolete and hidden.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD15
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD15, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD16.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD16(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD16, index, pv);
    }

    /// <summary>
    /// Same obsolete marking.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD16
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD16, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD17.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD17(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD17, index, pv);
    }

    /// <summary>
    /// Marked obsolete and hidden.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD17
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD17, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD18.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD18(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD18, index, pv);
    }

    /// <summary>
    /// Same attributes as field 01.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD18
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD18, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD19.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD19(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD19, index, pv);
    }

    /// <summary>
    /// Marked obsolete and hidden.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD19
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD19, value);
      }
    }

    /// <summary>
    /// Twentieth and last custom supplementary field; no field 21 is declared.
    /// </summary>
    public void set_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD20(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD20, index, pv);
    }

    /// <summary>
    /// Last of the twenty obsolete, hidden custom field properties.
    /// </summary>
    [System.Obsolete("Please access user-defined properties by identifying name.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD20
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD20, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_HIERARCHY_1 to _5 are five separate ids, and this class enforces no
    /// relation between the levels.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_HIERARCHY_1(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_HIERARCHY_1, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_HIERARCHY_1
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_HIERARCHY_1, value);
      }
    }

    /// <summary>
    /// Second HIERARCHY level, forwarded with its index.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_HIERARCHY_2(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_HIERARCHY_2, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_HIERARCHY_2
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_HIERARCHY_2, value);
      }
    }

    /// <summary>
    /// Third HIERARCHY level.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_HIERARCHY_3(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_HIERARCHY_3, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_HIERARCHY_3
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_HIERARCHY_3, value);
      }
    }

    /// <summary>
    /// Fourth HIERARCHY level.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_HIERARCHY_4(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_HIERARCHY_4, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_HIERARCHY_4
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_HIERARCHY_4, value);
      }
    }

    /// <summary>
    /// Fifth and last HIERARCHY level.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_HIERARCHY_5(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_HIERARCHY_5, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_HIERARCHY_5
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_HIERARCHY_5, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_INPUT, OUTPUT and LOGIC are three independent ids.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_INPUT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_INPUT, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_INPUT
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_INPUT, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLE_SAFETYRELATED_OUTPUT.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_OUTPUT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_OUTPUT, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_OUTPUT
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_OUTPUT, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLE_SAFETYRELATED_LOGIC.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_LOGIC(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_LOGIC, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_LOGIC
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_LOGIC, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_PL is stored as given, with no value check here.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_PL(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_PL, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_PL
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_PL, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLE_SAFETYRELATED_SILCL.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_SILCL(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_SILCL, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_SILCL
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_SILCL, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_PFHD is passed through without range or format checks.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_PFHD(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_PFHD, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_PFHD
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_PFHD, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLE_SAFETYRELATED_TMT1.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_TMT1(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_TMT1, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_TMT1
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_TMT1, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_MTTFD is separate from ARTICLE_SAFETYRELATED_MTTF, and neither is
    /// derived from the other here.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_MTTFD(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_MTTFD, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_MTTFD
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_MTTFD, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLE_SAFETYRELATED_LAMBDAD; no value is computed from related ids.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_LAMBDAD(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_LAMBDAD, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_LAMBDAD
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_LAMBDAD, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_MTTF, distinct from MTTFD and MTBF.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_MTTF(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_MTTF, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_MTTF
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_MTTF, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLE_SAFETYRELATED_MTBF.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_MTBF(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_MTBF, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_MTBF
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_MTBF, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLE_SAFETYRELATED_RDF.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_RDF(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_RDF, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_RDF
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_RDF, value);
      }
    }

    /// <summary>
    /// ARTICLE_SAFETYRELATED_B10 and B10D are two separate ids.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_B10(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_B10, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_B10
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_B10, value);
      }
    }

    /// <summary>
    /// B10D counterpart, forwarded independently.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_B10D(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_B10D, index, pv);
    }

    public PropertyValue ARTICLE_SAFETYRELATED_B10D
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_B10D, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLEREF_CONSTRUCTION_NAME with its index.
    /// </summary>
    public void set_ARTICLEREF_CONSTRUCTION_NAME(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CONSTRUCTION_NAME, index, pv);
    }

    public PropertyValue ARTICLEREF_CONSTRUCTION_NAME
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CONSTRUCTION_NAME, value);
      }
    }

    /// <summary>
    /// Only the property for ARTICLE_SAFETYRELATED_POSID is marked below; this indexed method
    /// compiles without warning.
    /// </summary>
    public void set_ARTICLE_SAFETYRELATED_POSID(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_POSID, index, pv);
    }

    /// <summary>
    /// Same internal-use marking as the FUNC_DEVICETAG_BYLEVEL properties: each use warns at
    /// compile time and the property is hidden from completion.
    /// </summary>
    [System.Obsolete("This property is for internal use only.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue ARTICLE_SAFETYRELATED_POSID
    {
      set
      {
        setProp(AnyPropertyId.ARTICLE_SAFETYRELATED_POSID, value);
      }
    }

    /// <summary>
    /// Indexed write of ARTICLEREF_TERMINALSORTCODE.
    /// </summary>
    public void set_ARTICLEREF_TERMINALSORTCODE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_TERMINALSORTCODE, index, pv);
    }

    public PropertyValue ARTICLEREF_TERMINALSORTCODE
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_TERMINALSORTCODE, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_CRAFT is separate from FUNC_CRAFT and EDITINGAREA_CRAFT.
    /// </summary>
    public void set_ARTICLEREF_CRAFT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_CRAFT, index, pv);
    }

    public PropertyValue ARTICLEREF_CRAFT
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_CRAFT, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_SUBCRAFT is distinct from FUNC_SUBCRAFT.
    /// </summary>
    public void set_ARTICLEREF_SUBCRAFT(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_SUBCRAFT, index, pv);
    }

    public PropertyValue ARTICLEREF_SUBCRAFT
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_SUBCRAFT, value);
      }
    }

    /// <summary>
    /// ARTICLEREF_USED_SAFETYRELATEDVALUE is stored as given; this class does not pick it from the
    /// SAFETYRELATED ids above.
    /// </summary>
    public void set_ARTICLEREF_USED_SAFETYRELATEDVALUE(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_USED_SAFETYRELATEDVALUE, index, pv);
    }

    public PropertyValue ARTICLEREF_USED_SAFETYRELATEDVALUE
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_USED_SAFETYRELATEDVALUE, value);
      }
    }

    /// <summary>
    /// The _NAME id is written separately from the value id above.
    /// </summary>
    public void set_ARTICLEREF_USED_SAFETYRELATEDVALUE_NAME(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_USED_SAFETYRELATEDVALUE_NAME, index, pv);
    }

    public PropertyValue ARTICLEREF_USED_SAFETYRELATEDVALUE_NAME
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_USED_SAFETYRELATEDVALUE_NAME, value);
      }
    }

    /// <summary>
    /// Forwards ARTICLEREF_HARNESSPROD_GUID; the value is not parsed here.
    /// </summary>
    public void set_ARTICLEREF_HARNESSPROD_GUID(int index, PropertyValue pv)
    {
      setProp(AnyPropertyId.ARTICLEREF_HARNESSPROD_GUID, index, pv);
    }

    public PropertyValue ARTICLEREF_HARNESSPROD_GUID
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_HARNESSPROD_GUID, value);
      }
    }

    /// <summary>
    /// Unlike every other member, the indexer's name carries no id: list[i] = pv always writes
    /// index i of ARTICLEREF_AML_GUID, so list[2] = pv forwards (ARTICLEREF_AML_GUID, 2, pv). It
    /// takes the place of a set_ARTICLEREF_AML_GUID method, which this class does not declare, and
    /// being set-only, list[i] cannot be read.
    /// </summary>
    public PropertyValue this[int index]
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_AML_GUID, index, value);
      }
    }

    /// <summary>
    /// Index-free write of ARTICLEREF_AML_GUID. Together with the indexer above, this id gets the
    /// same two write forms that every other id has.
    /// </summary>
    public PropertyValue ARTICLEREF_AML_GUID
    {
      set
      {
        setProp(AnyPropertyId.ARTICLEREF_AML_GUID, value);
      }
    }
  }
}
