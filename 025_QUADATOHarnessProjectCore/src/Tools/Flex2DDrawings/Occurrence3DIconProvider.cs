/*
 * Resolves an occurrence icon provider from the IoC container on first use and returns tree-view
 * icon indexes through it, or -1 when none resolves.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings {
    public static class Occurrence3DIconProvider {
        private static IOccurrenceIconProvider _provider;

        /// <summary>
        /// A failed resolution leaves the field null, so the next call tries again.
        /// </summary>
        private static bool InitProvider() {
            if (_provider == null) {
                _provider = SimpleIoCContainer.GetInstance<IOccurrenceIconProvider>(null);          
            }

            return _provider != null;
        }


        public static int GetIconIndex(BaseOccurrence occ){
            // If no provider is resolved, no icon index is available.
            return InitProvider() ? _provider.GetTreeViewIconIndex(occ) : -1;
        }
    }
}
