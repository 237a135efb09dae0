using QUADATO.Harness.Graphics.Geometrics;

namespace QUADATO.Harness.ProjectCore {
    /// <summary>
    /// Style propagation runs in three steps: prepare, propagate, then clean. Prepare must run
    /// before propagate.
    /// </summary>
    public interface IPropagatedStyleProvider {
        /// <summary>
        /// Prepared style to propagated for given geometics collection.
        /// </summary>
        /// <param name="resetStyleToDefaultColor">True in case whole propagation shall have default color. First result shall be used.</param>
        void PreparePropagatedStyle(out bool resetStyleToDefaultColor);
        /// <summary>
        /// Propagates prepared style to given node and recursively to its children.
        /// </summary>
        /// <param name="node">node to use as the root.</param>
        /// <param name="resetStyleToDefaultColor">True in case whole propagation shall have default color. First result shall be used instead of new providers value.</param>
        void PropagateStyle(SceneNode node, bool resetStyleToDefaultColor);
        /// <summary>
        /// Clear resource to be used for propagation of style. Usually called by ClearGraphicals method of some occurrence.
        /// </summary>
        void CleanPreparedStyle();
    }
}
