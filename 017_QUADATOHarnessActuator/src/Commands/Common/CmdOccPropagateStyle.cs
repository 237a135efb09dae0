/*
 * Sets a value on occurrences and on the occurrences they propagate to, then restyles the scene
 * nodes of each affected occurrence and re-renders the view. On the first Redo it maps every
 * affected occurrence to its own scene nodes. The base command then sets the values, and the
 * AfterSetValue hook uses that map to apply the propagated style while saving each node's prior
 * style. Undo lets the base restore the values, then puts back the saved styles.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Common
{
    public class CmdOccPropagateStyle<TOcc, TValue>
        : CmdOccSetPropagateGeneric<TOcc, TValue>
        where TOcc : BaseGraphOccWsp, IPropagatedStyleProvider
    {
        /// <summary>
        /// Style each node had before this command first touched it; kept across redos and restored
        /// by Undo.
        /// </summary>
        private Dictionary<SceneNode, Style> _styles;
        private Dictionary<TOcc, List<SceneNode>> _nodesByOcc;

        public CmdOccPropagateStyle(FlexBaseOrganizer org, IEnumerable<TOcc> occs, TValue prop, System.Func<TOcc, TValue> getter, System.Action<TOcc, TValue> setter, System.Func<TOcc, IEnumerable<IOccurrence>> propagatorFunc)
            : base(org, occs, prop, getter, setter, propagatorFunc)
        {
            _styles = new Dictionary<SceneNode, Style>();
        }

        public override void Redo()
        {
            // Built only once, so a later Redo reuses the same node lists.
            if (_nodesByOcc == null)
            {
                _nodesByOcc = new Dictionary<TOcc, List<SceneNode>>();
                foreach (var occ in _occs)
                {
                    // Union puts the occurrence itself first, adds its propagated occurrences of
                    // type TOcc and drops duplicates.
                    foreach (var pocc in occ.ToOneItemArray().Union(_propagatorFunc(occ).OfType<TOcc>()))
                    {
                        _nodesByOcc[pocc] = new List<SceneNode>();
                        var node = N(pocc);
                        _nodesByOcc[pocc].Add(node);
                        var snodes = node.AllSubNodes();
                        _nodesByOcc[pocc].AddRange(snodes.Where(sn => _org.GetOccurrenceByRndr(sn.Renderable) == pocc)); // to ensure we don't style renderables of other occurrences
                    }
                }
            }
            // The map must exist before base.Redo, since AfterSetValue reads it.
            base.Redo();
            _org.CurrentView.Render();
        }

        static SceneNode N(TOcc o)
        {
            return o.GetSceneNode();
        }

        public override void Undo()
        {
            base.Undo();
            _styles.ForEach(kv => kv.Key.Style = kv.Value);
            _org.CurrentView.Render();
        }

        protected override void AfterSetValue(TOcc occ, bool undo)
        {
            base.AfterSetValue(occ, undo);
            var nodes = _nodesByOcc.TryGet(occ);
            if (nodes == null)
                return;

            bool created;
            occ.PreparePropagatedStyle(out created);
            foreach (var node in nodes)
            {
                // Only the first style seen is stored, so a second Redo does not replace the
                // original style with the propagated one.
                if (!_styles.ContainsKey(node))
                    _styles[node] = node.Style;

                occ.PropagateStyle(node, created);
            }
            occ.CleanPreparedStyle();
        }
    }
}
