/*
 * Abstract base for top-layer cable elements that users can bend and connect as control paths,
 * with ordering and cost properties hidden from the API. The bundling query is delegated to a
 * connectable helper. For a top-layer element, the control path table gets the owning cable as its
 * parent. The overridden bend direction is read from the only segment and written through an
 * extension. It is offered in the property grid only when there is exactly one segment. Start and
 * end pins are found by walking from the start or end node child up to a pin parent.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[]
    {
        nameof(LineW_VH),
        nameof(Temperature),
        nameof(MinimumOrderQuantity),
        nameof(LeadTime),
        nameof(CostPerUnit),
        nameof(WeightPerUnit)
    })]
    public abstract class OccCCableTopLayer : OccCCableElement, IUserBendableConnectableControlPath
    {
        #region constructors

        public OccCCableTopLayer()
            : base()
        {
        }

        public OccCCableTopLayer(FlexCableDrawing organizer)
            : base(organizer)
        {
        }

        #endregion constructors

        #region IUserBendableControlPath implementation

        // Explicit interface member that delegates to the shared connectable implementation, so
        // bundling rules stay the same across connectable paths.
        bool IUserBendableControlPath.IsNotBundledBetween(BaseOccurrence point1, BaseOccurrence point2)
            => this.IsNotBundledBetweenForConnectable(point1, point2);

        // For a top layer, the table lists only the owning Cable; otherwise the base decides.
        public override List<OccCControlPath> GetParentPathsForControlPathTable()
            => this.IsTopLayer
                ? new List<OccCControlPath> { Cable }
                : base.GetParentPathsForControlPathTable();

        #endregion IUserBendableControlPath implementation

        public override bool ShowProperty(string propertyName)
        {
            if (propertyName == nameof(OverriddenDirection))
            {
                // Shown only for exactly one segment whose cable is a main edge, or when there is
                // no cable at all (?? true). Two segments hide it, and so does one segment under a
                // non-main-edge cable.
                return Segments.Count() == 1 && (Cable?.IsControlPathMainEdge() ?? true);
            }
            return base.ShowProperty(propertyName);
        }

        #region properties

        [ApiProperty(
            PropertyType = "ApiBendEdgeDirection",
            ApiName = nameof(OverriddenDirection),
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/OverriddenDirection/*",
            Style = PropertyStyle.NotNullable,
            NullCheckEnabled = false,
            DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnOutlineType", Description = "pgdOutlineType", Category = "pgcAppearance",
            Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.BendPicker")]
        public DirectionEnum OverriddenDirection
        {
            // With zero or several segments this gives Unset; only a single segment is read.
            get => ControlPathSegments.SingleOrDefaultSafe()?.OverriddenDirection ?? DirectionEnum.Unset;
            // Writes go through ChangeOverridenDirection rather than setting a segment field
            // directly.
            set => this.ChangeOverridenDirection(value);
        }

        // The first OccCNodeStart child is taken; the result is null when no such child exists.
        private OccCNode StartNode => Children.OfType<OccCNodeStart>().FirstOrDefault();
        private OccCNode EndNode => Children.OfType<OccCNodeEnd>().FirstOrDefault();

        // The result is null when there is no start node, no parents, or no OccCPin among the
        // parents; EndPin works the same way from the end node.
        public OccCPin StartPin => this.StartNode?.Parents?.OfType<OccCPin>().FirstOrDefault();
        public OccCPin EndPin => this.EndNode?.Parents?.OfType<OccCPin>().FirstOrDefault();

        #endregion properties
    }
}
