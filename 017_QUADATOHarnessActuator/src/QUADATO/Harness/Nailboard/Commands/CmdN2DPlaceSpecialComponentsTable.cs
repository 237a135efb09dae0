/*
 * Places a table renderable for a special component (splice, resistor, capacitor, fuse or light)
 * into a nailboard or cable drawing. Each CreateOccRndr overload first picks the table occurrence
 * class from the component type and registers it with the drawing. It then builds column
 * definitions from the display configuration and asks the occurrence for content and default
 * column widths. Finally it creates an R2DSpecialComponentsTable, attaches it to the parent node,
 * fits it and links it to the occurrence. The two overloads differ in the source family: nailboard
 * (OccN) components also copy the harness scale rate, while cable-drawing (OccC) components do
 * not. Results are kept in the inherited _occ and _CreatedEntity fields.
 */
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;


namespace QUADATO.Harness.Nailboard.Commands
{
  public class CmdN2DPlaceSpecialComponentsTable : CmdN2DPlaceSpecialComponentsBase
  {
    /// <summary>
    /// Both arguments are passed unchanged to the base constructor.
    /// </summary>
    public CmdN2DPlaceSpecialComponentsTable( Flex2DDrawing drawing, IRenderable parentNode )
      : base( drawing, parentNode ) { }

    /// <summary>Override: 创建操作器。</summary>
    public override OpN2DPlaceToSpecialComponent CreateOperator()
    {
      // The operator gets the same drawing and parent node as this command, and a new one is made
      // on each call.
      return new OpN2DPlaceToSpecialComponent( Drawing, _parentNode );
    }

    /// <summary>Override: 基类方法实现，根据传进来的表格占位点Occurrence生成Table生成指令并返回。</summary>
    /// <param name="occSpecialComponent">表格占位点Occurrence对象</param>
    public override BaseTransform2DVHSyncRenderable CreateOccRndr( OccNSpecialComponentBase occSpecialComponent )
    {
      // The component type selects the concrete table occurrence class; a type outside the five
      // listed cases creates no new occurrence and leaves _occ as it was.
      switch( occSpecialComponent.SpecialComponentType )
      {
        case SpecialComponentTypeOcc.Splice://接头表
          _occ = new OccNSpliceTable( Drawing, occSpecialComponent );
          break;
        case SpecialComponentTypeOcc.Resistor://电阻表
          _occ = new OccNResistorTable( Drawing, occSpecialComponent );
          break;
        case SpecialComponentTypeOcc.Capacitor://电容表
          _occ = new OccNCapacitorTable( Drawing, occSpecialComponent );
          break;
        case SpecialComponentTypeOcc.Fuse://保险丝表
          _occ = new OccNFuseTable( Drawing, occSpecialComponent );
          break;
        case SpecialComponentTypeOcc.Light://灯表
          _occ = new OccNLightTable( Drawing, occSpecialComponent );
          break;
        default:
          break;
      }
      // The table occurrence is registered with the drawing before any content or renderable
      // exists.
      Drawing.AddOccurrence( _occ );
      SpecialComponentsTableCols columns = new SpecialComponentsTableCols( true );

      // Column layout comes from the splice-table column settings of the nailboard's current
      // display configuration.
      columns.InitiateFromTableColumnSettings(
        Nailboard.CurrentDisplayConfiguration.SpliceTable.TableColumnSettings );
      // The cast requires each table occurrence created above to derive from
      // OccNBaseComponentTable; the content is a two-dimensional array, which is why GetLength is
      // used below.
      var cont = ((OccNBaseComponentTable)_occ).GetTableContent( occSpecialComponent, columns );
      var dynamicContent = ((OccNBaseComponentTable)_occ).GetTableContentData();
      // Default column widths are computed from both the static content array and the dynamic
      // content data.
      var colWidths = ((OccNBaseComponentTable)_occ).GetDefaultColWidths( cont, dynamicContent );
      // The offset grows with table size. For content with GetLength(0)=5 and GetLength(1)=4, it
      // is (5*0.02, -4*0.008, 0) = (0.1, -0.032, 0), which points right and down.
      Point3 offset = new Point3( cont.GetLength( 0 ) * 0.02f, -cont.GetLength( 1 ) * 0.008f, 0.0f );
      var settings = new TableSettings();
      // A null name or supplier becomes an empty string, so the table renderable never receives
      // null text.
      var drwName = occSpecialComponent.Name != null ? occSpecialComponent.Name : "";
      var drwSupplier = occSpecialComponent.Supplier != null ? occSpecialComponent.Supplier : "";
      _CreatedEntity = new R2DSpecialComponentsTable( Point3.Zero, offset, cont, drwName, drwSupplier, columns, colWidths, settings, true );
      // If the parent node does not accept the table, null is returned, and the table is neither
      // fitted nor linked to its occurrence.
      if( !_parentNode.Add( _CreatedEntity ) )
      {
        return null;
      }
      ( _CreatedEntity as R2DSpecialComponentsTable ).FitTable();
      _occ.AddRenderable( _CreatedEntity, _parentNode );

      // Only this nailboard overload copies the harness scale rate into Scale_VH; a component
      // without a harness leaves the scale untouched.
      var harness = occSpecialComponent.GetHarness();
      if( harness != null )
      {
        OccAsBaseNailboard.Scale_VH = new ValueHolder( harness.HarnessScale.GetScaleRate() );
      }
      // The cast assumes R2DSpecialComponentsTable is a BaseTransform2DVHSyncRenderable.
      return (BaseTransform2DVHSyncRenderable)_CreatedEntity;
    }

