/*
 * A table on a drawing, with an ID and full path, a configuration, columns and top and bottom
 * positions held as value holder lists. It can rebind its content, fit itself, reorder columns,
 * update and return its renderable.
 */
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;

namespace QUADATO.Harness.ProjectCore
{
    public interface IDrawingTableOccurrence
    {
        string ID { get; }
        string FullPath { get; }
        TableConfiguration TableConfigurationUI { get; set; }
        TableColumns TableColumns { get; set; }
        void RebindContent();
        ValueHolderList TableBottomPosition_VH { get; set; }
        ValueHolderList TableTopPosition_VH { get; set; }
         void FitTable();

        /// <summary>
        /// Each tuple pairs two integers per reorder step, given as a list of such pairs.
        /// </summary>
        void ReorderColumns(System.Collections.Generic.List<System.Tuple<int, int>> reorderList);
        void UpdateMe();

        IRenderable GetRenderable();
    }
}
