/*
 * Maps platform data lines to designer occurrences. FindOccurrence normalizes the line, checks a
 * cache that maps lines to occurrence IDs, and otherwise picks a finder by line kind and
 * ImportType from those built in the constructor. Each finder receives this searcher, so it can
 * fetch occurrence lists and resolve parent lines through it. The second cache is a lookup of all
 * organizer occurrences grouped by runtime type, built lazily. Reset clears both caches, and
 * changing CaseSensitive calls Reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform.Finders;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform
{
    public class PlatformDataSearcher
    {
        private readonly FlexDesigner _organizer;
        /// <summary>
        /// Holds IDs rather than occurrences, so an entry whose occurrence the organizer no longer
        /// knows is detected and dropped on lookup.
        /// </summary>
        private readonly Dictionary<BaseLine, string> _dataModelCache;
        private readonly Dictionary<OccFinderType, OccurrenceFinder> _occFinders;
        /// <summary>
        /// Stays null until the first cached GetOccurrences call. It is keyed by each occurrence's
        /// exact runtime type.
        /// </summary>
        private ILookup<Type, BaseOccurrence> _occurrencesCache;
        /// <summary>
        /// When false, every GetOccurrences call reads the organizer again and the lookup is not
        /// used.
        /// </summary>
        public bool UseOccurrenceCache = true;
        private bool _caseSensitive;

        public PlatformDataSearcher(FlexDesigner org)
        {
            _organizer = org;
            _caseSensitive = true;
            _dataModelCache = new Dictionary<BaseLine, string>();
            // One finder is created per kind and reused for every lookup. Every OccFinderType
            // member has an entry here, so the indexers in GetFinderByModel always find a key.
            _occFinders = new Dictionary<OccFinderType, OccurrenceFinder>
            {
                { OccFinderType.RemovedObject,      new RemovedObjectFinder(org, this) },
                { OccFinderType.Connector,          new ConnectorFinder(org, this) },
                { OccFinderType.TerminalStrip,      new SimpleOccurrenceFinder<OccTerminalStrip>(org, this) },
                { OccFinderType.Splice,             new SimpleOccurrenceFinder<OccSplice>(org, this) },
                { OccFinderType.Capacitor,          new SimpleOccurrenceFinder<SpecialComponents.OccCapacitor>(org, this) },
                { OccFinderType.Resistor,           new SimpleOccurrenceFinder<SpecialComponents.OccResistor>(org, this) },
                { OccFinderType.Light,              new SimpleOccurrenceFinder<SpecialComponents.OccLight>(org, this) },
                { OccFinderType.SafetyFuse,         new SimpleOccurrenceFinder<SpecialComponents.OccFuse>(org, this) },
                { OccFinderType.Assembly,           new AssemblyAndDeviceOccurrenceFinder(org, this) },
                { OccFinderType.Cable,              new SimpleOccurrenceFinder<OccCableForked>(org, this) },
                { OccFinderType.FlatCable,          new SimpleOccurrenceFinder<OccFlatCable>(org, this) },
                { OccFinderType.ConnectionPoint,    new PinFinder(org, this) },
                { OccFinderType.Connection,         new ConnectionFinder(org, this)},
                { OccFinderType.CableConnection,    new CableConnectionFinder(org, this)},
                { OccFinderType.Accessory,          new AccessoryFinder(org, this) },
                { OccFinderType.Harness,            new SimpleOccurrenceFinder<OccHarness>(org, this) }
            };
        }

        private enum OccFinderType
        {
            RemovedObject,
            Connector,
            Splice,
            Assembly,
            Cable,
            Connection,
            CableConnection,
            Accessory,
            Harness,
            FlatCable,
            TerminalStrip,
            Capacitor,
            Light,
            SafetyFuse,
            Resistor,
            ConnectionPoint
        }

        public bool CaseSensitive
        {
            get => _caseSensitive;
            set
            {
                // Caches are cleared only on an actual change, so assigning the current value
                // keeps them.
                if (_caseSensitive != value)
                {
                    Reset();
                }
                _caseSensitive = value;
            }
        }

        /// <summary>
        /// Returns a new list on each call. The cached path returns only occurrences whose runtime
        /// type is exactly TOccType. The uncached path uses OfType, which also includes derived
        /// types and interface implementers.
        /// </summary>
        public List<TOccType> GetOccurrences<TOccType>()
        {
            if (!UseOccurrenceCache)
                return _organizer.GetOrganizerOccurrences().OfType<TOccType>().ToList();
            if (_occurrencesCache == null)
                _occurrencesCache = _organizer.GetOrganizerOccurrences().ToList().ToLookup(occ => occ.GetType());

            return _occurrencesCache[typeof(TOccType)].Cast<TOccType>().ToList();
        }

        public void Reset()
        {
            _dataModelCache.Clear();
            EmptyOccurrenceCache();
        }

        public void EmptyOccurrenceCache()
        {
            _occurrencesCache = null;
        }

        public BaseOccurrence FindOccurrence(BaseLine dataModel)
        {
            // Main-article and pin-parent lines are replaced by their parent line. They therefore
            // resolve to the parent's occurrence, and the parent is the cache key.
            var model = dataModel is MainArticleLine || dataModel is PinParentLine ? dataModel.GetParentLine() : dataModel;

            var occ = FindOccurrenceInCache(model);
            if (occ != null)
                return occ;

            // A line with no matching finder, or one the finder cannot resolve, gives null and
            // nothing is cached.
            occ = GetFinderByModel(model)?.FindOccurrence(model);

            // The key is absent at this point because a hit returned earlier and a stale entry was
            // removed in FindOccurrenceInCache. Add throws if the key already exists.
            if (occ != null)
                _dataModelCache.Add(model, occ.ID);

            return occ;
        }

        private OccurrenceFinder GetFinderByModel(BaseLine model)
        {
            // Ceased lines are checked before ImportType, so they go to the removed-object finder
            // whatever their import type is.
            if (model is CeasedLine)
            {
                return _occFinders[OccFinderType.RemovedObject];
            }

            var platformData = model as IPlatformDatum;
            switch (platformData?.ImportType)
            {
                // Both connection import types need a ConnectionLine. IsCableConnection chooses
                // between the two connection finders, and any other line type gives null.
                case ImportType.Connection:
                case ImportType.TerminalConnection:
                    var connLine = model as ConnectionLine;
                    if (connLine != null)
                        return connLine.IsCableConnection ? _occFinders[OccFinderType.CableConnection] : _occFinders[OccFinderType.Connection];

                    return null;
                case ImportType.Harness:
                    return _occFinders[OccFinderType.Harness];
                default:
                    // The Connector finder serves Connector, RJ45Connector, Fuse and
                    // MultipoleTerminal. The Assembly finder serves both assembly kinds and
                    // Device. Lines that are not IPlatformDatum, and unlisted import types, fall
                    // through to null.
                    if (Enumeration.In(platformData?.ImportType, ImportType.Connector,ImportType.RJ45Connector, ImportType.Fuse))
                        return _occFinders[OccFinderType.Connector];
                    if (platformData?.ImportType == ImportType.TerminalStrip)
                        return _occFinders[OccFinderType.TerminalStrip];
                    if (platformData?.ImportType == ImportType.MultipoleTerminal)
                        return _occFinders[OccFinderType.Connector];
                    if (platformData?.ImportType == ImportType.Splice)
                        return _occFinders[OccFinderType.Splice];
                    if (platformData?.ImportType == ImportType.Capacitor)
                        return _occFinders[OccFinderType.Capacitor];
                    if (platformData?.ImportType == ImportType.LightSource)
                        return _occFinders[OccFinderType.Light];
                    if (platformData?.ImportType == ImportType.SafetyFuse)
                        return _occFinders[OccFinderType.SafetyFuse];
                    if (platformData?.ImportType == ImportType.Resistor)
                        return _occFinders[OccFinderType.Resistor];
                    if (Enumeration.In(platformData?.ImportType, ImportType.MechanicalAssembly, ImportType.ElectricalAssembly, ImportType.Device))
                        return _occFinders[OccFinderType.Assembly];
                    if (platformData?.ImportType == ImportType.Cable)
                        return _occFinders[OccFinderType.Cable];
                    if (platformData?.ImportType == ImportType.FlatCable)
                        return _occFinders[OccFinderType.FlatCable];
                    if (platformData?.ImportType == ImportType.ConnectionPoint)
                        return _occFinders[OccFinderType.ConnectionPoint];
                    if (platformData?.ImportType == ImportType.Accessory)
                        return _occFinders[OccFinderType.Accessory];
                    break;
            }

            return null;
        }

        private BaseOccurrence FindOccurrenceInCache(BaseLine dataModel)
        {
            if (dataModel == null)
                return null;

            BaseOccurrence occ = null;
            // On a hit the ID is resolved again through the organizer. If that fails, the entry is
            // removed and null is returned, so the caller goes on to the finders.
            if (_dataModelCache.TryGetValue(dataModel, out string occID))
            {
                occ = _organizer.GetOccurrenceByID(occID);
                if (occ == null)
                    _dataModelCache.Remove(dataModel);
            }

            return occ;
        }
    }
}