    /// <summary>Override: 基类方法实现，根据传进来的表格占位点Occurrence生成Table生成指令并返回。</summary>
    /// <param name="occSpecialComponent">表格占位点Occurrence对象</param>
    public override BaseTransform2DVHSyncRenderable CreateOccRndr( OccCSpecialComponentBase occSpecialComponent )
    {
      // Cable-drawing components are downcast with as, so a component whose class does not match
      // its declared type reaches the table constructor as null.
      switch( occSpecialComponent.SpecialComponentType )
      {
        case SpecialComponentTypeOcc.Splice://接头表
          _occ = new OccNSpliceTable( Drawing, occSpecialComponent as OccCSplicePoint );
          break;
        case SpecialComponentTypeOcc.Resistor://电阻表
          _occ = new OccNResistorTable( Drawing, occSpecialComponent as OccCResistor );
          break;
        case SpecialComponentTypeOcc.Capacitor://电容表
          _occ = new OccNCapacitorTable( Drawing, occSpecialComponent as OccCCapacitor );
          break;
        case SpecialComponentTypeOcc.Fuse://保险丝表
          _occ = new OccNFuseTable( Drawing, occSpecialComponent as OccCFuse );
          break;
        case SpecialComponentTypeOcc.Light://灯表
          _occ = new OccNLightTable( Drawing, occSpecialComponent as OccCLight );
          break;
        default:
          break;
      }
      Drawing.AddOccurrence( _occ );
      SpecialComponentsTableCols columns = new SpecialComponentsTableCols( true );

      columns.InitiateFromTableColumnSettings(
        CableDrawing.CurrentDisplayConfiguration.SpliceTable.TableColumnSettings );
      var cont = ((OccNBaseComponentTable)_occ).GetTableContent( occSpecialComponent, columns );
      var dynamicContent = ((OccNBaseComponentTable)_occ).GetTableContentData();

      var colWidths = ((OccNBaseComponentTable)_occ).GetDefaultColWidths( cont, dynamicContent );
      // The offset uses the same size-based formula as the nailboard overload.
      Point3 offset = new Point3( cont.GetLength( 0 ) * 0.02f, -cont.GetLength( 1 ) * 0.008f, 0.0f );
      var settings = new TableSettings();
      var drwName = occSpecialComponent.Name != null ? occSpecialComponent.Name : "";
      var draSupplier = occSpecialComponent.Supplier != null ? occSpecialComponent.Supplier : "";
      _CreatedEntity = new R2DSpecialComponentsTable( Point3.Zero, offset, cont, drwName, draSupplier, columns, colWidths, settings, true );
      // As in the nailboard overload, a refused add returns null before fitting or linking; no
      // harness scale is set on this path.
      if( !_parentNode.Add( _CreatedEntity ) )
      {
        return null;
      }
      ( _CreatedEntity as R2DSpecialComponentsTable ).FitTable();
      _occ.AddRenderable( _CreatedEntity, _parentNode );
      return (BaseTransform2DVHSyncRenderable)_CreatedEntity;
    }

    /// <summary>Override. 克隆本Command。</summary>
    /// <returns></returns>
    public override object Clone()
    {
      // The clone is parented to the current view's scene rather than to this command's parent
      // node, and it carries no created occurrence or entity.
      return new CmdN2DPlaceSpecialComponentsTable( Drawing, Drawing.CurrentView.Scene );
    }
  }
}
