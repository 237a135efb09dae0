/*
 * Routes writes of object properties to the base class's setProp, keyed by one AnyPropertyId
 * constant per member name. Most ids get a pair of members: a setter-only property that calls the
 * two-argument setProp(id, value), and a set_ method that calls the three-argument setProp(id,
 * index, pv) to write one indexed slot of the same id. The class keeps no fields of its own, so
 * nothing is cached, checked or derived here, and each value reaches setProp exactly as the caller
 * passed it. No member has a getter, so reading values back has to go through the base class.
 * Dispose only relays the disposing flag to the base class.
 */
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Planning
{
  /// <summary>
  /// Each member writes the AnyPropertyId whose name matches its own, so the id is fixed by the
  /// constant named in the body and not by the member's position. Adding a property means declaring
  /// both the setter and the set_ companion against the same constant. A mismatch between the two
  /// would not be caught by the compiler.
  /// </summary>
  public class SegmentTemplatePropertyList : StorableObjectPropertyList
  {
      /// <summary>
      /// obj goes to the base constructor unchanged and is not checked here, so a null obj gets
      /// whatever handling the base constructor gives it.
      /// </summary>
      public SegmentTemplatePropertyList(StorableObject obj) : base(obj)
      {
      }

      /// <summary>
      /// Creates the list without an object argument. The implicit parameterless base constructor
      /// is the only work done, since the body is empty.
      /// </summary>
      public SegmentTemplatePropertyList()
      {
      }

    /// <summary>
    /// The bool parameter carries MarshalAs(UnmanagedType.U1), which describes it as a one-byte
    /// boolean for marshaling. Together with HandleProcessCorruptedStateExceptions, it is part of
    /// this method's declared signature. Keep both in place if the override is edited.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // disposing is true for an explicit Dispose and false when called from the finalizer path. The
      // flag is passed through unchanged so the base class can tell the two apart, so do not merge
      // the branches into one call with a constant.
      if (disposing)
      {
        // The try block is empty, so the finally body is the only code in this branch. It runs
        // exactly once, and the method returns after it.
        try
        {}
        finally
        {
          // Passes true, the explicit-dispose value, on to the base class. The class owns no
          // fields, so the base call is all there is to release.
          base.Dispose(true);
        }
      }
      else
      {
        // Finalizer-path branch. As in the true branch, the work sits in a finally after an empty
        // try and is a single base call.
        try
        {}
        finally
        {
          // Passes false on to the base class. Nothing of this class's own is touched, since it
          // holds no state.
          base.Dispose(false);
        }
      }
    }
    /// <summary>
    /// Setter-only property. The statement list.DESIGNATION_PLANT_PART = pv becomes
    /// setProp(DESIGNATION_PLANT_PART, pv) with no index. Reading list.DESIGNATION_PLANT_PART does
    /// not compile, because no get accessor is declared.
    /// </summary>
    public PropertyValue DESIGNATION_PLANT_PART
    {
      // [param: In] applies InAttribute to the setter's implicit value parameter, marking it as
      // input-only for marshaling. The setter adds no logic beyond the single call.
      [param: In] set => setProp(AnyPropertyId.DESIGNATION_PLANT_PART, value);
    }

    /// <summary>
    /// Indexed companion of the property above, taking the index first and the value last. For
    /// example, set_DESIGNATION_PLANT_PART(2, pv) becomes setProp(DESIGNATION_PLANT_PART, 2, pv).
    /// There is no range check here, so a negative or very large index reaches setProp as given.
    /// </summary>
    [SpecialName]
    public void set_DESIGNATION_PLANT_PART([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DESIGNATION_PLANT_PART, index, pv);

    /// <summary>
    /// The location part follows the same two-call shape as the plant part. Only the AnyPropertyId
    /// constant differs, so writing one part here never changes another.
    /// </summary>
    public PropertyValue DESIGNATION_LOCATION_PART
    {
      [param: In] set => setProp(AnyPropertyId.DESIGNATION_LOCATION_PART, value);
    }

    /// <summary>
    /// Index form for the location part; the index is passed through without any adjustment or
    /// bounds test.
    /// </summary>
    [SpecialName]
    public void set_DESIGNATION_LOCATION_PART([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DESIGNATION_LOCATION_PART, index, pv);

    /// <summary>
    /// The property form writes the functional-assignment part without an index, through the
    /// two-argument overload.
    /// </summary>
    public PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT_PART
    {
      [param: In] set => setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT_PART, value);
    }

    /// <summary>
    /// Spread over several lines only for layout. It makes the same three-argument call as the
    /// one-line expression-bodied companions.
    /// </summary>
    [SpecialName]
    public void set_DESIGNATION_FUNCTIONALASSIGNMENT_PART(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT_PART, index, pv);
    }

    /// <summary>
    /// The place-of-installation part keeps the same pairing: the property takes the whole value,
    /// and the set_ method takes an indexed slot.
    /// </summary>
    public PropertyValue DESIGNATION_PLACEOFINSTALLATION_PART
    {
      [param: In] set => setProp(AnyPropertyId.DESIGNATION_PLACEOFINSTALLATION_PART, value);
    }

    [SpecialName]
    public void set_DESIGNATION_PLACEOFINSTALLATION_PART(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_PLACEOFINSTALLATION_PART, index, pv);
    }

    /// <summary>
    /// The document-type part is written through its own id, separate from the
    /// DMPLAOBJECT_DOCUMENTS ids further down.
    /// </summary>
    public PropertyValue DESIGNATION_DOCTYPE_PART
    {
      [param: In] set => setProp(AnyPropertyId.DESIGNATION_DOCTYPE_PART, value);
    }

    [SpecialName]
    public void set_DESIGNATION_DOCTYPE_PART([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DESIGNATION_DOCTYPE_PART, index, pv);

    /// <summary>
    /// The user-defined part is stored under a fixed AnyPropertyId here. This is unlike the custom
    /// supplementary fields below, whose Obsolete message points callers to access by identifying
    /// name instead.
    /// </summary>
    public PropertyValue DESIGNATION_USERDEFINED_PART
    {
      [param: In] set => setProp(AnyPropertyId.DESIGNATION_USERDEFINED_PART, value);
    }

    [SpecialName]
    public void set_DESIGNATION_USERDEFINED_PART([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DESIGNATION_USERDEFINED_PART, index, pv);

    /// <summary>
    /// The installation-number part takes a PropertyValue like every other member. No numeric
    /// conversion happens in this class despite the name.
    /// </summary>
    public PropertyValue DESIGNATION_INSTALLATIONNUMBER_PART
    {
      [param: In] set => setProp(AnyPropertyId.DESIGNATION_INSTALLATIONNUMBER_PART, value);
    }

    [SpecialName]
    public void set_DESIGNATION_INSTALLATIONNUMBER_PART(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.DESIGNATION_INSTALLATIONNUMBER_PART, index, pv);
    }

    /// <summary>
    /// The product part is the last of the DESIGNATION_*_PART ids in this class.
    /// </summary>
    public PropertyValue DESIGNATION_PRODUCT_PART
    {
      [param: In] set => setProp(AnyPropertyId.DESIGNATION_PRODUCT_PART, value);
    }

    [SpecialName]
    public void set_DESIGNATION_PRODUCT_PART([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DESIGNATION_PRODUCT_PART, index, pv);

    /// <summary>
    /// WRITEPROTECTED and WRITEPROTECTED_AUTOMATIC are separate ids. Setting one here does not
    /// touch the other, since each setter passes only its own constant.
    /// </summary>
    public PropertyValue WRITEPROTECTED
    {
      [param: In] set => setProp(AnyPropertyId.WRITEPROTECTED, value);
    }

    /// <summary>
    /// Indexed form of WRITEPROTECTED, passing index and pv through in that order.
    /// </summary>
    [SpecialName]
    public void set_WRITEPROTECTED([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.WRITEPROTECTED, index, pv);

    /// <summary>
    /// Setting this id leaves WRITEPROTECTED as it was, as far as this class is concerned. Any link
    /// between the two would have to come from setProp.
    /// </summary>
    public PropertyValue WRITEPROTECTED_AUTOMATIC
    {
      [param: In] set => setProp(AnyPropertyId.WRITEPROTECTED_AUTOMATIC, value);
    }

    [SpecialName]
    public void set_WRITEPROTECTED_AUTOMATIC([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.WRITEPROTECTED_AUTOMATIC, index, pv);

    /// <summary>
    /// Writes SYMB_PLTTYPE under the name exactly as it stands in AnyPropertyId. It is the only
    /// SYMB_ id in this class.
    /// </summary>
    public PropertyValue SYMB_PLTTYPE
    {
      [param: In] set => setProp(AnyPropertyId.SYMB_PLTTYPE, value);
    }

    [SpecialName]
    public void set_SYMB_PLTTYPE([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.SYMB_PLTTYPE, index, pv);

    /// <summary>
    /// The FUNC_ ids start here. Their declaration order is not alphabetical or numeric and has no
    /// effect on behaviour, because each member names its id directly.
    /// </summary>
    public PropertyValue FUNC_OUTPUTASSEMBLY
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_OUTPUTASSEMBLY, value);
    }

    [SpecialName]
    public void set_FUNC_OUTPUTASSEMBLY([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_OUTPUTASSEMBLY, index, pv);

    /// <summary>
    /// The comment id is a plain pass-through like the rest. The value is not trimmed or inspected
    /// before setProp receives it.
    /// </summary>
    public PropertyValue FUNC_COMMENT
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_COMMENT, value);
    }

    [SpecialName]
    public void set_FUNC_COMMENT([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_COMMENT, index, pv);

    /// <summary>
    /// First of the FUNC_ARTICLE_ ids, the largest group in this class. Each entry is again a
    /// setter plus an indexed set_ method.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_PARTNR
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_PARTNR, value);
    }

    /// <summary>
    /// An index addresses one slot of FUNC_ARTICLE_PARTNR. For example, set_FUNC_ARTICLE_PARTNR(0,
    /// pv) writes slot 0, while the property form writes without a slot.
    /// </summary>
    [SpecialName]
    public void set_FUNC_ARTICLE_PARTNR([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_PARTNR, index, pv);

    public PropertyValue FUNC_ARTICLE_VARIANT
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_VARIANT, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_VARIANT([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_VARIANT, index, pv);

    /// <summary>
    /// The value for the count id is passed as a PropertyValue with no conversion or range test, so
    /// zero or negative counts reach setProp unchanged.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_COUNT
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_COUNT, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_COUNT([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_COUNT, index, pv);

    public PropertyValue FUNC_ARTICLE_PARTTYPE
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_PARTTYPE, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_PARTTYPE([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_PARTTYPE, index, pv);

    /// <summary>
    /// The suppress-in-parts-list id takes whatever PropertyValue is given. No boolean check is
    /// made at this layer.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_SUPPRESSINPARTSLIST
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_SUPPRESSINPARTSLIST, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_SUPPRESSINPARTSLIST([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_SUPPRESSINPARTSLIST, index, pv);

    /// <summary>
    /// External document slots 1 to 3 are declared here. Slots 4 to 20 follow after
    /// FUNC_ARTICLE_DESCR3, and that split in the declaration order is only layout.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_1
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_1, value);
    }

    /// <summary>
    /// The index form of external document 1 still writes only the _1 id. The index selects a slot
    /// within that id, not a different document number.
    /// </summary>
    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_1([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_1, index, pv);

    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_2
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_2, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_2([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_2, index, pv);

    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_3
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_3, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_3([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_3, index, pv);

    /// <summary>
    /// FUNC_ARTICLE_DESCR1 and DESCR2 are followed by FUNC_BLOCK_FORMAT before DESCR3. The three
    /// description ids stay independent of one another.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_DESCR1
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_DESCR1, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_DESCR1([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_DESCR1, index, pv);

    public PropertyValue FUNC_ARTICLE_DESCR2
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_DESCR2, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_DESCR2([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_DESCR2, index, pv);

    /// <summary>
    /// FUNC_BLOCK_FORMAT has no ARTICLE in its name, unlike its neighbours, and it writes exactly
    /// that id as named.
    /// </summary>
    public PropertyValue FUNC_BLOCK_FORMAT
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_BLOCK_FORMAT, value);
    }

    [SpecialName]
    public void set_FUNC_BLOCK_FORMAT([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_BLOCK_FORMAT, index, pv);

    /// <summary>
    /// The third description id is declared after the block-format id. Moving declarations around
    /// would not change which id each member writes.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_DESCR3
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_DESCR3, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_DESCR3([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_DESCR3, index, pv);

    /// <summary>
    /// Resumes the external document series at 4. Each number from 4 to 20 has its own
    /// AnyPropertyId constant and its own pair of members.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_4
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_4, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_4([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_4, index, pv);

    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_5
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_5, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_5([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_5, index, pv);

    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_6
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_6, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_6([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_6, index, pv);

    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_7
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_7, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_7([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_7, index, pv);

    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_8
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_8, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_8([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_8, index, pv);

    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_9
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_9, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_9([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_9, index, pv);

    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_10
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_10, value);
    }

    /// <summary>
    /// From _10 on, the companions are laid out over several lines. The call is still the same
    /// three-argument setProp with the same argument order.
    /// </summary>
    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_10(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_10, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_11
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_11, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_11(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_11, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_12
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_12, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_12(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_12, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_13
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_13, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_13(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_13, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_14
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_14, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_14(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_14, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_15
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_15, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_15(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_15, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_16
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_16, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_16(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_16, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_17
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_17, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_17(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_17, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_18
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_18, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_18(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_18, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_19
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_19, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_19(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_19, index, pv);
    }

    /// <summary>
    /// External document 20 is the highest number in this series here. A 21st slot would need a new
    /// AnyPropertyId constant as well as both members.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_20
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_20, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_20(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_20, index, pv);
    }

    /// <summary>
    /// The construction id is a direct pass-through with no validation of the PropertyValue.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_CONSTRUCTION
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CONSTRUCTION, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CONSTRUCTION([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_CONSTRUCTION, index, pv);

    /// <summary>
    /// The used-safety-related-value id is written like any other. Nothing here ties it to
    /// DMPLAOBJECT_SAFETY_RELEVANT further down.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_USED_SAFETYRELATEDVALUE
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_USED_SAFETYRELATEDVALUE, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_USED_SAFETYRELATEDVALUE(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_USED_SAFETYRELATEDVALUE, index, pv);
    }

    /// <summary>
    /// The position-number id takes the value as given, so no numbering or renumbering is done in
    /// this class.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_POSNR
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_POSNR, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_POSNR([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_POSNR, index, pv);

    /// <summary>
    /// FUNC_CRAFT and FUNC_SUBCRAFT are independent ids. Setting the craft does not clear or set
    /// the subcraft.
    /// </summary>
    public PropertyValue FUNC_CRAFT
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_CRAFT, value);
    }

    [SpecialName]
    public void set_FUNC_CRAFT([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_CRAFT, index, pv);

    public PropertyValue FUNC_SUBCRAFT
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_SUBCRAFT, value);
    }

    [SpecialName]
    public void set_FUNC_SUBCRAFT([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_SUBCRAFT, index, pv);

    /// <summary>
    /// The function-group id keeps the usual pair: the property for an unindexed write and the set_
    /// method for an indexed one.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_FUNCTIONGROUP
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_FUNCTIONGROUP, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_FUNCTIONGROUP([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_FUNCTIONGROUP, index, pv);

    public PropertyValue FUNC_ARTICLE_PIECETYPE
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_PIECETYPE, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_PIECETYPE([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_PIECETYPE, index, pv);

    public PropertyValue FUNC_ARTICLE_ASSIGNMENT
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_ASSIGNMENT, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_ASSIGNMENT([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_ASSIGNMENT, index, pv);

    /// <summary>
    /// FUNC_ARTICLE_ASSEMBLY is a different id from FUNC_OUTPUTASSEMBLY,
    /// FUNC_ARTICLE_ASSEMBLY_STRUCTURE and FUNC_ARTICLE_ASSEMBLYVARIANT. Each writes only its own
    /// constant.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_ASSEMBLY
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_ASSEMBLY, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_ASSEMBLY([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_ASSEMBLY, index, pv);

    /// <summary>
    /// The spare, wear, lifetime, stress, usage and maintenance ids that follow are each written
    /// separately. The class derives none of them from another.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_SPARE
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_SPARE, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_SPARE([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_SPARE, index, pv);

    public PropertyValue FUNC_ARTICLE_WEAR
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_WEAR, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_WEAR([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_WEAR, index, pv);

    public PropertyValue FUNC_ARTICLE_LIFETIME
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_LIFETIME, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_LIFETIME([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_LIFETIME, index, pv);

    public PropertyValue FUNC_ARTICLE_STRESS
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_STRESS, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_STRESS([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_STRESS, index, pv);

    public PropertyValue FUNC_ARTICLE_USAGE
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_USAGE, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_USAGE([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_USAGE, index, pv);

    public PropertyValue FUNC_ARTICLE_MAINTENANCE
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_MAINTENANCE, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_MAINTENANCE([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_MAINTENANCE, index, pv);

    /// <summary>
    /// The text-field and bool-field ids both accept any PropertyValue. The type suggested by the
    /// name is not enforced in this class.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_ADDITIONAL_TEXTFIELD
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_ADDITIONAL_TEXTFIELD, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_ADDITIONAL_TEXTFIELD(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_ADDITIONAL_TEXTFIELD, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_ADDITIONAL_BOOLFIELD
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_ADDITIONAL_BOOLFIELD, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_ADDITIONAL_BOOLFIELD(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_ADDITIONAL_BOOLFIELD, index, pv);
    }

    /// <summary>
    /// The external-placement id is forwarded with its index exactly as received, like its
    /// neighbours.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_EXTERNAL_PLACEMENT
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_PLACEMENT, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_EXTERNAL_PLACEMENT(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_PLACEMENT, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_MOUNTINGSITE
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_MOUNTINGSITE, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_MOUNTINGSITE([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_MOUNTINGSITE, index, pv);

    /// <summary>
    /// The order-number, supplier and manufacturer ids are three separate writes. Setting one
    /// leaves the others untouched here.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_ORDERNR
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_ORDERNR, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_ORDERNR([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_ORDERNR, index, pv);

    public PropertyValue FUNC_ARTICLE_SUPPLIER
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_SUPPLIER, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_SUPPLIER([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_SUPPLIER, index, pv);

    public PropertyValue FUNC_ARTICLE_MANUFACTURER
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_MANUFACTURER, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_MANUFACTURER([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_MANUFACTURER, index, pv);

    /// <summary>
    /// The assembly-structure id is written as one value or as an indexed slot, with no structure
    /// parsing at this layer.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_ASSEMBLY_STRUCTURE
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_ASSEMBLY_STRUCTURE, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_ASSEMBLY_STRUCTURE(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_ASSEMBLY_STRUCTURE, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_ASSEMBLYVARIANT
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_ASSEMBLYVARIANT, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_ASSEMBLYVARIANT([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_ASSEMBLYVARIANT, index, pv);

    /// <summary>
    /// The only FUNC_ARTICLEREF_ id in this class. It is paired the same way as the FUNC_ARTICLE_
    /// members.
    /// </summary>
    public PropertyValue FUNC_ARTICLEREF_PARTSLISTGROUP
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLEREF_PARTSLISTGROUP, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLEREF_PARTSLISTGROUP(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLEREF_PARTSLISTGROUP, index, pv);
    }

    /// <summary>
    /// The partial-length family has six ids here: PARTIAL_LENGTH, _VALUE, _UNIT, _IN_PROJECT_UNIT,
    /// _WITH_PROJECT_UNIT and _FULL. This class computes none of them from the others, so writing
    /// _VALUE does not update _UNIT or _FULL.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_PARTIAL_LENGTH([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH, index, pv);

    public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_VALUE
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_VALUE, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_PARTIAL_LENGTH_VALUE(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_VALUE, index, pv);
    }

    /// <summary>
    /// The unit id is stored as its own value. No unit conversion of the matching _VALUE happens in
    /// this class.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_UNIT
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_UNIT, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_PARTIAL_LENGTH_UNIT(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_UNIT, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_NOTE
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_NOTE, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_NOTE([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_NOTE, index, pv);

    /// <summary>
    /// The project-unit variants are separate ids from the plain value and unit. A caller that
    /// writes one has to write any others it needs.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT, index, pv);
    }

    /// <summary>
    /// The quantity in the project unit is written as given, and no multiplication by a length or
    /// count happens here.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT, index, pv);
    }

    /// <summary>
    /// Obsolete with false makes the compiler issue a warning rather than an error when the
    /// property is used. EditorBrowsable(Never) hides it from IntelliSense completion, but it still
    /// compiles and still writes the id.
    /// </summary>
    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01, value);
    }

    /// <summary>
    /// Only the property carries Obsolete and EditorBrowsable. This set_ companion has neither, so
    /// calls through it compile without the warning.
    /// </summary>
    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02, index, pv);
    }

    /// <summary>
    /// Custom supplementary fields 01 to 07 run in sequence here. Fields 08 to 20 come after
    /// FUNC_ARTICLE_PARTIAL_LENGTH_FULL and FUNC_ARTICLE_ERPNR.
    /// </summary>
    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07, index, pv);
    }

    /// <summary>
    /// FUNC_ARTICLE_PARTIAL_LENGTH_FULL sits between custom fields 07 and 08 and belongs with the
    /// partial-length family above. It carries no Obsolete attribute.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_FULL
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_FULL, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_PARTIAL_LENGTH_FULL(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_FULL, index, pv);
    }

    /// <summary>
    /// The ERP-number id is an ordinary, non-obsolete member, even though it is declared among the
    /// obsolete custom fields.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_ERPNR
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_ERPNR, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_ERPNR([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.FUNC_ARTICLE_ERPNR, index, pv);

    /// <summary>
    /// The custom supplementary fields resume at 08 with the same attributes. As with 01 to 07,
    /// only the property form is marked.
    /// </summary>
    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18, index, pv);
    }

    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19, index, pv);
    }

    /// <summary>
    /// Custom field 20 is the last numbered supplementary field, and it follows the same
    /// warning-only Obsolete pattern.
    /// </summary>
    [Obsolete("Please access user-defined properties by identifying name.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20
    {
      [param: In] set => setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20, value);
    }

    [SpecialName]
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20, index, pv);
    }

    /// <summary>
    /// Marked with the internal-use message and hidden from the editor. Assigning it still calls
    /// setProp, because Obsolete(false) only produces a warning.
    /// </summary>
    [Obsolete("This property is for internal use only.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue DMPLAOBJECT_DISPLAYNAME
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_DISPLAYNAME, value);
    }

    /// <summary>
    /// The unmarked indexed companion of the internal display-name id is callable without any
    /// compiler warning.
    /// </summary>
    [SpecialName]
    public void set_DMPLAOBJECT_DISPLAYNAME([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_DISPLAYNAME, index, pv);

    /// <summary>
    /// The DMPLAOBJECT_ ids start here. From this point on, each member is again a plain
    /// pass-through of its own constant.
    /// </summary>
    public PropertyValue DMPLAOBJECT_DEFINITIONNAME
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_DEFINITIONNAME, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_DEFINITIONNAME([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_DEFINITIONNAME, index, pv);

    /// <summary>
    /// The designation and full-designation ids are separate. Writing this one does not rebuild
    /// DMPLAOBJECT_FULLDESIGNATION, since no member here joins values.
    /// </summary>
    public PropertyValue DMPLAOBJECT_DESIGNATION
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_DESIGNATION, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_DESIGNATION([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_DESIGNATION, index, pv);

    public PropertyValue DMPLAOBJECT_DESCRIPTION
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_DESCRIPTION, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_DESCRIPTION([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_DESCRIPTION, index, pv);

    public PropertyValue DMPLAOBJECT_TECHNICAL_DESCRIPTION
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_TECHNICAL_DESCRIPTION, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_TECHNICAL_DESCRIPTION([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_TECHNICAL_DESCRIPTION, index, pv);

    /// <summary>
    /// DMPLAOBJECT_DOCUMENTS is distinct from DMPLAOBJECT_DOCUMENTS_URL and
    /// DMPLAOBJECT_DOCUMENTS_DESIGNATION further down, and each is written alone.
    /// </summary>
    public PropertyValue DMPLAOBJECT_DOCUMENTS
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_DOCUMENTS, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_DOCUMENTS([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_DOCUMENTS, index, pv);

    /// <summary>
    /// DMPLAOBJECT_MACRO and DMPLAOBJECT_PLAMACRO, declared near the end, are two different ids.
    /// </summary>
    public PropertyValue DMPLAOBJECT_MACRO
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_MACRO, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_MACRO([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_MACRO, index, pv);

    public PropertyValue DMPLAOBJECT_FULLDESIGNATION
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_FULLDESIGNATION, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_FULLDESIGNATION([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_FULLDESIGNATION, index, pv);

    /// <summary>
    /// The power-requirement value is forwarded without unit or range handling.
    /// </summary>
    public PropertyValue DMPLAOBJECT_POWER_REQUIREMENT
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_POWER_REQUIREMENT, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_POWER_REQUIREMENT([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_POWER_REQUIREMENT, index, pv);

    /// <summary>
    /// The planning, building and programming time ids are independent values. Nothing in this
    /// class sums or compares them.
    /// </summary>
    public PropertyValue DMPLAOBJECT_PLANNINGTIME
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PLANNINGTIME, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PLANNINGTIME([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PLANNINGTIME, index, pv);

    public PropertyValue DMPLAOBJECT_BUILDINGTIME
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_BUILDINGTIME, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_BUILDINGTIME([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_BUILDINGTIME, index, pv);

    public PropertyValue DMPLAOBJECT_PROGRAMMINGTIME
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PROGRAMMINGTIME, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PROGRAMMINGTIME([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PROGRAMMINGTIME, index, pv);

    /// <summary>
    /// The price id takes the PropertyValue as given, so zero or negative values are not rejected
    /// at this layer.
    /// </summary>
    public PropertyValue DMPLAOBJECT_PRICE
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PRICE, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PRICE([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PRICE, index, pv);

    /// <summary>
    /// First of the DMPLAOBJECT_PLCADDRESS_ ids: direction, data type, CPU, address, symbolic
    /// address, function text, and later station, configuration project and counter. Each is stored
    /// separately.
    /// </summary>
    public PropertyValue DMPLAOBJECT_PLCADDRESS_DIRECTION
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_DIRECTION, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PLCADDRESS_DIRECTION([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_DIRECTION, index, pv);

    public PropertyValue DMPLAOBJECT_PLCADDRESS_DATATYPE
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_DATATYPE, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PLCADDRESS_DATATYPE([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_DATATYPE, index, pv);

    public PropertyValue DMPLAOBJECT_PLCADDRESS_CPU
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_CPU, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PLCADDRESS_CPU([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_CPU, index, pv);

    /// <summary>
    /// The address id is written as received, and no other PLCADDRESS id is filled from it.
    /// </summary>
    public PropertyValue DMPLAOBJECT_PLCADDRESS_ADDRESS
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_ADDRESS, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PLCADDRESS_ADDRESS([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_ADDRESS, index, pv);

    /// <summary>
    /// The symbolic address has its own id. It is not the same as the _PART and _GROUP ids declared
    /// further down.
    /// </summary>
    public PropertyValue DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS, index, pv);

    public PropertyValue DMPLAOBJECT_PLCADDRESS_FUNCTIONTEXT
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_FUNCTIONTEXT, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PLCADDRESS_FUNCTIONTEXT([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_FUNCTIONTEXT, index, pv);

    /// <summary>
    /// The DMPLAOBJECT_PCT_ ids for identifier, measurand, function and number are independent.
    /// _IMPLEMENTATION and _LOCATION follow later in the class.
    /// </summary>
    public PropertyValue DMPLAOBJECT_PCT_IDENTIFIER
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PCT_IDENTIFIER, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PCT_IDENTIFIER([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PCT_IDENTIFIER, index, pv);

    public PropertyValue DMPLAOBJECT_PCT_MEASURAND
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PCT_MEASURAND, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PCT_MEASURAND([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PCT_MEASURAND, index, pv);

    public PropertyValue DMPLAOBJECT_PCT_FUNCTION
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PCT_FUNCTION, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PCT_FUNCTION([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PCT_FUNCTION, index, pv);

    public PropertyValue DMPLAOBJECT_PCT_NUMBER
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PCT_NUMBER, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PCT_NUMBER([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PCT_NUMBER, index, pv);

    /// <summary>
    /// The base-definition name differs from DMPLAOBJECT_DEFINITIONNAME, and the two display-name
    /// variants below are also separate ids.
    /// </summary>
    public PropertyValue DMPLAOBJECT_BASEDEFINITIONNAME
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_BASEDEFINITIONNAME, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_BASEDEFINITIONNAME([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_BASEDEFINITIONNAME, index, pv);

    /// <summary>
    /// The planning-complete id is written like the rest, and no other property changes as a result
    /// within this class.
    /// </summary>
    public PropertyValue DMPLAOBJECT_PLANNING_COMPLETE
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PLANNING_COMPLETE, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PLANNING_COMPLETE([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PLANNING_COMPLETE, index, pv);

    public PropertyValue DMPLAOBJECT_DEFINITIONDISPLAYNAME
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_DEFINITIONDISPLAYNAME, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_DEFINITIONDISPLAYNAME([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_DEFINITIONDISPLAYNAME, index, pv);

    public PropertyValue DMPLAOBJECT_BASEDEFINITIONDISPLAYNAME
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_BASEDEFINITIONDISPLAYNAME, value);
    }

    /// <summary>
    /// Laid out over several lines. The call is the same three-argument setProp for the
    /// base-definition display name.
    /// </summary>
    [SpecialName]
    public void set_DMPLAOBJECT_BASEDEFINITIONDISPLAYNAME(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.DMPLAOBJECT_BASEDEFINITIONDISPLAYNAME, index, pv);
    }

    public PropertyValue DMPLAOBJECT_PCT_IMPLEMENTATION
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PCT_IMPLEMENTATION, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PCT_IMPLEMENTATION([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PCT_IMPLEMENTATION, index, pv);

    public PropertyValue DMPLAOBJECT_PCT_LOCATION
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PCT_LOCATION, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PCT_LOCATION([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PCT_LOCATION, index, pv);

    /// <summary>
    /// The PLCADDRESS station and configuration-project ids continue the PLC address family after
    /// the PCT block.
    /// </summary>
    public PropertyValue DMPLAOBJECT_PLCADDRESS_STATION
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_STATION, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PLCADDRESS_STATION([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_STATION, index, pv);

    public PropertyValue DMPLAOBJECT_PLCADDRESS_CONFIGURATIONPROJECT
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_CONFIGURATIONPROJECT, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PLCADDRESS_CONFIGURATIONPROJECT(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_CONFIGURATIONPROJECT, index, pv);
    }

    /// <summary>
    /// DMPLASPECIFICATION_ ids (description, name and, later, object count) use a different prefix
    /// from DMPLAOBJECT_. They are written the same way.
    /// </summary>
    public PropertyValue DMPLASPECIFICATION_DESCRIPTION
    {
      [param: In] set => setProp(AnyPropertyId.DMPLASPECIFICATION_DESCRIPTION, value);
    }

    [SpecialName]
    public void set_DMPLASPECIFICATION_DESCRIPTION([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLASPECIFICATION_DESCRIPTION, index, pv);

    public PropertyValue DMPLASPECIFICATION_NAME
    {
      [param: In] set => setProp(AnyPropertyId.DMPLASPECIFICATION_NAME, value);
    }

    [SpecialName]
    public void set_DMPLASPECIFICATION_NAME([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLASPECIFICATION_NAME, index, pv);

    /// <summary>
    /// DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_PART and DMPLAOBJECT_SYMBOLICADDRESS_PART are two
    /// different ids, so choose the constant by its full name when adding callers.
    /// </summary>
    public PropertyValue DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_PART
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_PART, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_PART([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_PART, index, pv);

    public PropertyValue DMPLAOBJECT_SYMBOLICADDRESS_PART
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_SYMBOLICADDRESS_PART, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_SYMBOLICADDRESS_PART([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_SYMBOLICADDRESS_PART, index, pv);

    /// <summary>
    /// The user-property name and value are separate ids. Writing
    /// set_DMPLAOBJECT_USERPROPERTY_NAME(1, n) and set_DMPLAOBJECT_USERPROPERTY_VALUE(1, v) puts
    /// each at index 1, and keeping the indexes aligned is up to the caller.
    /// </summary>
    public PropertyValue DMPLAOBJECT_USERPROPERTY_NAME
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_USERPROPERTY_NAME, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_USERPROPERTY_NAME([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_USERPROPERTY_NAME, index, pv);

    public PropertyValue DMPLAOBJECT_USERPROPERTY_VALUE
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_USERPROPERTY_VALUE, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_USERPROPERTY_VALUE([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_USERPROPERTY_VALUE, index, pv);

    public PropertyValue DMPLAOBJECT_HOOKUP
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_HOOKUP, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_HOOKUP([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_HOOKUP, index, pv);

    /// <summary>
    /// The object-count id is passed through as a PropertyValue. No counting of objects happens in
    /// this class.
    /// </summary>
    public PropertyValue DMPLASPECIFICATION_OBJECT_COUNT
    {
      [param: In] set => setProp(AnyPropertyId.DMPLASPECIFICATION_OBJECT_COUNT, value);
    }

    [SpecialName]
    public void set_DMPLASPECIFICATION_OBJECT_COUNT([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLASPECIFICATION_OBJECT_COUNT, index, pv);

    /// <summary>
    /// The second internal-use member. As with DMPLAOBJECT_DISPLAYNAME, the attributes only warn
    /// and hide, and the set_ companion below is unmarked.
    /// </summary>
    [Obsolete("This property is for internal use only.", false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue DMPLAOBJECT_PPE_ID
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PPE_ID, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PPE_ID([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PPE_ID, index, pv);

    /// <summary>
    /// The safety, GMP and quality relevance ids are three separate values, each set only through
    /// its own pair of members.
    /// </summary>
    public PropertyValue DMPLAOBJECT_SAFETY_RELEVANT
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_SAFETY_RELEVANT, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_SAFETY_RELEVANT([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_SAFETY_RELEVANT, index, pv);

    public PropertyValue DMPLAOBJECT_GMP_RELEVANT
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_GMP_RELEVANT, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_GMP_RELEVANT([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_GMP_RELEVANT, index, pv);

    public PropertyValue DMPLAOBJECT_QUALITY_RELEVANT
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_QUALITY_RELEVANT, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_QUALITY_RELEVANT([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_QUALITY_RELEVANT, index, pv);

    /// <summary>
    /// The PLC address counter is written as received. This class does not increment or assign it.
    /// </summary>
    public PropertyValue DMPLAOBJECT_PLCADDRESS_COUNTER
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_COUNTER, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PLCADDRESS_COUNTER([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_COUNTER, index, pv);

    /// <summary>
    /// The URL and designation of documents are kept in separate ids from DMPLAOBJECT_DOCUMENTS.
    /// Writing one does not fill the others.
    /// </summary>
    public PropertyValue DMPLAOBJECT_DOCUMENTS_URL
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_DOCUMENTS_URL, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_DOCUMENTS_URL([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_DOCUMENTS_URL, index, pv);

    public PropertyValue DMPLAOBJECT_DOCUMENTS_DESIGNATION
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_DOCUMENTS_DESIGNATION, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_DOCUMENTS_DESIGNATION(
      [In] int index,
      [In] PropertyValue pv)
    {
      setProp(AnyPropertyId.DMPLAOBJECT_DOCUMENTS_DESIGNATION, index, pv);
    }

    /// <summary>
    /// The pipe-class id follows the usual pair: an unindexed property and an indexed set_ method.
    /// </summary>
    public PropertyValue DMPLAOBJECT_PIPECLASS
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PIPECLASS, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PIPECLASS([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PIPECLASS, index, pv);

    /// <summary>
    /// DMPLAOBJECT_PLAMACRO is the last id with a named set_ companion. The symbolic-address group
    /// below uses the class indexer instead.
    /// </summary>
    public PropertyValue DMPLAOBJECT_PLAMACRO
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PLAMACRO, value);
    }

    [SpecialName]
    public void set_DMPLAOBJECT_PLAMACRO([In] int index, [In] PropertyValue pv) => setProp(AnyPropertyId.DMPLAOBJECT_PLAMACRO, index, pv);

    /// <summary>
    /// The C# indexer, compiled as set_Item, is the indexed form of
    /// DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_GROUP, which has no set_ method of its own. For
    /// example, list[3] = pv calls setProp(DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_GROUP, 3, pv). No
    /// other id can be reached through list[i].
    /// </summary>
    public PropertyValue this[int index]
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_GROUP, index, value);
    }

    /// <summary>
    /// The unindexed form of the symbolic-address group, paired with the indexer above. Assigning
    /// it uses the two-argument overload without a slot.
    /// </summary>
    public PropertyValue DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_GROUP
    {
      [param: In] set => setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_GROUP, value);
    }
  }
}
