namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    using Common;
    using Common.LrsSystem;
    using Core;
    using Core.Attributes;
    using Core.Props;
    using Graphics;
    using Graphics.Renderables.Common;
    using Graphics.Renderables.Lib2D;
    using Graphics.Renderables.Nailboard;
    using MathLib;
    using MathLib.Styling;

    /// <summary>
    /// This class represents the occurrence for renderable of local grid.
    /// </summary>
    [QUADATO.Harness.CodeGenAttributes.ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[]
	{
		"AvoidApplyDisplayConfiguration",
		"Manufacturer",
		"Scale_VH",
		"Selectable",
		"Supplier",
		"Rotation_VH"
	})]
    [QUADATO.Harness.CodeGenAttributes.ApiClass(ApiName = "LocalGridNbStyle", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Nailboard)]
    public class OccNLocalShrinkGrid : OccNLocalGrid
    {
        /// <summary>
        /// Cut mode.
        /// </summary>
        protected bool _isCutMode;

        /// <summary>
        /// Gets the angle of this local grid.
        /// </summary>
        public override float Angle
        {
            // Zero is returned whenever the current view holds no shrink-grid renderable, so
            // callers cannot tell an unrendered grid from a grid at zero angle.
            get
            {
                R2DLocalShrinkGrid r2d = this.GetRenderable() as R2DLocalShrinkGrid;

                if (r2d != null)
                {
                    return r2d.Angle.Angle;
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets or sets the radius of local grid.
        /// </summary>
        public override float Radius
        {
            // Reads and writes go straight to the renderable in the current view; no value is kept
            // on this occurrence.
            get
            {
                R2DLocalShrinkGrid r2d = this.GetRenderable() as R2DLocalShrinkGrid;

                if (r2d != null)
                {
                    return r2d.Radius;
                }

                return 0;
            }

            // With no renderable the assigned radius is dropped silently and the document is not
            // marked dirty.
            set
            {
                R2DLocalShrinkGrid r2d = this.GetRenderable() as R2DLocalShrinkGrid;

                if (r2d != null)
                {
                    r2d.Radius = value;
                }
            }
        }

        /// <summary>
        /// Gets number of shrink grid are cut off : total of shrink grids
        /// </summary>
        public float Ratio
        {
            // With no renderable this reports 0 rather than failing.
            get
            {
                R2DLocalShrinkGrid r2d = this.GetRenderable() as R2DLocalShrinkGrid;

                if (r2d != null)
                {
                   return r2d.Dividing.Ratio;
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets number of shrink grid that to be cut.
        /// </summary>
        public int Dividing
        {
            get
            {
                R2DLocalShrinkGrid r2d = this.GetRenderable() as R2DLocalShrinkGrid;

                if (r2d != null)
                {
                    return r2d.Dividing.Dividing;
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets total of shrink grid that reconstruct the local shrink grid.
        /// </summary>
        public int Multipling
        {
            get
            {
                R2DLocalShrinkGrid r2d = this.GetRenderable() as R2DLocalShrinkGrid;

                if (r2d != null)
                {
                    return r2d.Dividing.Multipling;
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether all shrink grid currently cut or not
        /// </summary>
        public bool IsCutMode
        {
            // This flag lives on the occurrence, not on the renderable, so it is kept even when no
            // view is open.
            get { return this._isCutMode; }
            set { this._isCutMode = value; }
        }

        /// <summary>
        /// Gets or sets a reference to the dividing of
        /// the underlying renderable shrink grid.
        /// </summary>
        [Editable(
            Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.LocalShrinkGridEditor",
            Name = "pgnDividing",
            Description = "pgdDividing",
            Category = "pgcGeneral")]
        public LocalGridDividing DividingUI
        {
            get
            {
                R2DLocalShrinkGrid r2d = this.GetRenderable() as R2DLocalShrinkGrid;

                if (r2d != null)
                {
                    return r2d.Dividing;
                }

                return null;
            }

            // The document is marked dirty even when no renderable exists and the assignment was
            // dropped.
            set
            {
                R2DLocalShrinkGrid r2d = this.GetRenderable() as R2DLocalShrinkGrid;

                if (r2d != null)
                {
                    r2d.Dividing = value;
                }

                this.SetDocumentDirty();
            }
        }

        /// <summary>
        /// Gets or sets a reference to the angle spacing of
        /// the underlying renderable shrink grid.
        /// </summary>
        [Editable(
               Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.LocalGridEditor",
               Name = "pgnSpacing",
               Description = "pgdSpacing",
               Category = "pgcGeneral")]
        public LocalGridSpacing AngleUI
        {
            get
            {
                R2DLocalShrinkGrid r2d = this.GetRenderable() as R2DLocalShrinkGrid;

                if (r2d != null)
                {
                    return r2d.Angle;
                }

                return null;
            }

            // As with the dividing, the document is marked dirty whether or not the renderable
            // took the value.
            set
            {
                R2DLocalShrinkGrid r2d = this.GetRenderable() as R2DLocalShrinkGrid;

                if (r2d != null)
                {
                    r2d.Angle = value;
                }

                this.SetDocumentDirty();
            }
        }

        /// <summary>
        /// Gets or sets X pattern for long lines 
        /// </summary>
        [Editable(Name = "pgnLinePattern", Description = "pgdLinePattern", Category = "pgcAppearance")]
        public virtual EPattern PatternX
        {
            get
            {
                R2DLocalShrinkGrid r2d = this.GetRenderable() as R2DLocalShrinkGrid;

                if (r2d != null)
                {
                    return r2d.PatternX;
                }

                // Continuous is the fallback pattern when the current view holds no shrink grid.
                return EPattern.Solid;
            }

            set
            {
                R2DLocalShrinkGrid r2d = this.GetRenderable() as R2DLocalShrinkGrid;

                if (r2d != null)
                {
                    r2d.PatternX = value;
                }

                this.SetDocumentDirty();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccNLocalShrinkGrid"/> class.
        /// </summary>
        /// <param name="nailboard">The nailboard.</param>
        public OccNLocalShrinkGrid(FlexNailboard nailboard)
            : base(nailboard)
        {
            // A new shrink grid starts in cut mode.
            this._isCutMode = true;
            _type = OCC_TYPE.nLOCAL_SHRINK_GRID;
        }

        /// <summary>
        /// Sets the name of this occurrence.
        /// </summary>
        protected override void SetOccName()
        {
            this._name = Singleton<LRS>.Instance["Graphics", "R2DLocalShrinkGrid", "R2DLocalShrinkGrid"];
        }
        /// <summary>
        /// Gets the renderable.
        /// </summary>
        /// <returns>The renderable.</returns>
        public override IRenderable GetRenderable()
        {
            // Without a current view there is nothing to search, so null is returned and every
            // property falls back to its default.
            if (this.Nailboard.CurrentView == null)
            {
                return null;
            }

            // Only the first shrink grid among the view's environment objects is used; any later
            // ones are ignored.
            foreach (IRenderable r in this.Nailboard.CurrentView.EnvironmentObjects.Children)
            {
                if (r is R2DLocalShrinkGrid)
                {
                    return r;
                }
            }

            return null;
        }
        #region Internal stuff

        /// <summary>
        /// Sets local grid settings.
        /// </summary>
        /// <param name="angle">angle.</param>
        /// <param name="dividing">dividing first.</param>
        /// <param name="multipling">dividing second</param>
        /// <param name="lineWidht">the line width.</param>
        /// <param name="linePattern">the line pattern</param>
        /// <param name="lineColor">line color.</param>
        public void SetLocalGrid(ValueHolder angle, int dividing, int multipling, ValueHolder lineWidht, EPattern linePattern, FlexColor lineColor)
        {
            // Unlike the property setters, this method does not mark the document dirty.
            R2DLocalShrinkGrid r2d = this.GetRenderable() as R2DLocalShrinkGrid;

            if (r2d != null)
            {
                // The angle is written into the existing spacing object, not replaced, so other
                // references to that object see the change.
                r2d.Angle.Angle = (float)angle.NumVal;
                r2d.Dividing.Dividing = dividing;
                r2d.Dividing.Multipling = multipling;
                r2d.Width_VH = lineWidht;
                r2d.PatternX = linePattern;
                r2d.Color = lineColor;
            }
        }

        /// <summary>
        /// Gets local grid settings.
        /// </summary>
        /// <param name="angle">angle.</param>
        /// <param name="dividing">dividing first.</param>
        /// <param name="multipling">dividing second</param>
        /// <param name="lineWidht">the line width.</param>
        /// <param name="linePattern">the line pattern</param>
        /// <param name="lineColor">line color.</param>
        public void GetLocalGrid(out ValueHolder angle, out int dividing, out int multipling, out ValueHolder lineWidht, out EPattern linePattern, out FlexColor lineColor)
        {
            // These defaults are what callers get when no renderable exists: no angle or width, a
            // continuous gray line, and dividing 4 over multipling 1.
            angle = lineWidht = null;
            linePattern = EPattern.Solid;
            lineColor = FlexColor.Gray25;
            dividing = 4;
            multipling = 1;

            R2DLocalShrinkGrid r2d = this.GetRenderable() as R2DLocalShrinkGrid;

            if (r2d != null)
            {
                // A fresh holder is built from the renderable's float angle on each call; its unit
                // is 1, as OccNLocalRotateGrid's (a unit id, not the angle class's value).
                angle = new ValueHolder();
                angle.UNIT = 1;
                angle.NumVal = r2d.Angle.Angle;

                dividing = r2d.Dividing.Dividing;
                multipling = r2d.Dividing.Multipling;
                // The width holder is handed out as the renderable's own reference, so changes to
                // it reach the renderable.
                lineWidht = r2d.Width_VH;
                linePattern = r2d.PatternX;
                lineColor = r2d.Color;
            }
        }
        #endregion
    }
}
