/*
 * Wraps a wire terminal library entry as API properties, filled either from a generic part's
 * property table or from a WireTerminal entity. Both constructors set the same seven properties;
 * only Applicators goes back to the library. Each read of Applicators fetches and loads a fresh
 * entity through CreateLibEntity and wraps every applicator it references.
 */
using QUADATO.Harness.API.ApiProperties;
using Props = QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.LibEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
	/// <summary>
	/// This class exposes properties from the <see cref="WireTerminal"/> library entity.
	/// </summary>
	public class LibWireTerminal : BaseLibPinPart
	{
		/// <summary>
		/// Gets the gender.
		/// </summary>
		public TextProperty Gender { get; private set; }

		/// <summary>
		/// Gets the base material.
		/// </summary>
		public TextProperty BaseMaterial { get; private set; }

		/// <summary>
		/// Gets the outside diameter.
		/// </summary>
		public LengthProperty OutsideDiameter { get; private set; }

		/// <summary>
		/// Gets the pull off force.
		/// </summary>
		public ForceProperty PullOffForce { get; private set; }

		/// <summary>
		/// Gets insulation crimp.
		/// </summary>
		public BooleanProperty InsulationCrimp { get; private set; }

		/// <summary>
		/// Gets with protection.
		/// </summary>
		public BooleanProperty WithProtection { get; private set; }

		/// <summary>
		/// Gets the cross section.
		/// </summary>
		public AreaProperty CrossSection { get; private set; }

		/// <summary>
		/// Reads each value from the part's property table by key, without loading the full library
		/// entity.
		/// </summary>
		internal LibWireTerminal(GenericPart part) : base(part)
		{
			Gender = new TextProperty(part.Properties[Props.FLEX_PROPERTY.GENDER].ValueHolder.StrVal);
			BaseMaterial = new TextProperty(part.Properties[Props.FLEX_PROPERTY.MATERIAL].ValueHolder.StrVal);
			OutsideDiameter = new LengthProperty(part.Properties[(Props.FLEX_PROPERTY)1]);
			PullOffForce = new ForceProperty(part.Properties[Props.FLEX_PROPERTY.PULLOFF_FORCE]);
			InsulationCrimp = new BooleanProperty(part.Properties[Props.FLEX_PROPERTY.TERMINAL_INSULATIONCRIMP].ValueHolder.Boolean);
			WithProtection = new BooleanProperty(part.Properties[Core.Props.FLEX_PROPERTY.WITH_PROTECTION].ValueHolder.Boolean);
			CrossSection = new AreaProperty(part.Properties[Core.Props.FLEX_PROPERTY.CORE_DIAMETER]);
		}

		/// <summary>
		/// Gets the applicators.
		/// </summary>
		public List<LibCrimpApplicator> Applicators => CreateLibEntity().Applicators.Select(a => new LibCrimpApplicator(LibrarySystem.Provider.GetPart(new Core.Common.GUIDVer(a.GUID, a.Version)))).ToList();

		/// <summary>
		/// Reads the same values from the entity's typed members instead of from a property table.
		/// </summary>
		internal LibWireTerminal(WireTerminal wireTerminal) : base(wireTerminal)
		{
			// The cast makes the lookup use the Gender member as seen through ConnectorBase.
			Gender = new TextProperty(((ConnectorBase)wireTerminal).Gender.ValueHolder.StrVal);
			BaseMaterial = new TextProperty(wireTerminal.BaseMaterial.ValueHolder.StrVal);
			OutsideDiameter = new LengthProperty(wireTerminal.OutsideDiameter);
			PullOffForce = new ForceProperty(wireTerminal.PulloffForce);
			InsulationCrimp = new BooleanProperty(wireTerminal.InsulationCrimp.ValueHolder.Boolean);
			WithProtection = new BooleanProperty(wireTerminal.WithProtection.ValueHolder.Boolean);
			CrossSection = new AreaProperty(wireTerminal.CoreSize);
		}

		/// <summary>
		/// Has no cache and no fallback: every call asks LibrarySystem.Provider for the part by
		/// this part's GUID and version. The cast throws if the converted entity is not a
		/// WireTerminal.
		/// </summary>
		private WireTerminal CreateLibEntity()
		{
			var entity = LibrarySystem.Provider.GetPart(new Core.Common.GUIDVer(GuidVer.GUID, GuidVer.Version)).ToLibEntity();
			// The entity is loaded before it is returned, so callers such as Applicators read its
			// lists from a loaded entity.
			entity.Load(true);
			return (WireTerminal) entity;
		}
	}
}
