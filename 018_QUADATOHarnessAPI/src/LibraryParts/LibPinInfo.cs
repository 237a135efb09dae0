using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.ProjectCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.API.LibraryParts
{
	/// <summary>
	/// This class exposes pin information from the <seealso cref="PinInfo"/> library entity.
	/// </summary>
	public class LibPinInfo
	{
		/// <summary>
		/// Internal pin identifier, copied from the entity and not exposed to add-ins.
		/// </summary>
		internal string Id { get; }

		/// <summary>
		/// Gets the pin type.
		/// </summary>
		public ApiPinType PinType { get; }

		/// <summary>
		/// Gets customized.
		/// </summary>
		public BooleanProperty Customized { get; }

		/// <summary>
		/// Gets enabled.
		/// </summary>
		public BooleanProperty Enabled { get; }

		/// <summary>
		/// Gets the full pin name.
		/// </summary>
		public TextProperty FullPinName { get; }

		/// <summary>
		/// Gets the pin designation.
		/// </summary>
		public TextProperty PinDesignation { get; }

		/// <summary>
		/// Gets the connection point designations.
		/// </summary>
		public TextProperty ConnectionPointDesignations { get; }

		/// <summary>
		/// Gets the level.
		/// </summary>
		public TextProperty Level { get; }

		/// <summary>
		/// Gets the color.
		/// </summary>
		public ColorProperty Color { get; }

		/// <summary>
		/// Gets the fixed extra length.
		/// </summary>
		public LengthProperty FixedExtraLength { get; }

		/// <summary>
		/// Gets the stripping length.
		/// </summary>
		public LengthProperty StrippingLength { get; }

		/// <summary>
		/// Gets the cavity size.
		/// </summary>
		public LengthProperty CavitySize { get; }

		/// <summary>
		/// Gets wire terminal required.
		/// </summary>
		public BooleanProperty WireTerminalRequired { get; }

		/// <summary>
		/// Gets wire terminal on pin required.
		/// </summary>
		public BooleanProperty WireTerminalOnPinRequired { get; }

		/// <summary>
		/// Gets sealed.
		/// </summary>
		public BooleanProperty Sealed { get; }

		/// <summary>
		/// Gets the coating.
		/// </summary>
		public TextProperty Coating { get; }

		/// <summary>
		/// Gets the wire terminals.
		/// </summary>
		public List<BaseLibraryPart> WireTerminals { get; }

		/// <summary>
		/// Gets the cavity plug.
		/// </summary>
		public BaseLibraryPart CavityPlug { get; }

		/// <summary>
		/// Gets the cavity seals.
		/// </summary>
		public List<BaseLibraryPart> CavitySeals { get; }

		/// <summary>
		/// Gets the plug designation.
		/// </summary>
		public TextProperty PlugDesignation { get; }

		/// <summary>
		/// Copies every value at construction, so later changes to the pin entity are not
		/// reflected; the related parts are resolved here too, which can query the library pool and
		/// provider.
		/// </summary>
		internal LibPinInfo(PinInfo pinInfo, BaseLibPinPart parent)
		{
			Id = pinInfo.ID;
			PinType = (QUADATO.Harness.API.Common.Enums.ApiPinType)pinInfo.PinType;
			Customized = pinInfo.Customized;
			Enabled = pinInfo.Enabled;
			PinDesignation = pinInfo.Name;
			ConnectionPointDesignations = pinInfo.ConnectionPointDesignationString;
			Level = pinInfo.Level;
			Color = new ColorProperty(pinInfo.Color);
			FixedExtraLength = new LengthProperty(pinInfo.WireAddOnLen);
			StrippingLength = new LengthProperty(pinInfo.StripLength);
			CavitySize = new LengthProperty(pinInfo.CavitySize);
			WireTerminalRequired = pinInfo.Terminated;
			WireTerminalOnPinRequired = pinInfo.TerminalOnPin;
			Sealed = pinInfo.Sealed;
			Coating = pinInfo.Plating;
			// The full name is built from the pin's own type, passed back into the entity.
			FullPinName = pinInfo.GetFullPinName(pinInfo.PinType);
			PlugDesignation = pinInfo.PlugDesignation;
			WireTerminals = GetWireTerminalsInfo(pinInfo);
			CavityPlug = GetCavityPlugInfo(pinInfo);
			CavitySeals = GetCavitySealsInfo(pinInfo);
		}

		/// <summary>
		/// Returns null when the pin has no plug; otherwise it always returns a part, falling back
		/// to an offline part when neither the project pool nor the provider knows the reference.
		/// </summary>
		private BaseLibraryPart GetCavityPlugInfo(PinInfo pinInfo)
		{
			if (pinInfo.Plug == GUIDVer.Empty)
			{
				return null;
			}

			var factory = new LibraryPartsFactory();
			// A fresh GUID and version pair is used for the lookups rather than the stored
			// reference.
			var guidVer = new GUIDVer(pinInfo.Plug.GUID, pinInfo.Plug.Version);
			var part = factory.GetApiLibraryPart(FlexProject.CurrentProject.LibraryPool.GetEntity(guidVer, true, false));
			if (part == null)
			{
				// The provider may be absent, for example with no library connection, so it is
				// checked before use.
				var provider = LibrarySystem.Provider;
				if (provider != null)
				{
					part = factory.GetApiLibraryPart(provider.GetPart(guidVer));

				}
				if (part == null)
				{
					part = new OfflineLibraryPart(pinInfo.Plug);
				}
			}

			return part;
		}

		/// <summary>
		/// Resolves each referenced wire terminal in order: project pool first, then library
		/// provider, then an offline placeholder, so the list has one entry per reference and never
		/// a null.
		/// </summary>
		private List<BaseLibraryPart> GetWireTerminalsInfo(PinInfo pinInfo)
		{
			var factory = new LibraryPartsFactory();
			var wireTerminals = new List<BaseLibraryPart>();
			foreach (var item in pinInfo.WireTerminals)
			{
				var guidVer = new GUIDVer(item.GUID, item.Version);
				var part = factory.GetApiLibraryPart(FlexProject.CurrentProject.LibraryPool.GetEntity(guidVer, true, false));

				if (part == null)
				{
					ILibraryProviderRead provider = LibrarySystem.Provider;
					if (provider != null)
					{
						part = factory.GetApiLibraryPart(provider.GetPart(guidVer));
					}

					if (part == null)
					{
						part = new OfflineLibraryPart(item);
					}
				}

				wireTerminals.Add(part);
			}

			return wireTerminals;
		}

		/// <summary>
		/// Same lookup order as for wire terminals: pool, provider, offline placeholder. An empty
		/// seal list gives an empty result.
		/// </summary>
		private List<BaseLibraryPart> GetCavitySealsInfo(PinInfo pinInfo)
		{
			var factory = new LibraryPartsFactory();
			var seals = new List<BaseLibraryPart>();
			foreach (var item in pinInfo.Seals)
			{
				var guidVer = new GUIDVer(item.GUID, item.Version);
				var part = factory.GetApiLibraryPart(FlexProject.CurrentProject.LibraryPool.GetEntity(guidVer, true, false));
				if (part == null)
				{
					ILibraryProviderRead provider = LibrarySystem.Provider;
					if (provider != null)
					{
						part = factory.GetApiLibraryPart(provider.GetPart(guidVer));
					}

					if (part == null)
					{
						part = new OfflineLibraryPart(item);
					}
				}

				seals.Add(part);
			}

			return seals;
		}
	}
}
