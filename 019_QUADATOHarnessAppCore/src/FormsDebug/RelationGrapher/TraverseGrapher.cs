/*
 * Builds a DOT graph of a parent/child hierarchy. AddTraverse adds an edge from a node to each of
 * its children, recurses into every child, then, for nodes that know their parent, adds an edge
 * from that parent. Each edge end creates a new DotNode and uses whatever Graph.AddNode returns.
 * Clear empties the graph so it can be reused.
 */
using System;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib.Graph.Converters.DOT;
using QUADATO.Harness.MathLib.Utils;


namespace QUADATO.Harness.AppCore.FormsDebug.RelationGrapher
{
    internal class TraverseGrapher<T> where T : class, INameable, IParentOf<T>
    {
        readonly Func<T, string> _nameGen;

        public TraverseGrapher(Func<T, string> nameGenerator = null)
        {
            Graph = new DotGraph("UnknownGraph");
            // The default label is the name and the key on two lines.
            _nameGen = nameGenerator ?? (o => "{0}\n{1}".FormatMe(o.Name, GetKey(o)));
        }

        public DotGraph Graph { get; private set; }

        /// <summary>
        /// Order per node: downward edges first, then each child's subtree, then the upward edge
        /// from this node's own parent.
        /// </summary>
        public void AddTraverse(T node)
        {
            AddParent(node);
            node.Children.EmptyIfNull().ForEach(AddTraverse);
            var n = node as IChildOf<T>;
            if (n != null)
                AddChild(n as T);
        }

        public void AddParent(T parent)
        {
            if (parent == null) return;
            parent.Children.EmptyIfNull()
                .ForEach(ch => AddEdge(parent, ch));
        }

        public void AddChild(T child)
        {
            var ch = child as IChildOf<T>;
            if (ch == null) return;

            var parent = ch.Parent;
            if (parent == null) return;
            AddEdge(parent, ch as T);
        }

        public void Clear()
        {
            Graph.Clear();
        }

        private void AddEdge
            (T master,
             T slave, string desc = null)
        {
            // An edge with a null end is skipped without error.
            if (master == null || slave == null) return;
            var n1 = GetNode(master);
            var n2 = GetNode(slave);
            Graph.AddEdge(new DotEdge(n1, n2, desc));
        }

        private DotNode GetNode(T obj)
        {
            var n = new DotNode(_nameGen(obj))
            {
                Key = GetKey(obj),
                DisplayHeight = 0.8f,
            };
            return Graph.AddNode(n);
        }

        /// <summary>
        /// Key precedence: a GUID ID formatted by GuidUtils, then a string ID, then the name.
        /// </summary>
        private static string GetKey(T obj)
        {
            var idg = obj as IIdentifiableG;
            if (idg != null)
                return GuidUtils.GUIDtoString(idg.ID);

            var id = obj as IIDentifiable;
            if (id != null)
                return id.ID;

            return obj.Name;
        }
    }
}
