/*
 * Turns library entities into project occurrences. Library IDs, 3D model files and images are
 * resolved to LibEntity objects through a lazily created ProjectLibPool, and a type switch then
 * builds the matching occurrence tree for a 3D designer or a 2D drawing organizer. Every public
 * CreateOccurrenceFromLibrary path ends in the LibEntity overload or its GUIDVer sibling, which
 * builds the main tree, gathers linked parts, stamps library ID and version and copies BOM and
 * user properties from the entity. Connectors, special components, cables, leading parts and parts
 * are expanded from the pool's renderable trees into pins, superpins, cable layers, end points,
 * sub-parts and coordinate systems. The class also produces unique occurrence names from name
 * templates, library part numbers or project-wide harness and cable unit names. GetLibPool must
 * have run before any method that reads _libPool directly.
 */
using QUADATO.Harness.Graphics.Geometrics;
using System;
using Constants = QUADATO.Harness.Core.Constants.Constants;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Constants;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Primitives.Forms;
using static QUADATO.Harness.Core.Settings.DesignerSettings;


namespace QUADATO.Harness.ProjectCore
{
    public partial class OccFactory : IDisposable
    {
        /// <summary>
        /// Library pool created by the first GetLibPool call and owned by this factory, which
        /// disposes it in Dispose. Several private methods read it directly and expect it to exist
        /// already.
        /// </summary>
        private ProjectLibPool _libPool;
        /// <summary>
        /// Project whose location roots the pool folder and whose variants feed harness and cable
        /// unit naming; Dispose sets it to null, so the factory cannot be used afterwards.
        /// </summary>
        private FlexProject _project = null;

        /// <summary>
        /// Only stores the project; the library pool is not opened until a method first needs it.
        /// </summary>
        public OccFactory(FlexProject project)
        {
            _project = project;
        }

