/*
 * Places a terminal strip together with its loose accessories. The strip counts as Placed only
 * once it is flagged placed and no children remain to place; otherwise it stays ReadyToPlace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    class TerminalStripViewModel : ConnectablePartViewModel
    {
        public override void UpdateState(FlexDesigner org)
        {
            if (Flags.Placed && !CanPlaceChildren)
            {
                State = ModelState.Placed;
            }
            else
            {
                State = ModelState.ReadyToPlace;
            }
        }

        public override IEnumerable<DeviceGridViewModelBase> GetAllActiveChildrenForPlace()
        {
            // Keeps only accessory children that are not yet placed, are not placed graphically,
            // and are not blocked for placing.
            return PartViewModelExtensions
                .GetAllValidChildren(this)
                .Where(child => child is AccessoryViewModel &&
				                !child.Flags.Placed &&
				                !child.PlaceAccessoryGraphically &&
				                child.Flags.IsNotBlockedForPlacing);
        }

        /// <summary>
        /// Calls the base class's child list, not the accessory-only filter above, so a placed
        /// strip with any remaining base-level child stays ReadyToPlace.
        /// </summary>
        public override Boolean CanPlaceChildren => base.GetAllActiveChildrenForPlace().Any();
    }
}
