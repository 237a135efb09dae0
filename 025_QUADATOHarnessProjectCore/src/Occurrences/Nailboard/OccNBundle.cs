/*
 * Represents a bundle on the nailboard as a channel occurrence. Its data is copied once from a
 * designer bundle when it is built, and it is drawn through an R2DBundle renderable. Applying a
 * display configuration runs the base channel styling first, then the bundle channel settings,
 * then a color. That color is either the original color or a contrast color against the organizer
 * background. End and hookup positions come from resolving the control point IDs in the inherited
 * point list through the nailboard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Nailboard.Helpers;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.PlatformCore.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable]
    [SerializedClass("o2_bundl")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbBundle")]
    [ApiIgnoreProperties(
        IgnoredPropertiesHpdNames = new[] { "LibraryName", "Manufacturer", "Supplier" }
    )]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Color" }, InheritThisAttribute = true)]
    public class OccNBundle : OccNChannel, IUVPNOccBundle
    {
        #region Serialized Fields
        // Set to an empty string by the parameterless constructor and to the designer bundle's
        // class by the other constructor; nothing in this class changes it afterwards.
        [SerializedAttribute("elclass")]
        protected string _elClass;
        #endregion

        #region Occurrence properties
        /// <summary>
        /// Gets the special properties that are read-only for requesting applications.
        /// </summary>
        /// <value>The class of the electrical.</value>
        [ApiProperty(
            PropertyType = nameof(ApiPropertyType.TextProperty),
            IsReadOnly = true,
            DataRequest = ApiDataReaderRequest.ProjectData,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/ElClass/*",
            ApiName = "ElClass")]
        [Editable(
            Name = "pgnClass",
            Description = "pgdClass",
            Category = "pgcAdvanced",
            ReadOnly = true)]
        public virtual string ElClassUI
        {
            // The setter discards any value, so the electrical class can only come from the
            // constructors.
            get { return _elClass; }
            // ReSharper disable once ValueParameterNotUsed
            set { }
        }
        #endregion

        /// <summary>
        /// Gets the type of the occ.
        /// </summary>
        /// <value>The type of the occ.</value>
        protected virtual OCC_TYPE OccType { get { return OCC_TYPE.nBUNDLE; } }
        /// <summary>
        /// Initializes a new instance of the <see cref="OccNBundle"/> class.
        /// </summary>
        public OccNBundle()
            : base()
        {
            // Empty rather than null, so ElClassUI returns a non-null string for a bundle built
            // without a designer bundle.
            _elClass = string.Empty;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="OccNBundle"/> class.
        /// </summary>
        /// <param name="nailboard">The nailboard.</param>
        /// <param name="occBundle">The occ builder.</param>
        /// <param name="inputs">Drawing inputs</param>
        public OccNBundle(FlexNailboard nailboard, OccBundle occBundle, Flex2DDrawingInputs inputs) : base(nailboard, occBundle)
        {
            _elClass = occBundle.ElClass;
            // A new list is built from the designer bundle's option IDs, so this occurrence and
            // the designer bundle do not share one list object.
            _elOptions = new List<string>(occBundle.ElOptions.ElOptionsIds);
            _initColor = occBundle.Color.Major;
            // Read through the virtual OccType property, so a subclass that overrides OccType gets
            // its own type from this same constructor.
            _type = OccType;
        }

        #region OccNWireBase overrides       
        protected override R2DChannel CreateNewRndr(List<HSegmentInfo> segmentInfos, SegHatchConfig segHatchCfg,
            Pattern fillPattern, bool register)
        {
            // The fill pattern is passed on to the bundle renderable, together with the segments,
            // hatch config and register flag.
            return new R2DBundle(segmentInfos, segHatchCfg, fillPattern, register);
        }

        #endregion

        #region OccNWireBase Members
        public override bool ShowProperty(string name)
        {
            // The ElOptions property is forced visible when the nailboard data sources hold at
            // least one option; otherwise the base class decides.
            if ("ElOptions" == name && Nailboard.NailboardDataSources.ElOptions.Count > 0)
                return true;
            return base.ShowProperty(name);
        }
        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            base.ApplyDisplayConfiguration(style);

            // Bundle settings are applied only when the virtual getter returns some; a null result
            // leaves the base styling in place.
            ChannelSettings bsett = GetBundleSettings(style);
            if (bsett != null)
            {
                SetStyleChannel(bsett);
            }
            //if Applying origColor is not allowed, use black for light background or white for dark background 
            FlexColor color = ApplyColor(style) ? Orig3DColor : FlexColor.Black.CreateInvertedIfRequired(ParentOrganizer.BackgroundColor);
            // SetColor runs after SetStyleChannel, so the color chosen here is the last one this
            // method sets.
            SetColor(color);
        }

        protected virtual bool ApplyColor(DisplayConfiguration style)
        {
            // Virtual so a subclass can read a different flag from the configuration.
            return style.AsNailboardDisplayConfiguration.SurfaceProtections.ApplyColorForBundles;

        }
        protected virtual ChannelSettings GetBundleSettings(DisplayConfiguration style)
        {
            return style.AsNailboardDisplayConfiguration.Bundle;
        }
        public void GetEndPositions(out Point3 pt1, out Point3 pt2)
        {
            // Both ends start as Point3.Invalid and stay so when an ID does not resolve to an
            // OccNControlPoint; First and Last require at least one ID in _myPts.
            pt1 = pt2 = Point3.Invalid;
            var fst = Nailboard.GetOccurrenceByID(_myPts.First()) as OccNControlPoint;
            var lst = Nailboard.GetOccurrenceByID(_myPts.Last()) as OccNControlPoint;
            if (fst != null)
                pt1 = fst.Center;
            if (lst != null)
                pt2 = lst.Center;
        }

        public override Point3 GetHookUpDefaultPosition()
        {
            // Uses the two middle IDs: with 4 points, indices 2 and 1; with 5 points, also 2 and
            // 1, so the result lies between the middle point and its predecessor. The list needs
            // at least two IDs.
            var leftOcc = Nailboard.GetOccurrenceByID(_myPts[_myPts.Count / 2]) as OccNControlPoint;
            var rightOcc = Nailboard.GetOccurrenceByID(_myPts[_myPts.Count / 2 - 1]) as OccNControlPoint;
            // If either point is missing or is not a control point, Point3.Invalid is returned
            // instead of a midpoint.
            return (leftOcc != null && rightOcc != null) ? Point3.GetMidpoint(leftOcc.Center, rightOcc.Center) : Point3.Invalid;
        }


        #endregion
    }
}
