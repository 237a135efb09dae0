/*
 * Replaces one or more placed assemblies with a different library assembly while keeping their
 * position, name, constraints, wiring and properties. Redo first picks a composition and checks
 * with GetPartsForReplace that every connected connector, connection pin and path-linked leading
 * part of each old assembly has a counterpart in it. It then places each new assembly and calls
 * Replace to move connections and data across, and queues deletion of the old assemblies. Undo
 * restores the old assemblies and runs Replace in the opposite direction. The two multi-command
 * handlers and _replacedAsms carry the state between Redo and Undo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Properties;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    public class CmdD3DReplaceAssembly: CmdD3DRePlaceBase_Deprecated<BaseAssemblyOcc>
    {
        /// <summary>
        /// Holds the deletions of the old assemblies; built during the first Redo, then undone and
        /// redone on later Undo and Redo calls.
        /// </summary>
        CmdOccMultiCmdHandler _multicmdOld = null;
        /// <summary>
        /// Holds the deletions of the new assemblies; built and executed on the first Undo, then
        /// only redone or undone after that.
        /// </summary>
        CmdOccMultiCmdHandler _multicmdNew = null;

        /// <summary>
        /// Composition that GetPartsForReplace reads inside Replace; Undo and Redo reset it to the
        /// target assembly's composition before each Replace call.
        /// </summary>
        Composition _composition = null;

        /// <summary>
        /// Pairs of old and new assembly structures in the order they were processed; Undo and Redo
        /// walk this list instead of the selection.
        /// </summary>
        List<Tuple<SortedOccsAssembly, SortedOccsAssembly>> _replacedAsms = null;


        /// <summary>
        /// This command must be only use through ruler, So that it properly handle the assembly chain push.
        /// In above context, we have already validated by passing category too.
        /// We are not validating again with reading the library and doing same check.
        /// </summary>
        public CmdD3DReplaceAssembly(FlexBaseOrganizer organizer, IRenderable parentNode, BookmarkList bookmarks)
            : base(organizer, bookmarks, true)
        {
            // Both entries are Assembly, so the base command accepts only an assembly for the
            // occurrence being replaced and for the new part.
            _category = new CategoryType[] { CategoryType.Assembly, CategoryType.Assembly };
            _zeroStepMessage = "csdGuidReplaceAssembly";
        }

        public CmdD3DReplaceAssembly(FlexBaseOrganizer organizer, IRenderable parentNode, BookmarkList bookmarks, BaseAssemblyOcc partToBeReplaced)
            : this(organizer, parentNode, bookmarks)
        {
            // With an occurrence given up front, the command can run without waiting for a
            // selection.
            _allowRunImediate = true;

            // The list stays empty when no occurrence is passed, and is filled only from
            // EnrichByPatternedOccurrences when one is.
            _occurrences = new List<BaseAssemblyOcc>();
            if (partToBeReplaced != null)
            {
                _occurrences = EnrichByPatternedOccurrences(new List<BaseAssemblyOcc> { partToBeReplaced });
            }
        }

        #region Public Methods
        /// <summary>
        /// Turns a selected occurrence into the assembly to replace: an assembly is returned as is,
        /// a child part resolves to its master assembly, and null gives null.
        /// </summary>
        protected override BaseAssemblyOcc GetItemFromSeleSet(BaseOccurrence occ)
        {
            var assemblyOcc = occ as BaseAssemblyOcc;
            if (assemblyOcc is null)
            {
                if (occ == null)
                {
                    return null;
                }
                assemblyOcc = occ.GetMasterAssembly();
            }

            return assemblyOcc;
        }

       

        /// <summary>
        /// A selected occurrence qualifies only if the current new part (_partGV) could replace it.
        /// </summary>
        protected override bool TestOcc(BaseOccurrence occ)
        {
            return IsReplaceble(occ, _partGV);
        }

        /// <summary>
        /// Returns false at once when newPart does not resolve to an Assembly. The check uses that
        /// library assembly's own Composition, while Redo uses the composition picked in
        /// SelectComposition. On failure the localized message is stored for the caller.
        /// </summary>
        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            if (!(_organizer.LibraryPool.GetEntity(newPart, true, false) is Assembly newAsm))
                return false;

            List<OccLeadingPart> connectedLPs;
            List<OccConnector> connectedConnectorsOld;
            List<OccConnectionPin> connectedConnectionPins;
            Dictionary<string, GUIDVer> partsForReplace;

            if (GetPartsForReplace(oldOccurrence, newAsm, out connectedLPs, out connectedConnectorsOld, out connectedConnectionPins, out partsForReplace, newAsm.Composition))
            {
                return true;
            }
            _fail_message = Singleton<LRS>.Instance["Commands", "Cannot_replace_Assembly", "Cannot replace"];
            return false;
        }

        /// <summary>
        /// Moves everything from the first assembly to the second: mapped ports, attached parts,
        /// properties of parts with matching library GUIDs, and harness membership. Undo calls it
        /// with the arguments swapped, so it must work in both directions. The mapping comes from
        /// GetPartsForReplace using _composition, so callers set that field first.
        /// </summary>
        protected bool Replace(SortedOccurrences sortedAsm1, SortedOccurrences sortedAsm2)
        {
            Dictionary<string, GUIDVer> toReplaceOccId1_LibPartGuidVer2;
            // Records children of the new assembly already claimed by an earlier port, so that two
            // identical old ports never land on the same new child.
            Dictionary<string, BaseOccurrence> oldNewCnnMap = new Dictionary<string, BaseOccurrence>();

            List<OccLeadingPart> connectedLPs;
            List<OccConnector> connectedConnectorsOld;
            BaseAssemblyOcc asmOld  = sortedAsm1.Occurrence as BaseAssemblyOcc;
            BaseAssemblyOcc asmNew = sortedAsm2.Occurrence as BaseAssemblyOcc;
            List<OccConnectionPin> connectedConnectionPins;
            if (!GetPartsForReplace((BaseOccurrence)sortedAsm1, ((BaseOccurrence)sortedAsm2).GetLibEntity() as Assembly, out connectedLPs, out connectedConnectorsOld, out connectedConnectionPins, out toReplaceOccId1_LibPartGuidVer2, _composition))
            {
                return false;
            }

            #region Connected Ports

            // Keys are occurrence IDs of the old ports, and values are the library part chosen for
            // each; connection pins carry an empty GUIDVer and take the first branch.
            foreach (var map in toReplaceOccId1_LibPartGuidVer2)
            {
                BaseOccurrence toBeReplacedPort = SelfControler<BaseOccurrence>.FindInstance(map.Key);
                if (toBeReplacedPort is OccConnectionPin connectionPin)
                {
                    #region if the part is a Conn Point

                    // ToList takes a snapshot of the paths, because reconnecting a path changes
                    // the pin's masters while the loop runs.
                    foreach (var path in connectionPin.GetMasterPaths().ToList())
                    {
                        OccControlPath controlPath = null;
                        OccFlatCable flatCable = null;
                        controlPath = path as OccControlPath;
                        flatCable = path as OccFlatCable;

                        if (controlPath != null || flatCable != null)
                        {
                            // Reconnection always runs from the old assembly's own connection pin
                            // to the new one's, whichever slaved pin led here.
                            var oldControlPoint = asmOld.GetConnectionPin();
                            var newControlPoint = asmNew.GetConnectionPin();
                            string oldCylinder = string.Empty;
                            if (controlPath != null)
                            {
                                R3DPolycylinderBendChecking oldCyl = controlPath.GetCylinderbyControlPoint(oldControlPoint.ID);
                                if (oldCyl != null)
                                    oldCylinder = oldCyl.ID;
                            }

                            // A flat cable may touch the point through several cylinders; only the
                            // first key returned is used.
                            if (flatCable != null)
                            {
                                foreach (var kvp in flatCable.Indexer.GetCylsOfPoint(oldControlPoint.ID, false))
                                {
                                    oldCylinder = kvp.Key;
                                    break;
                                }
                            }

                            string pathID = controlPath != null ? controlPath.ID : flatCable.ID;

                            if (oldControlPoint != null && newControlPoint != null)
                            {
                                // Properties are merged before the reconnect, so the new point
                                // already carries the user data when the path attaches to it.
                                MergeUserDefinedProperties(oldControlPoint.Properties, newControlPoint.Properties, oldControlPoint, newControlPoint);

                                // The reconnect runs as a nested command that is executed and
                                // disposed at once; it is not recorded separately for undo.
                                CommandBase command = new CmdD3DReconnectPathDynamic(_organizer as FlexDesigner, pathID, oldCylinder, oldControlPoint.ID
                                                                        , newControlPoint.ID);
                                command.Execute();
                                command.Dispose();
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    #region Part with LP
                    // The factory returns the replace command that fits the old port's type; this
                    // class uses it only as a helper and never executes it itself.
                    ILibraryRePlaceCommand dummyCommand = StudioCMDFactory.GetRePlaceCommand(toBeReplacedPort, _organizer, _bookmarks, map.Value);
                    if (dummyCommand != null)
                    {
                        // Helper replacements run with the link dialog turned off.
                        dummyCommand.ShowLinkDialog = false;
                    }

                    if (dummyCommand is CmdD3DReplaceLP replaceLP)
                    {
                        // Example: two old leading parts both mapped to library GUID G pair with
                        // the first and second G children of the new assembly in order, because
                        // each pick is added to oldNewCnnMap.
                        replaceLP.Replace(toBeReplacedPort, TakeUnusedChild(asmNew, map.Value, oldNewCnnMap) as OccLeadingPart);
                    }
                    else if (dummyCommand is CmdD3DReplaceGrommet replaceGrommet)
                    {
                        replaceGrommet.Replace(toBeReplacedPort, TakeUnusedChild(asmNew, map.Value, oldNewCnnMap) as OccGrommet);
                    }
                    else if (dummyCommand is CmdD3DReplaceCLIP replaceClip)
                    {
                        replaceClip.Replace(toBeReplacedPort, TakeUnusedChild(asmNew, map.Value, oldNewCnnMap) as OccClip);
                    }
                    else if (dummyCommand is CmdD3DReplaceConnector replaceConnector)
                    {
                        OccConnector replacingConnector = null;

                        // Same first-unused-child rule as TakeUnusedChild: the library GUID must
                        // match, the version is ignored, and a child already in oldNewCnnMap is
                        // skipped.
                        foreach (var child in asmNew.Children)
                        {
                            if (child.GetLibEntity() != null && child.GetLibEntity().GuidVer.GUID == map.Value.GUID && !oldNewCnnMap.ContainsKey(child.ID))
                            {
                                replacingConnector = child as OccConnector;

                                //#85906 ReplaceAll workaround.
                                oldNewCnnMap.Add(replacingConnector.ID, replacingConnector);
                                break;
                            }
                        }
                        
                        replaceConnector.Replace(toBeReplacedPort, replacingConnector);
                    }
                    #endregion
                }
            }
            #endregion

            // The boolean passed is the inverse of _showLinkDialog, for both the assembly itself
            // and each matched child pair below.
            MoveAttachedParts(_organizer as FlexDesigner, (BaseOccurrence)sortedAsm1, (BaseOccurrence)sortedAsm2, !_showLinkDialog);
            //EN_71439 use uniqueKeys as left pins dictionary contains old pin keys
            var leftPins = asmOld.GroupedOccurrences()
                                 .WhereNot(occ => toReplaceOccId1_LibPartGuidVer2.ContainsKey(occ.ID))
                                 .ToDictionary(occ => occ ,occ => occ.GetLibEntity());

            #region Updation of Right Pins
            //iterating over all newly inserted parts grouped structure
            foreach (var newOcc in asmNew.GroupedOccurrences())
            {
                // Only old parts with a library entity are candidates. The match is on GUID alone,
                // and when several old parts qualify the first one wins.
                var ConFirstOrDefault = leftPins.Where(old => old.Value != null).
                                           FirstOrDefault(old => old.Value.GuidVer.GUID == newOcc.GetLibEntity()?.GuidVer.GUID);

                //check to find a similar copy of old part i.e same LibEntity
                if (ConFirstOrDefault.Key != null)
                {
                    //maintains attached children relationship 
                    MoveAttachedParts(_organizer as FlexDesigner, ConFirstOrDefault.Key, newOcc, !_showLinkDialog);

                    CopyElectricalOptions(ConFirstOrDefault.Key, newOcc);
                    MergeUserDefinedProperties(ConFirstOrDefault.Key.Properties, newOcc.Properties, ConFirstOrDefault.Key, newOcc);
                    // Removing the matched old part means each old part hands its data to at most
                    // one new part; a second new part with the same GUID pairs with the next old
                    // one.
                    leftPins.Remove(ConFirstOrDefault.Key);

                    if (newOcc is OccConnector newCnn)
                    {
                        if (ConFirstOrDefault.Key is OccConnector oldCnn)
                        {
                            // CreatePinMapOfAllPins pairs the old and new pins; a pair with a
                            // missing side is skipped, so only pins present in both get merged
                            // properties.
                            foreach (var pinMap in ReconnectWiresHelper.CreatePinMapOfAllPins(oldCnn.Pins, newCnn.Pins))
                            {
                                IOccPin oldPin = pinMap.Item1;
                                IOccPin newPin = pinMap.Item2;
                                if (oldPin != null && newPin != null)
                                {
                                    MergeUserDefinedProperties(oldPin.Properties, newPin.Properties, null, null);
                                }
                            }
                        }
                    }
                }

                if (newOcc is OccConnectionPin occConnectionPin)
                {
                    // The old data comes from the old assembly's connection pin, not from a pin
                    // matched by GUID.
                    OccConnectionPin oldConnectionPin = asmOld.GetConnectionPin();

                    //This part of code for SupportStructure .i.e Mounting and Demounting feature.
                    if (oldConnectionPin != null)
                    {
                        OccConnectionPin newConnectionPin = occConnectionPin;
                        MergeUserDefinedProperties(oldConnectionPin.Properties, newConnectionPin.Properties, oldConnectionPin, newConnectionPin);
                    }
                }
            }
            #endregion

            //left over processing for Generalized child struct, to maintain Harness and CableUnit association
            CopyHarnessAndCableUnitRelationsAndProperties((BaseOccurrence)sortedAsm1, (BaseOccurrence)sortedAsm2);
            // The assembly's own properties are merged after all children, once the child-level
            // copies are done.
            MergeUserDefinedProperties(asmOld.Properties, asmNew.Properties, asmOld, asmNew);
            asmNew.ElOptions = asmNew.ElOptions;        //taking eloptions values from properties
            asmNew.UseDrawingInNBCD = asmOld.UseDrawingInNBCD;

            // When the new assembly sits in a harness, every sub-ordered occurrence is added to
            // it. PG_Harness is assigned even when it is null.
            OccHarness pg_Harness = asmNew.GetParentHarness();
            if (pg_Harness != null)
            {
                foreach (var child in asmNew.GetSuborderdOccurrences())
                {
                    pg_Harness.AddOccurrencesToHarness(child);
                }
            }

            asmNew.PG_Harness = pg_Harness;

            //15554 Multiple Selection Replace assembly only to show 1 message
            _createdEntity = asmNew;
            return true;
        }

        /// <summary>
        /// The first child of the new assembly with the library GUID (version ignored) that no
        /// earlier port took; it is recorded in usedChildren, so identical parts pair in order.
        /// </summary>
        private static BaseOccurrence TakeUnusedChild(BaseAssemblyOcc asmNew, GUIDVer libPart, Dictionary<string, BaseOccurrence> usedChildren)
        {
            // Example: with children X(G), Y(G) and X already in usedChildren, a request for G
            // returns Y and records it. When nothing matches, null is returned and nothing is
            // recorded.
            var child = asmNew.Children.FirstOrDefault(c => c.GetLibEntity() != null && c.GetLibEntity().GuidVer.GUID == libPart.GUID && !usedChildren.ContainsKey(c.ID));
            if (child != null)
                usedChildren.Add(child.ID, child);
            return child;
        }

        /// <summary>
        /// On the first run this builds new assemblies and deletes the old ones. After an Undo it
        /// restores the new assemblies, moves data onto them again and deletes the old ones again.
        /// In both cases support-pattern settings are read before and applied after.
        /// </summary>
        public override void Redo()
        {
            List<OccSupportPattern> dimConfig = new List<OccSupportPattern>();

            // _unDone separates the first run from a redo that follows an Undo.
            if (!_unDone)
            {
                // The user's composition choice, and the linked GUIDVers it returns, are made once
                // and shared by every assembly being replaced.
                if(!CmdD3DPlaceAssemblyR.SelectComposition(_organizer.LibraryPool.GetEntity(_partGV, true, false) as Assembly, 
                                                            _organizer.LibraryPool, out _composition, _showLinkDialog, 
                                                            out List<GUIDVerLinkEntry> linkedGuidVers))
                {
                    // Cancelling the composition choice ends the command before anything is
                    // created.
                    Break();
                    return;
                }

                // Every occurrence is checked before any is touched, so one that cannot be
                // replaced stops the whole batch and nothing changes.
                if (_occurrences.Any(occ => !GetPartsForReplace(occ, _organizer.LibraryPool.GetEntity(_partGV, true, false) as Assembly, out _, out _, out _, out _, _composition)))
                {
                    _fail_message = Singleton<LRS>.Instance["Commands", "Cannot_replace_Assembly", "Cannot replace"];
                    Break();
                    return;
                }

                // Pattern settings are read from the old assemblies before they are deleted and
                // are applied to the new ones at the end.
                dimConfig = ReadPatternConfiguration(_occurrences);

                foreach (BaseAssemblyOcc oldAsm in _occurrences)
                {
                    //create and execute create assembly command ;
                    //get the created assembly
                    CmdD3DPlaceAssemblyR cmd_createAssembly = new CmdD3DPlaceAssemblyR(_organizer, _bookmarks)
                    {
                        AllowRender = false, // #85906 Replace Sub-Asm requires support for multi replacement.
                        PartGuidVer = _partGV,
                        LinkedGuidVers = linkedGuidVers
                    };
                    // A nested placement needs an input provider; it borrows the invoker's when
                    // there is one, otherwise it gets a fresh one.
                    cmd_createAssembly.SetInputProvider(_invoker == null ? new InputProvider() : _invoker.InputProvider);
                    // The new assembly takes the old one's translation and rotation with no link,
                    // so it occupies the same place.
                    cmd_createAssembly.SetPosRot(oldAsm.Translation(), oldAsm.Rotation(), LinkType.None, false);
                    cmd_createAssembly.Execute();
                    // The placement result is used without a null check, so this line depends on
                    // the placement having succeeded.
                    BaseAssemblyOcc newAsm = cmd_createAssembly.CreatedOccurrence as BaseAssemblyOcc;
                    // Keeping the name leaves references by name pointing at the new assembly.
                    newAsm.Name = oldAsm.Name;
                    //#140180 - There was swap constraints in Assembly Constraints pane.
                    CopyConstraints(oldAsm, newAsm);

                    // Both sides are taken as sorted structures, because Replace and later
                    // Undo/Redo calls work from these pairs.
                    SortedOccsAssembly oldSorted = oldAsm.GetStructure() as SortedOccsAssembly;
                    SortedOccsAssembly newSorted = cmd_createAssembly.CreatedOccurrenceSorted as SortedOccsAssembly;

                    // Replace parts and connections and invoke the replace process cmds
                    Replace(oldSorted, newSorted);


                    if(_replacedAsms == null)
                    {
                        _replacedAsms = new List<Tuple<SortedOccsAssembly, SortedOccsAssembly>>();
                    }
                    _replacedAsms.Add(new Tuple<SortedOccsAssembly, SortedOccsAssembly>(oldSorted, newSorted));

                    if(_multicmdOld == null)
                    {
                        _multicmdOld = new CmdOccMultiCmdHandler(_organizer, false, false, false);
                    }

                    // Deletions are only queued here and run after the loop, so every Replace call
                    // still sees all the old assemblies and their connections.
                    _multicmdOld.AddCommand(new CmdDeleteOcc(_organizer, oldAsm), true);
                }

                _multicmdOld.Execute();
            }
            else
            {
                //Undone New
                _multicmdNew.Undo();

                // Here the new assemblies come back from the undone deletion first; the old ones
                // still exist because Undo restored them, so their pattern settings can be read.
                dimConfig = ReadPatternConfiguration(_replacedAsms.Select(asm => asm.Item1.Occurrence as BaseAssemblyOcc).ToList());

                foreach (Tuple<SortedOccsAssembly, SortedOccsAssembly> asm in _replacedAsms)
                {
                    // The target of this Replace is the new assembly, so its composition drives
                    // the port mapping.
                    _composition = (asm.Item2.Occurrence as BaseAssemblyOcc).Composition;
                    Replace(asm.Item1, asm.Item2);
                }

                // Deletes the old assemblies again through the recorded commands instead of
                // building new delete commands.
                _multicmdOld.Redo();
            }

            // Example: three replaced assemblies give three Item2 occurrences, and each receives
            // the pattern settings read earlier from its source assemblies.
            SetPatternConfiguration(_replacedAsms.Select(asm => asm.Item2.Occurrence as BaseAssemblyOcc).ToList(), dimConfig);

            this.RenderControl();

            // The base Redo runs last, after the model and view have been updated.
            base.Redo();
        }

        /// <summary>
        /// Restores the old assemblies, moves connections and data back onto them, then deletes the
        /// new assemblies. The delete handler is built only on the first Undo; later ones redo it.
        /// </summary>
        public override void Undo()
        {
            List<OccSupportPattern> dimConfig = new List<OccSupportPattern>();

            // The old assemblies must exist again before Replace can move connections back onto
            // them.
            _multicmdOld.Undo();

            bool newMultiCmdIsNull = _multicmdNew == null;
            if(newMultiCmdIsNull)
            {
                _multicmdNew = new CmdOccMultiCmdHandler(_organizer, false, false, false);
            }

            // Pattern settings are read from the new assemblies before their deletion, then
            // applied to the old ones at the end.
            dimConfig = ReadPatternConfiguration(_replacedAsms.Select(asm => asm.Item2.Occurrence as BaseAssemblyOcc).ToList());

            foreach (var asm in _replacedAsms)
            {
                if(newMultiCmdIsNull)
                {
                    // Delete commands are queued only on the first Undo; on later Undo calls the
                    // handler already holds them.
                    _multicmdNew.AddCommand(new CmdDeleteOcc(_organizer, (BaseOccurrence)asm.Item2), true);
                }
                // #85906 ReplaceAll, after Undo --> Redo --> Undo --> Redo, it was losing the GradeofNorthAmerica GUIDVer
                _composition = (asm.Item1.Occurrence as BaseAssemblyOcc).Composition;
                // Arguments are swapped relative to Redo, so the new assembly is the source and
                // the old one the target.
                Replace(asm.Item2, asm.Item1);
            }

            if(newMultiCmdIsNull)
            {
                _multicmdNew.Execute();
            }
            else
            {
                _multicmdNew.Redo();
            }

            SetPatternConfiguration(_replacedAsms.Select(asm => asm.Item1.Occurrence as BaseAssemblyOcc).ToList(), dimConfig);

            this.RenderControl();

            base.Undo();
        }

        /// <summary>
        /// Each handler is disposed once, and the fields are cleared so a later Undo or Redo cannot
        /// reuse them.
        /// </summary>
        public override void Dispose()
        {
            if (!_disposed)
            {
                if (_multicmdNew != null)
                {
                    _multicmdNew.Dispose();
                }
                if (_multicmdOld != null)
                {
                    _multicmdOld.Dispose();
                }
                _multicmdOld = null;
                _multicmdNew = null;
                _replacedAsms = null;
            }

            base.Dispose();
        }
        #endregion

        #region Private Getter Methods
        /// <summary>
        /// Builds the mapping from each old port ID to the library part that replaces it, and
        /// returns false as soon as any connected port has no counterpart. Connectors and leading
        /// parts each consume one entry of newInfoParts when matched. Connection pins are all
        /// mapped to an empty GUIDVer.
        /// </summary>
        public bool GetPartsForReplace(BaseOccurrence oldOccurrence, Assembly asm, out List<OccLeadingPart> connectedLPs, out List<OccConnector> connectedConnectorsOld, out List<OccConnectionPin> connectedConnectionPins, out Dictionary<string, GUIDVer> partsForReplace, Composition compositionNew)
        {
            connectedLPs = new List<OccLeadingPart>();
            connectedConnectionPins = new List<OccConnectionPin>();
            partsForReplace = new Dictionary<string, GUIDVer>();
            LibPoolBase libPool = _organizer.LibraryPool;

            // Only composition parts that resolve to an info entity count. Duplicates stay in the
            // list, one entry per instance in the composition.
            var newInfoParts = compositionNew.Parts.Select(leinfo => new GUIDVer(leinfo.P_GUID, leinfo.Version))
                                                    .Select(libPool.GetInfoLibEntity)
                                                    .WhereNotNull()
                                                    .Select(le => le.GuidVer)
                                                    .ToList();

            #region Connected connectors

            // A connector counts as connected when any pin is connected or any super pin has
            // wires; unconnected connectors need no counterpart.
            connectedConnectorsOld = _organizer.GetSlavedOccsIs<OccConnector, OccConnector>(oldOccurrence).Where(cnn => cnn.Pins.Any(p => p.Connected) || cnn.SuperPins.Any(sp => sp.GetAllWires().IsNotNullOrEmpty())).ToList();
            // ToArray gives a snapshot of the list, because matched connectors are removed from it
            // inside the loop.
            foreach (var connectorOld in connectedConnectorsOld.ToArray())
            {
                var query = compositionNew.Parts;
                foreach (var item in query)
                {
                    var libEntity = _organizer.LibraryPool.GetInfoLibEntity(new GUIDVer(item.P_GUID, item.Version));

                    if (libEntity != null)
                    {
                        ILibraryRePlaceCommand command = StudioCMDFactory.GetRePlaceCommand(connectorOld, _organizer, _bookmarks, libEntity.GuidVer);

                        // Example: with parts [A, A, B] and two old connectors that A can replace,
                        // the first takes A and one A is removed from newInfoParts. The second
                        // still finds the remaining A. A third such connector would find no A left
                        // and stay unmatched.
                        if (command != null && command.IsReplaceble(connectorOld, libEntity.GuidVer) && newInfoParts.Contains(libEntity.GuidVer))
                        {
                            partsForReplace.Add(connectorOld.ID, libEntity.GuidVer);
                            connectedConnectorsOld.Remove(connectorOld); 
                            newInfoParts.Remove(libEntity.GuidVer);
                            break;
                        }
                    }

                }
            }

            // Any connector left in the list means the new composition lacks a suitable part.
            if (connectedConnectorsOld.Count > 0)
            {
                return false;
            }
            #endregion
            #region Connected Parts with Conn Points
            connectedConnectionPins = _organizer.GetSlavedOccsIs<OccConnectionPin, OccConnectionPin>(oldOccurrence);
            foreach (var connectionPinOld in connectedConnectionPins)
            {
                // Each connection pin gets an empty GUIDVer; Replace handles these by path
                // reconnection, not through a library part.
                partsForReplace.Add(connectionPinOld.ID, new GUIDVer());

                // A pin with unconnected wires needs somewhere to go, so the check fails when the
                // new composition has no connection points at all.
                if (connectionPinOld.GetNotConnectedWireList().Count > 0 && compositionNew.ConnPoints.Count == 0)
                {
                    return false;
                }
            }
            #endregion

            #region Connected Parts with LP

            connectedLPs = new List<OccLeadingPart>();
            // A leading part is kept only if at least one of its leading points has a control path
            // as master; Contains keeps each part once, even when several of its points qualify.
            foreach (var LPOld in _organizer.GetSlavedOccsIs<OccLeadingPart, OccLeadingPart>(oldOccurrence))
            {
                foreach (BaseGraphOcc bo in LPOld.AllLeadingPoints)
                {
                    if (_organizer.GetMasterOccsIs<OccControlPath, OccControlPath>(bo).Count() > 0)
                    {
                        if (!connectedLPs.Contains(LPOld))
                        {
                            connectedLPs.Add(LPOld);
                        }
                    }
                }
            }


            foreach (var LPOld in connectedLPs.ToArray())
            {
                var query = compositionNew.Parts;
                foreach (var item in query)
                {
                    var libEntity = _organizer.LibraryPool.GetInfoLibEntity(new GUIDVer(item.P_GUID, item.Version));
                    if (libEntity != null)
                    {
                        // The library category must correspond to the old part's occurrence type,
                        // so a leading part is only offered a leading part, a grommet a grommet
                        // and a clip a clip.
                        if ((libEntity.Category.Type == CategoryType.LeadingPart && LPOld.Type == OCC_TYPE.wLEADING_PART) ||
                                (libEntity.Category.Type == CategoryType.Grommet && LPOld.Type == OCC_TYPE.wGROMMET) ||
                                (libEntity.Category.Type == CategoryType.Clip && LPOld.Type == OCC_TYPE.wCLIP))
                        {
                            ILibraryRePlaceCommand command =
                                    StudioCMDFactory.GetRePlaceCommand(LPOld, _organizer, _bookmarks, libEntity.GuidVer);

                            // As with connectors, a library part is accepted only while it is
                            // still in newInfoParts, and accepting it consumes one entry.
                            if (command != null && command.IsReplaceble(LPOld, libEntity.GuidVer) && newInfoParts.Contains(libEntity.GuidVer))
                            {
                                partsForReplace.Add(LPOld.ID, libEntity.GuidVer);
                                connectedLPs.Remove(LPOld);
                                newInfoParts.Remove(libEntity.GuidVer);
                                break;
                            }
                        }
                    }
                }
            }

            // Any leading part, grommet or clip left unmatched blocks the replacement.
            if (connectedLPs.Count > 0)
            {
                return false;
            }
            #endregion
            return true;
        }

        #endregion
    }
}
