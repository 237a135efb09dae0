using QUADATO.Harness.Graphics.Renderables.Nailboard;
using System;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib.Styling;

using Control = System.Windows.Forms.Control;


namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{

    /// <summary>
    /// Represents a 2D grid with an individual number of column and rows.
    /// </summary>
    /// <example>
    /// The following code sample creates a new 2D grid occurrence,
    /// and sets its properties.
    /// <code language="CSharp">
    /// static void Main() {
    ///   try {
    ///     Document doc = Application.View.ActiveDocument;
    ///     if (doc == null)
    ///       return;
    ///     // create a new grid occurrence in active document
    ///     OccNbGrid grid = new OccNbGrid(doc.GridLayer);
    ///     // prepare two point
    ///     System.Drawing.PointF p1 = new System.Drawing.PointF(10.0f, 30.0f);
    ///     System.Drawing.PointF p2 = new System.Drawing.PointF(40.0f, 50.0f);
    ///     // set grid point positions
    ///     grid.Point1Position = new Transform2DProperty&lt;LengthProperty&gt;(Transform2D.MakeTranslation(p1.X, p1.Y));
    ///     grid.Point2Position = new Transform2DProperty&lt;LengthProperty&gt;(Transform2D.MakeTranslation(p2.X, p1.Y));
    ///     grid.Point3Position = new Transform2DProperty&lt;LengthProperty&gt;(Transform2D.MakeTranslation(p1.X, p2.Y));
    ///     grid.Point4Position = new Transform2DProperty&lt;LengthProperty&gt;(Transform2D.MakeTranslation(p2.X, p2.Y));
    ///     // set its column and row divide
    ///     grid.Dividing1UI = 4;
    ///     grid.Dividing2UI = 3;
    ///   } catch (Exception exc) {
    ///     MessageBox.Show("Exception: " + exc.Message);
    ///   }
    /// }
    /// </code>
    /// </example>    
    [SerializedClass("o2_grid")]
    [ApiClass(ApiName = "OccNbGrid", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [ApiClass(ApiName = "OccCdGrid", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [ApiIgnorePropertiesAttribute(IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration" })]
    [Serializable]
    public class OccNGrid : OccBaseNailEntity
  {
    #region Properties

    /// <summary>
    /// Position of the upper left corner of the rectangle.
    /// </summary>
    /// <remarks>
    /// This property allows getting or setting values in the following
    /// units: <see cref="UNIT_CLASS.LENGTH"/>.
    /// </remarks>
    [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnPoint1", Description = "pgdPoint1", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.IncludeSubProperties)]
    [ApiProperty(ApiName = "Point1Position", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Point1Position/*", PropertyType = "Transform2DProperty<LengthProperty>", DataRequest = ApiDataReaderRequest.Occurrence, Style = PropertyStyle.ReadOnly)]  
    [ForceRefresh]    
    public ValueHolderList Point1_VH {
      // Each read looks up the renderable again rather than caching it, so the value always comes
      // from whatever graphic the occurrence holds now. If that graphic is missing or is not an
      // R2DGrid, the corner reads as null.
      get {
        R2DGrid grid = GetRenderable() as R2DGrid;
        return ((null != grid) ? grid.Point1_VH : null);
      }
      // If there is no R2DGrid, the new value is dropped silently. Nothing is stored on the
      // occurrence, so a value set before the renderable exists is lost.
      set {
        R2DGrid grid = GetRenderable() as R2DGrid;
        if (null != grid)
          grid.Point1_VH = value;
      }
    }

    /// <summary>
    /// Position of the upper right corner of the rectangle.
    /// </summary>
    /// <remarks>
    /// This property allows getting or setting values in the following
    /// units: <see cref="UNIT_CLASS.LENGTH"/>.
    /// </remarks>
    [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnPoint2", Description = "pgdPoint2", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.IncludeSubProperties)]
    [ApiProperty(ApiName = "Point2Position", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Point2Position/*", PropertyType = "Transform2DProperty<LengthProperty>", DataRequest = ApiDataReaderRequest.Occurrence, Style = PropertyStyle.ReadOnly)]  
    [ForceRefresh]    
    public ValueHolderList Point2_VH {
      // The upper right corner reads as null when the renderable is missing or of another type.
      // Callers must allow for null, not only for an empty list.
      get {
        R2DGrid grid = GetRenderable() as R2DGrid;
        return ((null != grid) ? grid.Point2_VH : null);
      }
      // This setter is a no-op without an R2DGrid, as with the other corners. The four corners are
      // set one by one and are not checked against each other here.
      set {
        R2DGrid grid = GetRenderable() as R2DGrid;
        if (null != grid)
          grid.Point2_VH = value;
      }
    }

    /// <summary>
    /// Position of the lower left corner of the rectangle.
    /// </summary>
    /// <remarks>
    /// This property allows getting or setting values in the following
    /// units: <see cref="UNIT_CLASS.LENGTH"/>.
    /// </remarks>
    [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnPoint3", Description = "pgdPoint3", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.IncludeSubProperties)]
    [ApiProperty(ApiName = "Point3Position", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Point3Position/*", PropertyType = "Transform2DProperty<LengthProperty>", DataRequest = ApiDataReaderRequest.Occurrence, Style = PropertyStyle.ReadOnly)]  
    [ForceRefresh]    
    public ValueHolderList Point3_VH {
      // The lower left corner is read from the current R2DGrid, or is null when there is none.
      get {
        R2DGrid grid = GetRenderable() as R2DGrid;
        return ((null != grid) ? grid.Point3_VH : null);
      }
      // The value is forwarded only to an R2DGrid. With any other renderable it is discarded.
      set {
        R2DGrid grid = GetRenderable() as R2DGrid;
        if (null != grid)
          grid.Point3_VH = value;
      }
    }

    /// <summary>
    /// Position of the lower right corner of the rectangle.
    /// </summary>
    /// <remarks>
    /// This property allows getting or setting values in the following
    /// units: <see cref="UNIT_CLASS.LENGTH"/>.
    /// </remarks>
    [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnPoint4", Description = "pgdPoint4", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.IncludeSubProperties)]
    [ApiProperty(ApiName = "Point4Position", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Point4Position/*", PropertyType = "Transform2DProperty<LengthProperty>", DataRequest = ApiDataReaderRequest.Occurrence, Style = PropertyStyle.ReadOnly)]  
    [ForceRefresh]    
    public ValueHolderList Point4_VH {
      // The lower right corner is read from the current R2DGrid, or is null when there is none.
      get {
        R2DGrid grid = GetRenderable() as R2DGrid;
        return ((null != grid) ? grid.Point4_VH : null);
      }
      // The value is forwarded only to an R2DGrid. With any other renderable it is discarded.
      set {
        R2DGrid grid = GetRenderable() as R2DGrid;
        if (null != grid)
          grid.Point4_VH = value;
      }
    }


    /// <summary>
    /// Number of columns.
    /// </summary>
    [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nIntLabCtrlNB", Name = "pgnDividing1", Description="pgdDividing1", Category = "pgcGeneral")]
    [ApiProperty(ApiName = "Columns", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Columns/*", PropertyType = "UnsignedIntegerProperty", DataRequest = ApiDataReaderRequest.Occurrence, Style = PropertyStyle.ReadOnly)]
    public int Dividing1UI {
      // A missing grid reads as 0 columns, which cannot be told apart from a grid that really
      // holds 0.
      get {
        R2DGrid grid = GetRenderable() as R2DGrid;
        return ((null != grid) ? grid.Dividing1UI : 0);
      }
      // The column count goes to the grid unchecked. The scripting interface calls it unsigned,
      // but this int setter does not reject negatives.
      set {
        R2DGrid grid = GetRenderable() as R2DGrid;
        if (null != grid)
          grid.Dividing1UI = value;
      }
    }

    /// <summary>
    /// Number of rows.
    /// </summary>
    [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nIntLabCtrlNB", Name = "pgnDividing2", Description = "pgdDividing2", Category = "pgcGeneral")]
    [ApiProperty(ApiName = "Rows", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Rows/*", PropertyType = "UnsignedIntegerProperty", DataRequest = ApiDataReaderRequest.Occurrence, Style = PropertyStyle.ReadOnly)]
    public int Dividing2UI {
      // As with columns, a missing grid reads as 0 rows.
      get {
        R2DGrid grid = GetRenderable() as R2DGrid;
        return ((null != grid) ? grid.Dividing2UI : 0);
      }
      // The row count is passed through as-is. Any range rule is left to R2DGrid.
      set {
        R2DGrid grid = GetRenderable() as R2DGrid;
        if (null != grid)
          grid.Dividing2UI = value;
      }
    }

    #endregion

    #region Object Creation/Deletion

    /// <summary>
    /// Constructor used by the serialization manager. Do not use!
    /// </summary>
    public OccNGrid() {
    }

    /// <summary>
    /// Creates a new 2D grid occurrence in a selected container.
    /// </summary>
    /// <param name="drawing">Drawing to create the grid in.</param>
    public OccNGrid(Flex2DDrawing drawing) :
      base(drawing) {
      // The type tag is set only on this path. The parameterless constructor leaves it to the
      // loaded document, so new grids must be created through this constructor.
      _type = OCC_TYPE.nGRID;
    }

    #endregion

    #region Overridden Properties and Functions

    /// <summary>
    /// See <see cref="QUADATO.Harness.ProjectCore.OccurrenceBase.DisabledScale"/>.
    /// </summary>
    protected override bool DisabledScale {
      // Returning false leaves scaling enabled for grids.
      get { return false; }
    }

    /// <summary>
    /// Calculate RelationAction for grid, because its only one Point which has fully determined positions (X,Y,Z).
    /// But Because Grid is generated again evry time document is load we have to change the relaction,
    /// to avoid eliminiting overlaped entity
    /// </summary>
    protected override RelationAction GetRelAction(RelationAction origRelAct) {
      // ReplaceOnPosition is narrowed to RemoveOutsideFromSelection. Every other action, including
      // ones already less strict, becomes RemoveOverlappedFromSelection. This keeps a grid that is
      // rebuilt on load from being removed as an overlap of itself.
      switch (origRelAct) {
        case RelationAction.ReplaceOnPosition:
          return RelationAction.RemoveOutsideFromSelection;
        default:
          return RelationAction.RemoveOverlappedFromSelection;
      }
    }

    #endregion      

    
  }
}
