/*
 * Defines the nailboard harness occurrence and the HarnessScaleRatio value type it uses for its
 * scale option. The harness stores ERP number, part number, description, an arrange type, two
 * scale integers and a list of main paths, and reads the removed "maxratecp" field of old files
 * into OldMainPathIDs. Setting HarnessScale rescales every slaved occurrence by the ratio of the
 * new rate to the current one. Around that loop it saves and then restores the relative positions
 * of common tables, and afterwards it refreshes shrink channels and redraws when the harness is
 * selected. Moving the harness through Translation_VH or a modify signal flags its child
 * subharnesses as MovedByUser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Helpers;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard {
#pragma warning disable 1591
    /// <summary>
    /// The serialized name "o2_harness" and the field keys below form the persisted format, so
    /// renaming them breaks reading of existing documents.
    /// </summary>
    [SerializedClassAttribute( "o2_harness" )]
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.BDO,
        ApiName = "OccNbWireHarness" )]
    [ApiIgnoreProperties( IgnoredPropertiesHpdNames = new[]
    {
        "Supplier",
        "Manufacturer",
        "Selectable",
        "AvoidApplyDisplayConfiguration"
    } )]
    [Serializable]
    public class OccNHarness : OccNSubHarness, IDrawingDerivationRoot, IManagedByObjectLoader
    {
        [SerializedAttribute( "ernr" )]
        protected string _erpNumberCustom = string.Empty;
        [SerializedAttribute( "prtnr" )]
        protected string _partNumber = string.Empty;
        [SerializedAttribute( "desc" )]
        protected string _description = string.Empty;
        // Layout after the parameterless constructor, Unknown when built from an OccHarness.
        [SerializedAttribute( "arrtype" )]
        private ArrangeType _arrangeType;

        /// <summary>
        /// Used for "harness scale" option
        /// </summary>
        [SerializedAttribute( "hscale1" )]
        private int _hrnsScale1;
        // Together with _hrnsScale1 this forms the ratio _hrnsScale1:_hrnsScale2. Zero or negative
        // values are read as 1 by HarnessScaleRatio.
        [SerializedAttribute( "hscale2" )]
        private int _hrnsScale2;

        /// <summary>
        /// Contains information about main paths (main path + mainpoint) which are assigned to this subharness.
        /// It's only used for internal purposes.
        /// </summary>
        [SerializedAttribute( "mpaths" )]
        protected SubharnessesMainPathsList _mainPaths;

        // Filled only by DeserializedMaxRateCpField when a file still contains the removed
        // "maxratecp" entry.
        private List<string> _oldMainPathIDs; // only for reading old file
        
        // Leaves both scale fields at zero, which HarnessScaleRatio reports as 1:1 with a rate of
        // 1.
        public OccNHarness()
        {
            _arrangeType = ArrangeType.Layout;
            _treeNodeVisible = true;

            // Registers a handler so that an old "maxratecp" list found while reading is routed
            // into _oldMainPathIDs instead of being dropped.
            this.AddRemovedField( "maxratecp", typeof(List<string>),
                DeserializedMaxRateCpField );

            _mainPaths = new SubharnessesMainPathsList();
            _oldMainPathIDs = new List<string>();
        }

        // Copies ID, name, properties, prototype flag and the three text values from the design
        // harness, and starts with a 1:1 scale and an empty main path list.
        public OccNHarness( FlexNailboard nailboard, OccHarness occHarness ) : base( nailboard,
            occHarness.ID, occHarness.Name,
            occHarness.Properties,
            occHarness.RapidPrototype )
        {
            this.AddRemovedField( "maxratecp", typeof(List<string>),
                DeserializedMaxRateCpField );

            _arrangeType = ArrangeType.Unknown;
            _hrnsScale1 = _hrnsScale2 = 1;

            _treeNodeVisible = true;


            _erpNumberCustom = occHarness.ERPNumberCustom;
            _partNumber = occHarness.PartNumber;
            _description = occHarness.Description;
            _mainPaths = new SubharnessesMainPathsList();
            _oldMainPathIDs = new List<string>();
        }

        // Anything that is not a List<string>, including null, yields an empty list, so
        // OldMainPathIDs is never null after this runs.
        private void DeserializedMaxRateCpField( object deserializedObject )
        {
            _oldMainPathIDs = deserializedObject as List<string> ?? new List<string>();
        }
        

        #region EDITABLE PROPERTIES

        // Returns the harness itself so the layer editor gets the whole object. Assignments are
        // ignored.
        [EditableAttribute( Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.LayerHarnessEditor",
            Name = "pgnLayer", Description = "pgdLayer", Category = "pgcGeneral" )]
        [ForceRefreshAttribute]
        public OccNHarness LayerHarness_UI
        {
            get { return this; }
            set { } // setter is needed otherwise an exception would be thrown
        }

        // Setting the translation also flags every child subharness as moved by the user, after
        // the base move has been applied.
        [EditableAttribute( Name = "pgnTranslation2", Description = "pgdTranslation2",
            Category = "pgcPosition", UnitClass = UNIT_CLASS.LENGTH )]
        public override ValueHolderList Translation_VH
        {
            get { return base.Translation_VH; }
            set
            {
                base.Translation_VH = value;
                PropagateUserMoveToSubHarness();
            }
        }

        //-----

        [ApiProperty( ApiName = "ERPNumber",
            IsReadOnly = true,
            PropertyType = "TextProperty",
            DataRequest = ApiDataReaderRequest.LibraryData,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/ERPNumberRW/*" )]
        [EditableAttribute( Name = "pgnERPNumber", Description = "pgdERPNumber",
            Category = "pgcGeneral", UnitClass = UNIT_CLASS.NUMBER, ReadOnly = true )]
        public string ERPNumberCustom
        {
            get { return _erpNumberCustom; }
            set
            {
                _erpNumberCustom = value;
                // Every set marks the document dirty, even when the new value equals the old one.
                // The same holds for Description and PartNumber.
                SetDocumentDirty();
            }
        }

        [ApiProperty( ApiName = "Description",
            IsReadOnly = true,
            PropertyType = "TextProperty",
            DataRequest = ApiDataReaderRequest.LibraryData,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Description/*" )]
        [EditableAttribute( Name = "pgnDescription", Description = "pgdDescription",
            Category = "pgcGeneral", UnitClass = UNIT_CLASS.NUMBER, ReadOnly = true )]
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                SetDocumentDirty();
            }
        }

        [ApiProperty( ApiName = "PartNumber",
            IsReadOnly = true,
            PropertyType = "TextProperty",
            DataRequest = ApiDataReaderRequest.LibraryData,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/PartNumber/*" )]
        [EditableAttribute( Name = "pgnPartNumber", Description = "pgdPartNumber",
            Category = "pgcGeneral", UnitClass = UNIT_CLASS.NUMBER, ReadOnly = true )]
        public string PartNumber
        {
            get { return _partNumber; }
            set
            {
                _partNumber = value;
                SetDocumentDirty();
            }
        }

        // Getter builds the ratio from the stored fields. The setter rescales all slaved
        // occurrences first and stores the new ratio only at the end, so inside the loop
        // HarnessScale still returns the old ratio.
        [EditableAttribute( Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.HarnessScaleEditor",
            Name = "pgnHarnessScale", Description = "pgdHarnessScale", Category = "pgcGeneral" )]
        public HarnessScaleRatio HarnessScale
        {
            get { return new HarnessScaleRatio( _hrnsScale1, _hrnsScale2 ); }
            set
            {
                // get occs before scaling
                var occs = GetAllSlavedOccs();


                // scaleRate is the absolute new rate, for example 1:2 gives 0.5. originalScale is
                // the rate still stored, so scaleRate / originalScale is the relative change.
                float scaleRate = value.GetScaleRate();
                float originalScale = new HarnessScaleRatio( _hrnsScale1, _hrnsScale2 ).GetScaleRate();

                // Common tables record their position relative to the harness before anything
                // moves. The matching restore after the loop scales that offset by the same
                // relative change.
                Nailboard.GetOrganizerOccurrencesIs<OccNCommonTable, OccNCommonTable>().ForEach(
                    irp => {
                        irp.SaveRelativePosition();
                    } );

                foreach ( var occ in occs )
                {
                    if ( occ is OccNWireNode )
                    {
                        var node = occ as OccNWireNode;
                        var master = Nailboard.GetMasterOccsFirstIs<OccNWireBase>( node );
                        // Wire nodes without a master wire are left unscaled.
                        if ( master == null )
                        {
                            continue;
                        }
                        // Equals scaleRate / originalScale because the fields have not been
                        // updated yet. Going from 1:2 to 1:1 gives 1 / 0.5 = 2.
                        float scale = value.GetScaleRate() / HarnessScale.GetScaleRate();
                        node.ScaleAroundCenter( Point3.Zero, scale );

                        var renderable = node.GetRenderable() as R2DWireNode;
                        if ( renderable != null )
                        {
                            renderable.HarnessScale = scaleRate;
                            renderable.RepositionPoints();
                        }

                        // Assigns Center to itself so its setter runs again after the scale and
                        // the renderable update.
                        node.Center = node.Center;
                    }
                    else if ( occ is OccNFanInPin )
                    {
                        var pin = occ as OccNFanInPin;
                        if ( pin == null )
                        {
                            continue;
                        }
                        float scale = value.GetScaleRate() / HarnessScale.GetScaleRate();
                        pin.ScaleAroundCenter( Point3.Zero, scale );

                        var renderable = pin.GetRenderable() as R2DFanInPin;
                        if ( renderable != null )
                        {
                            renderable.HarnessScale = scaleRate;
                            renderable.RepositionPoints();
                        }

                        pin.Center = pin.Center;
                    }
                    else if ( occ is OccBaseNailWorkSymbol || occ is OccNSpliceSpider )
                    {
                        // Symbols and splice spiders keep their own scale and multiply it by the
                        // relative change: a symbol at 0.8 going from 1:1 to 1:2 gets 0.8 * 0.5 =
                        // 0.4.
                        float scale = (float)occ.Scale_VH.NumVal * ( scaleRate / originalScale );

                        occ.ScaleAroundCenter( Point3.Zero, scale );
                    }
                    else if ( occ is OccBaseNailWorkBunch )
                    {
                        // Bunches are scaled by the absolute new rate, not by the relative change.
                        occ.ScaleAroundCenter( Point3.Zero, scaleRate );
                    }
                    else
                    {
                        if ( occ is OccNCommonTable )
                        {
                            float scale2 = (float)occ.Scale_VH.NumVal * ( scaleRate / originalScale );
                            ( occ as OccNCommonTable ).SetScale( scale2 );

                            occ.ScaleAroundCenter( Point3.Zero, scale2 );
                        }

                        if ( occ is OccNTable )
                        {
                            float scale2 = (float)occ.Scale_VH.NumVal * ( scaleRate / originalScale );

                            occ.ScaleAroundCenter( Point3.Zero, scale2 );
                        }

                        // If either stored ratio field is zero or negative, the remaining
                        // occurrences get no transform, because the division below would use an
                        // invalid old ratio.
                        if ( _hrnsScale1 <= 0 )
                        {
                            continue;
                        }
                        if ( _hrnsScale2 <= 0 )
                        {
                            continue;
                        }

                        if ( occ is OccNCommonTable )
                        {
                            continue;
                        }
                        if ( occ is OccNTable )
                        {
                            continue;
                        }

                        // (_hrnsScale2 * newRate) / _hrnsScale1 equals newRate / oldRate when both
                        // fields are positive. From stored 2:1 (rate 2) to 1:1 the factor is 1 * 1
                        // / 2 = 0.5.
                        occ.TransformBy( Point3.Zero, Vector3.Zero, 0f, ( _hrnsScale2 *
                                                                          value.GetScaleRate() ) /
                                                                        _hrnsScale1 );
                    }
                }


                // Runs after all scaling so table positions are rebuilt around the already
                // rescaled occurrences.
                Nailboard.GetOrganizerOccurrencesIs<OccNCommonTable, OccNCommonTable>().ForEach(
                    irp => {
                        irp.RestoreRelativePosition( scaleRate / originalScale );
                    } );

                // Ratio1 and Ratio2 replace zero or negative values with 1, so the stored fields
                // are always positive after a set.
                _hrnsScale1 = value.Ratio1;
                _hrnsScale2 = value.Ratio2;
                // poke the harness
                occs.ToArray();

                // Shrink channels are refreshed only after the new scale is stored, so UpdateMe
                // sees the final state.
                BaseOccurrence[] arrShrinkChannels =
                    Nailboard.GetSlavedOccs<OccNShrinkChannel>( this ).ToList().ToArray();
                foreach ( BaseOccurrence obj in arrShrinkChannels )
                {
                    var occShrinkChannel = (OccNShrinkChannel)obj;
                    occShrinkChannel.UpdateMe();
                }

                // The border and view are redrawn only when this harness is in the selection set.
                if ( Nailboard.SelectSet.Selected( this ) )
                {
                    DrawManipulationBorder();
                    Nailboard.CurrentView.Render( true );
                }
            }
        }

        protected override bool ShouldDisplayBorder()
        {
            // like OccNChannel
            // return true, otherwise subharness is not selected after scale with one single click.
            return true;
        }

        #endregion

        public IEnumerable<SubharnessMainPath> MainPaths
        {
            // Yields an empty sequence when the list is null, so callers can enumerate without a
            // null check.
            get { return _mainPaths?.AsReadOnly() ?? Enumerable.Empty<SubharnessMainPath>(); }
        }

        public ArrangeType ArrangeHarnessType
        {
            get { return _arrangeType; }
            set { _arrangeType = value; }
        }

        /// <summary>
        /// This function returns all SubHarnesses over all CPs, not only those of the master.
        /// This is not a problem because master is prior to slaves and thus a slave is always the last in this list.
        /// </summary>
        public IEnumerable<OccNSubHarness> SubHarnesses
        {
            get
            {
                var organizer = ParentOrganizer;
                if ( organizer == null )
                {
                    // Unlike MainPaths, this property returns null rather than an empty sequence
                    // when there is no parent organizer.
                    return null;
                }
                return organizer.GetSlavedOccs( this ).OfType<OccNSubHarness>();
            }
        }

        public List<string> OldMainPathIDs
        {
            get { return _oldMainPathIDs; }
        }

        // Forces Translation_VH into the property grid and hides Layer_UI and Selectable. All
        // other names are decided by the base class.
        public override bool ShowProperty( string name )
        {
            switch ( name )
            {
                case "Translation_VH":
                    return true;
                case "Layer_UI":
                    return false;
                case "Selectable":
                    return false;
                default:
                    return base.ShowProperty( name );
            }
        }

        protected override IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            return Nailboard.GetSlavedOccs<OccNSubHarness>( this );
        }

        /// <summary>
        /// This function will be called by FlexDocument as a reaction to modify message.
        /// </summary>
        /// <returns>User data for modify messages.</returns>
        public override object GetModifySignalData( bool init, object data )
        {
            // Flags child subharnesses as moved before the base class builds the signal data.
            PropagateUserMoveToSubHarness();
            return base.GetModifySignalData( init, data );
        }

        public void AddMainPath( FlexNailboard nailboard, IEnumerable<FlexBaseDesigner> designers, string mainPathIDW,
            string mainPointIDW )
        {
            // A null nailboard, null designers or empty path ID makes this a silent no-op.
            // mainPointIDW is passed on unchecked.
            if ( nailboard == null || designers == null || mainPathIDW.IsNullOrEmpty() )
            {
                return;
            }

            // Recreates the list if it is null, for example after reading a file without "mpaths".
            _mainPaths = _mainPaths ?? new SubharnessesMainPathsList();
            var mainPath = new SubharnessMainPath( nailboard, designers, mainPathIDW, mainPointIDW );
            // Appends without checking for an entry with the same path and point IDs.
            _mainPaths.Add( mainPath );
        }

        public void UpdateHarnessScale( OccNHarness occOldHrns )
        {
            if ( occOldHrns == null )
            {
                return;
            }
            // Goes through the HarnessScale setter, so all slaved occurrences are rescaled and
            // redrawn. A null argument leaves the scale unchanged.
            HarnessScale = occOldHrns.HarnessScale;
        }

        // Copies the raw scale fields without rescaling any occurrence. Unlike UpdateHarnessScale,
        // a null argument throws NullReferenceException.
        public void SetHarnessScale( OccNHarness occOldHrns )
        {
            _hrnsScale1 = occOldHrns._hrnsScale1;
            _hrnsScale2 = occOldHrns._hrnsScale2;
        }

        private void PropagateUserMoveToSubHarness()
        {
            // Only direct children of type OccNSubHarness are flagged. The flag is set and never
            // cleared here.
            foreach ( var child in Children.OfType<OccNSubHarness>() )
            {
                child.MovedByUser = true;
            }
        }
    }

    /// <summary>
    /// Holds a scale as two integers ratio1:ratio2. Values below 1 are treated as 1 by the
    /// properties and make GetScaleRate return 1.
    /// </summary>
    public struct HarnessScaleRatio
    {
        private int _ratio1;
        private int _ratio2;

        public int Ratio1
        {
            // The raw field keeps whatever the constructor received. Only this view maps zero or
            // negative values to 1.
            get { return _ratio1 <= 0 ? 1 : _ratio1; }
            set { _ratio1 = value > 0 ? value : 1; }
        }

        public int Ratio2
        {
            get { return _ratio2 <= 0 ? 1 : _ratio2; }
            set { _ratio2 = value > 0 ? value : 1; }
        }

        public HarnessScaleRatio( int scaleRatio1, int scaleRatio2 )
        {
            _ratio1 = scaleRatio1;
            _ratio2 = scaleRatio2;
        }

        public float GetScaleRate()
        {
            // If either part is below 1 the rate is 1, so (0,5) gives 1 while Ratio2 still reports
            // 5.
            if ( _ratio1 < 1 || _ratio2 < 1 )
            {
                return 1f;
            }
            // Float division: 1:4 gives 0.25 and 3:2 gives 1.5.
            return _ratio1 / (float)_ratio2;
        }
    }
#pragma warning restore 1591
}
