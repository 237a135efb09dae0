/*
 * Declares the attribute-tagged interfaces through which design occurrences (connectors, flat
 * cables, flex and shrink tubing, fuses, labels, lights, looms, loops, nodes, ties, parts, pins,
 * resistors, splices, super pins and twists) expose their properties. Each interface carries a
 * UvpClass attribute, and each member carries a UvpProperty attribute with its property name, a
 * name and a description key from PropertyGridResources, the Studio environment, the "PropGrid"
 * namespace and, for measured values, a unit class. The interfaces hold no code, and the
 * attributes act only when something reads them through reflection. Fuse, light, resistor and
 * splice inherit five shared members from IUVPDOccSpecialComponentBase, and the super pin extends
 * the pin.
 */
namespace QUADATO.Harness.ProjectCore
{
	using QUADATO.Harness.Common;
	using QUADATO.Harness.Common.Uvp;
	using QUADATO.Harness.Core;
	using QUADATO.Harness.Core.Props;
	using QUADATO.Harness.PlatformCore;
	using System;

	/// <summary>
	/// The first UvpClass argument is nameof, so it is the compiler-checked text
	/// "IUVPDOccConnectableObject". The next two arguments repeat one string, as they do on every
	/// interface here; this one and the node and part use the "OCC_TYPE.w..." form.
	/// </summary>
	[UvpClass(nameof(IUVPDOccConnectableObject), "OCC_TYPE.wCONNECTOR", "OCC_TYPE.wCONNECTOR", "Studio", UVPEnvironment.Studio)]
	public interface IUVPDOccConnectableObject
		: IUVPOccurrence, IUVPLibProperties, IUVPPlatformIdentifiable, IUVPPlatformFunctionProperties
	{
		/// <summary>
		/// Every nameof here resolves at compile time, so
		/// nameof(PropertyGridResources.pgnAddOnLength) yields "pgnAddOnLength". A missing resource
		/// member therefore breaks the build instead of failing at lookup, and renaming
		/// AddOnLength_VH also renames the registered property.
		/// </summary>
		[UvpProperty(nameof(AddOnLength_VH), nameof(PropertyGridResources.pgnAddOnLength), nameof(PropertyGridResources.pgdAddOnLength), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder AddOnLength_VH { get; }
		[UvpProperty(nameof(StripLength), nameof(PropertyGridResources.pgnStripLength), nameof(PropertyGridResources.pgdStripLength), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder StripLength { get; }
		[UvpProperty(nameof(CavitySize), nameof(PropertyGridResources.pgnCavitySize), nameof(PropertyGridResources.pgdCavitySize), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder CavitySize { get; }
		/// <summary>
		/// PreferedPlating is declared as a ValueHolder with UNIT_CLASS.NONE, matching the special
		/// component base form, not the pin's plain string.
		/// </summary>
		[UvpProperty(nameof(PreferedPlating), nameof(PropertyGridResources.pgnPreferedPlating), nameof(PropertyGridResources.pgdPreferedPlating), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.NONE)]
		ValueHolder PreferedPlating { get; }
		/// <summary>
		/// An int count with no UnitClass given, so the attribute's own default applies. This same
		/// declaration is repeated on IUVPDOccSuperPin.
		/// </summary>
		[UvpProperty(nameof(PinCount), nameof(PropertyGridResources.pgnPinCount), nameof(PropertyGridResources.pgdPinCount), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		int PinCount { get; }
		[UvpProperty(nameof(Gender), nameof(PropertyGridResources.pgnConnectorGender), nameof(PropertyGridResources.pgdConnectorGender), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		string Gender { get; }
		[UvpProperty(nameof(TerminalDesignation), nameof(PropertyGridResources.pgnTerminalDesignation), nameof(PropertyGridResources.pgdTerminalDesignation), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		string TerminalDesignation { get; }
		/// <summary>
		/// RefDes uses the REFDES name and description keys, which the pin's ParentRefDes shares,
		/// so both carry the same grid caption.
		/// </summary>
		[UvpProperty(nameof(RefDes), nameof(PropertyGridResources.pgnREFDES), nameof(PropertyGridResources.pgdREFDES), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		string RefDes { get; }
	}

	[UvpClass(nameof(IUVPDOccFlatCable), "OccFlatCable", "OccFlatCable", "Studio", UVPEnvironment.Studio)]
	public interface IUVPDOccFlatCable
		: IUVPOccurrence, IUVPLibProperties, IUVPPlatformIdentifiable, IUVPPlatformFunctionProperties
	{
		/// <summary>
		/// ProducedLength is the only measured value on the flat cable; the other four members are
		/// plain strings and an int with no unit class.
		/// </summary>
		[UvpProperty(nameof(ProducedLength), nameof(PropertyGridResources.pgnProducedLength), nameof(PropertyGridResources.pgdProducedLength), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder ProducedLength { get; }
		/// <summary>
		/// ElClass and SeparationCode declare setters. Among the members declared in this file,
		/// only these two, the label's LabelText and the loop's Diameter_VH are writable, so
		/// implementers must accept writes to them.
		/// </summary>
		[UvpProperty(nameof(ElClass), nameof(PropertyGridResources.pgnClass), nameof(PropertyGridResources.pgdClass), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		string ElClass { get; set; }
		[UvpProperty(nameof(SeparationCode), nameof(PropertyGridResources.pgnSeparationCode), nameof(PropertyGridResources.pgdSeparationCode), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		string SeparationCode { get; set; }
		/// <summary>
		/// The registered name follows the member, so this property is stored under "PG_FCSize",
		/// prefix included.
		/// </summary>
		[UvpProperty(nameof(PG_FCSize), nameof(PropertyGridResources.pgnFCSize), nameof(PropertyGridResources.pgdFCSize), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		string PG_FCSize { get; }
		[UvpProperty(nameof(WireCount), nameof(PropertyGridResources.pgnWireCount), nameof(PropertyGridResources.pgdWireCount), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		int WireCount { get; }
	}

	/// <summary>
	/// Flex tubing, label, loom, node, tie, part, pin and shrink tubing list only IUVPOccurrence
	/// and IUVPLibProperties, with no platform interfaces.
	/// </summary>
	[UvpClass(nameof(IUVPDOccFlexTubing), "OccFlexTubing", "OccFlexTubing", "Studio", UVPEnvironment.Studio)]
	public interface IUVPDOccFlexTubing
		: IUVPOccurrence, IUVPLibProperties
	{
		[UvpProperty(nameof(OutsideDiameter_VH), nameof(PropertyGridResources.pgnOutsideDiameter), nameof(PropertyGridResources.pgdOutsideDiameter), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder OutsideDiameter_VH { get; }
		[UvpProperty(nameof(InnerDiameter_VH), nameof(PropertyGridResources.pgnInnerDiameter), nameof(PropertyGridResources.pgdInnerDiameter), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder InnerDiameter_VH { get; }
		[UvpProperty(nameof(MinBendRadius_VH), nameof(PropertyGridResources.pgnMaxBendRadius), nameof(PropertyGridResources.pgdMaxBendRadius), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder MinBendRadius_VH { get; }
		/// <summary>
		/// FillRatioMax_VH uses UNIT_CLASS.PERCENT, unlike the three diameter and radius values
		/// above it, which use LENGTH; shrink tubing's LengthCorrection is the only other percent
		/// value here.
		/// </summary>
		[UvpProperty(nameof(FillRatioMax_VH), nameof(PropertyGridResources.pgnFillRatioMax), nameof(PropertyGridResources.pgdFillRatioMax), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.PERCENT)]
		ValueHolder FillRatioMax_VH { get; }
	}

	/// <summary>
	/// Fuse adds only two members and takes AddOnLength, Size_VH, StripLength, PreferedPlating and
	/// CavitySize, plus the platform interfaces, from IUVPDOccSpecialComponentBase.
	/// </summary>
	[UvpClass(nameof(IUVPDOccFuse), "OccFuse", "OccFuse", "Studio", UVPEnvironment.Studio)]
	public interface IUVPDOccFuse
		: IUVPDOccSpecialComponentBase
	{
		[UvpProperty(nameof(RatedCurrent_VH), nameof(PropertyGridResources.pgnRatedCurrent), nameof(PropertyGridResources.pgdRatedCurrent), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.CURRENT)]
		ValueHolder RatedCurrent_VH { get; }
		/// <summary>
		/// TimeToRespond_VH is the only TIME value in the file, and its label comes from the
		/// ResponseTime resource keys.
		/// </summary>
		[UvpProperty(nameof(TimeToRespond_VH), nameof(PropertyGridResources.pgnResponseTime), nameof(PropertyGridResources.pgdResponseTime), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.TIME)]
		ValueHolder TimeToRespond_VH { get; }
	}

	[UvpClass(nameof(IUVPDOccLabel), "OccLabel", "OccLabel", "Studio", UVPEnvironment.Studio)]
	public interface IUVPDOccLabel
		: IUVPOccurrence, IUVPLibProperties
	{
		[UvpProperty(nameof(Width_VH), nameof(PropertyGridResources.pgnWidth), nameof(PropertyGridResources.pgdWidth), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder Width_VH { get; }
		[UvpProperty(nameof(MaxDiameter_VH), nameof(PropertyGridResources.pgnMaxDiameter), nameof(PropertyGridResources.pgdMaxDiameter), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder MaxDiameter_VH { get; }
		[UvpProperty(nameof(LabelText), nameof(PropertyGridResources.pgnLabelText), nameof(PropertyGridResources.pgdLabelText), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		string LabelText { get; set; }
	}

	[UvpClass(nameof(IUVPDOccLight), "OccLight", "OccLight", "Studio", UVPEnvironment.Studio)]
	public interface IUVPDOccLight
		: IUVPDOccSpecialComponentBase
	{
		/// <summary>
		/// Light repeats the fuse's RatedCurrent_VH declaration instead of sharing it, because the
		/// common base does not declare RatedCurrent_VH.
		/// </summary>
		[UvpProperty(nameof(RatedCurrent_VH), nameof(PropertyGridResources.pgnRatedCurrent), nameof(PropertyGridResources.pgdRatedCurrent), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.CURRENT)]
		ValueHolder RatedCurrent_VH { get; }
		/// <summary>
		/// PowerConsumption_VH and the resistor's PowerDissipation_VH are the two POWER values,
		/// each with its own resource keys.
		/// </summary>
		[UvpProperty(nameof(PowerConsumption_VH), nameof(PropertyGridResources.pgnConsumption), nameof(PropertyGridResources.pgdConsumption), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.POWER)]
		ValueHolder PowerConsumption_VH { get; }
	}

	[UvpClass(nameof(IUVPDOccLoom), "OccLoom", "OccLoom", "Studio", UVPEnvironment.Studio)]
	public interface IUVPDOccLoom
		: IUVPOccurrence, IUVPLibProperties
	{
		[UvpProperty(nameof(OutsideDiameter_VH), nameof(PropertyGridResources.pgnMaxDiameter), nameof(PropertyGridResources.pgdMaxDiameter), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder OutsideDiameter_VH { get; }
		[UvpProperty(nameof(Thickness_VH), nameof(PropertyGridResources.pgnThickness), nameof(PropertyGridResources.pgdThickness), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder Thickness_VH { get; }
	}

	/// <summary>
	/// Loop builds on IUVPDOccLeadingPart, so its inherited members come from that interface, not
	/// straight from IUVPOccurrence.
	/// </summary>
	[UvpClass(nameof(IUVPDOccLoop), "OccLoop", "OccLoop", "Studio", UVPEnvironment.Studio)]
	public interface IUVPDOccLoop
		: IUVPDOccLeadingPart
	{
		[UvpProperty(nameof(LoopCount), nameof(PropertyGridResources.pgnLoopNumber), nameof(PropertyGridResources.pgdLoopNumber), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		int LoopCount { get; }
		/// <summary>
		/// Diameter_VH has a setter while Length_VH beside it is read-only, so a loop's diameter
		/// can be assigned through this interface and its length cannot.
		/// </summary>
		[UvpProperty(nameof(Diameter_VH), nameof(PropertyGridResources.pgnDiameter), nameof(PropertyGridResources.pgdDiameter), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder Diameter_VH { get; set; }
		[UvpProperty(nameof(Length_VH), nameof(PropertyGridResources.pgnLength), nameof(PropertyGridResources.pgdLength), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder Length_VH { get; }
	}

	[UvpClass(nameof(IUVPDOccNode), "OCC_TYPE.wNODE", "OCC_TYPE.wNODE", "Studio", UVPEnvironment.Studio)]
	public interface IUVPDOccNode
		: IUVPOccurrence, IUVPLibProperties
	{
		[UvpProperty(nameof(StripLength), nameof(PropertyGridResources.pgnStripLength), nameof(PropertyGridResources.pgdStripLength), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder StripLength { get; }

		/// <summary>
		/// Coating is a bool flag placed beside CoatingLength and CoatingMaterialStr, and each of
		/// the three is registered as its own property.
		/// </summary>
		[UvpProperty(nameof(Coating), nameof(PropertyGridResources.pgnCoating), nameof(PropertyGridResources.pgdCoating), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		bool Coating { get; }
		[UvpProperty(nameof(CoatingLength), nameof(PropertyGridResources.pgnCoatingLength), nameof(PropertyGridResources.pgdCoatingLength), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder CoatingLength { get; }
		[UvpProperty(nameof(CoatingMaterialStr), nameof(PropertyGridResources.pgnCoatingMaterial), nameof(PropertyGridResources.pgdCoatingMaterial), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		string CoatingMaterialStr { get; }

		/// <summary>
		/// Unlike the flex tubing's OutsideDiameter_VH, this ValueHolder has no suffix, so it
		/// registers under "OutsideDiameter".
		/// </summary>
		[UvpProperty(nameof(OutsideDiameter), nameof(PropertyGridResources.pgnOutsideDiameter), nameof(PropertyGridResources.pgdOutsideDiameter), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder OutsideDiameter { get; }
		/// <summary>
		/// WireName, OppositePin and ConnectedPin are plain strings with no unit class, so they are
		/// registered as text.
		/// </summary>
		[UvpProperty(nameof(WireName), nameof(PropertyGridResources.pgnWireName), nameof(PropertyGridResources.pgdWireName), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		string WireName { get; }
		[UvpProperty(nameof(OppositePin), nameof(PropertyGridResources.pgnOppositePin), nameof(PropertyGridResources.pgdOppositePin), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		string OppositePin { get; }
		[UvpProperty(nameof(ConnectedPin), nameof(PropertyGridResources.pgnConnectedPin), nameof(PropertyGridResources.pgdConnectedPin), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		string ConnectedPin { get; }

		[UvpProperty(nameof(CoreDiameter), nameof(PropertyGridResources.pgnCoreSize), nameof(PropertyGridResources.pgdCoreSize), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder CoreDiameter { get; }
	}

	/// <summary>
	/// The interface name repeats "Occ", so nameof gives "IUVPDOccOccTie" as the first argument
	/// while the two string arguments stay "OccTie".
	/// </summary>
	[UvpClass(nameof(IUVPDOccOccTie), "OccTie", "OccTie", "Studio", UVPEnvironment.Studio)]
	public interface IUVPDOccOccTie
		: IUVPOccurrence, IUVPLibProperties
	{
		[UvpProperty(nameof(Width_VH), nameof(PropertyGridResources.pgnWidth), nameof(PropertyGridResources.pgdWidth), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder Width_VH { get; }
		[UvpProperty(nameof(MaxDiameter_VH), nameof(PropertyGridResources.pgnMaxDiameter), nameof(PropertyGridResources.pgdMaxDiameter), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder MaxDiameter_VH { get; }
	}

	/// <summary>
	/// A part exposes one property of its own, ImportedPart, on top of the inherited occurrence and
	/// library members.
	/// </summary>
	[UvpClass(nameof(IUVPDOccPart), "OCC_TYPE.wPART", "OCC_TYPE.wPART", "Studio", UVPEnvironment.Studio)]
	public interface IUVPDOccPart
		: IUVPOccurrence, IUVPLibProperties
	{
		[UvpProperty(nameof(ImportedPart), nameof(PropertyGridResources.pgnIsImportedPart), nameof(PropertyGridResources.pgdIsImportedPart), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		bool ImportedPart { get; }
	}

	[UvpClass(nameof(IUVPDOccPin), "OccPin", "OccPin", "Studio", UVPEnvironment.Studio)]
	public interface IUVPDOccPin
		: IUVPOccurrence, IUVPLibProperties
	{
		[UvpProperty(nameof(MultiWireTerminal), nameof(PropertyGridResources.pgnMultipleWireTerminal), nameof(PropertyGridResources.pgdMultipleWireTerminal), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		bool MultiWireTerminal { get; }
		/// <summary>
		/// Declared here as a plain string, while the connector and special components declare it
		/// as a ValueHolder.
		/// </summary>
		[UvpProperty(nameof(PreferedPlating), nameof(PropertyGridResources.pgnPreferedPlating), nameof(PropertyGridResources.pgdPreferedPlating), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		string PreferedPlating { get; }
		[UvpProperty(nameof(AddOnLength), nameof(PropertyGridResources.pgnAddOnLength), nameof(PropertyGridResources.pgdAddOnLength), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder AddOnLength { get; }
		[UvpProperty(nameof(CavitySize), nameof(PropertyGridResources.pgnCavitySize), nameof(PropertyGridResources.pgdCavitySize), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder CavitySize { get; }
		[UvpProperty(nameof(StripLength), nameof(PropertyGridResources.pgnStripLength), nameof(PropertyGridResources.pgdStripLength), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder StripLength { get; }
		/// <summary>
		/// ParentRefDes registers under its own name but uses the same REFDES label keys as the
		/// connector's RefDes.
		/// </summary>
		[UvpProperty(nameof(ParentRefDes), nameof(PropertyGridResources.pgnREFDES), nameof(PropertyGridResources.pgdREFDES), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		string ParentRefDes { get; }
	}

	[UvpClass(nameof(IUVPDOccResistor), "OccResistor", "OccResistor", "Studio", UVPEnvironment.Studio)]
	public interface IUVPDOccResistor
		: IUVPDOccSpecialComponentBase
	{
		/// <summary>
		/// Resistance_VH is the only RESISTANCE value in the file.
		/// </summary>
		[UvpProperty(nameof(Resistance_VH), nameof(PropertyGridResources.pgnResistance), nameof(PropertyGridResources.pgdResistance), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.RESISTANCE)]
		ValueHolder Resistance_VH { get; }
		[UvpProperty(nameof(PowerDissipation_VH), nameof(PropertyGridResources.pgnPowerDissipation), nameof(PropertyGridResources.pgdPowerDissipation), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.POWER)]
		ValueHolder PowerDissipation_VH { get; }
	}

	[UvpClass(nameof(IUVPDOccShrinkTubing), "OccShrinkTubing", "OccShrinkTubing", "Studio", UVPEnvironment.Studio)]
	public interface IUVPDOccShrinkTubing
		: IUVPOccurrence, IUVPLibProperties
	{
		/// <summary>
		/// All three shrink tubing values are ValueHolders: two LENGTH values and one PERCENT
		/// value, LengthCorrection.
		/// </summary>
		[UvpProperty(nameof(BeforeShrink), nameof(PropertyGridResources.pgnBeforeShrink), nameof(PropertyGridResources.pgdBeforeShrink), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder BeforeShrink { get; }
		[UvpProperty(nameof(ShrinkDiameter), nameof(PropertyGridResources.pgnShrinkDiameter), nameof(PropertyGridResources.pgdShrinkDiameter), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder ShrinkDiameter { get; }
		[UvpProperty(nameof(LengthCorrection), nameof(PropertyGridResources.pgnLengthCorrection), nameof(PropertyGridResources.pgdLengthCorrection), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.PERCENT)]
		ValueHolder LengthCorrection { get; }
	}

	/// <summary>
	/// This is the only UvpClass here given UVPEnvironment.None, while its members still set
	/// Environment to Studio. Fuse, light, resistor and splice derive from it and gain these
	/// members along with both platform interfaces.
	/// </summary>
	[UvpClass(nameof(IUVPDOccSpecialComponentBase), "OccSpecialComponentBase", "OccSpecialComponentBase", "Studio", UVPEnvironment.None)]
	public interface IUVPDOccSpecialComponentBase
		: IUVPOccurrence, IUVPLibProperties, IUVPPlatformIdentifiable, IUVPPlatformFunctionProperties
	{
		/// <summary>
		/// AddOnLength, StripLength and CavitySize here use the same keys and unit class as the
		/// pin's members of the same names, but the pin declares them separately since neither
		/// interface inherits the other.
		/// </summary>
		[UvpProperty(nameof(AddOnLength), nameof(PropertyGridResources.pgnAddOnLength), nameof(PropertyGridResources.pgdAddOnLength), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder AddOnLength { get; }
		[UvpProperty(nameof(Size_VH), nameof(PropertyGridResources.pgnSize), nameof(PropertyGridResources.pgdSize), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder Size_VH { get; }
		[UvpProperty(nameof(StripLength), nameof(PropertyGridResources.pgnStripLength), nameof(PropertyGridResources.pgdStripLength), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder StripLength { get; }
		/// <summary>
		/// This is a ValueHolder with UNIT_CLASS.NONE, whereas the pin version of
		/// PreferedPlating is a plain string with no unit class. The two share a name and resource
		/// keys, but a caller cannot treat them as one type.
		/// </summary>
		[UvpProperty(nameof(PreferedPlating), nameof(PropertyGridResources.pgnPreferedPlating), nameof(PropertyGridResources.pgdPreferedPlating), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.NONE)]
		ValueHolder PreferedPlating { get; }
		[UvpProperty(nameof(CavitySize), nameof(PropertyGridResources.pgnCavitySize), nameof(PropertyGridResources.pgdCavitySize), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder CavitySize { get; }
	}

	[UvpClass(nameof(IUVPDOccSplice), "OccSplice", "OccSplice", "Studio", UVPEnvironment.Studio)]
	public interface IUVPDOccSplice
		: IUVPDOccSpecialComponentBase
	{
		/// <summary>
		/// EmbededLength is registered under that exact spelling, so any lookup by name has to use
		/// it.
		/// </summary>
		[UvpProperty(nameof(EmbededLength), nameof(PropertyGridResources.pgnEmbededLength), nameof(PropertyGridResources.pgdEmbededLength), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder EmbededLength { get; }
		[UvpProperty(nameof(SpliceType), nameof(PropertyGridResources.pgnSpliceType), nameof(PropertyGridResources.pgdSpliceType), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		string SpliceType { get; }
	}

	/// <summary>
	/// SuperPin extends IUVPDOccPin, so it has every pin member plus PinCount.
	/// </summary>
	[UvpClass(nameof(IUVPDOccSuperPin), "OccSuperPin", "OccSuperPin", "Studio", UVPEnvironment.Studio)]
	public interface IUVPDOccSuperPin
		: IUVPDOccPin
	{
		[UvpProperty(nameof(PinCount), nameof(PropertyGridResources.pgnPinCount), nameof(PropertyGridResources.pgdPinCount), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid")]
		int PinCount { get; }
	}

	/// <summary>
	/// Twist derives from IUVPDOccBundle and adds only TwistFactor_VH.
	/// </summary>
	[UvpClass(nameof(IUVPDOccTwist), "OccTwist", "OccTwist", "Studio", UVPEnvironment.Studio)]
	public interface IUVPDOccTwist
		: IUVPDOccBundle
	{
		/// <summary>
		/// TwistFactor_VH uses UNIT_CLASS.LENGTH, so it is shown and converted the same
		/// way as the tubing's MinBendRadius_VH.
		/// </summary>
		[UvpProperty(nameof(TwistFactor_VH), nameof(PropertyGridResources.pgnTwistFactor), nameof(PropertyGridResources.pgdTwistFactor), Environment = UVPEnvironment.Studio, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder TwistFactor_VH { get; }
	}
}
