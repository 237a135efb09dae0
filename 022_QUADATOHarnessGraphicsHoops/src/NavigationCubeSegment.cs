/*
 * Identifies a part of a navigation cube: None, six sides, twelve edges and eight corners, 27
 * values in all. Values are implicit from zero, so reordering members changes their numbers.
 */
namespace QUADATO.Harness.Graphics.Hoops
{
   internal enum NavigationCubeSegment
   {
      None,
      TopSide,
      BottomSide,
      BackSide,
      FrontSide,
      RightSide,
      LeftSide,
      FrontRightEdge,
      RightBackEdge,
      BackLeftEdge,
      LeftFrontEdge,
      FrontTopEdge,
      TopBackEdge,
      BackBottomEdge,
      BottomFrontEdge,
      RightTopEdge,
      TopLeftEdge,
      LeftBottomEdge,
      BottomRightEdge,
      FrontTopRightCorner,
      RightTopBackCorner,
      BackTopLeftCorner,
      LeftTopFrontCorner,
      FrontRightBottomCorner,
      RightBackBottomCorner,
      BackLeftBottomCorner,
      LeftFrontBottomCorner
   }
}
