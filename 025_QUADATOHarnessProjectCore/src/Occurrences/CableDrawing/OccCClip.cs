/*
 * Represents a clip on a cable drawing. It sizes itself from the control path's rendered thickness
 * and draws itself as an R2DCClip. Construction tags the occurrence as a clip and marks it
 * independent. Applying a display configuration copies the clip section's settings onto the
 * occurrence. GetDrawingRenderable then passes those settings, plus the halved size, to a new
 * renderable.
 */
using QUADATO.Harness.Graphics.Renderables.CableDrawing.ControlPathPoints;
using System;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    /// <summary>
    /// Provides a clip occurrence with CableDrawing information.
    /// </summary>
    [Serializable]
    [ApiClass(
        ApiName = "OccCdClip",
        DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing
        )]
    [SerializedClass("occcontrolclip")]
    public class OccCClip :
        OccCPointLibEntityWithConnPtSizeable,
        IUVPNBLeadingPart
    {
        /// <summary>
        /// Initialize and the Clip3dId setter store an empty string instead of null.
        /// </summary>
        protected string _clip3dId;

        public OccCClip()
            : base()
        {
            Initialize();
        }

        public OccCClip(
            FlexCableDrawing organizer)
            : base(organizer)
        {
            Initialize();
        }

        public string Clip3dId
        {
            get
            {
                return _clip3dId;
            }
            set
            {
                _clip3dId = value == null ? string.Empty : value;
            }
        }

        /// <summary>
        /// Always zero, whatever size the clip has.
        /// </summary>
        public override float DimensionWidth
        {
            get
            {
                return 0.0f;
            }
        }

        /// <summary>
        /// Both constructors call this after the base constructor, so every clip starts with the
        /// clip type, an empty 3D id and independent set.
        /// </summary>
        private void Initialize()
        {
            _type = OCC_TYPE.cCLIP;
            _clip3dId = string.Empty;
            _independent = true;
        }

        #region protected

        protected override float RecalculateSizeFromRenderable(
            float size)
        {
            // A zero or negative size falls back to twice the top rendered obesity, so the halved
            // size given to the renderable equals the obesity; for example, obesity 3 gives size 6
            // and renderable Size 3.
            if (size <= 0.0f)
                size = 2.0f * (float)GetTopRenderedObesity();
            return size;
        }

        /// <summary>
        /// Same half-size factor that GetDrawingRenderable applies to Size_VH.
        /// </summary>
        protected override float CoefForSetSizeToRend
        {
            get
            {
                return 0.5f;
            }
        }

        protected override float CoefForGetDrawingRenderable
        {
            get
            {
                return 0.5f;
            }
        }

        protected override R2DCBaseLinePoint CreateDrawingRenderable()
        {

            return new R2DCClip();
        }

        /// <summary>
        /// For clips, weight and cost per unit are hidden, while supplier, manufacturer and Size_VH
        /// are shown; any other name gets the base answer.
        /// </summary>
        public override bool ShowProperty(string propertyName)
        {
            if (propertyName == "WeightPerUnit")
                return false;

            if (propertyName == "CostPerUnit")
                return false;

            if (propertyName == "Supplier")
                return true;

            if (propertyName == "Manufacturer")
                return true;

            if (propertyName == "Size_VH")
                return true;

            return base.ShowProperty(propertyName);

        }

        protected override void ApplyDisplayConfiguration(DisplayConfiguration displayConfig)
        {
            base.ApplyDisplayConfiguration(displayConfig);

            // Only the ControlPathClip section of the cable-drawing configuration is applied.
            var cdDisplayConfig = displayConfig.AsCableDrawingDisplayConfiguration;
            ShowDrawing = cdDisplayConfig.ControlPathClip.ShowDrawing;
            ShowSymbol = cdDisplayConfig.ControlPathClip.ShowSymbol;
            Color = cdDisplayConfig.ControlPathClip.Color;
            LineW_VH = cdDisplayConfig.ControlPathClip.LineWidth.Clone();
            LinePattern = cdDisplayConfig.ControlPathClip.Pattern;
        }

        protected override BaseTransformRenderable_NI GetDrawingRenderable()
        {
            // A new renderable is built on every call from the current fields; Size is assigned
            // only when a size is set, otherwise it is left untouched.
            var ret = new R2DCClip();
            ret.Color = _color;
            ret.LineWidth = _lineW;
            ret.LinePattern = _linePattern;
            ret.ControlPathObesity = GetTopRenderedObesity();

            ret.Visible = _showDrawing;

            if (IsSizeSet)
            {
                ret.Size = 0.5f * (float)(Size_VH.NumVal);
            }
            return ret;

        }

        public override Point3 GetHookUpDefaultPosition()
        {
            return base.GetHookUpDefaultPosition();
        }
        #endregion
    }
}
