/*
 * Holds pin helpers and data types: an extension that builds a pin key string from the first PinID
 * of a sequence, and classes marked for the persistence serializer. SuperPinInfo groups a
 * PinInfoList under an ID, a name, two flags and a color, and forwards its counts to that list.
 * PinInfoAssembly pairs a pin with the name and ID of the assembly member it belongs to, and flags
 * whether it is a super pin or a virtual pin.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using MathLib=QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Extensions;

namespace QUADATO.Harness.Core.LibEntities
{
    public static class PinIdListExtensions
    {
        /// <summary>
        /// Uses only the first PinID and ignores the rest. Writes designation, plug index,
        /// contact/coil index and level, each followed by the separator: designation A, plug 2,
        /// index 0 and level 1 with separator "." give "A.2.0.1.". Empty input gives an empty
        /// string.
        /// </summary>
        public static string ComposeUniqueStringWithoutCpd(this IEnumerable<PinID> pinIds)
        {
            // ToList enumerates a lazy sequence only once, for both the count check and First.
            var items = pinIds.ToList();
            if (items.Count == 0) return string.Empty;

            var first = items.First();
            var level = first.Level;
            var plugdtindex = first.PlugDt;
            var index = first.ContactCoilIndex;
            var terminalpinstd = first.TerminalPinDesignation;

            var builder = new StringBuilder();
            var separator = Settings.Settings.Common.FullPinNameSeparator;
            builder.Append(terminalpinstd).Append(separator).Append(plugdtindex).Append(separator).Append(index).Append(separator).Append(level).Append(separator);
            return builder.ToString();
        }
    }

    [QUADATO.Harness.Common.Persistence.SerializedClass("superpininfo")]
    public class SuperPinInfo
    {
        #region Fields

        [QUADATO.Harness.Common.Persistence.Serialized("id", true)]
        public string ID;

        [QUADATO.Harness.Common.Persistence.Serialized("pins")]
        public PinInfoList Pins;

        [QUADATO.Harness.Common.Persistence.Serialized("name", true)]
        public string Name;

        [QUADATO.Harness.Common.Persistence.Serialized("fl", true)]
        public bool Flat;

        [QUADATO.Harness.Common.Persistence.Serialized("cl", true)]
        public bool InLinePin;

        /// <summary>
        /// No constructor sets this, so it keeps its type's default value until Color is assigned.
        /// </summary>
        [QUADATO.Harness.Common.Persistence.Serialized("clr")]
        protected QUADATO.Harness.MathLib.Styling.FlexColor _color;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Delegates with empty ID and name, so Pins starts as an empty list rather than null.
        /// </summary>
        public SuperPinInfo() : this("", "") { }
        public SuperPinInfo(string id, string name)
        {
            ID = id;
            Pins = new PinInfoList();
            Name = name;
        }

        #endregion Constructors

        #region Public Properties
        
        public int Count
        {
            get { return Pins.Count; }
        }

        public int ConnectionPointsCountEnabled
        {
            get { return Pins.ConnectionPointsCountEnabled; }
        }

        public int ConnectionPointsCount
        {
            get { return Pins.ConnectionPointsCount; }
        }
        #endregion Public Properties
        #region Public Methods

        /// <summary>
        /// Resets ID, name and pins, but leaves Flat, InLinePin and the color unchanged.
        /// </summary>
        public void Clear()
        {
            ID = "";
            Pins.Clear();
            Name = "";
        }

        #endregion Public Methods

        #region Properties
        public QUADATO.Harness.MathLib.Styling.FlexColor Color
        {
            get { return _color; }
            set { _color = value; }
        }
        #endregion
    }

    [QUADATO.Harness.Common.Persistence.SerializedClass("pininfoasm")]
    public class PinInfoAssembly
    {
        #region Fields
        [QUADATO.Harness.Common.Persistence.Serialized("pin")]
        public readonly PinInfo Pin;

        [QUADATO.Harness.Common.Persistence.Serialized("asmmbnm")]
        public readonly string AssemblyMemberName;

        [QUADATO.Harness.Common.Persistence.Serialized("asmmbid")]
        public readonly string AssemblyMemberID;

        [QUADATO.Harness.Common.Persistence.Serialized("sp")]
        public readonly bool IsSuperPin;

        [QUADATO.Harness.Common.Persistence.Serialized("vp")]
        public readonly bool IsVirtualPin;
        #endregion
        #region Constructors

        /// <summary>
        /// The fields are readonly, so values come only from the five-argument constructor; this
        /// one leaves all of them at their defaults.
        /// </summary>
        public PinInfoAssembly()
        {
        }

        public PinInfoAssembly(PinInfo pin, string assemblyMemberName, string assemblyMemberId, bool isSuperPin, bool isVirtualPin)
        {
            Pin = pin;
            AssemblyMemberName = assemblyMemberName;
            AssemblyMemberID = assemblyMemberId;
            IsSuperPin = isSuperPin;
            IsVirtualPin = isVirtualPin;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Joins member name and pin name with a dot, for example member X1 and pin 3 give "X1.3".
        /// </summary>
        public override string ToString()
        {
            return AssemblyMemberName + "." + Pin.Name;
        }
        #endregion
    }
}
