/*
 * Turns core library objects into the matching API wrapper, a subclass of BaseLibraryPart, so that
 * callers get one base type whatever kind of part they hold. One overload chooses the wrapper from
 * a GenericPart's category enum. The other chooses it from the runtime class of a LibEntity. Both
 * return null for null input and throw IncorrectPartTypeException for anything they do not map.
 * The class holds no state, so any instance gives the same results and calls need no set order.
 */
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using GenericPart = QUADATO.Harness.Core.Library.GenericPart;

namespace QUADATO.Harness.API.Internal.Factories
{
    /// <summary>
    /// Stateless factory with no fields. When a new part kind is added, both switches need a
    /// matching arm, or that kind will throw in whichever overload lacks it.
    /// </summary>
    internal class LibraryPartsFactory
    {
        #region Internal methods

        /// <summary>
        /// Picks the wrapper from the part's category enum, not from the class of the part object.
        /// For example, a part whose Category.Type is FlatCable becomes a LibRibbonCable, and one
        /// typed Applicator becomes a LibCrimpApplicator.
        /// </summary>
        internal BaseLibraryPart GetApiLibraryPart(GenericPart part)
        {
            // The null-conditional short-circuits the whole chain only when part is null, which
            // gives the null arm. A non-null part with a null Category throws
            // NullReferenceException before any arm is tested. Enum values without an arm,
            // including undefined integer values cast to CategoryType, fall through to the
            // exception.
            return part?.Category.Type switch
            {
                null => null,
                CategoryType.LeadingPart => new LibLeadingPart(part),
                CategoryType.Clip => new LibClip(part),
                CategoryType.Grommet => new LibGrommet(part),
                CategoryType.Wire => new LibWire(part),
                CategoryType.Connector => new LibConnector(part),
                CategoryType.Terminal => new LibTerminal(part),
                CategoryType.ConnectableObject => new LibConnectableObject(part),
                CategoryType.SensorSwitchPushbutton => new LibSensorSwitchPushbutton(part),
                CategoryType.RelayContactor => new LibRelayContactor(part),
                CategoryType.SignalDevice => new LibSignalDevice(part),
                CategoryType.Splice => new LibSplice(part),
                CategoryType.Capacitor => new LibCapacitor(part),
                CategoryType.Fuse => new LibFuse(part),
                CategoryType.Light => new LibLight(part),
                CategoryType.Resistor => new LibResistor(part),
                CategoryType.Part => new LibPart(part),
                CategoryType.Housing => new LibHousing(part),
                CategoryType.Backshell => new LibBackshell(part),
                CategoryType.Applicator => new LibCrimpApplicator(part),
                CategoryType.WireTerminal => new LibWireTerminal(part),
                CategoryType.Assembly => new LibAssembly(part),
                CategoryType.Device => new LibDevice(part),
                CategoryType.FlatCable => new LibRibbonCable(part),
                CategoryType.Cable => new LibCable(part),
                CategoryType.SurfaceProtection => new LibSurfaceProtection(part),
                CategoryType.BraidedSleeve => new LibBraidedSleeve(part),
                CategoryType.FlexTube => new LibFlexibleTubing(part),
                CategoryType.Loom => new LibLoom(part),
                CategoryType.ShrinkTube => new LibShrinkTubing(part),
                CategoryType.WrapTape => new LibWrapTape(part),
                CategoryType.CavitySeal => new LibCavitySeal(part),
                CategoryType.MultiplePinSeal => new LibMultipleSeal(part),
                CategoryType.CavityPlug => new LibCavityPlug(part),
                CategoryType.CustomAttached => new LibUserDefinedAccessory(part),
                CategoryType.Label => new LibLabel(part),
                CategoryType.Tie => new LibCableTie(part),
                CategoryType.Border => new LibDrawingBorder(part),
                CategoryType.DrawingHeader => new LibDrawingHeader(part),
                CategoryType.Nail => new LibNail(part),
                CategoryType.Symbol2D => new Lib2DSymbol(part),
				CategoryType.WireSymbol => new LibWireSymbol(part),
                _ => throw new IncorrectPartTypeException("Unknown generic part's category type.")
            };
        }

        /// <summary>
        /// Picks the wrapper from the runtime type of the entity. For example, a Grommet_LD
        /// instance becomes a LibGrommet, and a Nail2D becomes a LibNail. An object of a LibEntity
        /// type that has no arm throws rather than returning null.
        /// </summary>
        internal BaseLibraryPart GetApiLibraryPart(LibEntity libEntity)
        {
            // Type-pattern arms are tested from top to bottom, and the first match wins. If one
            // listed entity type derives from another, the derived type's arm must stay above its
            // base type's arm. Otherwise the compiler reports the later arm as unreachable, or
            // instances go to the base wrapper.
            return libEntity switch
            {
                null => null,
                Clip libPart => new LibClip(libPart),
                Grommet_LD libPart => new LibGrommet(libPart),
                LeadingPart libPart => new LibLeadingPart(libPart),
                Wire libPart => new LibWire(libPart),
                Connector libPart => new LibConnector(libPart),
                Terminal libPart => new LibTerminal(libPart),
                ConnectableObject libPart => new LibConnectableObject(libPart),
                SensorSwitchPushbutton libPart => new LibSensorSwitchPushbutton(libPart),
                RelayContactor libPart => new LibRelayContactor(libPart),
                SignalDevice libPart => new LibSignalDevice(libPart),
                Splice libPart => new LibSplice(libPart),
                Capacitor libPart => new LibCapacitor(libPart),
                Fuse libPart => new LibFuse(libPart),
                Light libPart => new LibLight(libPart),
                Resistor libPart => new LibResistor(libPart),
                Housing libPart => new LibHousing(libPart),
                BackShell libPart => new LibBackshell(libPart),
                Part libPart => new LibPart(libPart),
                Device libPart => new LibDevice(libPart),
                Assembly libPart => new LibAssembly(libPart),
                FlatCable libPart => new LibRibbonCable(libPart),
                Cable libPart => new LibCable(libPart),
                SurfaceProtection libPart => new LibSurfaceProtection(libPart),
                BraidedSleeve libPart => new LibBraidedSleeve(libPart),
                FlexTubing libPart => new LibFlexibleTubing(libPart),
                Loom libPart => new LibLoom(libPart),
                ShrinkTubing libPart => new LibShrinkTubing(libPart),
                WrapTape libPart => new LibWrapTape(libPart),
                CavitySeal libPart => new LibCavitySeal(libPart),
                MultiplePinCavitySeal libPart => new LibMultipleSeal(libPart),
                CavityPlug libPart => new LibCavityPlug(libPart),
                CustomAttachedPart libPart => new LibUserDefinedAccessory(libPart),
                Label libPart => new LibLabel(libPart),
                Tie libPart => new LibCableTie(libPart),
                Applicator libPart => new LibCrimpApplicator(libPart),
                WireTerminal libPart => new LibWireTerminal(libPart),
                DrawingBorder libPart => new LibDrawingBorder(libPart),
                DrawingHeader libPart => new LibDrawingHeader(libPart),
                Nail2D libPart => new LibNail(libPart),
                Symbol2D libPart => new Lib2DSymbol(libPart),
                WireSymbol2D libPart => new LibWireSymbol(libPart),
                _ => throw new IncorrectPartTypeException("Unknown type of LibEntity.")
            };
        }

        #endregion
    }
}
