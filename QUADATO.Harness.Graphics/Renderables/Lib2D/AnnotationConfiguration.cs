using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>
    /// How an annotation is framed and how its leader ends: the frame's shape and visibility, the
    /// end symbol and its size (a value with a unit).
    /// </summary>
    [SerializedClass("annotationConfig")]
    public class AnnotationConfiguration
    {
        public AnnotationConfiguration() : this(AnnotationFrameType.aftRectangle, true, AnnotationEndType.aetNone, 0f, 0) { }

        public AnnotationConfiguration(AnnotationFrameType frameType, bool frameVisible, AnnotationEndType endType, float endSize, UNIT unit)
            : this(frameType, frameVisible, endType, endSize, (int)unit) { }

        public AnnotationConfiguration(AnnotationFrameType frameType, bool frameVisible, AnnotationEndType endType, float endSize, int unit)
        {
            FrameType = frameType;
            FrameVisible = frameVisible;
            EndType = endType;
            EndSizeVH = new ValueHolder(endSize, unit);
        }

        [Serialized("frameType")]
        public AnnotationFrameType FrameType { get; set; }

        [Serialized("frameVisible")]
        public bool FrameVisible { get; set; }

        [Serialized("endType")]
        public AnnotationEndType EndType { get; set; }

        /// <summary>Size of the end symbol with its unit.</summary>
        [Serialized("endSize")]
        public ValueHolder EndSizeVH { get; set; }

        /// <summary>The number of <see cref="EndSizeVH"/>.</summary>
        public float EndSize => EndSizeVH == null ? 0f : (float)EndSizeVH.NumVal;

        public AnnotationConfiguration Clone()
        {
            var copy = (AnnotationConfiguration)MemberwiseClone();
            copy.EndSizeVH = EndSizeVH?.Clone();
            return copy;
        }
    }
}
