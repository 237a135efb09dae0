/*
 * PGTreeData holds root TreeItems together with a node factory and an icon provider. Each
 * enumeration of GetRootNodes asks the factory for a new node per root, passing true as its second
 * argument, and keeps only the results that are of type T; the rest are dropped.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.Common
{
    public class PGTreeData
    {
        private readonly ITreeNodeFactory _nodeFactory;
        private readonly TreeItem[] _rootNodes;
        private readonly IconProvider _iconProvider;

        public PGTreeData(IEnumerable<TreeItem> rootNodes, ITreeNodeFactory nodeFactory, IconProvider iconProvider)
        {
            _nodeFactory = nodeFactory;
            _iconProvider = iconProvider;
            // A null sequence becomes an empty array. Copying into an array fixes the roots at
            // construction time.
            _rootNodes = rootNodes.EmptyIfNull().ToArray();
        }

        public IconProvider IconProvider => _iconProvider;

        public IEnumerable<T> GetRootNodes<T>()
        {
            return _rootNodes
                .Select(n => _nodeFactory.CreateTreeNode(n, true))
                .OfType<T>();
        }
    }
}
