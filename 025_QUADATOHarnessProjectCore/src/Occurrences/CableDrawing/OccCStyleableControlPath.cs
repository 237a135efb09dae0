/*
 * Abstract base for cable-drawing control paths that carry their own styling. It applies channel
 * settings from a display configuration (fill-pattern override and colour) and pushes line width
 * and line pattern into the renderable. It copies visibility changes to its child control path
 * segments. It also decides how a relation change that reaches the path through one of its
 * segments spreads further. InternalSnaphotCreate and SendSignal each hand off to a protected
 * helper, and both helpers walk the same decision tree over layout-graph queries. The snapshot
 * helper only sets the out parameters and fills segment translation storage, while the signal
 * helper also builds update commands or forwards to the segment's translation handler.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.ProjectCore.DisplayConfigurations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.CodeGenAttributes;
using System.Drawing;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
	/// <summary>
	/// Concrete subclasses must supply GetDisplayConfiguration, which decides which settings item
	/// of a display configuration styles this path.
	/// </summary>
	[SerializedClass("styleablecpath")]
	public abstract class OccCStyleableControlPath : OccCControlPath, IStyleableOccurrence
	{
		#region ctors
        public OccCStyleableControlPath() { Initialize(); }
        public OccCStyleableControlPath(FlexCableDrawing organizer) : base(organizer) { Initialize(); }

		/// <summary>
		/// Both constructors run this after the base constructor, so these defaults replace
		/// whatever the base set. They are a solid pattern, a width of 0.00025 in the unit of
		/// LineW_VH, and display configuration allowed. The fields are written directly, so no
		/// renderable is touched here.
		/// </summary>
		private void Initialize()
        {
            _avoidApplyDisplayConfiguration = false;
            _linePattern = LPattern.Solid;
            _lineW = 0.00025f;
        }
		#endregion

		#region Display configuration support

        /// <summary>
        /// The result only has an effect in ApplyDisplayConfiguration when it is a ChannelSettings
        /// item. Any other item, or null, leaves the path's colour and fill pattern unchanged.
        /// </summary>
        public abstract DisplayConfigurationSettingsItem GetDisplayConfiguration(DisplayConfiguration displayConfig);

		/// <summary>
		/// The base configuration is applied first, so the fill pattern and colour set below win
		/// over anything the base assigned.
		/// </summary>
		protected override void ApplyDisplayConfiguration(DisplayConfiguration displayConfiguration)
		{
			base.ApplyDisplayConfiguration(displayConfiguration);

			var settings = GetDisplayConfiguration(displayConfiguration) as ChannelSettings;
			// This is also reached when the subclass returns a settings item of another type,
			// because the `as` cast then yields null.
			if (Equals(settings, null))
			{
				return;
			}

            // A bundle with surface protection keeps its fill pattern untouched. Every other path
            // gets the pattern override set or cleared, and all paths get the colour.
            if (!(this is OccCBundle) || !(this as OccCBundle).HasSurfaceProtection)
            {
                // Example: with Override true and an OverridePattern present, that pattern's
                // Override is copied. If either condition fails, the override is reset to null
                // below, so a pattern from an earlier configuration does not linger.
                if (settings.Override && settings.OverridePattern != null)
                {
                    // The pattern is read into a local, changed and assigned back through the
                    // property, so the FillPattern setter runs with the new value.
                    var data = FillPattern;
                    data.Override = settings.OverridePattern.Override;
                    FillPattern = data;
                }
                else if (!settings.Override || settings.OverridePattern == null)
                {
                    var data = FillPattern;
                    data.Override = null;
                    FillPattern = data;
                }
            }

            // The colour is taken from the settings even for a bundle with surface protection.
            Color = settings.Color;
        }
		#endregion

		#region properties
        [Editable(Name = "pgnLineWidth", Description = "pgdLineWidth", Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH)]
        public override ValueHolder LineW_VH
        {
            get => base.LineW_VH;
            set
            {
                base.LineW_VH = value;
                // When GetRenderable yields no R2DCControlPath, only the stored value changes and
                // nothing is redrawn.
                var renderable =
                    GetRenderable() as R2DCControlPath; // Child appropriately casts the result of GetRenderable()
                if (Equals(renderable, null) == false)
                {
                    // This reads back through the getter rather than using value, so the
                    // renderable receives whatever the base setter stored, narrowed from double to
                    // float.
                    renderable.LineWidth = (float)LineW_VH.NumVal;
                }
            }
        }

        [Editable(Name = "pgnLinePattern", Description = "pgdLinePattern", Category = "pgcAppearance")]
        public override LPattern LinePattern
        {
            // Unlike the line width, the pattern lives in this class's own field. The renderable
            // only learns of a change through this setter.
            get => _linePattern;
            set
            {
                _linePattern = value;
                var renderable = GetRenderable() as
                    R2DCControlPath; // Child appropriately casts the result of GetRenderable()
                if (Equals(renderable, null) == false)
                {
                    renderable.LinePattern = LinePattern;
                }
            }
        }

        public override bool Visible
        {
            get => base.Visible;
            set
            {
                base.Visible = value;
                // Only direct children of type OccCControlPathSegment are updated, and each gets
                // exactly the value this path received.
                PropagateVisibilityToControlPathSegments(value);
            }
        }

        public override bool VisibleByUser
        {
            get => base.VisibleByUser;
            set
            {
                base.VisibleByUser = value;
                // This mirrors Visible for the user-controlled flag, again touching only direct
                // OccCControlPathSegment children.
                PropagateVisibilityByUserToControlPathSegments(value);
            }
        }

        /// <summary>
        /// When GetPattern returns a pattern, the line pattern and line width are hidden from
        /// editing. ShowProperty reads these flags, and subclasses may override them.
        /// </summary>
        protected virtual bool ShowLinePatternProperty => GetPattern() == null;
        protected virtual bool ShowLineWidthProperty => GetPattern() == null;
        protected virtual bool ShowHatchProperty => true;

        private void PropagateVisibilityToControlPathSegments(bool value)
        {
	        foreach (var cps in Children.OfType<OccCControlPathSegment>())
	        {
		        cps.Visible = value;
	        }
        }

        private void PropagateVisibilityByUserToControlPathSegments(bool value)
        {
	        foreach (var cps in Children.OfType<OccCControlPathSegment>())
	        {
		        cps.VisibleByUser = value;
	        }
        }


        #endregion

        #region methods

        /// <summary>
        /// On entry every out parameter defaults to stop: data and action pass through unchanged,
        /// there is no forced invoker and continue is false. Any case that sets none of them ends
        /// propagation for this path.
        /// </summary>
        protected void InternalSnaphotCreateBundle(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data,
            out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;
            // An end symbol, splice point, pin, or control point with a connectable object lets
            // propagation continue with its data dropped, before any segment is looked at.
            // SendSignalCreateBundle tests OccCPointLibEntityWithConnPnt in place of
            // OccCSplicePoint here.
            if (origInvoker is OccCControlPathEndSymbol || origInvoker is OccCSplicePoint || origInvoker is OccCPin || (origInvoker is OccCControlPoint && ((OccCControlPoint)origInvoker).HasConnectableObject))
            {
                outData = null;
                outContinue = true;
                return;
            }
            // The tree below is only evaluated when the change arrived through a segment. The loop
            // has no break, so every control path segment wrapping that segment is handled and the
            // last one sets the outputs.
            if (prevInvoker is OccCSegment)
            {
                foreach (var segment in _controlPathSegments.Value)
                {
                    if (segment.Segment == prevInvoker)
                    {
                        // origInvoker is cast to BaseOccurrence, so it must be one here, or the
                        // cast throws. The side test compares it only with the segment's first
                        // point.
                        bool areOnSameSide = _layoutGraph.Value.AreOnSameSide(((BaseOccurrence)origInvoker).ID, segment.Segment.FirstPoint.ID);
                        bool origInvokerIsAttachedToFirstPointOfSegment = segment.Segment.FirstPoint == (BaseOccurrence)origInvoker;
                        bool origInvokerIsAttachedToLastPoitnOfSegment = segment.Segment.LastPoint == (BaseOccurrence)origInvoker;
                        // The first and last flags compare by reference. For a leading part the
                        // combined flag is then replaced by a test on its end nodes, but the two
                        // single flags stay as computed here.
                        bool origInvokerIsAttachedToFirstOrLastPointOfSegment = origInvokerIsAttachedToFirstPointOfSegment || origInvokerIsAttachedToLastPoitnOfSegment;
                        if (origInvoker is OccCLeadingPartBase)
                        {
                            var leadingPart = (OccCLeadingPartBase)origInvoker;
                            origInvokerIsAttachedToFirstOrLastPointOfSegment = leadingPart.EndNodes.Any(p => p == segment.Segment.FirstPoint || p == segment.Segment.LastPoint);
                        }

                        // Check if the invoker and the segment are on the same side of the graph
                        if (!areOnSameSide)
                        {
                            // In case the invoker and the segment are not on the same side of the graph
                            if (origInvokerIsAttachedToFirstOrLastPointOfSegment)
                            {
                                // The invoker sits on the other side but touches an end of the
                                // segment, so propagation continues with its data dropped. Without
                                // that contact the defaults stand and propagation stops.
                                outData = null;
                                outContinue = true;
                            }
                        }
                        else
                        {
                            // In case the invoker and the segment are on the same side
                            if (_layoutGraph.Value.IsEdgeMainEdge(((BaseOccurrence)origInvoker).ID, segment.Segment.FirstPoint.ID) || _layoutGraph.Value.IsEdgeMainEdge(((BaseOccurrence)origInvoker).ID, segment.Segment.LastPoint.ID))
                            {
                                // A main edge from the invoker to either endpoint is enough to let
                                // propagation continue with its data dropped.
                                outData = null;
                                outContinue = true;
                            }
                            else
                            {
                                // The same-branch flag needs both endpoints on the invoker's
                                // branch. One endpoint alone does not count.
                                bool origInvokerIsOnTheSameBranch = _layoutGraph.Value.AreOnSameBranchNew(((BaseOccurrence)origInvoker).ID, segment.Segment.FirstPoint.ID) && _layoutGraph.Value.AreOnSameBranchNew(((BaseOccurrence)origInvoker).ID, segment.Segment.LastPoint.ID);

                                // Check if the start or end point of the segment is further from the Center of the Cable Drawing then the current invoker
                                bool isCurrentNodeFurtherFromCenterThenPredOrSucc = _layoutGraph.Value.IsFurtherFromCenter(segment.Segment.LastPoint, (BaseOccurrence)origInvoker)
                                                                                 || _layoutGraph.Value.IsFurtherFromCenter(segment.Segment.FirstPoint, (BaseOccurrence)origInvoker);
                                // If the segment is not further from the centre, not on the
                                // invoker's branch and not attached to it, nothing is set and
                                // propagation stops.
                                if (isCurrentNodeFurtherFromCenterThenPredOrSucc || origInvokerIsOnTheSameBranch || origInvokerIsAttachedToFirstOrLastPointOfSegment)
                                {
                                    if (isCurrentNodeFurtherFromCenterThenPredOrSucc || origInvokerIsAttachedToFirstOrLastPointOfSegment)
                                    {
                                        // The segment is attached but no endpoint lies further out
                                        // than the invoker, so propagation continues with the data
                                        // dropped.
                                        if (!isCurrentNodeFurtherFromCenterThenPredOrSucc && origInvokerIsAttachedToFirstOrLastPointOfSegment)
                                        {
                                            outData = null;
                                            outContinue = true;
                                        }
                                        else
                                        {
                                            // Check if the start or end node is a leading part end node
                                            bool isCurrentNodeLVPOrCon = (segment.Segment.FirstPoint is OccCLeadingPartEndNode) || (segment.Segment.LastPoint is OccCLeadingPartEndNode);
                                            // Here at least one endpoint is always further out
                                            // than the invoker, so this test only asks whether the
                                            // invoker is attached to the segment.
                                            if (isCurrentNodeFurtherFromCenterThenPredOrSucc && origInvokerIsAttachedToFirstOrLastPointOfSegment)
                                            {
                                                // Example: if the invoker is the segment's first
                                                // point and that point has neither predecessors nor
                                                // successors in the layout graph, this is a new
                                                // branch node. For a leading-part invoker both
                                                // single flags are usually false, so this stays
                                                // false.
                                                bool isCurrentNodeNewBranchNode = origInvokerIsAttachedToFirstPointOfSegment && _layoutGraph.Value.IsNodeWithoutPredecessorsAndSuccessors(segment.Segment.FirstPoint)
                                                                               || origInvokerIsAttachedToLastPoitnOfSegment && _layoutGraph.Value.IsNodeWithoutPredecessorsAndSuccessors(segment.Segment.LastPoint);
                                                // Only wire paths forward a translation. The
                                                // endpoints must not start a new branch and must not
                                                // be leading-part end nodes; otherwise the data is
                                                // dropped.
                                                if (this is IOccCWire && !isCurrentNodeNewBranchNode && !isCurrentNodeLVPOrCon)
                                                {
                                                    outContinue = true;
                                                    // The segment stores its translation before it
                                                    // becomes the forced invoker. The data is kept, so
                                                    // the next step can use it.
                                                    segment.FillInternalCustomStorageWithTranslation();
                                                    outForcedInvoker = segment;
                                                }
                                                else
                                                {
                                                    outData = null;
                                                    outContinue = true;
                                                }
                                            }
                                            else
                                            {
                                                // In this branch an endpoint is always further out
                                                // and the invoker is never attached, so the two
                                                // tests below depend only on whether the invoker and
                                                // both endpoints lie on one path.
                                                bool areBothConnectedByPath = _layoutGraph.Value.AreOnSamePath(((BaseOccurrence)origInvoker), segment.Segment.LastPoint, segment.Segment.FirstPoint);
                                                if (isCurrentNodeFurtherFromCenterThenPredOrSucc && !origInvokerIsAttachedToFirstOrLastPointOfSegment && areBothConnectedByPath)
                                                {
                                                    // If either endpoint is a leading-part end node, the
                                                    // data is dropped rather than forwarding a
                                                    // translation through the segment.
                                                    if (isCurrentNodeLVPOrCon)
                                                    {
                                                        outData = null;
                                                        outContinue = true;
                                                    }
                                                    else
                                                    {
                                                        outContinue = true;
                                                        segment.FillInternalCustomStorageWithTranslation();
                                                        outForcedInvoker = segment;
                                                    }
                                                }
                                                else if (isCurrentNodeFurtherFromCenterThenPredOrSucc && !areBothConnectedByPath)
                                                {
                                                    // Off the invoker's path, the further-out segment
                                                    // lets propagation continue without data.
                                                    outData = null;
                                                    outContinue = true;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (isCurrentNodeFurtherFromCenterThenPredOrSucc)
                                        {
                                            outData = null;
                                            outContinue = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This follows the same decision tree as InternalSnaphotCreateBundle. Wherever the
        /// snapshot drops the data, this also queues an UpdateOccurrence command for the segment,
        /// run before render and before set location. Wherever the snapshot fills translation
        /// storage, this calls the segment's SendSignalTranslationHandlerCableDrawing and keeps its
        /// commands.
        /// </summary>
        protected List<DynamicCommandItem> SendSignalCreateBundle(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data,
            out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;

            // For connection-end invokers, at most one command is produced. The loop returns at
            // the first control path segment that wraps the arriving segment.
            if (origInvoker is OccCControlPathEndSymbol || origInvoker is OccCPointLibEntityWithConnPnt || origInvoker is OccCPin || (origInvoker is OccCControlPoint && ((OccCControlPoint)origInvoker).HasConnectableObject))
            {
                if(prevInvoker is OccCSegment)
                {
	                foreach (var segment in _controlPathSegments.Value)
	                {
		                if (segment.Segment == prevInvoker)
		                {
			                List<DynamicCommandItem> cmds = new List<DynamicCommandItem>();
			                cmds.Add(new DynamicCommandItem(segment, DynamicCommands.UpdateOccurrence, DoUpdateOn.BeforeRenderAndBeforeSetLocation));
			                outData = null;
			                outContinue = true;
			                return cmds;
		                }
	                }
                }

                // A connection-end invoker not arriving through a matching segment gets null, not
                // an empty list, with continue left false. Callers must therefore handle a null
                // result.
                return null;
            }
            // Commands from every matching control path segment are collected into this one list.
            var commands = new List<DynamicCommandItem>();
            if (prevInvoker is OccCSegment)
            {
                foreach (var segment in _controlPathSegments.Value)
                {
                    if (segment.Segment == prevInvoker)
                    {
                        bool areOnSameSide = _layoutGraph.Value.AreOnSameSide(((BaseOccurrence)origInvoker).ID, segment.Segment.FirstPoint.ID);
                        bool origInvokerIsAttachedToFirstPointOfSegment = segment.Segment.FirstPoint == (BaseOccurrence)origInvoker;
                        bool origInvokerIsAttachedToLastPoitnOfSegment = segment.Segment.LastPoint == (BaseOccurrence)origInvoker;
                        bool origInvokerIsAttachedToFirstOrLastPointOfSegment = origInvokerIsAttachedToFirstPointOfSegment || origInvokerIsAttachedToLastPoitnOfSegment;
                        if (origInvoker is OccCLeadingPartBase)
                        {
                            var leadingPart = (OccCLeadingPartBase)origInvoker;
                            origInvokerIsAttachedToFirstOrLastPointOfSegment = leadingPart.EndNodes.Any(p => p == segment.Segment.FirstPoint || p == segment.Segment.LastPoint);
                        }

                        // Check if the invoker and the segment are on the same side of the graph
                        if (!areOnSameSide)
                        {
                            // In case the invoker and the segment are not on the same side of the graph, simply add an update command
                            if (origInvokerIsAttachedToFirstOrLastPointOfSegment)
                            {
                                commands.Add(new DynamicCommandItem(segment, DynamicCommands.UpdateOccurrence, DoUpdateOn.BeforeRenderAndBeforeSetLocation));
                                outData = null;
                                outContinue = true;
                            }
                        }
                        else
                        {
                            // In case the invoker and the segment are on the same side
                            if (_layoutGraph.Value.IsEdgeMainEdge(((BaseOccurrence)origInvoker).ID, segment.Segment.FirstPoint.ID) || _layoutGraph.Value.IsEdgeMainEdge(((BaseOccurrence)origInvoker).ID, segment.Segment.LastPoint.ID))
                            {
                                commands.Add(new DynamicCommandItem(segment, DynamicCommands.UpdateOccurrence, DoUpdateOn.BeforeRenderAndBeforeSetLocation));
                                outData = null;
                                outContinue = true;
                            }
                            else
                            {
                                bool origInvokerIsOnTheSameBranch = _layoutGraph.Value.AreOnSameBranchNew(((BaseOccurrence)origInvoker).ID, segment.Segment.FirstPoint.ID) && _layoutGraph.Value.AreOnSameBranchNew(((BaseOccurrence)origInvoker).ID, segment.Segment.LastPoint.ID);

                                // Check if the start or end point of the segment is further from the Center of the Cable Drawing then the current invoker
                                bool isCurrentNodeFurtherFromCenterThenPredOrSucc = _layoutGraph.Value.IsFurtherFromCenter(segment.Segment.LastPoint, (BaseOccurrence)origInvoker)
                                    || _layoutGraph.Value.IsFurtherFromCenter(segment.Segment.FirstPoint, (BaseOccurrence)origInvoker);
                                if (isCurrentNodeFurtherFromCenterThenPredOrSucc || origInvokerIsOnTheSameBranch || origInvokerIsAttachedToFirstOrLastPointOfSegment)
                                {
                                    if (isCurrentNodeFurtherFromCenterThenPredOrSucc || origInvokerIsAttachedToFirstOrLastPointOfSegment)
                                    {
                                        if (!isCurrentNodeFurtherFromCenterThenPredOrSucc && origInvokerIsAttachedToFirstOrLastPointOfSegment)
                                        {
                                            commands.Add(new DynamicCommandItem(segment, DynamicCommands.UpdateOccurrence, DoUpdateOn.BeforeRenderAndBeforeSetLocation));
                                            outData = null;
                                            outContinue = true;
                                        }
                                        else
                                        {
                                            // Check if the start or end node is a leading part end node
                                            bool isCurrentNodeLVPOrCon = (segment.Segment.FirstPoint is OccCLeadingPartEndNode) || (segment.Segment.LastPoint is OccCLeadingPartEndNode);
                                            if (isCurrentNodeFurtherFromCenterThenPredOrSucc && origInvokerIsAttachedToFirstOrLastPointOfSegment)
                                            {
                                                bool isCurrentNodeNewBranchNode = origInvokerIsAttachedToFirstPointOfSegment && _layoutGraph.Value.IsNodeWithoutPredecessorsAndSuccessors(segment.Segment.FirstPoint)
                                                                               || origInvokerIsAttachedToLastPoitnOfSegment && _layoutGraph.Value.IsNodeWithoutPredecessorsAndSuccessors(segment.Segment.LastPoint);
                                                if (this is IOccCWire && !isCurrentNodeNewBranchNode && !isCurrentNodeLVPOrCon)
                                                {
                                                    // The segment handler writes all four out
                                                    // parameters, so its continue flag, data and action
                                                    // are kept. Only the forced invoker is then replaced
                                                    // by the segment itself.
                                                    commands.AddRange(segment.SendSignalTranslationHandlerCableDrawing(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot));
                                                    outForcedInvoker = segment;
                                                }
                                                else
                                                {
                                                    commands.Add(new DynamicCommandItem(segment, DynamicCommands.UpdateOccurrence, DoUpdateOn.BeforeRenderAndBeforeSetLocation));
                                                    outData = null;
                                                    outContinue = true;
                                                }
                                            }
                                            else
                                            {
                                                bool areBothConnectedByPath = _layoutGraph.Value.AreOnSamePath(((BaseOccurrence)origInvoker), segment.Segment.LastPoint, segment.Segment.FirstPoint);
                                                if (isCurrentNodeFurtherFromCenterThenPredOrSucc && !origInvokerIsAttachedToFirstOrLastPointOfSegment && areBothConnectedByPath)
                                                {
                                                    if (isCurrentNodeLVPOrCon)
                                                    {
                                                        commands.Add(new DynamicCommandItem(segment, DynamicCommands.UpdateOccurrence, DoUpdateOn.BeforeRenderAndBeforeSetLocation));
                                                        outData = null;
                                                        outContinue = true;
                                                    }
                                                    else
                                                    {
                                                        // This is the same forwarding as above, used when
                                                        // the invoker and both endpoints share a path and
                                                        // neither endpoint is a leading-part end node.
                                                        commands.AddRange(segment.SendSignalTranslationHandlerCableDrawing(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot));
                                                        outForcedInvoker = segment;
                                                    }
                                                }
                                                else if (isCurrentNodeFurtherFromCenterThenPredOrSucc && !areBothConnectedByPath)
                                                {
                                                    commands.Add(new DynamicCommandItem(segment, DynamicCommands.UpdateOccurrence, DoUpdateOn.BeforeRenderAndBeforeSetLocation));
                                                    outData = null;
                                                    outContinue = true;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (isCurrentNodeFurtherFromCenterThenPredOrSucc)
                                        {
                                            commands.Add(new DynamicCommandItem(segment, DynamicCommands.UpdateOccurrence, DoUpdateOn.BeforeRenderAndBeforeSetLocation));
                                            outData = null;
                                            outContinue = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The list is empty when prevInvoker is not a segment or no branch matched, and in
            // that case continue is still false.
            return commands;
        }
		#endregion public methods
		#region IProjectObject members

		// In IProjectObject:
		public override bool ShowProperty(string propertyName)
		{
            // The three appearance properties are routed to the overridable Show flags, so
            // subclasses can hide them. Any other property name goes to the base.
            if (propertyName == nameof(LineW_VH)) { return ShowLineWidthProperty; }
            if (propertyName == nameof(LinePattern)) { return ShowLinePatternProperty; }
            if (propertyName == nameof(FillPattern)) { return ShowHatchProperty; }
            return base.ShowProperty(propertyName);
        }

        #region edit snapshot

        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data,
            out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            // The override only forwards to the protected helper, so subclasses that override
            // InternalSnaphotCreate can still call the same decision tree.
            InternalSnaphotCreateBundle(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data,
                out outForcedInvoker, out outContinue, out outAction, out outData);
        }

        #endregion edit snapshot

        #region edit CD

        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data,
            out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            // The result may be null, as SendSignalCreateBundle returns for connection-end
            // invokers that did not arrive through a matching segment.
            return SendSignalCreateBundle(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data,
                out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
        }
        #endregion edit CD

        #endregion IProjectObject members
    }
}
