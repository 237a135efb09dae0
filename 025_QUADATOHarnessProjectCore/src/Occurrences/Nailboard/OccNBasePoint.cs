using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using System;
using System.Collections.Generic;
using Color3 = System.Drawing.Color;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// Base control point occurreces for 2D representation.
    /// Besides normal occurences (placed onto 2D, like pipe etc.), we have the so-called "Control points",
    /// which are for example for anchoring or dimensioning by a user <br />
    /// e.g.:<br />
    /// 
    /// The user places a pipe by clicking with a mouse at Point1; then he places a pipe between Point1 and Point2 by dragging with a mouse to certain position and this is repeated until all necessary pipes are placed.
    /// "Pipes" are represented as lines in basic 2D view style, while Points are represented as crosses ("Control points").
    /// Basically this class's base objects are these "Control Points"
    /// </summary>
    /// <seealso cref="QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailWorkBunch" />
    [Serializable()]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.API, ApiName="BaseNbControlPoint")]
    [ApiIgnoreProperties(
            IgnoredPropertiesHpdNames =
            new string[] { "Supplier", "Manufacturer", "Selectable" }, 
            InheritThisAttribute = false
        ),
    ApiIgnoreProperties(
            IgnoredPropertiesHpdNames =
            new string[] { "Color"}
        )]
    public abstract class OccNBasePoint : OccBaseNailWorkBunch, IDrawingPoint, IUVPDrawingPoint, IUVPNBOccurrence
    {
        /// <summary>
        /// The size
        /// </summary>
        [Serialized("sizeu")]
        protected UNIT _Size_U;

        /// <summary>
        /// The initialize center
        /// </summary>
        [NonSerialized]
        protected Point3 _initCenter;

        /// <summary>
        /// The original center
        /// </summary>
        [NonSerialized]
        protected Point3 _origCenter;

        /// <summary>
        /// The state of derivation
        /// </summary>
        [NonSerialized]
        protected DerivationState _initDState;

        /// <summary>
        /// Gets the neighbourhood points.
        /// </summary>
        /// <returns></returns>
        public abstract List<string> GetNeighbourhoodPointsIDs();

        /// <summary>
        /// Gets the real3 d length.
        /// </summary>
        /// <param name="senderId">The sender id.</param>
        /// <param name="toPointId">To point id.</param>
        /// <param name="isNeighbour">if set to <c>true</c> [is neighbour].</param>
        /// <returns>Length [m]</returns>
        public abstract float GetReal3DLength(string senderId, string toPointId, bool isNeighbour, bool sendByLeadPath);

        /// <summary>
        /// Gets the size lock. vh
        /// </summary>
        /// <value>
        /// The size lock. vh.
        /// </value>
        [Editable(Name = "pgnSize", Description = "pgdSize", Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder Size_VH
        {
            get { return ToValueHolder(Size, _Size_U); }
            // FromValueHolder may rewrite _Size_U through the ref argument, so the stored unit
            // follows what the user entered; Size itself is ignored while no renderable exists.
            set { Size = FromValueHolder(value, ref this._Size_U); }
        }

        /// <summary>
        /// Gets the size lock. vh ro.
        /// </summary>
        /// <value>
        /// The size lock. vh ro.
        /// </value>
        [Editable(Name = "pgnSize", Description = "pgdSize", Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder Size_VH_RO
        {
            // This returns the same value as Size_VH but has no setter; ShowProperty hides it from
            // the generic grid.
            get { return Size_VH; }
        }

        /// <summary>
        /// Gets the translation lock. vh.
        /// </summary>
        /// <value>
        /// The translation lock. vh.
        /// </value>
        [Editable(Name = "pgnTranslation2", Description = "pgdTranslation2", Category = "pgcPosition", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public override ValueHolderList Translation_VH
        {
            get { return base.Translation_VH; }
            set { base.Translation_VH = value; }
        }

        /// <summary>Gets a value indicating whether this <see cref="OccBaseNailboard"/> is selectable. </summary>
        /// <value>The is selectable.</value>
        /// <returns><c>true</c> if this instance is selectable; otherwise, <c>false</c>.</returns>
        public override bool Selectable
        {
            get
            {
                return base.Selectable;
            }
            set
            {
                base.Selectable = value;
            }
        }

        /// <summary>
        /// Gets or sets the center.
        /// </summary>
        /// <value>The center.</value>
        public Point3 Center
        {
            get
            {
                R2DControlPoint renderable = GetRenderable() as R2DControlPoint;
                // Before the renderable is created, or after it is gone, the position lives in
                // _initCenter; afterwards the renderable holds the real center, and _initCenter is
                // no longer updated by the setter.
                return renderable != null ? renderable.Center : _initCenter;
            }
            set
            {
                R2DControlPoint renderable = GetRenderable() as R2DControlPoint;
                // Writing the center goes to the renderable when one exists, so _initCenter keeps
                // the value from before creation and InitCenter can differ from Center.
                if (renderable != null)
                    renderable.Center = value;
                else
                    _initCenter = value;
            }
        }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        public float Size
        {
            get
            {
                R2DControlPoint renderable = GetRenderable() as R2DControlPoint;
                // Without a renderable the size reads as 0, not as the configured control point
                // size.
                return renderable != null ? renderable.Size : 0.0f;
            }
            set
            {
                R2DControlPoint renderable = GetRenderable() as R2DControlPoint;
                // The size lives only in the renderable, so setting it before Create2DRenderable
                // has no lasting effect.
                if (renderable == null)
                    return;
                renderable.Size = value;
            }
        }

        /// <summary>
        /// Gets the state of the d.
        /// </summary>
        /// <value>
        /// The state of the d.
        /// </value>
        public DerivationState DState
        {
            get
            {
                // The state moves only forward, through Arrange (Derived to Arranged) and
                // CorrectPosition (Arranged to Positioned), and Init resets it to Derived; it is
                // not serialized.
                return this._initDState;
            }
        }

        /// <summary>
        /// Gets the flex2 d drawing this occurrence belongs to
        /// </summary>
        [UvpProperty("Nailboard", "pgnFlex2DDrawing", "pgdFlex2DDrawing", "PropGrid")]
        public override Flex2DDrawing Drawing
        {
            get { return base.Drawing; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccNBasePoint"/> class.
        /// </summary>
        public OccNBasePoint()
          : base()
        {
            // Control points are not independent and are hidden from the tree; Init applies the
            // same flags again.
            this._independent = false;
            _treeNodeVisible = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccNBasePoint" /> class.
        /// </summary>
        /// <param name="nailboard">The nailboard occurrene belongs to.</param>
        /// <param name="uidW">The unique identifier.</param>
        /// <param name="nameW">Name of the occurrence.</param>
        /// <param name="props">Initial properties.</param>
        /// <param name="rapid">if set to <c>true</c> [rapid].</param>
        public OccNBasePoint(FlexNailboard nailboard, string uidW, string nameW, PropertyList props, bool rapid)
          : base(nailboard, uidW, nameW, props, rapid)
        { }

        /// <summary>
        /// Initializes this object by position.
        /// </summary>
        /// <param name="position">Initial position</param>
        protected virtual void Init(Point3 position)
        {
            this._passed = false;
            this._independent = false;
            _treeNodeVisible = false;
            // Z is forced to 0 so the point always lies in the board plane, for example (0.2, 0.4,
            // 0.1) becomes (0.2, 0.4, 0); both centers start equal.
            _initCenter = _origCenter = new Point3(position.X, position.Y, 0.0f);
            // Every freshly initialized point starts as Derived, which is the only state Arrange
            // accepts.
            this._initDState = DerivationState.Derived;
            // The size unit defaults to the length unit currently chosen in the settings.
            this._Size_U = (UNIT)QUADATO.Harness.Core.Settings.Settings.GetUnits().Length;
        }

        #region override BaseNailboard
            /// <summary>
            /// Creates the underlying 2D renderable representation of this object.
            /// </summary>
            /// <param name="parentRndr">Parent renderable object that the new renderable object will be a child of, the new renderable element
            /// will be added as a child to this node.</param>
            /// <param name="zorderMan">Nailboard's ZOrder manager</param>
            public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
            {
                // The cross is built from _initCenter, so a position set before creation is kept;
                // the size comes from the current display configuration.
                R2DControlPoint crossLine = new R2DControlPoint(_initCenter, GetControlPointSize(), true);
                parentRndr.Add(crossLine);
                this.AddRenderable(crossLine);
                // The layer is assigned after the renderable is attached, because the layer
                // applies to the renderables this object already holds.
                this.AssignLayer(zorderMan);
            }

            /// <summary>
            /// Updates occurrence by data from passed occurence.
            /// </summary>
            /// <param name="occ">The passed occurrence with new data.</param>
            /// <param name="data"></param>
            public override void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data)
            {
                base.UpdateMeByOcc(occ, data);
                // The cast assumes the source occurrence is also a control point; any other type
                // throws an InvalidCastException here.
                this.Size_VH = ((OccNBasePoint)occ).Size_VH.Clone();

                // Derived slaves of this point are added to the new occurrences list so that
                // RelinkMe below can find them as relink targets.
                var ocSlaves = Nailboard.GetSlavedOccs(this, RelationType.DrawingDerivation);
                foreach (var ownSlave in ocSlaves)
                {
                    if (ownSlave is OccBaseNailboard ownSlave2D)
                    {
                        data.NewOccs.Add(ownSlave2D);
                    }
                }

                //when object is updated by another occurence, we need to update the relations between derived so they point to original again
                var jobSlaves = Nailboard.GetSlavedOccs(occ, RelationType.DrawingDerivation);
                foreach (var slave in jobSlaves)
                {
                    if (slave is OccBaseNailboard occ2D)
                    {
                        // Slaves of the source occurrence are moved from the source to this point,
                        // so the derivation relations still point at the kept original.
                        occ2D.RelinkMe(data.NewOccs, (OccNBasePoint)occ, this);
                    }
                }
            }

            /// <summary>
            /// Decides whether the given property will be shown in generic property grid.
            /// </summary>
            /// <param name="name">Name of the property.</param>
            /// <returns>
            /// True if the property will be shown, false otherwise.
            /// </returns>
            public override bool ShowProperty(string name)
            {
                // The read-only size duplicate is always hidden, while the translation is always
                // shown, whatever the base rule says.
                if (name == "Size_VH_RO")
                    return false;
                return name == "Translation_VH" || base.ShowProperty(name);
            }
        #endregion

        #region IRelationTarget
            /// <summary>Gets the link line position.</summary>
            /// <returns>Link Line position 3D point.</returns>
            public override Point3 GetLinkLinePosition()
            {
                return Center;
            }
        #endregion

        #region IDrawingPoint
            /// <summary>
            /// Calculates the real3 d length.
            /// </summary>
            /// <param name="fromPointId">From point id.</param>
            /// <param name="toPointId">To point id.</param>
            /// <param name="isNeighbour">if set to <c>true</c> [is neighbour].</param>
            /// <param name="sendByLeadPath">if set to <c>true</c> [send by lead path].</param>
            /// <returns>Length between two points in meters</returns>
            public float CalculateReal3DLength(string fromPointId, string toPointId, bool isNeighbour, bool sendByLeadPath)
            {
                //setting passed from upper calculation to not passed state
                _passed = false;
                                
                // The passed flag is cleared before each top-level request, so a traversal started
                // here does not stop early because of a flag left over from an earlier
                // calculation.
                return GetReal3DLength(fromPointId, toPointId, isNeighbour, sendByLeadPath);
            }
                               
            /// <summary>
            /// Gets the real3 d length str.
            /// </summary>
            /// <param name="senderId">The sender identifier.</param>
            /// <param name="toPointId">To point identifier.</param>
            /// <returns>String representation of real3 d length</returns>
            public string GetReal3DLengthStr(string senderId, string toPointId)
            {
                float length = GetReal3DLength(senderId, toPointId, false, false);
                // A negative or NaN length (NaN fails the comparison) is shown as the localized
                // "Undefined" text instead of a number.
                return !(length >= 0) ?
                    Singleton<LRS>.Instance["Undefined", "Undefined"] : LengthToString(length);
            }

            /// <summary>
            /// Gets the rounded real3 d length string.
            /// </summary>
            /// <param name="senderId">The sender identifier.</param>
            /// <param name="toPointId">To point identifier.</param>
            /// <returns></returns>
            public virtual string GetRoundedReal3DLengthStr(string senderId, string toPointId, bool showUnits)
            {
                float length = GetReal3DLength(senderId, toPointId, false, false);
                return GetRoundedLengthStr(length, showUnits);
            }

            /// <summary>
            /// Gets the real3 d neighbour length string.
            /// </summary>
            /// <param name="toPointId">To point identifier.</param>
            /// <returns>3D length for neighbour points as string</returns>
            public string GetReal3DNeighbourLengthStr(string toPointId)
            {
                //setting passed from upper calculation to not passed state
                _passed = false;

                // No sender is passed, so the length is measured as a direct neighbour step from
                // this point.
                float length = GetReal3DLength(null, toPointId, true, false);
                return !(length >= 0) ?
                    Singleton<LRS>.Instance["Undefined", "Undefined"] : LengthToString(length);
            }

            /// <summary>
            /// Determines whether [is point neighbour] [the specified point id].
            /// </summary>
            /// <param name="pointId">The point id.</param>
            /// <returns>
            ///   <c>true</c> if [is point neighbour] [the specified point id]; otherwise, <c>false</c>.
            /// </returns>
            public bool IsPointNeighbour(string pointId)
            {
                // The neighbour list is built anew on each call, so this is a linear search.
                return GetNeighbourhoodPointsIDs().Contains(pointId);
            }

            /// <summary>
            /// Arranges the point.
            /// </summary>
            /// <param name="pos">The position.</param>
            public void Arrange(Point3 pos)
            {
                //for all derived state is forced to arranged (except derived points - Fans are derived points)
                if (this.DState == DerivationState.Derived)
                {
                    // Only points still in the Derived state take the new position; points that
                    // are already Arranged or Positioned ignore later calls.
                    _initCenter = pos;
                    _initDState = DerivationState.Arranged;
                }
                
            }

            /// <summary>
            /// Gets the init center.
            /// </summary>
            /// <value>
            /// The init center.
            /// </value>
            public Point3 InitCenter
            {
                get
                {
                    return _initCenter;
                }
            }

            /// <summary>
            /// Corrects the position moving it for correction values,
            /// can be changed for each class.
            /// Position should be corrected for each wire loop only once by the master wire...
            /// Multiple runs is not a problem as there is state indicator to check if position was corrected in this phase.
            /// </summary>
            /// <param name="correction">The correction.</param>
            public virtual void CorrectPosition(Point3 correction)
            {
                if (this._initDState == DerivationState.Arranged)
                {
                    // The correction is applied only once: the state moves to Positioned, so
                    // repeated calls in the same phase change nothing.
                    this.Center += correction;
                    this._initDState = DerivationState.Positioned;
                }
            }

            /// <summary>
            /// Gets the rate of update of derived occurrence from master occurrence.
            /// Completely different occurrences should have a high rate value (more than 0) and occs with same uids (e.g. after export) should have zero (there is no changes).
            /// </summary>
            /// <param name="oldOccsW">Old occs to compare with - indexed by uids</param>
            /// <returns>
            /// Value representing the rate of update.
            /// </returns>
            public virtual int GetUpdateRate(Dictionary<string, OccBaseNailWorkBunch> oldOccsW)
            {
                // The base class always reports a high rate, so it is never treated as unchanged;
                // derived classes can return 0 when nothing changed.
                return 100;
            }
        #endregion

        #region Display configuration
            /// <summary>
            /// Gets the size of the control point.
            /// </summary>
            /// <returns></returns>
            protected float GetControlPointSize(NailboardDisplayConfiguration style = null)
            {
                // If no style is passed, the nailboard's current configuration is used, and if
                // there is no nailboard, there is no style at all.
                style = style != null ? style : (Nailboard != null ? Nailboard.CurrentDisplayConfiguration : null);

                // When any level of the configuration is missing, a fixed default of 0.005 is
                // used.
                if (style == null || style.ControlPoint == null || style.ControlPoint.Size == null)
                    return 0.005f;

                return (float)style.ControlPoint.Size.NumVal;
            }

            /// <summary>
            /// Creates new OccNFanConnectorSymbol and OccNFanConnectorTable occurrences by old occurrence and his slave occurrences
            /// </summary>       
            /// <param name="newOccs">List of new occurences.</param>
            /// <param name="oldOccs">List of old occurences.</param>
            /// <param name="occ">Old occurrence.</param>
            /// <param name="nailInps">The nail inps.</param>
            /// <param name="removedOldOccs">The removed old occs.</param>
            /// <param name="fanSupport">The fac support.</param>
            protected void CreateSymbolAndTableByOcc(List<OccBaseNailboard> newOccs, List<OccBaseNailboard> oldOccs, OccNBasePoint occ, 
                Flex2DDrawingInputs nailInps, List<OccBaseNailboard> removedOldOccs, IFanSupport fanSupport)
            {
                // A null source leaves the existing tables and symbols untouched.
                if (occ == null)
                {
                    return;
                }

                // Tables and symbols are only rebuilt for the kind that the old point already had;
                // the flags are read before any old slave is disposed.
                var hasTable = Nailboard.GetSlavedOccsFirstIs<OccNConnectorTable>(occ) != null;
                var hasSymbol = Nailboard.GetSlavedOccsFirstIs<OccNConnectorSymbol>(occ) != null;

                if (hasTable)
                {
                    foreach (OccBaseNailWork connObj in fanSupport.GetPreferredConnectableObjects(Nailboard))
                    {
                        // For fan points a connector that already has a table is skipped, so
                        // connectors that share a name get a single table.
                        if (occ is OccNFanControlPoint)
                        {
                            //if there are more than one connector with the same name, only one table will be added ...
                            //but there could be more connectors with the same name but different functional parts and that is ok
                            //so we just take until the first object from each connector with the same name 
                            if (connObj.GetSlaveOccs().Any(slave => slave is OccNConnectorTable))
                                continue;
                        }

                        OccNConnectorTable newConnTable = null;
                        OccBaseNailWorkBunchSymbol oldConn = null;
                        switch (connObj)
                        {
                            case OccNAssembly assb:
                                newConnTable = new OccNConnectorTable(Nailboard, assb);
                                // SingleOrDefaultSafe is used because several old occurrences can
                                // share a name; it is used to find an old counterpart whose table
                                // placement is reused.
                                oldConn = oldOccs.SingleOrDefaultSafe(conn => conn is OccNAssembly && conn.Name == connObj.Name) as OccNAssembly;
                                break;
                            case OccNConnector conn:
                                newConnTable = new OccNConnectorTable(Nailboard, conn);
                                oldConn = oldOccs.SingleOrDefaultSafe(item => item is OccNConnector && item.Name == connObj.Name) as OccNConnector;
                                break;
                        }
                        // Connectable objects that are neither an assembly nor a connector produce
                        // no table.
                        if (newConnTable != null)
                        {
                            Nailboard.AddOccurrence(newConnTable);

                            //check symbol if is renamed
                            OccNConnectorTable oldTable = (oldConn?.GetSlaveOccs().FirstOrDefault(slave => slave is OccNConnectorTable)) as OccNConnectorTable;
                            if (oldTable != null)
                            {
                                // The relative placement is copied from the old connector's table,
                                // so a table regenerated under the same name keeps its offset and
                                // rotation.
                                newConnTable.UpdateRelativePosition(oldTable.RelativePosition, oldTable.RelativeRotation);
                            }

                            //init renderables quadrant property
                            newConnTable.InitQuadrant(1);

                            //create table graphical representation
                            newConnTable.Create2DRenderable(Nailboard.CurrentView.Scene, Nailboard.LayerMan.ZOrderMan, connObj as IConnectorTableSource);
                            newOccs.Add(newConnTable);

                            //connect master with this derived occurence
                            Nailboard.AddOccOccRelation(connObj, newConnTable, RelationType.DrawingDerivationMaster, 0, new List<RelationAction>(), true);

                            //add slave-master relation
                            Nailboard.AddOccOccRelation(this, newConnTable, RelationType.DrawingDerivation, 0, Nailboard.GetRelActs(RelationType.DrawingDerivation), false);
                            //add derivation root occurrence
                            Nailboard.AddDrawingDerivationRootRelation(GetHarness(), newConnTable, this, false);

                            //check used points by new symbol/table if is no changed because of rename of symbol/table
                            var oldFirstTable = Nailboard.GetSlavedOccsFirstIs<OccNConnectorTable>(occ) as OccNConnectorTable;
                            if(oldFirstTable != null)
                                newConnTable.TranslationP3 = oldFirstTable.TranslationP3;

                            //update text data
                            newConnTable.UpdateContent(Nailboard.CurrentDisplayConfiguration, true);
                        }
                    }
                    //remove every other tables
                    foreach (var table in Nailboard.GetSlavedOccsIs<OccNConnectorTable, OccNConnectorTable>(occ))
                    {
                        removedOldOccs.Add(table);
                        table.Dispose();
                    }
                }//remove and create again connector tables

                if (hasSymbol)
                {
                    foreach (OccBaseNailWork connector in fanSupport.GetPreferredConnectableObjects(Nailboard))
                    {
                        if (occ is OccNFanControlPoint)
                        {
                            //if there are more than one connector with the same name, only one symbol will be added ...
                            //but there could be more connectors with the same name but different functional parts and that is ok
                            //so we just take until the first object from each connector with the same name 
                            if (connector.GetSlaveOccs().Any(slave => slave is OccNConnectorSymbol))
                                continue;
                        }

                        LibEntity libEntity = connector.GetLibEntity();
                        if (libEntity != null)
                        {
                            //load 2d view if not exists
                            libEntity.LoadViews(Nailboard.LibraryPool.LibraryProvider);

                            View view = libEntity.Views.FirstOrDefault(v => v.Is2D);
                            // A connector without a 2D view in its library entity gets no symbol.
                            if (view != null)
                            {
                    
                                OccNConnectorSymbol newConnSymbol = null;
                                OccBaseNailWorkBunchSymbol oldConn = null;
                                switch (connector)
                                {
                                    case OccNAssembly assb:
                                        newConnSymbol = new OccNConnectorSymbol(this.Nailboard, assb);
                                        oldConn = oldOccs.SingleOrDefaultSafe(conn => conn is OccNAssembly && conn.Name == connector.Name) as OccNAssembly;
                                        break;
                                    case OccNConnector conn:
                                        newConnSymbol = new OccNConnectorSymbol(this.Nailboard, conn);
                                        oldConn = oldOccs.SingleOrDefaultSafe(item => item is OccNConnector && item.Name == connector.Name) as OccNConnector;
                                        break;
                                }
                                
                                if(newConnSymbol != null)
                                {
                                    Nailboard.AddOccurrence(newConnSymbol);

                                    //check symbol if is renamed
                                    OccNConnectorSymbol oldSymbol = (oldConn?.GetSlaveOccs().FirstOrDefault(slave => slave is OccNConnectorSymbol)) as OccNConnectorSymbol;
                                    if (oldSymbol != null)
                                    {
                                        newConnSymbol.UpdateRelativePosition(oldSymbol.RelativePosition, oldSymbol.RelativeRotation);
                                    }

                                    // The symbol is tied to the library view before the renderable
                                    // is created from it.
                                    newConnSymbol.LibPrevId = view.ID;
                                    newConnSymbol.Create2DRenderable(Nailboard.CurrentView.Scene, Nailboard.LayerMan.ZOrderMan);
                                    newOccs.Add(newConnSymbol);

                                    //connect connector with new derived symbol
                                    Nailboard.AddOccOccRelation(connector, newConnSymbol, RelationType.DrawingDerivationMaster, 0, new List<RelationAction>(), true);

                                    //add slave-master relation
                                    Nailboard.AddOccOccRelation(this, newConnSymbol, RelationType.DrawingDerivation, 0, Nailboard.GetRelActs(RelationType.DrawingDerivation), false);
                                    //add derivation root occurrence
                                    Nailboard.AddDrawingDerivationRootRelation(GetHarness(), newConnSymbol, this, false);

                                    //check if used points by new symbol/table if is no changed because of rename of symbol/table
                                    OccNConnectorSymbol firstSymbol = Nailboard.GetSlavedOccsFirstIs<OccNConnectorSymbol>(occ) as OccNConnectorSymbol;
                                    // Every new symbol takes the translation of the old point's
                                    // first symbol, so all of them land at the same place.
                                    if (firstSymbol != null)
                                        newConnSymbol.TranslationP3 = firstSymbol.TranslationP3;

                                    //update text data
                                    newConnSymbol.UpdateContent(Nailboard.CurrentDisplayConfiguration, true);
                                }
                            }
                        }
                    }
                    //remove every other symbol
                    foreach (var symbol in Nailboard.GetSlavedOccsIs<OccNConnectorSymbol, OccNConnectorSymbol>(occ))
                    {
                        removedOldOccs.Add(symbol);
                        symbol.Dispose();
                    }
                }//remove and create again connector symbols
            }

            /// <summary>
            /// Applies the display configuration.
            /// </summary>
            /// <param name="style">The style.</param>
            protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
            {
                base.ApplyDisplayConfiguration(style);

                // style.AsNailboardDisplayConfiguration may be null for another configuration
                // type; GetControlPointSize then falls back to the default size.
                if (style.AsNailboardDisplayConfiguration != null)
                    SetStyleWidthPatternColor(style.AsNailboardDisplayConfiguration);
                SetCPSize(style.AsNailboardDisplayConfiguration);
            }

            /// <summary>
            /// Sets the width by style, pattern, color.
            /// </summary>
            /// <param name="style">The style.</param>
            protected virtual void SetStyleWidthPatternColor(NailboardDisplayConfiguration style)
            {
                LineStyleSettingsItem setting = GetNativePointDisplayConfiguration(style);
                base.SetStyleWidthPatternColor(setting);
            }

            /// <summary>
            /// Gets the native display configuration.
            /// </summary>
            /// <returns></returns>
            protected virtual LineStyleSettingsItem GetNativePointDisplayConfiguration(NailboardDisplayConfiguration dConf)
            {
                return GetControlPointDisplayConfiguration(dConf);
            }

            /// <summary>
            /// Gets the occurrence display configuration.
            /// </summary>
            /// <returns></returns>
            protected static LineColorSettingsItem GetControlPointDisplayConfiguration(NailboardDisplayConfiguration dConf)
            {
                // dConf must not be null here, because the property is read directly.
                return dConf.ControlPoint;
            }

            /// <summary>
            /// Sets the size of the cp.
            /// </summary>
            /// <param name="style">The style.</param>
            protected virtual void SetCPSize(NailboardDisplayConfiguration style)
            {
                float size = GetControlPointSize(style);
                // Because Size ignores writes when no renderable exists, this has an effect only
                // after Create2DRenderable.
                Size = size;
            }
        #endregion
    }
}
