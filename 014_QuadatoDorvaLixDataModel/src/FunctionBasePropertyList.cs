/*
 * Gives named, write-only access to a fixed table of numbered properties, with every write going
 * through the inherited setProp. Each named property passes its value together with an integer
 * literal cast to AnyPropertyId. Its matching set_ method passes the same id plus a position, for
 * writing one entry of a multi-valued property. The class keeps no state of its own: the object
 * handed to the first constructor goes straight to the base, and whatever setProp does with the
 * written values happens there. Disposal calls an empty local release hook for the chosen path and
 * then base.Dispose with the same flag, inside try/finally so the base call is reached even if the
 * hook throws.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// Adds no fields, so apart from Dispose its whole behavior is the mapping from member names to
    /// property ids below. The ids form seven designation blocks based at 1100, 1200, 1300, 1400,
    /// 1600, 1700 and 1800, then a run from 20000 to 20575, then 25101. A new member should keep
    /// its block's offset pattern so the id can be checked by its last digits, and its property and
    /// indexed setter must use the same literal.
    /// </summary>
    public class FunctionBasePropertyList : SymbolReferencePropertyList
    {
        /// <summary>
        /// Hands obj directly to the base constructor with no check here, so whatever happens for a
        /// null obj is decided by the base class alone.
        /// </summary>
        public FunctionBasePropertyList(StorableObject obj) : base(obj)
        {
        }

        /// <summary>
        /// No object is passed in here; which object the setters later write to depends entirely on
        /// what the base parameterless constructor sets up.
        /// </summary>
        public FunctionBasePropertyList()
        {
        }

        /// <summary>
        /// Called only from Dispose(true), and before base.Dispose(true). Its body is empty, so
        /// disposing with true currently comes down to the base call. Code added here runs while
        /// other managed objects may still be used, and if it throws, the finally in Dispose still
        /// reaches the base before the exception propagates.
        /// </summary>
        private void ReleaseManaged()
        {
        }

        /// <summary>
        /// Counterpart for the Dispose(false) path, run before base.Dispose(false); empty, so it
        /// adds nothing yet. In the standard dispose pattern the false path is the one where other
        /// managed objects must not be touched, so anything placed here should release only
        /// unmanaged state.
        /// </summary>
        private void ReleaseUnmanaged()
        {
        }

        /// <summary>
        /// There is no get accessor, here or on any other member of this class, so a value written
        /// through it cannot be read back through this type. The value goes unchanged to setProp;
        /// any conversion, validation or null handling is left to that call.
        /// </summary>
        public PropertyValue DESIGNATION_PLANT
        {
            // The id is a literal cast at each use rather than a named constant. Changing it means
            // editing this line and the matching indexed setter just below, or the two forms would
            // write to different properties.
            set => setProp((AnyPropertyId) 1100, value);
        }

        /// <summary>
        /// Indexed form of the property above: same id 1100 plus a position, so
        /// set_DESIGNATION_PLANT(2, v) becomes setProp(1100, 2, v). C# has no named indexed
        /// properties, so this is an ordinary method, and its two-parameter signature differs from
        /// the property's own one-parameter setter, so the names do not clash. No bound is checked
        /// on index here.
        /// </summary>
        public void set_DESIGNATION_PLANT(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1100, index, pv);

        /// <summary>
        /// Numbered sub-levels take the block base plus the level number: SUBPLANT1 is 1100 + 1 =
        /// 1101, and the run continues one by one to SUBPLANT9 at 1109.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPLANT1
        {
            set => setProp((AnyPropertyId) 1101, value);
        }

        public void set_DESIGNATION_SUBPLANT1(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1101, index, pv);

        /// <summary>
        /// 1100 + 2 = 1102. Each sub-level keeps its own id, so writing SUBPLANT2 does not go
        /// through SUBPLANT1 or the base value.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPLANT2
        {
            set => setProp((AnyPropertyId) 1102, value);
        }

        public void set_DESIGNATION_SUBPLANT2(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1102, index, pv);

        public PropertyValue DESIGNATION_SUBPLANT3
        {
            set => setProp((AnyPropertyId) 1103, value);
        }

        public void set_DESIGNATION_SUBPLANT3(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1103, index, pv);

        public PropertyValue DESIGNATION_SUBPLANT4
        {
            set => setProp((AnyPropertyId) 1104, value);
        }

        public void set_DESIGNATION_SUBPLANT4(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1104, index, pv);

        public PropertyValue DESIGNATION_SUBPLANT5
        {
            set => setProp((AnyPropertyId) 1105, value);
        }

        public void set_DESIGNATION_SUBPLANT5(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1105, index, pv);

        public PropertyValue DESIGNATION_SUBPLANT6
        {
            set => setProp((AnyPropertyId) 1106, value);
        }

        public void set_DESIGNATION_SUBPLANT6(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1106, index, pv);

        public PropertyValue DESIGNATION_SUBPLANT7
        {
            set => setProp((AnyPropertyId) 1107, value);
        }

        public void set_DESIGNATION_SUBPLANT7(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1107, index, pv);

        public PropertyValue DESIGNATION_SUBPLANT8
        {
            set => setProp((AnyPropertyId) 1108, value);
        }

        public void set_DESIGNATION_SUBPLANT8(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1108, index, pv);

        /// <summary>
        /// Last numbered sub-level, 1100 + 9 = 1109. The ids 1110 to 1119 are not used by this
        /// class; the next entry jumps to 1120.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPLANT9
        {
            set => setProp((AnyPropertyId) 1109, value);
        }

        /// <summary>
        /// set_DESIGNATION_SUBPLANT9(0, v) becomes setProp(1109, 0, v), the same id as the property
        /// above with a position added.
        /// </summary>
        public void set_DESIGNATION_SUBPLANT9(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1109, index, pv);

        /// <summary>
        /// From here the block follows offsets that recur in every designation block of this class:
        /// +20 full value (1120), +21 full sub value, +22 leading parts, +29 visible, +30
        /// description, +40 prefixed full value and +50 full description, with +31 to +39 for
        /// sub-level descriptions where a block has sub-levels.
        /// </summary>
        public PropertyValue DESIGNATION_FULLPLANT
        {
            set => setProp((AnyPropertyId) 1120, value);
        }

        public void set_DESIGNATION_FULLPLANT(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1120, index, pv);

        /// <summary>
        /// 1121 = 1100 + 21, directly above the full value. The same +21 appears in each later
        /// block: 1221, 1321, 1421, 1621, 1721 and 1821.
        /// </summary>
        public PropertyValue DESIGNATION_FULLSUBPLANT
        {
            set => setProp((AnyPropertyId) 1121, value);
        }

        public void set_DESIGNATION_FULLSUBPLANT(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1121, index, pv);

        /// <summary>
        /// 1122 = 1100 + 22. The leading-parts ids end in 22 in all seven blocks, which makes a
        /// mistyped literal easy to spot by its last two digits.
        /// </summary>
        public PropertyValue DESIGNATION_PLANT_LEADINGPARTS
        {
            set => setProp((AnyPropertyId) 1122, value);
        }

        public void set_DESIGNATION_PLANT_LEADINGPARTS(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1122, index, pv);

        /// <summary>
        /// 1129, not 1123: the ids from +23 to +28 are skipped in this block and in every other
        /// block here, so the next free number is not simply the previous id plus one.
        /// </summary>
        public PropertyValue DESIGNATION_PLANT_VISIBLE
        {
            set => setProp((AnyPropertyId) 1129, value);
        }

        public void set_DESIGNATION_PLANT_VISIBLE(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1129, index, pv);

        /// <summary>
        /// 1130 = 1100 + 30 opens the description run. A level and its description sit exactly 30
        /// apart here: PLANT 1100 and PLANT_DESCR 1130.
        /// </summary>
        public PropertyValue DESIGNATION_PLANT_DESCR
        {
            set => setProp((AnyPropertyId) 1130, value);
        }

        public void set_DESIGNATION_PLANT_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1130, index, pv);

        /// <summary>
        /// SUBPLANT1 is 1101 and its description 1131, again 30 apart; the same distance holds
        /// through SUBPLANT9 at 1109 and SUBPLANT9_DESCR at 1139.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPLANT1_DESCR
        {
            set => setProp((AnyPropertyId) 1131, value);
        }

        public void set_DESIGNATION_SUBPLANT1_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1131, index, pv);

        public PropertyValue DESIGNATION_SUBPLANT2_DESCR
        {
            set => setProp((AnyPropertyId) 1132, value);
        }

        public void set_DESIGNATION_SUBPLANT2_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1132, index, pv);

        public PropertyValue DESIGNATION_SUBPLANT3_DESCR
        {
            set => setProp((AnyPropertyId) 1133, value);
        }

        public void set_DESIGNATION_SUBPLANT3_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1133, index, pv);

        public PropertyValue DESIGNATION_SUBPLANT4_DESCR
        {
            set => setProp((AnyPropertyId) 1134, value);
        }

        public void set_DESIGNATION_SUBPLANT4_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1134, index, pv);

        public PropertyValue DESIGNATION_SUBPLANT5_DESCR
        {
            set => setProp((AnyPropertyId) 1135, value);
        }

        public void set_DESIGNATION_SUBPLANT5_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1135, index, pv);

        public PropertyValue DESIGNATION_SUBPLANT6_DESCR
        {
            set => setProp((AnyPropertyId) 1136, value);
        }

        public void set_DESIGNATION_SUBPLANT6_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1136, index, pv);

        public PropertyValue DESIGNATION_SUBPLANT7_DESCR
        {
            set => setProp((AnyPropertyId) 1137, value);
        }

        public void set_DESIGNATION_SUBPLANT7_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1137, index, pv);

        public PropertyValue DESIGNATION_SUBPLANT8_DESCR
        {
            set => setProp((AnyPropertyId) 1138, value);
        }

        public void set_DESIGNATION_SUBPLANT8_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1138, index, pv);

        /// <summary>
        /// 1139 ends the sub-level descriptions; with 1131 to 1138 above, they mirror the nine
        /// sub-levels 1101 to 1109 one to one.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPLANT9_DESCR
        {
            set => setProp((AnyPropertyId) 1139, value);
        }

        public void set_DESIGNATION_SUBPLANT9_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1139, index, pv);

        /// <summary>
        /// 1140 = 1100 + 40. Only the full value has a prefixed form in this block; no
        /// per-sub-level prefixed id exists.
        /// </summary>
        public PropertyValue DESIGNATION_FULLPLANT_WITHPREFIX
        {
            set => setProp((AnyPropertyId) 1140, value);
        }

        public void set_DESIGNATION_FULLPLANT_WITHPREFIX(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1140, index, pv);

        /// <summary>
        /// 1150 = 1100 + 50, which is also FULLPLANT 1120 + 30, the same value-to-description
        /// distance as at the start of the block. It closes the 1100 block; the next one starts at
        /// 1200.
        /// </summary>
        public PropertyValue DESIGNATION_FULLPLANT_DESCR
        {
            set => setProp((AnyPropertyId) 1150, value);
        }

        public void set_DESIGNATION_FULLPLANT_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1150, index, pv);

        /// <summary>
        /// Second block, base 1200, with the same offsets as the 1100 block: 1200 itself, 1201 to
        /// 1209 for the sub-levels, then 1220, 1221, 1222, 1229, 1230, 1231 to 1239, 1240 and 1250.
        /// </summary>
        public PropertyValue DESIGNATION_LOCATION
        {
            set => setProp((AnyPropertyId) 1200, value);
        }

        /// <summary>
        /// As with every indexed setter here, index is passed through unchanged, so a negative or
        /// too-large position reaches setProp as given.
        /// </summary>
        public void set_DESIGNATION_LOCATION(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1200, index, pv);

        public PropertyValue DESIGNATION_SUBLOCATION1
        {
            set => setProp((AnyPropertyId) 1201, value);
        }

        public void set_DESIGNATION_SUBLOCATION1(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1201, index, pv);

        public PropertyValue DESIGNATION_SUBLOCATION2
        {
            set => setProp((AnyPropertyId) 1202, value);
        }

        public void set_DESIGNATION_SUBLOCATION2(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1202, index, pv);

        public PropertyValue DESIGNATION_SUBLOCATION3
        {
            set => setProp((AnyPropertyId) 1203, value);
        }

        public void set_DESIGNATION_SUBLOCATION3(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1203, index, pv);

        public PropertyValue DESIGNATION_SUBLOCATION4
        {
            set => setProp((AnyPropertyId) 1204, value);
        }

        public void set_DESIGNATION_SUBLOCATION4(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1204, index, pv);

        public PropertyValue DESIGNATION_SUBLOCATION5
        {
            set => setProp((AnyPropertyId) 1205, value);
        }

        public void set_DESIGNATION_SUBLOCATION5(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1205, index, pv);

        public PropertyValue DESIGNATION_SUBLOCATION6
        {
            set => setProp((AnyPropertyId) 1206, value);
        }

        public void set_DESIGNATION_SUBLOCATION6(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1206, index, pv);

        public PropertyValue DESIGNATION_SUBLOCATION7
        {
            set => setProp((AnyPropertyId) 1207, value);
        }

        public void set_DESIGNATION_SUBLOCATION7(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1207, index, pv);

        public PropertyValue DESIGNATION_SUBLOCATION8
        {
            set => setProp((AnyPropertyId) 1208, value);
        }

        public void set_DESIGNATION_SUBLOCATION8(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1208, index, pv);

        /// <summary>
        /// 1200 + 9 = 1209, the last numbered sub-level of the location block.
        /// </summary>
        public PropertyValue DESIGNATION_SUBLOCATION9
        {
            set => setProp((AnyPropertyId) 1209, value);
        }

        public void set_DESIGNATION_SUBLOCATION9(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1209, index, pv);

        /// <summary>
        /// 1220 = 1200 + 20; from here the block repeats the offsets traced for 1120 to 1150, each
        /// id exactly 100 above its counterpart in the first block.
        /// </summary>
        public PropertyValue DESIGNATION_FULLLOCATION
        {
            set => setProp((AnyPropertyId) 1220, value);
        }

        public void set_DESIGNATION_FULLLOCATION(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1220, index, pv);

        public PropertyValue DESIGNATION_FULLSUBLOCATION
        {
            set => setProp((AnyPropertyId) 1221, value);
        }

        public void set_DESIGNATION_FULLSUBLOCATION(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1221, index, pv);

        public PropertyValue DESIGNATION_LOCATION_LEADINGPARTS
        {
            set => setProp((AnyPropertyId) 1222, value);
        }

        public void set_DESIGNATION_LOCATION_LEADINGPARTS(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1222, index, pv);

        /// <summary>
        /// 1229, the visible entry of the location block; its counterpart in the plant block is
        /// 1129.
        /// </summary>
        public PropertyValue DESIGNATION_LOCATION_VISIBLE
        {
            set => setProp((AnyPropertyId) 1229, value);
        }

        public void set_DESIGNATION_LOCATION_VISIBLE(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1229, index, pv);

        /// <summary>
        /// 1230 opens the location descriptions; SUBLOCATIONn_DESCR is 1230 + n, so
        /// SUBLOCATION4_DESCR is 1234.
        /// </summary>
        public PropertyValue DESIGNATION_LOCATION_DESCR
        {
            set => setProp((AnyPropertyId) 1230, value);
        }

        public void set_DESIGNATION_LOCATION_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1230, index, pv);

        public PropertyValue DESIGNATION_SUBLOCATION1_DESCR
        {
            set => setProp((AnyPropertyId) 1231, value);
        }

        public void set_DESIGNATION_SUBLOCATION1_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1231, index, pv);

        public PropertyValue DESIGNATION_SUBLOCATION2_DESCR
        {
            set => setProp((AnyPropertyId) 1232, value);
        }

        public void set_DESIGNATION_SUBLOCATION2_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1232, index, pv);

        public PropertyValue DESIGNATION_SUBLOCATION3_DESCR
        {
            set => setProp((AnyPropertyId) 1233, value);
        }

        public void set_DESIGNATION_SUBLOCATION3_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1233, index, pv);

        public PropertyValue DESIGNATION_SUBLOCATION4_DESCR
        {
            set => setProp((AnyPropertyId) 1234, value);
        }

        public void set_DESIGNATION_SUBLOCATION4_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1234, index, pv);

        public PropertyValue DESIGNATION_SUBLOCATION5_DESCR
        {
            set => setProp((AnyPropertyId) 1235, value);
        }

        public void set_DESIGNATION_SUBLOCATION5_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1235, index, pv);

        public PropertyValue DESIGNATION_SUBLOCATION6_DESCR
        {
            set => setProp((AnyPropertyId) 1236, value);
        }

        public void set_DESIGNATION_SUBLOCATION6_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1236, index, pv);

        public PropertyValue DESIGNATION_SUBLOCATION7_DESCR
        {
            set => setProp((AnyPropertyId) 1237, value);
        }

        public void set_DESIGNATION_SUBLOCATION7_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1237, index, pv);

        public PropertyValue DESIGNATION_SUBLOCATION8_DESCR
        {
            set => setProp((AnyPropertyId) 1238, value);
        }

        public void set_DESIGNATION_SUBLOCATION8_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1238, index, pv);

        public PropertyValue DESIGNATION_SUBLOCATION9_DESCR
        {
            set => setProp((AnyPropertyId) 1239, value);
        }

        public void set_DESIGNATION_SUBLOCATION9_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1239, index, pv);

        /// <summary>
        /// 1240, the prefixed full location, 20 above FULLLOCATION at 1220.
        /// </summary>
        public PropertyValue DESIGNATION_FULLLOCATION_WITHPREFIX
        {
            set => setProp((AnyPropertyId) 1240, value);
        }

        public void set_DESIGNATION_FULLLOCATION_WITHPREFIX(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1240, index, pv);

        /// <summary>
        /// 1250 closes the 1200 block, 30 above FULLLOCATION at 1220.
        /// </summary>
        public PropertyValue DESIGNATION_FULLLOCATION_DESCR
        {
            set => setProp((AnyPropertyId) 1250, value);
        }

        public void set_DESIGNATION_FULLLOCATION_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1250, index, pv);

        /// <summary>
        /// Third block, base 1300, same layout. The level number sits at the end of the sub name,
        /// so SUBFUNCTIONALASSIGNMENT3 maps to 1300 + 3 = 1303.
        /// </summary>
        public PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT
        {
            set => setProp((AnyPropertyId) 1300, value);
        }

        public void set_DESIGNATION_FUNCTIONALASSIGNMENT(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1300, index, pv);

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT1
        {
            set => setProp((AnyPropertyId) 1301, value);
        }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT1(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1301, index, pv);

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT2
        {
            set => setProp((AnyPropertyId) 1302, value);
        }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT2(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1302, index, pv);

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT3
        {
            set => setProp((AnyPropertyId) 1303, value);
        }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT3(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1303, index, pv);

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT4
        {
            set => setProp((AnyPropertyId) 1304, value);
        }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT4(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1304, index, pv);

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT5
        {
            set => setProp((AnyPropertyId) 1305, value);
        }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT5(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1305, index, pv);

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT6
        {
            set => setProp((AnyPropertyId) 1306, value);
        }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT6(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1306, index, pv);

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT7
        {
            set => setProp((AnyPropertyId) 1307, value);
        }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT7(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1307, index, pv);

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT8
        {
            set => setProp((AnyPropertyId) 1308, value);
        }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT8(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1308, index, pv);

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT9
        {
            set => setProp((AnyPropertyId) 1309, value);
        }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT9(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1309, index, pv);

        /// <summary>
        /// 1320 = 1300 + 20, the full value of this block; its description is 1350, further down.
        /// </summary>
        public PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT
        {
            set => setProp((AnyPropertyId) 1320, value);
        }

        public void set_DESIGNATION_FULLFUNCTIONALASSIGNMENT(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1320, index, pv);

        public PropertyValue DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT
        {
            set => setProp((AnyPropertyId) 1321, value);
        }

        public void set_DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1321, index, pv);

        public PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS
        {
            set => setProp((AnyPropertyId) 1322, value);
        }

        public void set_DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1322, index, pv);

        /// <summary>
        /// 1329, the visible entry of the 1300 block; as elsewhere, 1323 to 1328 are not used.
        /// </summary>
        public PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT_VISIBLE
        {
            set => setProp((AnyPropertyId) 1329, value);
        }

        public void set_DESIGNATION_FUNCTIONALASSIGNMENT_VISIBLE(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1329, index, pv);

        /// <summary>
        /// 1330 opens this block's descriptions, which run through 1339 for
        /// SUBFUNCTIONALASSIGNMENT9_DESCR.
        /// </summary>
        public PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT_DESCR
        {
            set => setProp((AnyPropertyId) 1330, value);
        }

        public void set_DESIGNATION_FUNCTIONALASSIGNMENT_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1330, index, pv);

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR
        {
            set => setProp((AnyPropertyId) 1331, value);
        }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1331, index, pv);

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR
        {
            set => setProp((AnyPropertyId) 1332, value);
        }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1332, index, pv);

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR
        {
            set => setProp((AnyPropertyId) 1333, value);
        }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1333, index, pv);

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR
        {
            set => setProp((AnyPropertyId) 1334, value);
        }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1334, index, pv);

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR
        {
            set => setProp((AnyPropertyId) 1335, value);
        }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1335, index, pv);

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR
        {
            set => setProp((AnyPropertyId) 1336, value);
        }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1336, index, pv);

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR
        {
            set => setProp((AnyPropertyId) 1337, value);
        }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1337, index, pv);

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR
        {
            set => setProp((AnyPropertyId) 1338, value);
        }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1338, index, pv);

        public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR
        {
            set => setProp((AnyPropertyId) 1339, value);
        }

        public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1339, index, pv);

        /// <summary>
        /// 1340, the prefixed full form; 1341 to 1349 are not used.
        /// </summary>
        public PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX
        {
            set => setProp((AnyPropertyId) 1340, value);
        }

        public void set_DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1340, index, pv);

        /// <summary>
        /// 1350 closes the 1300 block.
        /// </summary>
        public PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR
        {
            set => setProp((AnyPropertyId) 1350, value);
        }

        public void set_DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1350, index, pv);

        /// <summary>
        /// Fourth block, base 1400, same offsets. The block bases run 1100, 1200, 1300, 1400 and
        /// then 1600; no 1500 block appears in this class.
        /// </summary>
        public PropertyValue DESIGNATION_PLACEOFINSTALLATION
        {
            set => setProp((AnyPropertyId) 1400, value);
        }

        public void set_DESIGNATION_PLACEOFINSTALLATION(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1400, index, pv);

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION1
        {
            set => setProp((AnyPropertyId) 1401, value);
        }

        public void set_DESIGNATION_SUBPLACEOFINSTALLATION1(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1401, index, pv);

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION2
        {
            set => setProp((AnyPropertyId) 1402, value);
        }

        public void set_DESIGNATION_SUBPLACEOFINSTALLATION2(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1402, index, pv);

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION3
        {
            set => setProp((AnyPropertyId) 1403, value);
        }

        public void set_DESIGNATION_SUBPLACEOFINSTALLATION3(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1403, index, pv);

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION4
        {
            set => setProp((AnyPropertyId) 1404, value);
        }

        public void set_DESIGNATION_SUBPLACEOFINSTALLATION4(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1404, index, pv);

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION5
        {
            set => setProp((AnyPropertyId) 1405, value);
        }

        public void set_DESIGNATION_SUBPLACEOFINSTALLATION5(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1405, index, pv);

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION6
        {
            set => setProp((AnyPropertyId) 1406, value);
        }

        public void set_DESIGNATION_SUBPLACEOFINSTALLATION6(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1406, index, pv);

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION7
        {
            set => setProp((AnyPropertyId) 1407, value);
        }

        public void set_DESIGNATION_SUBPLACEOFINSTALLATION7(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1407, index, pv);

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION8
        {
            set => setProp((AnyPropertyId) 1408, value);
        }

        public void set_DESIGNATION_SUBPLACEOFINSTALLATION8(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1408, index, pv);

        /// <summary>
        /// 1400 + 9 = 1409, last numbered sub-level of this block.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION9
        {
            set => setProp((AnyPropertyId) 1409, value);
        }

        public void set_DESIGNATION_SUBPLACEOFINSTALLATION9(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1409, index, pv);

        /// <summary>
        /// 1420 to 1422 follow the +20, +21 and +22 offsets, matching 1120 to 1122 in the first
        /// block.
        /// </summary>
        public PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION
        {
            set => setProp((AnyPropertyId) 1420, value);
        }

        public void set_DESIGNATION_FULLPLACEOFINSTALLATION(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1420, index, pv);

        public PropertyValue DESIGNATION_FULLSUBPLACEOFINSTALLATION
        {
            set => setProp((AnyPropertyId) 1421, value);
        }

        public void set_DESIGNATION_FULLSUBPLACEOFINSTALLATION(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1421, index, pv);

        public PropertyValue DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS
        {
            set => setProp((AnyPropertyId) 1422, value);
        }

        public void set_DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1422, index, pv);

        /// <summary>
        /// 1429 is the visible entry, then descriptions run from 1430 to 1439.
        /// </summary>
        public PropertyValue DESIGNATION_PLACEOFINSTALLATION_VISIBLE
        {
            set => setProp((AnyPropertyId) 1429, value);
        }

        public void set_DESIGNATION_PLACEOFINSTALLATION_VISIBLE(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1429, index, pv);

        public PropertyValue DESIGNATION_PLACEOFINSTALLATION_DESCR
        {
            set => setProp((AnyPropertyId) 1430, value);
        }

        public void set_DESIGNATION_PLACEOFINSTALLATION_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1430, index, pv);

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION1_DESCR
        {
            set => setProp((AnyPropertyId) 1431, value);
        }

        public void set_DESIGNATION_SUBPLACEOFINSTALLATION1_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1431, index, pv);

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR
        {
            set => setProp((AnyPropertyId) 1432, value);
        }

        public void set_DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1432, index, pv);

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR
        {
            set => setProp((AnyPropertyId) 1433, value);
        }

        public void set_DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1433, index, pv);

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR
        {
            set => setProp((AnyPropertyId) 1434, value);
        }

        public void set_DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1434, index, pv);

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR
        {
            set => setProp((AnyPropertyId) 1435, value);
        }

        public void set_DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1435, index, pv);

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR
        {
            set => setProp((AnyPropertyId) 1436, value);
        }

        public void set_DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1436, index, pv);

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR
        {
            set => setProp((AnyPropertyId) 1437, value);
        }

        public void set_DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1437, index, pv);

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR
        {
            set => setProp((AnyPropertyId) 1438, value);
        }

        public void set_DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1438, index, pv);

        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION9_DESCR
        {
            set => setProp((AnyPropertyId) 1439, value);
        }

        public void set_DESIGNATION_SUBPLACEOFINSTALLATION9_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1439, index, pv);

        /// <summary>
        /// 1440 and 1450 finish the 1400 block in the same way that 1140 and 1150 finish the first
        /// one.
        /// </summary>
        public PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX
        {
            set => setProp((AnyPropertyId) 1440, value);
        }

        public void set_DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1440, index, pv);

        public PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION_DESCR
        {
            set => setProp((AnyPropertyId) 1450, value);
        }

        public void set_DESIGNATION_FULLPLACEOFINSTALLATION_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1450, index, pv);

        /// <summary>
        /// Fifth block, base 1600. Its sub names put the number after a SUB suffix on USERDEFINED
        /// rather than after a SUB prefix, but the ids keep the pattern: USERDEFINED_SUB1 is 1601
        /// and USERDEFINED_SUB9 is 1609.
        /// </summary>
        public PropertyValue DESIGNATION_USERDEFINED
        {
            set => setProp((AnyPropertyId) 1600, value);
        }

        public void set_DESIGNATION_USERDEFINED(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1600, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_SUB1
        {
            set => setProp((AnyPropertyId) 1601, value);
        }

        public void set_DESIGNATION_USERDEFINED_SUB1(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1601, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_SUB2
        {
            set => setProp((AnyPropertyId) 1602, value);
        }

        public void set_DESIGNATION_USERDEFINED_SUB2(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1602, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_SUB3
        {
            set => setProp((AnyPropertyId) 1603, value);
        }

        public void set_DESIGNATION_USERDEFINED_SUB3(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1603, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_SUB4
        {
            set => setProp((AnyPropertyId) 1604, value);
        }

        public void set_DESIGNATION_USERDEFINED_SUB4(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1604, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_SUB5
        {
            set => setProp((AnyPropertyId) 1605, value);
        }

        public void set_DESIGNATION_USERDEFINED_SUB5(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1605, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_SUB6
        {
            set => setProp((AnyPropertyId) 1606, value);
        }

        public void set_DESIGNATION_USERDEFINED_SUB6(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1606, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_SUB7
        {
            set => setProp((AnyPropertyId) 1607, value);
        }

        public void set_DESIGNATION_USERDEFINED_SUB7(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1607, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_SUB8
        {
            set => setProp((AnyPropertyId) 1608, value);
        }

        public void set_DESIGNATION_USERDEFINED_SUB8(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1608, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_SUB9
        {
            set => setProp((AnyPropertyId) 1609, value);
        }

        public void set_DESIGNATION_USERDEFINED_SUB9(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1609, index, pv);

        /// <summary>
        /// 1620 and 1621 are the full and full-sub values of the 1600 block. Here the names put
        /// FULL before USERDEFINED and SUB between them, unlike the sub-level names above.
        /// </summary>
        public PropertyValue DESIGNATION_FULLUSERDEFINED
        {
            set => setProp((AnyPropertyId) 1620, value);
        }

        public void set_DESIGNATION_FULLUSERDEFINED(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1620, index, pv);

        public PropertyValue DESIGNATION_FULLSUBUSERDEFINED
        {
            set => setProp((AnyPropertyId) 1621, value);
        }

        public void set_DESIGNATION_FULLSUBUSERDEFINED(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1621, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_LEADINGPARTS
        {
            set => setProp((AnyPropertyId) 1622, value);
        }

        public void set_DESIGNATION_USERDEFINED_LEADINGPARTS(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1622, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_VISIBLE
        {
            set => setProp((AnyPropertyId) 1629, value);
        }

        public void set_DESIGNATION_USERDEFINED_VISIBLE(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1629, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_DESCR
        {
            set => setProp((AnyPropertyId) 1630, value);
        }

        public void set_DESIGNATION_USERDEFINED_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1630, index, pv);

        /// <summary>
        /// USERDEFINED_SUBn_DESCR is 1630 + n: SUB1_DESCR is 1631 and SUB9_DESCR is 1639.
        /// </summary>
        public PropertyValue DESIGNATION_USERDEFINED_SUB1_DESCR
        {
            set => setProp((AnyPropertyId) 1631, value);
        }

        public void set_DESIGNATION_USERDEFINED_SUB1_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1631, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_SUB2_DESCR
        {
            set => setProp((AnyPropertyId) 1632, value);
        }

        public void set_DESIGNATION_USERDEFINED_SUB2_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1632, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_SUB3_DESCR
        {
            set => setProp((AnyPropertyId) 1633, value);
        }

        public void set_DESIGNATION_USERDEFINED_SUB3_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1633, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_SUB4_DESCR
        {
            set => setProp((AnyPropertyId) 1634, value);
        }

        public void set_DESIGNATION_USERDEFINED_SUB4_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1634, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_SUB5_DESCR
        {
            set => setProp((AnyPropertyId) 1635, value);
        }

        public void set_DESIGNATION_USERDEFINED_SUB5_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1635, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_SUB6_DESCR
        {
            set => setProp((AnyPropertyId) 1636, value);
        }

        public void set_DESIGNATION_USERDEFINED_SUB6_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1636, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_SUB7_DESCR
        {
            set => setProp((AnyPropertyId) 1637, value);
        }

        public void set_DESIGNATION_USERDEFINED_SUB7_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1637, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_SUB8_DESCR
        {
            set => setProp((AnyPropertyId) 1638, value);
        }

        public void set_DESIGNATION_USERDEFINED_SUB8_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1638, index, pv);

        public PropertyValue DESIGNATION_USERDEFINED_SUB9_DESCR
        {
            set => setProp((AnyPropertyId) 1639, value);
        }

        public void set_DESIGNATION_USERDEFINED_SUB9_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1639, index, pv);

        /// <summary>
        /// 1640 and 1650 close the 1600 block.
        /// </summary>
        public PropertyValue DESIGNATION_FULLUSERDEFINED_WITHPREFIX
        {
            set => setProp((AnyPropertyId) 1640, value);
        }

        public void set_DESIGNATION_FULLUSERDEFINED_WITHPREFIX(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1640, index, pv);

        public PropertyValue DESIGNATION_FULLUSERDEFINED_DESCR
        {
            set => setProp((AnyPropertyId) 1650, value);
        }

        public void set_DESIGNATION_FULLUSERDEFINED_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1650, index, pv);

        /// <summary>
        /// Sixth block, base 1700, is shorter. It has no numbered sub-levels, so the next id after
        /// 1700 is 1720, and no 1731 to 1739 descriptions follow 1730.
        /// </summary>
        public PropertyValue DESIGNATION_INSTALLATIONNUMBER
        {
            set => setProp((AnyPropertyId) 1700, value);
        }

        public void set_DESIGNATION_INSTALLATIONNUMBER(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1700, index, pv);

        /// <summary>
        /// 1720 = 1700 + 20, the same offset as FULLPLANT at 1120.
        /// </summary>
        public PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER
        {
            set => setProp((AnyPropertyId) 1720, value);
        }

        public void set_DESIGNATION_FULLINSTALLATIONNUMBER(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1720, index, pv);

        public PropertyValue DESIGNATION_FULLSUBINSTALLATIONNUMBER
        {
            set => setProp((AnyPropertyId) 1721, value);
        }

        public void set_DESIGNATION_FULLSUBINSTALLATIONNUMBER(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1721, index, pv);

        public PropertyValue DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS
        {
            set => setProp((AnyPropertyId) 1722, value);
        }

        public void set_DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1722, index, pv);

        /// <summary>
        /// 1729, the visible entry, still at +29 even though this block has no sub-levels.
        /// </summary>
        public PropertyValue DESIGNATION_INSTALLATIONNUMBER_VISIBLE
        {
            set => setProp((AnyPropertyId) 1729, value);
        }

        public void set_DESIGNATION_INSTALLATIONNUMBER_VISIBLE(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1729, index, pv);

        /// <summary>
        /// 1730 is the only per-level description in this block, 30 above INSTALLATIONNUMBER at
        /// 1700.
        /// </summary>
        public PropertyValue DESIGNATION_INSTALLATIONNUMBER_DESCR
        {
            set => setProp((AnyPropertyId) 1730, value);
        }

        public void set_DESIGNATION_INSTALLATIONNUMBER_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1730, index, pv);

        /// <summary>
        /// 1740 and 1750 use the same +40 and +50 offsets as every other block.
        /// </summary>
        public PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX
        {
            set => setProp((AnyPropertyId) 1740, value);
        }

        public void set_DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1740, index, pv);

        public PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER_DESCR
        {
            set => setProp((AnyPropertyId) 1750, value);
        }

        public void set_DESIGNATION_FULLINSTALLATIONNUMBER_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1750, index, pv);

        /// <summary>
        /// Seventh and last designation block, base 1800, with the full layout: 1801 to 1809, 1820
        /// to 1822, 1829, 1830 to 1839, 1840 and 1850.
        /// </summary>
        public PropertyValue DESIGNATION_PRODUCT
        {
            set => setProp((AnyPropertyId) 1800, value);
        }

        public void set_DESIGNATION_PRODUCT(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1800, index, pv);

        public PropertyValue DESIGNATION_SUBPRODUCT1
        {
            set => setProp((AnyPropertyId) 1801, value);
        }

        public void set_DESIGNATION_SUBPRODUCT1(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1801, index, pv);

        public PropertyValue DESIGNATION_SUBPRODUCT2
        {
            set => setProp((AnyPropertyId) 1802, value);
        }

        public void set_DESIGNATION_SUBPRODUCT2(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1802, index, pv);

        public PropertyValue DESIGNATION_SUBPRODUCT3
        {
            set => setProp((AnyPropertyId) 1803, value);
        }

        public void set_DESIGNATION_SUBPRODUCT3(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1803, index, pv);

        public PropertyValue DESIGNATION_SUBPRODUCT4
        {
            set => setProp((AnyPropertyId) 1804, value);
        }

        public void set_DESIGNATION_SUBPRODUCT4(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1804, index, pv);

        public PropertyValue DESIGNATION_SUBPRODUCT5
        {
            set => setProp((AnyPropertyId) 1805, value);
        }

        public void set_DESIGNATION_SUBPRODUCT5(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1805, index, pv);

        public PropertyValue DESIGNATION_SUBPRODUCT6
        {
            set => setProp((AnyPropertyId) 1806, value);
        }

        public void set_DESIGNATION_SUBPRODUCT6(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1806, index, pv);

        public PropertyValue DESIGNATION_SUBPRODUCT7
        {
            set => setProp((AnyPropertyId) 1807, value);
        }

        public void set_DESIGNATION_SUBPRODUCT7(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1807, index, pv);

        public PropertyValue DESIGNATION_SUBPRODUCT8
        {
            set => setProp((AnyPropertyId) 1808, value);
        }

        public void set_DESIGNATION_SUBPRODUCT8(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1808, index, pv);

        public PropertyValue DESIGNATION_SUBPRODUCT9
        {
            set => setProp((AnyPropertyId) 1809, value);
        }

        public void set_DESIGNATION_SUBPRODUCT9(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1809, index, pv);

        /// <summary>
        /// 1800 + 20 = 1820, the full product value.
        /// </summary>
        public PropertyValue DESIGNATION_FULLPRODUCT
        {
            set => setProp((AnyPropertyId) 1820, value);
        }

        public void set_DESIGNATION_FULLPRODUCT(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1820, index, pv);

        public PropertyValue DESIGNATION_FULLSUBPRODUCT
        {
            set => setProp((AnyPropertyId) 1821, value);
        }

        public void set_DESIGNATION_FULLSUBPRODUCT(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1821, index, pv);

        public PropertyValue DESIGNATION_PRODUCT_LEADINGPARTS
        {
            set => setProp((AnyPropertyId) 1822, value);
        }

        public void set_DESIGNATION_PRODUCT_LEADINGPARTS(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1822, index, pv);

        public PropertyValue DESIGNATION_PRODUCT_VISIBLE
        {
            set => setProp((AnyPropertyId) 1829, value);
        }

        public void set_DESIGNATION_PRODUCT_VISIBLE(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1829, index, pv);

        /// <summary>
        /// 1830 opens the product descriptions; SUBPRODUCTn_DESCR is 1830 + n, so SUBPRODUCT5_DESCR
        /// is 1835.
        /// </summary>
        public PropertyValue DESIGNATION_PRODUCT_DESCR
        {
            set => setProp((AnyPropertyId) 1830, value);
        }

        public void set_DESIGNATION_PRODUCT_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1830, index, pv);

        public PropertyValue DESIGNATION_SUBPRODUCT1_DESCR
        {
            set => setProp((AnyPropertyId) 1831, value);
        }

        public void set_DESIGNATION_SUBPRODUCT1_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1831, index, pv);

        public PropertyValue DESIGNATION_SUBPRODUCT2_DESCR
        {
            set => setProp((AnyPropertyId) 1832, value);
        }

        public void set_DESIGNATION_SUBPRODUCT2_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1832, index, pv);

        public PropertyValue DESIGNATION_SUBPRODUCT3_DESCR
        {
            set => setProp((AnyPropertyId) 1833, value);
        }

        public void set_DESIGNATION_SUBPRODUCT3_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1833, index, pv);

        public PropertyValue DESIGNATION_SUBPRODUCT4_DESCR
        {
            set => setProp((AnyPropertyId) 1834, value);
        }

        public void set_DESIGNATION_SUBPRODUCT4_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1834, index, pv);

        public PropertyValue DESIGNATION_SUBPRODUCT5_DESCR
        {
            set => setProp((AnyPropertyId) 1835, value);
        }

        public void set_DESIGNATION_SUBPRODUCT5_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1835, index, pv);

        public PropertyValue DESIGNATION_SUBPRODUCT6_DESCR
        {
            set => setProp((AnyPropertyId) 1836, value);
        }

        public void set_DESIGNATION_SUBPRODUCT6_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1836, index, pv);

        public PropertyValue DESIGNATION_SUBPRODUCT7_DESCR
        {
            set => setProp((AnyPropertyId) 1837, value);
        }

        public void set_DESIGNATION_SUBPRODUCT7_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1837, index, pv);

        public PropertyValue DESIGNATION_SUBPRODUCT8_DESCR
        {
            set => setProp((AnyPropertyId) 1838, value);
        }

        public void set_DESIGNATION_SUBPRODUCT8_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1838, index, pv);

        public PropertyValue DESIGNATION_SUBPRODUCT9_DESCR
        {
            set => setProp((AnyPropertyId) 1839, value);
        }

        public void set_DESIGNATION_SUBPRODUCT9_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1839, index, pv);

        public PropertyValue DESIGNATION_FULLPRODUCT_WITHPREFIX
        {
            set => setProp((AnyPropertyId) 1840, value);
        }

        public void set_DESIGNATION_FULLPRODUCT_WITHPREFIX(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1840, index, pv);

        /// <summary>
        /// 1850 ends the designation blocks; the ids jump to 20000 next.
        /// </summary>
        public PropertyValue DESIGNATION_FULLPRODUCT_DESCR
        {
            set => setProp((AnyPropertyId) 1850, value);
        }

        public void set_DESIGNATION_FULLPRODUCT_DESCR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 1850, index, pv);

        /// <summary>
        /// Start of the 20000 range. Unlike the blocks above, these ids follow no base-plus-offset
        /// layout: they run consecutively from 20000 to 20010, skip 20011, and continue with 20012.
        /// </summary>
        public PropertyValue FUNC_IDENTNAME
        {
            set => setProp((AnyPropertyId) 20000, value);
        }

        /// <summary>
        /// set_FUNC_IDENTNAME(1, v) becomes setProp(20000, 1, v), the same id as the property
        /// above.
        /// </summary>
        public void set_FUNC_IDENTNAME(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20000, index, pv);

        public PropertyValue FUNC_FULLNAME
        {
            set => setProp((AnyPropertyId) 20001, value);
        }

        public void set_FUNC_FULLNAME(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20001, index, pv);

        public PropertyValue FUNC_VISIBLENAME
        {
            set => setProp((AnyPropertyId) 20002, value);
        }

        public void set_FUNC_VISIBLENAME(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20002, index, pv);

        public PropertyValue FUNC_DEVICETAG_MAIN
        {
            set => setProp((AnyPropertyId) 20003, value);
        }

        public void set_FUNC_DEVICETAG_MAIN(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20003, index, pv);

        public PropertyValue FUNC_DEVICETAG_NESTED
        {
            set => setProp((AnyPropertyId) 20004, value);
        }

        public void set_FUNC_DEVICETAG_NESTED(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20004, index, pv);

        public PropertyValue FUNC_IDENTDEVICETAG
        {
            set => setProp((AnyPropertyId) 20005, value);
        }

        public void set_FUNC_IDENTDEVICETAG(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20005, index, pv);

        public PropertyValue FUNC_FULLDEVICETAG
        {
            set => setProp((AnyPropertyId) 20006, value);
        }

        public void set_FUNC_FULLDEVICETAG(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20006, index, pv);

        public PropertyValue FUNC_IDENTDEVICETAGWITHOUTNESTEDDEVTAG
        {
            set => setProp((AnyPropertyId) 20007, value);
        }

        public void set_FUNC_IDENTDEVICETAGWITHOUTNESTEDDEVTAG(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20007, index, pv);

        public PropertyValue FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES
        {
            set => setProp((AnyPropertyId) 20008, value);
        }

        public void set_FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20008, index, pv);

        public PropertyValue FUNC_DEVICETAG_FULL
        {
            set => setProp((AnyPropertyId) 20009, value);
        }

        public void set_FUNC_DEVICETAG_FULL(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20009, index, pv);

        public PropertyValue FUNC_VISIBLEDEVICETAG
        {
            set => setProp((AnyPropertyId) 20010, value);
        }

        public void set_FUNC_VISIBLEDEVICETAG(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20010, index, pv);

        /// <summary>
        /// 20012 comes directly after FUNC_VISIBLEDEVICETAG at 20010; no member here uses 20011.
        /// </summary>
        public PropertyValue FUNC_PREFIX
        {
            set => setProp((AnyPropertyId) 20012, value);
        }

        public void set_FUNC_PREFIX(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20012, index, pv);

        public PropertyValue FUNC_CODE
        {
            set => setProp((AnyPropertyId) 20013, value);
        }

        public void set_FUNC_CODE(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20013, index, pv);

        /// <summary>
        /// 20012 to 20015 and 20016 to 20019 form two runs of four: prefix, code, counter and
        /// suffix, then the same four with NESTED in the name. Each NESTED id is 4 above its plain
        /// counterpart, e.g. FUNC_CODE 20013 and FUNC_NESTEDCODE 20017.
        /// </summary>
        public PropertyValue FUNC_COUNTER
        {
            set => setProp((AnyPropertyId) 20014, value);
        }

        public void set_FUNC_COUNTER(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20014, index, pv);

        public PropertyValue FUNC_SUFFIX
        {
            set => setProp((AnyPropertyId) 20015, value);
        }

        public void set_FUNC_SUFFIX(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20015, index, pv);

        public PropertyValue FUNC_NESTEDPREFIX
        {
            set => setProp((AnyPropertyId) 20016, value);
        }

        public void set_FUNC_NESTEDPREFIX(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20016, index, pv);

        public PropertyValue FUNC_NESTEDCODE
        {
            set => setProp((AnyPropertyId) 20017, value);
        }

        public void set_FUNC_NESTEDCODE(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20017, index, pv);

        public PropertyValue FUNC_NESTEDCOUNTER
        {
            set => setProp((AnyPropertyId) 20018, value);
        }

        public void set_FUNC_NESTEDCOUNTER(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20018, index, pv);

        public PropertyValue FUNC_NESTEDSUFFIX
        {
            set => setProp((AnyPropertyId) 20019, value);
        }

        public void set_FUNC_NESTEDSUFFIX(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20019, index, pv);

        /// <summary>
        /// 20020 ends the consecutive run that began at 20000.
        /// </summary>
        public PropertyValue FUNC_DEVICETAG_ONLYSTRUCTURES
        {
            set => setProp((AnyPropertyId) 20020, value);
        }

        public void set_FUNC_DEVICETAG_ONLYSTRUCTURES(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20020, index, pv);

        /// <summary>
        /// 20051 stands alone after 20020; the next two ids, 20095 and 20096, pair the name parts
        /// with the device-tag parts.
        /// </summary>
        public PropertyValue FUNC_DISABLENAMEEVALUATION
        {
            set => setProp((AnyPropertyId) 20051, value);
        }

        public void set_FUNC_DISABLENAMEEVALUATION(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20051, index, pv);

        public PropertyValue FUNC_IDENTNAMEPARTS
        {
            set => setProp((AnyPropertyId) 20095, value);
        }

        public void set_FUNC_IDENTNAMEPARTS(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20095, index, pv);

        public PropertyValue FUNC_IDENTDEVICETAGPARTS
        {
            set => setProp((AnyPropertyId) 20096, value);
        }

        public void set_FUNC_IDENTDEVICETAGPARTS(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20096, index, pv);

        /// <summary>
        /// 20111 to 20114 form a run of four symbol entries, followed by FUNC_TYPE at 20121.
        /// </summary>
        public PropertyValue FUNC_SYMBLIB_NAME
        {
            set => setProp((AnyPropertyId) 20111, value);
        }

        public void set_FUNC_SYMBLIB_NAME(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20111, index, pv);

        public PropertyValue FUNC_SYMB_NAME
        {
            set => setProp((AnyPropertyId) 20112, value);
        }

        public void set_FUNC_SYMB_NAME(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20112, index, pv);

        public PropertyValue FUNC_SYMB_VARIANT
        {
            set => setProp((AnyPropertyId) 20113, value);
        }

        public void set_FUNC_SYMB_VARIANT(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20113, index, pv);

        public PropertyValue FUNC_SYMB_DESC
        {
            set => setProp((AnyPropertyId) 20114, value);
        }

        public void set_FUNC_SYMB_DESC(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20114, index, pv);

        public PropertyValue FUNC_TYPE
        {
            set => setProp((AnyPropertyId) 20121, value);
        }

        public void set_FUNC_TYPE(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20121, index, pv);

        /// <summary>
        /// 20150 to 20160 are eleven consecutive entries: page counter, page subcounter, column,
        /// row, section, function code and five supplementary fields.
        /// </summary>
        public PropertyValue FUNC_DT_PAGECOUNTER
        {
            set => setProp((AnyPropertyId) 20150, value);
        }

        public void set_FUNC_DT_PAGECOUNTER(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20150, index, pv);

        public PropertyValue FUNC_DT_PAGESUBCOUNTER
        {
            set => setProp((AnyPropertyId) 20151, value);
        }

        public void set_FUNC_DT_PAGESUBCOUNTER(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20151, index, pv);

        public PropertyValue FUNC_DT_COLUMN
        {
            set => setProp((AnyPropertyId) 20152, value);
        }

        public void set_FUNC_DT_COLUMN(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20152, index, pv);

        public PropertyValue FUNC_DT_ROW
        {
            set => setProp((AnyPropertyId) 20153, value);
        }

        public void set_FUNC_DT_ROW(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20153, index, pv);

        public PropertyValue FUNC_DT_SECTION
        {
            set => setProp((AnyPropertyId) 20154, value);
        }

        public void set_FUNC_DT_SECTION(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20154, index, pv);

        public PropertyValue FUNC_DT_FUNCTIONCODE
        {
            set => setProp((AnyPropertyId) 20155, value);
        }

        public void set_FUNC_DT_FUNCTIONCODE(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20155, index, pv);

        /// <summary>
        /// The supplementary fields are numbered 01 to 05 in the name and 20156 to 20160 in the id,
        /// so FIELDnn is 20155 + nn; FIELD03 is 20158.
        /// </summary>
        public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD01
        {
            set => setProp((AnyPropertyId) 20156, value);
        }

        public void set_FUNC_DT_SUPPLEMENTARYFIELD01(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20156, index, pv);

        public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD02
        {
            set => setProp((AnyPropertyId) 20157, value);
        }

        public void set_FUNC_DT_SUPPLEMENTARYFIELD02(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20157, index, pv);

        public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD03
        {
            set => setProp((AnyPropertyId) 20158, value);
        }

        public void set_FUNC_DT_SUPPLEMENTARYFIELD03(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20158, index, pv);

        public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD04
        {
            set => setProp((AnyPropertyId) 20159, value);
        }

        public void set_FUNC_DT_SUPPLEMENTARYFIELD04(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20159, index, pv);

        public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD05
        {
            set => setProp((AnyPropertyId) 20160, value);
        }

        public void set_FUNC_DT_SUPPLEMENTARYFIELD05(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20160, index, pv);

        /// <summary>
        /// 20168 sits between the DT run ending at 20160 and the DT2 run starting at 20170.
        /// </summary>
        public PropertyValue FUNC_SYMB_NUMBER
        {
            set => setProp((AnyPropertyId) 20168, value);
        }

        public void set_FUNC_SYMB_NUMBER(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20168, index, pv);

        /// <summary>
        /// The DT2 run mirrors the DT run exactly 20 higher: FUNC_DT_PAGECOUNTER is 20150 and
        /// FUNC_DT2_PAGECOUNTER is 20170, and the fifth supplementary fields are 20160 and 20180.
        /// </summary>
        public PropertyValue FUNC_DT2_PAGECOUNTER
        {
            set => setProp((AnyPropertyId) 20170, value);
        }

        public void set_FUNC_DT2_PAGECOUNTER(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20170, index, pv);

        public PropertyValue FUNC_DT2_PAGESUBCOUNTER
        {
            set => setProp((AnyPropertyId) 20171, value);
        }

        public void set_FUNC_DT2_PAGESUBCOUNTER(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20171, index, pv);

        public PropertyValue FUNC_DT2_COLUMN
        {
            set => setProp((AnyPropertyId) 20172, value);
        }

        public void set_FUNC_DT2_COLUMN(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20172, index, pv);

        public PropertyValue FUNC_DT2_ROW
        {
            set => setProp((AnyPropertyId) 20173, value);
        }

        public void set_FUNC_DT2_ROW(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20173, index, pv);

        public PropertyValue FUNC_DT2_SECTION
        {
            set => setProp((AnyPropertyId) 20174, value);
        }

        public void set_FUNC_DT2_SECTION(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20174, index, pv);

        public PropertyValue FUNC_DT2_FUNCTIONCODE
        {
            set => setProp((AnyPropertyId) 20175, value);
        }

        public void set_FUNC_DT2_FUNCTIONCODE(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20175, index, pv);

        public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD01
        {
            set => setProp((AnyPropertyId) 20176, value);
        }

        public void set_FUNC_DT2_SUPPLEMENTARYFIELD01(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20176, index, pv);

        public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD02
        {
            set => setProp((AnyPropertyId) 20177, value);
        }

        public void set_FUNC_DT2_SUPPLEMENTARYFIELD02(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20177, index, pv);

        public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD03
        {
            set => setProp((AnyPropertyId) 20178, value);
        }

        public void set_FUNC_DT2_SUPPLEMENTARYFIELD03(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20178, index, pv);

        public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD04
        {
            set => setProp((AnyPropertyId) 20179, value);
        }

        public void set_FUNC_DT2_SUPPLEMENTARYFIELD04(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20179, index, pv);

        public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD05
        {
            set => setProp((AnyPropertyId) 20180, value);
        }

        public void set_FUNC_DT2_SUPPLEMENTARYFIELD05(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20180, index, pv);

        /// <summary>
        /// The separator forms take 20211 to 20213 and 20215, apart from their plain counterparts.
        /// MAIN goes from 20003 to 20211 and NESTED from 20004 to 20212 (+208 each), but FULL goes
        /// from 20009 to 20213 (+204), so no single offset links plain and separator ids.
        /// </summary>
        public PropertyValue FUNC_DEVICETAG_MAIN_WITHSEPARATOR
        {
            set => setProp((AnyPropertyId) 20211, value);
        }

        public void set_FUNC_DEVICETAG_MAIN_WITHSEPARATOR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20211, index, pv);

        public PropertyValue FUNC_DEVICETAG_NESTED_WITHSEPARATOR
        {
            set => setProp((AnyPropertyId) 20212, value);
        }

        public void set_FUNC_DEVICETAG_NESTED_WITHSEPARATOR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20212, index, pv);

        public PropertyValue FUNC_DEVICETAG_FULL_WITHSEPARATOR
        {
            set => setProp((AnyPropertyId) 20213, value);
        }

        public void set_FUNC_DEVICETAG_FULL_WITHSEPARATOR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20213, index, pv);

        /// <summary>
        /// 20215 follows 20213; no member here uses 20214.
        /// </summary>
        public PropertyValue FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES_WITHSEPARATOR
        {
            set => setProp((AnyPropertyId) 20215, value);
        }

        public void set_FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES_WITHSEPARATOR(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20215, index, pv);

        /// <summary>
        /// Obsolete with only a message makes any use of this property a compiler warning, not an
        /// error, and EditorBrowsable Never hides it from IntelliSense; the setter itself still
        /// writes 20244 normally. The attributes sit on the property only, so the indexed setter
        /// below draws no warning.
        /// </summary>
        [Obsolete("This property is for internal use only.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_DEVICETAG_BYLEVEL
        {
            set => setProp((AnyPropertyId) 20244, value);
        }

        /// <summary>
        /// Carries neither attribute, so callers can write id 20244 by position without a warning.
        /// </summary>
        public void set_FUNC_DEVICETAG_BYLEVEL(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20244, index, pv);

        /// <summary>
        /// 20316 to 20318 are three consecutive entries: craft code, circuit number and component
        /// number.
        /// </summary>
        public PropertyValue FUNC_CRAFTCODE
        {
            set => setProp((AnyPropertyId) 20316, value);
        }

        public void set_FUNC_CRAFTCODE(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20316, index, pv);

        public PropertyValue FUNC_CIRCUITNUMBER
        {
            set => setProp((AnyPropertyId) 20317, value);
        }

        public void set_FUNC_CIRCUITNUMBER(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20317, index, pv);

        public PropertyValue FUNC_COMPONENTNUMBER
        {
            set => setProp((AnyPropertyId) 20318, value);
        }

        public void set_FUNC_COMPONENTNUMBER(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20318, index, pv);

        /// <summary>
        /// Marked the same way as FUNC_DEVICETAG_BYLEVEL, and again only on the property:
        /// set_FUNC_DEVICETAG_BYLEVEL_NAME writes 20337 without a warning.
        /// </summary>
        [Obsolete("This property is for internal use only.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_DEVICETAG_BYLEVEL_NAME
        {
            set => setProp((AnyPropertyId) 20337, value);
        }

        public void set_FUNC_DEVICETAG_BYLEVEL_NAME(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20337, index, pv);

        /// <summary>
        /// 20575 is the highest id in the 20000 range.
        /// </summary>
        public PropertyValue FUNC_SYMBOL
        {
            set => setProp((AnyPropertyId) 20575, value);
        }

        public void set_FUNC_SYMBOL(int index, PropertyValue pv)
            => setProp((AnyPropertyId) 20575, index, pv);

        /// <summary>
        /// 25101 has a property setter but no set_SUBPROJECT_NUMBER method; the class indexer below
        /// writes this same id by position.
        /// </summary>
        public PropertyValue SUBPROJECT_NUMBER
        {
            set => setProp((AnyPropertyId) 25101, value);
        }

        /// <summary>
        /// The class's only indexer writes id 25101 at the given position, so list[2] = v becomes
        /// setProp(25101, 2, v). Like every member here it has no getter, so list[2] cannot be read
        /// through this type.
        /// </summary>
        public PropertyValue this[int index]
        {
            set => setProp((AnyPropertyId) 25101, index, value);
        }

        /// <summary>
        /// The attribute governs how corrupted-state exceptions are treated inside this method.
        /// MarshalAs U1 marks disposing as a one-byte boolean for interop, matching the overridden
        /// signature.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The two paths are exclusive. True runs the managed hook and then base.Dispose(true);
            // false runs only the unmanaged hook and then base.Dispose(false).
            if (disposing)
            {
                // The try/finally makes base.Dispose(true) run even when ReleaseManaged throws;
                // the exception then propagates after the base call.
                try
                {
                    ReleaseManaged();
                }
                finally
                {
                    // A literal true, equal to disposing inside this branch, so the base always
                    // sees the same flag the caller passed.
                    base.Dispose(true);
                }
                // Without this return, control would fall through to the unmanaged path and call
                // base.Dispose a second time, with false.
                return;
            }

            // Reached only when disposing is false.
            try
            {
                ReleaseUnmanaged();
            }
            finally
            {
                // Runs even if ReleaseUnmanaged throws, just as the managed branch guarantees its
                // own base call.
                base.Dispose(false);
            }
        }
    }
}
