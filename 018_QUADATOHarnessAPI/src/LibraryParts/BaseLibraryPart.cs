/*
 * Wraps one library part in a public API view, built from a fully loaded library entity, a lighter
 * generic part, or just a GUID/version link. The entity constructor fills every property and
 * caches the documents, accessories, alternatives and preview at once, and sets _libEntityLoaded.
 * The generic-part constructor leaves that flag false, so those collection and preview getters
 * rebuild a LibEntity from the active library provider on each access through CreateLibEntity.
 * GetLibraryParts resolves link lists into parts by trying the project library pool, then the
 * active provider, then an offline placeholder. Equality and the == and != operators compare parts
 * by GUID and version only.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.StdProviders.MasterData;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using View = QUADATO.Harness.Core.LibEntities.View;

namespace QUADATO.Harness.API.LibraryParts
{
	public abstract class BaseLibraryPart
	{
		#region Fields

		/// <summary>
		/// Used by GetLibraryParts to turn a pool entity or provider part into the matching API
		/// part subclass. The two link-based constructors leave it unset.
		/// </summary>
		internal LibraryPartsFactory _partsFactory;

		/// <summary>
		/// When true, the collection and preview getters return the backing fields. When false,
		/// they fetch a fresh LibEntity from the active provider on each call.
		/// </summary>
		protected bool _libEntityLoaded = false;

		private readonly List<AttachedDocumentInfo> _attachedDocumentsAndLinks;
		private readonly List<AccessoryInfo> _accessories;
		private readonly List<AlternativePartInfo> _alternativeParts;
		private readonly Image _preview;
		private List<LibraryPartNumber> _externalNumbers;

		#endregion

		#region Instance Properties

		internal ApiPartType PartType { get; }

		internal ApiGuidVer GuidVer { get; }

		public TextProperty Guid { get; }

		public bool IsValidPart { get; }

		public TextProperty PartNumber { get; }

		public TextProperty PartVariant { get; }

		public TextProperty CategoryPath { get; }

		public TextProperty Family { get; }

		public TextProperty ErpNumber { get; protected set; }

		public TextProperty Supplier { get; protected set; }

		public TextProperty Manufacturer { get; protected set; }

		public TextProperty Status { get; }

		public DecimalProperty Version { get; }

		public DateTimeProperty Created { get; }

		public DateTimeProperty LastChange { get; }

		public TextProperty Creator { get; }

		public TextProperty LastModifiedBy { get; }

		public BooleanProperty InBom { get; protected set; }

		public TimeProperty LeadTime { get; protected set; }

		public TemperatureProperty TemperatureRange { get; protected set; }

		public TextProperty ProductColor { get; protected set; }

		public DecimalProperty QuantityPerPack { get; protected set; }

		public TextProperty Description { get; }

		public List<TextProperty> Tags { get; }

		public List<UserDefinedProperty> UserDefinedProperties { get; }

		public List<AttachedDocumentInfo> AttachedDocumentsAndLinks
		{
			get
			{
				// Only the entity constructor fills _attachedDocumentsAndLinks. The link-based
				// constructors also set the flag, so here they return the field as the constructor
				// left it.
				if (_libEntityLoaded)
					return _attachedDocumentsAndLinks;

				// The entity fetched here is not stored, so each access when not loaded queries
				// the provider and loads the entity again.
				var entity = CreateLibEntity();
				return entity.AttachedDocuments
					.Select(d => new AttachedDocumentInfo(d.UrlAbsolute, d.Description, d.IsLinked, d.Preview))
					.ToList();
			}
		}

		public List<AccessoryInfo> Accessories
		{
			get
			{
				// The same loaded/unloaded split as AttachedDocumentsAndLinks. The unloaded path
				// reuses the helper the entity constructor uses, so both paths give the same
				// filtering.
				if (_libEntityLoaded)
					return _accessories;

				var entity = CreateLibEntity();
				return CreateAccessoriesList(entity);
			}
		}

		public List<AlternativePartInfo> AlternativeParts
		{
			get
			{
				if (_libEntityLoaded)
					return _alternativeParts;

				var entity = CreateLibEntity();
				return CreateAlternativePartsList(entity);
			}
		}

		public virtual Image Preview
		{
			get
			{
				// The unloaded path applies the same user-preview, 3D, 2D priority as the
				// constructor through GetPartPreview.
				if (_libEntityLoaded)
					return _preview;

				var entity = CreateLibEntity();
				return GetPartPreview(entity);
			}
		}

		public List<LibraryPartNumber> ExternalNumbers
		{
			get
			{
				if (_libEntityLoaded)
					return _externalNumbers;

				// PartNames are already read in case of LibEntity
				var provider = GetActiveLibraryProvider();
				// Only a MasterDataProvider refreshes _externalNumbers from a freshly built
				// entity, and the result is stored in the field. With any other provider, the
				// value set by the generic-part constructor is returned unchanged.
				if (provider is MasterDataProvider)
				{
					var entity = CreateLibEntity();
					_externalNumbers = (entity.PartNames == null) ? new List<LibraryPartNumber>() : new List<LibraryPartNumber>(entity.PartNames.Select(p => new LibraryPartNumber(p)));
				}
				return _externalNumbers;
			}
		}

		public virtual List<LibPartViewInfo> Views
		{
			get
			{
				// Ignores _libEntityLoaded and always builds a new entity from the active
				// provider, so it needs an active provider even for parts built from a LibEntity.
				var entity = CreateLibEntity();
				return GetViews(entity);
			}
		}

		#endregion

		#region Constructor

		internal BaseLibraryPart(LibEntity libEntity)
		{
			_partsFactory = new LibraryPartsFactory();
			PartType = libEntity.CategoryType.ToApiPartType();

			// Set before the cached lists are filled below, so the getters serve those lists
			// instead of querying a provider.
			_libEntityLoaded = true;

			GuidVer = new ApiGuidVer(libEntity.GuidVer.GUID, libEntity.GuidVer.Version);
			Guid = libEntity.GuidVer.GUID;

			IsValidPart = libEntity.ValidationState == PartValidationState.Valid;

			PartNumber = libEntity.PartNumber;
			CategoryPath = libEntity.Category.Path;
			Family = new TextProperty(libEntity.Family.ValueHolder.StrVal);
			InBom = new BooleanProperty(libEntity.InBOM.ValueHolder.Boolean);
			// Takes the company of the first manufacturer-type part name, or an empty string. The
			// string is converted implicitly into the TextProperty.
			Manufacturer = FindManufacturer(libEntity);
			Supplier = FindSupplier(libEntity);

			PartVariant = libEntity.Variant;
			// The int cast drops any fractional part of the stored number before it is widened
			// back to double, so a NumVal of 2.9 gives a Version of 2.
			Version = new DecimalProperty((double)(int)libEntity.Version.ValueHolder.NumVal);
			Status = new TextProperty(libEntity.Status.ValueHolder.StrVal);
			ErpNumber = new TextProperty(libEntity.ErpNumber.ValueHolder.StrVal);
			Created = new DateTimeProperty(libEntity.Created.ValueHolder.DateTime);
			LastChange = new DateTimeProperty(libEntity.LastUpdate.ValueHolder.DateTime);
			Creator = new TextProperty(libEntity.Owner.ValueHolder.StrVal);
			LastModifiedBy = new TextProperty(libEntity.LastModifiedBy.ValueHolder.StrVal);
			Description = new TextProperty(libEntity.Description.ValueHolder.StrVal);
			LeadTime = new TimeProperty(libEntity.Lead_Time);
			TemperatureRange = new TemperatureProperty(libEntity.Temperature);
			ProductColor = new TextProperty(libEntity.Manufacturing_Color.ValueHolder.StrVal);
			QuantityPerPack = new DecimalProperty(libEntity.Min_Order_Quantity.ValueHolder);

			// A null PartNames or Tags collection becomes an empty list, so callers never get null
			// from these two on this path.
			_externalNumbers = (libEntity.PartNames == null) ? new List<LibraryPartNumber>() : new List<LibraryPartNumber>(libEntity.PartNames.Select(p => new LibraryPartNumber(p)));
			Tags = (libEntity.Tags == null) ? new List<TextProperty>() : new List<TextProperty>(libEntity.Tags.Select(t => new TextProperty(t)));
			// Unlike the generic-part constructor, no IsUserDefined filter is applied, because
			// this entity collection already holds only user-defined properties.
			UserDefinedProperties = libEntity.PropertiesUserDefined.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList();
			_attachedDocumentsAndLinks = libEntity.AttachedDocuments.Select(d => new AttachedDocumentInfo(d.UrlAbsolute, d.Description, d.IsLinked, d.Preview)).ToList();
			// These four fields are computed once from the entity here. They are what the getters
			// return while _libEntityLoaded is true.
			_accessories = CreateAccessoriesList(libEntity);
			_alternativeParts = CreateAlternativePartsList(libEntity);
			_preview = GetPartPreview(libEntity);

		}

		internal BaseLibraryPart(GenericPart part)
		{
			_partsFactory = new LibraryPartsFactory();
			PartType = part.PartType.ToApiPartType();

			this.GuidVer = new ApiGuidVer(part.GuidVer.GUID, part.GuidVer.Version);
			this.Guid = part.GuidVer.GUID;

			// _libEntityLoaded stays false for this constructor, so documents, accessories,
			// alternatives and preview are fetched later through the active provider.
			IsValidPart = part.ValidationState == Core.LibEntities.Enums.PartValidationState.Valid;

			this.PartNumber = part.Name;
			this.CategoryPath = part.Category.Path;
			this.Family = part.Family;
			this.InBom = part.Bom;
			this.Manufacturer = part.Manufacturer;
			this.Supplier = part.Supplier;

			this.PartVariant = part.Variant;
			this.Version = part.Version;
			// Each optional flex property falls back to an empty property of the same kind when
			// the part's property set lacks that key, so none of these is left null.
			this.Status = (part.Properties.Contains(FLEX_PROPERTY.STATUS)) ? new TextProperty(part.Properties[FLEX_PROPERTY.STATUS].ValueHolder.StrVal) : new TextProperty();
			this.ErpNumber = (part.Properties.Contains(FLEX_PROPERTY.ERP_NUMBER)) ? new TextProperty(part.Properties[FLEX_PROPERTY.ERP_NUMBER].ValueHolder.StrVal) : new TextProperty();
			this.Created = (part.Properties.Contains(FLEX_PROPERTY.CREATED)) ? new DateTimeProperty(part.Properties[FLEX_PROPERTY.CREATED].ValueHolder.DateTime) : new DateTimeProperty();
			this.LastChange = (part.Properties.Contains(FLEX_PROPERTY.LAST_MODIFIED)) ? new DateTimeProperty(part.Properties[FLEX_PROPERTY.LAST_MODIFIED].ValueHolder.DateTime) : new DateTimeProperty();
			this.Creator = (part.Properties.Contains(FLEX_PROPERTY.OWNER)) ? new TextProperty(part.Properties[FLEX_PROPERTY.OWNER].ValueHolder.StrVal) : new TextProperty();
			this.LastModifiedBy = (part.Properties.Contains(FLEX_PROPERTY.LAST_MODIFIED_BY)) ? new TextProperty(part.Properties[FLEX_PROPERTY.LAST_MODIFIED_BY].ValueHolder.StrVal) : new TextProperty();
			this.Description = (part.Properties.Contains(FLEX_PROPERTY.DESCRIPTION)) ? new TextProperty(part.Properties[FLEX_PROPERTY.DESCRIPTION].ValueHolder.StrVal) : new TextProperty();
			this.LeadTime = (part.Properties.Contains(FLEX_PROPERTY.LEAD_TIME)) ? new TimeProperty(part.Properties[FLEX_PROPERTY.LEAD_TIME]) : new TimeProperty();
			this.TemperatureRange = (part.Properties.Contains(FLEX_PROPERTY.TEMPERATURE)) ? new TemperatureProperty(part.Properties[FLEX_PROPERTY.TEMPERATURE]) : new TemperatureProperty();
			this.ProductColor = (part.Properties.Contains(FLEX_PROPERTY.COLOR_CODE)) ? new TextProperty(part.Properties[FLEX_PROPERTY.COLOR_CODE].ValueHolder.StrVal) : new TextProperty();
			this.QuantityPerPack = (part.Properties.Contains(FLEX_PROPERTY.MIN_ORDER_QUANTITY)) ? new DecimalProperty(part.Properties[FLEX_PROPERTY.MIN_ORDER_QUANTITY].ValueHolder) : new DecimalProperty();

			_externalNumbers = (part.PartNames == null) ? new List<LibraryPartNumber>() : new List<LibraryPartNumber>(part.PartNames.Select(p => new LibraryPartNumber(p)));
			this.Tags = (part.Tags == null) ? new List<TextProperty>() : new List<TextProperty>(part.Tags.Select(t => new TextProperty(t)));
			// A generic part keeps all properties in one collection, so only entries flagged
			// IsUserDefined are exposed here.
			this.UserDefinedProperties = part.Properties.Values.Where(p => p.IsUserDefined).Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList();
		}

		/// <summary>
		/// Builds a minimal part from a link alone: GUID/version, version, variant and part number.
		/// Marking it loaded keeps the getters from querying any provider for it.
		/// </summary>
		internal BaseLibraryPart(GUIDVerLinkEntry link)
		{
			GuidVer = new ApiGuidVer(link.GuidVer.GUID, link.GuidVer.Version);
			Version = link.Version;
			PartVariant = link.Variant;
			PartNumber = link.PartName;
			PartType = ApiPartType.None;
			_libEntityLoaded = true;
		}

		/// <summary>
		/// Even smaller than the link form: only GUID/version and version are set, and it is
		/// likewise marked loaded so no provider lookup occurs.
		/// </summary>
		internal BaseLibraryPart(GUIDVerClass guidVerClass)
		{
			GuidVer = new ApiGuidVer(guidVerClass.GUID, guidVerClass.Version);
			Version = guidVerClass.Version;
			PartType = ApiPartType.None;
			_libEntityLoaded = true;
		}

		#endregion

		#region Methods
		/// <summary>
		/// Returns exactly one part per link, in input order. Each link is tried against the
		/// project's library pool, then the active provider, and then falls back to an
		/// OfflineLibraryPart.
		/// </summary>
		protected List<BaseLibraryPart> GetLibraryParts(IEnumerable<GUIDVerLinkEntry> guidVerLinks)
		{
			List<BaseLibraryPart> libraryParts = new List<BaseLibraryPart>();
			foreach (var link in guidVerLinks)
			{
				GUIDVer guidVer = new GUIDVer(link.GUID, link.Version);
				// The pool lookup comes first so parts already known to the project are used
				// before any provider call. A null from the factory means the pool gave nothing
				// usable.
				BaseLibraryPart libPart = _partsFactory.GetApiLibraryPart(FlexProject.CurrentProject.LibraryPool.GetEntity(guidVer, true, false));

				if (libPart == null)
				{
					try
					{
						ILibraryProviderRead activeLib = GetActiveLibraryProvider();
						libPart = _partsFactory.GetApiLibraryPart(activeLib.GetPart(guidVer));
					}
					catch (NoActiveLibraryException) { }

					if (libPart == null)
					{
						libPart = new OfflineLibraryPart(link);
					}
				}
				libraryParts.Add(libPart);
			}
			return libraryParts;
		}

		/// <summary>
		/// Every exception raised inside, including the NoActiveLibraryException for a null
		/// provider, is passed to ExceptionResolver.ResolveAllExceptions, and whatever it returns
		/// is thrown.
		/// </summary>
		protected ILibraryProviderRead GetActiveLibraryProvider()
		{
			try
			{
				ILibraryProviderRead provider = LibrarySystem.Provider;
				if (provider == null)
				{
					throw new NoActiveLibraryException("There is no active library provider.", null);
				}
				return provider;
			}
			catch (Exception e)
			{
				throw ExceptionResolver.ResolveAllExceptions(e, null);
			}
		}

		/// <summary>
		/// Fetches the part for this GuidVer from the active provider and converts it to a
		/// LibEntity. MasterDataProvider parts take a separate route with extra preview
		/// preparation. Either way the entity is loaded with true before it is returned.
		/// </summary>
		private LibEntity CreateLibEntity()
		{
			var libProvider = GetActiveLibraryProvider();
			var part = libProvider.GetPart(new Core.Common.GUIDVer(GuidVer.GUID, GuidVer.Version));

			LibEntity libEntity;
			if (GetActiveLibraryProvider() is MasterDataProvider)
			{
				// Here is some preparation for MasterDataProvider because of 3D. This cannot be done in MasterData provider, because LibProvider would have to have references to backstage.
				if (!SimpleIoCContainer.HasInstance(typeof(IPreviewImageCreator), null))
				{
					SimpleIoCContainer.Register(typeof(IPreviewImageCreator), default(LifeDefinition), () => new PreviewImageCreator(), null);
				}

				// The entity loads then saves only when the provider supports 3D sections. Other
				// master data parts skip this step.
				libEntity = LibEntityFactory.CreateInstance(part);
				// PreviewImageCreator outputs are preview images in wrong order. If we force LibEntity to load and save, previews are correct. 
				// No abstaction for IPreviewImageCreator means that the responsibility for this hack lay with Catalog Editor.
				if (libProvider.SupportedFeatures.HasFlag(SupportedFeatures.Section3DParts))
				{
					QUADATO.Harness.Graphics.LibPartLoader.ForceLibEntityLoadSave(libEntity, libProvider as ILibraryProvider);
				}
			}
			// For other providers the entity is built from the part here. Either way it is loaded
			// with true before it is returned.
			else
			{
				libEntity = part.ToLibEntity();
			}
			libEntity.Load(true);

			return libEntity;
		}

		/// <summary>
		/// Every link that is not an alternate-part link counts as an accessory. Alternatives come
		/// from the separate Alternative_Parts collection in CreateAlternativePartsList.
		/// </summary>
		private List<AccessoryInfo> CreateAccessoriesList(LibEntity libEntity)
		{
			var accessoryLinks = libEntity.Links.GUIDVerLinkEntries.Where(l => l.Type != LinkType.AlternatePart);
			return GetAccessoriesInfos(accessoryLinks);
		}

		private List<AccessoryInfo> GetAccessoriesInfos(IEnumerable<GUIDVerLinkEntry> entityLinks)
		{
			return entityLinks.Select(link => new AccessoryInfo(link)).ToList();
		}

		private List<AlternativePartInfo> CreateAlternativePartsList(LibEntity libEntity)
		{
			var alternatives = libEntity.Alternative_Parts;
			return CreateAlternativePartsInfos(alternatives);
		}

		private List<AlternativePartInfo> CreateAlternativePartsInfos(IEnumerable<GUIDVerLinkEntry> linkEntries)
		{
			return linkEntries.Select(link => new AlternativePartInfo(link)).ToList();
		}

		/// <summary>
		/// The first match wins: a view with ID "__USER_PREVIEW", else the first 3D view, else the
		/// first 2D view. For views [2D, 3D] the 3D preview is returned. With no match, or no
		/// views, the result is null.
		/// </summary>
		private Image GetPartPreview(LibEntity libEntity)
		{
			// search userPreview, 3D or 2D preview
			View previewImageView = libEntity.Views.FirstOrDefault(v => v.ID == "__USER_PREVIEW") ??
									libEntity.Views.FirstOrDefault(v => v.Is3D) ??
									libEntity.Views.FirstOrDefault(v => v.Is2D);
			return previewImageView?.Preview;
		}

		/// <summary>
		/// Leaves out the user-preview view, which GetPartPreview uses only as a preview image, and
		/// wraps every other view in order.
		/// </summary>
		private List<LibPartViewInfo> GetViews(LibEntity libEntity)
		{
			return libEntity.Views
						.WhereNot(v => v.ID == "__USER_PREVIEW")
						.Select(v => LibPartViewInfo.CreateLibPartViewInfo(v))
						.ToList();
		}

		/// <summary>
		/// Returns the company of the first supplier-type part name, or an empty string when there
		/// is none. FindManufacturer works the same way for manufacturer-type names.
		/// </summary>
		private string FindSupplier(LibEntity libEntity)
		{
			foreach (var partname in libEntity.PartNames)
			{
				if (partname.Type == PartnameType.Supplier)
				{
					return partname.Company;
				}
			}
			return "";
		}

		private string FindManufacturer(LibEntity libEntity)
		{
			foreach (var partname in libEntity.PartNames)
			{
				if (partname.Type == PartnameType.Manufacturer)
				{
					return partname.Company;
				}
			}
			return "";
		}

		/// <summary>
		/// The casts to object compare references and avoid calling this operator recursively. Two
		/// nulls are equal; a null left side against a non-null right is unequal; otherwise Equals
		/// decides, and it returns false for a null right side.
		/// </summary>
		public static bool operator ==(BaseLibraryPart libraryPart1, BaseLibraryPart libraryPart2)
		{
			if ((object)libraryPart1 == null && (object)libraryPart2 == null)
			{
				return true;
			}
			else
			{
				if ((object)libraryPart1 == null)
				{
					return false;
				}
				else
				{
					return libraryPart1.Equals(libraryPart2);
				}
			}
		}

		/// <summary>
		/// Mirrors == case by case, giving the negated result for each null combination and for
		/// Equals.
		/// </summary>
		public static bool operator !=(BaseLibraryPart libraryPart1, BaseLibraryPart libraryPart2)
		{
			if ((object)libraryPart1 == null && (object)libraryPart2 == null)
			{
				return false;
			}
			else
			{
				if ((object)libraryPart1 == null)
				{
					return true;
				}
				else
				{
					return !libraryPart1.Equals(libraryPart2);
				}
			}
		}

		/// <summary>
		/// Combines GUID and version with + on each side and compares the results. Part number,
		/// variant and every other property are ignored, so two parts with the same GUID and
		/// version are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is BaseLibraryPart libraryPart)
			{
				return (this.GuidVer.GUID + this.GuidVer.Version).Equals(libraryPart.GuidVer.GUID + libraryPart.GuidVer.Version);
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Starts from 77 and, for each of GUID, version, part number text and variant text,
		/// multiplies the running value by 7 and adds that value's hash. A null part number or
		/// variant adds 0.
		/// </summary>
		public override int GetHashCode()
		{
			return ((((11 * 7) + this.GuidVer.GUID.GetHashCode()) * 7
				+ this.GuidVer.Version.GetHashCode()) * 7 + (this.PartNumber?.ToString()?.GetHashCode() ?? 0)) * 7
				+ (this.PartVariant?.ToString()?.GetHashCode() ?? 0);
		}

		#endregion
	}
}
