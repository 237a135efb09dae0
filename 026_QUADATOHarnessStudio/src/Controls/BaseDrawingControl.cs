using QUADATO.Harness.Designer;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Studio.Controls
{
    /// <summary>
    /// What the 2D drawings' (nailboard, cable drawing) views share with the editors of their display
    /// configurations. The display-configuration editor names it; the drawings show the program's one occurrence icon list (StudioApp
    /// registers the designer's <see cref="OccurrenceIconProvider"/> for every document), so a type's tree icon is
    /// the index that provider gives for it.
    /// </summary>
    public static class BaseDrawingControl
    {
        public static int GetTreeviewImgIndexByType(OCC_TYPE type)
        {
            return new OccurrenceIconProvider().GetTreeViewImgIndexByType(type);
        }
    }
}
