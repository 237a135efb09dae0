/*
 * Holds a scene node together with its parent node as one clipboard entry.
 */
using QUADATO.Harness.Graphics.Geometrics;

namespace QUADATO.Harness.Actuator.Commands.Common
{
    public class ClipboardItem
    {
        public SceneNode Parent;
        public SceneNode Item;

        public ClipboardItem(SceneNode parent, SceneNode item)
        {
            Parent = parent;
            Item = item;
        }
    }
}
