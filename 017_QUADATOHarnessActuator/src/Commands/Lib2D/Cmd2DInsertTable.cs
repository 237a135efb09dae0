/*
 * Inserts a 2D table either directly between preset start and end points or after the user fills a
 * table dialog and then picks the two corner points. Execute builds a default configuration with a
 * single entry of empty cells, then chooses a path. With _placeTableWithoutUserInput set and both
 * points valid, it configures an Op2DInsertTable at once. Otherwise it shows the dialog and, on
 * OK, enables the x/y inputs and creates the operator from the dialog's content. ActOK later feeds
 * typed points into the operator as start (stage 0) and end (stage 1).
 */
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.UIFactory;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Primitives.ActionControls;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
  public class Cmd2DInsertTable : Base2DDrawCommand
  {
    private FlexFont _defFont;
    /// <summary>
    /// Both points start as Point3.Invalid. The direct placement path is taken only when both have
    /// been set to valid points and _placeTableWithoutUserInput is true.
    /// </summary>
    protected Point3 _startPoint = Point3.Invalid;
    protected Point3 _endPoint = Point3.Invalid;
    protected bool _placeTableWithoutUserInput;
    /// <summary>
    /// False until the dialog is confirmed. While it is false, CreateExposedActionList returns an
    /// empty list, so the direct path shows no x/y inputs.
    /// </summary>
    private bool _showacts;
    #region declaration of actions
    private Action _actlblx;
    private Action _actlbly;
    private Action _acttxtx;
    private Action _acttxty;
    private Action _actbtnok;
    #endregion

    private float _xval;
    private float _yval;

    /// <summary>
    /// Default grid size. Cell arrays are created as [_colsCount, _rowsCount], for example [4, 3]
    /// for four columns and three rows of empty strings.
    /// </summary>
    protected int _rowsCount = 3, _colsCount = 4;

    #region constructors
    public Cmd2DInsertTable(IGraphicsControl GraphicsControl, IRenderable Parent) : this(GraphicsControl, Parent, LibrarySettings.Instance.DefaultTextFont2D) { }

    public Cmd2DInsertTable(IGraphicsControl GraphicsControl, IRenderable Parent, FlexFont defaultFont) : base(GraphicsControl, Parent)
    {
      _defFont = defaultFont;
    }
    #endregion

    public override void Execute()
    {
      base.Execute();

      #region get table data
      // The wait cursor covers only building the default configuration and is reset before any
      // dialog opens.
      _graphicsControl.Cursor = Cursors.WaitCursor;
      List<TableConfiguration> tableConfigurations = new List<TableConfiguration>()
      { new TableConfiguration(new string[_colsCount, _rowsCount], null, "", "", 
          new TableSettings(_defFont, FlexColor.Black.CreateInvertedIfRequired(BackgroundColor)), false, false, false, false)
      };

      _graphicsControl.Cursor = Cursors.Default;
      #endregion

      // This path needs no dialog: it builds an empty grid of the default size and sets both
      // corners from the preset points.
      if (_placeTableWithoutUserInput && _startPoint.IsValid() && _endPoint.IsValid())
      {
        _OpDraw = new Op2DInsertTable(_graphicsControl, _parentNode);
        ((Op2DInsertTable)_OpDraw).SetTable(new string[_colsCount, _rowsCount], string.Empty, string.Empty, new TableSettings(_defFont, FlexColor.Black.CreateInvertedIfRequired(BackgroundColor)), new float[0]);
        _OpDraw.ObjectCreated += new OpCreateObjectEventHandler(Cmd2DCommand_ObjectCreated);
        _OpDraw.StageFinished += new OpStageFinishedEventHandler(Cmd2DCommand_StepFinished);
        _OpDraw.OperatorBreak += new OpBreak(Cmd2DCommand_KillMe);

        ((Op2DInsertTable)_OpDraw).SetStartPoint(_startPoint);
        ((Op2DInsertTable)_OpDraw).SetEndPoint(_endPoint);
      }
      else
      {
        #region create Dialog to ask for width and height
        IfrmInsertTable frmTableDimensions = _graphicsControl.UserControlFactory_Create<IfrmInsertTable>(UIObject.frm_Lib2D_InsertTable, tableConfigurations);
        #endregion
        if (frmTableDimensions != null && frmTableDimensions.ShowDialog() == DialogResult.OK)
        {
          // _showacts is set before ExposedMainActions is cleared and DoShowActions runs, so any
          // action list built from here on includes the x/y inputs.
          _showacts = true;
          ExposedMainActions = null;
          DoShowActions();

          _OpDraw = new Op2DInsertTable(_graphicsControl, _parentNode);
          ((Op2DInsertTable)_OpDraw).SetTable(frmTableDimensions.Content, frmTableDimensions.Caption, frmTableDimensions.Note, frmTableDimensions.GetTableSettings(), new float[0]);
          _OpDraw.ObjectCreated += new OpCreateObjectEventHandler(Cmd2DCommand_ObjectCreated);
          _OpDraw.StageFinished += new OpStageFinishedEventHandler(Cmd2DCommand_StepFinished);
          _OpDraw.OperatorBreak += new OpBreak(Cmd2DCommand_KillMe);
        }
        else
        {
          // A null dialog, or any result other than OK, ends the command without creating an
          // operator.
          Break();
        }
      }
    }

    #region overrides
    public override object Clone()
    {
      // The copy uses the two-argument constructor, so the default font, the preset points and the
      // placement flag are not carried over.
      return new Cmd2DInsertTable(_graphicsControl, _parentNode);
    }

    protected override List<ActionControlBase> CreateExposedActionList()
    {
      List<ActionControlBase> exposedActions = new List<ActionControlBase>();

      if (_showacts)
        AddPolarActions(exposedActions, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);

      return exposedActions;
    }
    protected override void SetUpActions()
    {
      CreatePolarActions(ref _actlblx, ref _acttxtx, ref _actlbly, ref _acttxty, _xval, _yval);
      CreateConfirmButton(ref _actbtnok);

      base.SetUpActions();
    }
    protected override string LrsKeyBase
    {
      get { return "csdTable"; }
    }

    protected override void ActTxtX_Execute(object sender, System.EventArgs e)
    {
      TryConvertToDistance(_acttxtx);
    }

    protected override void ActTxtY_Execute(object sender, System.EventArgs e)
    {
      TryConvertToDistance(_acttxty);
    }

    protected override void ActOK_Execute(object sender, System.EventArgs e)
    {
      switch (Stage)
      {
        case 0:
          if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
          {
            ((Op2DInsertTable)_OpDraw).SetStartPoint(_EnterPoint);
          }
          break;
        case 1:
          if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
          {
            ((Op2DInsertTable)_OpDraw).SetEndPoint(_EnterPoint);
          }
          break;
      }
    }
    #endregion
  }
}
