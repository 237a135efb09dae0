/*
 * Represents a splice point on a nailboard and reports itself as the Splice kind of special
 * component. Its additional-info getters return values held on this occurrence when RapidPrototype
 * is set and such a value exists, and otherwise defer to the base class. The splice type text is
 * read from the linked library entity. Both constructors run Initialize, which marks the
 * occurrence independent, sets its type and maps the serialized "pts" field into the connecting
 * points. When updated from another splice point, it rebuilds that source's slaved symbol and
 * spider for itself, relates them to this occurrence and copies their placement; position
 * corrections shift those slaves only while the point is arranged.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    using Common;
    using Common.LrsSystem;
    using Common.Persistence;
    using Core;
    using Core.Attributes;
    using Core.LibEntities;
    using Core.LibEntities.Entities;
    using Core.LibEntities.Enums;
    using Core.Props;
    using Graphics;
    using Graphics.NonInclude;
    using Graphics.Renderables.Nailboard;
    using MathLib;
    using MathLib.Styling;
    using PlatformCore.Interfaces;
    using ProjectCore.Occurrences;
    using ProjectCore.Occurrences.Designer;
    using ProjectCore.Occurrences.Drawing;
    using ProjectCore.Organization;
    using ProjectCore.Report;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// This class defines the occurrence of splice point.
    /// </summary>
    [Serializable]
    [SerializedClass("o2_splicept")]
    public class OccNSplicePoint : OccNSpecialComponentBase, IUVPNBSplice
    {
        /// <summary>
        /// Gets a flag that indicates what kind of occurrence this is.
        /// </summary>
        public override SpecialComponentTypeOcc SpecialComponentType
        {
            // Lets callers tell a splice apart from other special components without a type check.
            get { return SpecialComponentTypeOcc.Splice; }
        }

        #region additional infos

        /// <summary>
        /// Gets weight per item.
        /// </summary>
        [Editable(Name = "pgnWeightPerItem", Description = "pgdWeightPerItem", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.MASS)]
        public override ValueHolder WeightPerItem
        {
            get
            {
                // A locally held weight wins only when both conditions hold. With RapidPrototype
                // false, or with _WeightPerItem null, the base value is returned even if a local
                // one exists. The getters that follow apply the same rule to their own fields.
                if(this.RapidPrototype && _WeightPerItem != null)
                {
                    return this._WeightPerItem;
                }
                return base.WeightPerItem;
            }
        }

        /// <summary>
        /// Gets temperature. 
        /// </summary>
        [Editable(Name = "pgnTemperature", Description = "pgdTemperature", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.TEMPERATURE)]
        public override ValueHolder Temperature
        {
            get
            {
                // As with weight, a null _Temperature falls back to the base value even in
                // rapid-prototype mode.
                if (this.RapidPrototype && _Temperature != null)
                {
                    return this._Temperature;
                }
                return base.Temperature;
            }
        }

        /// <summary>
        /// Gets MinimumOrderQuantity.
        /// </summary>
        [Editable(Name = "pgnMinimumOrderQuantity", Description = "pgdMinimumOrderQuantity", Category = "pgcAdvanced")]
        public override ValueHolder MinimumOrderQuantity
        {
            get
            {
                if (this.RapidPrototype && _MinimumOrderQuantity != null)
                {
                    return this._MinimumOrderQuantity;
                }
                return base.MinimumOrderQuantity;
            }
        }

        /// <summary>
        /// Gets manufacturing color.
        /// </summary>
        [Editable(Name = "pgnManufacturingColor", Description = "pgdManufacturingColor", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.NONE)]
        public override ValueHolder ManufacturingColor
        {
            get
            {
                if (this.RapidPrototype && _ManufacturingColor != null)
                {
                    return this._ManufacturingColor;
                }
                return base.ManufacturingColor;
            }
        }

        /// <summary>
        /// Gets cost per item value.
        /// </summary>
        [Editable(Name = "pgnCostPerItem", Description = "pgdCostPerItem", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.MONEY)]
        public override ValueHolder CostPerItem
        {
            get
            {
                if (this.RapidPrototype && _CostPerItem != null)
                {
                    return this._CostPerItem;
                }
                return base.CostPerItem;
            }
        }

        /// <summary>
        /// Gets the LeadTime.
        /// </summary>
        [Editable(Name = "pgnLeadTime", Description = "pgdLeadTime", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.TIME)]
        public override ValueHolder LeadTime
        {

            get
            {

                // The LeadTime getter follows the same two-condition rule, so the field alone
                // never overrides the base.
                if (this.RapidPrototype && _LeadTime != null)
                {
                    return this._LeadTime;
                }
                return base.LeadTime;
            }
        }

        /// <summary>
        /// Gets or sets the splice type.
        /// </summary>
        [Editable(Name = "pgnSpliceType", Description = "pgdSpliceType", Category = "pgcAdvanced", ReadOnly = true)]
        public string SpliceType
        {
            get
            {
                // Only a library entity that is a Splice yields a type, so any other entity kind,
                // or no entity, gives an empty string.
                Splice splice = this.GetLibEntity() as Splice;

                if (splice != null)
                {
                    // The stored numeric value is truncated to int and cast to the SpliceType
                    // enum, and the localized name for that enum value is looked up in the
                    // "Library" section.
                    return Singleton<LRS>.Instance.GetEnum<SpliceType>("Library", (SpliceType)(int)splice.SpliceType.ValueHolder.NumVal);
                }
                else
                {
                    return string.Empty;
                }
            }
            // Assignments are ignored, so the shown text comes only from the library entity, which
            // matches the read-only editor attribute.
            set
            {
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="OccNSplicePoint"/> class.
        /// </summary>
        public OccNSplicePoint()
            : base()
        {
            // Both constructors end in Initialize, so type, independence and the "pts" mapping are
            // set the same way however the occurrence is built.
            this.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccNSplicePoint"/> class.
        /// </summary>
        /// <param name="nailboard">The nailboard.</param>
        /// <param name="inputs">The inputs.</param>
        /// <param name="occFuse">The occurrence fuse.</param>
        /// <param name="fuseEntries">The fuse entries.</param>
        public OccNSplicePoint(FlexNailboard nailboard, Flex2DDrawingInputs inputs, OccSplice occFuse, List<BaseReportEntry> fuseEntries)
            : base(nailboard, inputs, occFuse, fuseEntries)
        {
            this.Initialize();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            this._independent = true;
            // Sets the occurrence type to nSPLICE.
            this._type = OCC_TYPE.nSPLICE;

            // Registers a callback for the serialized field named "pts": the
            // List<ConnectingPointInfo> it receives is wrapped in a ConnectingPointInfoInfoList
            // and becomes this occurrence's connecting points.
            this.AddRemovedField("pts", typeof(List<ConnectingPointInfo>), value => this._connectingPoints = new ConnectingPointInfoInfoList((List<ConnectingPointInfo>)value));
        }
 
        #region Renderable
        
        /// <summary>
        /// Creates my renderable.
        /// </summary>
        /// <param name="center">The center.</param>
        /// <param name="size">The size.</param>
        /// <param name="spliceView">if set to <c>true</c> [splice view].</param>
        /// <param name="spliceSize">Size of the splice.</param>
        /// <param name="color">The color.</param>
        /// <param name="register">if set to <c>true</c> [register].</param>
        /// <returns></returns>
        protected override R2DNSpecialComponentPoint CreateMyRenderable(Point3 center, float size, bool spliceView, float spliceSize, FlexColor color, bool register)
        {
            // The base class supplies the geometry, splice-view flag, size, color and register
            // flag; this override only picks the splice renderable type.
            return new R2DNSplice(center, size, 0.0f, spliceView, spliceSize, color, register);
        }
        #endregion

        #region General 

        /// <summary>
        /// Updates the by occ.
        /// </summary>
        /// <param name="occ">The occ.</param>
        /// <param name="data">The data.</param>
        public override void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data)
        {
            // The base update runs first, and the slave rebuilding below applies only when the
            // source is another splice point.
            base.UpdateMeByOcc(occ, data);

            if (occ is OccNSplicePoint)
            {
                // Only the presence of each slave kind on the source is checked here. Each kind
                // found gets a new counterpart for this occurrence, so a source with neither
                // leaves this point without new slaves.
                bool hasBomCs = this.Nailboard.GetSlavedOccsFirstIs<OccNBaseComponentSymbol>(occ) != null;

                bool hasSpider = this.Nailboard.GetSlavedOccsFirstIs<OccNSpliceSpider>(occ) != null;

                if (hasBomCs)
                {
                    LibEntity lEntity = this.GetLibEntity();

                    if (lEntity != null)
                    {
                        // Views are loaded from the nailboard's library provider before the
                        // search. Without a 2D view no symbol is created, even though the source
                        // had one.
                        lEntity.LoadViews(this.Nailboard.LibraryPool.LibraryProvider);

                        View view = lEntity.Views.FirstOrDefault(v => { return v.Is2D; });

                        if (view != null)
                        {
                            // The symbol is added to the nailboard before its preview id and
                            // renderable are set. Its renderable goes into the current view's
                            // scene under the layer z-order manager, and it is recorded in
                            // data.NewOccs so the caller sees it.
                            OccNBaseComponentSymbol newBomSymOcc = new OccNSpliceSymbol(this.Nailboard, this);
                            this.Nailboard.AddOccurrence(newBomSymOcc);
                            newBomSymOcc.LibPrevId = view.ID;
                            newBomSymOcc.Create2DRenderable(this.Nailboard.CurrentView.Scene, this.Nailboard.LayerMan.ZOrderMan);
                            data.NewOccs.Add(newBomSymOcc);

                            // The messenger relation gets an empty action list, the geometric
                            // relation gets the nailboard's geometric actions, and a
                            // derivation-root relation ties the symbol to this point and its
                            // harness.
                            this.Nailboard.AddOccOccRelation(this, newBomSymOcc, RelationType.MESSENGER, 0, new List<RelationAction>(), true);
                            this.Nailboard.AddOccOccRelation(this, newBomSymOcc, RelationType.GEOMETRIC, 0, this.Nailboard.GetRelActs(RelationType.GEOMETRIC));
                            this.Nailboard.AddDrawingDerivationRootRelation(this.GetHarness(), newBomSymOcc, this);

                            OccNBaseComponentSymbol oldBomSymOcc = this.Nailboard.GetSlavedOccsFirstIs<OccNBaseComponentSymbol>(occ) as OccNBaseComponentSymbol;

                            if (oldBomSymOcc != null)
                            {
                                // Copying the old symbol's translation puts the new one where the
                                // source's stood. Without an old symbol it keeps the position its
                                // renderable was created with.
                                newBomSymOcc.TranslationP3 = oldBomSymOcc.TranslationP3;
                            }

                            // Content is refreshed with the current display configuration only
                            // after placement is settled.
                            newBomSymOcc.UpdateContent(this.Nailboard.CurrentDisplayConfiguration, true);
                        }
                    }
                }

                if (hasSpider)
                {
                    // A spider needs no library view. Its renderable is created with this point as
                    // an extra argument, and it gets the same three relations as the symbol.
                    OccNSpliceSpider newBomTblOcc = new OccNSpliceSpider(this.Nailboard, this);
                    this.Nailboard.AddOccurrence(newBomTblOcc);
                    newBomTblOcc.Create2DRenderable(this.Nailboard.CurrentView.Scene, this.Nailboard.LayerMan.ZOrderMan, this);
                    data.NewOccs.Add(newBomTblOcc);

                    this.Nailboard.AddOccOccRelation(this, newBomTblOcc, RelationType.MESSENGER, 0, new List<RelationAction>(), true);
                    this.Nailboard.AddOccOccRelation(this, newBomTblOcc, RelationType.GEOMETRIC, 0, this.Nailboard.GetRelActs(RelationType.GEOMETRIC));
                    this.Nailboard.AddDrawingDerivationRootRelation(this.GetHarness(), newBomTblOcc, this);

                    // The old placement is read from the spider slaved to the source.
                    OccNSpliceSpider oldBomTbl = this.Nailboard.GetSlavedOccsFirstIs<OccNSpliceSpider>(occ) as OccNSpliceSpider;

                    if (oldBomTbl != null)
                    {
                        newBomTblOcc.TranslationP3 = oldBomTbl.TranslationP3;
                    }

                    // Like the symbol, the spider's content is updated after its translation has
                    // been copied.
                    newBomTblOcc.UpdateContent(this.Nailboard.CurrentDisplayConfiguration, true);
                }
            }
        }

        /// <summary>
        /// Generates the nail occs.
        /// </summary>
        /// <param name="designer">The designer.</param>
        /// <param name="inps">The inps.</param>
        /// <param name="arrangeType">Type of the arrange.</param>
        public override void GenerateNailOccsFromNailOccs(FlexDesigner designer, Flex2DDrawingInputs inps, ArrangeType arrangeType)
        {
        }

        /// <summary>
        /// Corrects the position.
        /// </summary>
        /// <param name="correction">The correction.</param>
        public override void CorrectPosition(Point3 correction)
        {
            // Slaves move only while the point is in the Arranged state. For example, a correction
            // of (5, 0, 0) shifts every slaved symbol, spider and table by 5 along X.
            if (_initDState == DerivationState.Arranged)
            {
                foreach (OccNBaseComponentSymbol bomSymOcc in this.Nailboard.GetSlavedOccs<OccNBaseComponentSymbol, OccNBaseComponentSymbol>(this))
                {
                    bomSymOcc.TranslationP3 += correction;
                }

                foreach (OccNSpliceSpider bomTblOcc in this.Nailboard.GetSlavedOccs<OccNSpliceSpider, OccNSpliceSpider>(this))
                {
                    bomTblOcc.TranslationP3 += correction;
                }

                foreach (OccNBaseComponentTable bomTblOcc in this.Nailboard.GetSlavedOccs<OccNBaseComponentTable, OccNBaseComponentTable>(this))
                {
                    bomTblOcc.TranslationP3 += correction;
                }
            }

            // The base correction runs in every state, so the point itself moves even when its
            // slaves stay put.
            base.CorrectPosition(correction);
        }
        #endregion

        #region Implementation of IDecorable

        /// <summary>
        /// Gets the BOM ann master library occ.
        /// </summary>
        /// <returns></returns>
        public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
        {
            // The splice point is its own master for BOM annotations.
            return this;
        }
        #endregion

        /// <summary>
        /// Gets the native point display configuration.
        /// </summary>
        /// <param name="dConf">The d conf.</param>
        /// <returns></returns>
        protected override DisplayConfigurations.Common.SettingItems.Abstract.LineStyleSettingsItem GetNativePointDisplayConfiguration(DisplayConfigurations.Nailboard.NailboardDisplayConfiguration dConf)
        {
            // Splices take their line style from the Splice item of the nailboard display
            // configuration.
            return dConf.Splice;
        }

        /// <summary>
        /// Gets the pin splice.
        /// </summary>
        /// <param name="occWire">The occ wire.</param>
        /// <returns></returns>
        public OccNPinSplice GetPinSplice(OccNWireBase occWire)
        {
            // Pin splices are slaves of the wire. Each one's master splice point is looked up, and
            // the first whose ID equals this point's ID is returned. If none matches, or the wire
            // has no pin splices, the result is null.
            foreach (OccNPinSplice occPint in this.Nailboard.GetSlavedOccs<OccNPinSplice, OccNPinSplice>(occWire))
            {
                OccNSplicePoint occSplice = this.Nailboard.GetMasterOccsFirstIs<OccNSplicePoint>(occPint) as OccNSplicePoint;

                if(occSplice != null && occSplice.ID == this.ID)
                {
                    return occPint;
                }
            }

            return null; 
        }

        /// <summary>
        /// Gets the spider symbols.
        /// </summary>
        /// <returns>The spider symbols.</returns>
        public IEnumerable<OccNSpliceSpider> GetSpliceSpiders()
        {
            // Only spiders slaved directly to this point are returned.
            return this.Nailboard.GetSlavedOccs<OccNSpliceSpider, OccNSpliceSpider>(this);
        }
    }
}
