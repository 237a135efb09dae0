/*
 * Models a twisted bundle whose rendered look is built from the strands twisted into it. OccTwist
 * adds a twist factor with a lower bound of 1.0 and replaces its solid-colour style with a striped
 * texture. StripeListMaker collects one radius and colour per strand, expanding nested twists and
 * cable twists recursively, and turns the radii into integer stripe widths that share 512 units.
 * When no strands are found, the twist falls back to a single style from its major colour.
 * Material and class data are emptied for twists.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Supplier", "Manufacturer", "InBom", "P8Exportable", "OutsideDiameter", "PG_Color", "ElClass", "Material_UI" })]
    [ApiClass(ApiName = "OccWsTwist", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Studio)]
    [ApiClass(ApiName = "OccWdTwist", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
    [SerializedClass("OccTwist")]
    public class OccTwist : OccBundle, IUVPDOccTwist
    {
        // Fallback twist factor, used when the designer settings provide none.
        private const double _defaultTwistFactor = 1.2;

        [Serialized("twistFactorVH")]
        protected ValueHolder _twistFactor;

        public OccTwist()
        {
            InitializeRemovedFields();
            _type = OCC_TYPE.wTWISTAH;
        }

        public OccTwist(FlexBaseOrganizer workspace) : base(workspace)
        {
            InitializeRemovedFields();
            _type = OCC_TYPE.wTWISTAH;
        }

        // Registers "twistfactorah" as a removed float field. Both constructors call this before
        // setting the occurrence type.
        private void InitializeRemovedFields()
        {
            this.AddRemovedField("twistfactorah", typeof(float), null);
        }

        [ApiProperty(ApiName = "TwistFactor", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/TwistFactor/*", PropertyType = "DecimalProperty", DataRequest = ApiDataReaderRequest.AllProperties)]
        [Editable(Name = "pgnTwistFactor", Description = "pgdTwistFactor", Category = "pgcGeneral", UnitClass = Common.UNIT_CLASS.RATIO)]
        [ForceRefresh]
        public ValueHolder TwistFactor_VH
        {
            get
            {
                // Lazy default: the designer settings are used first, then 1.2 when there is no
                // designer or no setting.
                if (_twistFactor == null)
                {
                    _twistFactor = Designer?.Settings?.DefaultTwistFactor ?? new ValueHolder(_defaultTwistFactor);
                }

                return _twistFactor;
            }
            set
            {
                // Values below 1.0 are dropped silently and the document is not marked dirty. For
                // example 0.8 keeps the previous factor, while 1.0 is accepted.
                if (value.NumVal >= 1.0)
                {
                    _twistFactor = value;
                    SetDocumentDirty();
                }
            }
        }

        #region UVP Occ Twist impl.

        // Twists carry no material of their own: the material members and ElClass return empty
        // values and ignore assignments.
        public override bool HasMaterial => false;
        public override Material GetMaterial()
        { return null; }

        #region IUVPOccTwist
        public override AppearanceEditData Material_UI { get { return null; } set { } }
        public override AppearanceEditData Material_UI_RO { get { return null; } }
        public override string ElClass { get { return string.Empty; } set { } }

        #endregion

        #endregion

        // Rebuilds the style after the base radius update, because the stripe widths come from
        // strand radii. The base result is returned unchanged.
        public override float UpdateRadius(bool setvalue, OccSurfaceProtectionBase surfaceProtection)
        {
            float result = base.UpdateRadius(setvalue, surfaceProtection);

            UpdateStyle();

            return result;
        }

        // This factory produces an OccTwist rather than a plain OccBundle. It uses the
        // parameterless constructor, so no workspace is passed.
        protected override OccBundle CreateNewInstance()
        {
            return new OccTwist();
        }

        protected override Style GetStyleByColor()
        {
            // The cast requires _organizer to be a FlexBaseDesigner and throws otherwise.
            LoadingContext ctx = ((FlexBaseDesigner)_organizer).LoadingContext;
            List<StripeParams> stripes = StripeListMaker.GetStripes(_organizer, this);

            // An empty list means there are no strands, or the occurrence is not a control path.
            // In that case a cached single-colour style of the major colour is used.
            if (stripes.IsNullOrEmpty())
            {
                return ctx.StyleCache.FindOrCreateStyle(_color.Major);
            }

            return MultiColorTextureGenerator.GetTwistedTexture(ctx, stripes);
        }
    }

    /// <summary>
    /// Radius and colour of one strand, collected before being turned into a stripe width.
    /// </summary>
    public class StripePathParameters
    {
        public FlexColor Color;
        public float Radius;

        public StripePathParameters(float radius, FlexColor color)
        {
            Radius = radius;
            Color = color;
        }
    }

    public static class StripeListMaker
    {
        public static List<StripeParams> GetStripes(FlexBaseOrganizer organizer, BaseOccurrence parentOccurrence)
        {
            // Returns an empty list for a null organizer or for a parent that is not an
            // OccControlPath. Otherwise it returns the strands of that path as stripes.
            if (organizer == null || parentOccurrence is OccControlPath == false)
            {
                return new List<StripeParams>();
            }

            return GetStripeList(GetStripesFromPath(organizer, (OccControlPath)parentOccurrence));
        }

        private static List<StripePathParameters> GetStripesFromPath(FlexBaseOrganizer organizer, OccControlPath path)
        {
            var result = new List<StripePathParameters>();

            if (organizer == null)
            {
                return result;
            }

            // The strands are the occurrences slaved to the path. Control paths are visited first
            // and latent wires after them, which fixes the stripe order.
            var slavedOccs = organizer.GetSlavedOccs(path);

            slavedOccs.OfType<OccControlPath>().ForEach(subPath =>
            {
                // A cable whose top twist is an OccCablesTwistGraph contributes the strands of
                // that twist instead of itself. The return works like continue inside the ForEach
                // lambda.
                if (subPath is OccCable occCable)
                {
                    if (occCable.GetTopCableTwist() is OccCablesTwistGraph cableTwister)
                    {
                        result.AddRange(GetStripesFromPath(organizer, cableTwister));
                        return;
                    }
                }

                // Nested twists are flattened the same way, so only leaf strands become stripes.
                if (subPath is OccTwist occTwist)
                {
                    result.AddRange(GetStripesFromPath(organizer, occTwist));
                    return;
                }

                // Any other control path becomes one stripe with its radius and major colour.
                result.Add(new StripePathParameters(subPath.Radius, subPath.Color.Major));
            });

            slavedOccs.OfType<OccLatentWire>().ForEach(latentWire =>
            {
                result.Add(new StripePathParameters(latentWire.Radius, latentWire.Color));
            });

            return result;
        }
        
        /// <summary>
        /// Scales each strand's radius to a share of 512 units and carries rounding remainders
        /// forward. For example, three radii of 1 give 170.67, which rounds to 171 (carry -0.33),
        /// then 170.33 rounds to 170 (carry 0.33), then 171.0 stays 171, for a total of 512. An
        /// empty input gives an empty list.
        /// </summary>
        private static List<StripeParams> GetStripeList(IEnumerable<StripePathParameters> subpathsParams)
        {
            var result = new List<StripeParams>();
            float radiusSum = 0, rmd = 0;

            subpathsParams.ForEach(subpath =>
            {
                radiusSum += subpath.Radius;
            });

            foreach (var item in subpathsParams)
            {
                var r = item.Radius;
                // The previous remainder is added before rounding, so rounding errors do not build
                // up across stripes.
                var r1 = 512f * (r / radiusSum) + rmd;
                int r2 = (int)Math.Round(r1);

                rmd = r1 - r2;

                result.Add(new StripeParams(item.Color, r2));
            }

            return result;
        }
    }
}
