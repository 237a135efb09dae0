/*
 * Abstract base for point occurrences with a connection point whose drawn size can be set
 * explicitly. The size is kept in a ValueHolder, and a NaN value means unset. While unset, Size_VH
 * reads the size back from the renderable and lets the subclass convert it through
 * RecalculateSizeFromRenderable. Subclasses supply the concrete renderable through
 * CreateDrawingRenderable and can scale the stored size through two coefficients, one for creating
 * the renderable and one for later updates. Setting Size_VH stores the value and pushes it to the
 * existing renderable at once.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;
using Config = QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    [SerializedClass("occcptlibentsable")]
    public abstract class OccCPointLibEntityWithConnPtSizeable: OccCPointLibEntityWithConnPnt
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public OccCPointLibEntityWithConnPtSizeable()
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of a OccCPointLibEntityWithConnPtSizeable class with the connector library entity template.
        /// </summary>
        public OccCPointLibEntityWithConnPtSizeable(FlexCableDrawing organizer)
            : base(organizer)
        {
            Initialize();
        }

        /// <summary>
        /// Initialize the instance.
        /// </summary>
        protected virtual void Initialize()
        {
            // An existing holder is kept and only its number is reset. A new holder gets the
            // default length unit, and its NaN number leaves the occurrence unsized until Size_VH
            // is assigned.
            if (_size == null)
            {
                _size = new ValueHolder(0.002f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
            }
            _size.NumVal = double.NaN;
        }
        #endregion

        #region ISize implementation

        /// <summary>
        /// Sets the size of the occurrence to the renderable representation. We also need to consider the size that is specified in the library, since the 
        /// size specified on the occurrence is the total size so we need to keep it if the "zoom" is changed. 
        /// </summary>
        protected override void SetSizeToRenderable()
        {
            // The base update runs first. The stored size then overrides the renderable size, but
            // only when a size is set.
            base.SetSizeToRenderable();

            if (IsSizeSet)
            {
                IR2DBaseLinePoint rendered = GetRenderable() as IR2DBaseLinePoint;
                if (rendered != null)
                {
                    // The stored number is scaled by the subclass coefficient, which is 1 unless
                    // overridden.
                    rendered.Size = CoefForSetSizeToRend * (float)_size.NumVal;
                }
            }
        }
        
        protected override BaseTransformRenderable_NI GetDrawingRenderable()
        {
            // The renderable is built from the stored colour, line width, pattern and visibility,
            // and from the obesity of the top control path.
            R2DCBaseLinePoint res = CreateDrawingRenderable();

            res.Color = _color;
            res.LineWidth = _lineW;
            res.LinePattern = _linePattern;
            res.ControlPathObesity = GetTopRenderedObesity();

            res.Visible = _showDrawing;

            if (IsSizeSet)
            {
                // Without a set size, the renderable keeps whatever size it was created with.
                res.Size = CoefForGetDrawingRenderable * (float)Size_VH.NumVal;
            }

            return res;
        }

        [Editable(Name = "pgnSize", Description = "pgdSize", Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH)]
        public override ValueHolder Size_VH
        {
            get
            {
                // The fallback order is: the stored size when set, then a valid renderable size
                // converted by the subclass and returned in the default length unit, then the base
                // value.
                if (IsSizeSet)
                {
                    return _size;
                } else
                {
                    IR2DBaseLinePoint rend = GetRenderable() as IR2DBaseLinePoint;
                    if (rend != null)
                    {
                        float size = rend.Size;
                        if (size.IsValid())
                        {
                            size = RecalculateSizeFromRenderable(size);

                            return new ValueHolder(size, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
                        }
                    }
                    return base.Size_VH;
                }
            }
            set
            {
                // Assigning a holder whose number is NaN returns the occurrence to the unset
                // state, and SetSizeToRenderable then leaves the renderable size alone.
                _size = value.Clone();
                SetSizeToRenderable();
            }
        }

        /// <summary>
        /// Subclasses can override this test; a light, for instance, always reports its size as
        /// set.
        /// </summary>
        protected virtual bool IsSizeSet => _size != null && _size.NumVal.IsValid();

        #endregion //ISize         

        protected abstract R2DCBaseLinePoint CreateDrawingRenderable();

        /// <summary>
        /// Both coefficients default to 1, so the stored size is used unscaled unless a subclass
        /// overrides them.
        /// </summary>
        protected virtual float CoefForSetSizeToRend => 1.0f;

        protected virtual float CoefForGetDrawingRenderable => 1.0f;

        /// <summary>
        /// Called from the Size_VH getter only with a valid renderable size, and only while no size
        /// is set.
        /// </summary>
        protected abstract float RecalculateSizeFromRenderable(float size);
    }
}
