/*
 * Turns one designer occurrence into a single PXF item for export, filling its id, harness name,
 * indexed article list, function definition, DT and full name in that order. The imported original
 * object and its data-model line are looked up lazily from the designer's platform data and cached
 * on first access, so every later fill step reuses the same lookup. The article list is built from
 * the main article, then the remaining imported articles, then attached and graphical accessories
 * not already matched, and finally voided entries for deleted articles whose slots stayed free.
 * Subclasses supply the default function definition and may override the main-article, accessory,
 * naming and lookup steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectProperties;
using QUADATO.Harness.PlatformCore.XmlElements;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.PlatformCore.FunctionDefinitions;
using QUADATO.Harness.PlatformCore.PlatformData;
using QUADATO.Harness.PlatformCore.DataModels.Finder;
using QUADATO.Harness.PlatformCore.Extensions;

// ReSharper disable VirtualMemberCallInConstructor

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters
{
	/// <summary>
	/// TData is the imported object type searched for, TOccurrence the occurrence type the
	/// converter accepts, and TPxfItem is created through its parameterless constructor for each
	/// export.
	/// </summary>
	internal abstract class ConverterBase<TData, TOccurrence, TPxfItem> : ConverterWithAccessory
		where TData : P8ObjectBase
		where TOccurrence : class, IDesignerOccurrence
		where TPxfItem : PxfItemBase, new()
	{
		protected TOccurrence Occurrence { get; }

		protected PlatformData PlatformData { get; }

		protected PlatformPartType RecordType { get; set; }

		protected int ArticleCount { get; set; }
		
		protected IEnumerable<P8ObjectBase>? DataObjects => PlatformData?.P8ImportedObjects.EmptyIfNull();

		protected const int AccessoryIndexOffset = 2;

		protected ConverterBase(BaseOccurrence occurrence)
		{
			// The cast gives null when the occurrence is of another type, and the result passes
			// through an assertion helper. PlatformData stays null when the parent organizer is
			// not a FlexDesigner.
			Occurrence = (occurrence as TOccurrence).AssertNotNullRedPill("john.doe");
			// ReSharper disable once VirtualMemberCallInConstructor
			PlatformData = (Occurrence?.ParentOrganizer as FlexDesigner)?.PlatformData;
			// Default record type and slot capacity; ArticleCount sizes the ArticleList built in
			// GetArticlesForPxfItem.
			RecordType = PlatformPartType.ACCESSORY;
			ArticleCount = 50;
		}

		private TData? _originalObject;
		protected TData? OriginalObject => _originalObject ??= TryGetOriginalObject<TData>();

		private ObjectLine? _dataModel;
		protected ObjectLine? DataModel => _dataModel ??= TryGetDataModel();

		private PlatformDataSearcher? _occSearcher;

		protected abstract FunctionDefinition GetDefaultFunctionDefinition();

		public override IEnumerable<PxfItemBase?> ExportPxfItems()
		{
			// A pin is judged by its parent part; an occurrence that is not a BaseOccurrence gives
			// null and skips the check.
			var part = Occurrence is IOccPin pin ? pin.PinParentPart : Occurrence as BaseOccurrence;
			// Graphical accessories get no item of their own; GetArticlesForPxfItem adds them as
			// accessory articles of their part.
			if (part != null && part.IsGraphicalAccessory())
				yield break;


			if (Occurrence != null)
			{
				// At most one item is yielded, and it is null when the original object is
				// artificial.
				yield return ExportMainPxfItem();
			}
		}

		protected PxfItemBase? ExportMainPxfItem()
		{
			// we must not export anyting for artifical objects!
			if ((OriginalObject?.FullObjectId?.IsArtificial).ToBool())
				return null;

			TPxfItem? pxfItem = new TPxfItem();
			FillMainPxfItem(pxfItem);
			return pxfItem;
		}

		protected virtual void FillMainPxfItem(TPxfItem pxfItem)
		{
			// FillIndexedProperties and FillFunctionDefinition both read OriginalObject, which is
			// resolved once by the first step and then cached.
			FillObjectId(pxfItem);
			FillHarnessName(pxfItem);
			FillIndexedProperties(pxfItem);
			FillFunctionDefinition(pxfItem);
			FillDt(pxfItem);
			FillFullName(pxfItem);
		}

		protected void FillObjectId(PxfItemBase pxfItem)
		{
			// The occurrence's id wins. The original object's id is used only when the occurrence
			// has none, and an empty string when neither has one.
			pxfItem.AddAttribute(P8PropertyIds.P8Id, (string?)(Occurrence?.FullObjectId ?? OriginalObject?.FullObjectId) ?? string.Empty);
		}

		protected virtual void FillHarnessName(PxfItemBase pxfItem)
		{
			pxfItem.AddAttribute(P8PropertyIds.HarnessName, Occurrence.GetParentHarness()?.Name ?? string.Empty);
		}

		protected void FillFunctionDefinition(PxfItemBase pxfItem)
		{
			var functionDefinition = GetFunctionDefinition();

			pxfItem.AddAttribute(P8PropertyIds.FunctionId, functionDefinition.Id.ToString());
			pxfItem.AddAttribute(P8PropertyIds.FunctionGroup, functionDefinition.Group.ToString());
			pxfItem.AddAttribute(P8PropertyIds.FunctionCategory, functionDefinition.Category.ToString());
		}

		protected void FillDt(PxfItemBase pxfItem)
		{
			// The imported DT is preferred, and the occurrence's current DT is used only when
			// there is no original object.
			pxfItem.AddAttribute(P8PropertyIds.FullDT, OriginalObject?.FullDt ?? GetOccFullDt(Occurrence));
		}

		protected virtual void FillFullName(PxfItemBase pxfItem)
		{
			pxfItem.AddAttribute(P8PropertyIds.FullName, OriginalObject?.FullName ?? Occurrence.Name);
		}
		
		public void FillIndexedProperties(PxfItemBase pxfItem)
		{
			ArticleWriter writer = new ArticleWriter(pxfItem, GetArticlesForPxfItem());
			writer.WriteArticles();
		}
		
		private IEnumerable<Article> GetArticlesForPxfItem()
		{
			// Holds ArticleCount slots, 50 unless a subclass changes it.
			var platformList = new ArticleList(ArticleCount);

			var originalMainArticle = GetOriginalMainArticle();
			// The main article is added first so it holds its slot before any other article.
			var mainArticle = GetMainArticleForExport(originalMainArticle);

			if (mainArticle != null)
				platformList.Add(mainArticle);

			// The main article is excluded by persistent id so it is not exported a second time.
			var originalArticles = GetOriginalArticles(PlatformData)
				.EmptyIfNull()
				.Where(art => art.PersistentId != originalMainArticle?.PersistentId).ToArray();

			// Articles whose accessory line is marked for deletion are dropped. The rest are
			// cloned, so setting quantity to 1 and the later updates leave the imported originals
			// unchanged. Each clone is paired with the occurrence found for its data-model line,
			// or with null.
			var groupedArticles = originalArticles
				.Where(IsArticleExportable)
				.CloneAll()
				.Select(art =>
				{
					art.Quantity = 1;
					return art;
				})
				.Select(art => Tuple.Create(art, FindOccurrence(GetDataModel(art))))
				.ToArray();


			// Only articles matched to an occurrence get their guid, part number, length and
			// variant refreshed; unmatched ones keep their imported values.
			foreach (var group in groupedArticles.Where(t => t.Item2 != null))
			{
				var occurrence = group.Item2;
				UpdateArticleProperties(group.Item1, occurrence);
			}


			var articles = platformList
				.AddRange(groupedArticles.Select(t => t.Item1))
				// tried to insert the articles in their original slots, even if this slot will be 1 (main Article).
				// to avoid that the articles are inserted in the wrong (empty) slot, we pass then the free slots
				.ToArray();

			platformList.InsertToFreeSlots(articles);


			// Occurrences already represented by an imported article, which keeps them from being
			// added again as new accessories.
			var attachedOccurrences = groupedArticles
				.Select(t => t.Item2)
				.WhereNotNull()
				.ToHashSet();

			var accessories = GetAttachedOccurrences()
				.WhereNot(attachedOccurrences.Contains)
				.ToList();

			// Graphical accessories of the part are added only when a main article exists.
			if (mainArticle != null)
			{
				var partOccurrence = Occurrence is IOccPin pin ? pin.PinParentPart : Occurrence as BaseOccurrence;
				if (partOccurrence != null)
				{
					accessories.AddRange(partOccurrence.GetGraphicalAccessories().WhereNot(attachedOccurrences.Contains));
				}
			}
			

			// New accessory articles carry index -1 and are placed into the slots still empty.
			var resultArticles = ConvertAttachedOccsToAccessoryArticles(accessories);

			platformList.InsertToFreeSlots(resultArticles);



			// These are the slots left empty after every insertion.
			var freeSlots = platformList.GetEmptySlots().ToHashSet();

			// An original article marked for deletion comes back in voided form only if its old
			// index is still free. For example, a deleted accessory at index 4 is re-added voided
			// when slot 4 is empty, and dropped when a new accessory took slot 4.
			var removedArticles = originalArticles.WhereNot(IsArticleExportable).ToArray().Where(a => freeSlots.Contains(a.Index)).Select(a => a.ToVoid());


			platformList.AddRange(removedArticles);

			return platformList;
		}
		
		protected virtual Article? GetMainArticle()
		{
			// The main article always requests index 1 with the current RecordType.
			return OccurrenceToArticle(Occurrence, PartAllocation.Main, RecordType, 1);
		}

		private IEnumerable<Article> ConvertAttachedOccsToAccessoryArticles(IEnumerable<BaseOccurrence> occs) =>
			occs.Select(att => OccurrenceToArticle(att, GetAllocationByOccurrence(att), PlatformPartType.ACCESSORY, -1));

		protected virtual IEnumerable<BaseOccurrence> GetAttachedOccurrences()
		{
			return Accessories;
		}

		protected virtual PartAllocation GetAllocationByOccurrence(BaseOccurrence occ) => PartAllocation.Accessory;

		protected IEnumerable<Article> GetOriginalArticles(PlatformData platformData)
		{
			// For a Function, articles owned by its children are ignored so they are not exported
			// with the parent.
			Function? function = OriginalObject as Function;
			var childrenArticlesToIgnore = new List<string>();

			if (function != null)
			{
				childrenArticlesToIgnore = function.Children.
				SelectMany(fc => fc.Articles)
					.EmptyIfNull()
					.Select(f => f.PersistentId).ToList();
			}

			// Only valid articles are kept. If OriginalObject is null, the conditional access
			// skips the whole chain and returns null, and the caller applies EmptyIfNull.
			return OriginalObject?.Articles
				.Where(art => art.IsValid)
				.WhereNot(art => childrenArticlesToIgnore.Contains(art.PersistentId))
				.EmptyIfNull();
		}

        
		/// <summary>
		/// Converts an occurrence to an article
		/// </summary>
		/// <returns>Article of the occurrence</returns>
		protected Article? OccurrenceToArticle(IOccurrence? occ, PartAllocation partAlloc, PlatformPartType recordType = PlatformPartType.ACCESSORY, int index = -1)
		{
			if (occ == null)
				return null;

			var harnessGuid = occ.ID;

			// For an accessory on a pin, the guid becomes the pin's first pin id combined with the
			// accessory's guid, falling back to the pin's own ID.
			if (occ is IOccAccessory accOcc)
			{
				if (accOcc.MasterOccurrence is IOccPin pin)
				{
					harnessGuid = (pin as IPinDesignation)?.GetPinIDs()?.FirstOrDefault()?.ToPinIdStringWithGuid(accOcc.HarnessProDGuid!) 
						?? pin.ID;
				}
			}

			// An empty library variant falls back to "1", and the subset length is cloned from
			// extendible occurrences.
			Article article = new Article
			{
				PartNumber = occ.LibraryName,
				PartVariant = StringExtension.FirstNonEmptyString(occ.LibraryVariant, "1"),
				PartType = recordType,
				PartNumberType = partAlloc,
				Quantity = 1,
				HarnessGuid = harnessGuid,
				Index = index,
				SubsetLength = (occ as IExtendible)?.Length_VH?.Clone()
			};
			return article;
		}

		protected BaseOccurrence? GetAttachedPartMaster(BaseOccurrence attached)
		{
			// The master is searched through the Harness relation, then HarnessPinConnection, and
			// finally the parent harness is used.
			return attached?.ParentOrganizer?.GetMasterOccs(attached, RelationType.Harness).FirstOrDefault() ??
				   attached?.ParentOrganizer?.GetMasterOccs(attached, RelationType.HarnessPinConnection).FirstOrDefault() ??
				   attached?.GetParentHarness();
		}

		private Article? GetMainArticleForExport(Article? originalMainArticle)
		{
			//1. get the article from the occurrence
			//2. get the original article (if there is any)
			//3. if the part number did not change, use the updated original, else use the new article (the index stays the same)

			var occArticle = GetMainArticle();

			// Without an original main article, the fresh article is used unchanged with index 1.
			if (originalMainArticle == null)
				return occArticle;

			var res = occArticle;

			// If the part number is unchanged, the original article is kept and refreshed. If it
			// changed, the fresh article replaces it. Either way the original slot index is kept.
			if (originalMainArticle.PartNumber.Match(occArticle.PartNumber))
			{
				res = originalMainArticle.Clone();
				UpdateMainArticleProperties(res);
			}

			res.Index = originalMainArticle.Index;

			return res;
		}

		private BaseLine? GetDataModel(Article article)
		{
			if (article == null)
				return null;

			// An ArticleLine qualifies when its article's reference id equals the persistent id;
			// of those, the first whose data object matches the article is returned.
			return GetAllDataModels().OfType<ArticleLine>().Where(artLine => artLine.Article != null && artLine.Article.ReferenceId.Equals(article.PersistentId)).FirstOrDefault(al => article.Match(al.GetDataObject()));
		}

		private IEnumerable<BaseLine> GetAllDataModels()
		{
			return PlatformData?.P8PanelDataModels?.EmptyIfNull();
		}

		private bool IsArticleExportable(Article? art) => !((GetDataModel(art) as AccessoryLine)?.MarkedForDeletion ?? false);

		private Article? GetOriginalMainArticle()
		{
			// An invalid main article is treated as absent.
			Article? article = (Article?)DataModel?.GetMainArticleLine(true)?.Article;
			return article != null && article.IsValid ? article : null;
		}

		protected void UpdateArticleProperties(Article art, BaseOccurrence accessory)
		{
            // Without a master nothing is updated, and the article keeps its imported values.
            var master = GetAttachedPartMaster(accessory);
			if (art == null || master == null) 
                return;

            // With a pin master, the guid is the pin's first pin id combined with the accessory's
            // guid, or an empty guid when it is null. Otherwise the accessory's own ID is used.
            if (master is IOccPin pin && pin.PinInfo != null)
			{
				art.HarnessGuid = pin.PinInfo.GetPinIDs(true).FirstOrDefault()?.ToPinIdStringWithGuid(accessory.HarnessProDGuid ?? "");
			}
			else
			{
				art.HarnessGuid = accessory.ID;
			}
			

			// The imported part number survives when the library name is null. The subset length
			// comes from the master, not from the accessory.
			art.PartNumber = accessory.LibraryName ?? art.PartNumber;
            art.SubsetLength = (master as IExtendible)?.Length_VH?.Clone();
            art.PartVariant = StringExtension.FirstNonEmptyString(accessory.LibraryVariant, "1");
		}

		protected virtual void UpdateMainArticleProperties(Article mainArticle)
		{
			var occurrence = (IDesignerOccurrence?) Occurrence;

			// Only the guid, variant and length are refreshed; part number, index and other
			// imported data stay as cloned.
			mainArticle.HarnessGuid = occurrence.ID;
			mainArticle.PartVariant = StringExtension.FirstNonEmptyString(occurrence.LibraryVariant, "1");
			mainArticle.SubsetLength = (occurrence as IExtendible)?.Length_VH?.Clone();
		}

		#region Part searching

		protected virtual string? TryGetOriginalPartNumber() => OriginalObject?.PartNumber;

		protected virtual string GetCurrentPartNumber() => Occurrence.LibraryName;

		protected bool HasPartNumberChanged()
		{
			var originalPartNumber = TryGetOriginalPartNumber();
			var newPartNumber = GetCurrentPartNumber();
			// GetFunctionDefinition uses this to decide whether the imported function definition
			// still applies.
			return !originalPartNumber.Match(newPartNumber, checkEmptyOrNullStringIsEqual: false);
		}
		#endregion

		#region Plumming

		protected static string GetOccFullDt(IOccurrence occurrence) => occurrence.FullDt;

		protected virtual T? TryGetOriginalObject<T>() where T : P8ObjectBase 
			=> DataFinder<P8ObjectBase>.TryGetDatum<T>(DataObjects, Occurrence);

		protected virtual ObjectLine? TryGetDataModel() => TryGetDataModel(OriginalObject);
		protected ObjectLine? TryGetDataModel(TData? datum)
		{
			// Returns null when there is no platform data or it holds no panel data models.
			var platformData = PlatformData;
			if (platformData == null) 
				return null;
			var allDataModels = platformData.P8PanelDataModels;
			if (allDataModels == null) 
				return null;

			return DataModelSearcher.TryGetLine<ObjectLine?>(allDataModels, datum);
		}

		private PlatformDataSearcher? OccSearcher
		{
			get
			{
				// The searcher is cached once built. If the designer or the import settings are
				// missing, it stays null and is retried on the next access.
				if (_occSearcher != null)
					return _occSearcher;

				var designer = Occurrence?.ParentOrganizer as FlexDesigner;
				if (designer != null && PlatformData?.P8ProjectImportSettings != null)
					_occSearcher = new PlatformDataSearcher(designer);

				return _occSearcher;
			}
		}

		private BaseOccurrence? FindOccurrence(BaseLine dataModel) => OccSearcher?.FindOccurrence(dataModel);

		protected FunctionDefinition? TryGetOriginalFunctionDefinition() => OriginalObject?.FunctionDefinition;

		protected FunctionDefinition GetFunctionDefinition()
		{
			// A changed part number discards the imported function definition in favour of the
			// subclass default. Otherwise the imported one is used whenever it exists.
			if(HasPartNumberChanged())
				return GetDefaultFunctionDefinition();

			return TryGetOriginalFunctionDefinition() ?? GetDefaultFunctionDefinition();
		}

		#endregion
	}
}