        /// <summary>
        /// The finalizer passes false, and Dispose(false) releases nothing, so all cleanup happens
        /// only through an explicit Dispose().
        /// </summary>
        ~OccFactory()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // After Dispose(true) the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Release managed resources.
                _project = null;
                // The pool stays null when GetLibPool was never called, hence the check; clearing
                // the field afterwards keeps a second Dispose from disposing the pool twice.
                if (_libPool != null)
                {
                    _libPool.Dispose();
                }
                _libPool = null;
            }
        }

        #region OccFromLibary

        /// <summary>
        /// Imports a 3D model file directly (directImportFromFile is true) instead of looking an ID
        /// up in the library, so the version argument 0 is ignored. The result is null when no
        /// entity could be obtained or the import was cancelled, and cancelled tells the two apart.
        /// </summary>
        public SortedOccurrences CreateOccurenceFrom3DModel(string path, FlexBaseOrganizer org, bool nonTrackingImport, out bool cancelled, bool placeAsGrapicObject = false)
        {
            return CreateOccurrenceFromLibrary(path, 0, org, true, nonTrackingImport, false, LinkType.None, false, null, placeAsGrapicObject, out cancelled);
        }

        /// <summary>
        /// Non-interactive 3D import: progress goes to eventsHandler, linked parts are never
        /// offered, and any exception thrown by the pool is logged and turned into a null result.
        /// The cancelled flag of the inner call is discarded.
        /// </summary>
        public SortedOccurrences CreateOccurenceFrom3DModelSilent(string filePath, FlexBaseOrganizer organizer, bool nonTrackingImport, EventHandler<MultiProgressChangedEventArgs> eventsHandler)
        {
            bool cancelled;
            LibEntity entity = null;
            GetLibPool();
            try
            {
                entity = _libPool.Get3DEntitySilent(filePath, eventsHandler, nonTrackingImport);
            }
            catch (Exception ex)
            {
                Log.Error("LibPool failed while creating lib. entity from 3D model (" + ex.Message + ").");
                return null;
            }
            return CreateOccurrenceFromLibrary(entity, organizer, false, LinkType.None, false, null, false, out cancelled);
        }

        /// <summary>
        /// Images take the same direct-import path; in the private overload ExchangeManager.IsImage
        /// routes the path to GetImageEntity, and placeAsGrapicObject is forced to true here.
        /// </summary>
        public SortedOccurrences CreateOccurrenceFrom2DImage(string filePath, FlexBaseOrganizer org, out bool cancelled)
        {
            return CreateOccurrenceFromLibrary(filePath, 0, org, true, false, false, LinkType.None, false, null, true, out cancelled);
        }

        /// <summary>
        /// Library lookup by ID and version without encapsulation; the cancelled flag is dropped,
        /// so a cancelled linked-parts dialog shows up only as a null return.
        /// </summary>
        public SortedOccurrences CreateOccurrenceFromLibrary(string ID, int version, FlexBaseOrganizer org, bool showLinkedPartsDialog, LinkType autoImport, bool placeAsGrapicObject = false)
        {
            bool cancelled;
            return CreateOccurrenceFromLibrary(ID, version, org, false, false, showLinkedPartsDialog, autoImport, false, null, placeAsGrapicObject, out cancelled);
        }

        /// <summary>
        /// Same as the previous overload but can create the encapsulated (EC) variant; the
        /// encapsulated length starts at zero in the default length unit of the current unit
        /// settings.
        /// </summary>
        public SortedOccurrences CreateOccurrenceFromLibrary(string ID, int version, FlexBaseOrganizer org, bool sShowLinkedPartsDialog, LinkType autoImport, bool encapsulated, bool placeAsGrapicObject = false)
        {
            bool cancelled;
            ValueHolder encLength = new ValueHolder(0, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
            return CreateOccurrenceFromLibrary(ID, version, org, false, false, sShowLinkedPartsDialog, autoImport, encapsulated, encLength, placeAsGrapicObject, out cancelled);
        }

        /// <summary>
        /// Rebuilds an occurrence from a known GUID and version with a ready-made list of linked
        /// parts, so no dialog and no link filtering take place. Returns null when the entity is
        /// missing or creation throws, and an empty SortedOccurrences when the type switch produced
        /// nothing.
        /// </summary>
        public SortedOccurrences CreateOccurrenceFromLibrary(FlexBaseOrganizer org, GUIDVer gv, IEnumerable<GUIDVerLinkEntry> linkedPartsGVs, bool placeAsGrapicObject)
        {
            LibEntity lEnt = null;
            GetLibPool();
            try
            {
                // Lookup exceptions are swallowed, so a failing lookup and a missing entity both
                // end as the null result below.
                lEnt = _libPool.GetEntity(gv, true, false);
            }
            catch (Exception) { }
            if (lEnt == null)
            {
                return null;
            }

            SortedOccurrences sOccs;
            try
            {
                // An assembly is expanded with its own stored composition; all other entities pass
                // no composition.
                if (lEnt is Assembly)
                {
                    Assembly ass = lEnt as Assembly;
                    sOccs = CreateOccBasedOnLibEntType(lEnt, org, ass.Composition, false, null, placeAsGrapicObject);
                }
                else
                {
                    sOccs = CreateOccBasedOnLibEntType(lEnt, org, null, false, null, placeAsGrapicObject);
                }
            }
            catch (Exception)
            {
                return null;
            }

            if (sOccs == null)
            {
                return new SortedOccurrences();
            }
            // Without a main occurrence there is nothing to stamp with a library ID or to hang
            // linked parts on, so the partial result is returned as it is.
            if (sOccs.Occurrence == null)
            {
                return sOccs;
            }

            bool cancelled = false;
            // Each entry of linkedPartsGVs becomes an encapsulated occurrence flagged as linked;
            // the cancel flag filled by that call is not consulted afterwards.
            sOccs.Linked = CreateLinkedParts(org, linkedPartsGVs.ToList(), ref cancelled);
            // The library version is held as a number in a value holder and stored as an int, so
            // any fractional part is truncated.
            sOccs.Occurrence.LibVersion = (int)lEnt.Version.ValueHolder.NumVal;
            sOccs.Occurrence.LibID = lEnt.GUID;
            // Runs after the library ID and version have been stamped, copying BOM flag, user
            // properties and rapid-prototype flag onto each occurrence of the tree.
            CopyOccProperties(sOccs);

            return sOccs;
        }

        /// <summary>
        /// Core creation path behind the ID-based overloads. The return value encodes the outcome:
        /// null when the user cancels the linked-parts dialog, an empty SortedOccurrences when
        /// creation throws or yields nothing, a tree without main occurrence returned unchanged,
        /// and otherwise a stamped tree with its linked parts merged in.
        /// </summary>
        public SortedOccurrences CreateOccurrenceFromLibrary(LibEntity lEnt, FlexBaseOrganizer org, bool showLinkedParts,
    LinkType autoImport, bool encapsulated, ValueHolder encapsulatedLength, bool placeAsGrapicObject, out bool cancel)
        {
            SortedOccurrences sOccs;
            List<SortedOccurrences> sOccLinkedPart = null;
            cancel = false;
            // Assemblies get no linked-part processing here; their members come from the
            // composition inside CreateAssembly.
            if (lEnt is Assembly)
            {
                Assembly ass = lEnt as Assembly;
                try
                {
                    sOccs = CreateOccBasedOnLibEntType(lEnt, org, ass.Composition, encapsulated, encapsulatedLength,
                        placeAsGrapicObject);
                }
                catch (Exception)
                {
                    return new SortedOccurrences();
                }
            }
            else
            {
                try
                {
                    sOccs = CreateOccBasedOnLibEntType(lEnt, org, null, encapsulated, encapsulatedLength,
                        placeAsGrapicObject);

                    // Encapsulated occurrences are themselves created as linked parts
                    // (CreateLinkedParts passes encapsulated true), and they never look up further
                    // linked parts, so the link chain stops after one level.
                    if (!encapsulated)
                    {
                        Composition composition;
                        // The composition output is not used on this branch because assemblies
                        // never reach it.
                        sOccLinkedPart = GetLinkedParts(org, lEnt, showLinkedParts, autoImport, out composition, out cancel);

                        // A cancel aborts the whole creation and discards the occurrence already
                        // built above; the caller sees null.
                        if (cancel)
                        {
                            return null;
                        }
                    }
                }
                catch (Exception)
                {
                    return new SortedOccurrences();
                }
            }

            if (sOccs == null)
            {
                return new SortedOccurrences();
            }
            // The type switch may already have filled Linked, for example with a connector's
            // multiple-pin seals, so linked parts are appended rather than assigned; EmptyIfNull
            // covers the case where none were collected.
            if (sOccs.Linked == null)
            {
                sOccs.Linked = sOccLinkedPart;
            }
            else
            {
                sOccs.Linked.AddRange(sOccLinkedPart.EmptyIfNull());
            }
            if (sOccs.Occurrence == null)
            {
                return sOccs;
            }
            sOccs.Occurrence.LibVersion = (int)lEnt.Version.ValueHolder.NumVal;
            sOccs.Occurrence.LibID = lEnt.GUID;
            sOccs.ForEach(occ => { occ.GetUsedLibObjects(); });
            CopyOccProperties(sOccs);

            return sOccs;
        }

        /// <summary>
        /// Creates the pool on first call in the LibParts folder under the project location and
        /// returns the cached instance afterwards; many methods call it only for this side effect
        /// and ignore the result.
        /// </summary>
        public ProjectLibPool GetLibPool()
        {
            return _libPool ?? (_libPool = new ProjectLibPool(QUADATO.Harness.IO.FlexIOBase.BuildPath(_project.Location, "LibParts")));
        }

        /// <summary>
        /// Names an occurrence after its library part number, or after the localized name of its
        /// occurrence type when no library entity is found, then appends the first free counter in
        /// the organizer.
        /// </summary>
        public string GenerateOccNameFromLibraryName(BaseOccurrence occ)
        {
            var libEnt = occ.GetLibEntity();
            return FindUniqueOccName(occ, libEnt != null ? libEnt.PartNumber : LRS.Instance["Studio", occ.GetType().Name, occ.GetType().Name]);
        }

        /// <summary>
        /// Maps an occurrence type, together with its encapsulated (EC) counterpart, to the
        /// designer's name template. Matching is by exact type, so an unlisted subclass gets no
        /// template; null is returned then, and GenerateOccName falls back to its other naming
        /// rules.
        /// </summary>
        public NameTemplate GetNameTemplateByType(FlexDesigner wsp, Type type, BaseOccurrence occ)
        {
            if (type == typeof(OccWire) || type == typeof(OccWireEC))
            {
                return wsp.Settings.NameTemplateWire;
            }

            if (type == typeof(OccTwist))
            {
                return wsp.Settings.NameTemplateTwist;
            }

            if (type == typeof(OccBundle))
            {
                return wsp.Settings.NameTemplateBundle;
            }

            if (type == typeof(OccCable) || type == typeof(OccCableAH) || type == typeof(OccCableForked) ||
                type == typeof(OccCableForkedEC))
            {
                return wsp.Settings.NameTemplateCable;
            }

            if (type == typeof(OccFlatCable) || type == typeof(OccFlatCableEC))
            {
                return wsp.Settings.NameTemplateFlatCable;
            }

            if (type == typeof(OccSplice) || type == typeof(OccSpliceEC))
            {
                return wsp.Settings.NameTemplateSplice;
            }

            if (type == typeof(OccCapacitor) || type == typeof(OccCapacitorEC))
            {
                return wsp.Settings.NameTemplateCapacitor;
            }

            if (type == typeof(OccFuse) || type == typeof(OccFuseEC))
            {
                return wsp.Settings.NameTemplateFuse;
            }

            if (type == typeof(OccLight) || type == typeof(OccLightEC))
            {
                return wsp.Settings.NameTemplateLight;
            }

            if (type == typeof(OccResistor) || type == typeof(OccResistorEC))
            {
                return wsp.Settings.NameTemplateResistor;
            }

            if (type == typeof(OccConnector) || type == typeof(OccConnectorEC))
            {
                // A connector that has a non-empty library ID and is marked as a wire-terminal
                // connectable object uses the wire-terminal template; with a null occ the
                // connector template is used.
                if (occ != null && occ.LibID != string.Empty)
                {
                    if (occ is OccConnector && ((OccConnector)occ).ConnectableObjectType ==
                        ConnectableObjectType.WireTerminal)
                    {
                        return wsp.Settings.NameTemplateWireTerminal;
                    }
                }
                return wsp.Settings.NameTemplateConnector;
            }

            if (type == typeof(OccNonOrientedControlPoint) || type == typeof(OccEndPoint) ||
                type == typeof(OccSharedPoint) || type == typeof(OccFlatPoint) || type == typeof(OccMultiLayerEndPoint))
            {
                return wsp.Settings.NameTemplateControlPoints;
            }

            if (type == typeof(OccDummyPin) || type == typeof(OccDummyPinVirtual))
            {
                return wsp.Settings.NameTemplateDummyPin;
            }

            if (type == typeof(OccLeadingPart) || type == typeof(OccLeadingPartEC))
            {
                return wsp.Settings.NameTemplateLeadingPart;
            }

            if (type == typeof(OccLoop))
            {
                return wsp.Settings.NameTemplateLoop;
            }

            if (type == typeof(OccSurfaceProtection) || type == typeof(OccSurfaceProtectionEC))
            {
                return wsp.Settings.NameTemplateSurfaceProtection;
            }

            if (type == typeof(OccLoom) || type == typeof(OccLoomEC))
            {
                return wsp.Settings.NameTemplateLoom;
            }

            if (type == typeof(OccWrapTape) || type == typeof(OccWrapTapeEC))
            {
                return wsp.Settings.NameTemplateWrapTape;
            }

            if (type == typeof(OccFlexTubing) || type == typeof(OccFlexTubingEC))
            {
                return wsp.Settings.NameTemplateFlexTubing;
            }

            if (type == typeof(OccTie) || type == typeof(OccTieEC))
            {
                return wsp.Settings.NameTemplateTie;
            }

            if (type == typeof(OccLabel) || type == typeof(OccLabelEC))
            {
                return wsp.Settings.NameTemplateLabel;
            }

            if (type == typeof(OccHarness))
            {
                return wsp.Settings.NameTemplateHarness;
            }

            if (type == typeof(OccTerminalStrip))
            {
                return wsp.Settings.NameTemplateTerminalStrip;
            }

            if (type == typeof(OccCableUnit))
            {
                return wsp.Settings.NameTemplateCableUnit;
            }

            if (type == typeof(OccAssembly) || type == typeof(OccAssemblyBaseEC))
            {
                return wsp.Settings.NameTemplateAssembly;
            }

            if (type == typeof(OccDevice) || type == typeof(OccDeviceEC))
            {
                return wsp.Settings.NameTemplateDevice;
            }

            if (type == typeof(OccShrinkTubing) || type == typeof(OccShrinkTubingEC))
            {
                return wsp.Settings.NameTemplateShrinkTubing;
            }

            if (type == typeof(OccBraidedSleeve) || type == typeof(OccBraidedSleeveEC))
            {
                return wsp.Settings.NameTemplateBraidedSleeve;
            }

            if (type == typeof(OccBackShell) || type == typeof(OccBackShellEC))
            {
                return wsp.Settings.NameTemplateBackShell;
            }

            if (type == typeof(OccGrommet) || type == typeof(OccGrommetEC))
            {
                return wsp.Settings.NameTemplateGrommet;
            }

            if (type == typeof(OccClip) || type == typeof(OccClipEC))
            {
                return wsp.Settings.NameTemplateClip;
            }

            if (type == typeof(OccHousing) || type == typeof(OccHousingEC))
            {
                return wsp.Settings.NameTemplateHousing;
            }

            if (type == typeof(OccCavitySeal) || type == typeof(OccCavitySealEC) || type == typeof(OccMultiplePinSeal) ||
                type == typeof(OccMultiplePinSealEC))
            {
                return wsp.Settings.NameTemplateCavitySeal;
            }

            if (type == typeof(OccWireTerminal) || type == typeof(OccWireTerminalEC))
            {
                return wsp.Settings.NameTemplateWireTerminal;
            }

            if (type == typeof(OccCavityPlug) || type == typeof(OccCavityPlugEC))
            {
                return wsp.Settings.NameTemplatePlug;
            }

            return null;
        }

        /// <summary>
        /// Picks a name in priority order: a forced name made unique in the organizer, an enabled
        /// designer name template, project-wide numbering for harnesses and cable units, an empty
        /// name for pins, and finally the library part number with a counter.
        /// </summary>
        public string GenerateOccName(BaseOccurrence occ, string forcedName = null)
        {
            // wsp is null for organizers that are not designers, such as 2D drawings, so name
            // templates are skipped for them.
            FlexDesigner wsp = occ.ParentOrganizer as FlexDesigner;

            if (forcedName != null)
            {
                return FindUniqueOccName(occ, forcedName);
            }
            if (wsp != null)
            {
                NameTemplate nameTemplate = GetNameTemplateByType(wsp, occ.GetType(), occ);
                if (nameTemplate != null && nameTemplate.UseTemplate)
                {
                    return nameTemplate.GetNewName();
                }
            }

            if (occ.GetType() == typeof(OccHarness))
            {
                return GenerateNewHarnessName(occ, LRS.Instance["Studio", occ.GetType().Name, occ.GetType().Name]);
            }

            if (occ.GetType() == typeof(OccCableUnit))
            {
                return GenerateNewCableUnitName(occ, LRS.Instance["Studio", occ.GetType().Name, occ.GetType().Name]);
            }

            // Pins stay unnamed here; CreatePins assigns their names from the library pin info.
            if (occ.GetType() == typeof(OccPin) || occ.GetType() == typeof(OccVirtualPin))
            {
                return "";
            }

            return GenerateOccNameFromLibraryName(occ);
        }

        /// <summary>
        /// Returns the longest prefix shared by all texts, comparing character by character against
        /// the first text. Example: "X12A", "X12B" and "X1" give "X1", because at index 2 the third
        /// text has already ended. A null or empty sequence, or an empty first text, gives an empty
        /// string.
        /// </summary>
        public static string GetCommonPrefix(IEnumerable<string> texts)
        {
            string[] cTexts = texts.EmptyIfNull().ToArray();

            if (cTexts.Length == 0 || cTexts[0].Length == 0)
            {
                return string.Empty;
            }

            StringBuilder lcp = new StringBuilder();

            string fStr = cTexts[0];
            for (int i = 0; i < fStr.Length; i++)
            {
                char actChar = fStr[i];
                // A text shorter than the current index also ends the prefix, so the result is
                // never longer than the shortest text.
                if (cTexts.Any(t => i >= t.Length || (t[i] != actChar)))
                {
                    return lcp.ToString();
                }

                lcp.Append(actChar);
            }

            return lcp.ToString();
        }

        #endregion OccFromLibary

        #region LinkedParts

        /// <summary>
        /// Collects the linked parts of lEnt as occurrences, but only when a dialog is requested or
        /// linkType asks for automatic import. With the dialog the user picks the parts, and
        /// assemblies only report their composition; without it, mandatory and optional links are
        /// chosen by the flags in linkType. canceled is set by the dialog and then rewritten by
        /// each linked part created.
        /// </summary>
        public List<SortedOccurrences> GetLinkedParts(FlexBaseOrganizer org, LibEntity lEnt, bool showLinkedParts, LinkType linkType, out Composition composition, out bool canceled)
        {
            composition = null;
            canceled = false;

            Assembly ass = lEnt as Assembly;
            var occLinkParts = new List<SortedOccurrences>();

            if (showLinkedParts || linkType != LinkType.None)
            {
                // Links are flattened into one list before alternate parts are removed; an entity
                // that is not a LibEntLinkHolder makes the cast throw, which the calling creation
                // method catches and turns into an empty result.
                var links = ((LibEntLinkHolder)lEnt).Links.GetLinksFlattened();
                var linksFiltered = FilterLinkedParts(links);

                if (linksFiltered.Count > 0)
                {
                    var linkedPartsGv = new List<GUIDVerLinkEntry>();
                    if (showLinkedParts)
                    {
                        if (ass != null)
                        {
                            composition = ass.Composition;
                        }
                        else
                        {
                            // Closing the dialog without OK cancels; the selection then stays
                            // empty, so CreateLinkedParts below produces nothing.
                            canceled = !ShowLinkedPartsDialog(linksFiltered, out linkedPartsGv);
                        }
                    }
                    else
                    {
                        // Bit test: OR-ing a flag into linkType leaves it unchanged only when the
                        // flag's bits are already set. With Mandatory and Optional as distinct
                        // bits, linkType Mandatory alone gives isRequired true and isAdd false, so
                        // only mandatory links are imported.
                        bool isAdd = (linkType | LinkType.Optional) == linkType;
                        bool isRequired = (linkType | LinkType.Mandatory) == linkType;
                        foreach (var linkEntry in linksFiltered)
                        {
                            // Reads _libPool without calling GetLibPool, so the pool must already
                            // exist. Links whose entity cannot be resolved are skipped silently,
                            // and for the others the entry's version is overwritten with the
                            // version the pool actually returned.
                            var entity = _libPool.GetEntity(linkEntry.GUID, linkEntry.Version, true, true);
                            if (entity != null)
                            {
                                linkEntry.Version = entity.GuidVer.Version;
                                // Countable parts are added once per unit of Count_Unit, truncated
                                // to an int: a count of 3 adds the same entry three times and
                                // yields three occurrences, and a count below 1 adds none.
                                // Non-countable parts are added once, and CreateLinkedParts passes
                                // their Count_Unit as encapsulated length when Unit is positive.
                                if (!entity.IsNotCountable())
                                {
                                    for (int i = 0; i < (int)linkEntry.Count_Unit; i++)
                                    {
                                        if (linkEntry.Type == LinkType.Mandatory && isRequired)
                                        {
                                            linkedPartsGv.Add(linkEntry);
                                        }
                                        if (linkEntry.Type == LinkType.Optional && isAdd)
                                        {
                                            linkedPartsGv.Add(linkEntry);
                                        }
                                    }
                                }
                                else
                                {
                                    if (linkEntry.Type == LinkType.Mandatory && isRequired)
                                    {
                                        linkedPartsGv.Add(linkEntry);
                                    }
                                    if (linkEntry.Type == LinkType.Optional && isAdd)
                                    {
                                        linkedPartsGv.Add(linkEntry);
                                    }
                                }
                            }
                        }
                    }
                    // canceled is passed on and rewritten by each part created, so after this call
                    // it reflects the creation of the last linked part; an empty list leaves the
                    // dialog result in place.
                    occLinkParts.AddRange(CreateLinkedParts(org, linkedPartsGv, ref canceled));
                }
                else
                {
                    // With no linked parts an assembly still reports its composition. For a wire
                    // terminal the applicator entities are fetched and the results discarded, so
                    // the call matters only for its effect on the pool.
                    if (ass != null)
                    {
                        composition = ass.Composition;
                    }
                    else if (lEnt is WireTerminal)
                    {
                        foreach (var x in ((WireTerminal)lEnt).Applicators)
                        {
                            var tmpGUIDVer = (GUIDVer)x;
                            //create/GET library entity which is specified as Applicator
                            _libPool.GetEntity(tmpGUIDVer, true, true);
                        }
                    }
                }
            }
            return occLinkParts;
        }

        /// <summary>
        /// Creates the occurrences for linked parts, then flags them as linked.
        /// </summary>
        private List<SortedOccurrences> CreateLinkedParts(FlexBaseOrganizer org, List<GUIDVerLinkEntry> selectedLinkedParts, ref bool canceled)
        {
            var occLinkedParts = new List<SortedOccurrences>(selectedLinkedParts.Count);

            foreach (var linkEntry in selectedLinkedParts)
            {
                ValueHolder vh = null;
                // A positive unit means the link carries a measured quantity: Count_Unit in that
                // unit becomes the encapsulated length, otherwise the length stays null.
                if (linkEntry.Unit > 0)
                {
                    vh = new ValueHolder(linkEntry.Count_Unit, linkEntry.Unit);
                }

                // Linked parts are always created encapsulated, without dialog and without
                // automatic import, so they pull in no links of their own; canceled is overwritten
                // by every call.
                SortedOccurrences sOccs = CreateOccurrenceFromLibrary(linkEntry.GUID, linkEntry.Version, org, false, false, false, LinkType.None, true, vh, false, out canceled);
                // Entries whose entity cannot be found or whose creation is cancelled yield null
                // and are skipped, so the result can be shorter than the input.
                if (sOccs == null)
                {
                    continue;
                }

                // Only encapsulated occurrences are flagged; other occurrences in the tree keep
                // their IsLinked value.
                sOccs.AllOccurrences.OfType<BaseEncapsulatedOcc>().ForEach(eo =>
             {
                 eo.IsLinked = true;
             });

                occLinkedParts.Add(sOccs);
            }

            return occLinkedParts;
        }

        /// <summary>
        /// Keeps every entry except alternate parts, in the original order, in a new list; the
        /// input list is not changed.
        /// </summary>
        public static List<GUIDVerLinkEntry> FilterLinkedParts(List<GUIDVerLinkEntry> all)
        {
            var filtered = new List<GUIDVerLinkEntry>(all.Count);
            foreach (var gv in all)
            {
                if (gv.Type != LinkType.AlternatePart)
                {
                    filtered.Add(gv);
                }
            }

            return filtered;
        }

        private bool ShowLinkedPartsDialog(List<GUIDVerLinkEntry> allLinkedParts,
        out List<GUIDVerLinkEntry> selectedLinkedParts)
        {
            // An empty list, or one where every GUID equals Constants.EmptyGuid, counts as
            // accepted with nothing selected, and no dialog is shown.
            selectedLinkedParts = new List<GUIDVerLinkEntry>(0);
            if (allLinkedParts.IsEmpty() || allLinkedParts.All(gv => gv.GUID.Equals(Constants.EmptyGuid)))
            {
                return true;
            }

            // The dialog gets the pool so it can look entries up; after OK the selection is read
            // back from the same GuidVerLinkEntries property.
            var frmLinkedParts = new FrmLinkedParts(GetLibPool())
            {
                GuidVerLinkEntries = allLinkedParts
            };
            if (frmLinkedParts.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                selectedLinkedParts = frmLinkedParts.GuidVerLinkEntries;
                return true;
            }
            frmLinkedParts.Dispose();
            return false;
        }

        #endregion LinkedParts

        #region Private methods

        /// <summary>
        /// Resolves an ID to a library entity, either by importing a file (image or 3D model) or by
        /// looking up ID and version, then hands over to the LibEntity overload. Lookup exceptions
        /// are swallowed and give null, as does a cancelled 3D import.
        /// </summary>
        private SortedOccurrences CreateOccurrenceFromLibrary(string ID, int version, FlexBaseOrganizer org, bool directImportFromFile,
            bool nonTrackingImport, bool showLinkedParts, LinkType autoImport, bool encapsulated, ValueHolder encapsulatedLength, bool placeAsGrapicObject, out bool cancelled)
        {
            LibEntity lEnt = null;
            GetLibPool();
            cancelled = false;
            try
            {
                if (directImportFromFile)
                {
                    // IsImage decides by the path; the image branch never sets cancelled, so it
                    // stays false for images.
                    lEnt = ExchangeManager.IsImage(ID)
                               ? _libPool.GetImageEntity(ID)
                               : _libPool.Get3DEntity(ID, nonTrackingImport, out cancelled);
                }
                else
                {
                    lEnt = _libPool.GetEntity(ID, version, true, false);
                }
            }
            catch (Exception) { }
            if ((lEnt == null) || cancelled)
            {
                return null;
            }

            return CreateOccurrenceFromLibrary(lEnt, org, showLinkedParts, autoImport, encapsulated, encapsulatedLength,
                placeAsGrapicObject, out cancelled);
        }

        /// <summary>
        /// Copies library data onto each occurrence of the tree and skips occurrences without a
        /// library entity. Imported entities are never counted in the BOM, whatever their InBOM
        /// value.
        /// </summary>
        private void CopyOccProperties(SortedOccurrences occs)
        {
            occs.AllOccurrences.ForEach(occ =>
            {
                if (occ == null || !occ.HasLibEntity())
                {
                    return;
                }

                LibEntity libEnt = occ.GetLibEntity();
                if (libEnt == null)
                {
                    // Raised for each occurrence that reports a library entity which then cannot
                    // be fetched; that occurrence is left unchanged.
                    RedPillMod.ShowMessage("alex.morgan", "Lib-entity for copying not found! Is it properly stored in project cache?");
                    return;
                }

                occ.InBom = !libEnt.ImportedEntity && (bool)libEnt.InBOM;
                // The user-defined properties replace the occurrence's property list as a whole.
                occ.Properties = libEnt.PropertiesUserDefined.ToPropertyList();
                occ.RapidPrototype = libEnt.RapidEntity;
            });
        }

        /// <summary>
        /// Builds an ordinary 3D connector, then tags each connector occurrence in its tree with
        /// the placement ID from the composition.
        /// </summary>
        private SortedOccurrences CreateConnectorInAssembly(ConnectorBaseWithQuadatoImport libEnt, FlexBaseOrganizer organizer, string renderableID)
        {
            SortedOccsConnector sConn = CreateConnector3D(libEnt, organizer);
            foreach (var occC in sConn.AllOccurrences.OfType<OccConnector>())
            {
                occC.AssemblyMemberID = renderableID;
            }
            return sConn;
        }

        /// <summary>
        /// Creates an assembly from its composition: each placed library part becomes a connector,
        /// leading part, part or other occurrence; connection points become connection pins with
        /// their pin mapping; handles, mounting points and coordinate systems come from the
        /// composition's handles. Each member keeps its placement id as renderable ID and its
        /// placement in the assembly as original library transformation. Parts the pool cannot
        /// resolve are left out.
        /// </summary>
        private SortedOccsAssembly CreateAssembly(Assembly libAsm, FlexBaseOrganizer organizer, Composition composition)
        {
            // A composition passed in by the caller takes precedence over the one stored on the
            // entity.
            composition = composition ?? libAsm.Composition;
            var sAsm = new SortedOccsAssembly()
            {
                Occurrence = new OccAssembly(organizer, libAsm.GUID, (int)libAsm.Version.ValueHolder.NumVal),
                Connectors = new List<SortedOccsConnector>(),
                LeadingParts = new List<SortedOccsLeadingPart>(),
                Parts = new List<SortedOccsPart>(),
                NonGraphicalParts = new List<SortedOccurrences>(),
                ConnectionPins = new List<SortedOccsConnectionPin>(),
                CoordinateSystems = new List<OccCoordinateSystemBase>()
            };

            foreach (AsmInfoPart info in composition.Parts)
            {
                // Members are looked up by part GUID and version; an unknown member is skipped
                // without any message.
                LibEntity memberEnt = GetLibPool().GetEntity(info.P_GUID, info.Version, true, false);
                if (memberEnt == null)
                {
                    continue;
                }

                SortedOccurrences sMember;
                // Order matters: connectors are tested before leading parts and generic parts, and
                // anything else goes through the full type switch, where only results with a main
                // occurrence are kept as non-graphical parts.
                if (memberEnt is ConnectorBaseWithQuadatoImport connEnt)
                {
                    sMember = CreateConnectorInAssembly(connEnt, organizer, info.R_GUID);
                    sAsm.Connectors.Add((SortedOccsConnector)sMember);
                }
                else if (memberEnt is LeadingPart lpEnt)
                {
                    sMember = CreateLeadingPart3D(lpEnt, organizer);
                    sAsm.LeadingParts.Add((SortedOccsLeadingPart)sMember);
                }
                else if (memberEnt is Part)
                {
                    sMember = CreatePart3D(memberEnt, organizer);
                    sAsm.Parts.Add((SortedOccsPart)sMember);
                }
                else
                {
                    // Null composition and no encapsulation create the member as an ordinary
                    // placed occurrence.
                    sMember = CreateOccBasedOnLibEntType(memberEnt, organizer, null, false, null, false);
                    if (sMember?.Occurrence != null)
                    {
                        sAsm.NonGraphicalParts.Add(sMember);
                    }
                }

                // The typed branches have already added their result to the lists even when its
                // main occurrence is null; only the stamping below is skipped for such members.
                if (sMember?.Occurrence == null)
                {
                    continue;
                }
                sMember.Occurrence.__OriginalRendID = info.R_GUID;
                sMember.Occurrence.LibID = memberEnt.GUID;
                sMember.Occurrence.LibVersion = (int)memberEnt.Version.ValueHolder.NumVal;
                // Only graphical occurrences carry a transformation, so non-graphical members keep
                // just their IDs.
                if (sMember.Occurrence is BaseGraphOccWsp graphMember)
                {
                    graphMember.OriginalLibTransformation = info.Transform;
                }
            }

            // Connection points are not library parts; each becomes a pin occurrence carrying
            // name, color, radius and transformation from the composition, paired with its pin
            // mapping.
            foreach (AsmInfoCP cpInfo in composition.ConnPoints)
            {
                var cPin = new OccConnectionPin(organizer)
                {
                    Name = cpInfo.Name,
                    __OriginalRendID = cpInfo.GUID,
                    OriginalLibTransformation = cpInfo.Transform,
                    __origColor = cpInfo.Color,
                    __origRadius = cpInfo.Radius
                };
                sAsm.ConnectionPins.Add(new SortedOccsConnectionPin() { Occurrence = cPin, Mapping = cpInfo.PinMapping });
            }

            // Handle entries are checked in this order: main handle, handle, mounting point; any
            // other entry becomes a plain custom coordinate system. A null handle list yields no
            // coordinate systems.
            foreach (AsmBaseCoordinateSystemInfo csInfo in composition.Handles.EmptyIfNull())
            {
                OccCoordinateSystemBase csOcc;
                if (csInfo is AsmMainHandleInfo mainHandle)
                {
                    csOcc = new OccHandle(organizer, mainHandle) { Type = OCC_TYPE.wHandle };
                }
                else if (csInfo is AsmHandleInfo handle)
                {
                    csOcc = new OccHandle(organizer, handle) { Type = OCC_TYPE.wHandle };
                }
                else if (csInfo is AsmMountingPointInfo mountingPoint)
                {
                    csOcc = new OccMountingPoint(organizer, mountingPoint) { Type = OCC_TYPE.wMountingPoint };
                }
                else
                {
                    csOcc = new OccCustomCoordinateSystem(organizer, true) { Type = OCC_TYPE.wCOORDINATESYSTEM };
                }
                csOcc.Name = csInfo.Name;
                csOcc.__OriginalRendID = csInfo.GUID;
                csOcc.OriginalLibTransformation = csInfo.Transform;
                sAsm.CoordinateSystems.Add(csOcc);
            }

            return sAsm;
        }

        /// <summary>
        /// Central switch from library entity to occurrence tree, by organizer: a designer gets
        /// full 3D occurrences or encapsulated (EC) occurrences, a 2D drawing gets drawing
        /// occurrences. Any other organizer, or an entity type not listed, gives null plus an
        /// assertion.
        /// </summary>
        private SortedOccurrences CreateOccBasedOnLibEntType(LibEntity libEnt, FlexBaseOrganizer organizer, Composition composition, bool isEncapsulated, ValueHolder encapsulatedLengt, bool placeAsGrapicObject)
        {
            SortedOccurrences sOccs = null;
            if (organizer is FlexDesigner)
            {
                // Full occurrences use separate ifs, not an else chain, so when an entity matches
                // several types the last matching check decides the result and trees built earlier
                // are discarded.
                if (isEncapsulated == false)
                {
                    if (libEnt is Assembly)
                    {
                        sOccs = CreateAssembly((Assembly)libEnt, organizer, composition);
                    }

                    if (libEnt is Tie)
                    {
                        sOccs = new SortedOccsControlPoint()
                        {
                            Occurrence = new OccTie(organizer, libEnt.GUID, (int)libEnt.Version.ValueHolder.NumVal)
                            {
                                Type = OCC_TYPE.wTIE
                            }
                        };
                    }

                    if (libEnt is Label)
                    {
                        sOccs = new SortedOccsControlPoint()
                        {
                            Occurrence = new OccLabel(organizer, (Label)libEnt)
                            {
                                Type = OCC_TYPE.wLABEL
                            }
                        };
                    }

                    if (libEnt is Cable)
                    {
                        sOccs = CreateCable3D((Cable)libEnt, organizer);
                    }

                    if (libEnt is FlatCable)
                    {
                        sOccs = CreateFlatCable3D((FlatCable)libEnt, organizer);
                    }

                    if (libEnt is Wire)
                    {
                        sOccs = CreateWire3D((Wire)libEnt, organizer);
                    }

                    // A wire terminal is built as a graphical connector only when
                    // placeAsGrapicObject is set; otherwise it falls through to the
                    // OccWireTerminal check further down.
                    if (libEnt is ConnectorBase)
                    {
                        if (!(libEnt is WireTerminal) || placeAsGrapicObject)
                        {
                            sOccs = CreateConnector3D((ConnectorBase)libEnt, organizer);
                        }
                    }

                    if (libEnt is SpecialComponentBase)
                    {
                        sOccs = CreateSpecialComponent((SpecialComponentBase)libEnt, organizer);
                    }

                    if (libEnt is Part)
                    {
                        sOccs = CreatePart3D(libEnt, organizer);
                    }

                    if (libEnt is ImageEntity)
                    {
                        sOccs = CreateImage3D(libEnt, organizer);
                    }

                    if (libEnt is LeadingPart)
                    {
                        sOccs = CreateLeadingPart3D((LeadingPart)libEnt, organizer);
                    }

                    if (libEnt is BraidedSleeve)
                    {
                        sOccs = new SortedOccurrences()
                        {
                            Occurrence = new OccBraidedSleeve(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                            {
                                Type = OCC_TYPE.wBRAIDED_SLEEWE
                            }
                        };
                    }

                    if (libEnt is ShrinkTubing)
                    {
                        sOccs = new SortedOccurrences()
                        {
                            Occurrence = new OccShrinkTubing(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                            {
                                Type = OCC_TYPE.wSHRINK_TUBING
                            }
                        };
                    }

                    if (libEnt is FlexTubing)
                    {
                        sOccs = new SortedOccurrences()
                        {
                            Occurrence = new OccFlexTubing(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                            {
                                Type = OCC_TYPE.wFLEXTUBING
                            }
                        };
                    }

                    // The occurrence gets a clone of the library overlap value holder rather than
                    // the library's own instance.
                    if (libEnt is WrapTape)
                    {
                        sOccs = new SortedOccurrences()
                        {
                            Occurrence = new OccWrapTape(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                            {
                                Type = OCC_TYPE.wWRAP_TAPE,
                                OverlapL_VH = ((WrapTape)libEnt).Overlap.ValueHolder.Clone()
                            }
                        };
                    }

                    if (libEnt is Loom)
                    {
                        sOccs = new SortedOccurrences()
                        {
                            Occurrence = new OccLoom(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                            {
                                Type = OCC_TYPE.wLOOM
                            }
                        };
                    }

                    if (libEnt is SurfaceProtection)
                    {
                        sOccs = new SortedOccurrences()
                        {
                            Occurrence = new OccSurfaceProtection(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                            {
                                Type = OCC_TYPE.wSURFACE_PROTECTION
                            }
                        };
                    }

                    // Counterpart of the connector check above, used when a wire terminal is not
                    // placed as a graphical object.
                    if (libEnt is WireTerminal && !placeAsGrapicObject)
                    {
                        sOccs = new SortedOccurrences()
                        {
                            Occurrence = new OccWireTerminal(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                            {
                                Type = OCC_TYPE.wWIRE_TERMINAL
                            }
                        };
                    }

                    if (libEnt is CustomAttachedPart)
                    {
                        sOccs = new SortedOccurrences()
                        {
                            Occurrence = new OccCustomAttachedPart(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                            {
                                Type = OCC_TYPE.wCUSTOM_ATTACHED
                            }
                        };
                    }

                    if (libEnt is CavityPlug)
                    {
                        sOccs = new SortedOccurrences()
                        {
                            Occurrence = new OccCavityPlug(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                            {
                                Type = OCC_TYPE.wCAVITY_PLUG
                            }
                        };
                    }

                    if (libEnt is CavitySeal)
                    {
                        sOccs = new SortedOccurrences()
                        {
                            Occurrence = new OccCavitySeal(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                            {
                                Type = OCC_TYPE.wCAVITY_SEAL
                            }
                        };
                    }

                    if (libEnt is MultiplePinCavitySeal)
                    {
                        sOccs = new SortedOccurrences()
                        {
                            Occurrence = new OccMultiplePinSeal(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                            {
                                Type = OCC_TYPE.wMULTIPLEPIN_SEAL
                            }
                        };
                    }
                }
                else if (libEnt is Label)
                {
                    // Encapsulated occurrences use an else-if chain, so the first matching type
                    // wins. Length-based coverings, wires and cables receive encapsulatedLengt,
                    // which is null unless the caller supplied a length.
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccLabelEC(organizer, libEnt.GUID, (int)libEnt.Version.ValueHolder.NumVal)
                    };
                }
                else if (libEnt is Tie)
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccTieEC(organizer, libEnt.GUID, (int)libEnt.Version.ValueHolder.NumVal)
                    };
                }
                else if (libEnt is SurfaceProtection)
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccSurfaceProtectionEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version,
                            encapsulatedLengt)
                    };
                }
                else if (libEnt is BraidedSleeve)
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccBraidedSleeveEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version,
                            encapsulatedLengt)
                    };
                }
                else if (libEnt is FlexTubing)
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccFlexTubingEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version,
                            encapsulatedLengt)
                    };
                }
                else if (libEnt is ShrinkTubing)
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccShrinkTubingEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version,
                            encapsulatedLengt)
                    };
                }
                else if (libEnt is WrapTape)
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccWrapTapeEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version,
                            encapsulatedLengt)
                        {
                            OverlapL_VH = ((WrapTape)libEnt).Overlap.ValueHolder.Clone()
                        }
                    };
                }
                else if (libEnt is Loom)
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccLoomEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version,
                            encapsulatedLengt)
                    };
                }
                else if (libEnt.IsTypeof<Part>())
                {
                    // From here on the tests use IsTypeof and ObjectIs instead of is; the order of
                    // the chain decides which occurrence an entity gets when several tests match.
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccPartEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
                else if (libEnt.IsTypeof<Housing>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccHousingEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
                else if (libEnt.IsTypeof<BackShell>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccBackShellEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
                else if (libEnt.IsTypeof<LeadingPart>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccLeadingPartEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
                else if (libEnt.IsTypeof<Clip>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccClipEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
                else if (libEnt.IsTypeof<Grommet_LD>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccGrommetEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
                else if (libEnt.ObjectIs<ConnectorBase>() && !libEnt.IsTypeof<WireTerminal>())
                {
                    // Connectors except wire terminals; wire terminals reach their own EC case
                    // further down.
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccConnectorEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
                else if (libEnt.IsTypeof<Wire>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccWireEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version,
                             encapsulatedLengt)
                    };
                }
                else if (libEnt.IsTypeof<Splice>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccSpliceEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
                else if (libEnt.IsTypeof<Cable>())
                {
                    // Encapsulated cables always use the forked cable EC occurrence.
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccCableForkedEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version,
                            encapsulatedLengt)
                    };
                }
                else if (libEnt.IsTypeof<FlatCable>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccFlatCableEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version, encapsulatedLengt)
                    };
                }
                else if (libEnt.IsTypeof<WireTerminal>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccWireTerminalEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
                else if (libEnt.IsTypeof<CavityPlug>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccCavityPlugEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
                else if (libEnt.IsTypeof<CavitySeal>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccCavitySealEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
                else if (libEnt.IsTypeof<MultiplePinCavitySeal>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccMultiplePinSealEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
                else if (libEnt.IsTypeof<CustomAttachedPart>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccCustomAttachedPartEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
                else if (libEnt.IsTypeof<Light>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccLightEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
                else if (libEnt.IsTypeof<Fuse>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccFuseEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
                else if (libEnt.IsTypeof<Capacitor>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccCapacitorEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
                else if (libEnt.IsTypeof<Resistor>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccResistorEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
                else if (libEnt.IsTypeof<Assembly>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccAssemblyEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
                else if (libEnt.IsTypeof<Device>())
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccDeviceEC(organizer, libEnt.GuidVer.GUID, libEnt.GuidVer.Version)
                    };
                }
            }
            else if (organizer is Flex2DDrawing)
            {
                // 2D drawings again use separate ifs, so a later match replaces an earlier one.
                // Part is matched by exact type only, so entities of derived types never become
                // plain 2D parts.
                if (libEnt is DrawingHeader)
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccNDrawingHeader((Flex2DDrawing)organizer, (DrawingHeader)libEnt)
                        {
                            Type = OCC_TYPE.nDRAWING_HEADER
                        }
                    };
                }
                if (libEnt is DrawingBorder)
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccNBorder((Flex2DDrawing)organizer, (DrawingBorder)libEnt)
                        {
                            Type = OCC_TYPE.nBORDER
                        }
                    };
                }

                if (libEnt is Symbol2D)
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccNSymbolLib((Flex2DDrawing)organizer, (Symbol2D)libEnt)
                        {
                            Type = OCC_TYPE.nSYMBOL_LIB
                        }
                    };
                }

                if (libEnt is ImageEntity)
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccNImage((Flex2DDrawing)organizer, ((ImageEntity)libEnt))
                        {
                            Type = OCC_TYPE.nIMAGE
                        }
                    };
                }

                if (libEnt.GetType() == typeof(Part))
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccNPart((Flex2DDrawing)organizer, (Part)libEnt)
                        {
                            Type = OCC_TYPE.nPART
                        }
                    };
                }

                if (libEnt is BackShell)
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccNBackShell((Flex2DDrawing)organizer, (BackShell)libEnt)
                        {
                            Type = OCC_TYPE.nPART_BACKSHELL
                        }
                    };
                }
                if (libEnt is Housing)
                {
                    sOccs = new SortedOccurrences()
                    {
                        Occurrence = new OccNHousing((Flex2DDrawing)organizer, (Housing)libEnt)
                        {
                            Type = OCC_TYPE.nPART_HOUSING
                        }
                    };
                }
            }
            // The assertion only reports; the null or empty result is still returned, and the
            // public callers turn a null result into an empty SortedOccurrences.
            if (sOccs == null || sOccs.Occurrence == null)
            {
                RedPillMod.Assert(false, "sam.taylor", "No occurrences created !");
            }
            return sOccs;
        }

        /// <summary>
        /// Builds a connector tree: main occurrence with requirement flags, optional multiple-pin
        /// seals as linked parts, one pin per enabled library pin, at most one superpin with
        /// virtual pins, and coordinate systems found in the renderable tree. Uses _libPool
        /// directly for terminals and for the renderable tree.
        /// </summary>
        private SortedOccsConnector CreateConnector3D(ConnectorBase libConn, FlexBaseOrganizer organizer)
        {
            var mainOcc = new OccConnector(organizer, libConn.GUID, (int)libConn.Version.ValueHolder.NumVal)
            {
                Type = OCC_TYPE.wCONNECTOR
            };
            var sConn = new SortedOccsConnector()
            {
                Occurrence = mainOcc
            };

            // The options are kept as a number in a value holder and reinterpreted as
            // ConnectorOptions flags; the int cast drops any fraction.
            ConnectorOptions connOpt = (ConnectorOptions)(int)libConn.Options.ValueHolder.NumVal;
            mainOcc.WireTerminalRequired = connOpt.HasFlag(ConnectorOptions.WireTerminalRequired);
            mainOcc.TerminalOnPinRequired = connOpt.HasFlag(ConnectorOptions.TerminalOnPin);
            mainOcc.SealRequired = connOpt.HasFlag(ConnectorOptions.MultiplePinSealRequired);
            mainOcc.PlugRequired = connOpt.HasFlag(ConnectorOptions.PlugRequired);

            // When bit value 8 is set in the options, MultiplePinSealRequired is also turned on
            // and each resolvable seal entry becomes a linked occurrence of the connector.
            if (((int)connOpt & 8) == 8)
            {
                mainOcc.MultiplePinSealRequired = true;
                sConn.Linked = CreateMultipleSeal(organizer, libConn.Seals);
            }

            // Disabled pins are left out entirely; the creator lambda gives each pin a fresh
            // OccPin.
            sConn.Pins = CreatePins(libConn.Pins.Where(p => p.Enabled),
                () => new SortedOccsPin()
                {
                    Occurrence = new OccPin(organizer)
                });
            // Terminals are attached after all pins exist, because AddTerminalsOnPins reads the
            // pin info that CreatePins stored on each pin.
            AddTerminalsOnPins(organizer, libConn, sConn.Pins, mainOcc.TerminalOnPinRequired);
            ID_flag_TreeNode node;
            if (libConn.Superpin.Count > 0)
            {
                OccSuperPin occSuper;
                // Flat superpins become in-line or flat superpin occurrences depending on
                // InLinePin; the rest become regular superpins.
                if (libConn.Superpin.Flat)
                {
                    occSuper = libConn.Superpin.InLinePin ? new OccInLineSuperPin(organizer) : (OccSuperPin)new OccFlatSuperPin(organizer);
                }
                else
                {
                    occSuper = new OccSuperPin(organizer);
                }

                var rpSources = libConn.Superpin.Pins.Iterator.Where(p => p.Enabled);

                // Rapid-prototype connectors replace the enabled superpin pins by PinCount clones
                // of the first superpin pin. Example: PinCount 4 and a template named P give P
                // plus separator plus 1 through P plus separator plus 4.
                if (libConn.RapidEntity)
                {
                    rpSources = CreateRPPinEntities(libConn.Superpin.Pins[0], (int)libConn.PinCount.ValueHolder.NumVal);
                }
                occSuper.__OriginalRendID = libConn.Superpin.ID;
                occSuper.Name = libConn.Superpin.Name;

                var spOcc = new SortedOccsSuperpin() { Occurrence = occSuper };

                // In-line superpins get no pins created here and no terminals attached.
                if (!libConn.Superpin.InLinePin)
                {
                    spOcc.Pins = CreatePins(rpSources,
                        () => new SortedOccsPin()
                        {
                            Occurrence = new OccVirtualPin(organizer)
                        });
                    AddTerminalsOnPins(organizer, libConn, spOcc.Pins, mainOcc.TerminalOnPinRequired);
                }

                sConn.Superpins = new List<SortedOccsSuperpin>
                    {
                        spOcc
                    };
            }
            // The renderable tree root supplies the connector's own renderable ID, and coordinate
            // systems found below it are parented to the connector occurrence by its ID.
            node = _libPool.GetRenderableTree(libConn.GuidVer);

            mainOcc.__OriginalRendID = node.ID;
            RecurseTreeForCS(organizer, sConn, node, sConn.Occurrence.ID);
            return sConn;
        }

        /// <summary>
        /// Maps the component type to its occurrence class; an unknown type is reported as a
        /// failure and returns null, which the type switch then asserts on.
        /// </summary>
        private SortedOccsSplice CreateSpecialComponent(SpecialComponentBase specComp, FlexBaseOrganizer org)
        {
            var type = specComp.ComponentType;
            OccSpecialComponentBase occ = null;

            switch (type)
            {
                case SpecialComponentType.Splice:
                    occ = new OccSplice(org);
                    break;

                case SpecialComponentType.Fuse:
                    occ = new OccFuse(org);
                    break;

                case SpecialComponentType.Light:
                    occ = new OccLight(org);
                    break;

                case SpecialComponentType.Resistor:
                    occ = new OccResistor(org);
                    break;

                case SpecialComponentType.Capacitor:
                    occ = new OccCapacitor(org);
                    break;
            }

            if (occ == null)
            {
                RedPillMod.FailByPET($"Special component not created [type = {type}]");
                return null;
            }

            return FillSortedSpecialComponent(occ, specComp);
        }

        /// <summary>
        /// Applies the same requirement flags, seal handling and terminal logic as
        /// CreateConnector3D, except that pins are virtual and rapid entities generate pins named
        /// by connection point designation.
        /// </summary>
        private SortedOccsSplice FillSortedSpecialComponent(OccSpecialComponentBase occ, SpecialComponentBase libSpecialComp)
        {
            // The organizer comes from the occurrence, which CreateSpecialComponent built with it.
            FlexBaseOrganizer org = occ?.ParentOrganizer;
            var sSplice = new SortedOccsSplice() { Occurrence = occ };

            ConnectorOptions connOpt = (ConnectorOptions)(int)libSpecialComp.Options.ValueHolder.NumVal;
            occ.WireTerminalRequired = connOpt.HasFlag(ConnectorOptions.WireTerminalRequired);
            occ.TerminalOnPinRequired = connOpt.HasFlag(ConnectorOptions.TerminalOnPin);
            occ.SealRequired = connOpt.HasFlag(ConnectorOptions.MultiplePinSealRequired);
            occ.PlugRequired = connOpt.HasFlag(ConnectorOptions.PlugRequired);

            if (((int)connOpt & 8) == 8)
            {
                occ.MultiplePinSealRequired = true;
                sSplice.Linked = CreateMultipleSeal(org, libSpecialComp.Seals);
            }
            // Only enabled pins are used unless the rapid branch below replaces them.
            var rpSources = libSpecialComp.Pins.Iterator.Where(p => p.Enabled);

            if (libSpecialComp.RapidEntity)
            {
                // Rapid components take PinCount clones of the first library pin; each clone gets
                // one numbered connection point designation and an empty name.
                rpSources = CreateRPPinSpecialComponents(libSpecialComp.Pins[0], (int)libSpecialComp.PinCount.ValueHolder.NumVal);
            }

            sSplice.Pins = CreatePins(rpSources,
                () => new SortedOccsPin()
                {
                    Occurrence = new OccVirtualPin(org)
                });
            AddTerminalsOnPins(org, libSpecialComp, sSplice.Pins, occ.TerminalOnPinRequired);

            return sSplice;
        }

        /// <summary>
        /// If pins can have a terminal on pin (required), and terminal is specified in its libEntity, occ for this terminal is created.
        /// Occurence of this terminal is added to the list of Linked objects of each pin.
        /// </summary>
        public void AddTerminalsOnPins(FlexBaseOrganizer organizer, PinBaseEnt parent, List<SortedOccsPin> pins, bool terminalReqOnPinByParent)
        {
            // A customized pin decides on its own: it gets a terminal only when the pin itself
            // requires one and its pin info within parent lists terminals. A standard pin gets the
            // parent's first terminal when the parent requires terminals on pins. Only the first
            // listed terminal is used, and an unresolvable terminal still leaves an empty Linked
            // list behind.
            foreach (var occPin in pins)
            {
                if (occPin.Pin.Customized)
                {
                    if (occPin.Pin.TerminalOnPinRequired && occPin.Pin.GetPinInfo(parent) != null)
                    {
                        if (occPin.Pin.GetPinInfo(parent).WireTerminals != null && occPin.Pin.GetPinInfo(parent).WireTerminals.Count > 0)
                        {
                            GUIDVer terminalGV = (GUIDVer)occPin.Pin.GetPinInfo(parent).WireTerminals.First();
                            if (occPin.Linked == null)
                            {
                                occPin.Linked = new List<SortedOccurrences>();
                            }

                            // GetEntity on _libPool needs the pool to exist already.
                            LibEntity libTerminal = _libPool.GetEntity(terminalGV, true, true);
                            if (libTerminal != null)
                            {
                                occPin.Linked.Add(new SortedOccurrences() { Occurrence = new OccWireTerminal(organizer, libTerminal.GUID, libTerminal.VersionNum) });
                            }
                        }
                    }
                }
                else if (terminalReqOnPinByParent)
                {
                    if (parent.WireTerminals != null && parent.WireTerminals.Count > 0)
                    {
                        var terminalGV = (GUIDVer)parent.WireTerminals.First();

                        if (occPin.Linked == null)
                        {
                            occPin.Linked = new List<SortedOccurrences>();
                        }

                        LibEntity libTerminal = _libPool.GetEntity(terminalGV, true, true);
                        if (libTerminal != null)
                        {
                            occPin.Linked.Add(new SortedOccurrences() { Occurrence = new OccWireTerminal(organizer, libTerminal.GUID, libTerminal.VersionNum) });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A single wire: one OccWire with the electrical class from the library, plus start and
        /// end nodes without a forced parent ID, unlike the nodes built through CreateStartNode.
        /// </summary>
        public SortedOccsCableSubpart CreateWire3D(Wire libEnt, FlexBaseOrganizer organizer)
        {
            var sConductor = new SortedOccsCableSubpart();

            var occWire = new OccWire(organizer);
            occWire.Type = OCC_TYPE.wWIRE;
            occWire.ElClass = libEnt.ElClass.ValueHolder.StrVal;
            sConductor.Occurrence = occWire;

            var startNode = new OccNodeStart(organizer);
            startNode.Type = OCC_TYPE.wNODE;
            startNode.Name = LRS.Instance["Studio", "occStartNode", "occStartNode"];

            var endNode = new OccNodeEnd(organizer);
            endNode.Type = OCC_TYPE.wNODE;
            endNode.Name = LRS.Instance["Studio", "occEndNode", "occEndNode"];

            sConductor.StartNode = startNode;
            sConductor.EndNode = endNode;
            return sConductor;
        }

        /// <summary>
        /// A shield acting as a wire: the wire and both of its nodes are parented to parentID, and
        /// it carries the color passed in.
        /// </summary>
        public SortedOccsCableSubpart CreateShieldWire3D(FlexBaseOrganizer organizer, string name, string parentID, MathLib.Styling.FlexMultiColor color)
        {
            var occW = new OccShieldWire(organizer);
            occW.__ForcedParentID = parentID;
            occW.Color = color;
            var sConductor = new SortedOccsCableSubpart()
            {
                Occurrence = occW,
                Subordered = new List<SortedOccurrences>(),
                StartNode = CreateStartNode(organizer, parentID),
                EndNode = CreateEndNode(organizer, parentID)
            };
            return sConductor;
        }

        /// <summary>
        /// Builds the cable from its library tree. A root with more than one child is refused with
        /// an info message, and the cable is returned without layers. Rapid entities replace the
        /// wires under the first insulator with WireCount generated wires before the layers are
        /// built.
        /// </summary>
        public SortedOccsCable CreateCable3D(Cable libEnt, FlexBaseOrganizer organizer)
        {
            var sCable = new SortedOccsCable();
            var mainOcc = new OccCableForked(organizer) { Type = OCC_TYPE.wCABLE };
            mainOcc.InitFixedLengthAndAnnotation(libEnt);
            sCable.Occurrence = mainOcc;

            if (libEnt.Root.ChildCount > 1)
            {
                MsgBoxWithHyperlink.ShowInfo(LRS.Instance["Studio", "cblWrongVersion", "cblWrongVersion"]);
                return sCable;
            }

            CableEntity cableRoot = libEnt.Root;

            // create entities for rapid prototype
            if (libEnt.RapidEntity)
            {
                // The root is cloned before it is changed, so the rapid-prototype wires are built
                // on a copy of the entity's tree.
                cableRoot = libEnt.Root.Clone(true);
                var insul = cableRoot.Children.FirstOrDefault() as CableEntInsulator;
                var wire = insul.Children.FirstOrDefault() as CableEntWire;
                insul.ReplaceChildrenList(CreateRPWireEntitiesCable(wire, (int)libEnt.WireCount.ValueHolder.NumVal));
            }


            // Layers are built under the cable occurrence's ID; ToList forces the lazy
            // GetCableLayers iterator, so all occurrences exist before the rapid diameter step.
            sCable.Subordered = GetCableLayers(mainOcc.ID, cableRoot, organizer).Cast<SortedOccurrences>().ToList();
            if (libEnt.RapidEntity)
            {
                sCable.Subparts.Select(sp => sp.Occurrence).OfType<OccCablesInsulatorGraph>().ForEach(ins =>
                {
                    // Each insulator gets half the library outside diameter: an outside diameter
                    // of 6 passes 3.
                    ins.SetDiameter(0.5f * (float)libEnt.OutsideDiameter.ValueHolder.NumVal);
                });
            }
            return sCable;
        }

        /// <summary>
        /// Flat cables have no layers: each wire in the flattened entity tree becomes a virtual
        /// wire with its own start and end nodes, parented to the library root's ID. Non-wire
        /// entities in the flattened list are ignored.
        /// </summary>
        public SortedOccsFlatCable CreateFlatCable3D(FlatCable libEnt, FlexBaseOrganizer organizer)
        {
            var sCable = new SortedOccsFlatCable();
            sCable.Occurrence = new OccFlatCable(organizer);

            IEnumerable<CableEntity> realEntWires = libEnt.ChildrenEntitiesFlattened();

            if (libEnt.RapidEntity)
            {
                // Rapid entities take WireCount clones of the first root child, named as in
                // CreateRPWireEntitiesCable.
                realEntWires = CreateRPWireEntitiesCable(libEnt.Root.Children.First() as CableEntWire, (int)libEnt.WireCount.ValueHolder.NumVal);
            }

            sCable.Subordered = realEntWires.OfType<CableEntWire>().Select<CableEntWire, SortedOccsCableSubpart>(wire =>
            {
                var sWire = new SortedOccsCableSubpart()
                {
                    Occurrence = new OccVirtualWire(organizer)
                    {
                        Name = wire.Name,
                        LibID = wire.ID,
                        __ForcedParentID = libEnt.Root.ID
                    }
                };

                sWire.StartNode = CreateStartNode(organizer, sWire.Occurrence.ID);
                sWire.EndNode = CreateEndNode(organizer, sWire.Occurrence.ID);

                return sWire;
            }).Cast<SortedOccurrences>().ToList();

            return sCable;
        }

        /// <summary>
        /// Leading parts are built from the renderable tree: handles become end points, decor
        /// handles become clip points, and virtual path infos become paths joining two of those end
        /// points. Unknown leading part types return without a main occurrence.
        /// </summary>
        public SortedOccsLeadingPart CreateLeadingPart3D(LeadingPart libEnt, FlexBaseOrganizer organizer)
        {
            var sLeadingPart = new SortedOccsLeadingPart();
            Type type = libEnt.GetType();

            if (type == typeof(LeadingPart))
            {
                sLeadingPart.Occurrence = new OccLeadingPart(organizer) { Type = OCC_TYPE.wLEADING_PART };
            }
            else if (type == typeof(Grommet_LD))
            {
                sLeadingPart.Occurrence = new OccGrommet(organizer) { Type = OCC_TYPE.wGROMMET };
            }
            else if (type == typeof(Loop))
            {
                sLeadingPart.Occurrence = new OccLoop(organizer, ((Loop)libEnt).Diameter, ((Loop)libEnt).LoopNumber) { Type = OCC_TYPE.wLOOP };
            }
            else if (type == typeof(Clip))
            {
                sLeadingPart.Occurrence = new OccClip(organizer) { Type = OCC_TYPE.wCLIP };
            }

            if (sLeadingPart.Occurrence == null)
            {
                return sLeadingPart;
            }

            var node = _libPool.GetRenderableTree(libEnt.GuidVer);
            sLeadingPart.Occurrence.__OriginalRendID = node.ID;

            RecurseTreeLeadingPart(organizer, sLeadingPart, node);
            RecurseTreeForCS(organizer, sLeadingPart, node, sLeadingPart.Occurrence.ID);

            // Lookup keyed by renderable ID, holding the end points first and then the virtual
            // paths; a duplicate key makes ToDictionary or Add throw.
            var epLook = sLeadingPart.EndPoints.ToDictionary(ep => ep.__OriginalRendID, ep => (BaseOccurrence)ep);

            libEnt.VirtualPathInfos.Select(vpi => new OccVirtualLeadingPath(organizer)
            {
                __OriginalRendID = vpi.Path
            }).ForEach(vlp =>
            {
                epLook.Add(vlp.__OriginalRendID, vlp);
            });

            // Each path references its path occurrence and two end points by renderable ID; an ID
            // not in the lookup throws KeyNotFoundException.
            sLeadingPart.LeadingPaths = libEnt.VirtualPathInfos.Select(vpi =>
                new SortedOccsVirtualPath()
                {
                    Occurrence = epLook[vpi.Path],
                    Subordered = new List<SortedOccurrences>()
                    {
                        new SortedOccurrences() { Occurrence = epLook[vpi.EP1] },
                        new SortedOccurrences() { Occurrence = epLook[vpi.EP2] }
                    }
                }).ToList();

            var epLook2 = sLeadingPart.LeadingPaths.SelectMany(lp => lp.EndPoints).ToLookup(ep => (BaseOccurrence)ep, ep => (BaseOccurrence)ep);

            // End points used by a path are removed from the top-level Subordered list, so they
            // appear under their paths rather than directly under the leading part.
            sLeadingPart.Subordered.RemoveAll(sub => epLook2.Contains(sub.Occurrence));

            return sLeadingPart;
        }

        /// <summary>
        /// Parts, back shells and housings, matched by exact type, become independent part
        /// occurrences whose renderable tree turns into nested sub-parts and coordinate systems.
        /// Other types return without a main occurrence.
        /// </summary>
        public SortedOccsPart CreatePart3D(LibEntity libEnt, FlexBaseOrganizer organizer)
        {
            var sPart = new SortedOccsPart();
            Type type = libEnt.GetType();

            if (type == typeof(Part))
            {
                sPart.Occurrence = new OccPart(organizer) { Type = OCC_TYPE.wPART, Independent = true };
            }
            else if (type == typeof(BackShell))
            {
                sPart.Occurrence = new OccBackShell(organizer) { Type = OCC_TYPE.wBACKSHELL, Independent = true };
            }
            else if (type == typeof(Housing))
            {
                sPart.Occurrence = new OccHousing(organizer) { Type = OCC_TYPE.wHOUSING, Independent = true };
            }

            if (sPart.Occurrence == null)
            {
                return sPart;
            }

            var node = _libPool.GetRenderableTree(libEnt.GuidVer);
            sPart.Occurrence.__OriginalRendID = node.ID;

            RecurseTreeParts(organizer, sPart, node, sPart.Occurrence.ID);
            RecurseTreeForCS(organizer, sPart, node, sPart.Occurrence.ID);
            return sPart;
        }

        /// <summary>
        /// Images need only the root renderable ID; the occurrence is named after the entity's part
        /// number.
        /// </summary>
        public SortedOccurrences CreateImage3D(LibEntity libEnt, FlexBaseOrganizer organizer)
        {
            var node = _libPool.GetRenderableTree(libEnt.GuidVer);

            var sImg = new SortedOccurrences()
            {
                Occurrence = new OccImage(organizer)
                {
                    Name = libEnt.PartNumber,
                    Type = OCC_TYPE.wIMAGE,
                    Independent = true,
                    __OriginalRendID = node.ID
                }
            };

            return sImg;
        }

        /// <summary>
        /// Resolves each seal by GUID and version; if any seal is missing, a failure is reported
        /// once and the missing seals are left out, so the result holds only the seals that were
        /// found.
        /// </summary>
        private List<SortedOccurrences> CreateMultipleSeal(FlexBaseOrganizer organizer, IEnumerable<GUIDVerClass> seals)
        {
            // With no pool, _libPool?. yields null entities, which the check below then reports.
            var sealEntities = seals.ToDictionary(mpSealGv => mpSealGv, mpSealGv => _libPool?.GetEntity(mpSealGv.GUID, mpSealGv.Version, true, true));
            if (sealEntities.Values.Any(ent => ent == null))
            {
                RedPillMod.Fail("alex.morgan", "MultipleSeal not found in libPool. Is the version correct?");
            }

            return sealEntities.Values.WhereNotNull().Select(sealEntity => new SortedOccurrences
            {
                Occurrence = new OccMultiplePinSeal(organizer, sealEntity.GUID, sealEntity.GuidVer.Version)
            }).ToList();
        }

        /// <summary>
        /// Creates one pin per PinInfo with the creator and copies the library pin data onto it.
        /// Plug required follows from a plug being present on the pin info, and designation fields
        /// are copied only for pins implementing IOccPinDesignation.
        /// </summary>
        private static List<SortedOccsPin> CreatePins(IEnumerable<PinInfo> pins, Func<SortedOccsPin> creator)
        {
            return pins.Select(pi =>
            {
                var sPin = creator.Invoke();
                // Pin is read back from the created SortedOccsPin; when it is null the entry is
                // returned with nothing copied.
                if (sPin.Pin != null)
                {
                    sPin.Pin.PinInfo = pi;
                    sPin.Pin.Customized = pi.Customized;
                    sPin.Pin.SealRequired = pi.Sealed;
                    sPin.Pin.PlugRequired = pi.Plug != null;
                    sPin.Pin.WireTerminalRequired = pi.Terminated;
                    sPin.Pin.TerminalOnPinRequired = pi.TerminalOnPin;
                    sPin.Pin.__OriginalRendID = pi.ID;
                    sPin.Pin.Name = pi.Name;

                    if (sPin.Pin is IOccPinDesignation)
                    {
                        ((IOccPinDesignation)sPin.Pin).PinDesignation = pi.Name;
                        ((IOccPinDesignation)sPin.Pin).PlugDT = pi.PlugDesignation;
                        ((IOccPinDesignation)sPin.Pin).ContactCoilIndex = pi.ContactCoilIndex;
                        ((IOccPinDesignation)sPin.Pin).Level = pi.Level;
                        ((IOccPinDesignation)sPin.Pin).ConnectionPointDesignations = pi.ConnectionPointDesignations;
                    }

                    sPin.Pin.Type = OCC_TYPE.wPIN;
                }

                return sPin;
            }).ToList();
        }

        /// <summary>
        /// Methods resolves CoordinateSystems, Handles, etc.
        /// </summary>
        private static void RecurseTreeForCS(FlexBaseOrganizer organizer,
            SortedOccurrencesCS sortedOccs, IEnumerable<ID_flag_TreeNode> nodes, string parentID)
        {
            // The list is created on first use and shared by all recursion levels.
            if (sortedOccs.CoordinateSystems == null)
            {
                sortedOccs.CoordinateSystems = new List<OccCoordinateSystemBase>();
            }

            // Invisible nodes are skipped with their whole subtree. A marker node (coordinate
            // system, handle or mounting point) becomes one occurrence and its children are not
            // visited; only plain nodes are descended into. Every occurrence gets the same
            // parentID, the ID of the top-level occurrence.
            foreach (var node in nodes)
            {
                if ((node.Flags & (int)ID_FLAG.Invisible) == (int)ID_FLAG.Invisible)
                {
                    continue;
                }
                if (node.Flags.TestFlag((int)ID_FLAG.IsCSMarker))
                {
                    var csOcc = new OccCustomCoordinateSystem(organizer)
                    {
                        Type = OCC_TYPE.wCOORDINATESYSTEM,
                        __OriginalRendID = node.ID,
                        __ForcedParentID = parentID
                    };
                    sortedOccs.CoordinateSystems.Add(csOcc);
                }
                else if (node.Flags.TestFlag((int)ID_FLAG.IsDecorHandle) || node.Flags.TestFlag((int)ID_FLAG.IsHandle))
                {
                    // When both flags are set, IsHandle wins and the handle becomes a connector
                    // handle.
                    var type = node.Flags.TestFlag((int)ID_FLAG.IsHandle) ? HandleType.Connector : HandleType.Decor;

                    var hanleOcc = new OccHandle(organizer, type, null)
                    {
                        Type = OCC_TYPE.wHandle,
                        __OriginalRendID = node.ID,
                        __ForcedParentID = parentID
                    };
                    sortedOccs.CoordinateSystems.Add(hanleOcc);
                }
                else if (node.Flags.TestFlag((int)ID_FLAG.IsMountingPoint))
                {
                    var msc = new OccMountingPoint(organizer)
                    {
                        Type = OCC_TYPE.wMountingPoint,
                        __OriginalRendID = node.ID,
                        __ForcedParentID = parentID
                    };
                    sortedOccs.CoordinateSystems.Add(msc);
                }
                else
                {
                    RecurseTreeForCS(organizer, sortedOccs, node, parentID);
                }
            }
        }

        /// <summary>
        /// Turns the renderable tree into nested sub-part occurrences: each plain visible node
        /// becomes a sub-part parented to the enclosing occurrence, and its children are nested
        /// under it.
        /// </summary>
        private static void RecurseTreeParts(FlexBaseOrganizer organizer,
            SortedOccurrencesCS sortedOccs, IEnumerable<ID_flag_TreeNode> nodes, string parentID)
        {
            foreach (var node in nodes)
            {
                if (node.Flags.TestFlag((int)ID_FLAG.Invisible))
                {
                    continue;
                }
                // Blocks are skipped unless they are switch cases; a switch-case node creates no
                // occurrence of its own, and its children attach to the current parent.
                if (node.Flags.TestFlag((int)ID_FLAG.IsBlock) && !node.Flags.TestFlag((int)ID_FLAG.IsSwitchCase))
                {
                    continue;
                }

                if (node.Flags.TestFlag((int)ID_FLAG.IsSwitchCase))
                {
                    RecurseTreeParts(organizer, sortedOccs, node, parentID);
                }
                else if (!node.Flags.TestFlag((int)ID_FLAG.IsDecorHandle) && !node.Flags.TestFlag((int)ID_FLAG.IsHandle) &&
                         !node.Flags.TestFlag((int)ID_FLAG.IsCSMarker) && !node.Flags.TestFlag((int)ID_FLAG.IsMountingPoint))
                {
                    // Marker nodes become neither sub-parts nor are they descended into here;
                    // RecurseTreeForCS handles them.
                    var subPart = new SortedOccsPart() { Occurrence = new OccSubPart(organizer)
                    {
                        Type = OCC_TYPE.wPART,
                        __OriginalRendID = node.ID,
                        __ForcedParentID = parentID
                    } };
                    (sortedOccs.Subordered ?? (sortedOccs.Subordered = new List<SortedOccurrences>())).Add(subPart);
                    RecurseTreeParts(organizer, subPart, node, subPart.Occurrence.ID);
                }
            }
        }

        /// <summary>
        /// Walks every node of the tree, handles included. Handle nodes become end points under
        /// Subordered and decor handle nodes become clip points, all parented to the leading part
        /// occurrence; a node with both flags yields both.
        /// </summary>
        private static void RecurseTreeLeadingPart(FlexBaseOrganizer organizer,
    SortedOccsLeadingPart sortedLP, IEnumerable<ID_flag_TreeNode> nodes)
        {
            // occ is used only for its ID as the forced parent of the created points.
            OccLeadingPart occ = sortedLP.Occurrence as OccLeadingPart;

            if (sortedLP.ClipPoints == null)
            {
                sortedLP.ClipPoints = new List<OccPointLeadingPart>();
            }
            if (sortedLP.Subordered == null)
            {
                sortedLP.Subordered = new List<SortedOccurrences>();
            }
            foreach (var node in nodes)
            {
                if ((node.Flags & (int)ID_FLAG.IsHandle) == (int)ID_FLAG.IsHandle)
                {
                    var epOcc = new OccEndPointLeadingPart(organizer)
                    {
                        Type = OCC_TYPE.wEND_POINT,
                        __ForcedParentID = occ.ID,
                        __OriginalRendID = node.ID,
                        OriginalRenderableID = node.ID
                    };
                    sortedLP.Subordered.Add(new SortedOccurrences()
                    {
                        Occurrence = epOcc
                    });
                }

                if ((node.Flags & (int)ID_FLAG.IsDecorHandle) == (int)ID_FLAG.IsDecorHandle)
                {
                    var pOcc = new OccPointLeadingPart(organizer)
                    {
                        Type = OCC_TYPE.wEND_POINT,
                        __ForcedParentID = occ.ID,
                        __OriginalRendID = node.ID,
                        OriginalRenderableID = node.ID
                    };
                    sortedLP.ClipPoints.Add(pOcc);
                }
                RecurseTreeLeadingPart(organizer, sortedLP, node);
            }
        }

        /// <summary>
        /// Lazily yields one subpart per cable child, skipping relief entities. Wires become wire
        /// occurrences; shields, twists and insulators become layer occurrences whose own children
        /// are built recursively beneath them. Each subpart gets start and end nodes parented to
        /// parentID.
        /// </summary>
        private IEnumerable<SortedOccsCableSubpart> GetCableLayers(string parentID, IParentOf<CableEntity> parent, FlexBaseOrganizer organizer)
        {
            var cableChildren = parent.Children.WhereNotIsType(typeof(CableEntRelief));

            foreach (var child in cableChildren)
            {
                var sSubpart = new SortedOccsCableSubpart { Subordered = new List<SortedOccurrences>() };

                // create base color
                MathLib.Styling.FlexMultiColor col = MathLib.Styling.FlexMultiColor.Invalid;
                // Base color: colored entities use their own color, and twists use the designer's
                // default twist color, or black when there is none; other entities keep the
                // invalid color.
                var colorized = child as CableEntityColor;
                if (colorized != null)
                {
                    col.Major = colorized.Color;
                }
                else if (child is CableEntTwist)
                {
                    var wsp = organizer as FlexDesigner;
                    col.Major = wsp?.Settings?.DefaultTwistColor ?? MathLib.Styling.FlexColor.Black;
                }

                var wire = child as CableEntWire;
                if (wire != null)
                {
                    var occ = new OccWire(organizer);
                    sSubpart.Occurrence = occ;
                    occ.Name = wire.Name;
                    occ.LibID = wire.ID;
                    occ.__ForcedParentID = parentID;
                    // Multicolor wires add their stripe color as the minor color.
                    if (wire.Multicolor)
                    {
                        col.Minor = wire.StripeColor;
                    }
                }
                else
                {
                    var shield = child as CableEntShield;
                    if (shield != null)
                    {
                        var actAsWire = shield.ActAsWire;
                        var occ = actAsWire ? new OccCablesShieldGraphCond(organizer) : new OccCablesShieldGraph(organizer);
                        sSubpart.Occurrence = occ;
                        occ.Name = shield.Name;
                        occ.LibID = shield.ID;
                        occ.__ForcedParentID = parentID;
                        // A shield acting as a wire also gets a shield wire subpart, parented to
                        // the shield's library ID and carrying the base color.
                        if (actAsWire)
                        {
                            var shieldWire = CreateShieldWire3D(organizer, shield.Name, shield.ID, col);
                            sSubpart.Subordered.Add(shieldWire);
                        }
                    }
                    else if (child is CableEntTwist)
                    {
                        var occ = new OccCablesTwistGraph(organizer);
                        sSubpart.Occurrence = occ;
                        occ.Name = child.Name;
                        occ.LibID = child.ID;
                        occ.__ForcedParentID = parentID;
                    }
                    else if (child is CableEntInsulator)
                    {
                        var occ = new OccCablesInsulatorGraph(organizer);
                        sSubpart.Occurrence = occ;
                        occ.Name = child.Name;
                        occ.LibID = child.ID;
                        occ.__ForcedParentID = parentID;
                    }
                    // The recursion parents the children to the new layer occurrence's ID; wires
                    // are leaves and never recurse.
                    sSubpart.Subordered.AddRange(GetCableLayers(sSubpart.Occurrence.ID, child, organizer).Cast<SortedOccurrences>());
                }

                ((OccControlPath)sSubpart.Occurrence).Color = col;

                // Layers are not independent and exist only inside the cable.
                sSubpart.Occurrence.Independent = false;
                sSubpart.StartNode = CreateStartNode(organizer, parentID);
                sSubpart.EndNode = CreateEndNode(organizer, parentID);

                yield return sSubpart;
            }
        }

        /// <summary>
        /// Start and end nodes get their localized names here and their type and forced parent ID
        /// through FillNodeInfo.
        /// </summary>
        private static SortedOccurrences CreateStartNode(FlexBaseOrganizer organizer, string parentID)
        {
            return FillNodeInfo(new OccNodeStart(organizer) { Name = LRS.Instance["Studio", "occStartNode", "occStartNode"] }, parentID);
        }

        private static SortedOccurrences CreateEndNode(FlexBaseOrganizer organizer, string parentID)
        {
            return FillNodeInfo(new OccNodeEnd(organizer) { Name = LRS.Instance["Studio", "occEndNode", "occEndNode"] }, parentID);
        }

        private static OccNode FillNodeInfo(OccNode n, string parentID)
        {
            n.Type = OCC_TYPE.wNODE;
            n.__ForcedParentID = parentID;
            return n;
        }

        /// <summary>
        /// Builds prefix plus separator plus the lowest positive counter that is not yet a name in
        /// the organizer. Example: with separator "-", prefix X and names X-1 and X-3 present, the
        /// result is X-2. Without an organizer the occurrence ID replaces the counter.
        /// </summary>
        private static string FindUniqueOccName(BaseOccurrence occ, string prefix)
        {
            FlexBaseOrganizer organizer = occ.ParentOrganizer;
            if (organizer == null)
            {
                return prefix + Settings.Common.NameSeparator + occ.ID;
            }

            var occs = new Dictionary<string, BaseOccurrence>();
            foreach (var ofBase in organizer.GetOrganizerOccurrences())
            {
                // Null names are replaced by empty strings on the occurrences themselves, a side
                // effect of the scan.
                if (ofBase.Name == null)
                {
                    ofBase.Name = string.Empty;
                }

                // For duplicate names only the first occurrence is kept; only the set of keys
                // matters here.
                if (!occs.ContainsKey(ofBase.Name))
                {
                    occs.Add(ofBase.Name, ofBase);
                }
            }

            int i = 1;
            string ret;
            do
            {
                ret = prefix + Settings.Common.NameSeparator + i++;
            }
            while (occs.ContainsKey(ret));
            return ret;
        }

        /// <summary>
        /// Harness names must be unique across every variant of the project, not only within the
        /// organizer, so all harness descriptors are collected first. The counter starts at 1 and
        /// stops at the first free name.
        /// </summary>
        private string GenerateNewHarnessName(BaseOccurrence occ, string prefix)
        {
            if (occ.ParentOrganizer == null)
            {
                return prefix + Settings.Common.NameSeparator + occ.ID;
            }

            var occs = new Dictionary<string, string>();

            foreach (var variant in _project.GetVariants())
            {
                foreach (var harness in _project.GetHarnessesDescriptors(variant))
                {
                    if (!occs.ContainsKey(harness.Value.HarnessName))
                    {
                        occs.Add(harness.Value.HarnessName, harness.Value.HarnessName);
                    }
                }
            }

            int i = 1;
            while (true)
            {
                string ret = prefix + Settings.Common.NameSeparator + i;
                if (!occs.ContainsKey(ret))
                {
                    return ret;
                }
                i++;
            }
        }

        /// <summary>
        /// Same scheme as harness naming, applied to the cable unit descriptors of all variants.
        /// </summary>
        private string GenerateNewCableUnitName(BaseOccurrence occ, string prefix)
        {
            if (occ.ParentOrganizer == null)
            {
                return prefix + Settings.Common.NameSeparator + occ.ID;
            }

            var occs = new Dictionary<string, string>();

            foreach (var variant in _project.GetVariants())
            {
                foreach (var cableUnit in _project.GetCableUnitsDescriptors(variant))
                {
                    if (!occs.ContainsKey(cableUnit.Value.CableUnitName))
                    {
                        occs.Add(cableUnit.Value.CableUnitName, cableUnit.Value.CableUnitName);
                    }
                }
            }

            int i = 1;
            while (true)
            {
                string ret = prefix + Settings.Common.NameSeparator + i;
                if (!occs.ContainsKey(ret))
                {
                    return ret;
                }
                i++;
            }
        }

        /// <summary>
        /// Lazily yields count clones of the template pin, numbered 1 to count and prefixed by the
        /// template name plus separator when that name is not blank. Example: name P and count 3
        /// give P plus separator plus 1, 2 and 3; a blank name gives 1, 2, 3. A count of 0 or less
        /// yields nothing.
        /// </summary>
        private static IEnumerable<PinInfo> CreateRPPinEntities(PinInfo template, int count)
        {
            string namePref = "";
            if (!string.IsNullOrWhiteSpace(template.Name))
            {
                namePref = template.Name + StudioSettings.Instance.NameSeparator;
            }

            for (int ii = 0; ii < count; ii++)
            {
                var rpPin = template.Clone(true);
                rpPin.Name = namePref + (ii + 1);
                yield return rpPin;
            }
        }

        /// <summary>
        /// Like CreateRPPinEntities, but the number goes into a single connection point
        /// designation, prefixed by the template's designation string plus separator when it is not
        /// empty, and the pin name is cleared.
        /// </summary>
        private static IEnumerable<PinInfo> CreateRPPinSpecialComponents(PinInfo template, int count)
        {
            string namePref = template.ConnectionPointDesignationString;
            if (namePref.IsNotNullOrEmpty())
            {
                namePref += StudioSettings.Instance.NameSeparator;
            }

            for (int ii = 0; ii < count; ii++)
            {
                var rpPin = template.Clone(true);
                rpPin.ConnectionPointDesignations.Clear();
                rpPin.ConnectionPointDesignations.Add(namePref + (ii + 1));
                rpPin.Name = "";
                yield return rpPin;
            }
        }

        /// <summary>
        /// Lazily yields count clones of the template wire, named like CreateRPPinEntities; because
        /// it is an iterator, each enumeration of the result creates new clones.
        /// </summary>
        private static IEnumerable<CableEntWire> CreateRPWireEntitiesCable(CableEntWire template, int count)
        {
            string namePref = "";
            if (!string.IsNullOrWhiteSpace(template.Name))
            {
                namePref = template.Name + StudioSettings.Instance.NameSeparator;
            }

            for (int ii = 0; ii < count; ii++)
            {
                var rpPin = (CableEntWire)template.Clone(true);
                rpPin.Name = namePref + (ii + 1);
                yield return rpPin;
            }
        }
        #endregion Private methods
    }
}
