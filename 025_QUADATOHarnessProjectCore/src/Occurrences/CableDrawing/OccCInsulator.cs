/*
 * Represents a cable insulator on a cable drawing. It is a top layer of a cable that also acts as
 * a control path with content. It reports the insulator type, renders as an R2DCInsulator, takes
 * its styling from the CableInsulator display settings and exposes the material code of its
 * library entity. Content queries are handed to CableDrawingUtilities, and the same content
 * relation decides visibility: the insulator is hidden from a point when another content path at
 * that point contains it. Parent lookup skips to the cable's own parents when the insulator is the
 * cable's only direct content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdInsulator")]
    [SerializedClass("occcinsulator")]
    public class OccCInsulator : OccCCableTopLayer, IControlPathWithContent
    {
        public OccCInsulator()
        {
            Initialize();
        }

        public OccCInsulator(FlexCableDrawing organizer) : base(organizer)
        {
            Initialize();
        }

        private void Initialize()
        {
            _type = OCC_TYPE.cINSULATOR;
        }

        [ApiProperty(
            ApiName = "MaterialCode",
            PropertyType = "TextProperty",
            IsReadOnly = true,
            DataRequest = ApiDataReaderRequest.Read,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/MaterialCode/*")]
        [EditableAttribute(Name = "pgnMaterialCode", Description = "pgdMaterialCode",
            Category = "pgcAdvanced")]
        public string MaterialCode
        {
            get
            {
                // Gives an empty string when the library entity is not a CableEntInsulator, so the
                // property never returns null.
                if (GetMyLibEntity() is CableEntInsulator instance)
                {
                    return instance.MaterialCode;
                }
                return string.Empty;
            }
        }

        protected override bool IsVisibleFrom(OccCPoint point)
        {
            // The insulator counts as visible from a point unless some control path there, cables
            // excluded, is a content path whose full content includes this insulator; for example,
            // an insulator running inside a tubing that passes the point is hidden there.
            return !point.ControlPaths.WhereNotIsType(typeof(OccCCable)).Any(delegate (OccCControlPath cpath)
            {
                return cpath.IsContentControlPath && cpath.AsControlPathWithContent.AllContent.Contains(this);
            });
        }

        public override R2DCControlPathSegment GetCpathRenderable()
        {
            return new R2DCInsulator();
        }

        public override DisplayConfigurationSettingsItem GetDisplayConfiguration(DisplayConfiguration displayConfig)
        {
            return displayConfig?.AsCableDrawingDisplayConfiguration.CableInsulator;
        }

        public override OCC_TYPE CableElementType
        {
            get
            {
                return OCC_TYPE.cINSULATOR;
            }
        }
        
        /// <summary>
        /// These two overrides work as a pair: callers check IsContentControlPath before they use
        /// AsControlPathWithContent, as IsVisibleFrom does for the paths at a point.
        /// </summary>
        public override bool IsContentControlPath
        {
            get
            {
                return true;
            }
        }

        public override IControlPathWithContent AsControlPathWithContent
        {
            get
            {
                return this;
            }
        }

        public virtual IEnumerable<OccCControlPath> DirectContent
        {
            get
            {
                // Direct content is computed on each access by CableDrawingUtilities; AllContent
                // below is the wider set that IsVisibleFrom searches.
                return CableDrawingUtilities.CpathGetDirectContent(this);
            }
        }

        public virtual IEnumerable<OccCControlPath> AllContent
        {
            get
            {
                return CableDrawingUtilities.CpathGetAllContent(this);
            }
        }

        /// <summary>
        /// The cable's direct content is materialized once so its count and first item can be
        /// checked.
        /// </summary>
        public override List<OccCControlPath> GetParentCpaths()
        {
            // Check if only self is occupied
            var directContent = Cable.DirectContent.ToList();

            // Compared by ID: if the cable directly holds just this insulator, the insulator takes
            // the cable's parents; with two direct items, say this insulator and a wire, parents
            // are worked out by CableElementGetParents instead.
            if (directContent.Count == 1 && directContent[0].ID == this.ID)
            {
                //*** Only itself is occupied, return cable's parents ***
                return Cable.GetParentCpaths();
            }
            return CableDrawingUtilities.CableElementGetParents(this);
        }
    }
}
