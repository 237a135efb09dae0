/*
 * Lists view directions: Undefined at 0, six single-face views from 1 to 6, twelve two-face views
 * from 7 to 18, eight three-face corners from 19 to 26, Iso at 27, and three named isometric views
 * from 28 to 30. Inserting a member in the middle shifts every later value.
 */
namespace QUADATO.Harness.Core
{
    public enum ViewMode
    {
        /// <summary>
        /// default(ViewMode) is Undefined.
        /// </summary>
        Undefined,
        Top,
        Bottom,
        Back,
        Front,
        Right,
        Left,
        FrontRight,
        RightBack,
        BackLeft,
        LeftFront,
        FrontTop,
        TopBack,
        BackBottom,
        BottomFront,
        RightTop,
        TopLeft,
        LeftBottom,
        BottomRight,
        FrontTopRight,
        RightTopBack,
        BackTopLeft,
        LeftTopFront,
        FrontRightBottom,
        RightBackBottom,
        BackLeftBottom,
        LeftFrontBottom,
        Iso,
        // Iso views that 025's preview camera (FlexDesigner.CreatePreviewCamera) asks for and no member above means:
        BottomRightFrontIsometric,
        BottomRightTopIsometric,
        BottomRightSideIsometric

    }
}
