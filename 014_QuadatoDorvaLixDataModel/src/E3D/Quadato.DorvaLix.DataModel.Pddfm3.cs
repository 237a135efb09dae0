/*
 * Exposes a fixed catalogue of numbered properties on Placement3DPropertyList as write-only
 * setters, each forwarding to the inherited setProp with a hard-coded AnyPropertyId. Apart from
 * FUNC_VISIBLENAME, each name comes in two forms: a property whose setter stores a whole
 * PropertyValue, and a set_ method that takes an extra int index and calls the indexed setProp
 * overload with the same id. No state is kept here and no call order is required, because each
 * assignment is one independent call whose effect is decided by setProp. The ids fall in the 1400,
 * 1600, 1700 and 1800 ranges, which share one layout of offsets, plus a short run from 20000.
 */
using System.Runtime.CompilerServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel.E3D
{
    public partial class Placement3DPropertyList : StorableObjectPropertyList
    {
        /// <summary>
        /// Sub-levels 4 to 9 of the place-of-installation designation use id 1400 plus the level,
        /// so DESIGNATION_SUBPLACEOFINSTALLATION4 writes 1404 and level 9 writes 1409. These
        /// members have no get accessor, so they can only be assigned, and an expression that reads
        /// one does not compile.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION4 { set { setProp((AnyPropertyId)1404, value); } }
        /// <summary>
        /// Indexed twin of the property above, with the same id 1404. The index is handed unchanged
        /// to the three-argument setProp, which decides what the position means and how an
        /// out-of-range index is handled. SpecialName, from System.Runtime.CompilerServices, flags
        /// the method as special to tools and the runtime, in line with its accessor-style set_
        /// name.
        /// </summary>
        [SpecialName] public void set_DESIGNATION_SUBPLACEOFINSTALLATION4(int index, PropertyValue pv) { setProp((AnyPropertyId)1404, index, pv); }
        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION5 { set { setProp((AnyPropertyId)1405, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPLACEOFINSTALLATION5(int index, PropertyValue pv) { setProp((AnyPropertyId)1405, index, pv); }
        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION6 { set { setProp((AnyPropertyId)1406, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPLACEOFINSTALLATION6(int index, PropertyValue pv) { setProp((AnyPropertyId)1406, index, pv); }
        /// <summary>
        /// Level 7 writes 1407. The property and the set_ method for one level always share one id,
        /// so changing one literal without its twin would make the two forms write different
        /// entries.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION7 { set { setProp((AnyPropertyId)1407, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPLACEOFINSTALLATION7(int index, PropertyValue pv) { setProp((AnyPropertyId)1407, index, pv); }
        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION8 { set { setProp((AnyPropertyId)1408, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPLACEOFINSTALLATION8(int index, PropertyValue pv) { setProp((AnyPropertyId)1408, index, pv); }
        /// <summary>
        /// Level 9 is the last sub-level in each block that has sub-levels. The next offset used is
        /// 20, so offsets 10 to 19 are unassigned in this class.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION9 { set { setProp((AnyPropertyId)1409, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPLACEOFINSTALLATION9(int index, PropertyValue pv) { setProp((AnyPropertyId)1409, index, pv); }
        /// <summary>
        /// Offsets 20 and 21 of a block hold the combined forms: 1420 for the full place of
        /// installation and 1421 for the full sub-place. They are written like the single-level
        /// ids, and nothing here keeps them consistent with the values at 1404 to 1409.
        /// </summary>
        public PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION { set { setProp((AnyPropertyId)1420, value); } }
        [SpecialName] public void set_DESIGNATION_FULLPLACEOFINSTALLATION(int index, PropertyValue pv) { setProp((AnyPropertyId)1420, index, pv); }
        public PropertyValue DESIGNATION_FULLSUBPLACEOFINSTALLATION { set { setProp((AnyPropertyId)1421, value); } }
        [SpecialName] public void set_DESIGNATION_FULLSUBPLACEOFINSTALLATION(int index, PropertyValue pv) { setProp((AnyPropertyId)1421, index, pv); }
        /// <summary>
        /// Offset 22 is the leading-parts entry, 1422 here. The same offset recurs as 1622, 1722
        /// and 1822 in the later blocks.
        /// </summary>
        public PropertyValue DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS { set { setProp((AnyPropertyId)1422, value); } }
        [SpecialName] public void set_DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS(int index, PropertyValue pv) { setProp((AnyPropertyId)1422, index, pv); }
        /// <summary>
        /// Offset 29 is the visibility entry, 1429 here. The value type is still PropertyValue, so
        /// nothing in this class limits it to a flag, and any conversion or check happens inside
        /// setProp.
        /// </summary>
        public PropertyValue DESIGNATION_PLACEOFINSTALLATION_VISIBLE { set { setProp((AnyPropertyId)1429, value); } }
        [SpecialName] public void set_DESIGNATION_PLACEOFINSTALLATION_VISIBLE(int index, PropertyValue pv) { setProp((AnyPropertyId)1429, index, pv); }
        /// <summary>
        /// Description ids sit 30 above the block base, so 1430 describes the top
        /// place-of-installation level.
        /// </summary>
        public PropertyValue DESIGNATION_PLACEOFINSTALLATION_DESCR { set { setProp((AnyPropertyId)1430, value); } }
        [SpecialName] public void set_DESIGNATION_PLACEOFINSTALLATION_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1430, index, pv); }
        /// <summary>
        /// Each sub-level description is the base plus 30 plus the level: level 1 gives 1431 and
        /// level 9 gives 1439. A level's value id and its description id therefore differ by 30,
        /// for example 1404 and 1434.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION1_DESCR { set { setProp((AnyPropertyId)1431, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPLACEOFINSTALLATION1_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1431, index, pv); }
        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR { set { setProp((AnyPropertyId)1432, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1432, index, pv); }
        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR { set { setProp((AnyPropertyId)1433, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1433, index, pv); }
        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR { set { setProp((AnyPropertyId)1434, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1434, index, pv); }
        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR { set { setProp((AnyPropertyId)1435, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1435, index, pv); }
        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR { set { setProp((AnyPropertyId)1436, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1436, index, pv); }
        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR { set { setProp((AnyPropertyId)1437, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1437, index, pv); }
        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR { set { setProp((AnyPropertyId)1438, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1438, index, pv); }
        public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION9_DESCR { set { setProp((AnyPropertyId)1439, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPLACEOFINSTALLATION9_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1439, index, pv); }
        /// <summary>
        /// Offset 40 (1440) is the full designation with prefix. It is a separate id from the plain
        /// full form at offset 20, so writing one never changes the other through this class.
        /// </summary>
        public PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX { set { setProp((AnyPropertyId)1440, value); } }
        [SpecialName] public void set_DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX(int index, PropertyValue pv) { setProp((AnyPropertyId)1440, index, pv); }
        /// <summary>
        /// Offset 50 closes the block with the description of the full designation: 1450 here, and
        /// 1650, 1750 and 1850 in the blocks below.
        /// </summary>
        public PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION_DESCR { set { setProp((AnyPropertyId)1450, value); } }
        [SpecialName] public void set_DESIGNATION_FULLPLACEOFINSTALLATION_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1450, index, pv); }
        /// <summary>
        /// The user-defined designation block starts at 1600 and repeats the layout above: the
        /// base, levels 1 to 9 at 1601 to 1609, combined forms at offsets 20 to 22, visibility at
        /// 29, descriptions at 30 to 39, the prefixed form at 40 and the full description at 50.
        /// </summary>
        public PropertyValue DESIGNATION_USERDEFINED { set { setProp((AnyPropertyId)1600, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED(int index, PropertyValue pv) { setProp((AnyPropertyId)1600, index, pv); }
        /// <summary>
        /// Level 1 of the user-defined designation. Compared with the place-of-installation block,
        /// only the base changes, from 1400 to 1600, so SUB1 maps to 1601.
        /// </summary>
        public PropertyValue DESIGNATION_USERDEFINED_SUB1 { set { setProp((AnyPropertyId)1601, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_SUB1(int index, PropertyValue pv) { setProp((AnyPropertyId)1601, index, pv); }
        public PropertyValue DESIGNATION_USERDEFINED_SUB2 { set { setProp((AnyPropertyId)1602, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_SUB2(int index, PropertyValue pv) { setProp((AnyPropertyId)1602, index, pv); }
        public PropertyValue DESIGNATION_USERDEFINED_SUB3 { set { setProp((AnyPropertyId)1603, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_SUB3(int index, PropertyValue pv) { setProp((AnyPropertyId)1603, index, pv); }
        public PropertyValue DESIGNATION_USERDEFINED_SUB4 { set { setProp((AnyPropertyId)1604, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_SUB4(int index, PropertyValue pv) { setProp((AnyPropertyId)1604, index, pv); }
        public PropertyValue DESIGNATION_USERDEFINED_SUB5 { set { setProp((AnyPropertyId)1605, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_SUB5(int index, PropertyValue pv) { setProp((AnyPropertyId)1605, index, pv); }
        public PropertyValue DESIGNATION_USERDEFINED_SUB6 { set { setProp((AnyPropertyId)1606, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_SUB6(int index, PropertyValue pv) { setProp((AnyPropertyId)1606, index, pv); }
        public PropertyValue DESIGNATION_USERDEFINED_SUB7 { set { setProp((AnyPropertyId)1607, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_SUB7(int index, PropertyValue pv) { setProp((AnyPropertyId)1607, index, pv); }
        public PropertyValue DESIGNATION_USERDEFINED_SUB8 { set { setProp((AnyPropertyId)1608, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_SUB8(int index, PropertyValue pv) { setProp((AnyPropertyId)1608, index, pv); }
        public PropertyValue DESIGNATION_USERDEFINED_SUB9 { set { setProp((AnyPropertyId)1609, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_SUB9(int index, PropertyValue pv) { setProp((AnyPropertyId)1609, index, pv); }
        /// <summary>
        /// 1620 and 1621 are the full and full-sub user-defined forms. Like 1420 and 1421, they are
        /// plain writes with no link to the values at SUB1 to SUB9.
        /// </summary>
        public PropertyValue DESIGNATION_FULLUSERDEFINED { set { setProp((AnyPropertyId)1620, value); } }
        [SpecialName] public void set_DESIGNATION_FULLUSERDEFINED(int index, PropertyValue pv) { setProp((AnyPropertyId)1620, index, pv); }
        public PropertyValue DESIGNATION_FULLSUBUSERDEFINED { set { setProp((AnyPropertyId)1621, value); } }
        [SpecialName] public void set_DESIGNATION_FULLSUBUSERDEFINED(int index, PropertyValue pv) { setProp((AnyPropertyId)1621, index, pv); }
        public PropertyValue DESIGNATION_USERDEFINED_LEADINGPARTS { set { setProp((AnyPropertyId)1622, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_LEADINGPARTS(int index, PropertyValue pv) { setProp((AnyPropertyId)1622, index, pv); }
        /// <summary>
        /// Visibility of the user-defined designation, at offset 29.
        /// </summary>
        public PropertyValue DESIGNATION_USERDEFINED_VISIBLE { set { setProp((AnyPropertyId)1629, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_VISIBLE(int index, PropertyValue pv) { setProp((AnyPropertyId)1629, index, pv); }
        public PropertyValue DESIGNATION_USERDEFINED_DESCR { set { setProp((AnyPropertyId)1630, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1630, index, pv); }
        /// <summary>
        /// Worked example: DESIGNATION_USERDEFINED_SUB5_DESCR is 1600 + 30 + 5 = 1635. A new entry
        /// in this block has to follow the same arithmetic so that its id does not collide with an
        /// existing one.
        /// </summary>
        public PropertyValue DESIGNATION_USERDEFINED_SUB1_DESCR { set { setProp((AnyPropertyId)1631, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_SUB1_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1631, index, pv); }
        public PropertyValue DESIGNATION_USERDEFINED_SUB2_DESCR { set { setProp((AnyPropertyId)1632, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_SUB2_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1632, index, pv); }
        public PropertyValue DESIGNATION_USERDEFINED_SUB3_DESCR { set { setProp((AnyPropertyId)1633, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_SUB3_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1633, index, pv); }
        public PropertyValue DESIGNATION_USERDEFINED_SUB4_DESCR { set { setProp((AnyPropertyId)1634, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_SUB4_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1634, index, pv); }
        public PropertyValue DESIGNATION_USERDEFINED_SUB5_DESCR { set { setProp((AnyPropertyId)1635, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_SUB5_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1635, index, pv); }
        public PropertyValue DESIGNATION_USERDEFINED_SUB6_DESCR { set { setProp((AnyPropertyId)1636, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_SUB6_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1636, index, pv); }
        public PropertyValue DESIGNATION_USERDEFINED_SUB7_DESCR { set { setProp((AnyPropertyId)1637, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_SUB7_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1637, index, pv); }
        public PropertyValue DESIGNATION_USERDEFINED_SUB8_DESCR { set { setProp((AnyPropertyId)1638, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_SUB8_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1638, index, pv); }
        public PropertyValue DESIGNATION_USERDEFINED_SUB9_DESCR { set { setProp((AnyPropertyId)1639, value); } }
        [SpecialName] public void set_DESIGNATION_USERDEFINED_SUB9_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1639, index, pv); }
        /// <summary>
        /// Prefixed full user-defined form, at 1640.
        /// </summary>
        public PropertyValue DESIGNATION_FULLUSERDEFINED_WITHPREFIX { set { setProp((AnyPropertyId)1640, value); } }
        [SpecialName] public void set_DESIGNATION_FULLUSERDEFINED_WITHPREFIX(int index, PropertyValue pv) { setProp((AnyPropertyId)1640, index, pv); }
        /// <summary>
        /// Full user-defined description at 1650, the last id of the block.
        /// </summary>
        public PropertyValue DESIGNATION_FULLUSERDEFINED_DESCR { set { setProp((AnyPropertyId)1650, value); } }
        [SpecialName] public void set_DESIGNATION_FULLUSERDEFINED_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1650, index, pv); }
        /// <summary>
        /// The installation-number block at 1700 has no sub-levels. After the base id the next
        /// setter is 1720, and its only description below offset 40 is 1730, with no 1731 to 1739.
        /// </summary>
        public PropertyValue DESIGNATION_INSTALLATIONNUMBER { set { setProp((AnyPropertyId)1700, value); } }
        [SpecialName] public void set_DESIGNATION_INSTALLATIONNUMBER(int index, PropertyValue pv) { setProp((AnyPropertyId)1700, index, pv); }
        /// <summary>
        /// Full and full-sub installation number at 1720 and 1721, then leading parts at 1722.
        /// These are the same offsets 20 to 22 that the other blocks use.
        /// </summary>
        public PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER { set { setProp((AnyPropertyId)1720, value); } }
        [SpecialName] public void set_DESIGNATION_FULLINSTALLATIONNUMBER(int index, PropertyValue pv) { setProp((AnyPropertyId)1720, index, pv); }
        public PropertyValue DESIGNATION_FULLSUBINSTALLATIONNUMBER { set { setProp((AnyPropertyId)1721, value); } }
        [SpecialName] public void set_DESIGNATION_FULLSUBINSTALLATIONNUMBER(int index, PropertyValue pv) { setProp((AnyPropertyId)1721, index, pv); }
        public PropertyValue DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS { set { setProp((AnyPropertyId)1722, value); } }
        [SpecialName] public void set_DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS(int index, PropertyValue pv) { setProp((AnyPropertyId)1722, index, pv); }
        /// <summary>
        /// Visibility at 1729 and description at 1730 keep offsets 29 and 30 even though levels 1
        /// to 9 are absent from this block.
        /// </summary>
        public PropertyValue DESIGNATION_INSTALLATIONNUMBER_VISIBLE { set { setProp((AnyPropertyId)1729, value); } }
        [SpecialName] public void set_DESIGNATION_INSTALLATIONNUMBER_VISIBLE(int index, PropertyValue pv) { setProp((AnyPropertyId)1729, index, pv); }
        public PropertyValue DESIGNATION_INSTALLATIONNUMBER_DESCR { set { setProp((AnyPropertyId)1730, value); } }
        [SpecialName] public void set_DESIGNATION_INSTALLATIONNUMBER_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1730, index, pv); }
        /// <summary>
        /// The prefixed full installation number (1740) and its full description (1750) complete
        /// the block at offsets 40 and 50.
        /// </summary>
        public PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX { set { setProp((AnyPropertyId)1740, value); } }
        [SpecialName] public void set_DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX(int index, PropertyValue pv) { setProp((AnyPropertyId)1740, index, pv); }
        public PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER_DESCR { set { setProp((AnyPropertyId)1750, value); } }
        [SpecialName] public void set_DESIGNATION_FULLINSTALLATIONNUMBER_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1750, index, pv); }
        /// <summary>
        /// The product designation block at 1800 has the complete layout again, like 1600: the
        /// base, levels at 1801 to 1809, combined and control entries at 1820 to 1829, descriptions
        /// at 1830 to 1839, then 1840 and 1850.
        /// </summary>
        public PropertyValue DESIGNATION_PRODUCT { set { setProp((AnyPropertyId)1800, value); } }
        [SpecialName] public void set_DESIGNATION_PRODUCT(int index, PropertyValue pv) { setProp((AnyPropertyId)1800, index, pv); }
        public PropertyValue DESIGNATION_SUBPRODUCT1 { set { setProp((AnyPropertyId)1801, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPRODUCT1(int index, PropertyValue pv) { setProp((AnyPropertyId)1801, index, pv); }
        public PropertyValue DESIGNATION_SUBPRODUCT2 { set { setProp((AnyPropertyId)1802, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPRODUCT2(int index, PropertyValue pv) { setProp((AnyPropertyId)1802, index, pv); }
        public PropertyValue DESIGNATION_SUBPRODUCT3 { set { setProp((AnyPropertyId)1803, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPRODUCT3(int index, PropertyValue pv) { setProp((AnyPropertyId)1803, index, pv); }
        public PropertyValue DESIGNATION_SUBPRODUCT4 { set { setProp((AnyPropertyId)1804, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPRODUCT4(int index, PropertyValue pv) { setProp((AnyPropertyId)1804, index, pv); }
        public PropertyValue DESIGNATION_SUBPRODUCT5 { set { setProp((AnyPropertyId)1805, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPRODUCT5(int index, PropertyValue pv) { setProp((AnyPropertyId)1805, index, pv); }
        public PropertyValue DESIGNATION_SUBPRODUCT6 { set { setProp((AnyPropertyId)1806, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPRODUCT6(int index, PropertyValue pv) { setProp((AnyPropertyId)1806, index, pv); }
        /// <summary>
        /// Level 7 of the product designation maps to 1807. Its description setter,
        /// DESIGNATION_SUBPRODUCT7_DESCR, maps to 1837, which is 30 higher.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPRODUCT7 { set { setProp((AnyPropertyId)1807, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPRODUCT7(int index, PropertyValue pv) { setProp((AnyPropertyId)1807, index, pv); }
        public PropertyValue DESIGNATION_SUBPRODUCT8 { set { setProp((AnyPropertyId)1808, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPRODUCT8(int index, PropertyValue pv) { setProp((AnyPropertyId)1808, index, pv); }
        public PropertyValue DESIGNATION_SUBPRODUCT9 { set { setProp((AnyPropertyId)1809, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPRODUCT9(int index, PropertyValue pv) { setProp((AnyPropertyId)1809, index, pv); }
        /// <summary>
        /// 1820 and 1821 are the combined product forms. As in the other blocks, they are forwarded
        /// as given and not derived from 1801 to 1809.
        /// </summary>
        public PropertyValue DESIGNATION_FULLPRODUCT { set { setProp((AnyPropertyId)1820, value); } }
        [SpecialName] public void set_DESIGNATION_FULLPRODUCT(int index, PropertyValue pv) { setProp((AnyPropertyId)1820, index, pv); }
        public PropertyValue DESIGNATION_FULLSUBPRODUCT { set { setProp((AnyPropertyId)1821, value); } }
        [SpecialName] public void set_DESIGNATION_FULLSUBPRODUCT(int index, PropertyValue pv) { setProp((AnyPropertyId)1821, index, pv); }
        public PropertyValue DESIGNATION_PRODUCT_LEADINGPARTS { set { setProp((AnyPropertyId)1822, value); } }
        [SpecialName] public void set_DESIGNATION_PRODUCT_LEADINGPARTS(int index, PropertyValue pv) { setProp((AnyPropertyId)1822, index, pv); }
        /// <summary>
        /// Product visibility, at 1829.
        /// </summary>
        public PropertyValue DESIGNATION_PRODUCT_VISIBLE { set { setProp((AnyPropertyId)1829, value); } }
        [SpecialName] public void set_DESIGNATION_PRODUCT_VISIBLE(int index, PropertyValue pv) { setProp((AnyPropertyId)1829, index, pv); }
        public PropertyValue DESIGNATION_PRODUCT_DESCR { set { setProp((AnyPropertyId)1830, value); } }
        [SpecialName] public void set_DESIGNATION_PRODUCT_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1830, index, pv); }
        /// <summary>
        /// Product sub-level descriptions run from 1831 to 1839, each 30 above its level's id.
        /// </summary>
        public PropertyValue DESIGNATION_SUBPRODUCT1_DESCR { set { setProp((AnyPropertyId)1831, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPRODUCT1_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1831, index, pv); }
        public PropertyValue DESIGNATION_SUBPRODUCT2_DESCR { set { setProp((AnyPropertyId)1832, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPRODUCT2_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1832, index, pv); }
        public PropertyValue DESIGNATION_SUBPRODUCT3_DESCR { set { setProp((AnyPropertyId)1833, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPRODUCT3_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1833, index, pv); }
        public PropertyValue DESIGNATION_SUBPRODUCT4_DESCR { set { setProp((AnyPropertyId)1834, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPRODUCT4_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1834, index, pv); }
        public PropertyValue DESIGNATION_SUBPRODUCT5_DESCR { set { setProp((AnyPropertyId)1835, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPRODUCT5_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1835, index, pv); }
        public PropertyValue DESIGNATION_SUBPRODUCT6_DESCR { set { setProp((AnyPropertyId)1836, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPRODUCT6_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1836, index, pv); }
        public PropertyValue DESIGNATION_SUBPRODUCT7_DESCR { set { setProp((AnyPropertyId)1837, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPRODUCT7_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1837, index, pv); }
        public PropertyValue DESIGNATION_SUBPRODUCT8_DESCR { set { setProp((AnyPropertyId)1838, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPRODUCT8_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1838, index, pv); }
        public PropertyValue DESIGNATION_SUBPRODUCT9_DESCR { set { setProp((AnyPropertyId)1839, value); } }
        [SpecialName] public void set_DESIGNATION_SUBPRODUCT9_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1839, index, pv); }
        /// <summary>
        /// The prefixed full product form at 1840 and the full product description at 1850 end the
        /// numbered designation blocks. No id from 1851 to 19999 is used in this class.
        /// </summary>
        public PropertyValue DESIGNATION_FULLPRODUCT_WITHPREFIX { set { setProp((AnyPropertyId)1840, value); } }
        [SpecialName] public void set_DESIGNATION_FULLPRODUCT_WITHPREFIX(int index, PropertyValue pv) { setProp((AnyPropertyId)1840, index, pv); }
        public PropertyValue DESIGNATION_FULLPRODUCT_DESCR { set { setProp((AnyPropertyId)1850, value); } }
        [SpecialName] public void set_DESIGNATION_FULLPRODUCT_DESCR(int index, PropertyValue pv) { setProp((AnyPropertyId)1850, index, pv); }
        /// <summary>
        /// The FUNC entries use a separate range from 20000, far above the designation blocks, so
        /// they cannot collide with the 14xx to 18xx ids. FUNC_IDENTNAME writes 20000.
        /// </summary>
        public PropertyValue FUNC_IDENTNAME { set { setProp((AnyPropertyId)20000, value); } }
        [SpecialName] public void set_FUNC_IDENTNAME(int index, PropertyValue pv) { setProp((AnyPropertyId)20000, index, pv); }
        /// <summary>
        /// FUNC_FULLNAME writes 20001 through both the whole-value property and the indexed method.
        /// </summary>
        public PropertyValue FUNC_FULLNAME { set { setProp((AnyPropertyId)20001, value); } }
        [SpecialName] public void set_FUNC_FULLNAME(int index, PropertyValue pv) { setProp((AnyPropertyId)20001, index, pv); }
        /// <summary>
        /// 20002 has only this indexed method and no matching property, so this class cannot assign
        /// a whole value for FUNC_VISIBLENAME. Callers must supply an index, and the write goes
        /// through setProp's three-argument overload.
        /// </summary>
        [SpecialName] public void set_FUNC_VISIBLENAME(int index, PropertyValue pv) { setProp((AnyPropertyId)20002, index, pv); }
    }
}
