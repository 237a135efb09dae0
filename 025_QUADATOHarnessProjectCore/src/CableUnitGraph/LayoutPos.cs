/*
 * Mutable layout cell made of a column, a row, a side and a begin-node flag; Clone returns a new
 * LayoutPos that carries the column and row.
 */
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using System;
namespace QUADATO.Harness.ProjectCore.CableUnitGraph
{
    public class LayoutPos : ICloneable
    {
        public int Column { get; set; }
        public int Row { get; set; }
        public DirectionEnum Side { get; set; }
        public bool IsSideBeginNode { get; set; }
        public LayoutPos()
        {
            this.IsSideBeginNode = false;
        }
        public object Clone()
        {
            return new LayoutPos { Column = this.Column, Row = this.Row };
        }
    }
}
