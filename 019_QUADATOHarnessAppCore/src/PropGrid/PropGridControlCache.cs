using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Properties;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.AppCore.PropGrid
{
    /// <summary>
    /// maintains a cache of controls used in the property bar. Type -> control used
    /// </summary>
    internal class PropGridControlCache : IDisposable
    {
        /// <summary>
        /// Counts how many controls of each type have been handed out since the last ClearNumbers.
        /// </summary>
        private readonly Dictionary<Type, int> _typedControls =
            new Dictionary<Type, int>(100);

        /// <summary>
        /// Instances per type; these lists only grow until Dispose, so controls are reused.
        /// </summary>
        private readonly Dictionary<Type, List<IPropertyBarControlBase>> _typedControlInstances =
            new Dictionary<Type, List<IPropertyBarControlBase>>(100);

        /// <summary>
        /// resets the cache counter
        /// </summary>
        internal
        void ClearNumbers()
        {
            // Only the counters are reset; the created controls stay cached for reuse.
            _typedControls.Clear();
        }

        /// <summary>
        /// Creates standard system controls from the given types
        /// </summary>
        /// <param name="t">type of the control</param>
        /// <param name="pid">hint about the property that will be set to the control - can optimize the result</param>
        /// <returns>Control</returns>
        internal
        IPropertyBarControlBase CreateFromType(Type t, PropertyDesc? pid, IGraphicsControl ctr)
        {
            // Without a hint, t is created through its parameterless constructor. With a hint, the
            // control is chosen from the property type when one matches, otherwise t is created.
            if (!pid.HasValue)
            {
                return (IPropertyBarControlBase) Activator.CreateInstance(t);
            }

            var id = pid.Value;

            IPropertyBarControlBase instance = null;

            if (id.Typ == typeof (RendColor))
                instance = new PIColorPickerCMD(ctr);
            else if (id.Typ == typeof (RendPattern))
                instance = new PIPatternComboCMD(typeof (LPattern), ctr);
            else if (id.Typ == typeof (RendWidth))
                instance = new PropEditors.RendWidthEditor(ctr);
            else
                instance = (IPropertyBarControlBase) Activator.CreateInstance(t);

            return instance;
        }

        /// <summary>
        /// returns a new control by type (creates when needed)
        /// </summary>
        /// <param name="t">type of the control</param>
        /// <param name="pi">hint about the property that will be set to the control - can optimize the result</param>
        /// <returns>Control</returns>
        internal IPropertyBarControlBase GetOrCreateCtrl(Type t, PropertyDesc? pi, IGraphicsControl ctr)
        {
            // we increment each time we use a control so that
            // we can re-use the controls a a stable order:
            //   1. we avoid duplication
            //   2. the same controls may be given the same scroll position
            var instanceSeq = 0;
            // A type that has not been used yet starts at 0.
            _typedControls.TryGetValue(t, out instanceSeq);

            // the dictionary may now have to be resized, but this
            // should remain an edge-case
            List<IPropertyBarControlBase> content;
            if (_typedControlInstances.ContainsKey(t))
                content = _typedControlInstances[t];
            else
            {
                content = new List<IPropertyBarControlBase>();
                _typedControlInstances[t] = content;
            }


            instanceSeq++;
            // The counter rises by one per call and the list never shrinks, so at most one control
            // is added and content[instanceSeq-1] always exists. Example: a third request for a
            // type after ClearNumbers returns content[2], creating it only if the list holds two
            // controls.
            if (content.Count < instanceSeq)
            {
                content.Add(CreateFromType(t, pi,ctr));
            }
            _typedControls[t] = instanceSeq;

            return content[instanceSeq-1];
        }

        public void Dispose()
        {
            ClearNumbers();
            // clean the mess
            foreach (var typeInstancesCollection in _typedControlInstances.Values)
            {
                foreach (var o in typeInstancesCollection.OfType<Control>())
                {
                    // A control is detached from its parent before it is disposed; entries that
                    // are not Controls are only dropped from the lists.
                    if (o.Parent != null)
                    {
                        o.Parent.Controls.Remove(o);
                    }
                    o.Dispose();
 
                }
                typeInstancesCollection.Clear();
            }
            _typedControlInstances.Clear();
            _typedControls.Clear();
        }
    }
}
