/*
 * Ties a designer command to one operator for the command's run. Execute builds it through
 * CreateOperator and subscribes to its stage and finish events. Suspend and Awake detach and
 * reattach it, and Break, Finish and Dispose tear it down through DestroyOperator. Subclasses
 * reach the operator through the Operator property or GetOperator<T>, which give null when there
 * is no operator or its type differs.
 */
using System;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.Designer.Support;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Designer.BaseCommands {
    public abstract class CmdD3DBaseWithOp : CmdD3DBase<BaseOccurrence> {
        /// <summary>
        /// Set by Execute and reset to null by DestroyOperator; if CreateOperator returns null, no
        /// events are wired.
        /// </summary>
        protected Base3DOper _oper;
        protected CmdD3DBaseWithOp(FlexBaseOrganizer workspace, BaseOccurrence occurrence = null) : base(workspace, occurrence) { }

        public override void Dispose() {
            // DestroyOperator runs only for a command that is not yet disposed.
            if (!Disposed) DestroyOperator();
            base.Dispose();
        }
        internal virtual BaseOccOperator Operator => GetOperator<BaseOccOperator>();
        protected T GetOperator<T>() where T : Base3DOper => GetOperator<T>(true);
        /// <summary>
        /// A plain as-cast: returns null when the operator is missing or of another type.
        /// </summary>
        protected T GetOperator<T>(bool suppressAssert) where T : Base3DOper => _oper as T;
        protected abstract Base3DOper CreateOperator();
        protected virtual void DestroyOperator() {
            // After the first call _oper is null, so later calls return at once.
            if (_oper == null) return;
            // Removing the handlers first means the dropped operator keeps no references to this
            // command.
            _oper.StageFinished -= OperatorStageFinished;
            _oper.OperatorFinished -= OperatorFinished;
            _oper.Detach();
            _oper.Dispose();
            _oper = null;
        }
        public override void Execute() {
            // Base execution runs before the operator is created.
            base.Execute();
            _oper = CreateOperator();
            if (_oper != null) {
                _oper.StageFinished += OperatorStageFinished;
                _oper.OperatorFinished += OperatorFinished;
            }
        }
        protected virtual void OperatorFinished(object sender, EventArgs e) { }

        protected abstract CmdD3DBaseWithOp CloneCommand();
        public override object Clone() => CloneCommand();
  
        public override void Suspend() {
            // Only an operator that is a BaseOccOperator is detached or reattached here; with any
            // other operator type the null-conditional call does nothing.
            Operator?.Detach();
            base.Suspend();
        }
        public override void Awake() {
            Operator?.Attach();
            base.Awake();
        }
        public override void Break() {
            DestroyOperator();
            base.Break();
        }
        public override void Finish() {
            DestroyOperator();
            base.Finish();
        }
        /// <summary>
        /// Copies the operator's stage id into the command's Stage.
        /// </summary>
        protected virtual void OperatorStageFinished(object sender, OpStageEventArgs e) { Stage = e.StageID; }

        Point3 GetMouseWorldLoc(FMouseEventArgs E, Point3 gridsize) => BaseOrbitableOperator.ComputeMousePosition(E, _organizer, null);

        protected virtual SnappedPositionData GetMouseWorldLoc(FMouseEventArgs E, R3DDimensionalHelper.DisplayStyle helperStyle = R3DDimensionalHelper.DisplayStyle.Cartesian) {
            Point3 gridsize = Point3.Invalid;
            if (Wdsk != null) gridsize = Wdsk.GetGridSize();
            // Returns the mouse position, computed by BaseOrbitableOperator.ComputeMousePosition,
            // as a pure translation matrix in SnappedPositionData.
            return new SnappedPositionData() { Transformation = Matrix4.FromTranslation((Vector3)GetMouseWorldLoc(E, gridsize)) };
        }
    } //class CmdD3DBaseWithOp
} //namespace
