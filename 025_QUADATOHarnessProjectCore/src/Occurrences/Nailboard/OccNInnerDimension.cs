/*
 * Shows on a nailboard a dimension label for the distance between two base-point occurrences,
 * which are linked to it through CONTROLLER_DIMENSION relations. Almost every text and appearance
 * property is passed to the R2DText renderable; when the renderable is not an R2DText, getters
 * return fixed fallbacks and setters do nothing. UpdateMe reads the two masters, places the text
 * between their centres, stores the measured length and refreshes the label unless the user has
 * entered custom text. Switching IsCustomValue swaps the line and text visuals between the
 * project's custom-dimension settings and values saved just before the switch. RelinkMe moves the
 * relations to replacement points, and the snapshot and signal overrides send rotation actions to
 * dedicated handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.CodeGenAttributes;


namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	// Nailboard occurrence serialized under the tag "o2_inndim". It exposes itself to the API with
	// some inherited properties hidden and four others redefined onto existing members.
	[Serializable]
	[SerializedClass("o2_inndim")]
	[ApiClass(ApiName = "OccNbInnerDimension", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Manufacturer", "Scale_VH", "Supplier", "Rotation_VH" })]
	[ApiPropertyRedefine(ApiName = "Selectable", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Selectable/*", PropertyType = "BooleanProperty", IsReadOnly = false, Style = PropertyStyle.Editor, DataRequest = ApiDataReaderRequest.AllProperties, HpdName = "Selectable", DerivationCase = MemberDerivationCase.Direct)]
	[ApiPropertyRedefine(ApiName = "AvoidDisplayConfiguration", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/AvoidDisplayConfiguration/*", PropertyType = "BooleanProperty", IsReadOnly = false, Style = PropertyStyle.Editor, DataRequest = ApiDataReaderRequest.AllProperties, HpdName = "AvoidApplyDisplayConfiguration", DerivationCase = MemberDerivationCase.Direct)]
	[ApiPropertyRedefine(ApiName = "LineThickness", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LineThickness/*", PropertyType = "LengthProperty", IsReadOnly = false, Style = PropertyStyle.Editor, DataRequest = ApiDataReaderRequest.AllProperties, HpdName = "Width_VH", DerivationCase = MemberDerivationCase.Direct)]
	[ApiPropertyRedefine(ApiName = "Color", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Color/*", PropertyType = "ColorProperty", IsReadOnly = false, Style = PropertyStyle.Editor, DataRequest = ApiDataReaderRequest.AllProperties, HpdName = "Color", DerivationCase = MemberDerivationCase.Direct)]
	public class OccNInnerDimension : OccBaseNailboard, IStyleableOccurrence, IOccNDimension
	{
		// UpdateMe compares the project compatibility version against this value to decide whether
		// units are forced on.
		protected static readonly Version _Version25HF1 = new Version(6, 5);

		// Visuals saved by SaveNonCustomValueVisuals and applied again by
		// RestoreNonCustomValueVisuals. InitNonCustomValueVisuals seeds them, so a restore always
		// has values to work with.
		protected FlexColor _NonCustomValueColor;
		protected LPattern _NonCustomValueLPattern;
		protected ValueHolder _NonCustomValueWidth;
		protected FlexFont _NonCustomValueFont;

		// Measured length, serialized as "len" and overwritten on every successful UpdateMe.
		[Serialized("len")]
		protected float _length;

		static OccNInnerDimension()
		{
		}

		[Editable(Name = "pgnShowUnits", Description = "pgdShowUnits", Category = "pgcGeneral")]
		[ForceRefresh]
		public bool ShowUnits
		{
			get
			{
				// Defaults to true when there is no text renderable to ask.
				if (GetRenderable() is R2DText res)
				{
					return res.ShowUnits;
				}
				else
				{
					return true;
				}
			}

			set
			{
				if (GetRenderable() is R2DText res)
				{
					res.ShowUnits = value;
				}
			}
		}

		// Read-only twin of ShowUnits. ShowProperty shows it only in custom-text mode, when the
		// unit flag has no effect on the displayed value.
		[Editable(Name = "pgnShowUnits", Description = "pgdShowUnits", Category = "pgcGeneral", ReadOnly = true)]
		public bool ShowUnits_RO
		{
			get { return ShowUnits; }
		}

		public ValueHolderList TextPosition_VH
		{
			get
			{
				if (GetRenderable() is R2DText res)
				{
					return res.TextPosition_VH;
				}
				else
				{
					// Null signals that there is no text renderable, and the setter then ignores
					// the assignment.
					return null;
				}
			}

			set
			{
				if (GetRenderable() is R2DText res)
				{
					res.TextPosition_VH = value;
				}
			}
		}

		public float Length
		{
			get
			{
				return _length;
			}

			set
			{
				_length = value;
			}
		}

		[Editable(Name = "pgnDimFrom", Description = "pgdDimFrom", Category = "pgcAdvanced", ReadOnly = true)]
		public string DimFromPoint
		{
			get
			{
				// The point names are compared with string.CompareTo, and the one that sorts first
				// is reported as the From point. For example, masters named "P2" and "P1" give
				// From "P1" and To "P2". With equal names CompareTo returns 0, so From takes
				// masters[1]. Any other master configuration shows the localized "Error" text.
				List<BaseOccurrence> masters = Nailboard.GetMasterOccs(this, RelationType.CONTROLLER_DIMENSION);
				if (masters.Count == 2 && masters[0] is OccNBasePoint && masters[1] is OccNBasePoint)
				{
					if (masters[0].Name.CompareTo(masters[1].Name) < 0)
					{
						return masters[0].Name;
					}
					else
					{
						return masters[1].Name;
					}
				}
				else
				{
					return LRS.Instance["Error", "Error"];
				}
			}

			// The empty setter leaves the property assignable while ignoring the value; the editor
			// marks it read-only.
			set
			{
			}
		}

		[Editable(Name = "pgnDimTo", Description = "pgdDimTo", Category = "pgcAdvanced", ReadOnly = true)]
		public string DimToPoint
		{
			get
			{
				// Mirrors DimFromPoint: the name that sorts later is reported. On equal names
				// masters[0] is returned, so the two properties still show different occurrences.
				List<BaseOccurrence> masters = Nailboard.GetMasterOccs(this, RelationType.CONTROLLER_DIMENSION);
				if (masters.Count == 2 && masters[0] is OccNBasePoint && masters[1] is OccNBasePoint)
				{
					if (masters[0].Name.CompareTo(masters[1].Name) < 0)
					{
						return masters[1].Name;
					}
					else
					{
						return masters[0].Name;
					}
				}
				else
				{
					return LRS.Instance["Error", "Error"];
				}
			}

			set
			{
			}
		}

		[Editable(Name = "pgnText", Description = "pgdText", Category = "pgcGeneral", ReadOnly = false, UnitClass = UNIT_CLASS.LENGTH)]
		[ForceLoad]
		public string TextUI
		{
			get
			{
				if (GetRenderable() is R2DText rt)
				{
					// Before the user has typed any text, the automatically generated OriginalText
					// is shown in the editor.
					if (rt.TextUI != null)
						return rt.TextUI;
					else
						return rt.OriginalText;
				}
				else
				{
					return null;
				}
			}

			set
			{
				if (GetRenderable() is R2DText rt)
				{
					rt.TextUI = value;
					// Any edit through this property switches the dimension to custom text, so
					// UpdateMe stops overwriting the displayed text.
					rt.IsCustomText = true;
				}
			}
		}

		[Editable(Name = "pgnText", Description = "pgdText", Category = "pgcGeneral", ReadOnly = true)]
		[ForceLoad]
		public string TextUI_RO
		{
			get
			{
				if (GetRenderable() is R2DText rt)
				{
					// Shows the composed display string instead of the raw text.
					return rt.CreateTextToShow();
				}
				else
				{
					return null;
				}
			}
		}

		[Editable(Name = "pgnCustom", Description = "pgdCustom", Category = "pgcGeneral")]
		[ForceLoad]
		public bool IsCustomValue
		{
			get
			{
				if (GetRenderable() is R2DText rt)
				{
					return rt.IsCustomText;
				}
				else
				{
					return false;
				}
			}

			set
			{
				if (GetRenderable() is R2DText rt)
				{
					rt.IsCustomText = value;

					// When custom mode is turned off, the length text is recomputed first, so the
					// label shows the current measurement again.
					if (rt.IsCustomText == false)
						UpdateMe();

					if (rt.IsCustomText)
					{
						// The current visuals must be saved before the project's custom-dimension
						// settings overwrite them; otherwise a later restore would bring back the
						// custom look.
						this.SaveNonCustomValueVisuals();
						this.LinePattern = FlexProject.CurrentProject.Settings.CustomDimensionPattern;
						// A Clone of the width setting is assigned, not the settings object
						// itself.
						this.Width_VH = FlexProject.CurrentProject.Settings.CustomDimensionWidth.Clone();
						this.FontUI = FlexProject.CurrentProject.Settings.CustomDimensionFont;
						this.Color = FlexProject.CurrentProject.Settings.CustomDimensionColor;
					}
					else
					{
						// Turning custom mode off again brings back the visuals captured when it
						// was turned on, or the seeded defaults.
						this.RestoreNonCustomValueVisuals();
					}
				}
			}
		}

		[Editable(Name = "pgnFont", Description = "pgdFont", Category = "pgcAppearance", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor")]
		public FlexFont FontUI
		{
			get
			{
				if (GetRenderable() is R2DText rt)
				{
					return rt.FontUI;
				}
				else
				{
					// Without a text renderable the default font is reported, and assignments are
					// dropped.
					return FlexFont.Default;
				}
			}

			set
			{
				if (GetRenderable() is R2DText rt)
				{
					rt.FontUI = value;
				}
			}
		}

		[Editable(Name = "pgnRotationText2", Description = "pgdRotationText2", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.ANGLE, Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.n1LabCtrlNBModify")]
		public ValueHolder TextRotation_VH
		{
			get
			{
				if (GetRenderable() is R2DText rt)
				{
					return rt.TextRotation_VH;
				}
				else
				{
					// Without a text renderable, ValueHolder.Invalid is returned.
					return ValueHolder.Invalid;
				}
			}

			set
			{
				if (GetRenderable() is R2DText rt)
				{
					rt.TextRotation_VH = value;
				}
			}
		}

		[Editable(Name = "pgnDimTextPrefix", Category = "pgcGeneral")]
		[ForceRefresh]
		public string TextPrefix
		{
			get
			{
				if (GetRenderable() is R2DText rt)
				{
					return rt.TextPrefix;
				}
				else
				{
					// Without a text renderable, prefix and suffix read as empty strings.
					return string.Empty;
				}
			}

			set
			{
				if (GetRenderable() is R2DText rt)
				{
					rt.TextPrefix = value;
				}
			}
		}

		[Editable(Name = "pgnDimTextSuffix", Category = "pgcGeneral")]
		[ForceRefresh]
		public string TextSuffix
		{
			get
			{
				if (GetRenderable() is R2DText rt)
				{
					return rt.TextSuffix;
				}
				else
				{
					return string.Empty;
				}
			}

			set
			{
				if (GetRenderable() is R2DText rt)
				{
					rt.TextSuffix = value;
				}
			}
		}

		// Passes straight to the base; rotation is also disabled by default through
		// GetDefaultDisabledActions.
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

		// The parameterless constructor does not set _type or attach a nailboard; the other
		// constructor does both.
		public OccNInnerDimension()
		{
			_treeNodeVisible = true;

			InitNonCustomValueVisuals();
		}

		public OccNInnerDimension(FlexNailboard nailboard) : base(nailboard)
		{
			_type = OCC_TYPE.nINNER_DIM;
			_treeNodeVisible = true;
			InitNonCustomValueVisuals();
		}

		// The dimension is valid only when it has exactly two masters, the first is a base point,
		// and that point reports the second master as its neighbour. The master list is fetched
		// again after ResetOccPassed, and that second list is the one checked.
		public bool IsValid()
		{
			Nailboard.GetMasterOccs(this, RelationType.CONTROLLER_DIMENSION);
			Nailboard.ResetOccPassed();
			List<BaseOccurrence> masters = Nailboard.GetMasterOccs(this, RelationType.CONTROLLER_DIMENSION);
			// Anything other than exactly two masters with the first an OccNBasePoint returns
			// false.
			if (masters.Count != 2 || !(masters[0] is OccNBasePoint bPt))
				return false;
			// This checks a neighbour relation between the points, not merely that two points
			// exist.
			return bPt.IsPointNeighbour(masters[1].ID);
		}

		public string GetShownText()
		{
			// Returns null when the renderable is not an R2DText.
			R2DText rt = GetRenderable() as R2DText;
			if (rt != null)
				return rt.CreateTextToShow();

			return null;
		}

		protected virtual void SaveNonCustomValueVisuals()
		{
			_NonCustomValueColor = Color;
			_NonCustomValueWidth = Width_VH;
			_NonCustomValueFont = FontUI;
			_NonCustomValueLPattern = LinePattern;
		}

		protected virtual void RestoreNonCustomValueVisuals()
		{
			// Each saved value is applied only if it is usable. An invalid colour or font, a null
			// or invalid width, or LPattern.None leaves the current value unchanged.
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
			// The defaults come from project and global settings, so a project must be current
			// when any constructor runs.
			_NonCustomValueFont = FlexProject.CurrentProject.Settings.DefaultTextFont2D;
			_NonCustomValueColor = FlexColor.Black;
			_NonCustomValueWidth = new ValueHolder();
			_NonCustomValueWidth.NumVal = 0.0002500000118743628;
			// The width is expressed in whichever length unit is currently configured.
			_NonCustomValueWidth.UNIT = Harness.Core.Settings.Settings.GetUnits().Length;
			_NonCustomValueLPattern = LPattern.Solid;
		}

		// An inner dimension has no derived drawing counterpart.
		public override IDerivedDrawingOccurrence GetDerivedDrawingRepresentative()
		{
			return null;
		}

		public override void InternalSnaphotCreate(Object origInvoker, Object forcedInvoker, Object prevInvoker, RelationAction action, RelationHolder2 relHolder, Object data, out Object outForcedInvoker, out Boolean outContinue, out RelationAction outAction, out Object outData)
		{
			// Both rotation actions are handled by dedicated snapshot routines; every other action
			// goes to the base behaviour.
			if (action == RelationAction.RotateRotation)
			{
				InternalSnaphotRotateRotation(data, out outForcedInvoker, out outContinue, out outAction, out outData);
			}
			else if (action == RelationAction.RotateTranslation)
			{
				InternalSnaphotRotateTranslation(data, out outForcedInvoker, out outContinue, out outAction, out outData);
			}
			else
			{
				base.InternalSnaphotCreate(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData);
			}
		}

		public override List<DynamicCommandItem> SendSignal(Object origInvoker, Object forcedInvoker, Object prevInvoker, RelationAction action, RelationHolder2 relHolder, Object data, out Object outForcedInvoker, out Boolean outContinue, out RelationAction outAction, out Object outData, bool useSnapshot)
		{
			// SendSignal routes rotation actions the same way InternalSnaphotCreate does, so
			// snapshot creation and signal handling stay consistent.
			if (action == RelationAction.RotateRotation)
			{
				return SendSignalRotateRotation(data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
			}
			else if (action == RelationAction.RotateTranslation)
			{
				return SendSignalRotateTranslation(data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
			}
			else
			{
				return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
			}
		}

		public override void UpdateMe()
		{
			List<BaseOccurrence> masters = Nailboard.GetMasterOccs(this, RelationType.CONTROLLER_DIMENSION);
			// Nothing is updated unless there are exactly two base-point masters and the
			// renderable is an R2DText.
			if (masters.Count == 2 && masters[0] is OccNBasePoint && masters[1] is OccNBasePoint)
			{
				R2DText rt = GetRenderable() as R2DText;
				if (rt != null)
				{
					Nailboard.ResetOccPassed();
					rt.Point1 = ((OccNBasePoint)masters[0]).Center;
					rt.Point2 = ((OccNBasePoint)masters[1]).Center;
					// Projects older than _Version25HF1 always show units, whatever the stored
					// flag says.
					if (FlexProject.CurrentProject.CompatibilityVersion < _Version25HF1)
						rt.ShowUnits = true;
					// The real 3D length between the two points is used rather than the on-screen
					// distance between their centres.
					_length = ((OccNBasePoint)masters[0]).GetReal3DLength(null, masters[1].ID, true, false);
					string lengthStr = GetRoundedLengthStr(_length, rt.ShowUnits);
					// OriginalText always follows the geometry, while Text is replaced only
					// outside custom mode. Custom text therefore survives updates, and the
					// measured value is still available to TextUI.
					rt.OriginalText = lengthStr;
					if (rt.IsCustomText == false)
						rt.Text = lengthStr;
				}
			}
		}

		public override bool RelinkMe(List<OccBaseNailboard> newOccs, OccNBasePoint oldPt, OccNBasePoint newPt)
		{
			OccNBasePoint notLinkedPt = null;
			OccNBasePoint linkedPt = null;
			List<BaseOccurrence> masters = Nailboard.GetMasterOccs(this, RelationType.CONTROLLER_DIMENSION);
			if (masters.Count == 2 && masters[0] is OccNBasePoint && masters[1] is OccNBasePoint)
			{
				// Only the master being replaced is known; the other master is matched among
				// newOccs by its IDW.
				if (oldPt == masters[0])
				{
					notLinkedPt = (OccNBasePoint)masters[1];
				}
				else if (oldPt == masters[1])
				{
					notLinkedPt = (OccNBasePoint)masters[0];
				}

				if (notLinkedPt != null)
				{
					foreach (OccBaseNailboard tmpOcc in newOccs)
					{
						if (tmpOcc is OccNBasePoint && ((OccNBasePoint)tmpOcc).IDW == notLinkedPt.IDW)
						{
							linkedPt = (OccNBasePoint)tmpOcc;

							// The relation from the untouched master is swapped for one from its
							// replacement only after the base relink succeeds. The search stops at
							// the first IDW match either way, and the method returns false if
							// oldPt is not a master or no match is found.
							if (base.RelinkMe(newOccs, oldPt, newPt))
							{
								Nailboard.RemoveOccRelations(notLinkedPt, this);
								Nailboard.AddOccOccRelation(linkedPt, this, RelationType.CONTROLLER_DIMENSION, 0, Nailboard.GetRelActs(RelationType.CONTROLLER_DIMENSION), false);
								return true;
							}
							else
							{
								break;
							}
						}
					}
				}
			}

			return false;
		}

		public override OccurrenceActionType GetDefaultDisabledActions()
		{
			// By default a dimension cannot be rotated, scaled or flipped.
			return OccurrenceActionType.Rotate | OccurrenceActionType.Scale | OccurrenceActionType.FlipVertical | OccurrenceActionType.FlipHorizontal;
		}

		/// <summary>
		/// Přepsal jsem aby nebylo do jaké pozice směřuje spojovací čára.
		/// </summary>
		/// <returns></returns>
		public override Point3 GetLinkLinePosition()
		{
			return Point3.Invalid;
		}

		/// <summary>
		/// Pro formáty starší J2025HF1 je nutné nastavit zalomené závorky.
		/// </summary>
		/// <param name="graphicsLoaded"></param>
		public override void AfterFullLoaded(bool graphicsLoaded)
		{
			// The bracket style is applied after the base load has finished and the renderable is
			// available.
			base.AfterFullLoaded(graphicsLoaded);
			if (Nailboard.CompatibilityVersion.Major < 3)
			{
				R2DText rt = GetRenderable() as R2DText;
				if (rt != null)
				{
					rt.Brackets = TextBrackets.BrokenLine;
				}
			}
		}

		public override bool ShowProperty(string name)
		{
			// The editable and read-only versions of the text and unit properties are shown in
			// turn, depending on custom mode.
			switch (name)
			{
				case "TextUI":
					return IsCustomValue;
				case "TextUI_RO":
					return !IsCustomValue;
				case "ShowUnits":
					return !IsCustomValue;
				case "ShowUnits_RO":
					return IsCustomValue;
				default:
					return base.ShowProperty(name);
			}
		}

		// Without a display configuration there is nothing to apply, so this overload does
		// nothing.
		public override void UpdateContent(Boolean SetStyle)
		{
		}

		public override void UpdateContent(DisplayConfiguration DisplayConfiguration, Boolean SetStyle)
		{
			// Only style updates copy the configuration's dimension section onto the renderable;
			// other calls leave it untouched.
			if (!SetStyle)
				return;

			R2DText rt = GetRenderable() as R2DText;
			if (rt != null)
			{
				rt.TextPrefix = DisplayConfiguration.Dimension.Prefix;
				rt.TextSuffix = DisplayConfiguration.Dimension.Suffix;
				rt.ShowUnits = DisplayConfiguration.Dimension.ShowUnits;
				rt.TextFont = DisplayConfiguration.Dimension.Font;
				rt.Color = DisplayConfiguration.Dimension.Color;
			}
		}
	}
}
