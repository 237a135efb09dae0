/*
 * Shared base for tables that list parts linked to one master occurrence. Subclasses supply the
 * rows and the linked master; this class sorts and lays out the rows, places the table by a start
 * quadrant, and moves the table's link when its master is replaced. GetLeftTopPoint reads the
 * quadrant set through InitQuadrant, and RelinkMe relies on GetLinkedMaster to know which
 * occurrence the table currently follows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using Core = QUADATO.Harness.Core;
using Graphics = QUADATO.Harness.Graphics;
using Math = QUADATO.Harness.MathLib;
using Primitives = QUADATO.Harness.Primitives;
using Tools = QUADATO.Harness.ProjectCore.Tools;

namespace QUADATO.Harness.ProjectCore.Occurrences.Drawing
{
    /// <summary>
    /// Common base class for OccNProps and OccNAccessories table classes.
    /// </summary>
    public abstract class OccNBasePartTable : Nailboard.OccNCommonTable
    {
        /// <summary>
        /// Not serialized, so after loading it holds 0 and GetLeftTopPoint falls back to the base
        /// placement.
        /// </summary>
        [NonSerialized]
        private int _initQuadrant;

        #region Spi

        protected abstract void Initialize(BaseOccurrence occ);
        protected abstract string[,] GetTableContent(BaseOccurrence selOccurrence, Graphics.Renderables.Lib2D.TableColumns cols, int sortCol, Graphics.Renderables.Lib2D.SortedOrder sortOrder);
        public abstract BaseOccurrence GetLinkedMaster();

        #endregion

        #region Construction

        protected OccNBasePartTable()
        {
        }

        protected OccNBasePartTable(FlexNailboard nailboard, string idw, string name)
            : base(nailboard, idw, name)
        {
        }

        protected OccNBasePartTable(Organization.FlexCableDrawing drawing, string idw, string name)
            : base(drawing, idw, name)
        {
        }

        #endregion

        #region Public methods

        public void InitQuadrant(int quadrant)
        {
            _initQuadrant = quadrant;
        }

        protected string[,] FinalizeTableContent(Graphics.Renderables.Lib2D.TableColumns cols, int sortCol, Graphics.Renderables.Lib2D.SortedOrder sortOrder,
                                                     List<string[]> rows, int colsCnt)
        {
            // A sortCol of -1 keeps the rows in the order they were given.
            if (sortCol != -1)
            {
                rows.Sort(new Tools.CompareRow(sortCol, sortOrder));
            }

            // Header
            if (TableConfigurationUI != null)
            {
                // The header is added after sorting, so it never takes part in the sort; with
                // HeaderOnBtm it follows the rows, otherwise it comes first.
                if (TableConfigurationUI.TSettings.HeaderOnBtm)
                {
                    rows.Add(cols.GetHeader());
                }
                else
                {
                    rows.Insert(0, cols.GetHeader());
                }
            }

            // Fill result table 
            string[,] rowsCols = new string[colsCnt, rows.Count];
            // The result is indexed [column, row]; each row must hold at least colsCnt entries, or
            // indexing throws IndexOutOfRangeException.
            for (int row = 0; row < rows.Count; row++)
            {
                for (int c = 0; c < colsCnt; c++)
                    rowsCols[c, row] = rows[row][c];
            }

            return rowsCols;
        }

        // Old version always call with no sorted
        public string[,] GetTableContent(BaseOccurrence occConn, Graphics.Renderables.Lib2D.TableColumns cols)
        {
            // -1 is the value FinalizeTableContent treats as unsorted, and 0 is the default
            // SortedOrder value.
            return GetTableContent(occConn, cols, -1, 0);
        }

        public override void Create2DRenderable(Graphics.Renderables.Common.IRenderable parentRndr, Graphics.Operators.ZOrderManager zorderMan)
        {
        }

        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            base.ApplyDisplayConfiguration(style);
            Tools.BaseDrawing.TableUtilities.SetTableConfiguration(this, style.PartAccessoriesTable);
            // FitTable runs after the part accessories table settings are applied, so the fit uses
            // the new configuration.
            FitTable();
        }

        #endregion

        #region Overridden methods

        protected override Math.Point3 GetLeftTopPoint(Math.Point3 center, float xSize, float ySize)
        {
            Math.Point3 oldTl = base.GetLeftTopPoint(center, xSize, ySize);
            // Quadrants 1 and 3 put the top-left at the center, and 2 and 4 shift it left by the
            // width; center (10, 5) with xSize 4 gives (6, 5, 0). Any other value keeps the base
            // result.
            switch (_initQuadrant)
            {
                case 1:
                case 3:
                    return center;
                case 2:
                case 4:
                    return new Math.Point3(center.X - xSize, center.Y, 0f);
                default:
                    return oldTl;
            }
        }

        public override bool RelinkMe(List<OccBaseNailboard> newOccs, OccNBasePoint oldPt, OccNBasePoint newPt)
        {
            BaseOccurrence mstrOcc = GetLinkedMaster();
            // Only masters that are derived drawing occurrences can be relinked.
            if (!(mstrOcc is IDerivedDrawingOccurrence oldOcc))
            {
                return false;
            }

            // A replacement is matched by IDW first, then by equal Name and LibID.
            IDerivedDrawingOccurrence newOcc = newOccs.OfType<IDerivedDrawingOccurrence>().FirstOrDefault(conn => conn.IDW == oldOcc.IDW) ?? newOccs.OfType<IDerivedDrawingOccurrence>().FirstOrDefault(conn => conn.Name == oldOcc.Name && conn.LibID == oldOcc.LibID);
            if (newOcc == null)
            {
                return false;
            }

            // The base relink runs before the relations change, so a failure there leaves the old
            // master relation in place.
            if (!base.RelinkMe(newOccs, oldPt, newPt))
            {
                return false;
            }

            Nailboard.RemoveOccRelations(oldOcc as BaseOccurrence, this);
            Nailboard.AddOccOccRelation((BaseOccurrence)newOcc, this, Core.RelationType.Connection, 0, new List<Core.RelationAction>(), true);

            // The table keeps its own name unless it matched the old master's name, ignoring case,
            // in which case it takes the new master's name.
            if (String.Equals(oldOcc.Name, _name, StringComparison.CurrentCultureIgnoreCase))
            {
                _name = newOcc.Name;
            }

            return true;
        }

        #endregion
    }
}
