using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Tools;

namespace QUADATO.Harness.ProjectCore.Tools.DocComparer
{
	/// <summary>
	/// Lists the differences between two nailboards of one project. The source board is treated as
	/// the newer state and the target as the reference: "Added" means present only in the source,
	/// "Removed" means present only in the target.
	/// </summary>
	public class Comparer
	{
		protected ComparerSettings Settings;

		private List<OccBaseNailWork> srcOcc;

		private List<OccBaseNailWork> trgtOcc;

		private FlexBaseOrganizer sourceDoc;

		private FlexBaseOrganizer targetDoc;

		public Comparer(ComparerSettings settings)
		{
			Settings = settings;
		}

		/// <summary>
		/// Any exception is swallowed, and the rows collected up to that point are returned. A
		/// failed comparison therefore looks like a shorter result, not an error. Boards this
		/// method opened itself are released in the finally block; boards that were already open
		/// are left open.
		/// </summary>
		public CompareResult GetResult(FlexProject project)
		{
			CompareResult compareResult = new CompareResult(Settings);
			bool closeDoc = false;
			bool closeTargetDoc = false;
			try
			{
				// The out flags record whether each board had to be opened here. Only those boards
				// get DisposeData, so a board the user is working on is never closed.
				sourceDoc = GetNailboardDesigner(Settings.SourceDocumentName, project, out closeDoc);
				targetDoc = GetNailboardDesigner(Settings.TargetDocumentName, project, out closeTargetDoc);
				// Both lists are kept in fields because CompareChannels rescans the whole board to
				// sum bundle protection segments. They must be filled before any comparison runs.
				srcOcc = sourceDoc.GetOrganizerOccurrences().OfType<OccBaseNailWork>().ToList();
				trgtOcc = targetDoc.GetOrganizerOccurrences().OfType<OccBaseNailWork>().ToList();
				// Each comparison is generic over the occurrence type, so it is bound through
				// reflection by method name. Renaming one of these private methods breaks the call
				// at run time, not at compile time. The order here is also the order in which rows
				// are added before duplicates are filtered.
				foreach (Type compareType in Settings.ObjectToCompare.GetCompareTypes())
				{
					GetType().GetMethod("CompareOccsPresence", BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(compareType).Invoke(this, new object[3] { srcOcc, trgtOcc, compareResult });
					GetType().GetMethod("CompareOccsProperties", BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(compareType).Invoke(this, new object[3] { srcOcc, trgtOcc, compareResult });
					GetType().GetMethod("CompareParentChangeWrapper", BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(compareType).Invoke(this, new object[3] { srcOcc, trgtOcc, compareResult });
					GetType().GetMethod("CompareChildChangeWrapper", BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(compareType).Invoke(this, new object[3] { srcOcc, trgtOcc, compareResult });
					GetType().GetMethod("CompareP8IDChange", BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(compareType).Invoke(this, new object[3] { srcOcc, trgtOcc, compareResult });
					GetType().GetMethod("CompareCustomPropertiesChange", BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(compareType).Invoke(this, new object[3] { srcOcc, trgtOcc, compareResult });
				}
				// Presence and custom property checks select with OfType, which also matches
				// subtypes. When both a type and its subtype are selected, the same row can be
				// produced twice, so duplicates are removed once at the end.
				compareResult.FilterResultRowsDuplicities();
				return compareResult;
			}
			catch (Exception)
			{
				return compareResult;
			}
			finally
			{
				if (sourceDoc != null && closeDoc)
				{
					sourceDoc.DisposeData();
				}
				if (targetDoc != null && closeTargetDoc)
				{
					targetDoc.DisposeData();
				}
			}
		}

		/// <summary>
		/// Reports occurrences present on only one board, then occurrences present on both whose
		/// library part differs. Occurrences are matched only by full element name.
		/// </summary>
		private void CompareOccsPresence<T>(IEnumerable<OccBaseNailWork> src, IEnumerable<OccBaseNailWork> trgt, CompareResult result) where T : OccBaseNailWork
		{
			if (!Settings.PropertiesToCompare.AddRemoveChange)
			{
				return;
			}
			IEnumerable<T> enumerable = (from o in src
				where o is T
				select o).OfType<T>();
			IEnumerable<T> enumerable2 = (from o in trgt
				where o is T
				select o).OfType<T>();
			// Source occurrences without a namesake in the target are reported as added.
			foreach (T item in enumerable)
			{
				T val = FindOccInList<T>(enumerable2, item);
				if (val == null)
				{
					result.Add(new CompareResultRow(item.ID, item.Name, item.Type, ChangeCategoryEnum.PresenceChanged, ChangeTypeEnum.Added, string.Empty, string.Empty, item.GetFullElementName()));
				}
			}
			// Target occurrences without a namesake in the source are reported as removed.
			foreach (T item2 in enumerable2)
			{
				T val2 = FindOccInList<T>(enumerable, item2);
				if (val2 == null)
				{
					result.Add(new CompareResultRow(item2.ID, item2.Name, item2.Type, ChangeCategoryEnum.PresenceChanged, ChangeTypeEnum.Removed, string.Empty, string.Empty, item2.GetFullElementName()));
				}
			}
			// Matching here ignores the library entity on purpose, so the same element with a
			// different part can be reported as replaced. If either side has no library entity, no
			// row is written.
			foreach (T item3 in enumerable2)
			{
				T val3 = FindOccInList<T>(enumerable, item3, compareLibEntity: false);
				if (val3 == null)
				{
					continue;
				}
				LibEntity libEntity = item3.GetLibEntity();
				LibEntity libEntity2 = val3.GetLibEntity();
				if (!(libEntity == null) && !(libEntity2 == null) && !libEntity.GuidVer.Equals(libEntity2.GuidVer))
				{
					string text = libEntity2.PartNumber;
					string text2 = libEntity.PartNumber;
					// The old value is the target's part number and the new value is the source's,
					// in the same order as the other rows.
					result.Add(new CompareResultRow(val3.ID, val3.Name, val3.Type, ChangeCategoryEnum.PresenceChanged, ChangeTypeEnum.Replaced, text2, text, item3.GetFullElementName()));
				}
			}
		}

		/// <summary>
		/// ExactType means subtypes are not compared under a base type's pass. Each concrete type
		/// is handled only when it is itself selected.
		/// </summary>
		private void CompareOccsProperties<T>(IEnumerable<OccBaseNailWork> src, IEnumerable<OccBaseNailWork> trgt, CompareResult result) where T : OccBaseNailWork
		{
			if (!Settings.PropertiesToCompare.PropertiesChange)
			{
				return;
			}
			IEnumerable<T> enumerable = src.ExactType<T>();
			IEnumerable<T> trgtList = trgt.ExactType<T>();
			foreach (T item in enumerable)
			{
				T val = FindOccInList<T>(trgtList, item);
				if (val != null)
				{
					CompareProperties(item, val, result);
				}
			}
		}

		/// <summary>
		/// Dispatches to every comparer whose type check matches, so one occurrence can hit several
		/// branches. Wires use IsOfType, so every wire subtype reaches CompareWires. Cable fork
		/// parts use "is", so their subtypes match as well.
		/// </summary>
		private void CompareProperties(BaseOccurrence srcOcc, BaseOccurrence trgOcc, CompareResult result)
		{
			if (srcOcc.IsTypeof<OccNBraidedSleeve>())
			{
				CompareBraidedSleeve(srcOcc as OccNBraidedSleeve, trgOcc as OccNBraidedSleeve, result);
			}
			if (srcOcc.IsTypeof<OccNBundle>())
			{
				CompareBundles(srcOcc as OccNBundle, trgOcc as OccNBundle, result);
			}
			if (srcOcc.IsTypeof<OccNTwist>())
			{
				CompareTwist(srcOcc as OccNTwist, trgOcc as OccNTwist, result);
			}
			if (srcOcc.IsTypeof<OccNCable>())
			{
				CompareCables(srcOcc as OccNCable, trgOcc as OccNCable, result);
			}
			if (srcOcc is OccNCableFork)
			{
				CompareCableForks(srcOcc as OccNCableFork, trgOcc as OccNCableFork, result);
			}
			if (srcOcc is OccNCableForkInsulator)
			{
				CompareCableForkElements(srcOcc as OccNCableForkElement, trgOcc as OccNCableForkElement, result);
			}
			if (srcOcc is OccNCableForkShield)
			{
				CompareCableForkElements(srcOcc as OccNCableForkElement, trgOcc as OccNCableForkElement, result);
			}
			if (srcOcc is OccNCableForkTwist)
			{
				CompareCableForkElements(srcOcc as OccNCableForkElement, trgOcc as OccNCableForkElement, result);
			}
			if (srcOcc.IsTypeof<OccNFlatCable>())
			{
				CompareFlatCables(srcOcc as OccNFlatCable, trgOcc as OccNFlatCable, result);
			}
			if (srcOcc.IsTypeof<OccNConnector>())
			{
				CompareConnector(srcOcc as OccNConnector, trgOcc as OccNConnector, result);
			}
			if (srcOcc.IsTypeof<OccNFlexTubing>())
			{
				CompareFlexTubing(srcOcc as OccNFlexTubing, trgOcc as OccNFlexTubing, result);
			}
			if (srcOcc.IsTypeof<OccNLoom>())
			{
				CompareLoom(srcOcc as OccNLoom, trgOcc as OccNLoom, result);
			}
			if (srcOcc.ObjectIs<OccNWireBase>())
			{
				CompareWires(srcOcc as OccNWireBase, trgOcc as OccNWireBase, result);
			}
			if (srcOcc.IsTypeof<OccNShrinkTubing>())
			{
				CompareShrinkTubing(srcOcc as OccNShrinkTubing, trgOcc as OccNShrinkTubing, result);
			}
			if (srcOcc.IsTypeof<OccNSurfaceProtection>())
			{
				CompareSurfaceProtection(srcOcc as OccNSurfaceProtection, trgOcc as OccNSurfaceProtection, result);
			}
			if (srcOcc.IsTypeof<OccNWrapTape>())
			{
				CompareWrapTape(srcOcc as OccNWrapTape, trgOcc as OccNWrapTape, result);
			}
			if (srcOcc.IsTypeof<OccNTiePoint>())
			{
				CompareTiePoint(srcOcc as OccNTiePoint, trgOcc as OccNTiePoint, result);
			}
			if (srcOcc.IsTypeof<OccNLabelPoint>())
			{
				CompareLabelPoint(srcOcc as OccNLabelPoint, trgOcc as OccNLabelPoint, result);
			}
			if (srcOcc.IsTypeof<OccNFlatCable>())
			{
				CompareFlatCable(srcOcc as OccNFlatCable, trgOcc as OccNFlatCable, result);
			}
		}

		/// <summary>
		/// Compares the electric class shown in the UI, then length and diameter through
		/// CompareChannels.
		/// </summary>
		private void CompareBundles(OccNBundle srcOcc, OccNBundle trgtOcc, CompareResult result)
		{
			if (srcOcc.ElClassUI != trgtOcc.ElClassUI)
			{
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nBUNDLE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.ElectricClass, trgtOcc.ElClassUI, srcOcc.ElClassUI, srcOcc.GetFullElementName()));
			}
			CompareChannels(srcOcc, trgtOcc, result, OCC_TYPE.nBUNDLE);
		}

		private void CompareTwist(OccNTwist srcOcc, OccNTwist trgtOcc, CompareResult result)
		{
			if (!srcOcc.TwistFactor_VH.NumVal.EqualsWithEps(trgtOcc.TwistFactor_VH.NumVal))
			{
				string val = srcOcc.TwistFactor_VH.ConvertToStrVal(UNIT_CLASS.LENGTH);
				string val2 = trgtOcc.TwistFactor_VH.ConvertToStrVal(UNIT_CLASS.LENGTH);
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nTWISTAH, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.TwistFactor, val2, val, srcOcc.GetFullElementName()));
			}
			CompareChannels(srcOcc, trgtOcc, result, OCC_TYPE.nTWISTAH);
		}

		private void CompareCableForks(OccNCableFork srcOcc, OccNCableFork trgtOcc, CompareResult result)
		{
			if (!LenghtsEqual(srcOcc.Length_VH.NumVal, trgtOcc.Length_VH.NumVal))
			{
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nCABLE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Length, trgtOcc.Length_VH.ConvertToStrVal(UNIT_CLASS.LENGTH), srcOcc.Length_VH.ConvertToStrVal(UNIT_CLASS.LENGTH), srcOcc.GetFullElementName()));
			}
			if (!srcOcc.OutsideDiameter_VH.NumVal.EqualsWithEps(trgtOcc.OutsideDiameter_VH.NumVal))
			{
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nCABLE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.OutsideDiameter, trgtOcc.OutsideDiameter_VH.ConvertToStrVal(UNIT_CLASS.LENGTH), srcOcc.OutsideDiameter_VH.ConvertToStrVal(UNIT_CLASS.LENGTH), srcOcc.GetFullElementName()));
			}
			if (srcOcc.Supplier != trgtOcc.Supplier)
			{
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nCABLE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Supplier, trgtOcc.Supplier, srcOcc.Supplier, srcOcc.GetFullElementName()));
			}
			if (srcOcc.ElClassUI != trgtOcc.ElClassUI)
			{
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nCABLE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.ElectricClass, trgtOcc.ElClassUI, srcOcc.ElClassUI, srcOcc.GetFullElementName()));
			}
		}

		/// <summary>
		/// The row name is prefixed with the owning cable fork from the source board when one
		/// exists. For example, fork "F1" and element "S2" give "F1/S2"; with no fork the element
		/// name is used alone.
		/// </summary>
		private void CompareCableForkElements(OccNCableForkElement srcOcc, OccNCableForkElement trgtOcc, CompareResult result)
		{
			string text = string.Empty;
			// Looked up only on the source board. The target's fork name never affects the label.
			OccNCableFork occNCableFork = sourceDoc.GetMasterOccsFirstIs<OccNCableFork>(srcOcc) as OccNCableFork;
			if (occNCableFork != null)
			{
				text = occNCableFork.Name;
			}
			string sourceName = (text.IsNullOrEmpty() ? srcOcc.Name : $"{text}/{srcOcc.Name}");
			// Lengths use a 1 % relative tolerance, while diameters use EqualsWithEps.
			if (!LenghtsEqual(srcOcc.Length_VH.NumVal, trgtOcc.Length_VH.NumVal))
			{
				result.Add(new CompareResultRow(srcOcc.ID, sourceName, OCC_TYPE.nCABLE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Length, trgtOcc.Length_VH.ConvertToStrVal(UNIT_CLASS.LENGTH), srcOcc.Length_VH.ConvertToStrVal(UNIT_CLASS.LENGTH), srcOcc.GetFullElementName()));
			}
			if (!srcOcc.OutsideDiameter_VH.NumVal.EqualsWithEps(trgtOcc.OutsideDiameter_VH.NumVal))
			{
				result.Add(new CompareResultRow(srcOcc.ID, sourceName, OCC_TYPE.nCABLE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.OutsideDiameter, trgtOcc.OutsideDiameter_VH.ConvertToStrVal(UNIT_CLASS.LENGTH), srcOcc.OutsideDiameter_VH.ConvertToStrVal(UNIT_CLASS.LENGTH), srcOcc.GetFullElementName()));
			}
			if (srcOcc.Supplier != trgtOcc.Supplier)
			{
				result.Add(new CompareResultRow(srcOcc.ID, sourceName, OCC_TYPE.nCABLE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Supplier, trgtOcc.Supplier, srcOcc.Supplier, srcOcc.GetFullElementName()));
			}
		}

		private void CompareCables(OccNCable srcOcc, OccNCable trgtOcc, CompareResult result)
		{
			CompareChannels(srcOcc, trgtOcc, result, OCC_TYPE.nCABLE);
			if (srcOcc.Supplier != trgtOcc.Supplier)
			{
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nCABLE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Supplier, trgtOcc.Supplier, srcOcc.Supplier, srcOcc.GetFullElementName()));
			}
			if (srcOcc.ElClassUI != trgtOcc.ElClassUI)
			{
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nCABLE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.ElectricClass, trgtOcc.ElClassUI, srcOcc.ElClassUI, srcOcc.GetFullElementName()));
			}
		}

		/// <summary>
		/// Same fork prefix rule as CompareCableForkElements. The row type is always nWIRE,
		/// whatever the wire subtype.
		/// </summary>
		private void CompareWires(OccNWireBase srcOcc, OccNWireBase trgtOcc, CompareResult result)
		{
			string text = string.Empty;
			OccNCableFork occNCableFork = sourceDoc.GetMasterOccsFirstIs<OccNCableFork>(srcOcc) as OccNCableFork;
			if (occNCableFork != null)
			{
				text = occNCableFork.Name;
			}
			string sourceName = (text.IsNullOrEmpty() ? srcOcc.Name : $"{text}/{srcOcc.Name}");
			if (!LenghtsEqual(srcOcc.Length_VH.NumVal, trgtOcc.Length_VH.NumVal))
			{
				result.Add(new CompareResultRow(srcOcc.ID, sourceName, OCC_TYPE.nWIRE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Length, trgtOcc.Length_VH.ConvertToStrVal(UNIT_CLASS.LENGTH), srcOcc.Length_VH.ConvertToStrVal(UNIT_CLASS.LENGTH), srcOcc.GetFullElementName()));
			}
			if (srcOcc.Supplier != trgtOcc.Supplier)
			{
				result.Add(new CompareResultRow(srcOcc.ID, sourceName, OCC_TYPE.nWIRE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Supplier, trgtOcc.Supplier, srcOcc.Supplier, srcOcc.GetFullElementName()));
			}
			if (srcOcc.SeparationCode != trgtOcc.SeparationCode)
			{
				result.Add(new CompareResultRow(srcOcc.ID, sourceName, OCC_TYPE.nWIRE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.SeparationCode, trgtOcc.SeparationCode, srcOcc.SeparationCode, srcOcc.GetFullElementName()));
			}
			if (srcOcc.ElClass != trgtOcc.ElClass)
			{
				result.Add(new CompareResultRow(srcOcc.ID, sourceName, OCC_TYPE.nWIRE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.ElectricClass, trgtOcc.ElClass, srcOcc.ElClass, srcOcc.GetFullElementName()));
			}
			if (srcOcc.ImprintUI != trgtOcc.ImprintUI)
			{
				result.Add(new CompareResultRow(srcOcc.ID, sourceName, OCC_TYPE.nWIRE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Imprint, trgtOcc.ImprintUI, srcOcc.ImprintUI, srcOcc.GetFullElementName()));
			}
			// Colours are compared as raw values but shown by name.
			if (srcOcc.Color != trgtOcc.Color)
			{
				result.Add(new CompareResultRow(srcOcc.ID, sourceName, OCC_TYPE.nWIRE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Color, FlexColors.GetName(trgtOcc.Color), FlexColors.GetName(srcOcc.Color), srcOcc.GetFullElementName()));
			}
		}

		private void CompareFlatCables(OccNFlatCable srcOcc, OccNFlatCable trgtOcc, CompareResult result)
		{
			if (!LenghtsEqual(srcOcc.Length_VH.NumVal, trgtOcc.Length_VH.NumVal))
			{
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nFLATCABLE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Length, trgtOcc.Length_VH.ConvertToStrVal(UNIT_CLASS.LENGTH), srcOcc.Length_VH.ConvertToStrVal(UNIT_CLASS.LENGTH), srcOcc.GetFullElementName()));
			}
			if (srcOcc.Supplier != trgtOcc.Supplier)
			{
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nFLATCABLE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Supplier, trgtOcc.Supplier, srcOcc.Supplier, srcOcc.GetFullElementName()));
			}
		}

		private void CompareConnector(OccNConnector srcOcc, OccNConnector trgtOcc, CompareResult result)
		{
			if (srcOcc.Supplier != trgtOcc.Supplier)
			{
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nCONNECTOR, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Supplier, trgtOcc.Supplier, srcOcc.Supplier, srcOcc.GetFullElementName()));
			}
			// Cavity sizes are compared for exact equality with no tolerance.
			if (srcOcc.CavitySize != trgtOcc.CavitySize)
			{
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nCONNECTOR, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.CavitySize, trgtOcc.CavitySize.ConvertToStrVal(UNIT_CLASS.LENGTH), srcOcc.CavitySize.ConvertToStrVal(UNIT_CLASS.LENGTH), srcOcc.GetFullElementName()));
			}
		}

		private void CompareFlexTubing(OccNFlexTubing srcOcc, OccNFlexTubing trgtOcc, CompareResult result)
		{
			CompareChannels(srcOcc, trgtOcc, result, OCC_TYPE.nBUNDLE_FLEX_TUBING);
		}

		private void CompareBraidedSleeve(OccNBraidedSleeve srcOcc, OccNBraidedSleeve trgtOcc, CompareResult result)
		{
			CompareChannels(srcOcc, trgtOcc, result, OCC_TYPE.nBUNDLE_BRAIDED_SLEEVE);
		}

		private void CompareLoom(OccNLoom srcOcc, OccNLoom trgtOcc, CompareResult result)
		{
			CompareChannels(srcOcc, trgtOcc, result, OCC_TYPE.nBUNDLE_LOOM);
		}

		private void CompareShrinkTubing(OccNShrinkTubing srcOcc, OccNShrinkTubing trgtOcc, CompareResult result)
		{
			CompareChannels(srcOcc, trgtOcc, result, OCC_TYPE.nBUNDLE_FLEX_TUBING);
		}

		private void CompareSurfaceProtection(OccNSurfaceProtection srcOcc, OccNSurfaceProtection trgtOcc, CompareResult result)
		{
			CompareChannels(srcOcc, trgtOcc, result, OCC_TYPE.nBUNDLE_SURFACE_PROTECTION);
		}

		private void CompareWrapTape(OccNWrapTape srcOcc, OccNWrapTape trgtOcc, CompareResult result)
		{
			CompareChannels(srcOcc, trgtOcc, result, OCC_TYPE.nBUNDLE_WRAP_TAPE);
		}

		private void CompareTiePoint(OccNTiePoint srcOcc, OccNTiePoint trgtOcc, CompareResult result)
		{
			if (srcOcc.Supplier != trgtOcc.Supplier)
			{
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nCONNECTOR, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Supplier, trgtOcc.Supplier, srcOcc.Supplier, srcOcc.GetFullElementName()));
			}
		}

		private void CompareLabelPoint(OccNLabelPoint srcOcc, OccNLabelPoint trgtOcc, CompareResult result)
		{
			if (srcOcc.LabelText != trgtOcc.LabelText)
			{
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nLABEL, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Text, trgtOcc.LabelText, srcOcc.LabelText, srcOcc.GetFullElementName()));
			}
			if (srcOcc.Supplier != trgtOcc.Supplier)
			{
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nCONNECTOR, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Supplier, trgtOcc.Supplier, srcOcc.Supplier, srcOcc.GetFullElementName()));
			}
		}

		/// <summary>
		/// Compares the length and outside diameter of a channel. A bundle protection is measured
		/// over all its segments on the board that share its IDWBP. Any other channel is measured
		/// on its own values.
		/// </summary>
		private void CompareChannels(OccNChannel srcOcc, OccNChannel trgtOcc, CompareResult result, OCC_TYPE occTypeName)
		{
			// num/num2 hold the total length, num3/num4 the largest diameter and num5/num6 the
			// smallest diameter, for source and target. A minimum of zero means "not set yet".
			double num = 0.0;
			double num2 = 0.0;
			double num3 = 0.0;
			double num4 = 0.0;
			double num5 = 0.0;
			double num6 = 0.0;
			string eBII = string.Empty;
			// Grouping applies only when both sides are bundle protections. A mismatch falls back
			// to the single-occurrence values.
			if (srcOcc is OccNBundleProtection && trgtOcc is OccNBundleProtection)
			{
				OccNBundleProtection occNBundleProtection = srcOcc as OccNBundleProtection;
				OccNBundleProtection occNBundleProtection2 = trgtOcc as OccNBundleProtection;
				eBII = occNBundleProtection.IDWBP;
				IEnumerable<OccNBundleProtection> enumerable = this.srcOcc.OfType<OccNBundleProtection>();
				IEnumerable<OccNBundleProtection> enumerable2 = this.trgtOcc.OfType<OccNBundleProtection>();
				// Segments of lengths 40 and 60 with diameters 8 and 10 give a length of 100, a
				// maximum of 10 and a minimum of 8. A segment with a diameter of zero leaves the
				// minimum in its "unset" state, so the next segment replaces it.
				foreach (OccNBundleProtection item in enumerable)
				{
					if (item.IDWBP == occNBundleProtection.IDWBP)
					{
						num += item.Length_VH.NumVal;
						if (num3 < item.OutsideDiameter_VH.NumVal)
						{
							num3 = item.OutsideDiameter_VH.NumVal;
						}
						if (num5.IsCloseToZero(1E-12) || num5 > item.OutsideDiameter_VH.NumVal)
						{
							num5 = item.OutsideDiameter_VH.NumVal;
						}
					}
				}
				foreach (OccNBundleProtection item2 in enumerable2)
				{
					if (item2.IDWBP == occNBundleProtection2.IDWBP)
					{
						num2 += item2.Length_VH.NumVal;
						if (num4 < item2.OutsideDiameter_VH.NumVal)
						{
							num4 = item2.OutsideDiameter_VH.NumVal;
						}
						if (num6.IsCloseToZero(1E-12) || num6 > item2.OutsideDiameter_VH.NumVal)
						{
							num6 = item2.OutsideDiameter_VH.NumVal;
						}
					}
				}
			}
			else
			{
				// The minimums stay at zero on both sides here, so only the maximum diameter is
				// compared.
				num = srcOcc.Length_VH.NumVal;
				num2 = trgtOcc.Length_VH.NumVal;
				num3 = srcOcc.OutsideDiameter_VH.NumVal;
				num4 = trgtOcc.OutsideDiameter_VH.NumVal;
			}
			// The value is cast to float for formatting, using each side's own display unit.
			if (!LenghtsEqual(num, num2))
			{
				result.Add(new CompareResultRow(srcOcc.ID, eBII, srcOcc.Name, occTypeName, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Length, ConvertProp.ValueToString((float)num2, UNIT_CLASS.LENGTH, trgtOcc.Length_VH.UNIT, int.MaxValue, true), ConvertProp.ValueToString((float)num, UNIT_CLASS.LENGTH, srcOcc.Length_VH.UNIT, int.MaxValue, true)));
			}
			// One diameter row at most. When both the maximum and the minimum differ, the minimum
			// pair is the one shown, because it is assigned last.
			if (!num3.EqualsWithEps(num4) || !num5.EqualsWithEps(num6))
			{
				double sourceValue = 0.0;
				double targetValue = 0.0;
				if (!num3.EqualsWithEps(num4))
				{
					sourceValue = num3;
					targetValue = num4;
				}
				if (!num5.EqualsWithEps(num6))
				{
					sourceValue = num5;
					targetValue = num6;
				}
				result.Add(new CompareResultRow(srcOcc.ID, eBII, srcOcc.Name, occTypeName, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.OutsideDiameter, ConvertProp.ValueToString((float)targetValue, UNIT_CLASS.LENGTH, trgtOcc.OutsideDiameter_VH.UNIT, int.MaxValue, true), ConvertProp.ValueToString((float)sourceValue, UNIT_CLASS.LENGTH, srcOcc.OutsideDiameter_VH.UNIT, int.MaxValue, true)));
			}
		}

		private void CompareFlatCable(OccNFlatCable srcOcc, OccNFlatCable trgtOcc, CompareResult result)
		{
			if (srcOcc.ElClassUI != trgtOcc.ElClassUI)
			{
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nFLATCABLE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.ElectricClass, trgtOcc.ElClassUI, srcOcc.ElClassUI, srcOcc.GetFullElementName()));
			}
		}

		/// <summary>
		/// Compares FullDt of occurrences matched by name. Occurrences that exist on only one board
		/// are skipped here; they are already covered by the presence check.
		/// </summary>
		private void CompareP8IDChange<T>(IEnumerable<OccBaseNailWork> src, IEnumerable<OccBaseNailWork> trgt, CompareResult result) where T : OccBaseNailWork
		{
			if (!Settings.PropertiesToCompare.P8IdChange)
			{
				return;
			}
			IEnumerable<T> enumerable = (from o in src
				where o is T
				select o).OfType<T>();
			IEnumerable<T> source = (from o in trgt
				where o is T
				select o).OfType<T>();
			foreach (T item in enumerable)
			{
				T val = FindOccInList<T>(source, item);
				if (val != null && item.FullDt != val.FullDt)
				{
					result.Add(new CompareResultRow(item.ID, item.Name, item.Type, ChangeCategoryEnum.P8IdChanged, ChangeTypeEnum.P8Change, val.FullDt, item.FullDt, item.GetFullElementName()));
				}
			}
		}

		private void CompareCustomPropertiesChange<T>(IEnumerable<OccBaseNailWork> src, IEnumerable<OccBaseNailWork> trgt, CompareResult result) where T : OccBaseNailWork
		{
			if (!Settings.PropertiesToCompare.CustomPropertiesChange)
			{
				return;
			}
			IEnumerable<T> enumerable = (from o in src
				where o is T
				select o).OfType<T>();
			IEnumerable<T> enumerable2 = (from o in trgt
				where o is T
				select o).OfType<T>();
			foreach (T item in enumerable)
			{
				T val = FindOccInList<T>(enumerable2, item);
				if (val != null)
				{
					CompareCustomPropertie(item, val, result);
				}
			}
		}

		/// <summary>
		/// Properties are paired by definition name, and values are compared as text through
		/// ValueString. If a name appears more than once, the last match in the inner loop is used.
		/// </summary>
		private void CompareCustomPropertie(OccBaseNailWork srcOcc, OccBaseNailWork trgtOcc, CompareResult result)
		{
			foreach (Property property in srcOcc.Properties)
			{
				Property property2 = null;
				foreach (Property property3 in trgtOcc.Properties)
				{
					if (property.PropDef.Name == property3.PropDef.Name)
					{
						property2 = property3;
					}
				}
				// A property only on the source is reported with an empty old value.
				if (property2 == null)
				{
					result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, srcOcc.Type, ChangeCategoryEnum.CustomPropertiesChanged, property.PropDef.Name, string.Empty, property.ValueString(), srcOcc.GetFullElementName()));
				}
			}
			foreach (Property property4 in trgtOcc.Properties)
			{
				Property property5 = null;
				foreach (Property property6 in srcOcc.Properties)
				{
					if (property6.PropDef.Name == property4.PropDef.Name)
					{
						property5 = property4;
					}
				}
				// A property only on the target is reported with an empty new value.
				if (property5 == null)
				{
					result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, srcOcc.Type, ChangeCategoryEnum.CustomPropertiesChanged, property4.PropDef.Name, property4.ValueString(), string.Empty, srcOcc.GetFullElementName()));
				}
			}
			// Every pair with the same name and different text gives a row. Duplicate names can
			// therefore give several rows.
			foreach (Property property7 in srcOcc.Properties)
			{
				foreach (Property property8 in trgtOcc.Properties)
				{
					if (property7.PropDef.Name == property8.PropDef.Name && property7.ValueString() != property8.ValueString())
					{
						result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, srcOcc.Type, ChangeCategoryEnum.CustomPropertiesChanged, property8.PropDef.Name, property8.ValueString(), property7.ValueString(), srcOcc.GetFullElementName()));
					}
				}
			}
		}

		private void CompareParentChangeWrapper<T>(IEnumerable<OccBaseNailWork> src, IEnumerable<OccBaseNailWork> trgt, CompareResult result) where T : OccBaseNailWork
		{
			if (Settings.PropertiesToCompare.RoutingChange)
			{
				CompareParentChange<T>(src, trgt, result, ChangeTypeEnum.RoutingChange);
			}
		}

		/// <summary>
		/// Reports routing differences as parent links that were gained or lost. Only parents of
		/// the selected object kinds are considered, through FilterOccs.
		/// </summary>
		private void CompareParentChange<T>(IEnumerable<OccBaseNailWork> src, IEnumerable<OccBaseNailWork> trgt, CompareResult result, ChangeTypeEnum change) where T : OccBaseNailWork
		{
			IEnumerable<T> enumerable = (from o in src
				where o is T
				select o).ExactType<T>();
			IEnumerable<T> enumerable2 = (from o in trgt
				where o is T
				select o).ExactType<T>();
			foreach (T item in enumerable)
			{
				T val = FindOccInList<T>(enumerable2, item);
				if (val != null)
				{
					List<OccBaseNailWork> list = new List<OccBaseNailWork>();
					List<OccBaseNailWork> list2 = new List<OccBaseNailWork>();
					CompareIE(FilterOccs(item.Parents), FilterOccs(val.Parents), list, list2);
					// A new parent is reported only if an element of that name also exists on the
					// target board. This keeps newly added parts, already reported as added, out
					// of the routing rows.
					foreach (OccBaseNailWork item2 in list)
					{
						if (trgt.Any((OccBaseNailWork o) => o.GetFullElementName() == item2.GetFullElementName()))
						{
							result.Add(new CompareResultRow(item.ID, item.Name, item.Type, ChangeCategoryEnum.RoutingChanged, change, string.Empty, item2.Name, item.GetFullElementName()));
						}
					}
					foreach (OccBaseNailWork item3 in list2)
					{
						// A dropped parent is reported only if it still exists on the source
						// board, by the same reasoning.
						if (src.Any((OccBaseNailWork o) => o.GetFullElementName() == item3.GetFullElementName()))
						{
							result.Add(new CompareResultRow(item.ID, item.Name, item.Type, ChangeCategoryEnum.RoutingChanged, change, item3.Name, string.Empty, item.GetFullElementName()));
						}
					}
				}
			}
		}

		private void CompareChildChangeWrapper<T>(IEnumerable<OccBaseNailWork> src, IEnumerable<OccBaseNailWork> trgt, CompareResult result) where T : OccBaseNailWork
		{
			if (Settings.PropertiesToCompare.RoutingChange)
			{
				CompareChildChange<T>(src, trgt, result, ChangeTypeEnum.RoutingChange);
			}
		}

		/// <summary>
		/// The same rule as CompareParentChange, applied to children instead of parents.
		/// </summary>
		private void CompareChildChange<T>(IEnumerable<OccBaseNailWork> src, IEnumerable<OccBaseNailWork> trgt, CompareResult result, ChangeTypeEnum change) where T : OccBaseNailWork
		{
			IEnumerable<T> enumerable = (from o in src
				where o is T
				select o).ExactType<T>();
			IEnumerable<T> enumerable2 = (from o in trgt
				where o is T
				select o).ExactType<T>();
			foreach (T item in enumerable)
			{
				OccBaseNailWork val = FindOccInList<OccBaseNailWork>(enumerable2, item);
				if (val != null)
				{
					List<OccBaseNailWork> list = new List<OccBaseNailWork>();
					List<OccBaseNailWork> list2 = new List<OccBaseNailWork>();
					CompareIE(FilterOccs(item.Children), FilterOccs(val.Children), list, list2);
					foreach (OccBaseNailWork item2 in list)
					{
						if (trgt.Any((OccBaseNailWork o) => o.GetFullElementName() == item2.GetFullElementName()))
						{
							result.Add(new CompareResultRow(item.ID, item.Name, item.Type, ChangeCategoryEnum.RoutingChanged, change, string.Empty, item2.Name, item.GetFullElementName()));
						}
					}
					foreach (OccBaseNailWork item3 in list2)
					{
						if (src.Any((OccBaseNailWork o) => o.GetFullElementName() == item3.GetFullElementName()))
						{
							result.Add(new CompareResultRow(item.ID, item.Name, item.Type, ChangeCategoryEnum.RoutingChanged, change, item3.Name, string.Empty, item.GetFullElementName()));
						}
					}
				}
			}
		}

		/// <summary>
		/// Compares the connected pin text of wires matched by name, using the same fork name
		/// prefix as the other wire rows.
		/// </summary>
		private void CompareWireConnection(IEnumerable<OccNWireBase> src, IEnumerable<OccNWireBase> trgt, CompareResult result, OCC_TYPE occTypeName)
		{
			IEnumerable<OccNWireBase> enumerable = src.OfType<OccNWireBase>();
			IEnumerable<OccNWireBase> trgtList = trgt.OfType<OccNWireBase>();
			foreach (OccNWireBase item in enumerable)
			{
				OccNWireBase val = FindOccInList<OccNWireBase>(trgtList, item);
				if (val != null)
				{
					string text = string.Empty;
					OccNCableFork occNCableFork = sourceDoc.GetMasterOccsFirstIs<OccNCableFork>(item) as OccNCableFork;
					if (occNCableFork != null)
					{
						text = occNCableFork.Name;
					}
					string sourceName = (text.IsNullOrEmpty() ? item.Name : $"{text}/{item.Name}");
					if (item.ConnectedPinsUI != val.ConnectedPinsUI)
					{
						result.Add(new CompareResultRow(item.ID, sourceName, occTypeName, ChangeCategoryEnum.RoutingChanged, ChangeTypeEnum.ConnectionChange, val.ConnectedPinsUI, item.ConnectedPinsUI, item.GetFullElementName()));
					}
				}
			}
		}

		/// <summary>
		/// Relative comparison: values are equal when they differ by less than 1 % of the larger
		/// one. For example, 100 against 100.9 gives 0.9 / 1.009 ≈ 0.89, which counts as equal. 100
		/// against 102 gives 2 / 1.02 ≈ 1.96, which counts as different. Exactly equal values,
		/// including two zeros, return early. The larger value is taken as a float, so the result
		/// is only float-precise.
		/// </summary>
		private bool LenghtsEqual(double l1, double l2)
		{
			if (l1 == l2)
			{
				return true;
			}
			double num = Math.Abs(l1 - l2);
			float num2 = MathUtils.Max((float)l1, (float)l2);
			double num3 = num / (double)(num2 / 100f);
			return num3 < 1.0;
		}

		/// <summary>
		/// Fills added with items only in srcList and removed with items only in trgtList, matching
		/// by full element name against the filtered opposite list.
		/// </summary>
		private void CompareIE(IEnumerable<BaseOccurrence> srcList, IEnumerable<BaseOccurrence> trgtList, List<OccBaseNailWork> added, List<OccBaseNailWork> removed)
		{
			List<OccBaseNailWork> list = FilterOccs(srcList);
			List<OccBaseNailWork> list2 = FilterOccs(trgtList);
			foreach (OccBaseNailWork item in srcList)
			{
				if (FindOccInList<OccBaseNailWork>(list2, item) == null)
				{
					added.Add(item);
				}
			}
			foreach (OccBaseNailWork item2 in trgtList)
			{
				if (FindOccInList<OccBaseNailWork>(list, item2) == null)
				{
					removed.Add(item2);
				}
			}
		}

		private T FindOccInList<T>(IEnumerable<OccBaseNailWork> list, OccBaseNailWork occ) where T : OccBaseNailWork
		{
			return FindOccInList<T>(list, occ, compareLibEntity: false);
		}

		/// <summary>
		/// Returns the first element of the list whose full element name equals occ's, or null if
		/// there is none. Every element is cast to T, so the list must contain only T instances, or
		/// an invalid cast is thrown. With compareLibEntity set, a match also needs both library
		/// entities to be present and to have equal GuidVer.
		/// </summary>
		private T FindOccInList<T>(IEnumerable<OccBaseNailWork> list, OccBaseNailWork occ, bool compareLibEntity) where T : OccBaseNailWork
		{
			T result = null;
			foreach (OccBaseNailWork item in list)
			{
				T val = (T)item;
				if (val.GetFullElementName() != occ.GetFullElementName())
				{
					continue;
				}
				if (compareLibEntity)
				{
					LibEntity libEntity = val.GetLibEntity();
					LibEntity libEntity2 = occ.GetLibEntity();
					if (libEntity == null || libEntity2 == null)
					{
						continue;
					}
					if (!libEntity.GuidVer.Equals(libEntity2.GuidVer))
					{
						continue;
					}
				}
				result = val;
				break;
			}
			return result;
		}

		/// <summary>
		/// Finds the board by exact name. SingleOrDefault throws if two boards share the name. A
		/// missing board gives null and then a NullReferenceException, which GetResult swallows.
		/// </summary>
		private FlexBaseOrganizer GetNailboardDesigner(string name, FlexProject project, out bool closeDoc)
		{
			FlexBaseOrganizer flexBaseOrganizer = project.GetNailboards().Cast<FlexBaseOrganizer>().Where((FlexBaseOrganizer org) => org.Name == name)
				.SingleOrDefault();
			closeDoc = false;
			if (flexBaseOrganizer.IsOpened)
			{
				return flexBaseOrganizer;
			}
			// A board already read in full or in metadata state is not read again. It is still
			// marked for disposal because it was not open.
			if (flexBaseOrganizer.ReaderStatus != DataReaderStatus.Metadata && flexBaseOrganizer.ReaderStatus != DataReaderStatus.Full)
			{
				flexBaseOrganizer.Read(DataReaderRequest.Full);
			}
			closeDoc = true;
			return flexBaseOrganizer;
		}

		/// <summary>
		/// Keeps only the occurrence kinds selected in the settings. Wires use IsOfType and so
		/// include subtypes; all other kinds must match exactly. The leading part flag covers
		/// grommets, clips, tie, label, custom and flat points together.
		/// </summary>
		private List<OccBaseNailWork> FilterOccs(IEnumerable<BaseOccurrence> occList)
		{
			List<OccBaseNailWork> list = new List<OccBaseNailWork>();
			foreach (BaseOccurrence occ in occList)
			{
				if (occ.IsTypeof<OccNHarness>() && Settings.ObjectToCompare.Harness)
				{
					list.Add(occ as OccNHarness);
				}
				if (occ.IsTypeof<OccNSubHarness>() && Settings.ObjectToCompare.Harness)
				{
					list.Add(occ as OccNSubHarness);
				}
				if (occ.ObjectIs<OccNWireBase>() && Settings.ObjectToCompare.Wire)
				{
					list.Add(occ as OccNWireBase);
				}
				if (occ.IsTypeof<OccNConnector>() && Settings.ObjectToCompare.Connector)
				{
					list.Add(occ as OccNConnector);
				}
				if (occ.IsTypeof<OccNSplicePoint>() && Settings.ObjectToCompare.SpecialComponentBase)
				{
					list.Add(occ as OccNSplicePoint);
				}
				if (occ.IsTypeof<OccNCable>() && Settings.ObjectToCompare.Cable)
				{
					list.Add(occ as OccNCable);
				}
				if (occ.IsTypeof<OccNFlatCable>() && Settings.ObjectToCompare.FlatCable)
				{
					list.Add(occ as OccNFlatCable);
				}
				if (occ.IsTypeof<OccNBundle>() && Settings.ObjectToCompare.Bundle)
				{
					list.Add(occ as OccNBundle);
				}
				if (occ.IsTypeof<OccNTwist>() && Settings.ObjectToCompare.Twist)
				{
					list.Add(occ as OccNTwist);
				}
				if (occ.IsTypeof<OccNLoom>() && Settings.ObjectToCompare.Loom)
				{
					list.Add(occ as OccNLoom);
				}
				if (occ.IsTypeof<OccNWrapTape>() && Settings.ObjectToCompare.WrapTape)
				{
					list.Add(occ as OccNWrapTape);
				}
				if (occ.IsTypeof<OccNBraidedSleeve>() && Settings.ObjectToCompare.BraidedSleeve)
				{
					list.Add(occ as OccNBraidedSleeve);
				}
				if (occ.IsTypeof<OccNFlexTubing>() && Settings.ObjectToCompare.FlexTubing)
				{
					list.Add(occ as OccNFlexTubing);
				}
				if (occ.IsTypeof<OccNSurfaceProtection>() && Settings.ObjectToCompare.SurfaceProtection)
				{
					list.Add(occ as OccNSurfaceProtection);
				}
				if (occ.IsTypeof<OccNShrinkTubing>() && Settings.ObjectToCompare.ShrinkTubing)
				{
					list.Add(occ as OccNShrinkTubing);
				}
				if (occ.IsTypeof<OccNLeadingPart>() && Settings.ObjectToCompare.LeadingPart)
				{
					list.Add(occ as OccNLeadingPart);
				}
				if (occ.IsTypeof<OccNLeadingGrommet>() && Settings.ObjectToCompare.LeadingPart)
				{
					list.Add(occ as OccNLeadingGrommet);
				}
				if (occ.IsTypeof<OccNLeadingClip>() && Settings.ObjectToCompare.LeadingPart)
				{
					list.Add(occ as OccNLeadingClip);
				}
				if (occ.IsTypeof<OccNTiePoint>() && Settings.ObjectToCompare.LeadingPart)
				{
					list.Add(occ as OccNTiePoint);
				}
				if (occ.IsTypeof<OccNFlatTiePoint>() && Settings.ObjectToCompare.LeadingPart)
				{
					list.Add(occ as OccNFlatTiePoint);
				}
				if (occ.IsTypeof<OccNLabelPoint>() && Settings.ObjectToCompare.LeadingPart)
				{
					list.Add(occ as OccNLabelPoint);
				}
				if (occ.IsTypeof<OccNFlatLabelPoint>() && Settings.ObjectToCompare.LeadingPart)
				{
					list.Add(occ as OccNFlatLabelPoint);
				}
				if (occ.IsTypeof<OccNCustomPoint>() && Settings.ObjectToCompare.LeadingPart)
				{
					list.Add(occ as OccNCustomPoint);
				}
				if (occ.IsTypeof<OccNFlatPoint>() && Settings.ObjectToCompare.LeadingPart)
				{
					list.Add(occ as OccNFlatPoint);
				}
				if (occ.IsTypeof<OccNLoop>() && Settings.ObjectToCompare.Loop)
				{
					list.Add(occ as OccNLoop);
				}
			}
			return list;
		}
	}
}
