/*
 * Compares two nailboard documents of a project and collects their differences as rows of a
 * CompareResult. GetResult loads both documents by name and stores their OccBaseNailWork
 * occurrences in fields. For each occurrence type chosen in the settings, it then runs six generic
 * passes through reflection: presence, properties, parent routing, child routing, P8 ID and custom
 * properties. Each pass pairs a source occurrence with the target occurrence that has the same
 * full element name, and the row constructors take the target value before the source value.
 * Channel and cable fork comparisons read the stored fields, so they only work while GetResult is
 * running.
 */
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
	/// GetResult overwrites the document and occurrence fields on every call and the comparers read
	/// them, so calls on one instance must not overlap.
	/// </summary>
	public class Comparer
	{
		/// <summary>
		/// Read by every pass: PropertiesToCompare flags switch passes on or off, and
		/// ObjectToCompare supplies both the compare types and the kinds kept by FilterOccs.
		/// </summary>
		protected ComparerSettings Settings;

		/// <summary>
		/// Source occurrences captured by GetResult; CompareChannels scans the whole list to gather
		/// every segment of a bundle protection group.
		/// </summary>
		private List<OccBaseNailWork> srcOcc;

		/// <summary>
		/// Target counterpart of srcOcc, scanned the same way by CompareChannels.
		/// </summary>
		private List<OccBaseNailWork> trgtOcc;

		/// <summary>
		/// Also used by the wire, connection and cable fork element comparers to find an owning
		/// cable fork for name prefixes.
		/// </summary>
		private FlexBaseOrganizer sourceDoc;

		/// <summary>
		/// Only used to load the target occurrences and to release the target data afterwards.
		/// </summary>
		private FlexBaseOrganizer targetDoc;

		public Comparer(ComparerSettings settings)
		{
			Settings = settings;
		}

		/// <summary>
		/// The out flags record whether this call opened each document, so the finally block only
		/// releases documents that were not already open.
		/// </summary>
		public CompareResult GetResult(FlexProject project)
		{
			CompareResult compareResult = new CompareResult(Settings);
			bool closeDoc = false;
			bool closeTargetDoc = false;
			try
			{
				sourceDoc = GetNailboardDesigner(Settings.SourceDocumentName, project, out closeDoc);
				targetDoc = GetNailboardDesigner(Settings.TargetDocumentName, project, out closeTargetDoc);
				// ToList takes one snapshot that every pass and CompareChannels enumerate; entries
				// that are not OccBaseNailWork are dropped here.
				srcOcc = sourceDoc.GetOrganizerOccurrences().OfType<OccBaseNailWork>().ToList();
				trgtOcc = targetDoc.GetOrganizerOccurrences().OfType<OccBaseNailWork>().ToList();
				// The passes are private and generic, so each is looked up by name with NonPublic
				// and Instance binding and closed over the current type. A renamed method makes
				// GetMethod return null, and the resulting exception is absorbed by the catch
				// below instead of failing at compile time.
				foreach (Type compareType in Settings.ObjectToCompare.GetCompareTypes())
				{
					GetType().GetMethod("CompareOccsPresence", BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(compareType).Invoke(this, new object[3] { srcOcc, trgtOcc, compareResult });
					GetType().GetMethod("CompareOccsProperties", BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(compareType).Invoke(this, new object[3] { srcOcc, trgtOcc, compareResult });
					GetType().GetMethod("CompareParentChangeWrapper", BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(compareType).Invoke(this, new object[3] { srcOcc, trgtOcc, compareResult });
					GetType().GetMethod("CompareChildChangeWrapper", BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(compareType).Invoke(this, new object[3] { srcOcc, trgtOcc, compareResult });
					GetType().GetMethod("CompareP8IDChange", BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(compareType).Invoke(this, new object[3] { srcOcc, trgtOcc, compareResult });
					GetType().GetMethod("CompareCustomPropertiesChange", BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(compareType).Invoke(this, new object[3] { srcOcc, trgtOcc, compareResult });
				}
				// Runs once, after all types and passes, over the whole result.
				compareResult.FilterResultRowsDuplicities();
				return compareResult;
			}
			catch (Exception)
			{
				// Exceptions are not rethrown. The caller gets whatever rows were added before the
				// failure, possibly none, without duplicate filtering and with no sign that
				// anything failed.
				return compareResult;
			}
			finally
			{
				// Documents that were already open in the application stay as they were.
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
		/// Adds three kinds of presence rows for T and its subclasses, matched by full element
		/// name. Added marks a source occurrence with no target counterpart. Removed marks a target
		/// occurrence with no source counterpart. Replaced marks a matched pair whose library
		/// entities differ in GuidVer.
		/// </summary>
		private void CompareOccsPresence<T>(IEnumerable<OccBaseNailWork> src, IEnumerable<OccBaseNailWork> trgt, CompareResult result) where T : OccBaseNailWork
		{
			if (!Settings.PropertiesToCompare.AddRemoveChange)
			{
				return;
			}
			// These queries are lazy and are enumerated again in every FindOccInList call, so the
			// work grows with the square of the number of T occurrences.
			IEnumerable<T> srcItems = (from o in src
				where o is T
				select o).OfType<T>();
			IEnumerable<T> trgtItems = (from o in trgt
				where o is T
				select o).OfType<T>();
			foreach (T srcItem in srcItems)
			{
				T trgtMatch = FindOccInList<T>(trgtItems, srcItem);
				if (trgtMatch == null)
				{
					// Added and Removed rows carry no old or new value, only the identity and the
					// full name.
					result.Add(new CompareResultRow(srcItem.ID, srcItem.Name, srcItem.Type, ChangeCategoryEnum.PresenceChanged, ChangeTypeEnum.Added, string.Empty, string.Empty, srcItem.GetFullElementName()));
				}
			}
			foreach (T trgtItem in trgtItems)
			{
				T srcMatch = FindOccInList<T>(srcItems, trgtItem);
				if (srcMatch == null)
				{
					result.Add(new CompareResultRow(trgtItem.ID, trgtItem.Name, trgtItem.Type, ChangeCategoryEnum.PresenceChanged, ChangeTypeEnum.Removed, string.Empty, string.Empty, trgtItem.GetFullElementName()));
				}
			}
			foreach (T trgtCandidate in trgtItems)
			{
				// A pair matched by name alone counts as replaced only when both sides have a
				// library entity and their GuidVer differ; if either side lacks an entity, nothing
				// is reported.
				T srcCandidate = FindOccInList<T>(srcItems, trgtCandidate, compareLibEntity: false);
				if (srcCandidate == null)
				{
					continue;
				}
				LibEntity trgtLibEntity = trgtCandidate.GetLibEntity();
				LibEntity srcLibEntity = srcCandidate.GetLibEntity();
				if (!(trgtLibEntity == null) && !(srcLibEntity == null) && !trgtLibEntity.GuidVer.Equals(srcLibEntity.GuidVer))
				{
					string srcPartNumber = srcLibEntity.PartNumber;
					string trgtPartNumber = trgtLibEntity.PartNumber;
					// The target part number is the old value and the source part number the new
					// one. The row uses the source ID and name but the target's full name.
					result.Add(new CompareResultRow(srcCandidate.ID, srcCandidate.Name, srcCandidate.Type, ChangeCategoryEnum.PresenceChanged, ChangeTypeEnum.Replaced, trgtPartNumber, srcPartNumber, trgtCandidate.GetFullElementName()));
				}
			}
		}

		/// <summary>
		/// Runs the kind-specific property comparers on every source occurrence of T that has a
		/// same-named target.
		/// </summary>
		private void CompareOccsProperties<T>(IEnumerable<OccBaseNailWork> src, IEnumerable<OccBaseNailWork> trgt, CompareResult result) where T : OccBaseNailWork
		{
			if (!Settings.PropertiesToCompare.PropertiesChange)
			{
				return;
			}
			// Filtered with ExactType, unlike the o is T plus OfType filter used by the presence,
			// P8 ID and custom property passes.
			IEnumerable<T> srcItems = src.ExactType<T>();
			IEnumerable<T> trgtList = trgt.ExactType<T>();
			foreach (T srcItem in srcItems)
			{
				T trgtMatch = FindOccInList<T>(trgtList, srcItem);
				if (trgtMatch != null)
				{
					CompareProperties(srcItem, trgtMatch, result);
				}
			}
		}

		/// <summary>
		/// Dispatches on the source occurrence's kind. The checks are independent ifs rather than
		/// else-ifs, so an occurrence that passes several of them runs every matching comparer. The
		/// target is cast to the source's kind, so a target of another kind becomes null and its
		/// first property access throws.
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
			// These cable fork checks use the C# is operator, which also matches subclasses,
			// rather than the IsTypeof helper.
			if (srcOcc is OccNCableFork)
			{
				CompareCableForks(srcOcc as OccNCableFork, trgOcc as OccNCableFork, result);
			}
			// Insulator, shield and twist fork elements are all compared through an
			// OccNCableForkElement view by one method.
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
			// Wires are selected with ObjectIs, the same test FilterOccs uses for wires.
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
			// Flat cables reach CompareProperties twice: CompareFlatCables above handles length
			// and supplier, and this call handles electric class.
			if (srcOcc.IsTypeof<OccNFlatCable>())
			{
				CompareFlatCable(srcOcc as OccNFlatCable, trgOcc as OccNFlatCable, result);
			}
		}

		/// <summary>
		/// Electric class is compared as the displayed string, then length and diameter go through
		/// CompareChannels under the bundle type.
		/// </summary>
		private void CompareBundles(OccNBundle srcOcc, OccNBundle trgtOcc, CompareResult result)
		{
			if (srcOcc.ElClassUI != trgtOcc.ElClassUI)
			{
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nBUNDLE, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.ElectricClass, trgtOcc.ElClassUI, srcOcc.ElClassUI, srcOcc.GetFullElementName()));
			}
			CompareChannels(srcOcc, trgtOcc, result, OCC_TYPE.nBUNDLE);
		}

		/// <summary>
		/// The twist factor uses the EqualsWithEps tolerance rather than the 1% length rule, and is
		/// only formatted as a length string for the row.
		/// </summary>
		private void CompareTwist(OccNTwist srcOcc, OccNTwist trgtOcc, CompareResult result)
		{
			if (!srcOcc.TwistFactor_VH.NumVal.EqualsWithEps(trgtOcc.TwistFactor_VH.NumVal))
			{
				string srcTwistFactor = srcOcc.TwistFactor_VH.ConvertToStrVal(UNIT_CLASS.LENGTH);
				string trgtTwistFactor = trgtOcc.TwistFactor_VH.ConvertToStrVal(UNIT_CLASS.LENGTH);
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nTWISTAH, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.TwistFactor, trgtTwistFactor, srcTwistFactor, srcOcc.GetFullElementName()));
			}
			CompareChannels(srcOcc, trgtOcc, result, OCC_TYPE.nTWISTAH);
		}

		/// <summary>
		/// Length uses the relative 1% test in LenghtsEqual, outside diameter uses EqualsWithEps,
		/// and supplier and electric class are exact string comparisons; every row is typed as a
		/// cable.
		/// </summary>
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
		/// Makes the same length, diameter and supplier checks as for a cable fork, without
		/// electric class, and prefixes the reported name with the owning fork.
		/// </summary>
		private void CompareCableForkElements(OccNCableForkElement srcOcc, OccNCableForkElement trgtOcc, CompareResult result)
		{
			string cableForkName = string.Empty;
			// The fork is looked up only in the source document; for example, fork CF1 and element
			// S2 give the name CF1/S2, and without a fork the element's own name is kept.
			OccNCableFork cableFork = sourceDoc.GetMasterOccsFirstIs<OccNCableFork>(srcOcc) as OccNCableFork;
			if (cableFork != null)
			{
				cableForkName = cableFork.Name;
			}
			string sourceName = (cableForkName.IsNullOrEmpty() ? srcOcc.Name : $"{cableForkName}/{srcOcc.Name}");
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

		/// <summary>
		/// Length and diameter come from CompareChannels under the cable type; supplier and
		/// electric class are exact string comparisons.
		/// </summary>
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
		/// Length uses the 1% rule, while supplier, separation code, electric class, imprint and
		/// color must match exactly. Electric class here is ElClass, not the ElClassUI used for
		/// cables and bundles. Colors are compared as values and written through
		/// FlexColors.GetName.
		/// </summary>
		private void CompareWires(OccNWireBase srcOcc, OccNWireBase trgtOcc, CompareResult result)
		{
			string cableForkName = string.Empty;
			// Wires inside a cable fork are reported as fork/wire, found in the source document as
			// in CompareCableForkElements.
			OccNCableFork cableFork = sourceDoc.GetMasterOccsFirstIs<OccNCableFork>(srcOcc) as OccNCableFork;
			if (cableFork != null)
			{
				cableForkName = cableFork.Name;
			}
			string sourceName = (cableForkName.IsNullOrEmpty() ? srcOcc.Name : $"{cableForkName}/{srcOcc.Name}");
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

		/// <summary>
		/// Only supplier and cavity size are compared.
		/// </summary>
		private void CompareConnector(OccNConnector srcOcc, OccNConnector trgtOcc, CompareResult result)
		{
			if (srcOcc.Supplier != trgtOcc.Supplier)
			{
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nCONNECTOR, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Supplier, trgtOcc.Supplier, srcOcc.Supplier, srcOcc.GetFullElementName()));
			}
			// CavitySize is compared with != and no tolerance, then formatted as a length for the
			// row.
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

		/// <summary>
		/// Shrink tubing rows are labelled with the flex tubing occurrence type.
		/// </summary>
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

		/// <summary>
		/// Supplier rows for tie points are typed as connectors.
		/// </summary>
		private void CompareTiePoint(OccNTiePoint srcOcc, OccNTiePoint trgtOcc, CompareResult result)
		{
			if (srcOcc.Supplier != trgtOcc.Supplier)
			{
				result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, OCC_TYPE.nCONNECTOR, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Supplier, trgtOcc.Supplier, srcOcc.Supplier, srcOcc.GetFullElementName()));
			}
		}

		/// <summary>
		/// Label text rows use the label type and supplier rows the connector type.
		/// </summary>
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
		/// Writes at most one length row and one diameter row, with the source IDWBP as an extra
		/// column (empty for other channels) and no full element name. When both sides are bundle
		/// protections, it aggregates every protection segment in the whole document that shares
		/// the IDWBP. For example, source segments of length 100 and 150 with diameters 5 and 7
		/// give a length of 250, a maximum of 7 and a minimum of 5. Each segment of a group repeats
		/// this same comparison under its own ID.
		/// </summary>
		private void CompareChannels(OccNChannel srcOcc, OccNChannel trgtOcc, CompareResult result, OCC_TYPE occTypeName)
		{
			// srcLength/trgtLength hold the total length, srcMaxDiameter/trgtMaxDiameter the largest diameter and srcMinDiameter/trgtMinDiameter the
			// smallest diameter, for source and target. A minimum of zero means "not set yet".
			double srcLength = 0.0;
			double trgtLength = 0.0;
			double srcMaxDiameter = 0.0;
			double trgtMaxDiameter = 0.0;
			double srcMinDiameter = 0.0;
			double trgtMinDiameter = 0.0;
			string eBII = string.Empty;
			// Both sides must be protections; if only one is, the single-occurrence branch below
			// is used.
			if (srcOcc is OccNBundleProtection && trgtOcc is OccNBundleProtection)
			{
				OccNBundleProtection srcProtection = srcOcc as OccNBundleProtection;
				OccNBundleProtection trgtProtection = trgtOcc as OccNBundleProtection;
				eBII = srcProtection.IDWBP;
				IEnumerable<OccNBundleProtection> srcProtections = this.srcOcc.OfType<OccNBundleProtection>();
				IEnumerable<OccNBundleProtection> trgtProtections = this.trgtOcc.OfType<OccNBundleProtection>();
				foreach (OccNBundleProtection srcSegment in srcProtections)
				{
					if (srcSegment.IDWBP == srcProtection.IDWBP)
					{
						srcLength += srcSegment.Length_VH.NumVal;
						if (srcMaxDiameter < srcSegment.OutsideDiameter_VH.NumVal)
						{
							srcMaxDiameter = srcSegment.OutsideDiameter_VH.NumVal;
						}
						// A segment whose diameter is zero leaves the minimum unset, so the next
						// segment replaces it.
						if (srcMinDiameter.IsCloseToZero(1E-12) || srcMinDiameter > srcSegment.OutsideDiameter_VH.NumVal)
						{
							srcMinDiameter = srcSegment.OutsideDiameter_VH.NumVal;
						}
					}
				}
				foreach (OccNBundleProtection trgtSegment in trgtProtections)
				{
					// Target groups are keyed by the target's own IDWBP, which nothing here
					// requires to equal the source's.
					if (trgtSegment.IDWBP == trgtProtection.IDWBP)
					{
						trgtLength += trgtSegment.Length_VH.NumVal;
						if (trgtMaxDiameter < trgtSegment.OutsideDiameter_VH.NumVal)
						{
							trgtMaxDiameter = trgtSegment.OutsideDiameter_VH.NumVal;
						}
						if (trgtMinDiameter.IsCloseToZero(1E-12) || trgtMinDiameter > trgtSegment.OutsideDiameter_VH.NumVal)
						{
							trgtMinDiameter = trgtSegment.OutsideDiameter_VH.NumVal;
						}
					}
				}
			}
			else
			{
				// Other channels use their own values; both minimums stay zero, so only the
				// maximum diameter can differ.
				srcLength = srcOcc.Length_VH.NumVal;
				trgtLength = trgtOcc.Length_VH.NumVal;
				srcMaxDiameter = srcOcc.OutsideDiameter_VH.NumVal;
				trgtMaxDiameter = trgtOcc.OutsideDiameter_VH.NumVal;
			}
			// With the aggregates 250 and 260, the difference of 10 is about 3.8% of 260, so a
			// length row is written.
			if (!LenghtsEqual(srcLength, trgtLength))
			{
				// Values are cast to float and formatted in each side's own length unit.
				result.Add(new CompareResultRow(srcOcc.ID, eBII, srcOcc.Name, occTypeName, ChangeCategoryEnum.PropertiesChanged, ChangeTypeEnum.Length, ConvertProp.ValueToString((float)trgtLength, UNIT_CLASS.LENGTH, trgtOcc.Length_VH.UNIT, int.MaxValue, true), ConvertProp.ValueToString((float)srcLength, UNIT_CLASS.LENGTH, srcOcc.Length_VH.UNIT, int.MaxValue, true)));
			}
			// One row covers both extremes. If the maximum and the minimum both differ, the
			// minimum pair overwrites the maximum pair, so only the minimum values are shown.
			if (!srcMaxDiameter.EqualsWithEps(trgtMaxDiameter) || !srcMinDiameter.EqualsWithEps(trgtMinDiameter))
			{
				double sourceValue = 0.0;
				double targetValue = 0.0;
				if (!srcMaxDiameter.EqualsWithEps(trgtMaxDiameter))
				{
					sourceValue = srcMaxDiameter;
					targetValue = trgtMaxDiameter;
				}
				if (!srcMinDiameter.EqualsWithEps(trgtMinDiameter))
				{
					sourceValue = srcMinDiameter;
					targetValue = trgtMinDiameter;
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
		/// Compares the FullDt strings of same-named pairs of T and its subclasses, reporting the
		/// target and source FullDt in a P8IdChanged row.
		/// </summary>
		private void CompareP8IDChange<T>(IEnumerable<OccBaseNailWork> src, IEnumerable<OccBaseNailWork> trgt, CompareResult result) where T : OccBaseNailWork
		{
			if (!Settings.PropertiesToCompare.P8IdChange)
			{
				return;
			}
			IEnumerable<T> srcItems = (from o in src
				where o is T
				select o).OfType<T>();
			IEnumerable<T> trgtItems = (from o in trgt
				where o is T
				select o).OfType<T>();
			foreach (T srcItem in srcItems)
			{
				T trgtMatch = FindOccInList<T>(trgtItems, srcItem);
				if (trgtMatch != null && srcItem.FullDt != trgtMatch.FullDt)
				{
					result.Add(new CompareResultRow(srcItem.ID, srcItem.Name, srcItem.Type, ChangeCategoryEnum.P8IdChanged, ChangeTypeEnum.P8Change, trgtMatch.FullDt, srcItem.FullDt, srcItem.GetFullElementName()));
				}
			}
		}

		/// <summary>
		/// Runs CompareCustomPropertie on each same-named pair of T and its subclasses.
		/// </summary>
		private void CompareCustomPropertiesChange<T>(IEnumerable<OccBaseNailWork> src, IEnumerable<OccBaseNailWork> trgt, CompareResult result) where T : OccBaseNailWork
		{
			if (!Settings.PropertiesToCompare.CustomPropertiesChange)
			{
				return;
			}
			IEnumerable<T> srcItems = (from o in src
				where o is T
				select o).OfType<T>();
			IEnumerable<T> trgtItems = (from o in trgt
				where o is T
				select o).OfType<T>();
			foreach (T srcItem in srcItems)
			{
				T trgtMatch = FindOccInList<T>(trgtItems, srcItem);
				if (trgtMatch != null)
				{
					CompareCustomPropertie(srcItem, trgtMatch, result);
				}
			}
		}

		/// <summary>
		/// Matches properties by PropDef.Name in three nested passes: source-only properties (empty
		/// target value), target-only properties (empty source value), and shared names whose
		/// ValueString differs. The property name is passed where other rows pass a change type.
		/// Each pass scans the other list fully, and a name repeated on one side yields one value
		/// row per pairing.
		/// </summary>
		private void CompareCustomPropertie(OccBaseNailWork srcOcc, OccBaseNailWork trgtOcc, CompareResult result)
		{
			foreach (Property srcProperty in srcOcc.Properties)
			{
				Property trgtMatch = null;
				foreach (Property trgtProperty in trgtOcc.Properties)
				{
					if (srcProperty.PropDef.Name == trgtProperty.PropDef.Name)
					{
						trgtMatch = trgtProperty;
					}
				}
				if (trgtMatch == null)
				{
					result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, srcOcc.Type, ChangeCategoryEnum.CustomPropertiesChanged, srcProperty.PropDef.Name, string.Empty, srcProperty.ValueString(), srcOcc.GetFullElementName()));
				}
			}
			foreach (Property trgtProperty in trgtOcc.Properties)
			{
				Property srcMatch = null;
				foreach (Property srcProperty in srcOcc.Properties)
				{
					if (srcProperty.PropDef.Name == trgtProperty.PropDef.Name)
					{
						// Holds the target property, not a source one; only whether it is null
						// matters.
						srcMatch = trgtProperty;
					}
				}
				if (srcMatch == null)
				{
					// Rows for target-only properties still carry the source occurrence's ID, name
					// and full name.
					result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, srcOcc.Type, ChangeCategoryEnum.CustomPropertiesChanged, trgtProperty.PropDef.Name, trgtProperty.ValueString(), string.Empty, srcOcc.GetFullElementName()));
				}
			}
			foreach (Property srcProperty in srcOcc.Properties)
			{
				foreach (Property trgtProperty in trgtOcc.Properties)
				{
					// Values are compared as their ValueString text, so equal values that format
					// differently still count as changed.
					if (srcProperty.PropDef.Name == trgtProperty.PropDef.Name && srcProperty.ValueString() != trgtProperty.ValueString())
					{
						result.Add(new CompareResultRow(srcOcc.ID, srcOcc.Name, srcOcc.Type, ChangeCategoryEnum.CustomPropertiesChanged, trgtProperty.PropDef.Name, trgtProperty.ValueString(), srcProperty.ValueString(), srcOcc.GetFullElementName()));
					}
				}
			}
		}

		/// <summary>
		/// Both routing passes run only when RoutingChange is set and report under
		/// ChangeTypeEnum.RoutingChange.
		/// </summary>
		private void CompareParentChangeWrapper<T>(IEnumerable<OccBaseNailWork> src, IEnumerable<OccBaseNailWork> trgt, CompareResult result) where T : OccBaseNailWork
		{
			if (Settings.PropertiesToCompare.RoutingChange)
			{
				CompareParentChange<T>(src, trgt, result, ChangeTypeEnum.RoutingChange);
			}
		}

		/// <summary>
		/// For each source occurrence of T with a same-named target, compares their parent lists
		/// after FilterOccs drops kinds not selected in the settings.
		/// </summary>
		private void CompareParentChange<T>(IEnumerable<OccBaseNailWork> src, IEnumerable<OccBaseNailWork> trgt, CompareResult result, ChangeTypeEnum change) where T : OccBaseNailWork
		{
			IEnumerable<T> srcItems = (from o in src
				where o is T
				select o).ExactType<T>();
			IEnumerable<T> trgtItems = (from o in trgt
				where o is T
				select o).ExactType<T>();
			foreach (T srcItem in srcItems)
			{
				T trgtMatch = FindOccInList<T>(trgtItems, srcItem);
				if (trgtMatch != null)
				{
					List<OccBaseNailWork> addedParents = new List<OccBaseNailWork>();
					List<OccBaseNailWork> removedParents = new List<OccBaseNailWork>();
					// CompareIE fills addedParents with parents only the source item has, and
					// removedParents with parents only the target match has, both matched by full
					// element name.
					CompareIE(FilterOccs(srcItem.Parents), FilterOccs(trgtMatch.Parents), addedParents, removedParents);
					foreach (OccBaseNailWork addedParent in addedParents)
					{
						// An added parent is reported only if an occurrence with that full name
						// exists somewhere in the target document, so a moved link counts as
						// routing but a parent missing from the target does not.
						if (trgt.Any((OccBaseNailWork o) => o.GetFullElementName() == addedParent.GetFullElementName()))
						{
							result.Add(new CompareResultRow(srcItem.ID, srcItem.Name, srcItem.Type, ChangeCategoryEnum.RoutingChanged, change, string.Empty, addedParent.Name, srcItem.GetFullElementName()));
						}
					}
					foreach (OccBaseNailWork removedParent in removedParents)
					{
						// Likewise, a removed parent counts only if it still exists in the source
						// document; such rows carry the parent's name as the target value.
						if (src.Any((OccBaseNailWork o) => o.GetFullElementName() == removedParent.GetFullElementName()))
						{
							result.Add(new CompareResultRow(srcItem.ID, srcItem.Name, srcItem.Type, ChangeCategoryEnum.RoutingChanged, change, removedParent.Name, string.Empty, srcItem.GetFullElementName()));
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
		/// Mirrors CompareParentChange on the Children lists.
		/// </summary>
		private void CompareChildChange<T>(IEnumerable<OccBaseNailWork> src, IEnumerable<OccBaseNailWork> trgt, CompareResult result, ChangeTypeEnum change) where T : OccBaseNailWork
		{
			IEnumerable<T> srcItems = (from o in src
				where o is T
				select o).ExactType<T>();
			IEnumerable<T> trgtItems = (from o in trgt
				where o is T
				select o).ExactType<T>();
			foreach (T srcItem in srcItems)
			{
				// The lookup uses OccBaseNailWork rather than T; since trgtItems holds only T, it
				// finds the same match.
				OccBaseNailWork trgtMatch = FindOccInList<OccBaseNailWork>(trgtItems, srcItem);
				if (trgtMatch != null)
				{
					List<OccBaseNailWork> addedChildren = new List<OccBaseNailWork>();
					List<OccBaseNailWork> removedChildren = new List<OccBaseNailWork>();
					CompareIE(FilterOccs(srcItem.Children), FilterOccs(trgtMatch.Children), addedChildren, removedChildren);
					foreach (OccBaseNailWork addedChild in addedChildren)
					{
						if (trgt.Any((OccBaseNailWork o) => o.GetFullElementName() == addedChild.GetFullElementName()))
						{
							result.Add(new CompareResultRow(srcItem.ID, srcItem.Name, srcItem.Type, ChangeCategoryEnum.RoutingChanged, change, string.Empty, addedChild.Name, srcItem.GetFullElementName()));
						}
					}
					foreach (OccBaseNailWork removedChild in removedChildren)
					{
						if (src.Any((OccBaseNailWork o) => o.GetFullElementName() == removedChild.GetFullElementName()))
						{
							result.Add(new CompareResultRow(srcItem.ID, srcItem.Name, srcItem.Type, ChangeCategoryEnum.RoutingChanged, change, removedChild.Name, string.Empty, srcItem.GetFullElementName()));
						}
					}
				}
			}
		}

		/// <summary>
		/// Compares the ConnectedPinsUI strings of same-named wire pairs and reports a connection
		/// change under RoutingChanged, using the fork-prefixed name as CompareWires does. The row
		/// type comes from the caller.
		/// </summary>
		private void CompareWireConnection(IEnumerable<OccNWireBase> src, IEnumerable<OccNWireBase> trgt, CompareResult result, OCC_TYPE occTypeName)
		{
			IEnumerable<OccNWireBase> srcWires = src.OfType<OccNWireBase>();
			IEnumerable<OccNWireBase> trgtList = trgt.OfType<OccNWireBase>();
			foreach (OccNWireBase srcWire in srcWires)
			{
				OccNWireBase trgtWire = FindOccInList<OccNWireBase>(trgtList, srcWire);
				if (trgtWire != null)
				{
					string cableForkName = string.Empty;
					OccNCableFork cableFork = sourceDoc.GetMasterOccsFirstIs<OccNCableFork>(srcWire) as OccNCableFork;
					if (cableFork != null)
					{
						cableForkName = cableFork.Name;
					}
					string sourceName = (cableForkName.IsNullOrEmpty() ? srcWire.Name : $"{cableForkName}/{srcWire.Name}");
					if (srcWire.ConnectedPinsUI != trgtWire.ConnectedPinsUI)
					{
						result.Add(new CompareResultRow(srcWire.ID, sourceName, occTypeName, ChangeCategoryEnum.RoutingChanged, ChangeTypeEnum.ConnectionChange, trgtWire.ConnectedPinsUI, srcWire.ConnectedPinsUI, srcWire.GetFullElementName()));
					}
				}
			}
		}

		/// <summary>
		/// Treats two lengths as equal when they differ by less than 1% of the larger one, taken
		/// after casting both to float. Exact equality returns early, which also keeps two zeros
		/// from dividing by zero. For example, 100 and 100.5 differ by about 0.5% and are equal,
		/// while 100 and 102 differ by about 1.96% and are not.
		/// </summary>
		private bool LenghtsEqual(double l1, double l2)
		{
			if (l1 == l2)
			{
				return true;
			}
			double difference = Math.Abs(l1 - l2);
			float larger = MathUtils.Max((float)l1, (float)l2);
			// Zero against a nonzero length gives 100%, so it always counts as a change.
			double differencePercent = difference / (double)(larger / 100f);
			return differencePercent < 1.0;
		}

		/// <summary>
		/// Appends to added the source items missing from the target list and to removed the target
		/// items missing from the source list, matched by full element name; neither output list is
		/// cleared first.
		/// </summary>
		private void CompareIE(IEnumerable<BaseOccurrence> srcList, IEnumerable<BaseOccurrence> trgtList, List<OccBaseNailWork> added, List<OccBaseNailWork> removed)
		{
			List<OccBaseNailWork> filteredSrc = FilterOccs(srcList);
			List<OccBaseNailWork> filteredTrgt = FilterOccs(trgtList);
			// The loops walk the lists as given while the lookups use filtered copies, so every
			// element must be an OccBaseNailWork or the foreach cast throws; the routing passes
			// pass lists that FilterOccs has already produced.
			foreach (OccBaseNailWork srcItem in srcList)
			{
				if (FindOccInList<OccBaseNailWork>(filteredTrgt, srcItem) == null)
				{
					added.Add(srcItem);
				}
			}
			foreach (OccBaseNailWork trgtItem in trgtList)
			{
				if (FindOccInList<OccBaseNailWork>(filteredSrc, trgtItem) == null)
				{
					removed.Add(trgtItem);
				}
			}
		}

		/// <summary>
		/// Name-only match; library entities are ignored.
		/// </summary>
		private T FindOccInList<T>(IEnumerable<OccBaseNailWork> list, OccBaseNailWork occ) where T : OccBaseNailWork
		{
			return FindOccInList<T>(list, occ, compareLibEntity: false);
		}

		/// <summary>
		/// Returns the first item whose full element name equals occ's, or null. When
		/// compareLibEntity is set, a same-named item is skipped unless both sides have library
		/// entities with equal GuidVer.
		/// </summary>
		private T FindOccInList<T>(IEnumerable<OccBaseNailWork> list, OccBaseNailWork occ, bool compareLibEntity) where T : OccBaseNailWork
		{
			T result = null;
			foreach (OccBaseNailWork item in list)
			{
				// The cast comes before the name test, so every item scanned before a match must
				// be a T; callers pass lists already narrowed to T or ask for OccBaseNailWork.
				T candidate = (T)item;
				if (candidate.GetFullElementName() != occ.GetFullElementName())
				{
					continue;
				}
				if (compareLibEntity)
				{
					LibEntity candidateLibEntity = candidate.GetLibEntity();
					LibEntity occLibEntity = occ.GetLibEntity();
					if (candidateLibEntity == null || occLibEntity == null)
					{
						continue;
					}
					if (!candidateLibEntity.GuidVer.Equals(occLibEntity.GuidVer))
					{
						continue;
					}
				}
				result = candidate;
				break;
			}
			return result;
		}

		/// <summary>
		/// Finds the project nailboard with the given name. SingleOrDefault throws if several share
		/// the name, and yields null if none has it, in which case the IsOpened access throws into
		/// GetResult's catch. An open document is returned with closeDoc false.
		/// </summary>
		private FlexBaseOrganizer GetNailboardDesigner(string name, FlexProject project, out bool closeDoc)
		{
			FlexBaseOrganizer nailboard = project.GetNailboards().Cast<FlexBaseOrganizer>().Where((FlexBaseOrganizer org) => org.Name == name)
				.SingleOrDefault();
			closeDoc = false;
			if (nailboard.IsOpened)
			{
				return nailboard;
			}
			// A document whose reader status is already Metadata or Full is not read again; any
			// other status triggers a full read, and closeDoc becomes true so GetResult releases
			// the data.
			if (nailboard.ReaderStatus != DataReaderStatus.Metadata && nailboard.ReaderStatus != DataReaderStatus.Full)
			{
				nailboard.Read(DataReaderRequest.Full);
			}
			closeDoc = true;
			return nailboard;
		}

		/// <summary>
		/// Keeps only occurrences whose kind is enabled in Settings.ObjectToCompare, so routing
		/// changes involving unselected kinds are ignored. Harness and sub-harness share the
		/// Harness flag, and splice points use SpecialComponentBase. Leading parts, grommets,
		/// clips, tie, label, custom and flat points all use LeadingPart. The checks are
		/// independent, so an occurrence that passes two of them is added twice, and kinds not
		/// listed are always dropped.
		/// </summary>
		private List<OccBaseNailWork> FilterOccs(IEnumerable<BaseOccurrence> occList)
		{
			List<OccBaseNailWork> filtered = new List<OccBaseNailWork>();
			foreach (BaseOccurrence occ in occList)
			{
				if (occ.IsTypeof<OccNHarness>() && Settings.ObjectToCompare.Harness)
				{
					filtered.Add(occ as OccNHarness);
				}
				if (occ.IsTypeof<OccNSubHarness>() && Settings.ObjectToCompare.Harness)
				{
					filtered.Add(occ as OccNSubHarness);
				}
				if (occ.ObjectIs<OccNWireBase>() && Settings.ObjectToCompare.Wire)
				{
					filtered.Add(occ as OccNWireBase);
				}
				if (occ.IsTypeof<OccNConnector>() && Settings.ObjectToCompare.Connector)
				{
					filtered.Add(occ as OccNConnector);
				}
				if (occ.IsTypeof<OccNSplicePoint>() && Settings.ObjectToCompare.SpecialComponentBase)
				{
					filtered.Add(occ as OccNSplicePoint);
				}
				if (occ.IsTypeof<OccNCable>() && Settings.ObjectToCompare.Cable)
				{
					filtered.Add(occ as OccNCable);
				}
				if (occ.IsTypeof<OccNFlatCable>() && Settings.ObjectToCompare.FlatCable)
				{
					filtered.Add(occ as OccNFlatCable);
				}
				if (occ.IsTypeof<OccNBundle>() && Settings.ObjectToCompare.Bundle)
				{
					filtered.Add(occ as OccNBundle);
				}
				if (occ.IsTypeof<OccNTwist>() && Settings.ObjectToCompare.Twist)
				{
					filtered.Add(occ as OccNTwist);
				}
				if (occ.IsTypeof<OccNLoom>() && Settings.ObjectToCompare.Loom)
				{
					filtered.Add(occ as OccNLoom);
				}
				if (occ.IsTypeof<OccNWrapTape>() && Settings.ObjectToCompare.WrapTape)
				{
					filtered.Add(occ as OccNWrapTape);
				}
				if (occ.IsTypeof<OccNBraidedSleeve>() && Settings.ObjectToCompare.BraidedSleeve)
				{
					filtered.Add(occ as OccNBraidedSleeve);
				}
				if (occ.IsTypeof<OccNFlexTubing>() && Settings.ObjectToCompare.FlexTubing)
				{
					filtered.Add(occ as OccNFlexTubing);
				}
				if (occ.IsTypeof<OccNSurfaceProtection>() && Settings.ObjectToCompare.SurfaceProtection)
				{
					filtered.Add(occ as OccNSurfaceProtection);
				}
				if (occ.IsTypeof<OccNShrinkTubing>() && Settings.ObjectToCompare.ShrinkTubing)
				{
					filtered.Add(occ as OccNShrinkTubing);
				}
				if (occ.IsTypeof<OccNLeadingPart>() && Settings.ObjectToCompare.LeadingPart)
				{
					filtered.Add(occ as OccNLeadingPart);
				}
				if (occ.IsTypeof<OccNLeadingGrommet>() && Settings.ObjectToCompare.LeadingPart)
				{
					filtered.Add(occ as OccNLeadingGrommet);
				}
				if (occ.IsTypeof<OccNLeadingClip>() && Settings.ObjectToCompare.LeadingPart)
				{
					filtered.Add(occ as OccNLeadingClip);
				}
				if (occ.IsTypeof<OccNTiePoint>() && Settings.ObjectToCompare.LeadingPart)
				{
					filtered.Add(occ as OccNTiePoint);
				}
				if (occ.IsTypeof<OccNFlatTiePoint>() && Settings.ObjectToCompare.LeadingPart)
				{
					filtered.Add(occ as OccNFlatTiePoint);
				}
				if (occ.IsTypeof<OccNLabelPoint>() && Settings.ObjectToCompare.LeadingPart)
				{
					filtered.Add(occ as OccNLabelPoint);
				}
				if (occ.IsTypeof<OccNFlatLabelPoint>() && Settings.ObjectToCompare.LeadingPart)
				{
					filtered.Add(occ as OccNFlatLabelPoint);
				}
				if (occ.IsTypeof<OccNCustomPoint>() && Settings.ObjectToCompare.LeadingPart)
				{
					filtered.Add(occ as OccNCustomPoint);
				}
				if (occ.IsTypeof<OccNFlatPoint>() && Settings.ObjectToCompare.LeadingPart)
				{
					filtered.Add(occ as OccNFlatPoint);
				}
				if (occ.IsTypeof<OccNLoop>() && Settings.ObjectToCompare.Loop)
				{
					filtered.Add(occ as OccNLoop);
				}
			}
			return filtered;
		}
	}
}
