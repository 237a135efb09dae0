/*
 * Builds a 3D annotation in the designer. The base construction command drives an operator; when
 * the operator reports a created annotation renderable, this class wraps it in an annotation
 * occurrence, adds it to the workspace, links it to the object it targets and finishes. Created
 * occurrences are kept in a list, so undo can snapshot the annotation's relations and remove the
 * occurrences, and redo can re-add them and restore that snapshot. The undone flag decides
 * cleanup: Dispose destroys created objects only after an undo, while Break destroys them
 * unconditionally. The font comes from the workspace's default label font.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Lib3D;
using static QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers;
using QUADATO.Harness.Actuator.Operators.Lib3D.Construction;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Command for 3D annotations construction.
    /// </summary>
    public class CmdD3DConstructAnnotation : Cmd3DConstructAnnotation 
    {
        #region * - Protected members

        /// <summary>
        /// Modified occurrences.
        /// </summary>
        protected List<BaseOccurrence> _occurrences;

        /// <summary>
        /// relations snapshot
        /// </summary>
        protected Dictionary<BaseOccurrence, RelSnapshot> _RelSnapshot;

        /// <summary>
        /// Annotation occurrence.
        /// </summary>
        protected OccAnnotation _ann;

        /// <summary>
        /// parent organizer
        /// </summary>
        protected FlexDesigner _organizer;

        #endregion
        #region * - Constructors & destructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="workspace">Workspace instance.</param>
        /// <param name="parentNode">parent node</param>
        /// <param name="helper">helper type</param>
        /// <param name="environment">environment for command</param>
        public CmdD3DConstructAnnotation(FlexDesigner workspace, IRenderable parentNode, HelperTypes helper, CmdRunEnv environment)
            : base(workspace.CurrentView, parentNode, helper, environment)
        {
            // The workspace is kept separately from the view passed to the base, because
            // occurrences and relations are added and removed through it.
            _organizer = workspace;
            // Starts empty; the created-object handler appends each annotation, and undo, redo and
            // cleanup replay the list.
            _occurrences = new List<BaseOccurrence>();
        }

        #endregion
        #region * - Public methods

        /// <summary>
        /// Execute command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
        }

        /// <summary>
        /// Command finished.
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            // The parent node is cleared only after the base finish has run.
            _parentNode = null;
        }

        #endregion

        #region * - Protected methods

        #region * Helper methods

        /// <summary>
        /// Create command for annotation construction.
        /// </summary>
        /// <returns>command instance.</returns>
        public override Op3DConstructAnnotation CreateOperator()
        {
            // The size text and the bold, italic and underline flags are seeded from the same
            // settings font that is passed to the operator. This makes the actions show the style
            // the annotation will be created with.
            var settingsFont = GetSettingsFont();
            actSize.Text = settingsFont.Size.ToString();
            _bold = settingsFont.Bold;
            _italic = settingsFont.Italic;
            _underlined = settingsFont.Underlined;
            return new Op3DConstructAnnotation(_graphicsControl, _parentNode, HelperType, settingsFont, false);
        }

        #endregion

        #region * ICommand implementation

        /// <summary>
        /// Event handler for Command operator - 
        /// another annotation was created.
        /// </summary>
        /// <param name="sender">event sender.</param>
        /// <param name="e">event arguments.</param>
        protected override void CmdConstruct_ObjectCreated(object sender, Graphics.Operators.OpCreateEventArgs<IRenderable> e)
        {
            _CreatedEntity = e.CreatedObject;

            R3DAnnotation rr3da = e.CreatedObject as R3DAnnotation;

            // The cast result is used without a null check, so the operator must only report
            // R3DAnnotation objects here.
            rr3da.Register();

            //Create annotation
            _ann = new OccAnnotation(_organizer);
            // An annotation is independent when it has no target link, or when the link does not
            // resolve in the node's loading context. Only dependent annotations get relations
            // below.
            _ann.Independent = (rr3da.TargetLink == null) || !rr3da.TargetLink.IsValid(rr3da.Node.LoadingContext);

            // The occurrence joins the organizer before any relation is made to it.
            _organizer.AddOccurrence(_ann); //add to organizer

            if (!_ann.Independent)
            {
                //connect with logical object
                BaseOccurrence bo = _organizer.GetOccurrenceByRndr(rr3da.TargetLink.GetLink(_organizer.CurrentView.LoadingContext));
                // A sub-part target is replaced by its parent part, so the annotation is related
                // to the whole part.
                if (bo is OccSubPart occSubPart)
                {
                    bo = occSubPart.GetParentPart();
                }

                // If the link resolves to no occurrence, the annotation stays unrelated even
                // though it was marked dependent.
                if (bo != null)
                {
                    _organizer.AddOccOccRelation(bo, _ann, RelationType.master, 0, RelationActionDefaults.Annotation);

                    // For point-like targets (end, non-oriented control, shared and flat points),
                    // the annotation is also slaved to the first master of the point that
                    // implements IControlPath, giving it a second master. That second relation
                    // does not pass the annotation relation defaults.
                    if (Utils.IsTypeof<OccEndPoint>(bo) || Utils.IsTypeof<OccNonOrientedControlPoint>(bo) ||
                        Utils.IsTypeof<OccSharedPoint>(bo) || Utils.IsTypeof<OccFlatPoint>(bo))
                    {
                        BaseOccurrence boh = _organizer.GetMasterOccsFirstIs<IControlPath>(bo);
                        if (boh != null)
                        {
                            _organizer.AddOccOccRelation(boh, _ann, RelationType.master, 0);
                        }
                    }
                }
            }
            // Recorded so that undo, redo and cleanup can replay it.
            _occurrences.Add(_ann);

            // Graphics are attached only after the relations are set up. The command then finishes
            // at once, so one command run creates one annotation.
            _ann.AddRenderable(rr3da);
            _ann.AttachGraphics();
            Finish();
        }

        /// <summary>
        /// Undo effect of command.
        /// </summary>
        public override void Undo()
        {
            // The snapshot is taken before the occurrences are removed, so it still captures the
            // annotation's relations for redo.
            _RelSnapshot = new Dictionary<BaseOccurrence, RelSnapshot>();
            _RelSnapshot = _organizer.CreateRelationSnaphotOcc(_ann, _RelSnapshot);
            foreach (BaseOccurrence bo in _occurrences)
            {
                // Graphics are detached before each occurrence leaves the organizer.
                bo.DetachGraphics();
                _organizer.RemoveOccurrence(bo);
            }
            base.Undo();
            // Marks the created objects as no longer in the workspace, so Dispose will destroy
            // them.
            _unDone = true; 
        }

        /// <summary>
        /// Repeating of command. 
        /// </summary>
        public override void Redo()
        {
            _graphicsControl.SelectSet.Clear(); // doesn't stick after UnDo/ReDo

            // Redo mirrors undo in reverse: occurrences are re-added with their graphics, then the
            // relation snapshot taken during undo is restored.
            foreach (BaseOccurrence bo in _occurrences)
            {
                _organizer.AddOccurrence(bo);
                bo.AttachGraphics();
            }
            // Relies on Undo having run first, since _RelSnapshot is assigned only there.
            _organizer.RestoreRelationSnapshotOcc(_RelSnapshot);
            base.Redo();
            // Clearing the flag means a later Dispose leaves the re-added annotation in the
            // workspace.
            _unDone = false;
        }

        /// <summary>
        /// Finish command.
        /// </summary>
        public override void Dispose()
        {
            // Passing false destroys objects only if the command ended undone; an annotation from
            // a completed command stays in the workspace.
            DestroyAllCreatedObjects(false);
            _occurrences = null;
            base.Dispose();
        }

        /// <summary>
        /// Break command.
        /// </summary>
        public override void Break()
        {
            // Break forces destruction, so an interrupted command does not leave its annotation
            // behind.
            DestroyAllCreatedObjects(true);
            base.Break();
        }

        /// <summary>
        /// Destroy all objects.
        /// </summary>
        /// <param name="force">force destroy created annotations.</param>
        private void DestroyAllCreatedObjects(bool force)
        {
            // Example: after Execute then Undo, _unDone is true and Dispose removes and disposes
            // the annotation. After Execute, Undo and then Redo it is false, and Dispose leaves
            // the annotation alone.
            if (this._unDone || force)
            {
                if (_occurrences != null)
                {
                    foreach (BaseOccurrence bo in _occurrences)
                    {
                        _organizer.RemoveOccurrence(bo);
                        bo.Dispose();
                    }
                }
                if (_ann != null)
                {
                    _organizer.RemoveOccurrence(_ann);
                    _ann.Dispose();
                }
            }
        }

        /// <summary>
        /// Return cloned object of command.
        /// </summary>
        /// <returns>Cloned object of command.</returns>
        public override object Clone()
        {
            // The clone takes the workspace's current scene as its parent node, because Finish
            // clears the stored parent node.
            return new CmdD3DConstructAnnotation(_organizer, _organizer.CurrentView.Scene, HelperType, RuntimeEnvironment);
        }
        #endregion

        #endregion

        #region * - Protected methods
        /// <summary>
        /// Gets settigns font.
        /// </summary>
        /// <returns>Settings font.</returns>
        protected override MathLib.Styling.FlexFont GetSettingsFont()
        {
            // CreateOperator copies this font into the actions and passes it to the operator.
            return _organizer.Settings.DefaultLabelFont;
        }

        /// <summary>
        /// Set up font object.
        /// </summary>
        /// <param name="font">New object font.</param>
        protected override void SetFontToObject(MathLib.Styling.FlexFont font)
        {
            base.SetFontToObject(font);
            // Before an annotation has been created, _ann is null and only the base applies the
            // font.
            if (_ann != null)
            {
                _ann.Font = font;
            }

        }
        #endregion
    }
}
