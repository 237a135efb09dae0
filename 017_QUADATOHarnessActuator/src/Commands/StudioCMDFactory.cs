/*
 * Builds the editor commands that place a new occurrence or replace an existing one in the harness
 * design. GetOccType turns a library category into an occurrence type, and GetPlaceCommandByType
 * turns that type into a place command, so a Housing category ends as a connector place command
 * and categories mapped to UNKNOWN end as null. GetRePlaceCommand picks a replace command from the
 * runtime type of the occurrence being replaced. Both builders finish by copying a non-empty
 * library part identity onto the command. The place builder also gives recordable commands the
 * organizer's input provider.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Replace;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Core.UIFactory;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Commands
{
    /// <summary>
    /// Every member is static and reads only its arguments, so the methods can be called in any
    /// order.
    /// </summary>
    public static class StudioCMDFactory
    {
        
        /// <summary>
        /// Returns a place command according to provided type
        /// </summary>
        /// <param name="type">Occurrence type</param>
        /// <param name="libPartGV">set at least lnr to use this operation</param>
        public static Command GetPlaceCommandByType(OCC_TYPE type, FlexBaseOrganizer org
            , BookmarkList bookmarks, TaskList tasks, GUIDVer libPartGV,
            CmdRunEnv environment, bool useRapidProtype, bool placeGraphically)
        {
            // res stays null only on the default path, which returns early; every listed case
            // assigns a command before the steps after the switch.
            Command res = null;

            // org is dereferenced here before the switch, so it must be non-null for every type,
            // including ones that reach the default branch; scene is used only by the two wire
            // commands.
            IRenderable scene = org.CurrentView.Scene;
            // designOrg is null when org is not a FlexDesigner; splice, fuse, light, capacitor,
            // resistor, tie and label commands receive it as it is, while the cable and flat-cable
            // cases dereference it and so need a FlexDesigner organizer.
            var designOrg = org as FlexDesigner;
            switch (type)
            {
                // Parts get only the organizer and bookmarks; if the command implements
                // ILibraryPlaceCommand, its library part is set after the switch.
                case OCC_TYPE.wPART:
                    res = new CmdD3DPlacePartR(org, bookmarks);
                    break;
                // For types with a rapid-prototype variant, useRapidProtype picks one of two
                // command classes; the rapid-prototype connector is the only one built from the
                // organizer alone, without bookmarks.
                case OCC_TYPE.wCONNECTOR:
                    if (useRapidProtype)
                    {
                        res = new CmdD3DPlaceRPConnectorR(org);
                    }
                    else
                    {
                        res = new CmdD3DPlaceConnectorR(org, bookmarks);
                    }
                    break;
                case OCC_TYPE.wWIRE:
                    if (useRapidProtype)
                    {
                        res = new CmdD3DPlaceRPWire(org, scene, bookmarks, environment);
                    }
                    else
                    {
                        res = new CmdD3DPlaceWire(org, scene, bookmarks, environment);
                    }
                    break;
                // The rapid-prototype splice, fuse, light, capacitor and resistor commands get
                // false instead of libPartGV, so for them a part identity can come only from the
                // PartGuidVer assignment after the switch, and only when libPartGV is not empty.
                case OCC_TYPE.wSPLICE:
                    if (useRapidProtype)
                    {
                        res = new CmdD3DPlaceRPSplice(designOrg, bookmarks, false);
                    }
                    else
                    {
                        res = new CmdD3DPlaceSplice(designOrg, bookmarks, libPartGV);
                    }
                    break;

                case OCC_TYPE.wFuse:
                    if (useRapidProtype)
                    {
                        res = new CmdD3DPlaceRPFuse(designOrg, bookmarks, false);
                    }
                    else
                    {
                        res = new CmdD3DPlaceFuse(designOrg, bookmarks, libPartGV);
                    }
                    break;

                case OCC_TYPE.wLight:
                    if (useRapidProtype)
                    {
                        res = new CmdD3DPlaceRPLight(designOrg, bookmarks, false);
                    }
                    else
                    {
                        res = new CmdD3DPlaceLight(designOrg, bookmarks, libPartGV);
                    }
                    break;
                case OCC_TYPE.wCapacitor:
                    if (useRapidProtype)
                    {
                        res = new CmdD3DPlaceRPCapacitor(designOrg, bookmarks, false);
                    }
                    else
                    {
                        res = new CmdD3DPlaceCapacitor(designOrg, bookmarks, libPartGV);
                    }
                    break;
                case OCC_TYPE.wResistor:
                    if (useRapidProtype)
                    {
                        res = new CmdD3DPlaceRPResistor(designOrg, bookmarks, false);
                    }
                    else
                    {
                        res = new CmdD3DPlaceResistor(designOrg, bookmarks, libPartGV);
                    }
                    break;
                case OCC_TYPE.wCABLE:
                    {
                        // The forked path-place control (created with SIDE.Left) and the
                        // connect-wires form are both requested from the current designer view
                        // before the variant is chosen, so both cable commands take the same pair,
                        // requested again on each call.
                        var rndrCbl = designOrg.CurrentView
                            .UserControlFactory_Create<CmdD3DPlaceCableForked.IForkedCableControl>(UIObject.ctrl_Designer_ForkedPathPlace, OccCablesSubpartGraph.SIDE.Left);

                        var fCallback = designOrg.CurrentView
                            .UserControlFactory_Create<CmdD3DPlaceCableBase.IfrmConnectWires>(UIObject.frm_Designer_ConnectCableWires, Array.Empty<object>());

                        if (useRapidProtype)
                        {
                            res = new CmdD3DPlaceRPCableForked(designOrg, bookmarks, fCallback, rndrCbl, environment);
                        }
                        else
                        {
                            res = new CmdD3DPlaceCableForked(designOrg, bookmarks, fCallback, rndrCbl, environment);
                        }
                        break;
                    }

                case OCC_TYPE.wFLATCABLE:
                    {
                        // Flat cables request a flat path-place control with no extra arguments
                        // plus the same connect-wires form; unlike forked cables, neither
                        // flat-cable command gets the run environment.
                        var rndrCbl = designOrg.CurrentView
                            .UserControlFactory_Create<CmdD3DPlaceFlatCable.IFlatCableControl>(UIObject.ctrl_Designer_FlatPathPlace);

                        var fCallback = designOrg.CurrentView
                            .UserControlFactory_Create<CmdD3DPlaceCableBase.IfrmConnectWires>(UIObject.frm_Designer_ConnectCableWires, Array.Empty<object>());

                        if (useRapidProtype)
                        {
                            res = new CmdD3DPlaceRpFlatCable(designOrg, bookmarks, fCallback, rndrCbl);
                        }
                        else
                        {
                            res = new CmdD3DPlaceFlatCable(designOrg, bookmarks, fCallback, rndrCbl);
                        }

                        break;
                    }

                // Leading parts use the leading-part command (plugin seals and plugs have no occurrence type here).
                case OCC_TYPE.wLEADING_PART:
                    res = new CmdD3DPlaceLeadingPartR(org, bookmarks);
                    break;
                // Ties and labels always get designOrg and libPartGV and ignore useRapidProtype.
                case OCC_TYPE.wTIE:
                    res = new CmdD3DPlaceTie(designOrg, bookmarks, libPartGV);
                    break;
                // Surface protection, flex tubing, wrap tape, loom, braided sleeve and shrink
                // tubing all take the base organizer, the library part and the run environment,
                // with no rapid-prototype variant.
                case OCC_TYPE.wSURFACE_PROTECTION:
                    res = new CmdD3DPlaceSurfaceProtection(org, bookmarks, libPartGV, environment);
                    break;
                case OCC_TYPE.wFLEXTUBING:
                    res = new CmdD3DPlaceFlexTubing(org, bookmarks, libPartGV, environment);
                    break;
                case OCC_TYPE.wWRAP_TAPE:
                    res = new CmdD3DPlaceWrapTape(org, bookmarks, libPartGV, environment);
                    break;
                case OCC_TYPE.wLOOM:
                    res = new CmdD3DPlaceLoom(org, bookmarks, libPartGV, environment);
                    break;
                // placeGraphically matters only here: true selects the graphical wire-terminal
                // command, false the other one, built with false as its third argument.
                case OCC_TYPE.wWIRE_TERMINAL:
                    if (placeGraphically)
                        res = new CmdD3DPlaceWireTerminalGraphR(org, bookmarks);
                    else
                        res = new CmdD3DPlaceWireTerminalR(org, bookmarks, false);
                    break;
                case OCC_TYPE.wLABEL:
                    res = new CmdD3DPlaceLabel(designOrg, bookmarks, libPartGV);
                    break;
                // Cavity plugs, cavity seals, multiple-pin seals and custom attached parts are
                // built with false and no library part, so any part identity comes from the step
                // after the switch.
                case OCC_TYPE.wCAVITY_PLUG:
                    res = new CmdD3DPlaceCavityPlugR(org, bookmarks, false);
                    break;
                case OCC_TYPE.wCAVITY_SEAL:
                    res = new CmdD3DPlaceCavitySealR(org, bookmarks, false);
                    break;
                case OCC_TYPE.wMULTIPLEPIN_SEAL:
                    res = new CmdD3DPlaceMultiplePinSealR(org, bookmarks, false);
                    break;

                case OCC_TYPE.wCUSTOM_ATTACHED:
                    res = new CmdD3DPlaceCustomAttachedR(org, bookmarks, false);
                    break;
                case OCC_TYPE.wBRAIDED_SLEEWE:
                    res = new CmdD3DPlaceBraidedSleeve(org, bookmarks, libPartGV, environment);
                    break;
                case OCC_TYPE.wSHRINK_TUBING:
                    res = new CmdD3DPlaceShrinkTubing(org, bookmarks, libPartGV, environment);
                    break;
                // Assemblies and devices share one command; GetOccType sends CategoryType.Assembly
                // and CategoryType.Device here.
                case OCC_TYPE.wASSEMBLY:
                case OCC_TYPE.wDEVICE:
                    res = new CmdD3DPlaceAssemblyR(org, bookmarks);
                    break;
                default:
                    // Unhandled types return null at once, and the part identity and input
                    // provider steps are skipped. GetOccType gives UNKNOWN for broken
                    // wires, keep-out zones and colour bands (no occurrence type of theirs), so they end here with null.
                    return null;
            }

            // The part identity is copied only when libPartGV is not empty, so an empty value
            // keeps whatever the constructor set; a non-rapid splice, for example, already
            // received libPartGV in its constructor and gets the same value again here.
            if (res is ILibraryPlaceCommand cmd && !libPartGV.isEmpty())
            {
                cmd.PartGuidVer = libPartGV;
            }
            // Recordable commands are given the organizer's input provider only when a command
            // invoker exists; without one the command is returned with no provider set.
            if (res is IRecordableCommand recCmd && org != null && org.CommandInvoker != null)
            {
                recCmd.SetInputProvider(org.CommandInvoker.InputProvider);
            }

            // Callers get null only for types that have no case above.
            return res;
        }

        public static OCC_TYPE GetOccType(CategoryType type)
        {
            // Starting at UNKNOWN means any category without its own case comes out as UNKNOWN,
            // which GetPlaceCommandByType answers with null.
            var occType = OCC_TYPE.UNKNOWN;

            switch (type)
            {
                case CategoryType.Part:
                    occType = OCC_TYPE.wPART;
                    break;
                // Several categories fold into one type: Connector, Housing and Terminal all give
                // wCONNECTOR, so a Housing is placed with a connector command,
                // CmdD3DPlaceConnectorR or its rapid-prototype variant.
                case CategoryType.Connector:
                case CategoryType.Housing:
                case CategoryType.Terminal:
                    occType = OCC_TYPE.wCONNECTOR;
                    break;
                case CategoryType.Wire:
                    occType = OCC_TYPE.wWIRE;
                    break;
                case CategoryType.Splice:
                    occType = OCC_TYPE.wSPLICE;
                    break;
                case CategoryType.Fuse:
                    occType = OCC_TYPE.wFuse;
                    break;
                case CategoryType.Light:
                    occType = OCC_TYPE.wLight;
                    break;
                case CategoryType.Capacitor:
                    occType = OCC_TYPE.wCapacitor;
                    break;
                case CategoryType.Resistor:
                    occType = OCC_TYPE.wResistor;
                    break;
                case CategoryType.Cable:
                    occType = OCC_TYPE.wCABLE;
                    break;
                case CategoryType.FlatCable:
                    occType = OCC_TYPE.wFLATCABLE;
                    break;
                case CategoryType.LeadingPart:
                    occType = OCC_TYPE.wLEADING_PART;
                    break;
                case CategoryType.Tie:
                    occType = OCC_TYPE.wTIE;
                    break;
                case CategoryType.SurfaceProtection:
                    occType = OCC_TYPE.wSURFACE_PROTECTION;
                    break;
                case CategoryType.FlexTube:
                    occType = OCC_TYPE.wFLEXTUBING;
                    break;
                case CategoryType.WrapTape:
                    occType = OCC_TYPE.wWRAP_TAPE;
                    break;
                case CategoryType.Loom:
                    occType = OCC_TYPE.wLOOM;
                    break;
                case CategoryType.WireTerminal:
                    occType = OCC_TYPE.wWIRE_TERMINAL;
                    break;
                case CategoryType.Label:
                    occType = OCC_TYPE.wLABEL;
                    break;
                case CategoryType.CavityPlug:
                    occType = OCC_TYPE.wCAVITY_PLUG;
                    break;
                case CategoryType.CavitySeal:
                    occType = OCC_TYPE.wCAVITY_SEAL;
                    break;
                case CategoryType.MultiplePinSeal:
                    occType = OCC_TYPE.wMULTIPLEPIN_SEAL;
                    break;

                case CategoryType.CustomAttached:
                    occType = OCC_TYPE.wCUSTOM_ATTACHED;
                    break;
                // Broken wires, keep-out zones and colour bands have no occurrence type (UNKNOWN),
                // so placing these categories yields null.
                case CategoryType.BrokenWire:
                    occType = OCC_TYPE.UNKNOWN;
                    break;
                // Internal parts and internal groups map to wPART, so they are placed with the
                // same part command as CategoryType.Part.
                case CategoryType.InternalPart:
                case CategoryType.InternalGroup:
                    occType = OCC_TYPE.wPART;
                    break;
                case CategoryType.BraidedSleeve:
                    occType = OCC_TYPE.wBRAIDED_SLEEWE;
                    break;
                case CategoryType.ShrinkTube:
                    occType = OCC_TYPE.wSHRINK_TUBING;
                    break;
                // Device keeps its own type here, yet wDEVICE and wASSEMBLY reach the same
                // assembly place command.
                case CategoryType.Device:
                    occType = OCC_TYPE.wDEVICE;
                    break;
                case CategoryType.KeepOutZone:
                    occType = OCC_TYPE.UNKNOWN;
                    break;
                case CategoryType.Assembly:
                    occType = OCC_TYPE.wASSEMBLY;
                    break;
                case CategoryType.ColorBand:
                    occType = OCC_TYPE.UNKNOWN;
                    break;
                default:
                    occType = OCC_TYPE.UNKNOWN;
                    break;
            }
            return occType;

        }

        /// <summary>
        /// Gets a Replace command according to provided BaseOccurrence(which will be replaced with command)
        /// </summary>
        /// <param name="partToBeReplaced">BaeOcccurrence to be replaced; i.e. this BaseOccurrence will be replaced once actuator command gets executed</param>
        /// <param name="org">Concrete organizer of QUADATO Harness proD (i.e. FlexInstaller, FlexLibrarian, FlexDesigner)</param>
        /// <param name="bmk">List of identifier/s in integers which will be executed only in the command</param>
        /// <param name="newLibPart">Guid for a New model part; this model part will be used to replace the Occurrence; Can be Guid empty</param>
        /// <returns>Replace Command</returns>
        public static ILibraryRePlaceCommand GetRePlaceCommand(BaseOccurrence partToBeReplaced,
            FlexBaseOrganizer org, BookmarkList bmk, GUIDVer newLibPart)
        {
            // Branches are tested top to bottom and the first match wins, so their order decides
            // the command for an occurrence that passes more than one test; if none matches, reCmd
            // stays null and no property is set.
            ILibraryRePlaceCommand reCmd = null;

            // This test uses the is operator and so also matches subclasses of
            // BaseEncapsulatedOcc; such occurrences get the non-graphical replace command before
            // any specific check below is reached.
            if (partToBeReplaced is BaseEncapsulatedOcc)
            {
                reCmd = new Cmd3DReplaceNonGraphPartR(org, bmk);
            }
            else if (Core.Utils.Utils.IsTypeof<OccPart>(partToBeReplaced) ||
                Core.Utils.Utils.IsTypeof<OccBackShell>(partToBeReplaced) ||
                Core.Utils.Utils.IsTypeof<OccHousing>(partToBeReplaced))
            {
                // Parts, back shells and housings share the part replace command, which is given
                // the occurrence cast to OccPart.
                reCmd = new CmdD3DReplacePart(org, bmk, partToBeReplaced as OccPart);
            }
            else if (Core.Utils.Utils.IsTypeof<OccGrommet>(partToBeReplaced))
            {
                reCmd = new CmdD3DReplaceGrommet(org, bmk, partToBeReplaced as OccGrommet);
            }
            else if (Core.Utils.Utils.IsTypeof<OccLeadingPart>(partToBeReplaced))
            {
                reCmd = new CmdD3DReplaceLP(org, bmk, partToBeReplaced as OccLeadingPart);
            }
            else if (Core.Utils.Utils.IsTypeof<OccClip>(partToBeReplaced))
            {
                reCmd = new CmdD3DReplaceCLIP(org, bmk, partToBeReplaced as OccClip);
            }
            else if (Core.Utils.Utils.IsTypeof<OccConnector>(partToBeReplaced))
            {
                reCmd = new CmdD3DReplaceConnector(org, bmk, partToBeReplaced as OccConnector);
            }
            else if (Core.Utils.Utils.IsTypeof<OccWire>(partToBeReplaced))
            {
                reCmd = new CmdD3DReplaceWire(org, bmk, partToBeReplaced as OccWire);
            }
            else if (Core.Utils.Utils.IsTypeof<OccCableForked>(partToBeReplaced))
            {
                // The forked-cable command gets org as FlexDesigner, null for other organizers,
                // and a direct cast of the occurrence that throws InvalidCastException for an
                // object that is not an OccCableForked.
                reCmd = new CmdD3DReplaceForkedCable(org as FlexDesigner, bmk,
                    (OccCableForked)partToBeReplaced);
            }
            else if (Core.Utils.Utils.IsTypeof<OccFlatCable>(partToBeReplaced))
            {
                // Here the organizer is cast directly, so a non-null organizer that is not a
                // FlexDesigner throws InvalidCastException instead of passing null.
                reCmd = new CmdD3DReplaceFlatCable((FlexDesigner)org, bmk,
                    (OccFlatCable)partToBeReplaced);
            }
            else if (Core.Utils.Utils.ObjectIs<OccSpecialComponentBase>(partToBeReplaced))
            {
                // This branch is tested with ObjectIs rather than IsTypeof, and the command gets
                // the occurrence as OccSpecialComponentBase.
                reCmd = new CmdD3DReplaceSpecialComponent(org, bmk, partToBeReplaced as OccSpecialComponentBase);
            }
            else if (Core.Utils.Utils.IsTypeof<OccWireTerminal>(partToBeReplaced))
            {
                // This command, like the seal, plug, attached-part, covering, tie and label
                // commands below, takes no occurrence in its constructor and receives it only
                // through OccToReplace at the end.
                reCmd = new CmdD3DReplaceWireTerminal(org, bmk);
            }
            else if (Core.Utils.Utils.IsTypeof<OccCavitySeal>(partToBeReplaced))
            {
                reCmd = new CmdD3DReplaceCavitySeals(org, bmk);
            }
            else if (Core.Utils.Utils.IsTypeof<OccCavityPlug>(partToBeReplaced))
            {
                reCmd = new CmdD3DReplaceCavityPlugs(org, bmk);
            }
            else if (Core.Utils.Utils.IsTypeof<OccMultiplePinSeal>(partToBeReplaced))
            {
                reCmd = new CmdD3DReplaceMPSeals(org, bmk);
            }
            else if (Core.Utils.Utils.IsTypeof<OccCustomAttachedPart>(partToBeReplaced))
            {
                reCmd = new CmdD3DReplaceAttachedPartsR(org, bmk);
            }
            else if (Core.Utils.Utils.IsTypeof<OccWrapTape>(partToBeReplaced) ||
                Core.Utils.Utils.IsTypeof<OccLoom>(partToBeReplaced) ||
                Core.Utils.Utils.IsTypeof<OccFlexTubing>(partToBeReplaced) ||
                Core.Utils.Utils.IsTypeof<OccBraidedSleeve>(partToBeReplaced) ||
                Core.Utils.Utils.IsTypeof<OccShrinkTubing>(partToBeReplaced) ||
                Core.Utils.Utils.IsTypeof<OccSurfaceProtection>(partToBeReplaced))
            {
                // Wrap tape, loom, flex tubing, braided sleeve, shrink tubing and surface
                // protection occurrences all share one replace command.
                reCmd = new CmdD3DReplaceSurfaceProtections(org, bmk);
            }
            else if (Core.Utils.Utils.IsTypeof<OccTie>(partToBeReplaced))
            {
                reCmd = new CmdD3DReplaceTies(org, bmk);
            }
            else if (Core.Utils.Utils.IsTypeof<OccLabel>(partToBeReplaced))
            {
                reCmd = new CmdD3DReplaceLabels(org, bmk);
            }
            else if (Core.Utils.Utils.IsTypeof<OccAssembly>(partToBeReplaced) ||
                Core.Utils.Utils.IsTypeof<OccDevice>(partToBeReplaced)
                )
            {
                // Assemblies and devices are passed as BaseAssemblyOcc, with null as the second
                // constructor argument.
                reCmd = new CmdD3DReplaceAssembly(org, null, bmk, partToBeReplaced as BaseAssemblyOcc);
            }
            if (reCmd != null)
            {
                // An empty newLibPart leaves the PartGuidVer that the command's constructor set.
                if (!newLibPart.isEmpty())
                {
                    reCmd.PartGuidVer = newLibPart;
                }
                if (partToBeReplaced != null)
                {
                    // OccToReplace is set on every matched command, including those that already
                    // got the occurrence in their constructor.
                    reCmd.OccToReplace = partToBeReplaced;

                }
            }

            // The result is null when no branch matched.
            return reCmd;
        }

    }
}
