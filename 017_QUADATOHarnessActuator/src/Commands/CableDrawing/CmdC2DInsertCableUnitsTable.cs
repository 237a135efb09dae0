/*
 * Provides the cable-units table variant of the shared table-insertion command. The base class
 * drives the insertion and calls back here to create an OccCCableUnitsTable occurrence and to read
 * its text content, cell data and default column widths. It then builds an R2DCCableUnitsTable
 * renderable from those values. The content, data and width lookups cast _occ to
 * OccCCableUnitsTable, so they need _occ to hold such a table.
 */
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing;

public class CmdC2DInsertCableUnitsTable : CmdN2DInsertTableBase
{
	public CmdC2DInsertCableUnitsTable(Flex2DDrawing cableDrawing, IRenderable parentNode)
		: base(cableDrawing, parentNode)
	{
	}

	public CmdC2DInsertCableUnitsTable(Flex2DDrawing cableDrawing, Point3 position)
		: base(cableDrawing, position)
	{
	}

	public override object Clone()
	{
		// The copy is always built through the parent-node constructor, even when this instance
		// was created from a position.
		return new CmdC2DInsertCableUnitsTable(Nailboard, _parentNode);
	}

	protected override string GetLrsKeyForDesc(int stage)
	{
		return "csdPlaceDrawing";
	}

	protected override BaseGraphOcc CreateTable(Flex2DDrawing drawing)
	{
		return new OccCCableUnitsTable(drawing);
	}

	protected override string[,] GetTableContent()
	{
		return ((OccCCableUnitsTable)_occ).GetTableContent();
	}

	protected override object[,] GetTableContentData()
	{
		return ((OccCCableUnitsTable)_occ).GetTableContentData();
	}

	protected override float[] GetColumnWidths(string[,] content, object[,] contentData)
	{
		return ((OccCCableUnitsTable)_occ).GetDefaultColWidths(content, contentData);
	}

	protected override TableColumns GetColumns(bool init)
	{
		return new CableUnitsTableCols(init);
	}

	protected override string GetCaption()
	{
		return Singleton<UserTranslation>.Instance["CableDrawing", "CableUnitsTableCaption"];
	}

	protected override IRenderable GetRenderable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption, string note, TableColumns columns, float[] widths, TableSettings tsets, bool register)
	{
		// Only bottomPosition, content, caption, columns and widths are used; the table is
		// anchored at Point3.Zero with an empty note. Columns pass through an `as` cast, so any
		// columns object that is not CableUnitsTableCols arrives as null.
		return new R2DCCableUnitsTable(Point3.Zero, bottomPosition, content, caption, "", columns as CableUnitsTableCols, widths, true);
	}
}
