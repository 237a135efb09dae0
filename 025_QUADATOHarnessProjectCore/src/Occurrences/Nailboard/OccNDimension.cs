/*
 * Represents a dimension on a nailboard or device drawing. Nearly every editable property forwards
 * to the attached R2DDimension renderable and falls back to a fixed default when there is none.
 * Switching between computed and custom text swaps the line and text visuals, keeping the
 * computed-mode set in protected fields. Clip relations to a master occurrence pack two clip point
 * indices into one relation order, which ClipMe, AddClipRelation, RemoveClipRelation and the
 * harness branch of SendSignal all decode the same way. For relation signals,
 * InternalSnaphotCreate records undo data in _internalCustomStorage first, and SendSignal then
 * re-clips the leaders and turns that data into dynamic commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.MathLib.Utils.Dimensions;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	#region IOccNDimension Modifications

	/// <summary>
	/// implementation of IOccNDimension
	/// </summary>
	[Serializable]
	[ApiPropertyRedefine(
		ApiName = "Selectable",
		DocumentationPath = "docs/members[@name='Properties']/Selectable/*",
		DocumentationFile = "../../Documentation/docsOccProperties.xml",
		PropertyType = "BooleanProperty",
		IsReadOnly = false,
		Style = PropertyStyle.Default,
		DataRequest = ApiDataReaderRequest.Read,
		HpdName = "Selectable",
		DerivationCase = MemberDerivationCase.ReToolInterface)]
	[ApiPropertyRedefine(
		ApiName = "AvoidDisplayConfiguration",
		DocumentationPath = "docs/members[@name='Properties']/AvoidDisplayConfiguration/*",
		DocumentationFile = "../../Documentation/docsOccProperties.xml",
		PropertyType = "BooleanProperty",
		IsReadOnly = false,
		Style = PropertyStyle.Default,
		DataRequest = ApiDataReaderRequest.Read,
		HpdName = "AvoidApplyDisplayConfiguration",
		DerivationCase = MemberDerivationCase.ReToolInterface)]
	[ApiPropertyRedefine(
		ApiName = "LineThickness",
		DocumentationPath = "docs/members[@name='Properties']/LineThickness/*",
		DocumentationFile = "../../Documentation/docsOccProperties.xml",
		PropertyType = "LengthProperty",
		IsReadOnly = false,
		Style = PropertyStyle.Default,
		DataRequest = ApiDataReaderRequest.Read,
		HpdName = "Width_VH",
		DerivationCase = MemberDerivationCase.ReToolInterface)]
	[ApiPropertyRedefine(
		ApiName = "Color",
		DocumentationPath = "docs/members[@name='Properties']/Color/*",
		DocumentationFile = "../../Documentation/docsOccProperties.xml",
		PropertyType = "ColorProperty",
		IsReadOnly = false,
		Style = PropertyStyle.Default,
		DataRequest = ApiDataReaderRequest.Read,
		HpdName = "Color",
		DerivationCase = MemberDerivationCase.ReToolInterface)]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbDimension")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Device, ApiName = "OccCdDimension")]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Manufacturer", "Scale_VH", "Supplier", "Rotation_VH" })]
	[SerializedClass("o2_dim")]
	public class OccNDimension : OccBaseNailEntity, IClippableObject, IOccNDimensionWithLines
	{
		// Base of the clip order encoding: order = (first index + 1) + (second index + 1) *
		// CLIP_IND_MAX, and a zero in either slot means that leader is not clipped. Example: first
		// 3 and second 5 give 4 + 6 * 42000 = 252004; decoding gives 252004 % 42000 - 1 = 3 and
		// 252004 / 42000 - 1 = 5. A first index must stay below CLIP_IND_MAX - 1 or it spills into
		// the second slot.
		public const int CLIP_IND_MAX=42000;

		// Visuals used in computed-text mode. They are saved when custom text is switched on and
		// restored when it is switched off, and both constructors seed them through
		// InitNonCustomValueVisuals.
		protected FlexColor _NonCustomValueColor;
		protected LPattern _NonCustomValueLPattern;
		protected ValueHolder _NonCustomValueWidth;
		protected FlexFont _NonCustomValueFont;

		// Like the other dimension properties below, this reads and writes the renderable
		// directly. Without an R2DDimension the getter reports true and the setter does nothing.
		[Editable(Name = "pgnShowUnits", Description = "pgdShowUnits", Category = "pgcGeneral")]
		[ForceRefresh]
		public bool ShowUnits
		{
			get
			{
				if (GetRenderable() is R2DDimension ren)
					return ren.ShowUnits;
				return true;
			}
			set
			{
				if (GetRenderable() is R2DDimension ren)
					ren.ShowUnits = value;
			}
		}

		// Same pattern as ShowUnits: true when there is no renderable, and writes are dropped.
		[Editable(Name = "pgnShowLines", Description = "pgdShowLines", Category = "pgcAppearance")]
		public bool ShowLines
		{
			get
			{
				if (GetRenderable() is R2DDimension ren)
					return ren.ShowLines;
				return true;
			}
			set
			{
				if (GetRenderable() is R2DDimension ren)
					ren.ShowLines = value;
			}
		}

		// Read-only twin of ShowUnits. ShowProperty shows it instead of the editable one while
		// custom text is on.
		[Editable(Name = "pgnShowUnits", Description = "pgdShowUnits", Category = "pgcGeneral", ReadOnly = true)]
		public bool ShowUnits_RO => ShowUnits;

		// Returns null when there is no R2DDimension renderable, so callers must handle a null
		// list.
		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnPoint1", Description = "pgdPoint1", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.DisplayNotation)]
		[ForceRefresh]
		public ValueHolderList Point1_VH
		{
			get
			{
				if (GetRenderable() is R2DDimension ren)
					return ren.Point1_VH;
				return null;
			}
			set
			{
				if (GetRenderable() is R2DDimension ren)
					ren.Point1_VH = value;
			}
		}

		// Second measured point, with the same null fallback as Point1_VH.
		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnPoint2", Description = "pgdPoint2", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.DisplayNotation)]
		[ForceRefresh]
		public ValueHolderList Point2_VH
		{
			get
			{
				if (GetRenderable() is R2DDimension ren)
					return ren.Point2_VH;
				return null;
			}
			set
			{
				if (GetRenderable() is R2DDimension ren)
					ren.Point2_VH = value;
			}
		}
		// Position of the dimension text. Like the points, it is null without a renderable.
		public ValueHolderList TextPosition_VH
		{
			get
			{
				if (GetRenderable() is R2DDimension ren)
					return ren.TextPosition_VH;
				return null;
			}
			set
			{
				if (GetRenderable() is R2DDimension ren)
					ren.TextPosition_VH = value;
			}
		}

		// Falls back to the enum's default value when there is no renderable.
		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.DimensionTypeEditor", Name = "pgnOrientation", Description = "pgdOrientation", Category = "pgcAdvanced")]
		public DimOrientation Orientation
		{
			get
			{
				if (GetRenderable() is R2DDimension ren)
					return ren.Orientation;
				return default(DimOrientation);
			}
			set
			{
				if (GetRenderable() is R2DDimension ren)
					ren.Orientation = value;
			}
		}

		// Editable text, shown by ShowProperty only in custom mode.
		[Editable(Name = "pgnText", Description = "pgdText", Category = "pgcGeneral", ReadOnly = false, UnitClass = UNIT_CLASS.LENGTH)]
		[ForceLoad]
		public string TextUI
		{
			get
			{
				if (GetRenderable() is R2DDimension ren)
					return ren.TextUI;
				return null;
			}
			// Writing text also sets IsCustomText on the renderable. Unlike the IsCustomValue
			// setter, it does not save the computed-mode visuals or apply the project's custom
			// dimension styling.
			set
			{
				if (GetRenderable() is R2DDimension ren)
				{
					ren.IsCustomText = true;
					ren.TextUI = value;
				}
			}
		}

		// Text the renderable would display, built by CreateTextToShow. It is shown instead of
		// TextUI while custom text is off.
		[Editable(Name = "pgnText", Description = "pgdText", Category = "pgcGeneral", ReadOnly = true)]
		[ForceLoad]
		public string TextUI_RO
		{
			get
			{
				if (GetRenderable() is R2DDimension ren)
					return ren.CreateTextToShow();
				return null;
			}
		}

		[Editable(Name = "pgnCustom", Description = "pgdCustom", Category = "pgcGeneral")]
		[ForceLoad]
		public bool IsCustomValue
		{
			get
			{
				// False when there is no R2DDimension renderable.
				return GetRenderable() is R2DDimension ren && ren.IsCustomText;
			}
			set
			{
				// The flag is stored on the renderable before branching, so the branch reads back
				// the value just set.
				if (GetRenderable() is R2DDimension ren)
				{
					ren.IsCustomText = value;

					if (ren.IsCustomText)
					{
						// The current visuals are saved before the project's custom dimension
						// settings overwrite them, so turning custom text off can bring them back.
						// Width is cloned so this occurrence does not hold the project settings'
						// own value holder.
						SaveNonCustomValueVisuals();

						LinePattern = FlexProject.CurrentProject.Settings.CustomDimensionPattern;
						Width_VH = FlexProject.CurrentProject.Settings.CustomDimensionWidth.Clone();
						FontUI = FlexProject.CurrentProject.Settings.CustomDimensionFont;
						Color = FlexProject.CurrentProject.Settings.CustomDimensionColor;
					}
					else
					{
						// Restores only the saved values that pass validity checks (see
						// RestoreNonCustomValueVisuals).
						RestoreNonCustomValueVisuals();
					}
				}
			}
		}

		// The getter reads the renderable's FontUI, but the setter writes its TextFont.
		// FlexFont.Default is returned when there is no renderable.
		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnFont", Description = "pgdFont", Category = "pgcAppearance")]
		public FlexFont FontUI
		{
			get
			{
				if (GetRenderable() is R2DDimension ren)
					return ren.FontUI;
				return FlexFont.Default;
			}
			set
			{
				if (GetRenderable() is R2DDimension ren)
					ren.TextFont = value;
			}
		}

		// Empty string when there is no renderable. UpdateContent also overwrites this from the
		// display configuration.
		[Editable(Name = "pgnDimTextPrefix", Category = "pgcGeneral")]
		[ForceRefresh]
		public string TextPrefix
		{
			get
			{
				if (GetRenderable() is R2DDimension rend)
					return rend.TextPrefix;
				return string.Empty;
			}
			set
			{
				if (GetRenderable() is R2DDimension rend)
					rend.TextPrefix = value;
			}
		}

		// Mirrors TextPrefix, with an empty string fallback.
		[Editable(Name = "pgnDimTextSuffix", Category = "pgcGeneral")]
		[ForceRefresh]
		public string TextSuffix
		{
			get
			{
				if (GetRenderable() is R2DDimension dim)
					return dim.TextSuffix;
				return string.Empty;
			}
			set
			{
				if (GetRenderable() is R2DDimension dim)
					dim.TextSuffix = value;
			}
		}

		// Passes straight to the base. Its hpd name is among the ignored properties listed on the
		// class.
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

		// Passes straight to the base, like Rotation_VH, and is also in the ignored list.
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

		public override OccurrenceActionType DisabledActions
		{
			get
			{
				// While any master holds this dimension through an IsPartOfControllerKey relation,
				// its position comes from the master's clip points, so Transform and Flip are
				// blocked as well.
				if (Drawing.GetMasterOccs(this, RelationType.IsPartOfControllerKey).Count > 0)
					return base.DisabledActions | OccurrenceActionType.Transform | OccurrenceActionType.Flip;

				return base.DisabledActions;
			}
		}

		#region Constructors & Destructor

		// Both constructors read FlexProject.CurrentProject settings through
		// InitNonCustomValueVisuals, so a current project must exist. Only the drawing constructor
		// sets _type.
		public OccNDimension() : base()
		{
			InitNonCustomValueVisuals();
		}
		public OccNDimension(Flex2DDrawing drawing) : base(drawing)
		{
			_type = OCC_TYPE.nDIMENSION;
			InitNonCustomValueVisuals();
		}

		#endregion Constructors & Destructor

		// Null when there is no R2DDimension renderable.
		public string GetShownText()
		{
			return (GetRenderable() as R2DDimension)?.CreateTextToShow();
		}

		// Captures the current values through the occurrence properties, which read from the
		// renderable or the base.
		protected virtual void SaveNonCustomValueVisuals()
		{
			_NonCustomValueColor = Color;
			_NonCustomValueWidth = Width_VH;
			_NonCustomValueFont = FontUI;
			_NonCustomValueLPattern = LinePattern;
		}

		protected virtual void RestoreNonCustomValueVisuals()
		{
			// Each saved value is applied only if valid; a null or invalid width, or an
			// LPattern.None pattern, leaves the current visual as it is.
			if (_NonCustomValueColor.IsValid())
				Color = _NonCustomValueColor;
			if (_NonCustomValueWidth != null && _NonCustomValueWidth.IsValid)
				Width_VH = _NonCustomValueWidth;
			if (_NonCustomValueFont.IsValid())
				FontUI = _NonCustomValueFont;
			if (_NonCustomValueLPattern != LPattern.None)
				LinePattern = _NonCustomValueLPattern;
		}

		protected void InitNonCustomValueVisuals()
		{
			// Defaults for the computed mode: the project's 2D text font, 50% gray, solid pattern,
			// and a width expressed in the project's length unit.
			_NonCustomValueFont = FlexProject.CurrentProject.Settings.DefaultTextFont2D;
			_NonCustomValueColor = FlexColor.Gray50;
			_NonCustomValueWidth = new ValueHolder();
			_NonCustomValueWidth.NumVal = .00018f;
			_NonCustomValueWidth.UNIT = Settings.GetUnits().Length;
			_NonCustomValueLPattern = LPattern.Solid;
		}


		#region Relation Signals

		// Always returns Nothing; the relation actions this class cares about are handled in
		// InternalSnaphotCreate and SendSignal instead.
		protected override RelationAction GetRelAction(RelationAction origRelAct)
		{
			return RelationAction.Nothing;
		}

		// Snapshot step that runs before SendSignal for the same actions. It records undo data for
		// the renderable so SendSignal can later build dynamic commands from
		// _internalCustomStorage.
		public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
		{
			if (action == RelationAction.Modify ||
				action == RelationAction.ClippingChanged ||
				action == RelationAction.ColorChanged ||
				action == RelationAction.LineThicknessChanged ||
				action == RelationAction.LinePatternChanged ||
				action == RelationAction.Translation ||
				action == RelationAction.Rotation)
			{
				// Signals passed on by a harness go to the special branch below; all others are
				// checked against this dimension's own harness.
				if (!(prevInvoker is OccNHarness))
				{
					// If the original invoker is this dimension's own harness or sub-harness,
					// nothing is handled here and the call falls through to the base.
					if (!IsMyHrnsSubHrns(origInvoker as OccBaseNailboard))
					{
						// Non-movement actions always take this path; translation and rotation
						// take it only while the dimension is clipped to a master. Otherwise the
						// rotate/translation snapshot is used.
						if (action != RelationAction.Translation && action != RelationAction.Rotation ||
							Nailboard.GetMasterOccsFirst(this, RelationType.IsPartOfControllerKey) != null)
						{
							// Storage is cleared first so a stale snapshot cannot be turned into
							// commands later.
							_internalCustomStorage = null;

							R2DDimension ren = GetRenderable() as R2DDimension;
							var masterRels = relHolder.GetMasters(_ID, RelationType.IsPartOfControllerKey).ToList();

							if (ren != null && masterRels.Count > 0)
							{
								// A colour change with exactly one master stores the transform
								// list; every other case stores the modify list.
								if (action == RelationAction.ColorChanged && masterRels.Count == 1)
									StoreUndoTransformListForDynCmd(ren);  //in this case we store rot. trans. flip.
								else StoreUndoModifyListForDynCmd(ren);  //in this case we store only modif.
							}
						}
						else //other way on data storage
						{
							InternalSnaphotRotateTranslation(data, out outForcedInvoker, out outContinue, out outAction, out outData);
						}

						//we try to send it to all other
						outContinue = false; outData = null; outForcedInvoker = null; outAction = RelationAction.Nothing;
						return;
					}
				}
				else//is from harness with rotation - special case!
				{
					//block only dimension from the old board
					bool MakeAction = false;
					// Undo data is stored only if at least one master nailboard is outside the
					// invoking harness's hierarchy. Either way, propagation stops here.
					foreach (BaseOccurrence masterOcc in Nailboard.GetMasterOccs(this, RelationType.IsPartOfControllerKey))
					{
						if (masterOcc is OccBaseNailboard && !((OccBaseNailboard)masterOcc).IsMyHrnsSubHrns(prevInvoker as OccBaseNailboard))
						{
							MakeAction = true;
							break;
						}
					}

					if (MakeAction)
					{
						R2DDimension ren = GetRenderable() as R2DDimension;
						if (ren != null)
							StoreUndoModifyListForDynCmd(ren);  //in this case we store only modif.
					}

					//we try to send it to all other
					outContinue = false; outData = null; outForcedInvoker = null; outAction = RelationAction.Nothing;
					return;
				}
			}

			// Actions not listed above, and own-harness signals, go to the base snapshot logic.
			base.InternalSnaphotCreate(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData);
		}

		public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker,
											RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker,
											out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
		{
			// Same action set as the snapshot step, plus UpdateId.
			if (action == RelationAction.UpdateId
				|| action == RelationAction.Modify ||
				action == RelationAction.ClippingChanged ||
				action == RelationAction.ColorChanged ||
				action == RelationAction.LineThicknessChanged ||
				action == RelationAction.LinePatternChanged ||
				action == RelationAction.Translation ||
				action == RelationAction.Rotation)
			{
				if (!(prevInvoker is OccNHarness))//if prevInvoker is caller occ (Dimension from harness), I have to handle that
				{
					if (!IsMyHrnsSubHrns(origInvoker as OccBaseNailboard))
					{
						List<DynamicCommandItem> dynCmds = null;

						//calling from other occurrence than nailboard or harness
						if (action != RelationAction.Translation && action != RelationAction.Rotation || _organizer.GetMasterOccsFirst(this, RelationType.IsPartOfControllerKey) != null)
						{
							// This flag starts false and nothing here changes it. ClipMe therefore
							// always runs in clip mode (setting the leader points directly), and
							// the modify list is always used.
							bool translateCasePossible = false;
							R2DDimension ren = GetRenderable() as R2DDimension;
							var DocOccRels = prevInvoker as IDrawingGraphicalOccurrence;
							var masterRels = relHolder.GetMasters(_ID, RelationType.IsPartOfControllerKey).ToList();
							//--> Clip me again after some changes in snap (not after next ClipMe method)
							if (ren != null && DocOccRels != null && masterRels.Count > 0)
							{
								// Finds the order of the relation whose master is the previous
								// invoker. If it is not a master, ord stays -1 and nothing is
								// re-clipped.
								int ord = -1;
								foreach (IRelation rel in masterRels)
									if (rel.GetObject() == DocOccRels)
									{
										ord = rel.Order;
										break;
									}
								if (ord >= 0)
									ClipMe(DocOccRels, ord, false, translateCasePossible);
							}

							//need to have snapshot
							if (useSnapshot && ren != null && _internalCustomStorage is Dictionary<string, ChangedItem>)
								if (translateCasePossible)
									dynCmds = GetDynamicCmdsForUndoTransformList(ren);
								else
									dynCmds = GetDynamicCmdsForUndoModifyList(ren);
						}
						else //other way on data storage
						{
							dynCmds = SendSignalRotateTranslation(data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
						}

						//we try to send it to all other
						outContinue = false; outData = null; outForcedInvoker = null; outAction = RelationAction.Nothing;

						return dynCmds;

					}
				}
				else//is from harness with rotation - special case!
				{
					OccBaseNailboard nb = null;
					bool MakeAction = false;
					int ord = -1;
					int clOrd = -1;
					int clOrdOther = -1;
					// Masters outside the invoking harness set MakeAction. Any other master,
					// including a non-nailboard (which gives a null nb), becomes nb and ord, and
					// the last one seen wins.
					foreach (IRelation rel in relHolder.GetMasters(_ID, RelationType.IsPartOfControllerKey))
					{//block only dimension from older board
						OccBaseNailboard pomNB = rel.GetObject() as OccBaseNailboard;
						if (pomNB != null && !pomNB.IsMyHrnsSubHrns(prevInvoker as OccBaseNailboard))
						{
							MakeAction = true;
						}
						else
						{
							nb = pomNB;
							ord = rel.Order;
						}
					}

					// When no master is outside the harness, no branch returns and the signal
					// reaches base.SendSignal at the end.
					if (MakeAction)
					{
						List<DynamicCommandItem> dynCmds = null;

						R2DDimension ren = GetRenderable() as R2DDimension;
						if (ren != null)
						{
							// data must be a Vector3 offset here; the cast throws on anything
							// else.
							ren.TextPosition += (Vector3)data;  //we have to manually move textual position because we call our method (stored action), which doesn't do that
																//text position is translated so we need also clip for grips
							if (ord >= 0 && nb != null)
							{
								// Decodes the order as in ClipMe. Example: 252004 gives clip point
								// 3 for LeaderPoint1 and clip point 5 for LeaderPoint2, each read
								// from nb and applied only if valid.
								clOrd = ord % CLIP_IND_MAX - 1;
								clOrdOther = ord / CLIP_IND_MAX - 1;
								if (clOrd >= 0)
								{
									Point3 pt = nb.GetClipPointPosition(clOrd);
									if (pt.IsValid())
										ren.LeaderPoint1 = pt;
								}
								if (clOrdOther >= 0)
								{
									Point3 pt = nb.GetClipPointPosition(clOrdOther);
									if (pt.IsValid())
										ren.LeaderPoint2 = pt;
								}
							}
						}

						//need to have snapshot
						if (useSnapshot && ren != null && _internalCustomStorage is Dictionary<string, ChangedItem>)
							dynCmds = GetDynamicCmdsForUndoModifyList(ren);

						//we do not have to send continuing
						outContinue = false; outData = null; outForcedInvoker = null; outAction = RelationAction.Nothing;

						return dynCmds;
					}
				}
			}
			else if (action == RelationAction.DisableDimension)
			{
				List<DynamicCommandItem> dynCmds = null;

				// A bool in data means "enabled", so true clears Disable and false sets it. Null
				// or a non-bool disables the dimension.
				Disable = (data != null && data is bool) ? !(bool)data : true;

				//need to have snapshot
				if (useSnapshot)
				{
					// The command carries the original data so replaying it applies the same
					// enable state.
					var dict = new DynamicCommandItem(this, DynamicCommands.DisableDimension, data);
					dynCmds = new List<DynamicCommandItem>();
					dynCmds.Add(dict);
				}

				//we try to send it to other parent too
				outContinue = false; outData = null; outForcedInvoker = null; outAction = RelationAction.Nothing;

				return dynCmds;
			}

            return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, 
									out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
		}

		public override OccurrenceActionType GetDefaultDisabledActions()
		{
			// Rotate and Scale are disabled by default. DisabledActions adds Transform and Flip
			// while the dimension is clipped.
			return OccurrenceActionType.Rotate | OccurrenceActionType.Scale;
		}

		#endregion


		#region CustomShowProperty

		public override bool ShowProperty(string name)
		{
			// Each pair of properties is shown in complementary modes: editable text only in
			// custom mode, and editable ShowUnits only in computed mode.
			if (name == nameof(TextUI))
			{
				return IsCustomValue;
			}
			else if (name == nameof(TextUI_RO))
			{
				return !IsCustomValue;
			}
			else if (name == nameof(ShowUnits))
			{
				return !IsCustomValue;
			}
			else if (name == nameof(ShowUnits_RO))
			{
				return IsCustomValue;
			}

			return base.ShowProperty(name);
		}

        #endregion CustomShowProperty

        public override void AfterDeserialize()
        {
            base.AfterDeserialize();
        }

		#region IOccNDimension mofifications

		// -1 when there is no R2DDimension renderable.
		public int ClippableGripIndex(Grip2DOption gripOpt)
		{
			if (GetRenderable() is R2DDimension ren)
				return ren.ClippableGripIndex(gripOpt);

			return -1;
		}

		/// <summary>
		/// Remove particular clip relation, which is defined in dimension (according to specified group index)
		/// </summary>
		/// <param name="grpClpSlaveIndex">Specified group index (0-first, nonzero-second)</param>
		public void RemoveClipRelation(int grpClpSlaveIndex)
		{
			//find relation concerned with leader clip points 
			foreach (IRelation rel in Drawing.GetMasterRelationsOcc(this))
			{
				if (rel.Type == RelationType.IsPartOfControllerKey)
				{
					// Decodes both slots of this relation's order. A negative value means that
					// slot is empty.
					int clOrd = rel.Order % CLIP_IND_MAX - 1;
					int clOrdOther = rel.Order / CLIP_IND_MAX - 1;

					if ((grpClpSlaveIndex == 0 && clOrd >= 0) || (grpClpSlaveIndex != 0 && clOrdOther >= 0))
					{
						// Only the first relation holding the requested slot is handled, and the
						// loop stops after it.
						Drawing.RemoveOccRelations((BaseOccurrence)rel.GetObject(), this, RelationType.IsPartOfControllerKey);

						// If the other slot is empty, removing the relation is enough.
						if ((grpClpSlaveIndex == 0 && clOrdOther < 0) || (grpClpSlaveIndex != 0 && clOrd < 0))
							break;  //do not have to be updating second group clip relations

						if (grpClpSlaveIndex == 0)
							clOrd = -1;
						else
							clOrdOther = -1;

						// Re-adds the relation with only the other slot kept. Example: order
						// 252004, remove group 0: clOrd becomes -1, giving 0 + 6 * 42000 = 252000.
						Drawing.AddOccOccRelation((BaseOccurrence)rel.GetObject(), this, RelationType.IsPartOfControllerKey, clOrd + 1 + (clOrdOther + 1) * CLIP_IND_MAX, Drawing.GetRelActs(RelationType.IsPartOfControllerKey), false);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Sets specified clip relation data (must be already clipped - for better perfomance)
		/// </summary>
		/// <param name="occMaster">Specified master occurrence to which this occurrence shoud be relations</param>
		/// <param name="clpInd">Specified clip point index</param>
		/// <param name="grpClpSlaveIndex">Specified group index (0-first, nonzero-second)</param>
		public void AddClipRelation(IDrawingGraphicalOccurrence occMaster, int clpInd, int grpClpSlaveIndex)
		{
			// A null master or a negative clip index is ignored.
			if (occMaster == null || clpInd < 0)
				return;

			//chceck if I have some clip relation with the sme master
			var masterRel = Drawing.GetMasterOccsFirst(this, RelationType.IsPartOfControllerKey);
			// Only the first controller master is compared. If it differs or there is none, a new
			// relation is added with just the requested slot encoded: clpInd + 1 for group 0,
			// (clpInd + 1) * CLIP_IND_MAX otherwise.
			if (masterRel == null || masterRel != occMaster)
			{
				//do clip relation 
				Drawing.AddOccOccRelation(occMaster as BaseOccurrence, this, RelationType.IsPartOfControllerKey, (grpClpSlaveIndex == 0) ? clpInd + 1 : (clpInd + 1) * CLIP_IND_MAX, Drawing.GetRelActs(RelationType.IsPartOfControllerKey), false);
				return;
			}

			// Same master: the other slot is decoded from the existing order and kept. Example:
			// order 4 (first = 3), then adding second index 5 gives 4 + 6 * 42000 = 252004.
			int ord = Drawing.GetRelation(occMaster as BaseOccurrence, this, RelationType.IsPartOfControllerKey).Order;
			int clOrd = (grpClpSlaveIndex == 0) ? clpInd : ord % CLIP_IND_MAX - 1;
			int clOrdOther = (grpClpSlaveIndex == 0) ? ord / CLIP_IND_MAX - 1 : clpInd;

			//just modify existing relation
			Drawing.RemoveOccRelations(occMaster as BaseOccurrence, this, RelationType.IsPartOfControllerKey);
			Drawing.AddOccOccRelation(occMaster as BaseOccurrence, this, RelationType.IsPartOfControllerKey, clOrd + 1 + (clOrdOther + 1) * CLIP_IND_MAX, Drawing.GetRelActs(RelationType.IsPartOfControllerKey), false);
		}

		/// <summary>
		/// Set me clipped according to specified master occurrence and specified clip point order.
		///  For better perfomance use method AddClipRelation before this method.
		/// </summary>
		/// <param name="occMaster">Specified master occurrence to which this occurrence should be clipped</param>
		/// <param name="clpIndex">Specified clip order with a prescribed value (first clip point index + 1, plus second clip point index + 1 multiplied by CLIP_IND_MAX)</param>
		/// <param name="autoMethod">If algorithm has to calculate method for clip (translate since this tiem, clip from now) according to clIndex</param>
		/// <param name="forceTransl">Force translate method - if auto method && forceTransl ===> translate will be used - otherways clip me</param>
		public void ClipMe(IDrawingGraphicalOccurrence occMaster, int clpIndex, bool autoMethod, bool forceTransl)
		{
			if (GetRenderable() is R2DDimension ren)
			{
				// Same decoding as RemoveClipRelation. An index of 0 leaves both slots at -1, so
				// clip mode changes nothing.
				int clOrd = clpIndex % CLIP_IND_MAX - 1;
				int clOrdOther = clpIndex / CLIP_IND_MAX - 1;


				// In auto mode, translation is chosen when both leaders are clipped; otherwise
				// forceTransl decides.
				if (autoMethod ? (clOrd >= 0 && clOrdOther >= 0) : forceTransl)
				{//Translate Important only for discreet changes (common change from X to W and y to Z)
					Point3 oriPnt = ren.LeaderPoint1;
					// The offset is measured from LeaderPoint1 to the first clip point's position,
					// or to the second one's when the first leader is not clipped.
					Point3 movedPnt = occMaster.GetClipPointPosition(clOrd >= 0 ? clOrd : clOrdOther);
					// If either point is invalid, nothing is moved and clip mode is not tried
					// either.
					if (oriPnt.IsValid() && movedPnt.IsValid())
					{
						ren.TranslateBy(movedPnt - oriPnt);
						return;
					}
				}
				else
				{
					// BeginEdit and EndEdit bracket both leader updates so they apply together.
					// Invalid clip positions are skipped.
					ren.BeginEdit();
					if (clOrd >= 0)
					{
						Point3 pnt = occMaster.GetClipPointPosition(clOrd);
						if (pnt.IsValid())
							ren.LeaderPoint1 = pnt;
					}
					if (clOrdOther >= 0)
					{
						Point3 pnt = occMaster.GetClipPointPosition(clOrdOther);
						if (pnt.IsValid())
							ren.LeaderPoint2 = pnt;
					}
					ren.EndEdit();
				}
			}
		}

        #endregion IOccNDimension mofifications


		// Intentionally empty; only the overload with a display configuration applies a style.
		public override void UpdateContent(bool SetStyle)
		{ }

		public override void UpdateContent(DisplayConfiguration DisplayConfiguration, bool SetStyle)
		{
			// Nothing is applied unless a style is requested.
			if (SetStyle == false)
				return;

			if (GetRenderable() is R2DDimension ren)
			{
				// These values are written to the renderable directly, so the saved computed-mode
				// visuals are not updated by a display configuration.
				ren.TextPrefix = DisplayConfiguration.Dimension.Prefix;
				ren.TextSuffix = DisplayConfiguration.Dimension.Suffix;
				ren.ShowUnits = DisplayConfiguration.Dimension.ShowUnits;
				ren.ShowLines = DisplayConfiguration.Dimension.ShowLines;
				ren.TextFont = DisplayConfiguration.Dimension.Font;
				ren.Color = DisplayConfiguration.Dimension.Color;
			}
		}
	}

	#endregion IOccNDimension Modifications

}
