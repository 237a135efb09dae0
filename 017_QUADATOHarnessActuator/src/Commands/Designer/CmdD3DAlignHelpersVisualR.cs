using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
	/// <summary>
	/// Base command for aligning keypoints/keytails/keylines, with ghost visualization.
	/// </summary>
	public abstract class CmdD3DAlignHelpersVisualR : BaseRecordableOccCommand
	{
		/// <summary>
		/// Correct command description for LRS.
		/// </summary>
		protected abstract string DescriptionKey { get; }


        #region Fields
        /// <summary>
        /// Renderable that will be moved.
        /// </summary>
        protected ITransformRenderable _masterOfSelectedRenderable;
		/// <summary>
		/// Occurrence that belongs to _masterOfSelectRenderable.
		/// </summary>
		protected BaseGraphOccWsp _occurrenceToAlign;
		/// <summary>
		/// Transformation of the selected render before the work begins.
		/// </summary>
		protected Matrix4 _originalTransformation;
		/// <summary>
		/// Transformation of the selected render at the end.
		/// </summary>
		protected Matrix4 _finalTransformation;
		/// <summary>
		/// Used to execute transformation at the end as a command.
		/// </summary>
		protected CmdOccMultiCmdHandler _multiCommandHandler;
		/// <summary>
		/// Set by EngageHighlightFilter, so the highlight settings are pushed at most once per
		/// command even though the filter is engaged in both phases; RestoreHighlightFilter pops
		/// only when it is set and then clears it.
		/// </summary>
		private bool _highlightSetPushed;
		/// <summary>
		/// The list of renderables that will be highlighted from the beginning. Updated at each phase of the initialization particularly.
		/// </summary>
		protected List<IRenderable> _toFilter;
		/// <summary>
		/// All helper graphics data.
		/// </summary>
		private List<SceneNode> _allRelevantNodes;
		/// <summary>
		/// Transformation of the preview render before the work begins.
		/// </summary>
		protected Matrix4 _originalGhostNodeTransformation;
        /// <summary>
        /// Transformation of the preview render at the end.
        /// </summary>
        protected Matrix4 _finalGhostNodeTransformation;

        /// <summary>
        /// Ghost graphics data.
        /// </summary>
        protected SceneNode _ghostNode;
        /// <summary>
        /// Backing field for ConstructionNode; the organizer constructor assigns it directly, the
        /// ghost methods go through the property.
        /// </summary>
        private SceneNode _constructionNode;

        /// <summary>
        /// Graphics data bound with this command (TECH and INDICATIVE graphics).
        /// </summary>
        protected SceneNode ConstructionNode
        {
            get => _constructionNode;
            set => _constructionNode = value;
        }

        /// <summary>
        /// Number of the request that has been processed.
        /// </summary>
        public int Phase { get; private set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Empty constructors used for type-testing.
        /// </summary>
        protected CmdD3DAlignHelpersVisualR()
        {
            // invalid transformation at the beginning
            _originalTransformation = Matrix4.Invalid;
            // Both stay Matrix4.Invalid until InitializeTransformation or ComputeTransformation
            // runs, so ComputeTransformation's IsValid check fails for a command whose first pick
            // never happened.
            _finalTransformation = Matrix4.Invalid;

            // and invalid rotation of the ghost
            _originalGhostNodeTransformation = Matrix4.Invalid;
            // Stays Invalid when SummonGhosts finds no relevant nodes, which makes every later
            // ComputeTransformation return false and keeps the ghost hidden.
            _finalGhostNodeTransformation = Matrix4.Invalid;
        }

		/// <summary>
		/// Usual constructor.
		/// </summary>
		/// <param name="org">Designer organizer.</param>
        protected CmdD3DAlignHelpersVisualR(FlexBaseDesigner org) : this()
        {
            // The organizer must be set before View is read on the next line.
            SetOrganizer(org);
            // The cast below yields null when View is not a GraphicsControl_New, and dereferencing
            // it then throws.
            ConstructionParent  = View.ConstructionVolWYSIWYG;
            // 1. setup data
            // visual aids construction node
            _constructionNode = (View as GraphicsControl_New).ConstructionVolWYSIWYGNode;
			// reset visual aids buffer
			_toFilter = new List<IRenderable>();
			// start with phase zero
			Phase = 0;
        }

		/// <summary>
		/// Usual constructor.
		/// </summary>
		/// <param name="ctrl">Graphic control.</param>
		protected CmdD3DAlignHelpersVisualR(IGraphicsControl ctrl) : base(ctrl)
		{
		}
        #endregion

        #region Phases

        /// <summary>
        /// Builds the second-phase highlight set and the list of nodes the ghost duplicates;
        /// requires _masterOfSelectedRenderable, so it runs after InitializeTransformation.
        /// </summary>
        protected void SetHighlightFilter()
        {
            // Null when the renderable's occurrence is not a BaseGraphOccWsp; it is still passed
            // to CmdD3DTransform.
            var occToAlign = _org.GetOccurrenceByRndr(_masterOfSelectedRenderable) as BaseGraphOccWsp;
            // Selected occurrences will transfer their renderable data to the new geometry
            var cmd = new CmdD3DTransform(_org as FlexDesigner, occToAlign, Vector3.Ones, TransformTypeDesigner.Translation, true, false, true);
            // The transform command is built only to reuse its selection rules, so the ghost shows
            // exactly what the real move will carry along.
            List<BaseGraphOcc> selectedOccList = cmd.GetSelectedOccurrences();
            if (!selectedOccList.Any())
            {
                // After Restart the method stops; a null _allRelevantNodes tells the caller to stop too.
                FlexMessageBox.Info(FlexMessageBox.Buttons.OK, "Commands", "infoBreakByAnchor");
                _allRelevantNodes = null;
                Restart();
                return;
            }

            // Key points are excluded from the ghost, and only BaseRenderable_New entries
            // contribute nodes; Union drops an occurrence's own renderable if a child already
            // listed it.
            _allRelevantNodes = selectedOccList.SelectMany(bgo =>
                                  bgo.Children.Where(c => c.TransferSelection || c is OccPin || c is OccEndPointLeadingPart || c is OccPointLeadingPart).OfType<BaseGraphOcc>().Select(c => c.GetRenderable()).Union(bgo.GetRenderable().ToOneItemArray()))
                                .Where(r => r is BaseRenderable_New && !(r is R3DKeyPoint)).Select(r => (r as BaseRenderable_New).Node).ToList();

			// refresh visual aids buffer
			_toFilter.Clear();

            // create subtree of HS and its predecessors.
            _toFilter.AddRange(selectedOccList.SelectMany(bgo =>
                               bgo.Children.OfType<BaseGraphOcc>().Prepend(bgo)
                                  .Select(c => c.GetRenderable())
                                  .SelectMany(rnd => rnd.ChildrenFlat().Prepend(rnd))));

            // get second phase visual aids
            AddToHighlightFilterForTheSecondPhase();
            // handle highlight filter
            EngageHighlightFilter();
        }

        /// <summary>
        /// Restores the default highlight filter settings.
        /// </summary>
        protected void RestoreHighlightFilter()
        {
            // Pops only settings this command pushed, and clears _highlightSetPushed afterwards.
            if (!_highlightSetPushed) return;
            View.HighLightSet.PopSettings();
            _highlightSetPushed = false;
        }
        #endregion

        #region Ghost handling
        /// <summary>
        /// Creates and puts all the ghost graphics under the construction grahics node. NOTE that the construction graphics node is hidden!
        /// </summary>
        protected void SummonGhosts()
        {
            // helpers are all parts of the selected occurrences as is done by the transform command
            _ghostNode = CreateSceneNodeNonScaled("CmdD3DAlignHelpersVisualR_ghost", Vector3.Zero, Vector3.Zero);

            // no subnodes no ghost
            if (_ghostNode == null) return;

            // add it to the TECH construction node
            ConstructionNode.SubNodes.Add(_ghostNode);

            // record starting transformation
            _originalGhostNodeTransformation = _ghostNode.GetNetMatrixWithoutScale();

            // hide construction graphics
            ConstructionNode.IsVisible = false;
        }

        /// <summary>
        /// Removes the ghosts and shows the construction graphics.
        /// </summary>
        protected void ExpellGhosts()
        {
            // show construction graphics
            ConstructionNode.IsVisible = true;

            // Only the ghost's children are disposed; when the ghost is a single
            // SceneNodeDuplicate with no subnodes, the construction node keeps it.
            if (_ghostNode?.SubNodes != null)
            {
                // Disposal finishes before Clear so no duplicate stays attached to a disposed
                // node.
                for (int i = 0; i < _ghostNode.SubNodes.Count; i++)
                    _ghostNode.SubNodes[i].Dispose();

                _ghostNode.SubNodes.Clear();
                // Clears everything under the construction node, not just the ghost, because the
                // ghost was the node added there.
                ConstructionNode.SubNodes.Clear();
            }
        }

        /// <summary>
        /// Returns null for an empty selection, a bare duplicate for one node, or a container of
        /// duplicates for several; the caller treats null as "no ghost".
        /// </summary>
        private SceneNode CreateSceneNodeNonScaled(string name, Vector3 translation, Vector3 rotation)
        {
            // empty selections are not taken into account
            if (_allRelevantNodes.Count < 1) return null;

            // handle the case when the user selects exactly one pin, path etc
            if (_allRelevantNodes.Count == 1)
            {
                // A single duplicate gets no container, so its own Matrix is what the ghost moves.
                return new SceneNodeDuplicate(_allRelevantNodes[0].LoadingContext)
                {
                    // no scaling must be transfered to the ghosts!
                    RenderableType = RENDERABLE_TYPE.RENDERABLE_TYPE_NONSCALED,
                    DuplicatedNode = _allRelevantNodes[0],
                    Name = name,
                    Translation = translation,
                    Orientation = rotation

                };

            }

            // create container node for the duplicated nodes
            SceneNode node = SceneNode.CreateNewNode(_allRelevantNodes[0].LoadingContext);
            // set visual aid node parameters
            node.Name = name;

            // no scaling must be transfered to the ghosts!!
            node.RenderableType = RENDERABLE_TYPE.RENDERABLE_TYPE_NONSCALED;
            // Only the container is placed; the children keep default placement so they follow it
            // as a group.
            node.Translation = translation;
            node.Orientation = rotation;

            // for each relevant node
            // create a subnode duplicate that is static (doesnt belong to geometry), named geom
            // add it to the container node subnodes
            node.SubNodes.AddRange(_allRelevantNodes.Select(n => new SceneNodeDuplicate(n.LoadingContext)
            {
                // no scaling must be transfered to the ghosts!
                RenderableType = RENDERABLE_TYPE.RENDERABLE_TYPE_NONSCALED,
                DuplicatedNode = n,
                Name = name + "_" + n.Name
            }));

            return node;
        }

        /// <summary>
        /// Make a ghost visible and move the designed one to the same location but invisible
        /// </summary>
        /// <param name="inputData">Data that holds the currently designed renderable</param>
        protected virtual void InitializeTransformation(object inputData)
        {
            // 1. Preinitialize data
            // get the occurrence cross-checking _masterOfSelectedRenderable
            _occurrenceToAlign = _org.GetOccurrenceByRndr(_masterOfSelectedRenderable) as BaseGraphOccWsp;

            // get initial transformation of the keypoint 
            _originalTransformation = _masterOfSelectedRenderable.Transform.Matrix;
        }

        /// <summary>
        /// Ignores a null pick and leaves Phase at zero, so the first request stays open.
        /// </summary>
        protected void FirstPhaseCallback(object inputData)
        {
            if (inputData != null)
            {
                // Get necessary data for later manipulations
                InitializeTransformation(inputData);

                // Highlight only affected objects
                SetHighlightFilter();
                if (_allRelevantNodes == null) return;

                // Create ghost graphics, override graphics of other objects
                SummonGhosts();

                // Refresh WYSIWIG
                RenderControl();

                // Phase counts only completed first picks; nothing in this class decreases it.
                Phase++;
            }
        }

        /// <summary>
        /// Apply the changes on the clicked occurrence and remove the ghost
        /// </summary>
        /// <param name="inputData">Data that holds the final position of the found anchor</param>
        protected void SecondPhaseCallback(object inputData)
        {
            // An invalid or unusable target pick leaves the command open in the second phase.
            if (ComputeTransformation(inputData))
            {
                // Highlight is restored before Finish because Finish only removes the ghost.
                ApplyTransformCommand(_finalTransformation);
                RestoreHighlightFilter();
                Finish();
            }
        }
        /// <summary>
        /// Just make the ghost move along with the mouse
        /// </summary>
        /// <param name="inputData">Data that holds the final position of the found anchor</param>
        protected void SecondPhaseImmediateCallback(object inputData)
        {
            // Called on every cursor move, so it only moves the ghost; the model is changed only
            // by SecondPhaseCallback.
            if (ComputeTransformation(inputData))
            {
                // show construction graphics
                ConstructionNode.IsVisible = true;
                // Without a ghost node this throws, since the valid branch does not check for
                // null.
                _ghostNode.Matrix = _finalGhostNodeTransformation;
            }
            else
            {
                // hide construction graphics
                ConstructionNode.IsVisible = false;
                // The invalid branch tolerates a missing ghost.
                if (_ghostNode == null) return;
                _ghostNode.Matrix = _originalGhostNodeTransformation;
            }

            RenderControl();
        }

        #endregion

        #region Highlight filtering
        /// <summary>
        /// Adds key points to the highlight filter.
        /// </summary>
        protected void AddToHighlightFilterForTheFirstPhase()
        {
            // get front end organizer
            _toFilter.AddRange(Organizer.GetOrganizerOccurrences().OfType<OccSupportControlPoint>().SelectMany(scp => scp.GetRenderable().ChildrenFlat().Prepend(scp.GetRenderable())));
            // Support bases are added along with control points, so the first pick offers both.
            _toFilter.AddRange(Organizer.GetOrganizerOccurrences().OfType<OccSupportBaseWithPoints>().SelectMany(scp => scp.GetRenderable().ChildrenFlat().Prepend(scp.GetRenderable())));
        }

        /// <summary>
        /// Adds keypoint replacements to the highlight filter.
        /// </summary>
        protected virtual void AddToHighlightFilterForTheSecondPhase()
        {
            // get front end organizer
            _toFilter.AddRange(Organizer.GetOrganizerOccurrences().OfType<OccSupportControlPoint>().SelectMany(scp => scp.GetRenderable().ChildrenFlat().Prepend(scp.GetRenderable())));
        }

        /// <summary>
        /// Highlights all elements that are needed for command execution.
        /// </summary>
        protected void EngageHighlightFilter()
        {
            // Guards against pushing twice, since the filter is engaged before the first request
            // and again after it.
            if (!_highlightSetPushed)
            {
                View.HighLightSet.PushSettings();
                _highlightSetPushed = true;
            }

            // Replaces the first-phase list; _toFilter was cleared and refilled before this call
            // in the second phase.
            View.HighLightSet.FilterType = SelectionFilterType.Instance | SelectionFilterType.Instance;
            View.HighLightSet.FilterInstanceList = _toFilter;
        }
        #endregion

        /// <summary>
        /// Runs before any request, so the first pick already sees only the key points.
        /// </summary>
        protected override void BeforeRequestorStart()
        {
            // get first phase visual aids
            AddToHighlightFilterForTheFirstPhase();
            // handle highlight filter
            EngageHighlightFilter();
        }

        /// <summary>
        /// Deletes ghost.
        /// </summary>
        public override void Finish()
        {
            // remove visual aids and highlight filter
            ExpellGhosts();

            // Ghost removal must happen first; the base Finish may release the view state it
            // relies on.
            base.Finish();
        }

        /// <summary>
        /// Finishes manipulation and restores the initial transformation
        /// </summary>
        public override void Break()
        {
            // A null occurrence means the first pick never completed, so there is no transform to
            // revert and no handler exists yet.
            if (_occurrenceToAlign != null)
            {
                // restore initial transformation of the keypoint
                ExpellGhosts();
                // Creates a fresh handler that reverts to the pre-command matrix, and that handler
                // is finished immediately.
                ApplyTransformCommand(_originalTransformation);
                _multiCommandHandler.Finish();
            }

            // remove highlight filter
            RestoreHighlightFilter();

            // reset command state
            base.Break();
        }
        /// <summary>
        /// Reapplies through a new handler instead of replaying the stored one.
        /// </summary>
        public override void Redo()
        {
            ApplyTransformCommand(_finalTransformation);
            base.Redo();
        }

        public override void Undo()
        {
            // remove selection filter
            RestoreHighlightFilter();

            // Undo pops the highlight settings only if they were not already popped during Finish.
            ApplyTransformCommand(_originalTransformation);
            base.Undo();
        }

        #region Child decisions

        /// <summary>
        /// Must leave _multiCommandHandler set, since Break calls Finish on it.
        /// </summary>
        protected abstract void ApplyTransformCommand(Matrix4 transformation);

        /// <summary>
        /// Returns true only when both _finalTransformation and _finalGhostNodeTransformation are
        /// valid for this input.
        /// </summary>
        protected abstract bool ComputeTransformation(object inputData);

        #endregion
    }
}
