using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.MathLib.Attributes;

namespace QUADATO.Harness.Core.LibEntities
{
	/// <summary>Types of categories (partly deprecated - use IsA() living in Category.CategoryType!)</summary>
	public enum CategoryType
	{
		/// <summary>
		/// Most members are single bits, but Loop and the Backshell-based members reuse low bits.
		/// Bits 20 and 25 hold EXTERNAL and PROJECT (appended); no single bit below 30 is free now.
		/// </summary>
		None = 0,
		/// <summary>
		/// Part is bit 0, so every value built as Backshell plus an odd number also contains the
		/// Part bit.
		/// </summary>
		Part = 1 << 0, // 0000 0000 0000 0000 0000 0000 0000 0001 govern a cavity or several cavities. They are used to occupy the volume for the connection system analysis, to create a 2D symbol and to project the occupied volume. This volume is automatically updated by the cavity manager.
		Connector = 1 << 1, // 0000 0000 0000 0000 0000 0000 0000 0010 Configured or configurable objects, with cavities and optional pinning into the cavities
		Wire = 1 << 2, // 0000 0000 0000 0000 0000 0000 0000 0100 Anonymous wire, conductor, the cross section is based upon the connection system utilized
		Splice = 1 << 3, // 0000 0000 0000 0000 0000 0000 0000 1000 Wire splice
		Cable = 1 << 4, // 0000 0000 0000 0000 0000 0000 0001 0000 Named cable (bundle of wires, all having the same core size and the same type of terminals attached)
		/// <summary>
		/// LeadingPart is bit 15 (0x8000), listed out of order. A new single-bit member must avoid
		/// every bit already used here.
		/// </summary>
		LeadingPart = 1 << 15, // 0000 0000 0000 0000 1000 0000 0000 0000
		Tie = 1 << 8, // 0000 0000 0000 0000 0000 0001 0000 0000 Item used to fix bundles, cables, harnesses to each other or to other objects
		SurfaceProtection = 1 << 5, // 0000 0000 0000 0000 0000 0000 0010 0000 Tape used for protecting and isolating a group of cables
		FlexTube = 1 << 6, // 0000 0000 0000 0000 0000 0000 0100 0000 // Tubing used for protecting a group of cables
		WrapTape = 1 << 7, // 0000 0000 0000 0000 0000 0000 1000 0000 Tape used for protecting and isolating a group of cables
		Loom = 1 << 9, // 0000 0000 0000 0000 0000 0010 0000 0000 Flexible tubing used for protecting and supporting a group of cables
		WireTerminal = 1 << 10, // 0000 0000 0000 0000 0000 0100 0000 0000 Terminals used both for wires and cables
		Label = 1 << 11, // 0000 0000 0000 0000 0000 1000 0000 0000 Label flags for making cables identifiable in manufacturing documents
		CavityPlug = 1 << 12, // 0000 0000 0000 0000 0001 0000 0000 0000 Cavity plug to be used for sealing an unused cavity
		CavitySeal = 1 << 13, // 0000 0000 0000 0000 0010 0000 0000 0000 Cavity seal inserted for sealing unused cavities in cut portions of wiring harnesses - especially used in automotive segment
		CustomAttached = 1 << 14, // 0000 0000 0000 0000 0100 0000 0000 0000 Custom attached stuff
		Symbol2D = 1 << 16, // 0000 0000 0000 0001 0000 0000 0000 0000
		DrawingHeader = 1 << 17, // 0000 0000 0000 0010 0000 0000 0000 0000
		Border = 1 << 18, // 0000 0000 0000 0100 0000 0000 0000 0000
		Assembly = 1 << 19, // 0000 0000 0000 1000 0000 0000 0000 0000
		// Appended for 025's import of outside files into the project library: an imported image/drawing
		// (category "__import__").
		EXTERNAL = 1 << 20, // 0000 0000 0001 0000 0000 0000 0000 0000
		BraidedSleeve = 1 << 21, // 0000 0000 0010 0000 0000 0000 0000 0000
		ShrinkTube = 1 << 22, // 0000 0000 0100 0000 0000 0000 0000 0000
		Nail = 1 << 23, // 0000 0000 1000 0000 0000 0000 0000 0000
		Device = 1 << 24, // 0000 0001 0000 0000 0000 0000 0000 0000
		// Appended for 025's import of a 3D model as a part that lives only in the project (category "__import__").
		PROJECT = 1 << 25, // 0000 0010 0000 0000 0000 0000 0000 0000
		Housing = 1 << 26, // 0000 0100 0000 0000 0000 0000 0000 0000
		Grommet = 1 << 27, // 0000 1000 0000 0000 0000 0000 0000 0000
		/// <summary>
		/// Loop is 0x08000001, which is Grommet plus Part. A mask test for Grommet or Part also
		/// matches Loop.
		/// </summary>
		Loop = 1 << 27 | Part, // 0000 1000 0000 0000 0000 0000 0000 0001
		Clip = 1 << 28, // 0001 0000 0000 0000 0000 0000 0000 0000
		Backshell = 1 << 29, // 0010 0000 0000 0000 0000 0000 0000 0000
		/// <summary>
		/// From here on, values count up from Backshell (0x20000001 upward) and are not new bits.
		/// Applicator = Backshell|Part and Terminal = Backshell|Splice|Part, so compare these by
		/// equality, not by mask.
		/// </summary>
		Applicator = Backshell + 1, // 0010 0000 0000 0000 0000 0000 0000 0001
		FlatCable = Backshell + 2, // 0010 0000 0000 0000 0000 0000 0000 0010
		Image = Backshell + 3, // 0010 0000 0000 0000 0000 0000 0000 0011
		MultiplePinSeal = Backshell + 4, // 0010 0000 0000 0000 0000 0000 0000 0100
		Uncategorized = Backshell + 5, // 0010 0000 0000 0000 0000 0000 0000 0101
		WireSymbol = Backshell + 6, // 0010 0000 0000 0000 0000 0000 0000 0110
		Material = Backshell + 7, // 0010 0000 0000 0000 0000 0000 0000 0111
		Pattern = Backshell + 8, // 0010 0000 0000 0000 0000 0000 0000 1000
		Terminal = Backshell + 9, // 0010 0000 0000 0000 0000 0000 0000 1001
		ConnectableObject = Backshell + 10, // 0010 0000 0000 0000 0000 0000 0000 1010
		Fuse = Backshell + 11, // 0010 0000 0000 0000 0000 0000 0000 1011
		Light = Backshell + 12, // 0010 0000 0000 0000 0000 0000 0000 1100
		Capacitor = Backshell + 13, // 0010 0000 0000 0000 0000 0000 0000 1101
		Resistor = Backshell + 14, // 0010 0000 0000 0000 0000 0000 0000 1110
		AccessoryList = Backshell + 15,
		NonExistent = Backshell + 16, // category used only internally for defining different behavior
		SensorSwitchPushbutton = Backshell + 17,
		RelayContactor = Backshell + 18,
		/// <summary>
		/// The counter ends at Backshell+19 = 0x20000013. The next member would be Backshell+20.
		/// </summary>
		SignalDevice = Backshell + 19,
		// Appended (the platform's accessory categories that 021's import panel places; no member above
		// means them), counting on from Backshell+20.
		Cover = Backshell + 20,
		Classification = Backshell + 21,
		Pottingmaterial = Backshell + 22,
		Tab = Backshell + 23,
		Shieldingmaterial = Backshell + 24,
		Pltshieldingmaterial = Backshell + 25,
		Adjusting = Backshell + 26,
		JunctionAccessory = Backshell + 27,
		// Appended for 019's library import and upgrade: a sub-assembly, an object of the PDM system, a function
		// template of the electrical master data.
		LambdaSub = Backshell + 28,
		WindchillObject = Backshell + 29,
		FuncTemplate = Backshell + 30,
		// Appended for 017's StudioCMDFactory.GetOccType (occurrence kinds placed from the library that no member
		// above means): a broken wire, an internal part and group, a device keep-out zone, a colour band.
		BrokenWire = Backshell + 31,
		InternalPart = Backshell + 32,
		InternalGroup = Backshell + 33,
		KeepOutZone = Backshell + 34,
		ColorBand = Backshell + 35,
	}
}
