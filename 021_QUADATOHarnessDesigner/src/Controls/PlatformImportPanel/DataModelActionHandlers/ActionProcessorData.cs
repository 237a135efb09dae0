/*
 * Pairs an imported platform line model with the action to apply to it, plus source and target
 * control points that start as references built from Point3.Invalid until a caller assigns them.
 * Equality and hashing look only at the model.
 */
using System;
using System.Diagnostics;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers
{
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class ActionProcessorData : IEquatable<ActionProcessorData>, IDebuggerDisplayable
    {
        public ActionProcessorData(BaseLine model, DataModelActionType actionType)
        {
            Model = model;
            ActionType = actionType;
            SourcePoint = (ControlPointReference)Point3.Invalid;
            TargetPoint = (ControlPointReference)Point3.Invalid;
        }

        public BaseLine        Model      { get; }
        public DataModelActionType ActionType { get; }

        /// <summary>
        /// ActionType and the two points are ignored here, so entries for the same model with
        /// different actions compare equal, and two entries with null models are equal too.
        /// </summary>
        public bool Equals(ActionProcessorData other) { return other != null && (Model == null && other.Model == null || Model != null && Model.Equals(other.Model)); }
        public override int GetHashCode() { return Model?.GetHashCode() ?? 0; }

        public string DebuggerDisplay => "Model: {0}, {1}".FormatMe(Model?.GetName(),ActionType);

        public ControlPointReference SourcePoint { get; set; }
        public ControlPointReference TargetPoint { get; set; }
    }
}
