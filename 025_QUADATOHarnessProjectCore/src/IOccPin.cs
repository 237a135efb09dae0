/*
 * Declares the pin occurrence contract. A pin carries graphics data (PinInfo, Color), a set of
 * possible parent objects, length and size data, option flags, and getters for the seal, plug,
 * terminal and wires attached to it. PinInfo can be derived from a PinBaseEnt through GetPinInfo
 * or assigned directly. Lengths and sizes appear twice: as Get methods returning Property and as
 * ValueHolder properties.
 */
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore
{
    [EProjectGen, ESchemaEntity(QUADATO.Harness.Data.EntityCustomization.htOCCPIN, true, false)]
    public interface IOccPin :
            IDesignerOccurrence
        #region User Code Pin
    {
        #region Additional Entity Properties and Methods

        #region Customized PinInfo for graphics from the connector list pin
        /// <summary>
        /// Settable, so it can hold a value other than the one GetPinInfo returns for a given
        /// PinBaseEnt.
        /// </summary>
        PinInfo PinInfo { get; set; }
        /// <summary>
        /// Grabbing PinInfo from the connector list pin
        /// </summary>
        /// <param name="cnnBase">connector with list of pins</param>
        PinInfo GetPinInfo(QUADATO.Harness.Core.LibEntities.PinBaseEnt cnnBase);
        #endregion
        #region Different Parent objects (depends of Pin configuration and linked pins)
        /// <summary>
        /// The parent is offered through four separately typed accessors; PinParentPart below gives
        /// it as a plain BaseOccurrence instead.
        /// </summary>
        QUADATO.Harness.ProjectCore.Occurrences.Designer.OccConnector Connector { get; }
        QUADATO.Harness.ProjectCore.Occurrences.Designer.OccSpecialComponentBase SpecialComponent { get; }
        QUADATO.Harness.ProjectCore.Occurrences.Designer.OccSuperPin SuperPin { get; }
        QUADATO.Harness.ProjectCore.Occurrences.Designer.OccConnectionPin ConnectionPin { get; }
        #endregion
        #region Color
        QUADATO.Harness.MathLib.Styling.FlexColor Color { get; set; }
        #endregion
        #region Lenghts and Sizes
        /// <summary>
        /// These return Property, while CavitySize, AddOnLength and StripLength further down return
        /// ValueHolder for the same quantities.
        /// </summary>
        QUADATO.Harness.Core.Props.Property GetAddOnLength();
        QUADATO.Harness.Core.Props.Property GetCavitySize();
        QUADATO.Harness.Core.Props.Property GetPinStripLength();
        #endregion
        #region Parent and Metaobject
        QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence PinParentPart { get; }
        /// <summary>
        /// MetaPin returns another IOccPin, so a pin refers to its meta object through the same
        /// contract.
        /// </summary>
        IOccPin MetaPin { get; }
        #endregion
        #region Pin Options
        /// <summary>
        /// The options exist both as separate bools and as the combined PinOptions value in
        /// Options; the interface does not tie the two forms together, so keeping them in step is
        /// up to the implementation.
        /// </summary>
        bool MultiWireTerminal { get; set; }
        bool SealRequired { get; set; }
        bool WireTerminalRequired { get; set; }
        bool TerminalOnPinRequired { get; set; }
        bool PlugRequired { get; set; }
        PinOptions Options { get; set; }
        bool Customized { get; set; }
        #endregion
        #region Getters of additional BOM Parts
        /// <summary>
        /// The seal and plug getters return concrete Designer classes, while the terminal and wires
        /// come back as IOccTerminal and IOccWire.
        /// </summary>
        QUADATO.Harness.ProjectCore.Occurrences.Designer.OccCavitySeal GetCavitySeal();
        QUADATO.Harness.ProjectCore.Occurrences.Designer.OccCavityPlug GetCavityPlug();
        IOccTerminal GetTerminalOnPin();
        IEnumerable<IOccWire> GetConnectedWires();
        #endregion
        #region Connected
        bool Connected { get; }
        ValueHolder CavitySize { get; }
        QUADATO.Harness.Core.Props.ValueHolder AddOnLength { get; }
        #endregion
        #region Strip length
        ValueHolder StripLength { get; }
        #endregion
        #endregion
    }
    #endregion User Code Pin
}
