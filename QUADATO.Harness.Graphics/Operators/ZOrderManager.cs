using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Graphics.Operators
{
    /// <summary>
    /// A renderable with its neighbours in drawing order when it was recorded, so that undo can
    /// put it back between them.
    /// </summary>
    public class ZOrderItem
    {
        public ZOrderItem(IRenderable previous, IRenderable item, IRenderable next)
        {
            Previous = previous;
            Item = item;
            Next = next;
        }

        public IRenderable Previous { get; }

        public IRenderable Item { get; }

        public IRenderable Next { get; }
    }

    /// <summary>
    /// Drawing order of a 2D scene: the children of the scene root are drawn first to last, so
    /// later ones lie on top. Moves renderables to front, back, one step, or between neighbours.
    /// </summary>
    public class ZOrderManager : IDisposable
    {
        private BaseRenderable_New _scene;

        public ZOrderManager(bool propagateLayers)
        {
            PropagateLayers = propagateLayers;
        }

        public ZOrderManager(BaseRenderable_New scene, bool propagateLayers = true) : this(propagateLayers)
        {
            _scene = scene;
        }

        /// <summary>Whether a layer's z-order carries on to the renderables on it.</summary>
        public bool PropagateLayers { get; set; }

        public BaseRenderable_New Scene
        {
            get => _scene;
            set => _scene = value;
        }

        private List<IRenderable> Order => _scene?.Children.ToList() ?? new List<IRenderable>();

        /// <summary>While false, drawing order changes are not made (batches of deletes switch it off).</summary>
        public bool SwitchOn { get; set; } = true;

        /// <summary>
        /// Puts a renderable at its place in the drawing order: a layer renderable above the last
        /// one of its own or a lower layer (and below those of higher layers). Layer 0 is the top
        /// layer (the layer manager's first), so a lower layer has a greater number.
        /// </summary>
        public void SetZOrder(IRenderable r)
        {
            if (!(r is Renderables.Lib2D.BaseTransform2DLayerRenderable lr))
            {
                UpdateZOrder(r);
                return;
            }
            var order = Order;
            order.Remove(r);
            int index = order.FindLastIndex(o => o is Renderables.Lib2D.BaseTransform2DLayerRenderable ol && ol.Layer >= lr.Layer) + 1;
            Place(r, index);
        }

        /// <summary>Whether a layer renderable lies between the layers of its neighbours in the drawing order.</summary>
        public bool CheckZOrder(Renderables.Lib2D.BaseTransform2DLayerRenderable r)
        {
            var order = Order.OfType<Renderables.Lib2D.BaseTransform2DLayerRenderable>().ToList();
            int i = order.IndexOf(r);
            if (i < 0)
                return false;
            return (i == 0 || order[i - 1].Layer >= r.Layer) && (i == order.Count - 1 || order[i + 1].Layer <= r.Layer);
        }

        /// <summary>Puts <paramref name="target"/> right above <paramref name="source"/> in the drawing order.</summary>
        public void CopyZOrder(IRenderable source, IRenderable target)
        {
            var order = Order;
            order.Remove(target);
            int i = order.IndexOf(source);
            if (i >= 0)
                Place(target, i + 1);
        }

        private void Place(IRenderable r, int index)
        {
            if (_scene == null || r == null || !SwitchOn)
                return;
            _scene.MoveChild(r, index);
        }

        public void SendToFront(ZOrderItem item) => SendToFront(item.Item);

        public void SendToBack(ZOrderItem item) => SendToBack(item.Item);

        public void SendToFront(IRenderable r) => Place(r, int.MaxValue);

        public void SendToBack(IRenderable r) => Place(r, 0);

        public void SendForward(IRenderable r) => Place(r, Order.IndexOf(r) + 1);

        public void SendForward(ZOrderItem item) => SendForward(item.Item);

        public void SendBackward(ZOrderItem item) => SendBackward(item.Item);

        public void SendBackward(IRenderable r) => Place(r, Math.Max(0, Order.IndexOf(r) - 1));

        /// <summary>Puts the item back after its recorded previous neighbour (or before its next one).</summary>
        public void InsertBetween(ZOrderItem item)
        {
            var order = Order;
            order.Remove(item.Item);
            if (item.Previous != null && order.Contains(item.Previous))
                Place(item.Item, order.IndexOf(item.Previous) + 1);
            else if (item.Next != null && order.Contains(item.Next))
                Place(item.Item, order.IndexOf(item.Next));
            else
                Place(item.Item, int.MaxValue);
        }

        /// <summary>Draws <paramref name="r"/> right above <paramref name="reference"/> when it lies below it.</summary>
        public void SetRenderPriorityHigherThenReference(IRenderable r, IRenderable reference)
        {
            var order = Order;
            int ir = order.IndexOf(r), iref = order.IndexOf(reference);
            if (ir >= 0 && iref >= 0 && ir < iref)
                Place(r, iref);
        }

        /// <summary>The renderables of the same type next below and above <paramref name="r"/> in drawing order.</summary>
        public void FindPrevNextRndrsInScene<T>(out T prev, T r, out T next) where T : class, IRenderable
        {
            var order = Order.OfType<T>().ToList();
            int i = order.IndexOf(r);
            prev = i > 0 ? order[i - 1] : null;
            next = i >= 0 && i < order.Count - 1 ? order[i + 1] : null;
        }

        /// <summary>Re-adds a renderable at its place so the view redraws it in order.</summary>
        public void UpdateZOrder(IRenderable r)
        {
            int i = Order.IndexOf(r);
            if (i >= 0)
                Place(r, i);
        }

        public void Dispose() => _scene = null;
    }
}
