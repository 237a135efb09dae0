/*
 * Abstract base for a plain text occurrence on a drawing, which keeps no text state of its own.
 * Every text property forwards to the R2DText returned by GetRenderable. When there is no
 * renderable, or it is not an R2DText, getters fall back to null, a Default value or
 * ValueHolder.Invalid, and setters do nothing. A value assigned before an R2DText exists is
 * therefore not kept. The class also fixes how it behaves in the relation and action framework:
 * relation actions are suppressed, rotation is disabled by default, scaling stays enabled, and the
 * owning drawing serves as UVP context.
 */
using System.Xml.Serialization;

using QUADATO.Harness.Core;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.StdProviders;
using QUADATO.Harness.Common.Extensions;

using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

//ReSharper disable ArrangeThisQualifier
//ReSharper disable InconsistentNaming
namespace QUADATO.Harness.ProjectCore.Occurrences.Drawing
{
  /// <summary>
  /// Class represents simple text
  /// </summary>
  public abstract class OccNSimpleText : OccBaseNailEntity, ITextOccurrence
  {
    #region TextPosition_VH
    /// <summary>
    /// Exposes the renderable's text-position list. The getter returns null, not an empty list,
    /// when no R2DText is attached, and the setter is then a no-op.
    /// </summary>
    public ValueHolderList TextPosition_VH
    {
      get
      {
        // GetRenderable is queried on every access, so the value always comes from the current
        // renderable rather than a cached one.
        R2DText rtxt = GetRenderable() as R2DText;
        if (rtxt != null)
          return rtxt.TextPosition_VH;
        return null;
      }
      set
      {
        R2DText rtxt = GetRenderable() as R2DText;
        if (rtxt != null)
          rtxt.TextPosition_VH = value;
      }
    }
    #endregion TextPosition_VH

