/*
 * A splice point on the nailboard that also takes part in fan grouping. It draws itself with the
 * splice symbol and the Splice line style. Its relation analysis, arrangement, position
 * correction, bunch search, post-load and renumber overrides all pass their work to
 * UtilitiesFanSpecialComponent, together with the inherited implementation as a delegate. The
 * constructor that takes drawing inputs creates the fan support object, which is persisted in the
 * "fansupp" field. Several manufacturing properties return locally held values only in
 * rapid-prototype mode. The fan editor properties have no backing fields here and read and write
 * through the utility.
 */
using System;
using System.Collections.Generic;

using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.Common.Persistence;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Nailboard;


namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable]
    [SerializedClass("o2_fansplplt")]
    public class OccNFanSplicePoint
    : OccNSplicePoint
    , Interfaces.IOccFanSpecialComponent
    {
        /// <summary>
        /// Sets only the occurrence type; _fanSupp stays null until it is assigned through FanSupp
        /// or restored from its serialized field.
        /// </summary>
        public OccNFanSplicePoint()
        {
            Initialize();
        }

        public OccNFanSplicePoint(FlexNailboard nailboard,
                                  Flex2DDrawingInputs inputs,
                                  Designer.OccSplice occSplice,
                                  List<Report.BaseReportEntry> spliceEntries)
            : base(nailboard, inputs, occSplice, spliceEntries)
        {
            // Runs after the base constructor has finished, so the utility receives an already
            // base-initialized instance along with the same inputs, splice and report entries.
            _fanSupp = Tools.NailBoard.UtilitiesFanSpecialComponent.GetNewFanSupport(this, nailboard, inputs, occSplice, spliceEntries);
            Initialize();
        }

        void Initialize()
        {
            // Uses the plain splice type code rather than a fan-specific one; the fan role is
            // exposed through IOccFanSpecialComponent instead.
            _type = OCC_TYPE.nSPLICE;
        }


        protected override R2DNSpecialComponentPoint CreateMyRenderable(Point3 center,
                                                                        float size,
                                                                        bool spliceView,
                                                                        float spliceSize,
                                                                        MathLib.Styling.FlexColor color,
                                                                        bool register)
        {
            // Rotation is taken from ComputeRotation when the renderable is built; spliceView and
            // spliceSize are passed straight through to the splice renderable.
            return new R2DNSplice(center, size, ComputeRotation(), spliceView, spliceSize, color, register);
        }


        protected override DisplayConfigurations.Common.SettingItems.Abstract.LineStyleSettingsItem GetNativePointDisplayConfiguration(DisplayConfigurations.Nailboard.NailboardDisplayConfiguration dConf)
        {
            // Fan splice points share the Splice line style with ordinary splices.
            return dConf.Splice;
        }

        public override void AnalyzePointRelations(Flex2DDrawingInputs inps)
        {
            // The inherited method is handed over as a delegate, so the utility, not this
            // override, controls whether and when the base analysis runs.
            Tools.NailBoard.UtilitiesFanSpecialComponent.AnalyzePointRelations(this, base.AnalyzePointRelations, inps);

        }

        public override void ArrangeRelationPoints(string senderPointId, float senderAngle, PreferedPlane prefPlane, Point3 myPosition, string inCPathId, ArrangeType arrangeType)
        {
            // Same delegate pattern; all arrangement arguments are forwarded unchanged along with
            // the base method.
            Tools.NailBoard.UtilitiesFanSpecialComponent.ArrangeRelationPoints(this, base.ArrangeRelationPoints, senderPointId, senderAngle, prefPlane, myPosition, inCPathId, arrangeType);
        }

        public override void CorrectPosition(Point3 correction)
        {
            Tools.NailBoard.UtilitiesFanSpecialComponent.CorrectPossition(this, base.CorrectPosition, correction);
        }

        public override bool FindAllBunchSkeletOccs(Dictionary<string, OccNControlPath> occPaths,
                                                    Dictionary<string, OccBaseNailWorkBunch> occParts,
                                                    string senderId,
                                                    string stopId)
        {
            // Returns whatever the utility returns; the base search is passed as a delegate
            // together with the same path and part dictionaries and the sender and stop ids.
            return Tools.NailBoard.UtilitiesFanSpecialComponent.FindAllBunchSkeletOccs(this, base.FindAllBunchSkeletOccs, occPaths, occParts,senderId,  stopId);
        }

        public override void AfterFullLoaded(bool graphicsLoaded)
        {
            // A lambda wraps the base call because graphicsLoaded has to be captured; the utility
            // receives an action with no parameters.
            Tools.NailBoard.UtilitiesFanSpecialComponent.AfterFullLoaded(this, () => base.AfterFullLoaded(graphicsLoaded));

        }

        public override void AfterRenumber(Dictionary<string, string> oldNewIDs)
        {
            // The id map is forwarded unchanged together with the inherited renumber handler.
            Tools.NailBoard.UtilitiesFanSpecialComponent.AfterRenumber(this, base.AfterRenumber, oldNewIDs);
        }


        [QUADATO.Harness.Core.Attributes.Editable(Name = "pgnWeightPerItem", Description = "pgdWeightPerItem", Category = "pgcAdvanced", UnitClass = QUADATO.Harness.Common.UNIT_CLASS.MASS)]
        public override ValueHolder WeightPerItem
        {
            get
            {
                // The local value wins only when RapidPrototype is set and the field is non-null.
                // For example, with RapidPrototype false and _WeightPerItem set, the base
                // WeightPerItem is still returned.
                if (RapidPrototype && _WeightPerItem != null)
                    return _WeightPerItem;
                return base.WeightPerItem;
            }
        }

        [QUADATO.Harness.Core.Attributes.Editable(Name = "pgnTemperature", Description = "pgdTemperature", Category = "pgcAdvanced", UnitClass = QUADATO.Harness.Common.UNIT_CLASS.TEMPERATURE)]
        public override ValueHolder Temperature
        {
            get
            {
                // Same rapid-prototype fallback as WeightPerItem; a null _Temperature also falls
                // through to the base value.
                if (RapidPrototype && _Temperature != null)
                    return _Temperature;
                return base.Temperature;
            }
        }

        [QUADATO.Harness.Core.Attributes.Editable(Name = "pgnMinimumOrderQuantity", Description = "pgdMinimumOrderQuantity", Category = "pgcAdvanced")]
        public override ValueHolder MinimumOrderQuantity
        {
            get
            {
                if (RapidPrototype && _MinimumOrderQuantity != null)
                    return _MinimumOrderQuantity;
                return base.MinimumOrderQuantity;
            }
        }

        [QUADATO.Harness.Core.Attributes.Editable(Name = "pgnManufacturingColor", Description = "pgdManufacturingColor", Category = "pgcAdvanced", UnitClass = QUADATO.Harness.Common.UNIT_CLASS.NUMBER)]
        public override ValueHolder ManufacturingColor
        {
            get
            {
                // Same fallback rule; the field is ignored outside rapid-prototype mode.
                if (RapidPrototype && _ManufacturingColor != null)
                    return _ManufacturingColor;
                return base.ManufacturingColor;
            }
        }
        
        [QUADATO.Harness.Core.Attributes.Editable(Name = "pgnCostPerItem", Description = "pgdCostPerItem", Category = "pgcAdvanced", UnitClass = QUADATO.Harness.Common.UNIT_CLASS.MONEY)]
        public override ValueHolder CostPerItem
        {
            get
            {
                if (RapidPrototype && _CostPerItem != null)
                    return _CostPerItem;
                return base.CostPerItem;
            }
        }

        [QUADATO.Harness.Core.Attributes.Editable(Name = "pgnLeadTime", Description = "pgdLeadTime", Category = "pgcAdvanced", UnitClass = QUADATO.Harness.Common.UNIT_CLASS.TIME)]
        public override ValueHolder LeadTime
        {
            get
            {
                // Same fallback rule as the other manufacturing properties above.
                if (RapidPrototype && _LeadTime != null)
                    return _LeadTime;
                return base.LeadTime;
            }
        }

        [QUADATO.Harness.Core.Attributes.Editable(Editor= "QUADATO.Harness.AppCore.PropGrid.PropEditors.FanEditor", Name = "pgnFan", Description = "pgdFan", Category = "pgcAdvanced")]
        public IFanPoint FanInfoUI
        {
            get 
            {
                // Obtained from the utility on every read; nothing is cached on this class.
                return Tools.NailBoard.UtilitiesFanSpecialComponent.GetFanInfoUI(this);
            }
            set
            { 
        
            }
        }

        [QUADATO.Harness.Core.Attributes.Editable(Name = "pgnShowPinNotes2", Description = "pgdShowPinNotes", Category = "pgcAdvanced")]

        public bool FanShowNotesUI { 
            get
            {
                // The show-notes flag has no field here; both get and set go through the utility.
                return Tools.NailBoard.UtilitiesFanSpecialComponent.GetFanShowNotesUI(this);
            }
            set
            { 
                Tools.NailBoard.UtilitiesFanSpecialComponent.SetFanShowNotesUI(this, value);
            }
        }

        [QUADATO.Harness.Core.Attributes.Editable(Name = "pgnShowInners2", Description = "pgdShowInners2", Category = "pgcAdvanced")]
        public bool FanShowInnersUI
        {
            get
            {
                return Tools.NailBoard.UtilitiesFanSpecialComponent.GetFanShowInnerUI(this);
            }
            set
            { 
                Tools.NailBoard.UtilitiesFanSpecialComponent.SetFanShowInnersUI(this, value);
            }
        }


        [QUADATO.Harness.Core.Attributes.Editable( Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnFont", Description = "pgdFont", Category = "pgcAppearance")]
        public MathLib.Styling.FlexFont FanFontUI { 
            set
            {
                // The font is stored through the utility, like the other fan UI settings.
                Tools.NailBoard.UtilitiesFanSpecialComponent.SetFanFontUI(this, value);
            }
            get
            {
                return Tools.NailBoard.UtilitiesFanSpecialComponent.GetFanFontUI(this);
            }
        }

        public override QUADATO.Harness.ProjectCore.SpecialComponentTypeOcc SpecialComponentType
        {
            get 
            {
                // Reports Splice as its special component type, which matches the nSPLICE type
                // code set in Initialize.
                return SpecialComponentTypeOcc.Splice;
            }
        }

        /// <summary>
        /// Persisted under "fansupp"; it stays null unless the inputs constructor or the FanSupp
        /// setter assigns it.
        /// </summary>
        [Serialized("fansupp")]
        protected Organization.FanSupport _fanSupp = null;

        public Organization.FanSupport FanSupp
        {
            get
            {
                return _fanSupp;
            }
            set
            {
                // Replaces the reference without any check, so null can be assigned.
                _fanSupp = value;
            }
        }



       #region IOccFanSpecialComponent


        public IFanSupport FanSupport
        {
            get
            {
                // Returns the same object as FanSupp, typed as the interface; this is null
                // whenever _fanSupp is null.
                return FanSupp;
            }
        }

        #endregion
    }

}
