// New file (issue 16): the lines of the platform import panel (021): one line per platform object that
// the import shows, with the lines below it (pins below a device, wires below a cable).
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.MultiLanguage;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.PlatformCore.P8Objects;

namespace QUADATO.Harness.PlatformCore.DataModels
{
    [Serializable]
    public abstract class BaseLine : IPlatformIdentifiable, IIndentifiableByHarnessProDGuid
    {
        private BaseLine _parent;
        private List<BaseLine> _children = new List<BaseLine>();

        protected BaseLine(ImportType importType)
        {
            ImportType = importType;
        }

        /// <summary>
        /// The line's own id: the platform object's id where it has one.
        /// </summary>
        public string ID => FullObjectId != null && FullObjectId.IsValid ? FullObjectId.ToString() : HarnessProDGuid;

        public ImportType ImportType { get; set; }

        public FullObjectId FullObjectId { get; set; }

        public string FullDt { get; set; }

        public string DisplayedDt { get; set; }

        public string HarnessProDGuid { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Set by the import filter: false hides the line.
        /// </summary>
        public bool FilterFlag { get; set; } = true;

        public bool MarkedForDeletion { get; set; }

        public virtual string GetName() => Name ?? FullDt;

        public BaseLine GetParentLine() => _parent;

        public IEnumerable<BaseLine> GetChildrenLines() => _children;

        public IEnumerable<BaseLine> GetChildrenLinesRecursive() => _children.SelectMany(c => new[] { c }.Concat(c.GetChildrenLinesRecursive()));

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
        /// The main article line below this line, if any.
        /// </summary>
        public MainArticleLine GetMainArticleLine() => _children.OfType<MainArticleLine>().FirstOrDefault();

        public override string ToString() => $"{GetType().Name} {GetName()}";
    }

    /// <summary>
    /// A line that stands for a platform object (function or connection).
    /// </summary>
    [Serializable]
    public abstract class ObjectLine : BaseLine
    {
        protected ObjectLine(ImportType importType, P8ObjectBase dataObject) : base(importType)
        {
            DataObject = dataObject;
            if (dataObject != null)
            {
                FullObjectId = dataObject.FullObjectId;
                FullDt = dataObject.FullDt;
                DisplayedDt = dataObject.DisplayedDt;
                Name = dataObject.FullName;
            }
        }

        protected P8ObjectBase DataObject { get; }

        public MultiLangString FunctionText { get; set; }

        public string PartNumber => GetDataObject()?.Articles.OrderBy(a => a.Index).FirstOrDefault()?.PartNumber;

        public P8ObjectBase GetDataObject() => DataObject;

        public Function GetDataObjectFunction() => DataObject as Function;
    }

    [Serializable]
    public class FunctionLine : ObjectLine
    {
        public FunctionLine(Function function, ImportType importType = ImportType.Device) : base(importType, function)
        {
        }

        /// <summary>
        /// The connections that end at this function.
        /// </summary>
        public List<ConnectionLine> LinkedConnections { get; } = new List<ConnectionLine>();
    }

    [Serializable]
    public class ConnectionLine : ObjectLine
    {
        public ConnectionLine(P8Objects.Connection connection, ImportType importType = ImportType.Connection) : base(importType, connection)
        {
        }

        public FunctionLine SourceParentLine { get; set; }

        public FunctionLine TargetParentLine { get; set; }
    }

    [Serializable]
    public class CableLine : ObjectLine
    {
        public CableLine(Function cable) : base(ImportType.Cable, cable)
        {
        }

        public List<ConnectionLine> ChildrenWires { get; } = new List<ConnectionLine>();
    }

    [Serializable]
    public class TerminalLine : FunctionLine
    {
        public TerminalLine(Function terminal) : base(terminal, ImportType.TerminalConnection)
        {
        }
    }

    /// <summary>
    /// An accessory article placed on another line's object.
    /// </summary>
    [Serializable]
    public class AccessoryLine : BaseLine
    {
        public AccessoryLine(Article article, ObjectLine targetLine) : base(ImportType.Accessory)
        {
            Article = article;
            TargetLine = targetLine;
            Name = article?.GetName();
        }

        public Article Article { get; }

        public ObjectLine TargetLine { get; }
    }

    /// <summary>
    /// The main article of a line's object.
    /// </summary>
    [Serializable]
    public class MainArticleLine : BaseLine
    {
        public MainArticleLine(Article article) : base(ImportType.MainArticle)
        {
            Article = article;
            Name = article?.GetName();
        }

        public Article Article { get; }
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
}
