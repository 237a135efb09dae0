/*
 * Models a leading path on the nailboard: the control path that runs through a leading part
 * between its leading points. It takes its points, length and bend radius from the designer's
 * virtual leading path, and it stays out of the control path table and the tree. Its length and
 * outside diameter cannot be set, and its obesity is zero. Its 2D form is only an empty root
 * symbol, and zooming to it is disabled by default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable]
    [SerializedClass( "o2_leadingpath" )]
    [ApiClass( ApiName = "OccNbLeadingPath", DocumentSelection = ApiAttribute.DocumentSelectionFlags.WithNeighbors )]
    [ApiIgnoreProperties( IgnoredPropertiesHpdNames = new String[] { "Supplier", "Manufacturer", "Selectable", "Width_VH", "Color", "AvoidApplyDisplayConfiguration" } )]
    public class OccNLeadingPath : OccNControlPath
    {
        #region "Properties"

        public OccNLeadingElement LeadingPart
        {
            get
            {
                // Returns the first master leading element of this path, or null when there is
                // none.
                return Nailboard.GetMasterOccsIs<OccNLeadingElement>( this ).FirstOrDefault();
            }
        }

        public override Single Obesity => 0f;

        protected override Boolean ShouldBeInControlPathTable => false;

        // not for leading paths
        public override ValueHolder Length_VH { get => base.Length_VH; set { } }
        public override ValueHolder OutsideDiameter_VH { get => base.OutsideDiameter_VH; set { } }

        // see IEntity.Selectable
        public override Boolean Selectable
        {
            get => base.Selectable;
            set => base.Selectable = value;
        }

        #endregion "Properties"

        public OccNLeadingPath()
        {
            // These defaults are also set for streamed instances, which skip the general
            // constructor.
            _independent = false;
            _treeNodeVisible = false;
        }

        /// <summary>
        /// General Constructor
        /// </summary>
        public OccNLeadingPath( FlexNailboard nailboard, OccVirtualLeadingPath occVLeadingPath )
            :
            base( nailboard, occVLeadingPath.ID, occVLeadingPath.Name, occVLeadingPath.Properties, occVLeadingPath.RapidPrototype )
        {
            _myPts = occVLeadingPath.GetAllControlPoints();

            // A path through a loop gets length 0 here; any other path takes the designer length.
            if( !( occVLeadingPath.LeadingPart is OccLoop ) )
            {
                _myLngs.Add( occVLeadingPath.Length );
            }
            else
            {
                _myLngs.Add( 0 ); // loop lengh computed in OccLoop
            }

            _BendR = 0;

            // The bend radius is the largest minimum-bend coefficient among the control paths
            // slaved to the designer path. It stays 0 when there are none.
            foreach( OccControlPath pathUnderGrommet in occVLeadingPath.ParentOrganizer.GetSlavedOccsIs<OccControlPath, OccControlPath>( occVLeadingPath ) )
            {
                if( pathUnderGrommet.MinBendCoeficient > _BendR )
                {
                    _BendR = pathUnderGrommet.MinBendCoeficient;
                }
            }

            _independent = false;
            _treeNodeVisible = false;
            _type = OCC_TYPE.nLEADING_PATH;
        }

        #region "Interface OccNControlPath"

        protected override void AnalyzeWiring()
        {
            // A leading path is treated as one segment with the flag false.
            _mySegs = new List<bool>();
            _mySegs.Add( false );

            var paths = new Dictionary<String, OccNControlPath>();
            // Rates the path with a new, empty dictionary.
            RateControlPath( paths );
        }

        public override void Create2DRenderable( IRenderable parentRndr, ZOrderManager zorderMan )
        {
            var root = new R2DRootSymbol( true ); // we are not the master
            parentRndr.Add( root );

            // No primitives are added, so the root stays empty and Update2DRenderable has nothing
            // to refresh.
            AddRenderable( root );

            AssignLayer( zorderMan );
        }

        public override void Update2DRenderable()
        {
        }

        #endregion "Interface OccNControlPath"

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            OccurrenceActionType defaultDisabledActions = base.GetDefaultDisabledActions();
            // ZoomTo is added to whatever actions the base already disables.
            return defaultDisabledActions | OccurrenceActionType.ZoomTo;
        }
    }
}
