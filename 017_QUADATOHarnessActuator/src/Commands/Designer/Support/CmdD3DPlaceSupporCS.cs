namespace QUADATO.Harness.Actuator.Commands.Designer.Support
{
    #region using

    using System.Collections.Generic;

    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Core.Commands.Recordable;
    using QUADATO.Harness.Graphics.Geometrics;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Geometries;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
    using QUADATO.Harness.ProjectCore.Organization.Designer;
    using QUADATO.Harness.ProjectCore.Organization.Support;

    #endregion

    /// <summary>
    /// The cmd d 3 d place support d s.
    /// </summary>
    public class CmdD3DPlaceSupporCS : CmdD3DPlaceSupportBase<OccSupportCoordSystem>
    {
        /// <summary> The cmd d 3 d place support d s <see cref="CmdD3DPlaceSupporCS"/>. </summary>
        /// <param name="org"> The org. </param>
        public CmdD3DPlaceSupporCS(FlexBaseOrganizer org): base(org)
        {
        }

        /// <summary> The create data requests. </summary>
        /// <returns> The <see cref="IEnumerable"/>. </returns>
        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            // The first callback commits the position: it applies the snapped transform, creates
            // constraints and finishes. The last one only previews the transform during the move,
            // without constraints.
            yield return 
                new Actuator.DataRequests.SnappedPositionRequest(this, "Position", 
                    input =>
                    {
                        Matrix4 matrix4 = input.TransformationOffset;
                        Support.Translation = matrix4.Translation;
                        Support.Rotation = matrix4.Rotation;
                        this.CreateConstraints(input);
                        this.RenderControl();
                        this.Finish();
                    }, this.GetSmallBoundingBox, null, input => 
                    {
                        Matrix4 matrix4 = input.TransformationOffset;
                        Support.Translation = matrix4.Translation;
                        Support.Rotation = matrix4.Rotation;
                        this.RenderControl();
                    }
               )
              {
                  // The third argument is the fallback text used when the localisation entry is
                  // missing.
                  Description = LRS.Instance["Commands", "csdCS1", "coord sys. position"]
              };
        }

        /// <summary> The clone. </summary>
        /// <returns> The <see cref="BaseRecordableCommand"/>. </returns>
        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdD3DPlaceSupporCS(_org);
        }

        /// <summary> The create occurrences. </summary>
        /// <returns> The <see cref="SortedOccurrences"/>. </returns>
        protected override SortedOccurrences CreateOccurrences()
        {
            return new SortedOccurrences { Occurrence = new OccSupportCoordSystem(this._org) };
        }

        /// <summary> The setup occurrences. </summary>
        protected override void SetupOccurrences()
        {
            RelationsContructor.SetupSupportCoordinateSystem(this._org, this._occs, false);
        }

        protected override void LoadGraphics()
        {
            // The support is created at the origin with no rotation and is moved only by the
            // position request callbacks.
            Support.Create(0.02f, new Point3(), Vector3.Zero, View.ConstructionVolWYSIWYG);
        }
    }
}
