using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using System.Linq;
using QUADATO.Harness.Actuator.Operators.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Common2D
{
	/// <summary>
	/// CmdN2DPlacePartAccessoryTable 
	/// This command is used for placing a PartAccessory table on the nailboard view
	/// inherit from CmdN2DPlaceTableBase
	/// </summary>
	public class CmdN2DPlacePartAccessoryTable : CmdN2DPlaceTableBase
    {

        /// <summary>
        /// the constructor of CmdN2DPlacePartAccessoryTable
        /// </summary>
        /// <param name="drawing"></param>
        /// <param name="parentNode"></param>
        public CmdN2DPlacePartAccessoryTable(Flex2DDrawing drawing, IRenderable parentNode)
            : base(drawing, parentNode)
        {

        }

        /// <summary>
        /// create occurrence and renderable for placing PartAccessory table when Nailboard occurrence chosen
        /// </summary>
        /// <param name="occ"></param>
        /// <param name="occPt"></param>
        /// <param name="selSymbol"></param>
        /// <returns></returns>
		public override BaseTransform2DVHSyncRenderable CreateOccRndr(OccBaseNailboard occ, OccNBasePoint occPt, string selSymbol)
		{
			// The selected nailboard occurrence becomes null here if it is not an OccBaseNailWork.
			_occ = new OccNPartAccessoryTable(Nailboard, occ as OccBaseNailWork, occPt);
			// The harness is taken from the placement point, not from the selected occurrence as
			// in the base class.
			_Harness = occPt.GetHarness();
			// The note comes from the new table occurrence, so it is read after _occ is assigned
			// above.
			return CreateOccRndrCommon(occ, ((OccNPartAccessoryTable)_occ).GetNote());
		}

        /// <summary>
        /// create occurrence and renderable for placing PartAccessory table when CableDrawing occurrence chosen
        /// </summary>
        /// <param name="occ"></param>
        /// <param name="occPt"></param>
        /// <param name="selSymbol"></param>
        /// <returns></returns>
		public override BaseTransform2DVHSyncRenderable CreateOccRndr(BaseOccurrence occ, OccCGraphBase occPt, string selSymbol)
		{
			// A connectable object gets its own constructor. Any other selection is treated as a
			// derived graph object, and becomes null if it is not one.
			if (occ is OccCConnectableObject cod)
			{
				_occ = new OccNPartAccessoryTable(CableDrawing, cod, occPt as OccCPoint);
			}
			else
			{
				_occ = new OccNPartAccessoryTable(CableDrawing, occ as OccCGraphDerrivedBase, occPt as OccCPoint);
			}
			return CreateOccRndrCommon(occ, ((OccNPartAccessoryTable)_occ).GetNote());
		}

        /// <summary>
        /// come up with renderable
        /// </summary>
        /// <param name="selOccurrence"></param>
        /// <param name="note"></param>
        /// <returns></returns>
		private BaseTransform2DVHSyncRenderable CreateOccRndrCommon(BaseOccurrence selOccurrence, string note)
		{
			// The occurrence is added to the drawing before its renderable exists, so it stays in
			// the drawing even if adding the renderable fails below.
			_drawing.AddOccurrence(_occ);
			PartAccessoryCols cols = new PartAccessoryCols(assignEvent: true);
			// Columns follow the part-accessory table settings of the current display
			// configuration, not the connector table settings used by the base class.
			cols.InitiateFromTableColumnSettings(Drawing.CurrentDisplayConfiguration.PartAccessoriesTable.TableColumnSettings);
			string[,] tableContent = ((OccNPartAccessoryTable)_occ).GetTableContent(selOccurrence, cols);
			object[,] tableContentData = ((OccNPartAccessoryTable)_occ).GetTableContentData();
			float[] defaultColWidths = ((OccNPartAccessoryTable)_occ).GetDefaultColWidths(tableContent, tableContentData);
			// The start size grows with the content dimensions: GetLength(0)=5 and GetLength(1)=4
			// give (0.1, -0.032, 0). FitTable later adjusts the layout.
			Point3 bottomPosition = new Point3(tableContent.GetLength(0) * 0.02f, -tableContent.GetLength(1) * 0.008f, 0f);
			// Unlike connector tables, part-accessory tables always show a caption and a note.
			TableSettings settings = new TableSettings
			{
				UseCaption = true,
				UseNote = true
			};
			_CreatedEntity = new R2DPartAccessoryTable(MathLib.Point3.Zero, bottomPosition, tableContent, ((OccNPartAccessoryTable)_occ).GetCaption(), note, cols, defaultColWidths, settings, register: true);
			// If the parent node refuses the table, null is returned and the caller treats the
			// placement as failed.
			if (!_parentNode.Add(_CreatedEntity))
			{
				return null;
			}
			((R2DPartAccessoryTable)_CreatedEntity).FitTable();
			// The renderable is linked to the occurrence only after it is in the scene and fitted.
			_occ.AddRenderable(_CreatedEntity, _parentNode);
			// The scale value is set only when the selection is a nailboard occurrence. Cable
			// drawing selections leave it unchanged.
			if (selOccurrence is OccBaseNailboard selectedNailboard)
			{
				OccAsBaseNailboard.Scale_VH = new ValueHolder(selectedNailboard.GetHarness().HarnessScale.GetScaleRate());
			}
			return (R2DPartAccessoryTable)_CreatedEntity;
		}

        /// <summary>
        /// create part accessory table occurrence relating to nailboard or wiring diagram
        /// </summary>
        /// <param name="drawing"></param>
        /// <param name="occ"></param>
        /// <param name="occPt"></param>
        /// <returns></returns>
		public override OccNCommonTable GetNewNailTableOcc(FlexNailboard drawing, BaseOccurrence occ, OccNBasePoint occPt)
		{
			// A selection that is not an OccBaseNailWork is passed as null.
			return new OccNPartAccessoryTable(drawing, occ as OccBaseNailWork, occPt);
		}

        /// <summary>
        /// create part accessory table occurrence relating to nailboard or wiring diagram
        /// </summary>
        /// <param name="drawing"></param>
        /// <param name="occ"></param>
        /// <param name="occPt"></param>
        /// <returns></returns>
		public override OccNCommonTable GetNewCDTableOcc(FlexCableDrawing drawing, BaseOccurrence occ, OccCPoint occPt)
		{
			// A selection that is not an OccCGraphDerrivedBase is passed as null.
			return new OccNPartAccessoryTable(drawing, occ as OccCGraphDerrivedBase, occPt);
		}

        /// <summary>
        /// get table colume settings for part accessory
        /// </summary>
        /// <returns></returns>
		public override TableColumns GetNewTableColumns()
		{
			return new PartAccessoryCols(assignEvent: true);
		}

        /// <summary>
        /// get part accessory table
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
			// The cols argument must be a PartAccessoryCols or the cast throws. The register
			// argument is ignored and true is always passed.
			return new R2DPartAccessoryTable(MathLib.Point3.Zero, bottomPosition, content, caption, note, (PartAccessoryCols)cols, colWidths, settings, true);
		}

        /// <summary>
        /// get op for creating table
        /// </summary>
        /// <returns></returns>
		protected override OpN2DPlaceToPoint GetNewOp()
		{
			// Part-accessory placement uses its own point operator in place of the base one.
			return new OpN2DPlaceAccessoryToPoint(Drawing, _parentNode);
		}

        /// <summary>
        /// only clone the command without installed properties
        /// </summary>
        /// <returns></returns>
		public override object Clone()
		{
			// The clone takes the current view's scene as its parent, not the original parent
			// node.
			return new CmdN2DPlacePartAccessoryTable(Drawing, Drawing.CurrentView.Scene);
		}
    }
}
