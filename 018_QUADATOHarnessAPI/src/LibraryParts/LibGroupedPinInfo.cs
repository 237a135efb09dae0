using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Library superpin information.
    /// </summary>
    public class LibGroupedPinInfo
    {
        /// <summary>
        /// Gets true if the grouped pins are provided in ribbon format, false otherwise.
        /// </summary>
        /// <value>
        /// Returns true if ribbon, false otherwise.
        /// </value>
        public BooleanProperty IsRibbon { get; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets if the grouped pins are provided in an inline configuration, false otherwise.
        /// </summary>
        /// <value>
        /// Returns true if inline, false otherwise.
        /// </value>
        public BooleanProperty IsInline { get; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public TextProperty Name { get; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the pins.
        /// </summary>
        /// <value>
        /// The pins.
        /// </value>
        public List<LibPinInfo> VirtualPins { get; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the count of the grouped (virtual) pins. 
        /// Note that when pin values are edited in a 3d environment (ie. in- or appointment dialog), pin values and vitual pin count are modified as a result.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        public UnsignedIntegerProperty VirtualPinsCount { get; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the maximum connectable pin count.
        /// </summary>
        /// <value>
        /// The count of the connection points enabled.
        /// </value>
        public UnsignedIntegerProperty ConnectionPointsCountEnabled { get; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the maximum connectable pin count.
        /// </summary>
        /// <value>
        /// The count of the connection points.
        /// </value>
        public UnsignedIntegerProperty ConnectionPointsCount { get; }

        //---------------------------------------------------------------------
        internal LibGroupedPinInfo(SuperPinInfo pinInfo, BaseLibConnectableObject parent)
        {
            // The flat flag from the superpin is exposed as IsRibbon.
            IsRibbon = pinInfo.Flat;
            IsInline = pinInfo.InLinePin;
            Name = pinInfo.Name;
            // The counts are cast to uint, so a negative source count would wrap to a large
            // unsigned value rather than raise an error.
            VirtualPinsCount = (uint)pinInfo.Count;
            ConnectionPointsCountEnabled = (uint)pinInfo.ConnectionPointsCountEnabled;
            ConnectionPointsCount = (uint)pinInfo.ConnectionPointsCount;
            // A new list is built here, so these pin info objects are separate instances from
            // those in the parent's Pins, even when they describe the same pins.
            VirtualPins = new List<LibPinInfo>(pinInfo.Pins.Select(p => new LibPinInfo(p, parent)));
        }
    }
}
