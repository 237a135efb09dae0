/*
 * Shrinks a harness segment on a nailboard by moving a grip point toward an anchor point, built on
 * the shared segment-move command base. Execute calls the base and then subscribes to the
 * before-shrink event of the operator in _OpWorker. GetOperator builds that operator. The event
 * handler creates a shrink-channel occurrence with its 2D renderable and links it by relations.
 * CancelOps removes the subscription again. During a drag, the moving handler runs related-object
 * commands at once; the final move gathers them into a multi-command wrapped in a storage command
 * run through the invoker. A group of radio buttons, a distance box and an OK button lets the user
 * pick cut or length mode and apply an exact distance.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Exchange;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    /// <summary>
    /// Every cast in this class treats _OpWorker as OpN2DShrinkHSegments and its LocalGrid as
    /// OccNLocalShrinkGrid, so GetOperator must keep returning that operator type.
    /// </summary>
    public class CmdN2DShrinkHSegments : BaseN2DMoveHSegmentsCmd
    {
        ///<summary>
        ///A field to store the "cut lengths" action.
        ///</summary>
        protected Action _actCut;

        ///<summary>
        ///A field to store the "cut/shortening lengths" action.
        ///</summary>
        protected Action _actLen;

        ///<summary>
        ///A field to store the "distance" label action.
        ///</summary>
        protected Action _actLengthLbl;

        ///<summary>
        ///A field to store the "distance value" action.
        ///</summary>
        protected Action _actLength;

        ///<summary>
        ///A field to store the "ok" action.
        ///</summary>
        protected Action _actOk;

        /// <summary>
        /// Length-unit double property used only to parse and reformat the text typed into the
        /// distance box.
        /// </summary>
        private Property _converttolength;

        /// <summary>
        /// Overwritten with the shrink-channel occurrence each time the before-shrink handler
        /// completes creation.
        /// </summary>
        protected OccNShrinkChannel _createdShrinkOcc;

        public CmdN2DShrinkHSegments(FlexNailboard nailboard) : base(nailboard) {
            // The property is built per instance, and Clone creates a new instance, so parse state
            // never passes between commands.
            _converttolength = new Property(QUADATO.Harness.Common.UNIT_CLASS.LENGTH, "ToLength", PROP_TYPE.DOUBLE);
        }

        public override void Execute()
        {
            // The handler is added after base.Execute and removed in CancelOps with a new but
            // equal delegate; delegate equality compares target and method, so the removal
            // matches.
            base.Execute();
            ((OpN2DShrinkHSegments)_OpWorker).HSegmentShrink += new OpN2DShrinkHSegments.OpBeforeHSegmentShrink(CmdN2DShrinkHSegments_HSegmentShrink);
        }

        protected override BaseN2DMoveHSegmentsOp GetOperator()
        {
            // FilterAnchor is handed to the operator as the predicate used when anchor occurrences
            // are considered.
            return new OpN2DShrinkHSegments(_nailboard, FilterAnchor);
        }

        public override object Clone()
        {
            // Returns a fresh command on the same nailboard; no flags, actions or created
            // occurrence are copied.
            return new CmdN2DShrinkHSegments(_nailboard);
        }

        protected override void UpdateDescription()
        {
            string sCs;
            // The description follows the step the user is in: the first text until a center
            // exists, the second afterwards.
            if (!_centerExist)
            {
                sCs = Singleton<LRS>.Instance["Commands", "csdShrinkControlPath1", "csdShrinkControlPath1"];
                
            }
            else
            {
                sCs = Singleton<LRS>.Instance["Commands", "csdShrinkControlPath2", "csdShrinkControlPath2"];
            }
            SetDescription(sCs);
        }

        protected override void CancelOps() {
            // The null check covers cancelling before any operator exists; the event is
            // unsubscribed before the base tears the operator down.
            if(_OpWorker != null) {
                ((OpN2DShrinkHSegments)_OpWorker).HSegmentShrink -= new OpN2DShrinkHSegments.OpBeforeHSegmentShrink(CmdN2DShrinkHSegments_HSegmentShrink);
            }
            base.CancelOps();
        }

        protected override BaseN2DSegmentStorageCmd GetStorageCmd(BaseN2DMoveHSegmentsOp.SegmentMoveArgs args)
        {
            // The operator delivers ShrinkSegmentMoveArgs, so the cast takes the shrink-specific
            // data: grip center, position difference, shrink and path occurrences, removed points,
            // parts and initial ratios.
            var shrinkArgs = (OpN2DShrinkHSegments.ShrinkSegmentMoveArgs)args;
            return new CmdN2DShrinkSegStorage(_nailboard, shrinkArgs.OccGrip.Center, shrinkArgs.DiffPosition, shrinkArgs.OccShrink, shrinkArgs.OccMyPath, shrinkArgs.Shrink, shrinkArgs.ShrinkID, shrinkArgs.OccAnchor.ID, shrinkArgs.OccGrip.ID, shrinkArgs.RemovedPts, shrinkArgs.OccPaths, shrinkArgs.OccParts, shrinkArgs.InitialRatios) {
                SelectLastPanelOnFinish = false
            };
        }

        protected override void SetUpActions()
        {
            // Actions are created and registered in the order cut, length, label, value, OK, all
            // before base.SetUpActions runs.
            _actCut = new Action {
                Name = "ShrinkCut",
                Text = "ShrinkCut",
                Image = Properties.Resources._16_ShrinkCutLength.ToBitmap(),
            };
            _actCut.Execute += new System.EventHandler(ActCut_Execute);
            _ActionListProvider.AddAction(_actCut);

            _actLen = new Action {
                Name = "ShrinkLen",
                Text = "ShrinkLen",
                Image = Properties.Resources._16_ShrinkTotalLength.ToBitmap(),
            };
            _actLen.Execute += new System.EventHandler(ActLen_Execute);
            _ActionListProvider.AddAction(_actLen);

            // The label action gets no Execute handler; it only shows text next to the value box.
            _actLengthLbl = new Action
            {
                Name = "Distance",
                Text = " Distance:",
            };
            _ActionListProvider.AddAction(_actLengthLbl);

            // The value action starts at "0" and, unlike the others, is marked LRSable = false.
            _actLength = new Action
            {
                Name = "DistanceVal",
                Text = "0",
                LRSable = false
                
            };
            _actLength.Execute += new System.EventHandler(_actLength_Execute);
            _ActionListProvider.AddAction(_actLength);

            _actOk = new Action {
                Name = "EnterVals",
                Text = ("OK"),
            };
            _actOk.Execute += new System.EventHandler(ActOk_Execute);
            _ActionListProvider.AddAction(_actOk);

            base.SetUpActions();
        }

        /// <summary>
        /// Core function to generate the exposed actionlist that is used by the wizzard feedback window
        /// This list can later on be built in a graphical way by the controller
        /// </summary>
        protected override List<ActionControlBase> CreateExposedActionListAt()
        {
            // All five controls share the group "aCutSeg", so the two radios act as one mode
            // choice.
            List<ActionControlBase> lac = new List<ActionControlBase> {
                new ActionControlRadio(_actCut, "aCutSeg", "ShrinkCut"),
                new ActionControlRadio(_actLen, "aCutSeg", "ShrinkLen"),
                new ActionControlLabel(_actLengthLbl, "aCutSeg", "Distance"),
                new ActionControlTextBox(_actLength, "aCutSeg", "DistanceVal"),
                new ActionControl_OK_Button(_actOk, "aCutSeg", "EnterVals")
            };

            // Index 0 is the cut radio and index 1 the length radio; e.g. when IsCutMode is false,
            // lac[1] (_actLen) is checked, so the window mirrors the grid's current mode.
            int index = 0;
            if(!((OccNLocalShrinkGrid)((OpN2DShrinkHSegments)_OpWorker).LocalGrid).IsCutMode) {
                index = 1;
            }

            ((ActionControlRadio)lac[index]).Checked = true;

            return lac;
        }


        protected override void EnableActions() {
            base.EnableActions();
            // aCutSeg
            _actCut.Enabled = _actLen.Enabled = _actLengthLbl.Enabled = _actLength.Enabled = _actOk.Enabled = _gripExist && _centerExist;
        }


        void CmdN2DShrinkHSegments_HSegmentShrink(object sender, QUADATO.Harness.Common.Events.CancelableEventArgs<OpN2DShrinkHSegments.BeforeShrinkSegmentMoveArgs> e)
        {
            // Cancel starts as true, so every early exit cancels the shrink. The exits are
            // ShrinkID of 0 or less, no path, no harness, or a parent node rejecting the
            // renderable. Only full creation below sets it back to false.
            e.Cancel = true;
            Log.WriteVerbose("CmdHSegShrink: " + this.ToString());

            var center = e.Object.Args.OccGrip.Center;
            var center1 = e.Object.Args.OccAnchor.Center;
            if (e.Object.Args.ShrinkID > 0 && e.Object.Args.OccMyPath != null)
            {
                // Passed marks are cleared before the length walk, the same order ActOk_Execute
                // uses before its own GetReal3DLength call.
                _nailboard.ResetOccPassed();

                var h = e.Object.Args.OccMyPath.GetHarness();
                if (h == null)
                {
                    return;
                }

                float scale = h.HarnessScale.GetScaleRate();
                
                // The real 3D length from anchor to grip becomes the channel's SegmentLength label
                // value.
                var realLength = e.Object.Args.OccAnchor.GetReal3DLength(null, e.Object.Args.OccGrip.ID, false, false);
                var r2dChannel = new R2DShrinkChannel(center1, center, realLength, e.Object.Args.OccMyPath.Obesity, ShrinkLabelType.SegmentLength, FlexProject.CurrentProject.Settings.DefaultTextFont2D, true);

                // Round wire length and harness scale come from project settings and the harness,
                // and are set on the renderable before it is added.
                r2dChannel.RoundWireLength = FlexProject.CurrentProject.Settings.GetNextRoundWireLength();
                r2dChannel.HarnessScale = scale;

                
                // If the parent node refuses the renderable, no occurrence is created and the
                // shrink stays cancelled.
                if (_ParentNode.Add(r2dChannel))
                {
                    r2dChannel.TreeNodeVisible = false;

                    if (h != null)
                    {
                        var occ = new OccNShrinkChannel(_nailboard);

                        // Anchor is related with index 0 and grip with index 1 as mechanical
                        // relations; the path gets a sizing relation with an empty action list.
                        _nailboard.AddOccOccRelation(e.Object.Args.OccAnchor, occ, RelationType.Mechanical, 0, _nailboard.GetRelActs(RelationType.Mechanical));
                        _nailboard.AddOccOccRelation(e.Object.Args.OccGrip, occ, RelationType.Mechanical, 1, _nailboard.GetRelActs(RelationType.Mechanical));
                        _nailboard.AddOccOccRelation(e.Object.Args.OccMyPath, occ, RelationType.Sizing, 0, new List<RelationAction>(), false);

                        _nailboard.AddDrawingDerivationRootRelation(h, occ, e.Object.Args.OccAnchor, false);
                        _nailboard.AddOccurrence(occ);
                        occ.AddRenderable(r2dChannel, _ParentNode);
                        occ.AssignLayer();
                        // Handing the new occurrence back through e.Object.OccPath lets the
                        // operator continue with it once Cancel is cleared.
                        e.Object.OccPath = occ;
                        e.Cancel = false;
                        _createdShrinkOcc = occ;
                    }
                }
            }
        }

        protected override void BaseN2DMoveHSegmentsCmd_HSegmentsMove(object sender, EventArgs<BaseN2DMoveHSegmentsOp.SegmentMoveArgs> e)
        {
            Log.WriteVerbose("CmdHSegMove: " + this.ToString());

            // Receiving a move start means a grip has been chosen, which EnableActions at the end
            // reads.
            _gripExist = true;

            var center = ((OpN2DShrinkHSegments.ShrinkSegmentMoveArgs)e.Object).OccGrip.Center;

            // Snapshots are taken around the grip center for every part and path before the drag
            // changes them.
            foreach (var occ in e.Object.OccParts.Values) {
                _nailboard.ForceInternalSnapshotBuilding(occ, occ.ID, RelationAction.MovableMove, center);
            }

            foreach (var p in e.Object.OccPaths.Values) {
                _nailboard.ForceInternalSnapshotBuilding(p, p.ID, RelationAction.MovableMove, center);
            }

            // Removed points are snapshotted only while the segment has not yet moved.
            if (!e.Object.Moved) {
                foreach (var rp in ((OpN2DShrinkHSegments.ShrinkSegmentMoveArgs)e.Object).RemovedPts) {
                    _nailboard.ForceInternalSnapshotBuilding(rp, rp.ID, RelationAction.DynamicCommand, false);
                }
            }
            // Fan control points store wire positions for whichever fan mode is active: fan-in
            // positions in fan-in mode, otherwise fan-out.
            foreach (var occ in e.Object.OccParts) {
                if (occ.Value is OccNFanControlPoint) {
                    var occFCP = (OccNFanControlPoint)occ.Value;

                    if (occFCP.FanSupp.FanInMode) {
                        occFCP.FanSupp.SaveFanInWirePos();
                    }
                    else {
                        occFCP.FanSupp.SaveFanOutWirePos();
                    }
                }
            }

            EnableActions();
        }

        protected override void BaseN2DMoveHSegmentsCmd_HSegmentsMoving(object sender, EventArgs<BaseN2DMoveHSegmentsOp.SegmentMoveArgs> e)
        {
            var args = (OpN2DShrinkHSegments.ShrinkSegmentMoveArgs)e.Object;

            var center = args.OccGrip.Center;

            // The query is deferred, so the InvokeRelatedObjectsOcc calls run when
            // CreateCommandsFromRelActionItem enumerates it.
            var list = args.OccParts.Values.Concat(args.OccPaths.Values).SelectMany(occ => _nailboard.InvokeRelatedObjectsOcc(occ, occ.ID, RelationAction.MovableMove, center, false));

            // As in the move-start handler, removed points join only while the segment has not
            // moved.
            if (!args.Moved) {
                list = list.Concat(args.RemovedPts.SelectMany(cp => _nailboard.InvokeRelatedObjectsOcc(cp, cp.ID, RelationAction.DynamicCommand, false, false)));
            }

            // These commands run at once and are disposed; unlike the final move they are not
            // wrapped in a storage command.
            var multiCmd = new CmdOccMultiCmdHandler(_nailboard, false,false,false);
            multiCmd.CreateCommandsFromRelActionItem(list);

            multiCmd.Execute();
            multiCmd.Dispose();
        }


        protected override void BaseN2DMoveHSegmentsCmd_HSegmentsMoved(object sender, EventArgs<BaseN2DMoveHSegmentsOp.SegmentMoveArgs> e)
        {
            Log.WriteVerbose("CmdHSegMoved: " + this.ToString());
            // On the final move, removed points are always included, whatever the Moved flag says.
            var cmdItems = new List<DynamicCommandItem>();

            var center = ((OpN2DShrinkHSegments.ShrinkSegmentMoveArgs)e.Object).OccGrip.Center;

            foreach (var occ in e.Object.OccParts.Values) {
                cmdItems.AddRange(_nailboard.InvokeRelatedObjectsOcc(occ, occ.ID, RelationAction.MovableMove, center));
            }

            foreach (var p in e.Object.OccPaths.Values) {
                cmdItems.AddRange(_nailboard.InvokeRelatedObjectsOcc(p, p.ID, RelationAction.MovableMove, center));
            }

            foreach (var rp in ((OpN2DShrinkHSegments.ShrinkSegmentMoveArgs)e.Object).RemovedPts) {
                cmdItems.AddRange(_nailboard.InvokeRelatedObjectsOcc(rp, rp.ID, RelationAction.DynamicCommand, false));
            }

            var multiCmd = new CmdOccMultiCmdHandler(_nailboard,false,false,false);
            multiCmd.CreateCommandsFromRelActionItem(cmdItems);

            // The multi-command is not executed here; the storage command carries it and the
            // invoker runs it.
            BaseN2DSegmentStorageCmd saveCmd = GetStorageCmd(e.Object);
            saveCmd.SetMultiCmd(multiCmd);
            _invoker.ExecuteCommand(saveCmd);
        }

        private void ActCut_Execute(object sender, System.EventArgs e)
        {
            // Switching the radio flips the grid mode, which ActOk_Execute and the radio check
            // both read.
            if(_OpWorker != null)
            {
                ((OccNLocalShrinkGrid)((OpN2DShrinkHSegments)_OpWorker).LocalGrid).IsCutMode = true;
            }
        }

        private void ActLen_Execute(object sender, System.EventArgs e)
        {
            if(_OpWorker != null)
            {
                ((OccNLocalShrinkGrid)((OpN2DShrinkHSegments)_OpWorker).LocalGrid).IsCutMode = false;
            }
        }

        private void _actLength_Execute(object sender, System.EventArgs e)
        {
            // On a successful parse the box is rewritten in the property's normalised form; on
            // failure the typed text stays unchanged.
            if (_converttolength.Parse(_actLength.Text))
            {
                _actLength.Text = _converttolength.ValueString();
            }
        }

        private void ActOk_Execute(object sender, System.EventArgs e)
        {
            // If the text does not convert, nothing happens and no message is shown.
            if (TryConvertToDistance(_actLength.Text, out var length))
            {
                // In length mode the entered value is the move distance directly, e.g. 120 moves
                // the grip 120.
                if (length > 0)
                {
                    var distance = length;

                    OpN2DShrinkHSegments.ShrinkSegmentMoveArgs args = (OpN2DShrinkHSegments.ShrinkSegmentMoveArgs)((OpN2DShrinkHSegments)_OpWorker).GetSegmentMoveArgs();

                    // Without both anchor and grip, the OK press does nothing.
                    if (args.OccAnchor != null && args.OccGrip != null)
                    {
                        if(((OccNLocalShrinkGrid)((OpN2DShrinkHSegments)_OpWorker).LocalGrid).IsCutMode) {
                            _nailboard.ResetOccPassed();
                            // In cut mode the move is the real length minus the entry; e.g. a 500
                            // segment with 120 entered moves 380, while 600 entered gives −100 and
                            // the error below.
                            distance = args.OccAnchor.GetReal3DLength(null, args.OccGrip.ID, false, false) - length;
                        }

                        if (distance > 0)
                        {
                            // The angle points from the anchor center to the grip center, and
                            // MoveOnce moves along it by the distance.
                            float angle = Math2D.GetAngleFromXAxis(args.OccAnchor.Center, args.OccGrip.Center);
                            ((BaseN2DMoveHSegmentsOp)_OpWorker).MoveOnce(angle, distance);
                        }
                        else
                        {
                            FlexMessageBox.Error("Nailboard", "NegativeShrinkValue");
                        }
                    }
                }
                else
                {
                    // Zero or negative entries show this error before any arguments are read.
                    FlexMessageBox.Error("NegativeValue");
                    return;
                }
            }
        }

        /// <summary>
        /// Filters out the occurances that are not opposite to the clicked occurance in a shrink segment
        /// </summary>
        /// <param name="occ"></param>
        /// <returns>True if the occurance it not opposite to the clicked occurance else false</returns>
        bool FilterAnchor(BaseOccurrence occ)
        {
            // Only control points can pass; any other occurrence returns false.
            if (occ is OccNControlPoint occCp)
            {
                // All neighbour IDs are compared against the bunch reached through each neighbour
                // linked by a channel.
                var pointIDs = occCp.GetNeighbourhoodPointsIDs();

                var chIDs = occCp.GetNeighbourhoodPointsIDs<OccNChannel>();

                foreach (var chID in chIDs)
                {
                    // Channel neighbours that are not control points are skipped.
                    if (SelfControler<BaseOccurrence>.FindInstance(chID) is OccNControlPoint occCpOpp)
                    {
                        var hasLink = false;

                        // Passed marks are cleared before each bunch search so an earlier search
                        // does not hide points.
                        _nailboard.ResetOccPassed();
                        var aoPoints = new List<OccNControlPoint>();
                        // occCp.ID is passed as the third argument of the bunch search started
                        // from the opposite point.
                        occCpOpp.FindAllBunchPoints(aoPoints, null, occCp.ID);

                        foreach (var pID in pointIDs)
                        {
                            // The channel neighbour itself is skipped; a link means another
                            // neighbour of occCp also appears in the opposite bunch.
                            if (pID != chID)
                            {
                                foreach (var ao in aoPoints)
                                {
                                    if (ao.ID == pID)
                                    {
                                        hasLink = true;
                                        break;
                                    }
                                }
                            }

                            if (hasLink)
                            {
                                break;
                            }
                        }

                        // One channel neighbour whose bunch shares no other neighbour is enough
                        // for true; e.g. neighbours A and B, channel neighbour B, and a bunch from
                        // B without A give true.
                        if (!hasLink)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }
}
