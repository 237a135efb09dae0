/*
 * Places a nail at a fixed position and ties it to a given control point. Execute runs the base
 * Execute and then CreateNail, which builds either a standard nail or a nail from a loaded symbol.
 * Next it sets the position, adds the nail to the drawing with its relations and layer, and
 * finishes. CreatedNail and _CreatedEntity are shared state between these steps: CreateNail fills
 * them and the later steps use them. CreatedNail is also public so callers can read the result.
 */
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DInsertNailDynamic : BaseN2DPlaceCommand
    {
        readonly OccNControlPoint _controlPoint;
        readonly Point3 _position;

        /// <summary>
        /// Set by whichever creation path CreateNail takes, and readable by callers after
        /// execution.
        /// </summary>
        public OccNNail CreatedNail { get; private set; }

        public CmdN2DInsertNailDynamic(FlexNailboard nailboard, OccNControlPoint controlPoint, Point3 position) : base(nailboard, nailboard.CurrentView.Scene)
        {
            _controlPoint = controlPoint;
            _position = position;
        }

        public override void Execute()
        {
            base.Execute();

            // On failure, CreateNail has already called Finish and set FINISHED_UNSUCCESSFUL, so
            // Execute just returns.
            if (!CreateNail())
                return;

            SetNailPosition();
            AssignNailToNailboard();

            Finish();
        }

        public override object Clone()
        {
            return new CmdN2DInsertNailDynamic(Nailboard, _controlPoint, _position);
        }

        /// <summary>
        /// creates one of two possible stored nail data occurrences
        /// </summary>
        /// <returns>true if successfully created, false otherwise</returns>
        private bool CreateNail()
        {
            // The standard nail is used when the settings ask for it or when no symbol ID is set.
            // Otherwise a symbol nail is attempted.
            if (Nailboard.Settings.NailStyleIsStandard || Nailboard.Settings.NailSymbolId.isEmpty())
                CreateStandardNail();
            else
            {
                // If the symbol is unavailable, the command ends unsuccessfully. The status is set
                // after Finish so it holds the unsuccessful value.
                if (!Nailboard.IsNailSymbolAvailable)
                {
                    Finish();
                    _cmdStatus = CommandStatus.FINISHED_UNSUCCESSFUL;
                    return false;
                }

                LoadNailSymbol();
                // _CreatedEntity is null when the loaded graphics are not a
                // BaseTransform2DVHSyncRenderable.
                if (_CreatedEntity == null)
                {
                    Finish();
                    _cmdStatus = CommandStatus.FINISHED_UNSUCCESSFUL;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// creates nail with standard settings
        /// </summary>
        private void CreateStandardNail()
        {
            CreatedNail = new OccNNail(Nailboard);
            // Built at the origin. The real placement comes later in SetNailPosition as a
            // translation.
            _CreatedEntity = new R2DNail(Point3.Zero, (float)Nailboard.Settings.NailSize.NumVal);
            _parentNode.Add(_CreatedEntity);
            CreatedNail.AddRenderable(_CreatedEntity, _parentNode);
        }

        /// <summary>
        /// creates nail with loaded symbol
        /// </summary>
        private void LoadNailSymbol()
        {
            // Loads the graphics for the configured view from the symbol's GUID and version, then
            // attaches them under the parent node.
            CreatedNail = new OccNNail(Nailboard, Nailboard.Settings.NailSymbolId.GUID, Nailboard.Settings.NailSymbolId.Version);
            _drawing.AddOccurrence(CreatedNail);
            CreatedNail.LoadGraphics(Nailboard.Settings.NailViewId);
            CreatedNail.AttachGraphics(_parentNode);
            CreatedNail.FinalizeLoadGraphic();
            _CreatedEntity = CreatedNail.GetRenderable() as BaseTransform2DVHSyncRenderable;
        }

        private void SetNailPosition()
        {
            // Places the nail by translation, which covers both creation paths.
            _CreatedEntity.Translation = _position.ToVector3();
            RenderControl();
        }

        /// <summary>
        /// assigns Nail to Nailboard and creates relations
        /// </summary>
        private void AssignNailToNailboard()
        {
            _drawing.AddOccurrence(CreatedNail);
            // The control point is the master and the nail the derived occurrence, using the
            // drawing's default relation actions for DrawingToDrawing.
            Nailboard.AddOccOccRelation(_controlPoint, CreatedNail, RelationType.DrawingToDrawing, 0, Nailboard.GetRelActs(RelationType.DrawingToDrawing));

            OccNHarness harness = _controlPoint.GetHarness();
            // The derivation root relation is added only when the control point belongs to a
            // harness. Otherwise only the direct relation exists.
            if (harness != null)
            {
                Nailboard.AddDrawingDerivationRootRelation(harness, CreatedNail, _controlPoint);
            }

            CreatedNail.AssignLayer();
        }
    }
}
