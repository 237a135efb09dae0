using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Graphics.Renderables.Lib2D;

namespace QUADATO.Harness.Actuator.Commands.Common2D
{
	/// <summary>
	/// CmdN2DPlaceConnTable 
	/// This command is used for placing a connector table on the nailboard view
	/// inherit from CmdN2DPlaceTableBase
	/// </summary>
	public class CmdN2DPlaceConnTable : CmdN2DPlaceTableBase
    {
        /// <summary>
        /// the constructor of CmdN2DPlaceConnTable
        /// </summary>
        /// <param name="drawing"></param>
        /// <param name="parentNode"></param>
		public CmdN2DPlaceConnTable(Flex2DDrawing drawing, IRenderable parentNode)
            : base(drawing, parentNode)
        {

        }

        /// <summary>
        /// only clone the command without installed properties
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The clone is built on the current view's scene rather than the original parent node,
            // so it places into whichever view is active when it runs.
            return new CmdN2DPlaceConnTable(Drawing, Drawing.CurrentView.Scene);
        }

        /// <summary>
        /// create connector table occurrence relating to nailboard or wiring diagram
        /// </summary>
        /// <param name="drawing"></param>
        /// <param name="occ"></param>
        /// <param name="occPt"></param>
        /// <returns></returns>
		public override OccNCommonTable GetNewNailTableOcc(FlexNailboard drawing, BaseOccurrence occ, OccNBasePoint occPt)
		{
			// Returns null when the chosen occurrence is not connectable in 2D, so callers must be
			// ready for no table occurrence.
			OccNCommonTable result = null;
			if (occ is IConnectableOccurrence2D connectableOccurrence2D)
			{
				result = new OccNConnectorTable(drawing, connectableOccurrence2D);
			}
			return result;
		}

        /// <summary>
        /// create connector table occurrence relating to nailboard or wiring diagram
        /// </summary>
        /// <param name="drawing"></param>
        /// <param name="occ"></param>
        /// <param name="occPt"></param>
        /// <returns></returns>
		public override OccNCommonTable GetNewCDTableOcc(FlexCableDrawing drawing, BaseOccurrence occ, OccCPoint occPt)
		{
			// A selection that is not an OccCConnectableObject is passed on as null rather than
			// rejected here.
			return new OccNConnectorTable(drawing, occ as OccCConnectableObject);
		}

        /// <summary>
        /// get table colume settings for connector
        /// </summary>
        /// <returns></returns>
		public override TableColumns GetNewTableColumns()
		{
			// Connector columns are created with events assigned, matching the column set that
			// GetNewTableRndr casts back to ConnectorTableCols.
			return new ConnectorTableCols(assignEvent: true);
		}

        /// <summary>
        /// get connector table
        /// </summary>
        /// <param name="bottomPosition"></param>
        /// <param name="content"></param>
        /// <param name="caption"></param>
        /// <param name="note"></param>
        /// <param name="cols"></param>
        /// <param name="colWidths"></param>
        /// <param name="settings"></param>
        /// <param name="register"></param>
        /// <returns></returns>
		public override R2DTable GetNewTableRndr(Point3 bottomPosition, string[,] content, string caption, string note, TableColumns cols, float[] colWidths, TableSettings settings, bool register)
		{
			// The cols argument must be a ConnectorTableCols or the cast throws. The register
			// argument is ignored and the table is always registered.
			return new R2DConnectorTable(MathLib.Point3.Zero, bottomPosition, content, caption, note, (ConnectorTableCols)cols, colWidths, settings, true);
		}
    }
}
