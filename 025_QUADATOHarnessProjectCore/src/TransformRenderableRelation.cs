using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// The renderable end of an occurrence-renderable (Graphics) relation: the counterpart of
    /// <see cref="OccurrenceRelation"/> in FlexBaseOrganizer's RelOcc_Rend list.
    /// </summary>
    [System.Serializable]
    [QUADATO.Harness.Common.Persistence.SerializedClass("rndrel")]
    public class TransformRenderableRelation : QUADATO.Harness.Core.Relations.BaseRelation
    {
        public TransformRenderableRelation() : base()
        {
        }

        public TransformRenderableRelation(string id, QUADATO.Harness.Core.RelationType type)
            : base(id, type)
        {
        }

        /// <summary>
        /// Looks the renderable up by ID in the renderable registry on every call; null if it is gone.
        /// </summary>
        public override object GetObject()
        {
            return RenderableConfig.Find(_ID);
        }

        protected override QUADATO.Harness.Core.Relations.BaseRelation CreateCloneInstance()
        { return new TransformRenderableRelation(); }
    }
}
