// New file (issue 16): an object read from a platform project (function or connection) with its
// identity, names and articles.
using System;
using System.Collections.Generic;
using QUADATO.Harness.PlatformCore.FunctionDefinitions;
using QUADATO.Harness.PlatformCore.Interfaces;

namespace QUADATO.Harness.PlatformCore.P8Objects
{
    [Serializable]
    public abstract class P8ObjectBase : IPlatformIdentifiable
    {
        public FullObjectId FullObjectId { get; set; }

        /// <summary>
        /// The full device tag (e.g. "=A1+B2-X1").
        /// </summary>
        public string FullDt { get; set; }

        public string DisplayedDt { get; set; }

        public string FullName { get; set; }

        public string VisibleName { get; set; }

        public FunctionDefinition FunctionDefinition { get; set; }

        /// <summary>
        /// The owning object (the device of a pin), null at the top.
        /// </summary>
        public P8ObjectBase Parent { get; set; }

        public List<Article> Articles { get; } = new List<Article>();

        public override string ToString() => FullName ?? FullDt ?? (string)FullObjectId;
    }

    /// <summary>
    /// A function (device, pin, terminal) of the platform project.
    /// </summary>
    [Serializable]
    public class Function : P8ObjectBase
    {
    }

    /// <summary>
    /// A connection between two functions of the platform project.
    /// </summary>
    [Serializable]
    public class Connection : P8ObjectBase
    {
        public string SourceConnectionEnd { get; set; }

        public string TargetConnectionEnd { get; set; }

        public string ConnectionNumber { get; set; }
    }

    /// <summary>
    /// The platform objects a designer holds from its last import.
    /// </summary>
    [Serializable]
    public class P8ObjectBaseList : List<P8ObjectBase>
    {
        public P8ObjectBaseList()
        {
        }

        public P8ObjectBaseList(IEnumerable<P8ObjectBase> objects) : base(objects)
        {
        }
    }
}
