/*
 * Maps harness occurrence objects, or bare occurrence type codes, to integer positions in a
 * tree-view icon set. GetTreeViewIconIndex is the public entry for an instance: it turns null into
 * the exclamation index 95 and otherwise passes the occurrence to GetTreeViewImgIndexEx with no
 * parent. That method runs an ordered chain of runtime type tests. Some matches are refined by
 * properties such as RapidPrototype, connector kind or geometry category, or by related
 * occurrences looked up through the occurrence's ParentOrganizer. GetTreeViewImgIndexByType
 * answers from a type code alone, so it cannot apply those refinements. The class holds no state,
 * so every call is independent of the others.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;

namespace QUADATO.Harness.Designer
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls. Every value returned is an
    /// icon position, and changing a number here changes which picture the matching occurrences
    /// get.
    /// </summary>
    public class OccurrenceIconProvider : IOccurrenceIconProvider
    {
        /// <summary>
        /// The fixed fallback index 95. GetTreeViewIconIndex returns it for null,
        /// GetTreeViewImgIndexEx returns it when no test matches, and GetTreeViewImgIndexByType
        /// returns it for codes without a case.
        /// </summary>
        public int TreeViewExclamationIndex
        {
            get
            {
                return 95;
            }
        }

        /// <summary>
        /// Passes null as the parent. As a result, any constraint occurrence with a non-null
        /// ConstraintMaster gets icon 84 or 86 through this entry, never 83 or 85.
        /// </summary>
        public int GetTreeViewIconIndex(BaseOccurrence occ)
        {
            if (occ == null)
            {
                return TreeViewExclamationIndex;
            }
            return GetTreeViewImgIndexEx(occ, null);
        }

        /// <summary>
        /// Returns the same 95 that the lookups fall back to, for callers that need the invalid
        /// marker without an occurrence.
        /// </summary>
        public int GetInvalidIconIndex()
        {
            return TreeViewExclamationIndex;
        }

        /// <summary>
        /// The first matching test wins, so an occurrence that satisfies several tests gets the
        /// icon of the earliest one. Keep this in mind when inserting new checks. parent is read
        /// only in the two constraint cases, where it is compared with ConstraintMaster.
        /// </summary>
        internal int GetTreeViewImgIndexEx(BaseOccurrence occ, BaseOccurrence parent)
        {
            // Null yields 32767 here, not 95. The public entry has already turned null into 95
            // before calling this method, so only a direct caller sees 32767.
            if (occ == null)
                return 32767;

            // Pins and virtual pins share icon 0. Dummy pins of both kinds get 53 below.
            if (Utils.IsTypeof<OccPin>(occ) ||
                Utils.IsTypeof<OccVirtualPin>(occ))
                return 0;

            if (Utils.IsTypeof<OccDummyPin>(occ) ||
                Utils.IsTypeof<OccDummyPinVirtual>(occ))
                return 53;

            if (Utils.IsTypeof<OccSuperPin>(occ))
                return 1;

            if (Utils.IsTypeof<OccWireTerminal>(occ) ||
                Utils.IsTypeof<OccWireTerminalEC>(occ))
                return 2;

            if (Utils.IsTypeof<OccTie>(occ) ||
                Utils.IsTypeof<OccTieFlat>(occ) ||
                Utils.IsTypeof<OccTieEC>(occ))
                return 3;

            if (Utils.IsTypeof<OccWire>(occ)
                || Utils.IsTypeof<OccWireEC>(occ)
                || Utils.IsTypeof<OccLatentWire>(occ))
            {
                // Only a plain OccWire can get the rapid-prototype icon 75, and only when it is
                // also Independent. A rapid-prototype OccWire that is not independent gets 4, as
                // does every OccWireEC and OccLatentWire.
                if (Utils.IsTypeof<OccWire>(occ) &&
                    (occ as OccWire).RapidPrototype &&
                    occ.Independent)
                    return 75;

                return 4;
            }

            // Virtual wires reuse the ordinary wire icon 4.
            if (Utils.IsTypeof<OccVirtualWire>(occ))
                return 4;

            if (Utils.IsTypeof<OccWrapTape>(occ) ||
                Utils.IsTypeof<OccWrapTapeEC>(occ))
                return 5;

            if (Utils.IsTypeof<OccCustomAttachedPart>(occ) ||
                Utils.IsTypeof<OccCustomAttachedPartEC>(occ))
                return 6;

            if (Utils.IsTypeof<OccCable>(occ) ||
                Utils.IsTypeof<OccCableForked>(occ) ||
                Utils.IsTypeof<OccCableForkedEC>(occ))
            {
                // Only a forked cable marked RapidPrototype gets 71. OccCable and OccCableForkedEC
                // always get 7.
                if (Utils.IsTypeof<OccCableForked>(occ) &&
                    (occ as OccCableForked).RapidPrototype)
                    return 71;
                return 7;
            }

            if (Utils.IsTypeof<OccCableAH>(occ))
            {
                // A twisted OccCableAH shares icon 37 with cable twist occurrences further down.
                // An untwisted one gets 45.
                if ((occ as OccCableAH).IsTwisted)
                    return 37;

                return 45;
            }

            // Each connector kind has a normal and a rapid-prototype icon: 8/72, 91/93, 92/94,
            // 252/253, 254/255 and 256/257. This block is the if branch of an if/else. A connector
            // whose kind matches none of the listed values therefore skips every test in the else
            // branch. It drops to the control point, layout space and enclosure tests after it and
            // ends at 95.
            if (Utils.IsTypeof<OccConnector>(occ) ||
                Utils.IsTypeof<OccConnectorEC>(occ))
            {
                // Starts as Connector and is then overwritten from whichever concrete class the
                // occurrence is.
                ConnectableObjectType t = ConnectableObjectType.Connector;

                if (Utils.IsTypeof<OccConnectorEC>(occ))
                    t = (occ as OccConnectorEC).ConnectableObjectType;
                else if (Utils.IsTypeof<OccConnector>(occ))
                    t = (occ as OccConnector).ConnectableObjectType;

                if (t == ConnectableObjectType.Connector)
                {
                    // RapidPrototype is read from the base occurrence, so EC connectors can get
                    // the rapid-prototype icons too. The splice, capacitor, fuse, light and
                    // resistor blocks below only ever give that icon to their non-EC class.
                    if (!occ.RapidPrototype)
                        return 8;
                    else
                        return 72;
                }

                if (t == ConnectableObjectType.PlugConnector)
                {
                    if (!occ.RapidPrototype)
                        return 91;
                    else
                        return 93;
                }
                if (t == ConnectableObjectType.SocketConnector)
                {
                    if (!occ.RapidPrototype)
                        return 92;
                    else
                        return 94;
                }
                if (t == ConnectableObjectType.SpliceBushing)
                {
                    if (!occ.RapidPrototype)
                        return 252;
                    else
                        return 253;
                }
                if (t == ConnectableObjectType.SpliceBushingPlug)
                {
                    if (!occ.RapidPrototype)
                        return 254;
                    else
                        return 255;
                }
                if (t == ConnectableObjectType.SpliceBushingSocket)
                {
                    if (!occ.RapidPrototype)
                        return 256;
                    else
                        return 257;
                }
                // Terminal-kind connectors share icon 2 with wire terminals and have no
                // rapid-prototype variant.
                if (t == ConnectableObjectType.Terminal)
                    return 2;
            }
            else
            {
            // Everything from here to the closing brace of the else runs only for occurrences that
            // failed the connector test.
            if (Utils.IsTypeof<OccTerminalStrip>(occ))
            {
                return 103;
            }

            if (Utils.IsTypeof<OccLabel>(occ) ||
                Utils.IsTypeof<OccLabelFlat>(occ) ||
                Utils.IsTypeof<OccLabelEC>(occ))
                return 9;

            if (Utils.IsTypeof<OccLeadingPart>(occ) ||
                Utils.IsTypeof<OccLeadingPartEC>(occ))
                return 10;

            if (Utils.IsTypeof<OccPart>(occ) ||
                Utils.IsTypeof<OccPartEC>(occ))
            {
                OccPart op;
                // The ProPanelGeometryCategory of an OccPart picks one of the six icons 108 to
                // 113; for example, DbTubePreset returns 109. Any other category, or an occurrence
                // for which the cast to OccPart gives null, gets 18.
                if ((op = occ as OccPart) != null)
                {
                    if (op.ProPanelGeometryCategory == ProPanelGeometryCategory.WbTube)
                        return 112;
                    if (op.ProPanelGeometryCategory == ProPanelGeometryCategory.WbTubePreset)
                        return 113;
                    if (op.ProPanelGeometryCategory == ProPanelGeometryCategory.DbTube)
                        return 108;
                    if (op.ProPanelGeometryCategory == ProPanelGeometryCategory.DbTubePreset)
                        return 109;
                    if (op.ProPanelGeometryCategory == ProPanelGeometryCategory.Cardboard)
                        return 110;
                    if (op.ProPanelGeometryCategory == ProPanelGeometryCategory.CardboardPreset)
                        return 111;
                }

                return 18;
            }

            if (Utils.IsTypeof<OccSubPart>(occ))
            {
                // A sub-part that has sub-parts of its own shares icon 18 with parts. A sub-part
                // without them gets 17.
                if ((occ as OccSubPart).HasSubParts)
                    return 18;

                return 17;
            }

            if (Utils.IsTypeof<OccCavityPlug>(occ) ||
                Utils.IsTypeof<OccCavityPlugEC>(occ))
                return 13;

            if (Utils.IsTypeof<OccCavitySeal>(occ) ||
                Utils.IsTypeof<OccCavitySealEC>(occ))
                return 14;

            if (Utils.IsTypeof<OccSplice>(occ) ||
              Utils.IsTypeof<OccSpliceEC>(occ))
            {
                // Only the non-EC class is cast and checked for RapidPrototype, so OccSpliceEC
                // always gets 15. The capacitor, fuse, light and resistor blocks follow the same
                // pattern with 104/99, 105/100, 106/101 and 107/102.
                if (Utils.IsTypeof<OccSplice>(occ) && (occ as OccSplice).RapidPrototype)
                {
                    return 74;
                }
                else
                {
                    return 15;
                }
            }

            if (Utils.IsTypeof<OccCapacitor>(occ) ||
                Utils.IsTypeof<OccCapacitorEC>(occ))
            {
                if (Utils.IsTypeof<OccCapacitor>(occ) && (occ as OccCapacitor).RapidPrototype)
                {
                    return 104;
                }
                else
                {
                    return 99;
                }
            }

            if (Utils.IsTypeof<OccFuse>(occ) ||
               Utils.IsTypeof<OccFuseEC>(occ))
            {
                if (Utils.IsTypeof<OccFuse>(occ) && (occ as OccFuse).RapidPrototype)
                {
                    return 105;
                }
                else
                {
                    return 100;
                }
            }

            if (Utils.IsTypeof<OccLight>(occ) ||
               Utils.IsTypeof<OccLightEC>(occ))
            {
                if (Utils.IsTypeof<OccLight>(occ) && (occ as OccLight).RapidPrototype)
                {
                    return 106;
                }
                else
                {
                    return 101;
                }
            }

            if (Utils.IsTypeof<OccResistor>(occ) ||
               Utils.IsTypeof<OccResistorEC>(occ))
            {
                if (Utils.IsTypeof<OccResistor>(occ) && (occ as OccResistor).RapidPrototype)
                {
                    return 107;
                }
                else
                {
                    return 102;
                }
            }

            if (Utils.IsTypeof<OccSurfaceProtection>(occ) ||
                Utils.IsTypeof<OccSurfaceProtectionEC>(occ))
                return 16;

            if (Utils.IsTypeof<OccFlexTubing>(occ) ||
                Utils.IsTypeof<OccFlexTubingEC>(occ))
                return 42;

            if (Utils.IsTypeof<OccLoom>(occ) ||
                Utils.IsTypeof<OccLoomEC>(occ))
                return 11;

            if (Utils.IsTypeof<OccBraidedSleeve>(occ) ||
                Utils.IsTypeof<OccBraidedSleeveEC>(occ))
                return 55;

            if (Utils.IsTypeof<OccShrinkTubing>(occ) ||
               Utils.IsTypeof<OccShrinkTubingEC>(occ))
                return 54;

            if (Utils.IsTypeof<OccNodeStart>(occ))
            {
                // A start node's icon depends on what it belongs to. The organizer is asked first
                // for a master that is an IOccCablesSubpart, then for the first master of any
                // kind. An insulator master gives 38, a shield 41, a twist 44 and anything else
                // 21.
                BaseOccurrence cableOrSubpart = occ.ParentOrganizer.GetMasterOccsFirstIs<IOccCablesSubpart>(occ);
                if (cableOrSubpart == null)
                    cableOrSubpart = occ.ParentOrganizer.GetMasterOccsFirst(occ);

                if (Utils.IsTypeof<OccCablesInsulator>(cableOrSubpart) ||
                   Utils.IsTypeof<OccCablesInsulatorGraph>(cableOrSubpart))
                    return 38;

                if (Utils.IsTypeof<OccCablesShield>(cableOrSubpart) ||
                   Utils.IsTypeof<OccCablesShieldGraph>(cableOrSubpart) ||
                   Utils.IsTypeof<OccCablesShieldGraphCond>(cableOrSubpart))
                {
                    return 41;
                }

                if (Utils.IsTypeof<OccCablesTwist>(cableOrSubpart) ||
                   Utils.IsTypeof<OccCablesTwistGraph>(cableOrSubpart))
                    return 44;

                return 21;
            }

            if (Utils.IsTypeof<OccNodeEnd>(occ))
            {
                // Same master lookup as for start nodes, mapped to end-node icons: insulator 39,
                // shield 40, twist 43, otherwise 20.
                BaseOccurrence cableOrSubpart = occ.ParentOrganizer.GetMasterOccsFirstIs<IOccCablesSubpart>(occ);
                if (cableOrSubpart == null)
                    cableOrSubpart = occ.ParentOrganizer.GetMasterOccsFirst(occ);

                if (Utils.IsTypeof<OccCablesInsulator>(cableOrSubpart) ||
                   Utils.IsTypeof<OccCablesInsulatorGraph>(cableOrSubpart))
                    return 39;

                if (Utils.IsTypeof<OccCablesShield>(cableOrSubpart) ||
                   Utils.IsTypeof<OccCablesShieldGraph>(cableOrSubpart) ||
                   Utils.IsTypeof<OccCablesShieldGraphCond>(cableOrSubpart))
                {
                    return 40;
                }
                if (Utils.IsTypeof<OccCablesTwist>(cableOrSubpart) ||
                   Utils.IsTypeof<OccCablesTwistGraph>(cableOrSubpart))
                    return 43;

                return 20;
            }

            if (Utils.IsTypeof<OccHarness>(occ))
                return 22;

            if (Utils.IsTypeof<OccCableUnit>(occ))
                return 97;

            if (Utils.IsTypeof<OccTwist>(occ))
                return 251;

            if (Utils.IsTypeof<OccBundle>(occ))
            {
                // A bundle borrows the icon of the first surface protection slaved to it. It uses
                // the same numbers those protections get themselves: 16, 42, 11, 5, 55 and 54.
                // With no such occurrence, or one of a class not listed, it keeps the plain bundle
                // icon 23.
                BaseOccurrence subsurface = occ.ParentOrganizer.GetSlavedOccsFirstIs<OccSurfaceProtectionBase>(occ);

                if (subsurface == null)
                    return 23;

                if (Utils.IsTypeof<OccSurfaceProtection>(subsurface))
                    return 16;

                if (Utils.IsTypeof<OccFlexTubing>(subsurface))
                    return 42;

                if (Utils.IsTypeof<OccLoom>(subsurface))
                    return 11;

                if (Utils.IsTypeof<OccWrapTape>(subsurface))
                    return 5;

                if (Utils.IsTypeof<OccBraidedSleeve>(subsurface))
                    return 55;

                if (Utils.IsTypeof<OccShrinkTubing>(subsurface))
                    return 54;

                return 23;
            }

            if (Utils.IsTypeof<OccVirtualLeadingPath>(occ))
                return 31;

            if (Utils.IsTypeof<OccEndPoint>(occ) ||
                Utils.IsTypeof<OccPointLeadingPart>(occ))
                return 32;

            if (Utils.IsTypeof<OccCenterPlanes>(occ))
                return 34;

            // Insulators, shields and twists viewed directly get 35, 36 and 37. These differ from
            // the node icons chosen for their start and end nodes above.
            if (Utils.IsTypeof<OccCablesInsulator>(occ) ||
               Utils.IsTypeof<OccCablesInsulatorGraph>(occ))
                return 35;

            if (Utils.IsTypeof<OccCablesShield>(occ) ||
               Utils.IsTypeof<OccCablesShieldGraph>(occ) ||
               Utils.IsTypeof<OccCablesShieldGraphCond>(occ))
                return 36;

            // Shield wires share icon 40 with end nodes whose master is a shield.
            if (Utils.IsTypeof<OccShieldWire>(occ))
            {
                return 40;
            }

            if (Utils.IsTypeof<OccCablesTwist>(occ) ||
                Utils.IsTypeof<OccCablesTwistGraph>(occ))
                return 37;

            if (Utils.IsTypeof<OccAnnotation>(occ))
                return 50;

            // Handles split on IsMainHandle: other handles get 116 and the main handle gets 117.
            // 117 is also what GetTreeViewImgIndexByType returns for wHandle.
            if (Utils.IsTypeof<OccHandle>(occ)
                && !(occ as OccHandle).IsMainHandle)
            {
                return 116;
            }
            if (Utils.IsTypeof<OccHandle>(occ)
               && (occ as OccHandle).IsMainHandle)
            {
                return 117;
            }
            if (Utils.IsTypeof<OccMountingPoint>(occ))
            {
                return 118;
            }

            if (Utils.IsTypeof<OccCustomCoordinateSystem>(occ))
                return 52;

            if (Utils.IsTypeof<OccAssembly>(occ) ||
                Utils.IsTypeof<OccAssemblyEC>(occ))
                return 57;

            if (Utils.IsTypeof<OccDevice>(occ) ||
               Utils.IsTypeof<OccDeviceEC>(occ))
                return 61;

            if (Utils.IsTypeof<OccGrommet>(occ) ||
                Utils.IsTypeof<OccGrommetEC>(occ))
                return 56;

            if (Utils.IsTypeof<OccLoop>(occ))
                return 98;

            if (Utils.IsTypeof<OccClip>(occ) ||
                Utils.IsTypeof<OccClipEC>(occ))
                return 58;

            if (Utils.IsTypeof<OccBackShell>(occ) ||
               Utils.IsTypeof<OccBackShellEC>(occ))
                return 63;

            if (Utils.IsTypeof<OccHousing>(occ) ||
                Utils.IsTypeof<OccHousingEC>(occ))
                return 64;

            if (Utils.IsTypeof<OccConnectionPin>(occ))
                return 60;

            if (Utils.IsTypeof<OccFlatSuperPin>(occ))
                return 65;

            if (Utils.IsTypeof<OccInLineSuperPin>(occ))
                return 67;

            if (Utils.IsTypeof<OccFlatCable>(occ) ||
                Utils.IsTypeof<OccFlatCableEC>(occ))
            {
                // As with splices, only a non-EC flat cable marked RapidPrototype gets 73.
                // OccFlatCableEC always gets 66.
                if (Utils.IsTypeof<OccFlatCable>(occ) && (occ as OccFlatCable).RapidPrototype)
                {
                    return 73;
                }
                else
                {
                    return 66;
                }
            }

            if (Utils.ObjectIs<OccGridGlobal>(occ))
                return 68;

            if (Utils.ObjectIs<OccGridRadial>(occ))
                return 78;

            if (Utils.ObjectIs<OccImage>(occ))
                return 76;

            if (Utils.ObjectIs<OccActiveDimensionStyle>(occ) ||
                Utils.ObjectIs<OccActiveDimensionBase>(occ))
                return 77;

            if (Utils.ObjectIs<OccVectorSymbol>(occ))
                return 79;

            if (Utils.ObjectIs<OccMultiplePinSeal>(occ) || Utils.ObjectIs<OccMultiplePinSealEC>(occ))
                return 80;

            if (Utils.ObjectIs<OccComplexEntity>(occ))
                return 81;

            // From here the tests use the is operator, which also matches subclasses. A check for
            // a subclass placed after a check for its base type would never be reached.
            if (occ is OccSupportPattern)
                return 82;

            if (occ is OccConstraintPointOnFace)
            {
                // When parent is the constraint's own ConstraintMaster, a point-on-face constraint
                // gets 83; any other parent, including null, gives 84. Simple constraints follow
                // the same rule with 85 and 86.
                if ((occ as OccConstraintPointOnFace).ConstraintMaster != parent)
                    return 84;
                else
                    return 83;

            }

            if (occ is OccConstraintSimple)
            {
                if ((occ as OccConstraintSimple).ConstraintMaster != parent)
                    return 86;
                else
                    return 85;
            }

            // Support lines, control points, planes and coordinate systems get 88, 87, 89 and 90
            // respectively.
            if (occ is OccSupportLine)
                return 88;

            if (occ is OccSupportControlPoint)
                return 87;

            if (occ is OccSupportPlane)
                return 89;

            if (occ is OccSupportCoordSystem)
                return 90;
            }

            // These tests lie outside the else branch. They are reached by non-connectors that
            // matched nothing above and by connectors of an unlisted kind.
            if (occ is OccControlPoint)
                return 96;

            if (occ is OccLayoutSpace)
                return 115;

            if (occ is OccEnclosure)
                return 114;

            // Reached by any occurrence type not named in the chain, including connectors of an
            // unlisted kind that are not control points, layout spaces or enclosures.
            return TreeViewExclamationIndex;
        }

        /// <summary>
        /// Works from the type code only, so it returns each type's plain icon. It cannot apply the
        /// rapid-prototype, geometry category, connector kind, node master or bundle protection
        /// refinements. Several codes share an icon; for example, wWIRE, wLATENT_WIRE and
        /// wVIRTUAL_WIRE all give 4.
        /// </summary>
        public int GetTreeViewImgIndexByType(OCC_TYPE type)
        {
            switch (type)
            {
                case OCC_TYPE.wPIN:
                    return 0;
                case OCC_TYPE.wNODE:
                    // 166 is not among the indices the instance lookup returns.
                    return 166;
                case OCC_TYPE.wCONNECTOR:
                    return 8;
                case OCC_TYPE.wWIRE:
                case OCC_TYPE.wLATENT_WIRE:
                    return 4;
                case OCC_TYPE.wSPLICE:
                    return 15;
                case OCC_TYPE.wCABLE:
                    return 7;
                case OCC_TYPE.wLEADING_PART:
                    return 10;
                case OCC_TYPE.wTIE:
                    return 3;
                case OCC_TYPE.wSURFACE_PROTECTION:
                    return 16;
                case OCC_TYPE.wFLEXTUBING:
                    return 42;
                case OCC_TYPE.wWRAP_TAPE:
                    return 5;
                case OCC_TYPE.wBRAIDED_SLEEWE:
                    return 55;
                case OCC_TYPE.wSHRINK_TUBING:
                    return 54;
                case OCC_TYPE.wLOOM:
                    return 11;
                case OCC_TYPE.wWIRE_TERMINAL:
                    return 2;
                case OCC_TYPE.wLABEL:
                    return 9;
                case OCC_TYPE.wCAVITY_PLUG:
                    return 13;
                case OCC_TYPE.wCAVITY_SEAL:
                    return 14;
                // By code, parts share icon 6 with custom attached parts, while an OccPart
                // instance gets 18 or one of the geometry icons.
                case OCC_TYPE.wPART:
                case OCC_TYPE.wCUSTOM_ATTACHED:
                    return 6;
                case OCC_TYPE.wBUNDLE:
                    return 23;
                case OCC_TYPE.wHARNESS:
                    return 22;
                // Both start-node codes give 21 and the end-node code gives 20. These are the
                // icons a node gets when its master is not an insulator, shield or twist.
                case OCC_TYPE.cNODE_START:
                case OCC_TYPE.wNODE_START:
                    return 21;
                case OCC_TYPE.cNODE_END:
                    return 20;
                // Center planes carry wENVIRONMENT as their type code, so no code of their own reaches icon 34 here.
                // End points and leading-part points (wEND_POINT) use icon 32, as in GetTreeViewImgIndexEx.
                case OCC_TYPE.wEND_POINT:
                    return 32;
                case OCC_TYPE.wDUMMY_PIN:
                    return 53;
                case OCC_TYPE.wSUPER_PIN:
                    return 1;
                case OCC_TYPE.wFLATSUPER_PIN:
                    return 65;
                case OCC_TYPE.wVIRTUAL_LEADING_PATH:
                    return 31;
                case OCC_TYPE.wVIRTUAL_WIRE:
                    return 4;
                case OCC_TYPE.cSHIELD:
                    return 36;
                case OCC_TYPE.wANNOTATION:
                    return 50;
                case OCC_TYPE.wCOORDINATESYSTEM:
                    return 52;
                case OCC_TYPE.wGROMMET:
                    return 56;
                case OCC_TYPE.wHOUSING:
                    return 64;
                case OCC_TYPE.wBACKSHELL:
                    // By code a back shell gives 176, whereas an OccBackShell instance gets 63
                    // from the instance lookup.
                    return 176;
                case OCC_TYPE.wCONNECTIONPIN:
                    return 60;
                case OCC_TYPE.wASSEMBLY:
                    return 57;
                case OCC_TYPE.wDEVICE:
                    return 61;
                case OCC_TYPE.wCLIP:
                    return 58;
                case OCC_TYPE.wFLATCABLE:
                    return 66;
                case OCC_TYPE.wIMAGE:
                    return 76;
                case OCC_TYPE.wMULTIPLEPIN_SEAL:
                    return 80;
                case OCC_TYPE.wCOMPLEX_ENTITY:
                    return 81;
                // The constraint code gives 83, which an instance gets only when looked up under
                // its own master.
                case OCC_TYPE.wCONSTRAINT:
                    return 83;
                case OCC_TYPE.wCABLEUNIT:
                    return 97;
                case OCC_TYPE.wLOOP:
                    return 98;
                case OCC_TYPE.wFuse:
                    return 100;
                case OCC_TYPE.wLight:
                    return 101;
                case OCC_TYPE.wCapacitor:
                    return 99;
                case OCC_TYPE.wResistor:
                    return 102;
                case OCC_TYPE.wTerminalStrip:
                    return 103;
                case OCC_TYPE.wLayoutSpace:
                    return 115;
                case OCC_TYPE.wEnclosure:
                    return 114;
                // Always the main-handle icon 117; the secondary-handle icon 116 is only reachable
                // through an instance.
                case OCC_TYPE.wHandle:
                    return 117;
                case OCC_TYPE.wMountingPoint:
                    return 118;
                case OCC_TYPE.cTWIST:
                    return 251;
                case OCC_TYPE.sCOORDINATESYSTEM:
                    return 90;
                case OCC_TYPE.sPLANE:
                    return 89;
                case OCC_TYPE.sLINE:
                    return 88;
                case OCC_TYPE.sPOINT:
                // Support points and control points share icon 96 by code.
                case OCC_TYPE.nCONTROL_POINT:
                    return 96;
                case OCC_TYPE.sPATTERN:
                    return 82;
                case OCC_TYPE.nDIMENSION:
                    return 77;
                default:
                    // Any code without a case, including ones added to OCC_TYPE later, shows the
                    // exclamation icon 95.
                    return TreeViewExclamationIndex;
            }
        }
    }
}