    #region TextUI
    /// <summary>
    /// Returns Text on top of this simple text.
    /// </summary>
    [ApiProperty(ApiName = "Text", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/Text/*", PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.Read)]
    [UvcProperty("TextUI")]
    [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.MultiTextEditor", Name = "pgnText", Description = "pgdText", Category = "pgcGeneral")]
    public string TextUI
    {
      // Returns null when no R2DText is attached, whereas GetText returns an empty string in the
      // same case.
      get
      {
        R2DText rtxt = GetRenderable() as R2DText;
        if (rtxt != null)
          return rtxt.TextUI;
        return null;
      }
      // The assignment is dropped silently when there is no R2DText; nothing is stored on the
      // occurrence.
      set
      {
        R2DText rtxt = GetRenderable() as R2DText;
        if (rtxt != null)
          rtxt.TextUI = value;
      }
    }
    #endregion TextUI

    #region LocationUI
    /// <summary>
    /// Falls back to FlexLocation.Default without a renderable. A write made at that point is
    /// ignored.
    /// </summary>
    [Editable(Name = "pgnLocation", Description = "pgdLocation", Category = "pgcAppearance")]
    public FlexLocation LocationUI
    {
      get
      {
        R2DText rtxt = GetRenderable() as R2DText;
        if (rtxt != null)
          return rtxt.LocationUI;
        return FlexLocation.Default;
      }
      set
      {
        R2DText rtxt = GetRenderable() as R2DText;
        if (rtxt != null)
          rtxt.LocationUI = value;
      }
    }
    #endregion LocationUI

    #region AlignmentUI
    /// <summary>
    /// Returns Alignment of this simple text.
    /// </summary>
    [ApiProperty(ApiName = "Alignment", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/NbTextAlignment/*", PropertyType = "ApiTextAlignment", DataRequest = ApiDataReaderRequest.Read, Style = PropertyStyle.ReadOnly)]
    [Editable(Name = "pgnAlignment", Description = "pgdAlignment", Category = "pgcAppearance")]
    [ForceRefresh]
    public FlexAlignment AlignmentUI
    {
      // Uses a conditional expression instead of an if, but follows the same rule:
      // FlexAlignment.Default when no R2DText exists.
      get
      {
        R2DText renderable = GetRenderable() as R2DText;
        return renderable != null ? renderable.AlignmentUI : FlexAlignment.Default;
      }
      set
      {
        R2DText rtxt = GetRenderable() as R2DText;
        if (rtxt != null)
          rtxt.AlignmentUI = value;
      }
    }
    #endregion AlignmentUI

    #region LineSpacingUI
    /// <summary>
    /// Returns space between lines of the text.
    /// </summary>
    [ApiProperty(ApiName = "LineSpacing", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/LineSpacing/*", PropertyType = "DecimalProperty", DataRequest = ApiDataReaderRequest.Read, Style = PropertyStyle.ReadOnly)]
    [Editable(Name = "pgnTextSpacing", Description = "pgdTextSpacing", Category = "pgcAppearance")]
    [ForceRefresh]
    public FlexSpacing LineSpacingUI
    {
      // Falls back to FlexSpacing.Default when the renderable is absent or is not text.
      get
      {
        R2DText renderable = GetRenderable() as R2DText;
        return renderable != null ? renderable.LineSpacingUI : FlexSpacing.Default;
      }
      set
      {
        R2DText rtxt = GetRenderable() as R2DText;
        if (rtxt != null)
          rtxt.LineSpacingUI = value;
      }
    }
    #endregion LineSpacingUI

    #region FontUI
    /// <summary>
    /// Returns Font in which text is written.
    /// </summary>
    [ApiProperty(ApiName = "Font", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/Font/*", PropertyType = "ApiFont", DataRequest = ApiDataReaderRequest.Read, Style = PropertyStyle.ReadOnly)]
    [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnFont", Description = "pgdFont", Category = "pgcAppearance")]
    public FlexFont FontUI
    {
      // Falls back to FlexFont.Default when no R2DText is attached.
      get
      {
        R2DText renderable = GetRenderable() as R2DText;
        return renderable != null ? renderable.FontUI : FlexFont.Default;
      }
      set
      {
        R2DText rtxt = GetRenderable() as R2DText;
        if (rtxt != null)
          rtxt.FontUI = value;
      }
    }
    #endregion FontUI

    #region TextRotation_VH
    /// <summary>
    /// Returns Rotation of this simple text.
    /// </summary>
    [ApiProperty(ApiName = "TextAngle", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/TextAngle/*", PropertyType = "AngleProperty", DataRequest = ApiDataReaderRequest.Read)]
    [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.n1LabCtrlNBModify", Name = "pgnRotationText2", Description = "pgdRotationText2", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.ANGLE)]
    public ValueHolder TextRotation_VH
    {
      // The fallback is ValueHolder.Invalid rather than null, so this getter's own fallback path
      // never yields null.
      get
      {
        R2DText rtxt = GetRenderable() as R2DText;
        if (rtxt != null)
          return rtxt.TextRotation_VH;
        return QUADATO.Harness.Core.Props.ValueHolder.Invalid;
      }
      set
      {
        R2DText rtxt = GetRenderable() as R2DText;
        if (rtxt != null)
          rtxt.TextRotation_VH = value;
      }
    }
    #endregion TextRotation_VH
    #region Width_VH

    /// <summary>
    /// Delegates straight to the base and adds no behaviour; the same holds for the LinePattern and
    /// Rotation_VH overrides below.
    /// </summary>
    public override ValueHolder Width_VH
    {
      get { return base.Width_VH; }
      set { base.Width_VH = value; }
    }
    #endregion Width_VH

    #region LinePattern_RO

    public override LPattern LinePattern
    {
      get { return base.LinePattern; }
      set { base.LinePattern = value; }
    }
    #endregion LinePattern_RO

    #region Rotation_VH

    public override ValueHolder Rotation_VH
    {
      get { return base.Rotation_VH; }
      set { base.Rotation_VH = value; }
    }
    #endregion Rotation_VH

    #region Constructors
    /// <summary>
    /// Leaves all state to the base class; Drawing is set only by the other constructor.
    /// </summary>
    public OccNSimpleText()
    {
    }

    public OccNSimpleText(Flex2DDrawing drawing)
      : base(drawing)
    {
    }

    #endregion

    #region Protected method
    /// <summary>
    /// Returns true if scale need to be disabled.
    /// </summary>
    protected override bool DisabledScale
    {
      // Always false, so scaling is not disabled for text, even though GetDefaultDisabledActions
      // disables rotation.
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Ignores origRelAct and always returns RelationAction.Nothing, so related changes trigger no
    /// action on this text.
    /// </summary>
    protected override RelationAction GetRelAction(RelationAction origRelAct)
    {
      return RelationAction.Nothing;
    }
    #endregion Protected method

    /// <summary>
    /// Rotate is the only action disabled by default; the text angle stays editable through
    /// TextRotation_VH on the renderable.
    /// </summary>
    public override OccurrenceActionType GetDefaultDisabledActions()
    {
      return OccurrenceActionType.Rotate;
    }

    /// <summary>
    /// Fixed context name that the property grid receives for this occurrence.
    /// </summary>
    public override string GetPropGridUvpContext()
    {
      return "FlexBaseOrganizer";
    }

    /// <summary>
    /// Returns the owning drawing, not the occurrence itself, as the UVP context object.
    /// </summary>
    public override object GetUvpContext()
    {
      return Drawing;
    }

    /// <summary>
    /// Returns Value of this simple text.
    /// </summary>
    public string GetText()
    {
      // Reads the same renderable text as TextUI but falls back to an empty string instead of null
      // when no R2DText is attached.
      R2DText rtxt = GetRenderable() as R2DText;
      if (rtxt != null)
        return rtxt.TextUI;
      return "";
    }

  }
}
