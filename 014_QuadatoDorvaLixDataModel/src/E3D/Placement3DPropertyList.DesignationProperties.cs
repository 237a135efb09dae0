/*
 * Gives write-only access to the designation and custom-field values of a placement by forwarding
 * every member straight to setProp with a fixed AnyPropertyId. Each id has two entry points: a
 * set_ method that passes an index along with the value, and a property setter that passes only
 * the value. No member keeps state, reads a value back or combines values, so this code puts no
 * order on calls. Storage, index handling and any validation all happen in setProp.
 */
using System;

using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel.E3D
{
    public partial class Placement3DPropertyList : StorableObjectPropertyList
    {
        /// <summary>
        /// The two FUNC_CUSTOM_SUPPLEMENTARYFIELD members break the grouping of the designation
        /// properties below. Keep each indexed method next to its property so the pairs stay easy
        /// to match.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD99(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD99, index, pv); }

        /// <summary>
        /// Using this setter raises a compiler warning, and the EditorBrowsable attribute hides it
        /// from IntelliSense. The indexed set_FUNC_CUSTOM_SUPPLEMENTARYFIELD99 above has neither
        /// attribute, so it stays visible and warning-free. Removing the attributes would bring the
        /// property back into completion lists for every caller.
        /// </summary>
        [Obsolete("Please access user-defined properties by identifying name.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD99 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD99, value); } }

        /// <summary>
        /// This is the indexed form for the second obsolete custom field. Like the one above it, it
        /// carries no Obsolete attribute, so callers using the index form get no warning.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD100(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD100, index, pv); }

        /// <summary>
        /// Same attributes and message as FUNC_CUSTOM_SUPPLEMENTARYFIELD99. Change the two together
        /// so both fields behave alike for callers.
        /// </summary>
        [Obsolete("Please access user-defined properties by identifying name.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD100 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD100, value); } }

        /// <summary>
        /// The plant designation group starts here. It has a main value, sub-levels 1 to 9,
        /// combined full values, leading parts, visibility and descriptions. The location,
        /// functional assignment and installation place groups below repeat the same layout with
        /// their own property ids.
        /// </summary>
        public void set_DESIGNATION_PLANT(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_PLANT, index, pv); }

        /// <summary>
        /// No get accessor is declared, so this value can be assigned but never read back through
        /// this member, and the same holds for every property in this list.
        /// </summary>
        public PropertyValue DESIGNATION_PLANT { set { setProp(AnyPropertyId.DESIGNATION_PLANT, value); } }

        /// <summary>
        /// The index goes to setProp unchanged and is not range-checked here:
        /// set_DESIGNATION_SUBPLANT1(2, pv) becomes setProp(AnyPropertyId.DESIGNATION_SUBPLANT1, 2,
        /// pv), and a negative index is passed on just as it is.
        /// </summary>
        public void set_DESIGNATION_SUBPLANT1(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLANT1, index, pv); }

        /// <summary>
        /// The plain setter calls the two-argument setProp overload, so setProp decides which slot
        /// is filled when no index is given.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPLANT1 { set { setProp(AnyPropertyId.DESIGNATION_SUBPLANT1, value); } }

        /// <summary>
        /// The digit in each member name must match the digit of the AnyPropertyId in its body.
        /// Every id has the same type, so a mismatch still compiles and silently writes another
        /// level.
        /// </summary>
        public void set_DESIGNATION_SUBPLANT2(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLANT2, index, pv); }

        /// <summary>
        /// The assigned value is handed on as it is, null included; setProp settles what a null
        /// value does.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPLANT2 { set { setProp(AnyPropertyId.DESIGNATION_SUBPLANT2, value); } }

        /// <summary>
        /// Each sub-level is its own id, and this method writes only level 3. The main plant value
        /// and the other eight levels are not touched here.
        /// </summary>
        public void set_DESIGNATION_SUBPLANT3(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLANT3, index, pv); }

        public PropertyValue DESIGNATION_SUBPLANT3 { set { setProp(AnyPropertyId.DESIGNATION_SUBPLANT3, value); } }

        /// <summary>
        /// Calling set_DESIGNATION_SUBPLANT4 twice with the same index calls setProp twice with the
        /// same id and index; setProp decides whether the second value replaces the first.
        /// </summary>
        public void set_DESIGNATION_SUBPLANT4(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLANT4, index, pv); }

        public PropertyValue DESIGNATION_SUBPLANT4 { set { setProp(AnyPropertyId.DESIGNATION_SUBPLANT4, value); } }

        /// <summary>
        /// Adding a level or a new id means writing both an indexed method and a property that name
        /// the same new AnyPropertyId, so that every id can be reached in both forms.
        /// </summary>
        public void set_DESIGNATION_SUBPLANT5(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLANT5, index, pv); }

        public PropertyValue DESIGNATION_SUBPLANT5 { set { setProp(AnyPropertyId.DESIGNATION_SUBPLANT5, value); } }

        public void set_DESIGNATION_SUBPLANT6(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLANT6, index, pv); }

        /// <summary>
        /// Every setter body is a single setProp call with nothing else around it, so moving
        /// members within the file changes no behaviour.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPLANT6 { set { setProp(AnyPropertyId.DESIGNATION_SUBPLANT6, value); } }

        public void set_DESIGNATION_SUBPLANT7(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLANT7, index, pv); }

        /// <summary>
        /// Levels 7 to 9 differ from levels 1 to 6 only in the id they pass; nothing in this class
        /// treats deeper levels differently.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPLANT7 { set { setProp(AnyPropertyId.DESIGNATION_SUBPLANT7, value); } }

        public void set_DESIGNATION_SUBPLANT8(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLANT8, index, pv); }

        public PropertyValue DESIGNATION_SUBPLANT8 { set { setProp(AnyPropertyId.DESIGNATION_SUBPLANT8, value); } }

        /// <summary>
        /// SUBPLANT9 is the deepest plant level this class writes; no member passes a tenth
        /// sub-level id.
        /// </summary>
        public void set_DESIGNATION_SUBPLANT9(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLANT9, index, pv); }

        /// <summary>
        /// An assignment such as list.DESIGNATION_SUBPLANT9 = pv calls the setter below, which
        /// forwards pv without an index.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPLANT9 { set { setProp(AnyPropertyId.DESIGNATION_SUBPLANT9, value); } }

        /// <summary>
        /// FULLPLANT and FULLSUBPLANT are written like any other property. This class does not
        /// combine the sub-level values into them, so writing SUBPLANT1 to SUBPLANT9 does not
        /// update them here.
        /// </summary>
        public void set_DESIGNATION_FULLPLANT(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_FULLPLANT, index, pv); }

        public PropertyValue DESIGNATION_FULLPLANT { set { setProp(AnyPropertyId.DESIGNATION_FULLPLANT, value); } }

        /// <summary>
        /// FULLSUBPLANT has its own id, separate from FULLPLANT, so writing one leaves the other to
        /// be set by its own call.
        /// </summary>
        public void set_DESIGNATION_FULLSUBPLANT(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_FULLSUBPLANT, index, pv); }

        public PropertyValue DESIGNATION_FULLSUBPLANT { set { setProp(AnyPropertyId.DESIGNATION_FULLSUBPLANT, value); } }

        /// <summary>
        /// LEADINGPARTS takes one PropertyValue per call; this class neither splits it into parts
        /// nor counts them.
        /// </summary>
        public void set_DESIGNATION_PLANT_LEADINGPARTS(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_PLANT_LEADINGPARTS, index, pv); }

        public PropertyValue DESIGNATION_PLANT_LEADINGPARTS { set { setProp(AnyPropertyId.DESIGNATION_PLANT_LEADINGPARTS, value); } }

        /// <summary>
        /// The visibility value is passed through as a PropertyValue like every other field. Any
        /// conversion to a flag happens outside this class.
        /// </summary>
        public void set_DESIGNATION_PLANT_VISIBLE(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_PLANT_VISIBLE, index, pv); }

        public PropertyValue DESIGNATION_PLANT_VISIBLE { set { setProp(AnyPropertyId.DESIGNATION_PLANT_VISIBLE, value); } }

        /// <summary>
        /// The description ids run alongside the value ids: PLANT_DESCR goes with the main plant
        /// value, then SUBPLANT1_DESCR to SUBPLANT9_DESCR go with levels 1 to 9.
        /// </summary>
        public void set_DESIGNATION_PLANT_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_PLANT_DESCR, index, pv); }

        /// <summary>
        /// DESIGNATION_PLANT_DESCR describes the main plant value, not the full plant value, which
        /// has its own FULLPLANT_DESCR id further down.
        /// </summary>
        public PropertyValue DESIGNATION_PLANT_DESCR { set { setProp(AnyPropertyId.DESIGNATION_PLANT_DESCR, value); } }

        /// <summary>
        /// Writing a level's description never touches the level's value:
        /// set_DESIGNATION_SUBPLANT1_DESCR(0, pv) reaches setProp only with
        /// DESIGNATION_SUBPLANT1_DESCR, so DESIGNATION_SUBPLANT1 is not written.
        /// </summary>
        public void set_DESIGNATION_SUBPLANT1_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLANT1_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBPLANT1_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBPLANT1_DESCR, value); } }

        public void set_DESIGNATION_SUBPLANT2_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLANT2_DESCR, index, pv); }

        /// <summary>
        /// A description can be written for a level whose value was never set, because this class
        /// checks neither one against the other.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPLANT2_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBPLANT2_DESCR, value); } }

        public void set_DESIGNATION_SUBPLANT3_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLANT3_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBPLANT3_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBPLANT3_DESCR, value); } }

        public void set_DESIGNATION_SUBPLANT4_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLANT4_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBPLANT4_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBPLANT4_DESCR, value); } }

        public void set_DESIGNATION_SUBPLANT5_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLANT5_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBPLANT5_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBPLANT5_DESCR, value); } }

        /// <summary>
        /// Descriptions are passed as PropertyValue like the values themselves, and this class
        /// checks no text type or length.
        /// </summary>
        public void set_DESIGNATION_SUBPLANT6_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLANT6_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBPLANT6_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBPLANT6_DESCR, value); } }

        /// <summary>
        /// No description setter trims, formats or checks its text; the value reaches setProp
        /// exactly as passed.
        /// </summary>
        public void set_DESIGNATION_SUBPLANT7_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLANT7_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBPLANT7_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBPLANT7_DESCR, value); } }

        public void set_DESIGNATION_SUBPLANT8_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLANT8_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBPLANT8_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBPLANT8_DESCR, value); } }

        /// <summary>
        /// SUBPLANT9_DESCR closes the description run. After it come only the prefixed and
        /// described forms of the full plant value.
        /// </summary>
        public void set_DESIGNATION_SUBPLANT9_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLANT9_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBPLANT9_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBPLANT9_DESCR, value); } }

        /// <summary>
        /// The WITHPREFIX and DESCR variants of the full designation are separate property ids.
        /// Setting one does not set the others through this class.
        /// </summary>
        public void set_DESIGNATION_FULLPLANT_WITHPREFIX(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_FULLPLANT_WITHPREFIX, index, pv); }

        /// <summary>
        /// The plain setter for the prefixed full value writes only the WITHPREFIX id, so FULLPLANT
        /// is not written by this call.
        /// </summary>
        public PropertyValue DESIGNATION_FULLPLANT_WITHPREFIX { set { setProp(AnyPropertyId.DESIGNATION_FULLPLANT_WITHPREFIX, value); } }

        /// <summary>
        /// FULLPLANT_DESCR relates to FULLPLANT as SUBPLANT1_DESCR relates to SUBPLANT1: it is a
        /// separate id, written by its own call.
        /// </summary>
        public void set_DESIGNATION_FULLPLANT_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_FULLPLANT_DESCR, index, pv); }

        public PropertyValue DESIGNATION_FULLPLANT_DESCR { set { setProp(AnyPropertyId.DESIGNATION_FULLPLANT_DESCR, value); } }

        /// <summary>
        /// The location group has the same shape as the plant group: a main value, sub-levels 1 to
        /// 9, full values, leading parts, visibility, descriptions and a prefixed full value.
        /// </summary>
        public void set_DESIGNATION_LOCATION(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_LOCATION, index, pv); }

        /// <summary>
        /// Location mirrors plant member for member. A member added to or removed from one group
        /// has a counterpart to match in the others if the groups are to stay alike.
        /// </summary>
        public PropertyValue DESIGNATION_LOCATION { set { setProp(AnyPropertyId.DESIGNATION_LOCATION, value); } }

        /// <summary>
        /// set_DESIGNATION_SUBLOCATION1(1, pv) becomes
        /// setProp(AnyPropertyId.DESIGNATION_SUBLOCATION1, 1, pv); the location group adds no logic
        /// of its own around the call.
        /// </summary>
        public void set_DESIGNATION_SUBLOCATION1(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION1, index, pv); }

        public PropertyValue DESIGNATION_SUBLOCATION1 { set { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION1, value); } }

        public void set_DESIGNATION_SUBLOCATION2(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION2, index, pv); }

        public PropertyValue DESIGNATION_SUBLOCATION2 { set { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION2, value); } }

        /// <summary>
        /// Location and plant use distinct ids, so writing SUBLOCATION3 never reaches SUBPLANT3
        /// through this class, even with the same index.
        /// </summary>
        public void set_DESIGNATION_SUBLOCATION3(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION3, index, pv); }

        public PropertyValue DESIGNATION_SUBLOCATION3 { set { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION3, value); } }

        public void set_DESIGNATION_SUBLOCATION4(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION4, index, pv); }

        public PropertyValue DESIGNATION_SUBLOCATION4 { set { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION4, value); } }

        /// <summary>
        /// Each setter forwards at once and nothing is buffered here, so setProp receives the level
        /// writes in exactly the order the caller makes them.
        /// </summary>
        public void set_DESIGNATION_SUBLOCATION5(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION5, index, pv); }

        public PropertyValue DESIGNATION_SUBLOCATION5 { set { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION5, value); } }

        public void set_DESIGNATION_SUBLOCATION6(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION6, index, pv); }

        public PropertyValue DESIGNATION_SUBLOCATION6 { set { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION6, value); } }

        public void set_DESIGNATION_SUBLOCATION7(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION7, index, pv); }

        public PropertyValue DESIGNATION_SUBLOCATION7 { set { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION7, value); } }

        public void set_DESIGNATION_SUBLOCATION8(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION8, index, pv); }

        public PropertyValue DESIGNATION_SUBLOCATION8 { set { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION8, value); } }

        /// <summary>
        /// SUBLOCATION9 is the deepest location level written here, matching the nine plant levels
        /// above.
        /// </summary>
        public void set_DESIGNATION_SUBLOCATION9(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION9, index, pv); }

        /// <summary>
        /// The plain SUBLOCATION9 setter passes no index, while the indexed twin above passes one;
        /// both name the same id.
        /// </summary>
        public PropertyValue DESIGNATION_SUBLOCATION9 { set { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION9, value); } }

        /// <summary>
        /// FULLLOCATION and FULLSUBLOCATION store the value passed in; no location level is read to
        /// build them.
        /// </summary>
        public void set_DESIGNATION_FULLLOCATION(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_FULLLOCATION, index, pv); }

        public PropertyValue DESIGNATION_FULLLOCATION { set { setProp(AnyPropertyId.DESIGNATION_FULLLOCATION, value); } }

        public void set_DESIGNATION_FULLSUBLOCATION(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_FULLSUBLOCATION, index, pv); }

        public PropertyValue DESIGNATION_FULLSUBLOCATION { set { setProp(AnyPropertyId.DESIGNATION_FULLSUBLOCATION, value); } }

        /// <summary>
        /// LOCATION_LEADINGPARTS is the location counterpart of PLANT_LEADINGPARTS and, like it, is
        /// forwarded as one value.
        /// </summary>
        public void set_DESIGNATION_LOCATION_LEADINGPARTS(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_LOCATION_LEADINGPARTS, index, pv); }

        public PropertyValue DESIGNATION_LOCATION_LEADINGPARTS { set { setProp(AnyPropertyId.DESIGNATION_LOCATION_LEADINGPARTS, value); } }

        /// <summary>
        /// LOCATION_VISIBLE is forwarded like the plant visibility: the indexed form names one
        /// slot, and the plain form leaves the choice of slot to setProp.
        /// </summary>
        public void set_DESIGNATION_LOCATION_VISIBLE(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_LOCATION_VISIBLE, index, pv); }

        public PropertyValue DESIGNATION_LOCATION_VISIBLE { set { setProp(AnyPropertyId.DESIGNATION_LOCATION_VISIBLE, value); } }

        /// <summary>
        /// The location description run starts here with the main location description, followed by
        /// the descriptions of levels 1 to 9 in order.
        /// </summary>
        public void set_DESIGNATION_LOCATION_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_LOCATION_DESCR, index, pv); }

        public PropertyValue DESIGNATION_LOCATION_DESCR { set { setProp(AnyPropertyId.DESIGNATION_LOCATION_DESCR, value); } }

        public void set_DESIGNATION_SUBLOCATION1_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION1_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBLOCATION1_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION1_DESCR, value); } }

        public void set_DESIGNATION_SUBLOCATION2_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION2_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBLOCATION2_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION2_DESCR, value); } }

        /// <summary>
        /// A member's place in the file has no effect at runtime, since each member makes one
        /// independent setProp call.
        /// </summary>
        public void set_DESIGNATION_SUBLOCATION3_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION3_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBLOCATION3_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION3_DESCR, value); } }

        public void set_DESIGNATION_SUBLOCATION4_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION4_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBLOCATION4_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION4_DESCR, value); } }

        public void set_DESIGNATION_SUBLOCATION5_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION5_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBLOCATION5_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION5_DESCR, value); } }

        public void set_DESIGNATION_SUBLOCATION6_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION6_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBLOCATION6_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION6_DESCR, value); } }

        /// <summary>
        /// set_DESIGNATION_SUBLOCATION7_DESCR(3, pv) reaches setProp as
        /// (DESIGNATION_SUBLOCATION7_DESCR, 3, pv); only the id differs from the matching plant
        /// description call.
        /// </summary>
        public void set_DESIGNATION_SUBLOCATION7_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION7_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBLOCATION7_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION7_DESCR, value); } }

        public void set_DESIGNATION_SUBLOCATION8_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION8_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBLOCATION8_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION8_DESCR, value); } }

        public void set_DESIGNATION_SUBLOCATION9_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION9_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBLOCATION9_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBLOCATION9_DESCR, value); } }

        /// <summary>
        /// The prefixed full location is written only through this id. FULLLOCATION is not changed
        /// by this call, and no prefix is added here.
        /// </summary>
        public void set_DESIGNATION_FULLLOCATION_WITHPREFIX(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_FULLLOCATION_WITHPREFIX, index, pv); }

        public PropertyValue DESIGNATION_FULLLOCATION_WITHPREFIX { set { setProp(AnyPropertyId.DESIGNATION_FULLLOCATION_WITHPREFIX, value); } }

        /// <summary>
        /// FULLLOCATION_DESCR ends the location group. Like the plant group, it has 26 ids, each
        /// with an indexed method and a property.
        /// </summary>
        public void set_DESIGNATION_FULLLOCATION_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_FULLLOCATION_DESCR, index, pv); }

        public PropertyValue DESIGNATION_FULLLOCATION_DESCR { set { setProp(AnyPropertyId.DESIGNATION_FULLLOCATION_DESCR, value); } }

        /// <summary>
        /// The functional assignment group follows the same layout as plant and location.
        /// </summary>
        public void set_DESIGNATION_FUNCTIONALASSIGNMENT(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT, index, pv); }

        /// <summary>
        /// The functional assignment ids are distinct from the plant and location ids, so the three
        /// groups never write each other's values through this class.
        /// </summary>
        public PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT { set { setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT, value); } }

        /// <summary>
        /// set_DESIGNATION_SUBFUNCTIONALASSIGNMENT1(0, pv) becomes
        /// setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT1, 0, pv); as elsewhere, index
        /// 0 gets no special handling here.
        /// </summary>
        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT1(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT1, index, pv); }

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT1 { set { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT1, value); } }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT2(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT2, index, pv); }

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT2 { set { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT2, value); } }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT3(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT3, index, pv); }

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT3 { set { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT3, value); } }

        /// <summary>
        /// These long member names differ by one digit. A copy-paste slip between
        /// SUBFUNCTIONALASSIGNMENT4 and 5 would compile and write the wrong level.
        /// </summary>
        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT4(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT4, index, pv); }

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT4 { set { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT4, value); } }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT5(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT5, index, pv); }

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT5 { set { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT5, value); } }

        /// <summary>
        /// Level 6 uses the same forwarding as every other level; adding logic to one level's
        /// setter would make it behave unlike its neighbours.
        /// </summary>
        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT6(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT6, index, pv); }

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT6 { set { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT6, value); } }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT7(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT7, index, pv); }

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT7 { set { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT7, value); } }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT8(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT8, index, pv); }

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT8 { set { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT8, value); } }

        /// <summary>
        /// SUBFUNCTIONALASSIGNMENT9 is the deepest level of this group, the same depth as plant and
        /// location.
        /// </summary>
        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT9(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT9, index, pv); }

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT9 { set { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT9, value); } }

        /// <summary>
        /// FULLFUNCTIONALASSIGNMENT takes whatever value is passed and is not rebuilt when any of
        /// the nine levels is written.
        /// </summary>
        public void set_DESIGNATION_FULLFUNCTIONALASSIGNMENT(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_FULLFUNCTIONALASSIGNMENT, index, pv); }

        public PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT { set { setProp(AnyPropertyId.DESIGNATION_FULLFUNCTIONALASSIGNMENT, value); } }

        public void set_DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT, index, pv); }

        public PropertyValue DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT { set { setProp(AnyPropertyId.DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT, value); } }

        /// <summary>
        /// The functional assignment leading parts are forwarded as one value, like the plant and
        /// location leading parts.
        /// </summary>
        public void set_DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS, index, pv); }

        public PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS { set { setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS, value); } }

        /// <summary>
        /// Functional assignment visibility has its own id, separate from plant and location
        /// visibility, so each group's visibility is written on its own.
        /// </summary>
        public void set_DESIGNATION_FUNCTIONALASSIGNMENT_VISIBLE(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT_VISIBLE, index, pv); }

        public PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT_VISIBLE { set { setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT_VISIBLE, value); } }

        /// <summary>
        /// The functional assignment description run follows the same pattern as the two earlier
        /// runs: the main description first, then levels 1 to 9.
        /// </summary>
        public void set_DESIGNATION_FUNCTIONALASSIGNMENT_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT_DESCR, index, pv); }

        public PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT_DESCR { set { setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT_DESCR, value); } }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR, value); } }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR, value); } }

        /// <summary>
        /// Every description setter forwards the value unchanged, so an empty or null description
        /// reaches setProp like any other value.
        /// </summary>
        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR, value); } }

        /// <summary>
        /// Every member here is public and has no condition, so any caller holding the list can
        /// write any level without first setting the main value.
        /// </summary>
        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR, value); } }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR, value); } }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR, value); } }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR, value); } }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR, value); } }

        /// <summary>
        /// SUBFUNCTIONALASSIGNMENT9_DESCR is the last level description in the file, because the
        /// installation place group adds none.
        /// </summary>
        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR, index, pv); }

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR { set { setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR, value); } }

        /// <summary>
        /// The prefixed full value and the described full value close this group, matching the last
        /// two ids of the plant and location groups.
        /// </summary>
        public void set_DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX, index, pv); }

        public PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX { set { setProp(AnyPropertyId.DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX, value); } }

        /// <summary>
        /// FULLFUNCTIONALASSIGNMENT_DESCR is the last of the 26 functional assignment ids.
        /// </summary>
        public void set_DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR, index, pv); }

        public PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR { set { setProp(AnyPropertyId.DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR, value); } }

        /// <summary>
        /// The installation place group only reaches sub-level 3 in this list. Members for deeper
        /// levels, a full value, visibility or descriptions of this group are not exposed by this
        /// class.
        /// </summary>
        public void set_DESIGNATION_PLACEOFINSTALLATION(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_PLACEOFINSTALLATION, index, pv); }

        /// <summary>
        /// DESIGNATION_PLACEOFINSTALLATION gets the same pair of setters as the other main values
        /// and the same forwarding, with no checks.
        /// </summary>
        public PropertyValue DESIGNATION_PLACEOFINSTALLATION { set { setProp(AnyPropertyId.DESIGNATION_PLACEOFINSTALLATION, value); } }

        /// <summary>
        /// set_DESIGNATION_SUBPLACEOFINSTALLATION1(1, pv) becomes
        /// setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION1, 1, pv).
        /// </summary>
        public void set_DESIGNATION_SUBPLACEOFINSTALLATION1(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION1, index, pv); }

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION1 { set { setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION1, value); } }

        /// <summary>
        /// As in the other groups, each installation level is a separate id; writing level 2 writes
        /// nothing for level 1 or level 3.
        /// </summary>
        public void set_DESIGNATION_SUBPLACEOFINSTALLATION2(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION2, index, pv); }

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION2 { set { setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION2, value); } }

        /// <summary>
        /// SUBPLACEOFINSTALLATION3 and its property are the last members in this listing, which
        /// gives the installation group four ids in all.
        /// </summary>
        public void set_DESIGNATION_SUBPLACEOFINSTALLATION3(int index, PropertyValue pv) { setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION3, index, pv); }

        /// <summary>
        /// The plain setter for level 3 passes no index, so setProp chooses the slot, as it does
        /// for every property setter in this class.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION3 { set { setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION3, value); } }
    }
}
