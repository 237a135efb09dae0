/*
 * Adds extension methods that let API occurrence wrappers read enum attribute metadata and drive
 * routing, wire harness, cable unit, complex entity, terminal strip, fan point and pattern edits
 * in the underlying designer. Most editing methods follow one path: cast the API object to its
 * base occurrence type, call HpdAccessBegin to get the underlying occurrence, take its
 * ParentOrganizer through PrepareOrganizer, build a designer command from that organizer, pass it
 * to RunCommand, then hand the same occurrence to HpdAccessEnd. The routing methods first replace
 * the organizer's selection set with the occurrence being routed. Methods wrapped in try/catch
 * pass any exception through ExceptionResolver.ResolveAllExceptions and rethrow what it returns.
 * The enum helpers find the member whose numeric value matches and read its attribute by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Enums = QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.API.ApiProperties;
using Occurrences = QUADATO.Harness.API.Occurrences;
using Document = QUADATO.Harness.API.Projects.Documents.Document;

namespace QUADATO.Harness.API.Common
{
    public static partial class Extensions
    {
        /// <summary>
        /// Finds the enum member whose numeric value equals unit by walking Enum.GetValues and
        /// comparing int casts, then reads that member's UnitSymbolsAttribute by reflection.
        /// Returns the attribute's DefaultSymbol, or null when the member has no such attribute or
        /// when no declared member matches, as with a value cast from an undefined integer.
        /// </summary>
        internal static string GetDefaultSymbol(this ApiProperties.Unit unit)
        {
            string unitName = null;
            var type = unit.GetType();
            var enums = Enum.GetValues(type);
            foreach (var type_value in enums)
            {
                // The (int) cast unboxes the enum value, which works for an int underlying type;
                // an enum with another underlying type would throw InvalidCastException here.
                if ((int)type_value == (int)unit)
                {
                    // GetEnumName turns the value back into its declared name so GetMember can
                    // fetch that field; memInfo[0] is the field whose attributes are read.
                    var memInfo = type.GetMember(type.GetEnumName(type_value));
                    var descriptionLibData = memInfo[0].GetCustomAttributes(typeof(UnitSymbolsAttribute), false);
                    // A matching member without the attribute ends the search instead of
                    // continuing, so unitName stays null.
                    if (descriptionLibData.Length == 0) break;
                    unitName = ((UnitSymbolsAttribute)descriptionLibData[0]).DefaultSymbol;
                    break;
                }
            }

            return unitName;
        }
        /// <summary>
        /// Same lookup as GetDefaultSymbol, but returns the attribute's Symbols copied into a new
        /// List by ToList, so callers can change the list without touching the attribute; null when
        /// the member lacks UnitSymbolsAttribute or no member matches.
        /// </summary>
        internal static List<string> GetAllSymbols(this ApiProperties.Unit unit)
        {
            List<string> unitName = null;
            var type = unit.GetType();
            var enums = Enum.GetValues(type);
            foreach (var type_value in enums)
            {
                if ((int)type_value == (int)unit)
                {
                    var memInfo = type.GetMember(type.GetEnumName(type_value));
                    var descriptionLibData = memInfo[0].GetCustomAttributes(typeof(UnitSymbolsAttribute), false);
                    if (descriptionLibData.Length == 0) break;
                    unitName = ((UnitSymbolsAttribute)descriptionLibData[0]).Symbols.ToList();
                    break;
                }
            }

            return unitName;
        }
        /// <summary>
        /// Reads the UnitClassAttribute of the matching enum member and returns its UnitClass;
        /// falls back to ApiUnitClass.EMPTY both when the member lacks the attribute, since the
        /// break leaves the loop, and when no member matches.
        /// </summary>
        internal static Enums.ApiUnitClass GetUnitClass(this ApiProperties.Unit unit)
        {

            var type = unit.GetType();
            var enums = Enum.GetValues(type);
            foreach (var type_value in enums)
            {
                if ((int)type_value == (int)unit)
                {
                    var memInfo = type.GetMember(type.GetEnumName(type_value));
                    var descriptionClass = memInfo[0].GetCustomAttributes(typeof(UnitClassAttribute), false);
                    if (descriptionClass.Length == 0) break;
                    return ((UnitClassAttribute)descriptionClass[0]).UnitClass;
                }
            }
            return Enums.ApiUnitClass.EMPTY;
        }
        /// <summary>
        /// Both GetExtension overloads box their enum and share ExtractExtension, which reads the
        /// ExtensionAttribute of the matching member.
        /// </summary>
        internal static string GetExtension(this Enums.ApiExportDrawingType drawingType)
        {
            return ExtractExtension(drawingType);
        }

        public static string GetExtension(this Enums.ApiExport3DFileType drawingType)
        {
            return ExtractExtension(drawingType);
        }

        /// <summary>
        /// Takes the enum as object so one body serves several enum types; the (int) casts unbox
        /// the value, so the enum needs an int underlying type. Returns the ExtensionAttribute's
        /// Extension, or null when the matching member has no attribute or no member matches.
        /// </summary>
        private static string ExtractExtension(object enumType)
        {
            var type = enumType.GetType();
            var enums = Enum.GetValues(type);
            foreach (var type_value in enums)
            {
                if ((int)type_value == (int)enumType)
                {
                    var memInfo = type.GetMember(type.GetEnumName(type_value));
                    var descriptionLibData = memInfo[0].GetCustomAttributes(typeof(Enums.ExtensionAttribute), false);
                    if (descriptionLibData.Length == 0) break;
                    return ((Enums.ExtensionAttribute)descriptionLibData[0]).Extension;
                }
            }

            return null;
        }

        /// <summary>
        /// Reverse of GetExtension for ApiExport3DFileType: returns the first member, in
        /// Enum.GetValues order, whose ExtensionAttribute text equals the given extension, or null
        /// when none does. The comparison is the case-sensitive string ==, so "ABC" and "abc" do
        /// not match each other.
        /// </summary>
        public static Enums.ApiExport3DFileType? GetFileTypeFromExtension(string extension)
        {
            var type = typeof(Enums.ApiExport3DFileType);
            // TrimStart removes every leading dot, so ".abc" and "abc" both become "abc" before
            // comparison; a null extension throws a NullReferenceException here.
            extension = extension.TrimStart('.');

            var enums = Enum.GetValues(type);
            string combined_file_formats = "";
            foreach (var type_value in enums)
            {
                var descriptionLibData = type.GetMember(type.GetEnumName(type_value))[0].GetCustomAttributes(typeof(Enums.ExtensionAttribute), false);
                // combined_file_formats is overwritten only when the member carries the attribute;
                // for a member without one it keeps the text from the previous member, initially
                // empty, and that text is compared again.
                if (descriptionLibData.Length != 0) combined_file_formats = ((Enums.ExtensionAttribute)descriptionLibData[0]).Extension;

                if (combined_file_formats == extension) return (Enums.ApiExport3DFileType)type_value;
            }

            return null;
        }

        /// <summary>
        /// Finds best fit of a wire for given selected setup. In addition, inserts the bundle to suggested wire.
        /// </summary>
        public static void AutoRoute(this IAutoRoutable routable)
        {
            // The cast to BaseOccurrence throws InvalidCastException for any other IAutoRoutable
            // implementation; like every exception in this block it is converted by
            // ExceptionResolver before being rethrown.
            try
            {
                var apiOcc = (Occurrences.BaseOccurrence)routable;
                var occ = apiOcc.HpdAccessBegin();
                var organizer = PrepareOrganizer(occ);

                // Wires that belong to a cable, where Independent is false, are rejected before
                // the selection set is changed or any command is built.
                if (occ is OccWire cableWire)
                {
                    if (!cableWire.Independent)
                        throw new Exceptions.CannotRouteCableWireException($"Cable wire {cableWire.NameWithParent} cannot be route.");
                }

                // The routing command is built from the organizer alone, so the selection set is
                // the only input naming what to route; clearing it first keeps previously selected
                // occurrences out of the operation. The occurrence is fetched again by ID so that
                // the organizer's own instance is selected.
                organizer.SelectSet.Clear();
                organizer.SelectSet.Add(organizer.GetOccurrenceByID(occ.ID));

                var command = new Actuator.Commands.Designer.Routing.CmdD3DAutoRouteSelected(organizer);

                // RunCommand hands the command to the API GraphicDocument for this organizer;
                // HpdAccessEnd follows and receives the same occurrence that HpdAccessBegin
                // returned.
                RunCommand(organizer, command);

                apiOcc.HpdAccessEnd(occ);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }


        /// <summary>
        /// Semi-auto routes the object between given end points.
        /// </summary>
        public static void SemiAutoRoute(this IRoutable routable, IEndPointBase startPoint, IEndPointBase endPoint)
        {
            try
            {
                // Both end points are checked for null before HpdAccessBegin, so a missing
                // argument fails before the occurrence is opened.
                Validations.ValidateNonNullArguments(() => new[] { startPoint, endPoint });
                var apiOcc = (Occurrences.BaseOccurrence)routable;
                var occ = apiOcc.HpdAccessBegin();
                var organizer = PrepareOrganizer(occ);

                if (occ is OccWire cableWire)
                {
                    if (!cableWire.Independent)
                        throw new Exceptions.CannotRouteCableWireException($"Cable wire {cableWire.NameWithParent} cannot be route.");
                }

                organizer.SelectSet.Clear();
                organizer.SelectSet.Add(organizer.GetOccurrenceByID(occ.ID));

                // The end points are resolved by ID and cast with as, so an ID that is absent or
                // not an OccOrientedControlPoint yields null, and the command receives that null.
                var startOccControlPoint = organizer.GetOccurrenceByID(startPoint.ID) as OccOrientedControlPoint;
                var endOccControlPoint = organizer.GetOccurrenceByID(endPoint.ID) as OccOrientedControlPoint;

                var command = new Actuator.Commands.Designer.Routing.CmdD3dDynamicRouteSemiAuto(organizer, startOccControlPoint, endOccControlPoint);
                // TestRoute is consulted before RunCommand, so when the two end points have no
                // direct routing path the method throws and the command is never run.
                if (!command.TestRoute())
                    throw new NoDirectRoutingConnectionException($"No direct routing path found between end points " +
                        $"{startPoint.Name} ({startPoint.ID}) and {endPoint.Name} ({endPoint.ID}).");

                RunCommand(organizer, command);

                apiOcc.HpdAccessEnd(occ);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Creates a new path that will be running through required bundles in requested order, under specified connectors via specified control points.
        /// </summary>
        public static void Route(this IRoutable routable, List<IBundle> bundles)
        {
            try
            {
                Validations.ValidateNonNullArgument(() => bundles);
                // Collects the parent leading part ID of each bundle that is a leading path; a
                // repeat, for example two leading paths of part 7 giving [7, 7] against one
                // distinct value, means two leading paths of one part, which is rejected.
                var subOwners = bundles.OfType<IOccLeadingPath>().Select(p => p.GetParentLeadingPart().ID).ToList();
                if (subOwners.Count != subOwners.Distinct().Count()) throw new Exceptions.ArgumentException("Cannot use more leading paths from one leading part.");
                var apiOcc = (Occurrences.BaseOccurrence)routable;
                // These checks use only the API objects' IDs, so they run before HpdAccessBegin:
                // the routed object may not appear among its own bundles, and each bundle may
                // appear once; bundles A, B, A give a count of 3 against 2 distinct IDs and throw.
                if (bundles.Any(b => b.ID == apiOcc.ID)) throw new Exceptions.ArgumentException("Cannot route object through itself.");
                if (bundles.Count != bundles.Select(b => b.ID).Distinct().Count())
                    throw new Exceptions.ArgumentException("Cannot route objects more times through the same bundle.");

                var occ = apiOcc.HpdAccessBegin();
                var organizer = PrepareOrganizer(occ);
                // Every bundle must resolve in this occurrence's organizer; this check has to
                // precede the HasSlave test, which calls a member on each looked-up occurrence and
                // would otherwise meet a null.
                if (bundles.Any(b => organizer.GetOccurrenceByID(b.ID) == null)) throw new OccurrenceMissingInDocumentException("Not all of the requested bundles are present in this designer.");
                // HasSlave(occ) being true on a bundle means the occurrence already runs through
                // it; the first such bundle in list order is named in the exception.
                var alreadyRouted = bundles.FirstOrDefault(b => organizer.GetOccurrenceByID(b.ID).HasSlave(occ));
                if (alreadyRouted != null)
                    throw new OccurrenceIsAlreadyRoutedException($"This occurrence is already routed through {((Occurrences.BaseOccurrence)alreadyRouted).Name}.");

                if (occ is OccWire cableWire)
                {
                    if (!cableWire.Independent)
                        throw new Exceptions.CannotRouteCableWireException($"Cable wire {cableWire.NameWithParent} cannot be route.");
                }

                organizer.SelectSet.Clear();
                organizer.SelectSet.Add(organizer.GetOccurrenceByID(occ.ID));

                // Bundles are converted in the caller's order, which CmdD3DDynamicRouteManual
                // receives unchanged; the as cast leaves null for an occurrence that is not an
                // IOccBundle.
                var occBundles = new List<ProjectCore.IOccBundle>();
                foreach (var bundle in bundles) occBundles.Add(organizer.GetOccurrenceByID(bundle.ID) as ProjectCore.IOccBundle);
                var command = new Actuator.Commands.Designer.Routing.CmdD3DDynamicRouteManual(organizer, occBundles);
                RunCommand(organizer, command);

                apiOcc.HpdAccessEnd(occ);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Removes the fan outs of occurrence.
        /// </summary>
        public static void UnRoute(this ISegmentRoutable routable)
        {
            try
            {
                // Same sequence as AutoRoute, with CmdD3DUnroute acting on the single selected
                // occurrence and the same rejection of wires whose Independent flag is false.
                var apiOcc = (Occurrences.BaseOccurrence)routable;
                var occ = apiOcc.HpdAccessBegin();
                var organizer = PrepareOrganizer(occ);

                if (occ is OccWire cableWire)
                {
                    if (!cableWire.Independent)
                        throw new Exceptions.CannotRouteCableWireException($"Cable wire {cableWire.NameWithParent} cannot be unroute.");
                }

                organizer.SelectSet.Clear();
                organizer.SelectSet.Add(organizer.GetOccurrenceByID(occ.ID));

                var command = new Actuator.Commands.Designer.Routing.CmdD3DUnroute(organizer);
                RunCommand(organizer, command);

                apiOcc.HpdAccessEnd(occ);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Unlike most members here it has no try/catch, so errors reach the caller unconverted;
        /// ObjectInvalidException is thrown when the underlying occurrence is not an
        /// OccControlPath.
        /// </summary>
        public static IEnumerable<IControlPoint> GetAllControlPoints(this IRoutable routable)
        {
            var basePath = (Occurrences.BaseOccurrence)routable;
            var occ = basePath.HpdAccessBegin() as OccControlPath;
            if (occ == null) throw new ObjectInvalidException();
            // For a cable, the control points come from GetTopCableEntity rather than from the
            // cable occurrence itself.
            if (occ is OccCable communicatedCableControlPath)
            {
                occ = communicatedCableControlPath.GetTopCableEntity() as OccControlPath;
            }
            // Both Select calls are deferred, so the ID lookups and the API wrapping run each time
            // the caller enumerates the result, not when this method returns.
            var controlPoints = occ.GetAllControlPoints().Select(id => occ.Designer.GetOccurrenceByID(id));
            var factory = BaseOccsFactory.GetOccFactory(RevisionableDocumentFactory.GetApiDocument(occ.Designer));
            // A null factory, or a wrapped occurrence that is not an IControlPoint, produces null
            // elements rather than an exception.
            return controlPoints.Select(cp => factory?.GetApiOccurrence(cp) as IControlPoint);
        }

        /// <summary>
        /// The result depends only on the CoatingMaterial enum: every member name in the order
        /// Enum.GetNames returns them, sorted by value.
        /// </summary>
        public static List<string> GetAllCoatingMaterials(this ICoatable coatable)
        {
            return Enum.GetNames(typeof(Core.LibEntities.Enums.CoatingMaterial)).ToList();
        }

        /// <summary>
        /// Adds an occurrence to the wire harness and creates the accessory relation.
        /// </summary>
        /// <param name="occ">An occurrence that can be added to wire harness.</param>
        /// <param name="wireHarness">The part that will add the occurrence.</param>
        public static void AddToWireHarness(this IWireHarnessAddable occ, IOccWireHarness wireHarness)
        {
            try
            {
                // Checks run in this order: null harness, stale occurrence, harness missing from
                // the designer; each failure throws before any assignment.
                Validations.ValidateNonNullArgument(() => wireHarness);
                if (!occ.IsValid)
                    throw new OccurrenceMissingInDocumentException(
                        "This occurrence is no longer valid. Please obtain a new instance.");

                if (!wireHarness.IsValid)
                    throw new OccurrenceMissingInDocumentException("The wire harness is not present in this designer.");

                // An accessory follows its master: if the master is already this harness the call
                // returns with nothing changed, while a different master harness or a cable unit
                // master blocks the change.
                if (occ is IAccessoryBase accessoryOcc)
                {
                    if (accessoryOcc.MasterOccurrence is IOccWireHarness masterWireHarness)
                    {
                        if (masterWireHarness.ID == wireHarness.ID)
                            return;

                        throw new Exceptions.NotSupportedException($"Harness cannot be changed when {occ.Name} is accessory of wire harness.");
                    }

                    if (accessoryOcc.MasterOccurrence is IOccCableUnit _)
                        throw new Exceptions.NotSupportedException($"Harness cannot be changed when {occ.Name} is accessory of cable unit.");
                }

                // The WireHarness setter performs the change itself and no command is built here;
                // the resolver below also receives the NullReferenceException type as an extra
                // argument.
                occ.WireHarness = wireHarness;
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, typeof(NullReferenceException));
            }
        }

        /// <summary>
        /// Removes an occurrence from a wire harness.
        /// </summary>
        /// <param name="occ">The occurrence to be removed.</param>
        public static void RemoveFromWireHarness(this IWireHarnessAddable occ)
        {
            try
            {
                // Both accessory cases throw here, whereas AddToWireHarness returns quietly for an
                // accessory whose master is already the target harness.
                if (occ is IAccessoryBase accessoryOcc)
                {
                    if (accessoryOcc.MasterOccurrence is IOccCableUnit _)
                        throw new Exceptions.NotSupportedException($"Harness cannot be changed when {occ.Name} is accessory of cable unit.");

                    if (accessoryOcc.MasterOccurrence is IOccWireHarness _)
                        throw new Exceptions.NotSupportedException($"Harness cannot be changed when {occ.Name} is accessory of wire harness.");
                }

                var basePath = (Occurrences.BaseOccurrence)occ;
                var hpdOcc = basePath.HpdAccessBegin();
                PrepareOrganizer(hpdOcc);
                // Assigning null detaches the occurrence from its harness, between the
                // HpdAccessBegin and HpdAccessEnd calls on the same occurrence.
                occ.WireHarness = null;
                basePath.HpdAccessEnd(hpdOcc);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, typeof(NullReferenceException));
            }
        }

        /// <summary>
        /// Gets the information about wire harness.
        /// </summary>
        internal static Projects.WireHarnessInfo GetWireHarnessInfoImplementation(this IOccWireHarness occ)
        {
            // Copies the harness ID and name and its parent organizer's ID and name into a
            // WireHarnessInfo while access is open; any exception is rethrown through the resolver
            // instead of returning null.
            Projects.WireHarnessInfo wireHarnessInfo = null;
            try
            {
                var basePath = (Occurrences.BaseOccurrence)occ;
                var whOcc = basePath.HpdAccessBegin() as OccHarness;
                wireHarnessInfo = new Projects.WireHarnessInfo(whOcc.ID, whOcc.Name, whOcc.ParentOrganizer.ID, whOcc.ParentOrganizer.Name);
                basePath.HpdAccessEnd(whOcc);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }

            return wireHarnessInfo;
        }

        /// <summary>
        /// Adds occurrences to the cable unit and creates the accessory relation.
        /// </summary>
        /// <param name="occ">Occurrence that can be added to cable unit.</param>
        public static void AddToCableUnit(this ICableUnitAddable occ, IOccCableUnit cableUnit, bool includeRelated = true)
        {
            try
            {
                // Checks run in this order: null cable unit, stale occurrence, cable unit missing
                // from the designer.
                Validations.ValidateNonNullArgument(() => cableUnit);
                if (!occ.IsValid)
                    throw new OccurrenceMissingInDocumentException(
                        "This occurrence is no longer valid. Please obtain a new instance.");

                if (!cableUnit.IsValid)
                    throw new OccurrenceMissingInDocumentException("The cable unit is not present in this designer.");

                // An occurrence already in the requested cable unit returns before the accessory
                // checks, so repeating the call changes nothing.
                if (occ.CableUnit != null && occ.CableUnit.ID == cableUnit.ID) return;
                // An accessory cannot join a cable unit by itself: a cable unit master or a wire
                // harness master both throw.
                if (occ is IAccessoryBase accessoryOcc)
                {
                    if (accessoryOcc.MasterOccurrence is IOccCableUnit _)
                        throw new Exceptions.NotSupportedException($"Cable unit cannot be changed when {occ.Name} is accessory of cable unit.");
                    if (accessoryOcc.MasterOccurrence is IOccWireHarness _)
                        throw new Exceptions.NotSupportedException("Accessory of wire harness occurrence cannot be part of cable unit.");
                }

                // Membership in a different cable unit is rejected rather than moved, so the
                // occurrence has to leave its current unit through RemoveFromCableUnit first.
                if (occ.CableUnit != null)
                    throw new AlreadyDefinedCableUnitException($"Cable unit '{occ.Name}' already exists.");

                var realOcc = occ as Occurrences.Base3DOccurrence;
                var hpdOcc = realOcc.HpdAccessBegin();
                var organizer = PrepareOrganizer(hpdOcc);
                //only occurrences that can own a cu relation can be in a cable unit
                if (!OccCableUnit.ShouldHaveCUrelation(hpdOcc))
                    throw new Exceptions.NotSupportedException($"{hpdOcc.Name} cannot be added to cable unit.");


                // The cable unit is resolved in the occurrence's organizer, and the occurrence
                // goes to the command as a one-element array; includeRelated is forwarded
                // unchanged and defaults to true.
                var occCu = organizer.GetOccurrenceByID(cableUnit.ID) as OccCableUnit;
                var command = new Actuator.Commands.Designer.CableUnit.CmdD3DCableUnitAddDynamic(organizer, occCu,
                    new[] { organizer.GetOccurrenceByID(occ.ID) }, includeRelated);

                RunCommand(organizer, command);
                realOcc.HpdAccessEnd(hpdOcc);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, typeof(NullReferenceException));
            }
        }

        /// <summary>
        /// Removes an occurrence from a cable unit.
        /// </summary>
        /// <param name="occ">The occurrence to be removed.</param>
        public static void RemoveFromCableUnit(this ICableUnitAddable occ)
        {
            try
            {
                // Only a wire harness accessory is refused here; a cable unit accessory goes on to
                // CmdD3DCableUnitRemoveDynamic, unlike in RemoveFromWireHarness.
                if (occ is IAccessoryBase occAccessory && occAccessory.MasterOccurrence is IOccWireHarness _)
                    throw new Exceptions.NotSupportedException(
                        $"Accessory ({occ.Name.Value}) of wire harness occurrence cannot be part of cable unit.");

                var basePath = (Occurrences.BaseOccurrence)occ;
                var hpdOcc = basePath.HpdAccessBegin();
                var organizer = PrepareOrganizer(hpdOcc);
                var command = new Actuator.Commands.Designer.CableUnit.CmdD3DCableUnitRemoveDynamic(organizer,
                    new[] {hpdOcc});

                RunCommand(organizer, command);
                basePath.HpdAccessEnd(hpdOcc);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, typeof(NullReferenceException));
            }
        }

        /// <summary>
        /// Gets the information about cable unit.
        /// </summary>
        internal static Projects.Documents.CableUnitInfo GetCableUnitInfoImplementation(this IOccCableUnit occ)
        {
            Projects.Documents.CableUnitInfo cableUnitInfo = null;
            try
            {
                // Same pattern as GetWireHarnessInfoImplementation: the cable unit's ID and name
                // and its parent organizer's ID and name are copied into a CableUnitInfo while
                // access is open.
                var basePath = (Occurrences.BaseOccurrence)occ;
                var cuOcc = basePath.HpdAccessBegin() as OccCableUnit;
                cableUnitInfo = new Projects.Documents.CableUnitInfo(cuOcc.ID, cuOcc.Name, cuOcc.ParentOrganizer.ID, cuOcc.ParentOrganizer.Name);
                basePath.HpdAccessEnd(cuOcc);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }

            return cableUnitInfo;
        }

        /// <summary>
        /// Applicators associated with a wire terminal.
        /// </summary>
        /// <returns>List of api applicators.</returns>
        public static List<LibraryParts.LibCrimpApplicator> GetCrimpApplicators(this IWireTerminalBase wireTerminal)
        {
            // The list is created before the try, so an occurrence with no applicators returns an
            // empty list rather than null.
            var list = new List<LibraryParts.LibCrimpApplicator>();
            try
            {
                var apiOcc = (Occurrences.Base3DOccurrence)wireTerminal;
                var hpdOcc = apiOcc.HpdAccessBegin(Enums.ApiDataReaderRequest.Common);

                var libFactory = new LibraryPartsFactory();
                // Each applicator is converted by a new LibraryPartsFactory, and an entry that the
                // factory does not return as LibCrimpApplicator becomes null in the list; AddRange
                // consumes the query before HpdAccessEnd.
                list.AddRange(((ProjectCore.IOccTerminal)hpdOcc).GetApplicatorList().Select(a =>
                    libFactory.GetApiLibraryPart(a) as LibraryParts.LibCrimpApplicator));

                apiOcc.HpdAccessEnd(hpdOcc);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, typeof(NullReferenceException));
            }

            return list;
        }

        /// <summary>
        /// Moves a pivot to a center of composed unit.
        /// </summary>
        /// <param name="composedUnit">Composed unit that pivot moves.</param>
        public static void MovePivotToCenter(this IOccComposedUnit composedUnit)
        {
            try
            {
                // The occurrence is requested with ApiDataReaderRequest.Full and cast with as to
                // OccComposedUnit, and CmdD3DCenterPivot is built from it and its organizer.
                var apiOcc = (Occurrences.Base3DOccurrence)composedUnit;
                var occ = apiOcc.HpdAccessBegin(Enums.ApiDataReaderRequest.Full) as OccComposedUnit;
                var organizer = PrepareOrganizer(occ);
                var command = new Actuator.Commands.Designer.CmdD3DCenterPivot(organizer, occ);

                RunCommand(organizer, command);
                apiOcc.HpdAccessEnd(occ);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Method for setting the PropertyStorage to the occ.
        /// </summary>
        /// <param name="pattern">The pattern to which the property storage should be set.</param>
        /// <param name="paternOcc">The rpst occurrence of the pattern.</param>
        /// <param name="propertyName">The name of the property to set.</param>
        /// <param name="oldValue">The old value of the property</param>
        /// <param name="newValue">The new value of the property</param>
        internal static void InvokePatternPropertyStorageCommand(this IOccPattern pattern, ProjectCore.Occurrences.BaseOccurrence paternOcc, string propertyName, object oldValue, object newValue)
        {
            // Groups two steps into one CmdOccMultiCmdHandler that RunCommand executes once: first
            // the recorded property change of propertyName from oldValue to newValue, then the
            // pattern update, added in that order.
            var multiCmd = new Actuator.Commands.CommonOcc.CmdOccMultiCmdHandler(paternOcc.ParentOrganizer, true, false, false);
            multiCmd.AddCommand(new Actuator.Commands.Common.CmdPropertyChange(paternOcc.ParentOrganizer.CurrentView, false, false) { ChangedItems = { new Core.Common.ChangedItem(paternOcc, propertyName, oldValue, newValue) } }, true);
            // The pattern is passed as a delegate, so the update command obtains the
            // OccSupportPattern when it invokes it; the as cast gives null if paternOcc is another
            // kind of occurrence.
            multiCmd.AddCommand(new Actuator.Commands.Designer.CmdD3DPatternUpdateDynamic(paternOcc.ParentOrganizer, () => paternOcc as OccSupportPattern), true);

            RunCommand(paternOcc.ParentOrganizer, multiCmd);
            // The view is rendered after the command runs, and the render is skipped when the
            // organizer has no current view.
            paternOcc.ParentOrganizer.CurrentView?.Render();
        }

        public static List<string> GetPossibleLegTexts(this IOcc2DSpiderDiagram spiderDiagram)
        {
            try
            {
                // Reads the names of the text definitions from the spider diagram's renderable,
                // cast to R2DSpliceSpider; ToList copies them before HpdAccessEnd.
                var apiOcc = (Occurrences.Base2DOccurrence)spiderDiagram;
                var hpdOcc = apiOcc.HpdAccessBegin() as OccNSpliceSpider;
                var list = (hpdOcc.GetRenderable() as Graphics.Renderables.Nailboard.R2DSpliceSpider).TextDefinition
                    .Select(d => d.Name).ToList();
                apiOcc.HpdAccessEnd(hpdOcc);
                return list;
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Adds an occurrence to the assigned complex entity.
        /// </summary>
        /// <param name="occ">Complex entity addable occurrence that should be added.</param>
        /// <param name="complexEntity">The complex entity to which the occurrence should be added.</param>
        public static void AddToComplexEntity(this IComplexEntityAddable occ, IOccComplexEntity complexEntity)
        {
            try
            {
                CheckComplexEntityArguments(occ, complexEntity);
                var apiOcc = occ as Occurrences.Base3DOccurrence;
                var hpdOcc = apiOcc.HpdAccessBegin();
                var occForAddition = new List<ProjectCore.Occurrences.BaseOccurrence>();

                // For an assembly, every child that is itself IComplexEntityAddable is opened with
                // a Full request and placed ahead of the assembly, so the children and the
                // assembly join the complex entity in one command.
                if (apiOcc is IOccAssemblyBase)
                {
                    occForAddition.AddRange(apiOcc.Children.Where(o => o is IComplexEntityAddable).Select(o => o.HpdAccessBegin(Enums.ApiDataReaderRequest.Full)));
                }

                // The complex entity is looked up by ID in the occurrence's organizer; the as cast
                // leaves null if that ID names another kind of occurrence.
                var organizer = PrepareOrganizer(hpdOcc);
                var complexEntityHpdOcc = organizer.GetOccurrenceByID(complexEntity.ID) as OccComplexEntity;

                //An occurrence can be added to a complex entity only once.
                if (hpdOcc.GetComplexEntities().Any(c => c.ID == complexEntity.ID)) return;

                // The occurrence itself goes last, after any children; the command receives the
                // organizer cast to FlexDesigner, which throws InvalidCastException for another
                // organizer type.
                occForAddition.Add(hpdOcc);
                var command = new Actuator.Commands.Designer.ComplexEntities.CmdD3DComplexEntityAddDynamic((ProjectCore.FlexDesigner)organizer, complexEntityHpdOcc, occForAddition);

                // RunCommand is given the complex entity's ParentOrganizer here, while
                // RemoveFromComplexEntity passes the occurrence's organizer.
                RunCommand(complexEntityHpdOcc.ParentOrganizer, command);

                apiOcc.HpdAccessEnd(hpdOcc);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Removes an occurrence from the assigned complex entity.
        /// </summary>
        /// <param name="occ">Complex entity addable occurrence that should be removed.</param>
        /// <param name="complexEntity">The complex entity from which the occurrence should be removed.</param>
        public static void RemoveFromComplexEntity(this IComplexEntityAddable occ, IOccComplexEntity complexEntity)
        {
            try
            {
                CheckComplexEntityArguments(occ, complexEntity);
                var apiOcc = occ as Occurrences.Base3DOccurrence;
                var hpdOcc = apiOcc.HpdAccessBegin();
                var organizer = PrepareOrganizer(hpdOcc);
                var complexEntityHpdOcc = organizer.GetOccurrenceByID(complexEntity.ID) as OccComplexEntity;
                // Returns quietly when the occurrence is not in the complex entity; unlike the
                // add, only the occurrence itself is removed, without any assembly children.
                if (!hpdOcc.GetComplexEntities().Any(c => c.ID == complexEntity.ID)) return;

                var command = new Actuator.Commands.Designer.ComplexEntities.CmdD3DComplexEntityRemoveDynamic((ProjectCore.FlexDesigner)organizer, complexEntityHpdOcc, new List<ProjectCore.Occurrences.BaseOccurrence>() { hpdOcc });
                RunCommand(organizer, command);

                apiOcc.HpdAccessEnd(hpdOcc);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Shared guard for adding and removing: checks the complex entity argument, then throws
        /// OccurrenceMissingInDocumentException when the occurrence or the complex entity has
        /// become invalid, with the complex entity's ID in the message.
        /// </summary>
        private static void CheckComplexEntityArguments(IComplexEntityAddable occ, IOccComplexEntity complexEntity)
        {
            Validations.ValidateNonNullArgument(() => new[] { complexEntity });

            if (!occ.IsValid)
                throw new OccurrenceMissingInDocumentException(
                    "The occurrence is no longer valid. Please obtain a new instance.");

            if (!complexEntity.IsValid)
                throw new OccurrenceMissingInDocumentException("Complex entity (" + complexEntity.ID +
                                                               ") is missing from this designer.");
        }

        /// <summary>
        /// Adds a terminal to the provided terminal block.
        /// </summary>
        /// <param name="terminal">Terminal to be added.</param>
        /// <param name="terminalStrip">The terminal strip to which the terminal should be added.</param>
        internal static void AddTerminalToTerminalStrip(this IOccTerminal terminal, IOccTerminalStrip terminalStrip)
        {
            try
            {
                // The terminal strip is checked for null, then resolved by ID in the terminal's
                // organizer.
                Validations.ValidateNonNullArguments(() => new[] { terminalStrip });
                var apiOcc = terminal as Occurrences.Base3DOccurrence;
                var hpdOcc = apiOcc.HpdAccessBegin();
                var organizer = PrepareOrganizer(hpdOcc);
                var occTerminalStrip = organizer.GetOccurrenceByID(terminalStrip.ID) as OccTerminalStrip;
                // The command's inputs are added terminal first, then strip, through the chained
                // WithInput calls.
                Actuator.Commands.Designer.TerminalStrips.CmdD3DAddToTerminalStripR cmd = new Actuator.Commands.Designer.TerminalStrips.CmdD3DAddToTerminalStripR(organizer, true)
                    .WithInput(hpdOcc).WithInput(occTerminalStrip);
                RunCommand(organizer, cmd);
                apiOcc.HpdAccessEnd(hpdOcc);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Removes a terminal from the provided terminal block.
        /// </summary>
        /// <param name="terminal">Terminal to be removed.</param>
        /// <param name="terminalStrip">The terminal strip from which the terminal should be removed. If null, the terminal is removed from existing terminal strip.</param>
        internal static bool RemoveTerminalFromTerminalStrip(this IOccTerminal terminal, IOccTerminalStrip terminalStrip = null)
        {
            try
            {
                // The underlying occurrence is read as OccConnector, whose GetParentTerminalStrip
                // reports which strip currently holds it.
                var apiOcc = terminal as Occurrences.Base3DOccurrence;
                var hpdOcc = apiOcc.HpdAccessBegin() as OccConnector;
                var organizer = PrepareOrganizer(hpdOcc);
                OccTerminalStrip occTerminalStrip = null;
                // The strip argument is optional; when given it is resolved by ID, and if that ID
                // does not resolve to an OccTerminalStrip the variable stays null and the call
                // behaves as if no strip had been named.
                if (terminalStrip != null) occTerminalStrip = organizer.GetOccurrenceByID(terminalStrip.ID) as OccTerminalStrip;

                //if not added to any terminal strip
                if (hpdOcc.GetParentTerminalStrip() == null)
                    return false;

                //if removed from different terminal strip than requested
                if (occTerminalStrip != null && occTerminalStrip.ID != hpdOcc.GetParentTerminalStrip().ID)
                    return false;

                // The strip is added as a second input only when one was named.
                Actuator.Commands.Designer.TerminalStrips.CmdD3DRemoveFromTerminalStripR cmd = new Actuator.Commands.Designer.TerminalStrips.CmdD3DRemoveFromTerminalStripR(organizer).WithInput(hpdOcc);
                if (occTerminalStrip != null) cmd.WithInput(occTerminalStrip);
                RunCommand(organizer, cmd);
                apiOcc.HpdAccessEnd(hpdOcc);
                // Returns true only when the command's final Status is FINISHED_SUCCESSFUL; the
                // earlier false returns mean no command ran, because the terminal was in no strip
                // or in a different strip than the one named.
                if (cmd.Status == Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    return true;
                return false;
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Provides a collection of control points that lie on this path.
        /// </summary>
        /// <returns>Gets the collection of control points depending on path's type.</returns>
        internal static IList<IControlPoint> GetControlPointsOfPath(this IControlPath path)
        {
            try
            {
                // Maps each control point ID of the path to an API occurrence made by the path's
                // own factory; Cast throws InvalidCastException when a result is not an
                // IControlPoint. The query is deferred and runs at ToList.
                var apiOcc = path as Occurrences.Base3DOccurrence;
                var hpdPath = apiOcc.HpdAccessBegin(Enums.ApiDataReaderRequest.Common) as ProjectCore.IControlPath;
                var controlPoints =
                    hpdPath.GetAllControlPoints()
                        .Select(
                            p =>
                                apiOcc._occFactory.GetApiOccurrence(hpdPath.ParentOrganizer.GetOccurrenceByID(p)))
                        .Cast<IControlPoint>();
                apiOcc.HpdAccessEnd(hpdPath as ProjectCore.Occurrences.BaseOccurrence);
                return controlPoints.ToList();
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Provides a collection of control points that lie on this path.
        /// </summary>
        /// <returns>Gets the collection of control points depending on path's type.</returns>
        internal static IList<IControlPoint> GetControlPointsOfPath(this IOccRibbonCable cable)
        {
            try
            {
                // Same mapping as the IControlPath overload, but the underlying occurrence is read
                // as OccFlatCable.
                var apiOcc = cable as Occurrences.Base3DOccurrence;
                var hpdPath = apiOcc.HpdAccessBegin(Enums.ApiDataReaderRequest.Common) as OccFlatCable;
                var controlPoints =
                    hpdPath.GetAllControlPoints()
                        .Select(p => apiOcc._occFactory.GetApiOccurrence(hpdPath.ParentOrganizer.GetOccurrenceByID(p))).Cast<IControlPoint>();
                apiOcc.HpdAccessEnd(hpdPath);
                return controlPoints.ToList();
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Provides a collection of control points that lie on this path.
        /// </summary>
        /// <returns>Gets the collection of open control points.</returns>
        internal static IList<IControlPoint> GetControlPointsOfPath(this IOccCable cable)
        {
            try
            {
                // Gathers the control points of each cable sub part that is an IControlPath;
                // Distinct drops a point reported by two sub parts only when the API objects
                // compare equal under their Equals.
                var returnList = new List<IControlPoint>();
                foreach (var subPart in cable.CableSubParts.OfType<IControlPath>())
                {
                    returnList.AddRange(subPart.GetControlPoints());
                }

                return returnList.Distinct().ToList();
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Gets the fan point properties information.
        /// </summary>
        internal static DataStructures.FanPointProperties GetFanPointProperties(this IFanPoint fanPoint)
        {
            DataStructures.FanPointProperties fanPointProperties = null;

            try
            {
                // Returns null when the underlying occurrence is not a ProjectCore IFanPoint;
                // otherwise wraps its FanSupp in a FanPointProperties.
                var apiOcc = fanPoint as Occurrences.Base2DOccurrence;
                var hpdOcc = apiOcc.HpdAccessBegin() as OccNControlPoint;

                if (hpdOcc is ProjectCore.IFanPoint hpdFanPoint)
                {
                    fanPointProperties = new DataStructures.FanPointProperties(hpdFanPoint.FanSupp);
                }

                apiOcc.HpdAccessEnd(hpdOcc);
                return fanPointProperties;
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Sets the fan point properties.
        /// The change is recorded.
        /// </summary>
        internal static void SetFanPointProperties(this IFanPoint fanPoint, DataStructures.FanPointProperties fanProperties)
        {
            try
            {

                // fanProperties builds its own change command for the fan point, which goes
                // directly to the organizer's CommandInvoker instead of RunCommand, and a render
                // of the current view follows if one exists. A non-fan point is left unchanged
                // without error.
                var apiOcc = fanPoint as Occurrences.Base2DOccurrence;
                var hpdOcc = apiOcc.HpdAccessBegin() as OccNControlPoint;

                if (hpdOcc is ProjectCore.IFanPoint hpdFanPoint)
                {
                    var command = fanProperties.GetChangeNbFanSupportCmd(hpdFanPoint);
                    hpdFanPoint.ParentOrganizer.CommandInvoker.ExecuteCommand(command);
                    hpdFanPoint.ParentOrganizer.CurrentView?.Render();
                }
                apiOcc.HpdAccessEnd(hpdOcc);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Gets the fan point tag/label font.
        /// </summary>
        internal static Settings.Common.ApiFont GetFanSpecialComponentFont(this IFanPoint fanPoint)
        {
            Settings.Common.ApiFont font = null;

            try
            {
                // Returns null unless the occurrence is an IOccFanSpecialComponent; the font is
                // read through GetFanFontUI and wrapped in an ApiFont.
                var apiOcc = fanPoint as Occurrences.Base2DOccurrence;
                var hpdOcc = apiOcc.HpdAccessBegin() as OccNSpecialComponentBase;

                if (hpdOcc is ProjectCore.Occurrences.Nailboard.Interfaces.IOccFanSpecialComponent fanTag)
                {
                    font = new Settings.Common.ApiFont(ProjectCore.Tools.NailBoard.UtilitiesFanSpecialComponent.GetFanFontUI(fanTag).GetFont());
                }

                apiOcc.HpdAccessEnd(hpdOcc);
                return font;
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Sets the fan point tag/label font.
        /// The change is recorded.
        /// </summary>
        internal static void SetFanSpecialComponentFont(this IFanPoint fanPoint, Settings.Common.ApiFont font)
        {
            try
            {
                var apiOcc = fanPoint as Occurrences.Base2DOccurrence;
                var hpdOcc = apiOcc.HpdAccessBegin() as OccNSpecialComponentBase;

                if (hpdOcc is ProjectCore.Occurrences.Nailboard.Interfaces.IOccFanSpecialComponent fanTag)
                {
                    // The old font is read before SetValueToMember writes the new one at the
                    // FanSupp.NoteFont path, so the recorded change carries both values;
                    // memInfo?.Name gives a null property name when no member info comes back.
                    var oldValue = ProjectCore.Tools.NailBoard.UtilitiesFanSpecialComponent.GetFanFontUI(fanTag);
                    var newValue = font.ToHpd();
                    var memInfo = HelperFunctions.SetValueToMember(newValue, "FanSupp.NoteFont", fanTag);
                    apiOcc.InvokePropertyStorageCommand(fanTag as ProjectCore.Occurrences.BaseOccurrence, memInfo?.Name, oldValue, newValue);
                }

                apiOcc.HpdAccessEnd(hpdOcc);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Combines every ApiTaskType member with bitwise OR, starting from None, which yields a
        /// value with every flag set; with members 0, 1, 2 and 4 the result would be 7.
        /// </summary>
        internal static Enums.ApiTaskType GetAllTaskTypes()
        {
            var taskType = Enums.ApiTaskType.None;
            foreach (Enum t in Enum.GetValues(taskType.GetType()))
                taskType |= (Enums.ApiTaskType)t;
            return taskType;
        }

        /// <summary>
        /// Organizes the data of a requested document so creating of commands can succeed.
        /// </summary>
        /// <param name="hpdOcc">The hpd occurrence.</param>
        /// <returns>The requested organizer</returns>
        private static ProjectCore.FlexBaseOrganizer PrepareOrganizer(ProjectCore.Occurrences.BaseOccurrence hpdOcc)
        {
            // Returns the occurrence's ParentOrganizer as is; callers use it both to look up
            // occurrences by ID and to build and run commands.
            var organizer = hpdOcc.ParentOrganizer;

            return organizer;
        }

        /// <summary>
        /// Looks up the API document for the organizer and runs the command through its
        /// GraphicDocument.RunCommand; when that document is not a GraphicDocument, the
        /// null-conditional call skips the command without error.
        /// </summary>
        private static void RunCommand(ProjectCore.FlexBaseOrganizer organizer, Core.Commands.Interfaces.ICommand command)
        {
            (ApiObjectFactory.GetApiDocument(organizer) as Projects.Documents.GraphicDocument)?.RunCommand(command);
        }
    }
}
