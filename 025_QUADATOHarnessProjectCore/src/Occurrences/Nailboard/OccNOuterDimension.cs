/*
 * Models a nailboard dimension whose value is the real 3D length between its two master points,
 * linked by NAILBOARD_DIMENSION relations. Nearly every property forwards to an R2DDimension
 * renderable and returns a fixed default when the renderable is something else. UpdateMe
 * recalculates the length and the original text, and re-places the text using offsets that
 * SaveTextRelativePosition stored earlier. Switching IsCustomValue on saves the current line
 * pattern, width, color and font and applies the project's custom-dimension settings; switching it
 * off restores the saved values. On moving start and finish, InternalSnaphotCreate takes an undo
 * snapshot and SendSignal moves the leader points and builds undo commands from it. RelinkMe moves
 * the dimension onto a replacement point.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.MathLib.Utils.Dimensions;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    // Publishes the class to the API as OccNbOuterDimension for nailboard documents. It redefines
    // Selectable, AvoidDisplayConfiguration, LineThickness and Color as derived properties mapped
    // to the HPD names shown, and hides the four HPD names listed in ApiIgnoreProperties.
    [ApiClassAttribute(ApiName = "OccNbOuterDimension", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [Serializable]
    [SerializedClass("o2_outdim")]
    [ApiPropertyRedefineAttribute(ApiName = "Selectable", 
                                  PropertyType = "BooleanProperty",
                                  IsReadOnly = false,
                                  Style = PropertyStyle.OwnImplementation,
                                  DataRequest = ApiDataReaderRequest.Read,
                                  DocumentationFile = "../../Documentation/docsOccProperties.xml",
                                  DocumentationPath = "docs/members[@name='Properties']/Selectable/*",
                                  HpdName = "Selectable",
                                  DerivationCase = MemberDerivationCase.Derived)]

    [ApiPropertyRedefineAttribute(ApiName = "AvoidDisplayConfiguration",
                                  PropertyType = "BooleanProperty",
                                  IsReadOnly = false,
                                  Style = PropertyStyle.OwnImplementation,
                                  DataRequest = ApiDataReaderRequest.Read,
                                  DocumentationFile = "../../Documentation/docsOccProperties.xml",
                                  DocumentationPath = "docs/members[@name='Properties']/AvoidDisplayConfiguration/*",
                                  HpdName = "AvoidApplyDisplayConfiguration",
                                  DerivationCase = MemberDerivationCase.Derived)]

    [ApiPropertyRedefineAttribute(ApiName = "LineThickness",
                                  PropertyType = "LengthProperty",
                                  IsReadOnly = false,
                                  Style = PropertyStyle.OwnImplementation,
                                  DataRequest = ApiDataReaderRequest.Read,
                                  DocumentationFile = "../../Documentation/docsOccProperties.xml",
                                  DocumentationPath = "docs/members[@name='Properties']/LineThickness/*",
                                  HpdName = "Width_VH",
                                  DerivationCase = MemberDerivationCase.Derived)]

    [ApiPropertyRedefineAttribute(ApiName = "Color",
                                  PropertyType = "ColorProperty",
                                  IsReadOnly = false,
                                  Style = PropertyStyle.OwnImplementation,
                                  DataRequest = ApiDataReaderRequest.Read,
                                  DocumentationFile = "../../Documentation/docsOccProperties.xml",
                                  DocumentationPath = "docs/members[@name='Properties']/Color/*",
                                  HpdName = "Color",
                                  DerivationCase = MemberDerivationCase.Derived)]

    [ApiIgnorePropertiesAttribute(IgnoredPropertiesHpdNames = new string[] { "Manufacturer", "Scale_VH", "Supplier", "Rotation_VH" })]
    public class OccNOuterDimension : OccBaseNailboard, IStyleableOccurrence, IOccNDimensionWithLines
    {
        // UpdateMe compares this against the project's CompatibilityVersion. Projects older than
        // 6.5 always format the length with units, whatever ShowUnits says.
        protected static readonly Version _Version25HF1 = new Version(6, 5);

        // These four fields hold the visuals that were in effect before custom-value mode.
        // InitNonCustomValueVisuals seeds them, SaveNonCustomValueVisuals overwrites them, and
        // RestoreNonCustomValueVisuals writes back whichever ones are valid.
        protected FlexColor _NonCustomValueColor;
        protected LPattern _NonCustomValueLPattern;
        protected ValueHolder _NonCustomValueWidth;
        protected FlexFont _NonCustomValueFont;

        // Serialized under "len". UpdateMe overwrites it from the master points, so a value
        // assigned through Length lasts only until the next update.
        [SerializedAttribute("len")]
        protected float _length;
        public float Length
        {
            get { return _length; }
            set { _length = value; }
        }

        //textPosition relative to LP1 and LP2 when executed editing operations
        private Vector3 _textRelativePosLp1;
        // Holds one vector per leader point, each built from that point and the text position by
        // SaveTextRelativePosition. UpdateMe uses them only when neither vector is NaN.
        private Vector3 _textRelativePosLp2;

        #region dim occurrence

        #region GUI properties 

        [Editable(Name = "pgnShowUnits", Description = "pgdShowUnits", Category = "pgcGeneral")]
        [ForceRefresh()]
        public bool ShowUnits
        {
            get
            {
                // Falls back to true when the renderable is not an R2DDimension, and the setter
                // then does nothing. Every forwarding property below follows this pattern, each
                // with its own default.
                return (GetRenderable() is R2DDimension dim) ? dim.ShowUnits : true;
            }

            set
            {
                if (GetRenderable() is R2DDimension renderable)
                {
                    renderable.ShowUnits = value;
                }
            }
        }

        [Editable(Name = "pgnShowLines", Description = "pgdShowLines",
        Category = "pgcAppearance")]
        public bool ShowLines
        {
            get
            {
                return (GetRenderable() is R2DDimension dim) ? dim.ShowLines : true;
            }
            set
            {
                if (GetRenderable() is R2DDimension dim)
                {
                    dim.ShowLines = value;
                }
            }
        }

        // A read-only twin of ShowUnits. ShowProperty shows it in place of the editable version
        // while a custom value is active.
        [Editable(Name = "pgnShowUnits", Description = "pgdShowUnits", Category = "pgcGeneral", ReadOnly = true)]
        public bool ShowUnits_RO
        {
            get
            {
                return ShowUnits;
            }
        }

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify",
        Name = "pgnPosition",
        Description = "pgdPosition",
        Category = "pgcPosition",
        UnitClass = UNIT_CLASS.LENGTH,
        Options = EditableOptions.Readonly)]
        [ForceRefresh()]

        public ValueHolderList TextPosition_VH
        {
            get
            {
                if (GetRenderable() is R2DDimension renderable)
                {
                    return (renderable.TextPosition_VH);
                }
                // Returns null instead of an empty list when there is no dimension renderable, so
                // callers must check for null.
                return null;
            }

            set
            {
                if (GetRenderable() is R2DDimension renderable)
                {
                    renderable.TextPosition_VH = value;
                }
            }
        }

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.DimensionTypeEditor",
        Name = "pgnOrientation", Description = "pgdOrientation", Category = "pgcAppearance")]
        public DimOrientation Orientation
        {
            get
            {
                // Reports Horizontal when no dimension renderable exists.
                return (GetRenderable() is R2DDimension dim) ? dim.Orientation : DimOrientation.Horizontal;
            }
            set
            {
                if (GetRenderable() is R2DDimension dim)
                {
                    dim.Orientation = value;
                }
            }
        }

        [Editable(Name = "pgnDimFrom", Description = "pgdDimFrom", Category = "pgcAdvanced")]
        public String DimFromPoint
        {
            get
            {
                // With exactly two base-point masters, DimFromPoint returns the name that sorts
                // first under string.CompareTo, so the result does not depend on relation order.
                // For example, masters named P7 and P12 give P12 here, because '1' sorts before
                // '7'. Any other case returns the localized Error text.
                List<BaseOccurrence> occRels = this.Nailboard.GetMasterOccs(this, RelationType.NAILBOARD_DIMENSION);
                if (occRels.Count == 2 && (occRels[0] is OccNBasePoint) && (occRels[1] is OccNBasePoint))
                {
                    return (occRels[0].Name.CompareTo(occRels[1].Name) < 0 ? occRels[0].Name : occRels[1].Name);
                }
                return Singleton<LRS>.Instance["Error", "Error"];
            }
        }

        [Editable(Name = "pgnDimTo", Description = "pgdDimTo", Category = "pgcAdvanced")]
        public String DimToPoint
        {
            get
            {
                List<BaseOccurrence> occRels = this.Nailboard.GetMasterOccs(this, RelationType.NAILBOARD_DIMENSION);
                if (occRels.Count == 2 && (occRels[0] is OccNBasePoint) && (occRels[1] is OccNBasePoint))
                {
                    // Returns the name that sorts later, making it the complement of DimFromPoint.
                    // If both names are equal, both properties show the same text.
                    return (occRels[0].Name.CompareTo(occRels[1].Name) < 0 ? occRels[1].Name : occRels[0].Name);
                }
                return Singleton<LRS>.Instance["Error", "Error"];
            }
        }

        [Editable(Name = "pgnText", Description = "pgdText", Category = "pgcGeneral")] 
        public string TextUI
        {
            get
            {
                if (GetRenderable() is R2DDimension renderable)
                {
                    return renderable.TextUI;
                }
                return null;
            }

            set
            {
                if (GetRenderable() is R2DDimension renderable)
                {
                    // Typing a text sets IsCustomText directly instead of going through
                    // IsCustomValue. Custom mode is turned on, but the line, width, color and font
                    // swap does not happen.
                    renderable.TextUI = value;
                    renderable.IsCustomText = true;
                }
            }
        }

        [Editable(Name = "pgnText", Description = "pgdText", Category = "pgcGeneral", ReadOnly = true)]

        [ForceLoad()]
        public string TextUI_RO
        {
            get
            {
                // Shows the text the renderable composes through CreateTextToShow, which is the
                // same text GetShownText returns.
                return (GetRenderable() is R2DDimension renderable) ? renderable.CreateTextToShow() : null;
            }
        }

        [Editable(Name = "pgnCustom", Description = "pgdCustom", Category = "pgcGeneral")]

        [ForceLoad()]
        public bool IsCustomValue
        {
            get
            {
                return (GetRenderable() is R2DDimension renderable) ? renderable.IsCustomText : false;
            }

            set
            {
                if (GetRenderable() is R2DDimension renderable)
                {
                    // The flag is set before the branch, and the branch reads it back from the
                    // renderable.
                    renderable.IsCustomText = value;

                    if (renderable.IsCustomText)
                    {
                        // Saving must come before the four assignments below; otherwise the saved
                        // values would already be the custom ones. Each assignment of true saves
                        // whatever visuals are current at that moment.
                        SaveNonCustomValueVisuals();

                        this.LinePattern = FlexProject.CurrentProject.Settings.CustomDimensionPattern;
                        // Assigns a clone of the width held in the project settings rather than
                        // that settings object itself.
                        this.Width_VH = FlexProject.CurrentProject.Settings.CustomDimensionWidth.Clone();
                        this.Color = FlexProject.CurrentProject.Settings.CustomDimensionColor;
                        this.FontUI = FlexProject.CurrentProject.Settings.CustomDimensionFont;
                    }
                    else
                    {
                        // Only the saved values that pass their validity checks are written back;
                        // the rest keep their custom values.
                        RestoreNonCustomValueVisuals();
                    }
                }
            }
        }

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor",
        Name = "pgnFont",
        Description = "pgdFont",
        Category = "pgcAppearance")]
        public FlexFont FontUI
        {
            get
            {
                // Falls back to FlexFont.Default when no dimension renderable exists.
                return (GetRenderable() is R2DDimension renderable) ? renderable.FontUI : FlexFont.Default;
            }

            set
            {
                if (GetRenderable() is R2DDimension renderable)
                {
                    renderable.FontUI = value;
                }
            }
        }

        [Editable(Name = "pgnDimTextPrefix", Category = "pgcGeneral")]
        [ForceRefresh()]
        public string TextPrefix
        {
            get
            {
                // Falls back to an empty string, as TextSuffix does.
                return (GetRenderable() is R2DDimension renderable) ? renderable.TextPrefix : String.Empty;
            }

            set
            {
                if (GetRenderable() is R2DDimension renderable)
                {
                    renderable.TextPrefix = value;
                }
            }
        }

        [Editable(Name = "pgnDimTextSuffix", Category = "pgcGeneral")]
        [ForceRefresh()]
        public string TextSuffix
        {
            get
            {
                return (GetRenderable() is R2DDimension renderable) ? renderable.TextSuffix : String.Empty;
            }
            set
            {
                // The assignment is skipped silently when the renderable is not an R2DDimension.
                if (GetRenderable() is R2DDimension renderable)
                    renderable.TextSuffix = value;
            }
        }

        #endregion

        #region IStyleableOccurrence

        // This override and the two below pass straight through to the base implementation and add
        // no behavior of their own.
        public override ValueHolderList Translation_VH
        {
            get
            {
                return base.Translation_VH;
            }
            set
            {
                base.Translation_VH = value;
            }
        }

        public override ValueHolder Rotation_VH
        {
            get
            {
                return base.Rotation_VH;
            }
            set
            {
                base.Rotation_VH = value;
            }
        }

        public override ValueHolder Scale_VH
        {
            get
            {
                return base.Scale_VH;
            }
            set
            {
                base.Scale_VH = value;
            }
        }
        #endregion

        #endregion

        // Unlike the nailboard constructor, this one leaves _type unset. Both constructors read
        // FlexProject.CurrentProject through InitNonCustomValueVisuals, so a current project must
        // exist at construction time.
        public OccNOuterDimension() : base()
        {
            this._treeNodeVisible = true;
            InitNonCustomValueVisuals();
        }

        public OccNOuterDimension(FlexNailboard nailboard) : base(nailboard)
        {
            // Marks the occurrence as an outer dimension before the default non-custom visuals are
            // set.
            this._type = OCC_TYPE.nOUTER_DIM;
            this._treeNodeVisible = true;
            InitNonCustomValueVisuals();
        }



        /// <summary>
        /// saves relative text position: LC2 - textPosition, LC1 - textPosition
        /// </summary>
        public void SaveTextRelativePosition()
        {
            if (GetRenderable() is R2DDimension dim)
            {
                // Captures the text position against each leader point, so that UpdateMe can
                // re-place the text after the leader points have moved.
                _textRelativePosLp1 = new Vector3(dim.LeaderPoint1, dim.TextPosition);
                _textRelativePosLp2 = new Vector3(dim.LeaderPoint2, dim.TextPosition);
            }
        }

        /// <summary>
        /// Gets the text of the displayed outer dimension
        /// </summary>
        /// <returns></returns>
        public String GetShownText()
        {
            // Returns null when no dimension renderable exists.
            return (GetRenderable() is R2DDimension dim) ? dim.CreateTextToShow() : null;
        }

        // Copies the current values as they are; the width holder is stored without cloning.
        protected virtual void SaveNonCustomValueVisuals()
        {
            this._NonCustomValueColor = this.Color;
            this._NonCustomValueWidth = this.Width_VH;
            this._NonCustomValueFont = this.FontUI;
            this._NonCustomValueLPattern = this.LinePattern;
        }


        protected virtual void RestoreNonCustomValueVisuals()
        {
            // Each field is restored only if valid, and LPattern.None counts as nothing saved. A
            // value that was never saved and is invalid therefore leaves the current property
            // unchanged.
            if (_NonCustomValueColor.IsValid())
            {
                this.Color = this._NonCustomValueColor;
            }

            if (_NonCustomValueWidth != null && _NonCustomValueWidth.IsValid)
            {
                this.Width_VH = this._NonCustomValueWidth;
            }
            if (_NonCustomValueFont.IsValid())
            {
                this.FontUI = this._NonCustomValueFont;
            }
            if (_NonCustomValueLPattern != LPattern.None)
            {
                this.LinePattern = this._NonCustomValueLPattern;
            }
        }

        // Supplies the defaults RestoreNonCustomValueVisuals falls back on if custom mode is
        // turned off before anything was saved: the project's default 2D text font, 50% gray, a
        // solid pattern, and a width holder with a fixed number tagged with the current length
        // unit.
        protected void InitNonCustomValueVisuals()
        {
            this._NonCustomValueFont = FlexProject.CurrentProject.Settings.DefaultTextFont2D;
            this._NonCustomValueColor = FlexColor.Gray50;
            this._NonCustomValueWidth = new QUADATO.Harness.Core.Props.ValueHolder();
            this._NonCustomValueWidth.NumVal = 0.00018000000272877514;
            this._NonCustomValueWidth.UNIT = QUADATO.Harness.Core.Settings.Settings.GetUnits().Length;
            this._NonCustomValueLPattern = LPattern.Solid;
        }

        public override IDerivedDrawingOccurrence GetDerivedDrawingRepresentative()
        {
            // Outer dimensions provide no derived drawing representative.
            return null;
        }

        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            // On moving start or finish, the custom storage is cleared before the undo snapshot is
            // stored. SendSignal's check for a Dictionary<string, ChangedItem> therefore sees only
            // a snapshot left by this call, and the storage stays null if the renderable is not a
            // dimension.
            if (action == RelationAction.MovingStart || action == RelationAction.MovingFinish)
            {
                this._internalCustomStorage = null;
                if (GetRenderable() is R2DDimension dim)
                {
                    this.StoreUndoModifyListForDynCmd(dim);
                }
                // Stops propagation with no follow-up action. All other actions go to the base
                // implementation.
                outContinue = false;
                outData = null;
                outForcedInvoker = null;
                outAction = RelationAction.Nothing;
                return;
            }
            base.InternalSnaphotCreate(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData);
        }

        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            if (action == RelationAction.MovingStart || action == RelationAction.MovingFinish)
            {
                List<DynamicCommandItem> ret = null;
                R2DDimension dim = this.GetRenderable() as R2DDimension;
                List<BaseOccurrence> occRels = this.Nailboard.GetMasterOccs(this, RelationType.NAILBOARD_DIMENSION);
                // Leader points follow the masters' centers only when both masters are
                // OccNControlPoint. Other base points keep their current leader points here.
                if (occRels.Count == 2 && (occRels[0] is OccNControlPoint) && (occRels[1] is OccNControlPoint) && dim != null)
                {
                    dim.LeaderPoint1 = ((OccNControlPoint)occRels[0]).Center;
                    dim.LeaderPoint2 = ((OccNControlPoint)occRels[1]).Center;
                }
                // Undo commands are built only when the caller asks for a snapshot and
                // InternalSnaphotCreate stored one; otherwise the method returns null.
                if (useSnapshot && dim != null && this._internalCustomStorage is Dictionary<string, ChangedItem>)
                {
                    ret = this.GetDynamicCmdsForUndoModifyList(dim);
                }
                outContinue = false;
                outData = null;
                outForcedInvoker = null;
                outAction = RelationAction.Nothing;
                return ret;
            }
            return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
        }

        public override void UpdateMe()
        {
            // Nothing is updated unless there are exactly two base-point masters and a dimension
            // renderable.
            List<BaseOccurrence> occRels = this.Nailboard.GetMasterOccs(this, RelationType.NAILBOARD_DIMENSION);
            if (occRels.Count == 2 && occRels[0] is OccNBasePoint && occRels[1] is OccNBasePoint)
            {
                if (GetRenderable() is R2DDimension dim)
                {
                    List<BaseOccurrence> lsOccs = this.Nailboard.GetMasterOccs(this, RelationType.NAILBOARD_DIMENSION);

                    //if vector (LC2 - textPosition, LC1 - textPosition) isn't NaN move textPositon by updated control points
                    if (!_textRelativePosLp1.IsNaN() && !_textRelativePosLp2.IsNaN())
                    {
                        // Each saved vector is applied from its own leader point, using the
                        // vector's own length. When both results coincide, the text moves there;
                        // otherwise it goes to the point between them.
                        Point3 LeaderPointAbsolutePos1 = Math3D.GetRelativePoint(dim.LeaderPoint1, _textRelativePosLp1, _textRelativePosLp1.Length);
                        Point3 LeaderPointAbsolutePos2 = Math3D.GetRelativePoint(dim.LeaderPoint2, _textRelativePosLp2, _textRelativePosLp2.Length);

                        if(LeaderPointAbsolutePos1.Equals(LeaderPointAbsolutePos2))
                        {
                            dim.TextPosition = LeaderPointAbsolutePos1;
                        }
                        else
                        {
                            dim.TextPosition = (Math2D.GetPointBetween(LeaderPointAbsolutePos1, LeaderPointAbsolutePos2));
                        }
                    }

                    // The nailboard's passed-occurrence state is reset immediately before the
                    // length is calculated below.
                    this.Nailboard.ResetOccPassed();
                    string text = String.Empty;

                    bool showUnits;
                    // For projects below compatibility 6.5, units are forced on; newer projects
                    // honor ShowUnits.
                    if (FlexProject.CurrentProject.CompatibilityVersion < _Version25HF1)
                    {
                        showUnits = true;
                    }
                    else
                    {
                        showUnits = this.ShowUnits;
                    }
                    // Measures from the first master to the second master's ID, keeps the result
                    // in _length, and formats it into OriginalText with the chosen unit setting.
                    this._length = ((OccNBasePoint)occRels[0]).CalculateReal3DLength(null, occRels[1].ID, false, false);
                    dim.OriginalText = (GetRoundedLengthStr(this._length, showUnits));

                    // Without a custom value, Text is set to the empty string held in text. A
                    // custom text is left as it is.
                    if (!dim.IsCustomText)
                    {
                        dim.Text = text;
                    }
                }
            }
        }

        public override bool RelinkMe(List<OccBaseNailboard> newOccs, OccNBasePoint oldPt, OccNBasePoint newPt)
        {
            OccNBasePoint masterToKeep = null;
            OccNBasePoint masterToLose = null;
            List<BaseOccurrence> occRels = this.Nailboard.GetMasterOccs(this, RelationType.NAILBOARD_DIMENSION);

            // Acts only when oldPt is one of the two base-point masters. The other master becomes
            // masterToKeep, whose counterpart is then looked up among newOccs.
            if (occRels.Count == 2 && occRels[0] is OccNBasePoint && occRels[1] is OccNBasePoint)
            {
                if (oldPt == occRels[0])
                {
                    masterToKeep = (OccNBasePoint)occRels[1];
                }
                else if (oldPt == occRels[1])
                {
                    masterToKeep = (OccNBasePoint)occRels[0];
                }

                if (masterToKeep != null)
                {
                    foreach (OccBaseNailboard occ in newOccs)
                    {
                        // The counterpart is the new base point with the same IDW as the kept
                        // master. The loop stops at the first match, even if the harness check
                        // below fails.
                        if (occ is OccNBasePoint && (((OccNBasePoint)occ).IDW == masterToKeep.IDW))
                        {
                            masterToLose = (OccNBasePoint)occ;
                            OccNHarness harness = null;
                            OccNHarness cmpHarness = null;
                            harness = newPt.GetHarness();
                            cmpHarness = oldPt.GetHarness();

                            // Both the new and old points must belong to a harness. Without that,
                            // or without a dimension renderable, the method returns false and
                            // changes nothing.
                            if (harness != null && cmpHarness != null)
                            {
                                if (!(this.GetRenderable() is R2DDimension renderable))
                                {
                                    return false;
                                }

                                // BeginEdit and EndEdit bracket both leader-point moves, placing
                                // the dimension on the new point and on the counterpart.
                                renderable.BeginEdit();
                                renderable.LeaderPoint1 = newPt.Center;
                                renderable.LeaderPoint2 = masterToLose.Center;
                                renderable.EndEdit();
                                // The derivation root link to the old harness is removed first,
                                // then the dimension relations are moved from the old masters to
                                // the new ones, and finally the link is re-rooted on the new
                                // harness through newPt.
                                this.Nailboard.RemoveDrawingDerivationRootRelation(cmpHarness, this);


                                this.Nailboard.RemoveOccRelations(oldPt, this);
                                this.Nailboard.RemoveOccRelations(masterToKeep, this);
                                this.Nailboard.AddOccOccRelation(newPt, this, RelationType.NAILBOARD_DIMENSION, 0, this.Nailboard.GetRelActs(RelationType.NAILBOARD_DIMENSION), false);
                                this.Nailboard.AddOccOccRelation(masterToLose, this, RelationType.NAILBOARD_DIMENSION, 0, this.Nailboard.GetRelActs(RelationType.NAILBOARD_DIMENSION), false);
                                this.Nailboard.AddDrawingDerivationRootRelation(harness, this, newPt, false);
                                // The dimension adds itself to newOccs so that the caller knows it
                                // was relinked.
                                newOccs.Add(this);
                                return true;
                            }
                            break;
                        }
                    }
                }
            }
            return false;
        }

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // Free transforms and flips are disabled, because the dimension's geometry comes from
            // its master points.
            return  OccurrenceActionType.Translate | OccurrenceActionType.Rotate | OccurrenceActionType.Scale | 
                    OccurrenceActionType.FlipVertical | OccurrenceActionType.FlipHorizontal;
        }

        public override Point3 GetLinkLinePosition()
        {
            // An outer dimension has no link-line anchor.
            return Point3.Invalid;
        }

        /// <summary>
        /// Code executed after the object is fully loaded. If graphicsLoaded is false both the object and its
        /// graphics will be loaded at the same time.
        /// </summary>
        /// <param name="graphicsLoaded">True if the object's graphics were fully loaded at this point.</param>
        public override void AfterFullLoaded(bool graphicsLoaded)
        {
            base.AfterFullLoaded(graphicsLoaded);

            // After the base load, dimensions on nailboards with a compatibility major version
            // below 3 are given small brackets.
            if (!(this.Nailboard.CompatibilityVersion.Major >= 3))
            {
                if (GetRenderable() is R2DDimension dim)
                {
                    dim.Brackets = TextBrackets.Small;
                }
            }
        }

        public override bool ShowProperty(string name)
        {
            // Shows exactly one of each pair: the editable text and the read-only units flag while
            // a custom value is active, and the composed text and the editable units flag
            // otherwise.
            if(name == nameof(TextUI))
            {
                return IsCustomValue;
            }

            if (name == nameof(TextUI_RO))
            {
                return !IsCustomValue;
            }

            if (name == nameof(ShowUnits))
            {
                return !IsCustomValue;
            }

            if (name == nameof(ShowUnits_RO))
            {
                return IsCustomValue;
            }
            return base.ShowProperty(name);
        }

        // The overload without a display configuration does nothing.
        public override void UpdateContent(bool SetStyle)
        {
        }

        public override void UpdateContent(DisplayConfiguration DisplayConfiguration, bool SetStyle)
        {
            // Style is applied only when SetStyle is true. It then copies the configuration's
            // dimension prefix, suffix, units and lines flags, font and color onto the renderable.
            if (!SetStyle)
            {
                return;
            }

            if (this.GetRenderable() is R2DDimension renderable)
            {
                renderable.TextPrefix = DisplayConfiguration.Dimension.Prefix;
                renderable.TextSuffix = DisplayConfiguration.Dimension.Suffix;
                renderable.ShowUnits = DisplayConfiguration.Dimension.ShowUnits;
                renderable.ShowLines = DisplayConfiguration.Dimension.ShowLines;
                renderable.TextFont = DisplayConfiguration.Dimension.Font;
                renderable.Color = DisplayConfiguration.Dimension.Color;
            }
        }
    }
}
