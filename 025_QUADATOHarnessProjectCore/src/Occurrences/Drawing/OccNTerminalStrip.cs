/*
 * Drawing occurrence that stands for a terminal strip. The constructor that takes an
 * OccTerminalStrip copies its ID, name and properties into OccBaseNailWork. Both constructors then
 * mark the tree node visible and set the type to nTERMINALSTRIP. Line pattern, width and colour
 * are plain auto-properties, and the read-only variants return those same values. Translation,
 * rotation, scaling, deletion, copying, visibility, zoom and flips are disabled by default.
 * Create2DRenderable adds no graphics.
 */
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System.Xml.Serialization;
using QUADATO.Harness.Core.Collections;

//ReSharper disable ArrangeThisQualifier
namespace QUADATO.Harness.ProjectCore.Occurrences.Drawing
{
  [SerializedClass("o2_tstrip")]
  [Serializable]
  public class OccNTerminalStrip : OccBaseNailWork, IUVP2DOccTerminalStrip
  {
    #region LinePattern
    public override LPattern LinePattern { get; set; }


    /// <summary>
    /// Reads the settable LinePattern each time, so it always matches that property.
    /// </summary>
    public override LPattern LinePattern_RO
    {
      get
      {
        return LinePattern;
      }
    }
    #endregion LinePattern

    #region Width_VH
    public override ValueHolder Width_VH { get; set; }


    /// <summary>
    /// Mirrors Width_VH on every read; there is no separate stored value.
    /// </summary>
    public override ValueHolder Width_VH_RO
    {
      get
      {
        return Width_VH;
      }
    }
    #endregion Width_VH

    #region Color
    public override FlexColor Color { get; set; }
    #endregion Color

    #region Constructors

    public OccNTerminalStrip()
    {
      // default is visible
      Init();
    }

    /// <summary>
    /// terminalStrip is dereferenced in the base call, so a null argument throws
    /// NullReferenceException before the body runs.
    /// </summary>
    public OccNTerminalStrip(Flex2DDrawing drawing, OccTerminalStrip terminalStrip)
      : base(drawing, terminalStrip.ID, terminalStrip.Name, terminalStrip.Properties)
    {
      // default is visible
      Init();
    }

    /// <summary>
    /// Runs after the base constructor, so these two assignments override any tree visibility or
    /// type the base set.
    /// </summary>
    private void Init()
    {
      _treeNodeVisible = true;
      _type = OCC_TYPE.nTERMINALSTRIP;
    }
    #endregion Constructors

    #region Public Methods
    /// <summary>
    /// Ten action flags are ORed together; only actions outside this set remain available by
    /// default.
    /// </summary>
    public override OccurrenceActionType GetDefaultDisabledActions()
    {
      return OccurrenceActionType.Translate | OccurrenceActionType.Rotate | OccurrenceActionType.Scale | OccurrenceActionType.Quality |
  OccurrenceActionType.Delete | OccurrenceActionType.Visibility | OccurrenceActionType.ZoomTo | OccurrenceActionType.FlipVertical |
  OccurrenceActionType.FlipHorizontal | OccurrenceActionType.Copy;
    }

    /// <summary>
    /// Empty override: nothing is created or attached under parentRndr, and zorderMan is not used.
    /// </summary>
    public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
    {
    }
    #endregion Public Methods
  }
}
