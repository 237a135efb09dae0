using QUADATO.Harness.MathLib.Lists;

namespace QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings {
    /// <summary>
    /// Data class with a loop's inner and outer shapes represented by a list of points.
    /// </summary>
    public class LoopOutlines {
        /// <summary>
        /// List of points of outer loop.
        /// </summary>        
        public Point3List OuterOutline { get; set; }
        /// <summary>
        /// List of points of inner loop. 
        /// </summary>
        public Point3List InnerOutline { get; set; }

        /// <summary>
        /// Gets information about loop <see cref="LoopOutlines"/> shape in relation to graphical representation.
        /// </summary>
        /// <returns> True if <see cref="LoopOutlines"/> has inner and outer shape suitable for graphical representation, otherwise false. </returns>
        public bool IsValid => OuterOutline != null
            && InnerOutline != null
            && OuterOutline.Count > 0
            && InnerOutline.Count > 0;
    }
}
