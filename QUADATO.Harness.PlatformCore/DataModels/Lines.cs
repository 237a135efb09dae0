// The lines of the platform import panel (021): one line per platform object that
// the import shows, with the lines below it (the main article and accessories below a device, pins
// below a pin parent line, wires below a cable), and lines for objects the platform no longer has.
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.MultiLanguage;
using QUADATO.Harness.PlatformCore.DataModels.Interfaces;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.PlatformCore.DataModels
{
    [SerializedClass("p8line")]
    public abstract class BaseLine : IPlatformIdentifiable, IIndentifiableByHarnessProDGuid, IPlatformDatum
    {
        [Serialized("parentLine")]
        private BaseLine _parent;

        [Serialized("childrenLines")]
        private List<BaseLine> _children = new List<BaseLine>();

        protected BaseLine(ImportType importType)
        {
            ImportType = importType;
        }

        /// <summary>
        /// The line's own id: the platform object's id where it has one.
        /// </summary>
        public string ID => FullObjectId != null && FullObjectId.IsValid ? FullObjectId.ToString() : HarnessProDGuid;

        /// <summary>
        /// Stays the same across imports of the same project: the id, or the line kind and name where the
        /// object has no id (021 ViewModelAdaptor shares one row per persistent id).
        /// </summary>
        public virtual string PersistentId => ID ?? GetType().Name + ":" + GetName() + ":" + GetParentLine()?.PersistentId;

        [Serialized("importType")]
        public ImportType ImportType { get; set; }

        [Serialized("fullObjectId")]
        public FullObjectId FullObjectId { get; set; }

        [Serialized("fullDt")]
        public string FullDt { get; set; }

        [Serialized("displayedDt")]
        public string DisplayedDt { get; set; }

        [Serialized("harnessProDGuid")]
        public string HarnessProDGuid { get; set; }

        [Serialized("name")]
        public string Name { get; set; }

        /// <summary>
        /// Set by the import filter: false hides the line.
        /// </summary>
        [Serialized("filterFlag")]
        public bool FilterFlag { get; set; } = true;

        [Serialized("markedForDeletion")]
        public bool MarkedForDeletion { get; set; }

        public virtual string GetName() => Name ?? FullDt;

        public BaseLine GetParentLine() => _parent;

        public IEnumerable<BaseLine> GetChildrenLines() => _children;

        /// <summary>
        /// The children the import filter lets through.
        /// </summary>
        public IEnumerable<BaseLine> GetChildrenInFilter() => _children.Where(c => c.FilterFlag);

        public IEnumerable<BaseLine> GetChildrenLinesRecursive() => _children.SelectMany(c => new[] { c }.Concat(c.GetChildrenLinesRecursive()));

        /// <summary>
        /// The depth below the top line (a top line is level 0).
        /// </summary>
        public int GetLevel() => _parent == null ? 0 : _parent.GetLevel() + 1;

        /// <summary>
        /// Replaces the children; each new child gets this line as its parent.
        /// </summary>
        public void SetChildrenLines(IEnumerable<BaseLine> children)
        {
            var list = children.ToList();
            _children.Where(c => !list.Contains(c)).ToList().ForEach(c => c._parent = null);
            _children = list;
            _children.ForEach(c => c._parent = this);
        }

        public void AddChildLine(BaseLine child)
        {
            child._parent = this;
            _children.Add(child);
        }

        /// <summary>
        /// The main article line below this line; with <paramref name="recursive"/> also below its
        /// children (a device whose article sits on its main function line).
        /// </summary>
        public MainArticleLine GetMainArticleLine(bool recursive = false)
        {
            var own = _children.OfType<MainArticleLine>().FirstOrDefault();
            if (own != null || !recursive)
                return own;
            return GetChildrenLinesRecursive().OfType<MainArticleLine>().FirstOrDefault();
        }

        /// <summary>
        /// The harness the line belongs to: the line itself or the nearest harness line above it.
        /// </summary>
        public HarnessLine GetHarnessLine()
        {
            for (var line = this; line != null; line = line._parent)
                if (line is HarnessLine harness)
                    return harness;
            return null;
        }

        /// <summary>
        /// The pins below the line (on pin lines, also below pin parent lines): the pin ids of each
        /// pin with the pin's platform id.
        /// </summary>
        public Dictionary<PinIdList, FullObjectId> GetPins()
        {
            var pins = new Dictionary<PinIdList, FullObjectId>();
            foreach (var pin in GetChildrenLinesRecursive().OfType<PinLine>())
                if (pin.PinIds.Count > 0)
                    pins[pin.PinIds] = pin.FullObjectId;
            return pins;
        }

        /// <summary>
        /// The variant of the line's main article.
        /// </summary>
        public virtual string GetPartVariant() => GetMainArticleLine(true)?.GetPartVariant();

        /// <summary>
        /// The library categories whose parts can stand for the line's kind of object.
        /// </summary>
        public virtual CategoryType[] GetCategoryTypes() => ImportTypeCategories.Get(ImportType);

        /// <summary>
        /// The platform object the line shows: its own for object lines, the owning line's for article
        /// lines, none for the others.
        /// </summary>
        public virtual P8ObjectBase GetDataObject() => null;

        public Function GetDataObjectFunction() => GetDataObject() as Function;

        public override string ToString() => $"{GetType().Name} {GetName()}";
    }

    /// <summary>
    /// A line that stands for a platform object (function or connection).
    /// </summary>
    [SerializedClass("p8objline")]
    public abstract class ObjectLine : BaseLine, IPlatformNameable, IIgnorable, IRapidifiable, IDeleteable
    {
        protected ObjectLine(ImportType importType, P8ObjectBase dataObject) : base(importType)
        {
            P8DataObject = dataObject;
            if (dataObject != null)
            {
                FullObjectId = dataObject.FullObjectId;
                FullDt = dataObject.FullDt;
                DisplayedDt = dataObject.DisplayedDt;
                Name = dataObject.FullName;
                HarnessProDGuid = dataObject.HarnessProDGuid;
            }
        }

        [Serialized("p8DataObject")]
        public P8ObjectBase P8DataObject { get; private set; }

        /// <summary>
        /// The object's name in the platform: its visible name, else its full name.
        /// </summary>
        public string P8Name => P8DataObject?.VisibleName ?? P8DataObject?.FullName ?? Name;

        [Serialized("functionText")]
        public MultiLangString FunctionText { get; set; }

        public string PartNumber => P8DataObject?.PartNumber;

        [Serialized("ignored")]
        public bool Ignored { get; set; }

        /// <summary>
        /// Placed as a rapid prototype (a generic part made from the line) instead of a library part.
        /// </summary>
        [Serialized("isRapid")]
        public bool IsRapid { get; set; }

        /// <summary>
        /// Lines without a main article can only be placed as rapid prototypes; lines with one can be.
        /// </summary>
        public virtual bool IsRapidifiable => true;

        public override P8ObjectBase GetDataObject() => P8DataObject;

        /// <summary>
        /// What the exchange file carries for the line: for a line marked for deletion its object with
        /// the articles cleared; nothing for other lines (their occurrences are exported instead).
        /// </summary>
        public IPxfConverter GetPxfConverter() => MarkedForDeletion ? new Pxf.DeletedLineConverter(this) : null;
    }

    [SerializedClass("p8funline")]
    public class FunctionLine : ObjectLine
    {
        public FunctionLine(Function function, ImportType importType = ImportType.Device) : base(importType, function)
        {
        }

        /// <summary>
        /// The connections that end at this function.
        /// </summary>
        [Serialized("linkedConnections")]
        public List<ConnectionLine> LinkedConnections { get; private set; } = new List<ConnectionLine>();
    }

    [SerializedClass("p8harnline")]
    public class HarnessLine : FunctionLine
    {
        public HarnessLine(Function harness) : base(harness, ImportType.Harness)
        {
        }
    }

    [SerializedClass("p8termline")]
    public class TerminalLine : FunctionLine
    {
        public TerminalLine(Function terminal) : base(terminal, ImportType.Terminal)
        {
        }

        public Function Function => GetDataObjectFunction();
    }

    /// <summary>
    /// The line that groups the pins of a device (below the device's line).
    /// </summary>
    [SerializedClass("p8pinparline")]
    public class PinParentLine : BaseLine
    {
        public PinParentLine() : base(ImportType.Pin)
        {
        }

        public override string GetName() => Name ?? GetParentLine()?.GetName();
    }

    /// <summary>
    /// A pin (connection point) of a device.
    /// </summary>
    [SerializedClass("p8pinline")]
    public class PinLine : ObjectLine
    {
        public PinLine(Function pin) : base(ImportType.Pin, pin)
        {
            Function = P8Reference<Function>.Create(pin);
        }

        [Serialized("function")]
        public P8Reference<Function> Function { get; private set; }

        /// <summary>
        /// The ids of the pin on this side (one per designation the pin carries).
        /// </summary>
        [Serialized("pinIds")]
        public PinIdList PinIds { get; private set; } = new PinIdList();

        public PinID PinId => PinIds.FirstOrDefault();

        public override bool IsRapidifiable => false;
    }

    [SerializedClass("p8conline")]
    public class ConnectionLine : ObjectLine
    {
        public ConnectionLine(P8Objects.Connection connection, ImportType importType = ImportType.Connection) : base(importType, connection)
        {
            Connection = P8Reference<P8Objects.Connection>.Create(connection);
        }

        [Serialized("connection")]
        public P8Reference<P8Objects.Connection> Connection { get; private set; }

        [Serialized("sourceParentLine")]
        public FunctionLine SourceParentLine { get; set; }

        [Serialized("targetParentLine")]
        public FunctionLine TargetParentLine { get; set; }

        /// <summary>
        /// A wire of a cable (it sits below a cable line).
        /// </summary>
        public bool IsCableConnection => GetParentLine() is CableLine;

        public ConnectionEnd GetSource() => Connection?.GetReference()?.SourceConnectionEnd;

        public ConnectionEnd GetTarget() => Connection?.GetReference()?.TargetConnectionEnd;
    }

    [SerializedClass("p8cabline")]
    public class CableLine : FunctionLine
    {
        public CableLine(Function cable, ImportType importType = ImportType.Cable) : base(cable, importType)
        {
        }

        [Serialized("childrenWires")]
        public List<ConnectionLine> ChildrenWires { get; private set; } = new List<ConnectionLine>();

        /// <summary>
        /// Adds a wire below the cable.
        /// </summary>
        public void AddWire(ConnectionLine wire)
        {
            ChildrenWires.Add(wire);
            AddChildLine(wire);
        }
    }

    /// <summary>
    /// A line for an article of a line's object.
    /// </summary>
    [SerializedClass("p8artline")]
    public abstract class ArticleLine : BaseLine
    {
        protected ArticleLine(ImportType importType, Article article) : base(importType)
        {
            Article = P8Reference<Article>.Create(article);
            Name = article?.PartNumber;
            HarnessProDGuid = article?.HarnessGuid;
        }

        [Serialized("article")]
        public P8Reference<Article> Article { get; private set; }

        public override string PersistentId => (GetParentLine()?.PersistentId ?? string.Empty) + "#" + Article?.ReferenceId;

        /// <summary>
        /// The part number (the article's name in the platform).
        /// </summary>
        public override string GetName() => Article?.GetReference()?.PartNumber;

        public override string GetPartVariant() => Article?.GetReference()?.PartVariant;

        /// <summary>
        /// The article's slot on its function; -1 without an article.
        /// </summary>
        public int GetRowIndex() => Article?.GetReference()?.Index ?? -1;

        public PartAllocation PartNumberType => Article?.GetReference()?.PartNumberType ?? PartAllocation.Main;

        public override CategoryType[] GetCategoryTypes() => GetParentLine()?.GetCategoryTypes() ?? base.GetCategoryTypes();

        /// <summary>
        /// The object the article belongs to (the owning line's).
        /// </summary>
        public override P8ObjectBase GetDataObject() => GetParentLine()?.GetDataObject();
    }

    /// <summary>
    /// The main article of a line's object.
    /// </summary>
    [SerializedClass("p8mainartline")]
    public class MainArticleLine : ArticleLine
    {
        public MainArticleLine(Article article) : base(ImportType.MainArticle, article)
        {
        }
    }

    /// <summary>
    /// One piece of an accessory article placed on another line's object (an article of quantity 3 gives
    /// three accessory lines, QuantityIndex 0 to 2).
    /// </summary>
    [SerializedClass("p8accline")]
    public class AccessoryLine : ArticleLine, IDeleteable
    {
        public AccessoryLine(Article article, ObjectLine targetLine, int quantityIndex = 0) : base(ImportType.Accessory, article)
        {
            TargetLine = targetLine;
            QuantityIndex = quantityIndex;
        }

        [Serialized("targetLine")]
        public ObjectLine TargetLine { get; private set; }

        [Serialized("quantityIndex")]
        public int QuantityIndex { get; private set; }

        /// <summary>
        /// Place the accessory as its own graphical part (not only as a property of its target).
        /// </summary>
        [Serialized("placeAccessoryGraphically")]
        public bool PlaceAccessoryGraphically { get; set; }

        public override string PersistentId => base.PersistentId + "#" + QuantityIndex;

        public override CategoryType[] GetCategoryTypes() => ImportTypeCategories.Get(ImportType.Accessory);

        /// <summary>
        /// The 3D object of the accessory in the target's panel layout, if any.
        /// </summary>
        public HpDEnclosureItem GetMatchingFunction3D() => TargetLine?.GetDataObjectFunction()?.Associated3DFunctions.GetMatchingFunction3D(this, true);
    }

    /// <summary>
    /// An accessory placed on pins of its target (a seal or terminal on pins).
    /// </summary>
    [SerializedClass("p8pinaccline")]
    public class PinAccessoryLine : AccessoryLine
    {
        public PinAccessoryLine(Article article, ObjectLine targetLine, int quantityIndex = 0) : base(article, targetLine, quantityIndex)
        {
        }

        [Serialized("pinIds")]
        public PinIdList PinIds { get; private set; } = new PinIdList();
    }

    /// <summary>
    /// An object of an earlier import that the platform project no longer has; the occurrence placed for
    /// it is found by the guid it carried.
    /// </summary>
    [SerializedClass("p8ceasedline")]
    public class CeasedLine : BaseLine
    {
        public CeasedLine(BaseLine oldLine) : base(oldLine?.ImportType ?? ImportType.Unknown)
        {
            if (oldLine != null)
            {
                FullObjectId = oldLine.FullObjectId;
                FullDt = oldLine.FullDt;
                DisplayedDt = oldLine.DisplayedDt;
                Name = oldLine.GetName();
            }
        }

        /// <summary>
        /// The occurrence placed for the object.
        /// </summary>
        [Serialized("harnessGuid")]
        public string HarnessGuid { get; set; }

        public override string PersistentId => "ceased:" + (ID ?? GetName());
    }

    /// <summary>
    /// A connection of an earlier import that the platform project no longer has.
    /// </summary>
    [SerializedClass("p8conceasedline")]
    public class ConnectionCeasedLine : CeasedLine
    {
        public ConnectionCeasedLine(ConnectionLine oldLine) : base(oldLine)
        {
            SourceFullName = oldLine?.SourceParentLine?.GetName();
            TargetFullName = oldLine?.TargetParentLine?.GetName();
        }

        [Serialized("sourceFullName")]
        public string SourceFullName { get; set; }

        [Serialized("targetFullName")]
        public string TargetFullName { get; set; }
    }

    /// <summary>
    /// The lines a designer keeps for its import panel.
    /// </summary>
    [Serializable]
    public class P8DataModelList : List<BaseLine>
    {
        public P8DataModelList()
        {
        }

        public P8DataModelList(IEnumerable<BaseLine> lines) : base(lines)
        {
        }
    }

    /// <summary>
    /// Which library categories hold parts for a kind of platform object.
    /// </summary>
    public static class ImportTypeCategories
    {
        public static CategoryType[] Get(ImportType importType)
        {
            switch (importType)
            {
                case ImportType.Harness:
                    return new[] { CategoryType.Assembly };
                case ImportType.Connector:
                case ImportType.Connectors:
                case ImportType.RJ45Connector:
                case ImportType.Plug:
                case ImportType.MultipoleTerminal:
                case ImportType.Fuse:
                    return new[] { CategoryType.Connector };
                case ImportType.Device:
                case ImportType.Node:
                case ImportType.Component:
                case ImportType.ConnectableObject:
                case ImportType.SwitchPushButton:
                case ImportType.SwitchRelay:
                case ImportType.SwitchSignaling:
                    return new[] { CategoryType.Device, CategoryType.Connector };
                case ImportType.MechanicalAssembly:
                case ImportType.ElectricalAssembly:
                    return new[] { CategoryType.Assembly };
                case ImportType.Terminal:
                case ImportType.TerminalStrip:
                    return new[] { CategoryType.Terminal, CategoryType.Connector };
                case ImportType.Splice:
                case ImportType.NewSplice:
                    return new[] { CategoryType.Splice };
                case ImportType.Connection:
                case ImportType.Subwire:
                case ImportType.Conductor:
                case ImportType.LineWire:
                    return new[] { CategoryType.Wire };
                case ImportType.Cable:
                    return new[] { CategoryType.Cable };
                case ImportType.FlatCable:
                    return new[] { CategoryType.FlatCable };
                case ImportType.SafetyFuse:
                    return new[] { CategoryType.Fuse };
                case ImportType.LightSource:
                    return new[] { CategoryType.Light };
                case ImportType.Resistor:
                    return new[] { CategoryType.Resistor };
                case ImportType.Capacitor:
                    return new[] { CategoryType.Capacitor };
                case ImportType.Accessory:
                case ImportType.HarnessAccessory:
                case ImportType.AccessoryToEmptyClip:
                    return new[]
                    {
                        CategoryType.Part, CategoryType.Tie, CategoryType.SurfaceProtection, CategoryType.FlexTube, CategoryType.WrapTape,
                        CategoryType.Loom, CategoryType.WireTerminal, CategoryType.Label, CategoryType.CavityPlug, CategoryType.CavitySeal,
                        CategoryType.LeadingPart, CategoryType.ShrinkTube, CategoryType.BraidedSleeve, CategoryType.Grommet, CategoryType.Clip,
                        CategoryType.Housing, CategoryType.Backshell, CategoryType.MultiplePinSeal
                    };
                default:
                    return new CategoryType[0];
            }
        }
    }
}
