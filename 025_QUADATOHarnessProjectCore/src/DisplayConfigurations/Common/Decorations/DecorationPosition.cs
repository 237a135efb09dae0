namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations
{
    /// <summary>
    /// Define the decoration position 
    /// </summary>
    public enum DecorationPosition
    {
        /// <summary>
        /// top
        /// </summary>
        Top = 0,
        /// <summary>
        /// right
        /// </summary>
        Right = 1,
        /// <summary>
        /// Bottom
        /// </summary>
        Bottom = 2,
        /// <summary>
        /// left
        /// </summary>
        Left = 3,
        /// <summary>
        /// TopLeft
        /// </summary>
        TopLeft = 4,
        /// <summary>
        /// TopRight
        /// </summary>
        TopRight = 5,
        /// <summary>
        /// BottomLeft
        /// </summary>
        BottomLeft = 6,
        /// <summary>
        /// BottomRight
        /// </summary>
        BottomRight = 7,
        /// <summary>
        /// Center (DecorationManager places it with no offset)
        /// </summary>
        Center = 8,
    }
}
