/*
 * Extends the simple designer operator with helper-driven picking. Setting HelperType calls
 * Initialize, which replaces the highlight and selection filter settings through SetupHLSSFilterS
 * and resets whether a helper counts as selected. During highlighting, the helper type decides
 * which sub-entity kind is highlighted, and KeyPoint mode additionally runs the KeyPointator.
 * GetKeypointCenter reads back a highlighted key point, and Dispose releases the KeyPointator
 * before the base operator.
 */
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Core.Interfaces;


namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public class OpD3DSimpleWithHelpers : OpD3DSimple
    {
        private Base3DConstructWithHelpers.HelperTypes _helperType;
        /// <summary>
        /// True only after setup with HelperTypes.Nothing. It keeps Edge mode from highlighting
        /// vertices and KeyPoint mode from processing key points.
        /// </summary>
        private bool _helperSelected;
        private bool _rawSelect;
        private readonly KeyPointator kpts;

        public OpD3DSimpleWithHelpers(FlexDesigner wsp) : base(wsp)
        {
            kpts = new KeyPointator(wsp.CurrentView);
        }
       
        #region Properties

        public Base3DConstructWithHelpers.HelperTypes HelperType
        {
            get => this._helperType;
            set
            {
                this._helperType = value;
                this.Initialize(value);
            }
        }

        #endregion

        protected override void HighlightOnMouse(FMouseEventArgs E)
        {
            if (!this._hlOnEvent)
            {
                return;
            }

            // Face mode highlights planes, and Edge mode highlights vertices until a helper is
            // selected. Every other case, including Edge after selection, highlights edges.
            if (this._helperType == Base3DConstructWithHelpers.HelperTypes.Face)
            {
                this.Designer.CurrentView.HighLightSet.SelectionType = Core.SelectionType.Plane;
            }
            else if (this._helperType == Base3DConstructWithHelpers.HelperTypes.Edge && !this._helperSelected)
            {
                this.Designer.CurrentView.HighLightSet.SelectionType = Core.SelectionType.Vertex;
            }
            else
            {
                this.Designer.CurrentView.HighLightSet.SelectionType = Core.SelectionType.Edge;
            }


            this.Designer.CurrentView.HighLightByMouse(E.WindowLoc, this._rawSelect);

            if (this._helperType == Base3DConstructWithHelpers.HelperTypes.KeyPoint && !_helperSelected)
            {
                kpts.ProcessHelpers(E, true, true);
            }
        }

        public override void Dispose()
        {
            kpts.Dispose();
            base.Dispose();
        }

        protected void Initialize(Base3DConstructWithHelpers.HelperTypes htype)
        {
            // HAXX: 3DCenterPlanes cannot be highlighted, ignore them in filter
            SetupHLSSFilterS(_designer.CurrentView, htype, out _helperSelected);
        }

        public static void SetupHLSSFilterS(Graphics.GraphicsControls.IGraphicsControl view, Base3DConstructWithHelpers.HelperTypes htype, out bool helperSelected)
        {
            HighLightSet hs = view.HighLightSet;
            SelectionSet ss = view.SelectSet;

            // Each call pops one settings level and pushes one on both sets, so repeated helper
            // changes leave the stack depth unchanged.
            hs.PopSettings();
            hs.PushSettings(true);
            ss.PopSettings();
            ss.PushSettings(true);

            hs.FilterType = SelectionFilterType.Renderable;
            // Face and Edge keep the renderable filter and add a type list of center planes plus
            // the coordinate system wedge, cone and cylinder parts. The selection set ORs the type
            // filter into whatever its fresh settings hold.
            if (htype == Base3DConstructWithHelpers.HelperTypes.Face || htype == Base3DConstructWithHelpers.HelperTypes.Edge)
            {
                hs.FilterType = SelectionFilterType.Renderable | SelectionFilterType.Type;
                hs.FilterTypeList = new List<System.Type>() { typeof(R3DCenterPlanes), typeof(R3DCoordinateSystem.CSWedge), typeof(R3DCoordinateSystem.CSCone), typeof(R3DCoordinateSystem.CSCylinder) };

                ss.FilterType |= SelectionFilterType.Type;
                ss.FilterTypeList = new List<System.Type>() { typeof(R3DCenterPlanes), typeof(R3DCoordinateSystem.CSWedge), typeof(R3DCoordinateSystem.CSCone), typeof(R3DCoordinateSystem.CSCylinder) };
            }
            else if (htype == Base3DConstructWithHelpers.HelperTypes.Plane)
            {
                // Plane mode filters by type alone and appends IPlanar to the existing type lists
                // rather than replacing them.
                hs.FilterType = SelectionFilterType.Type;
                hs.FilterTypeList.Add(typeof(IPlanar));

                ss.FilterType = SelectionFilterType.Type;
                ss.FilterTypeList.Add(typeof(IPlanar));
            }
            // Colored highlighting is off only for KeyPoint, and helperSelected is true only for
            // Nothing. For example, Edge yields colored highlighting with helperSelected false, so
            // it starts with vertex highlighting.
            hs.ColoredSelect = htype != Base3DConstructWithHelpers.HelperTypes.KeyPoint;
            helperSelected = (htype == Base3DConstructWithHelpers.HelperTypes.Nothing);
        }

        /// <summary>
        /// True when the highlighted item has a sub-entity with a valid plane. Each link of the
        /// chain is checked for null first.
        /// </summary>
        bool IsFaceHighlighted()
        {
            return this.Designer != null && this.Designer.CurrentView != null
                && this.Designer.CurrentView.HighLightSet != null && this.Designer.CurrentView.HighLightSet.SelectedItem != null
                && this.Designer.CurrentView.HighLightSet.SelectedItem.SubEntity != null
                && this.Designer.CurrentView.HighLightSet.SelectedItem.SubEntity.Plane.IsValid();
        }

        bool IsKeypointHighlighted()
        {
            return this.Designer != null && this.Designer.CurrentView != null
                && this.Designer.CurrentView.HighLightSet != null && this.Designer.CurrentView.HighLightSet.SelectedItem is R3DKeyPoint;
        }

        /// <summary>
        /// Returns Point3.Invalid when nothing is highlighted or the highlighted item is not a key
        /// point, so callers should check validity.
        /// </summary>
        public Point3 GetKeypointCenter()
        {
            if (IsKeypointHighlighted())
            {
                return ((R3DKeyPoint)this.Designer.CurrentView.HighLightSet.SelectedItem).Center;
            }
            return Point3.Invalid;
        }
    }
}
