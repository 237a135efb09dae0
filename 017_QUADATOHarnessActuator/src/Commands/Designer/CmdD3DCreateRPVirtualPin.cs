/*
 * Adds virtual pins to a rapid-prototype occurrence that carries virtual pins, through the
 * HaveVirtualPin relation. The pin count comes from the constructor. The carrier creates the pins
 * itself, either from a list of pin IDs set beforehand through PinNames or with no arguments. A
 * selected connector is redirected to its SuperPin before it is used as the parent.
 */
using System.Collections.Generic;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;


namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DCreateRPVirtualPin : CmdD3DCreateOccurrence<OccVirtualPin>
    {
        /// <summary>
        /// Stays null unless PinNames is assigned; there is no getter, so only CreateOccurrence
        /// reads it.
        /// </summary>
        private List<PinID> _pinNames;

        public List<PinID> PinNames
        {
            set
            {
                _pinNames = value;
            }
        }

        public CmdD3DCreateRPVirtualPin(FlexDesigner designer, BaseOccurrence parentPin, int count)
            : base(designer, parentPin, RelationType.HaveVirtualPin, RelationActionDefaults.VirtualPin, true, count)
        {
        }

        protected override OccVirtualPin CreateOccurrence()
        {
            // Returns null rather than throwing when the parent cannot carry virtual pins.
            if (!Utils.ObjectIs<IVirtualPinCarrierRP>(_parentOcc))
                return null;
            // Pin IDs supplied through PinNames are handed to the carrier; otherwise the
            // parameterless overload is used.
            if (_pinNames.IsNotNullOrEmpty())
                return ((IVirtualPinCarrierRP)_parentOcc).CreateVirtualPin(_pinNames);
            return ((IVirtualPinCarrierRP)_parentOcc).CreateVirtualPin();
        }

        protected override bool TestConditions()
        {
            return TestParent(_parentOcc);
        }

        public static BaseOccurrence GetOccOfAcceptableType(BaseOccurrence bo)
        {
            if (Utils.ObjectIs<IVirtualPinCarrierRP>(bo))
                return bo;
            // A connector is not a carrier itself, so its SuperPin is used as the parent instead.
            if(Utils.ObjectIs<OccConnector>(bo))
                return ((OccConnector)bo).SuperPin;

            return null;
        }

        public static bool TestParent(BaseOccurrence parent)
        {
            if (!Utils.ObjectIs<IVirtualPinCarrierRP>(parent))
                return false;
            // A parent that can carry virtual pins still fails this check unless its
            // RapidPrototype flag is set.
            return parent.RapidPrototype;
        }
    }
}
