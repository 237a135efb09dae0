/*
 * Wraps native data-model handles as managed objects: named 3D point mates, and Function
 * subclasses for terminals, bus terminals, cables, harnesses, PLCs, plugs, plug strips and
 * shields, plus a terminal accessory article reference. Constructors hand native pointers to their
 * base classes, and the handle constructors of Cable, Harness, Plug, PlugStrip and Shield check
 * the handle's category with testCategory before keeping it. Every Dispose override runs the
 * class's own release step and then calls base.Dispose inside a finally, so the base cleanup still
 * runs if that step throws. Cable, PLC, Plug and PlugStrip create their property list the first
 * time it is asked for and keep it in the inherited properties field. Terminal.Bridge sums up a
 * set of BridgeInfo segments, and TerminalStripCache takes a static lock when it is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Threading;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.MasterData;
using Quadato.DorvaLix.DataModel.EObjects;
using Quadato.DorvaLix.DataModel.E3D;

namespace Quadato.DorvaLix.DataModel.E3D {
    /// <summary>
    /// A point mate whose name is read and written as an Enums.Name value, stored in the underlying
    /// name as the text "RP" followed by the member's integer value.
    /// </summary>
    public class BasePointMate : PointMate
    {
        /// <summary>
        /// Hands the native mate pointer and the source placement straight to PointMate. This class
        /// adds no state of its own.
        /// </summary>
        internal unsafe BasePointMate(InternalMatePointer * pMate, Placement3D pSource) :
            base(pMate, pSource) {
        }

        public BasePointMate() {
        }

        /// <summary>
        /// Turns the stored mate name into an enum value and back. Reading "RP5" yields
        /// FrameProfileUpLeftFront, whose value is 5. Setting UserSupplementaryPoint1 stores
        /// "RP25". Any name that does not start with "RP", or whose remainder does not parse, reads
        /// as Undefined.
        /// </summary>
        public BasePointMate.Enums.Name NameEnumerated {
            get {
                string strUnmanaged = Name;
                if (strUnmanaged.StartsWith("RP")) {
                    // Replace removes every "RP" in the string, not just the leading one, so
                    // "RPRP7" becomes "7" and then parses as 7.
                    strUnmanaged = strUnmanaged.Replace("RP", "");

                    BasePointMate.Enums.Name result = BasePointMate.Enums.Name.Undefined;
                    // Enum.TryParse accepts numeric text and member names, so both "RP5" and
                    // "RPFrameProfileUpLeftFront" give FrameProfileUpLeftFront. A number with no
                    // declared member, such as "RP200", still parses and is returned as that raw
                    // value.
                    if (Enum.TryParse(strUnmanaged, out result))
                        return result;
                }

                return Enums.Name.Undefined;
            }
            set {
                // The setter always writes the integer form, never the member name. Values read
                // back from numeric names therefore depend on the enum keeping its current order.
                string strUnmanaged = "RP";
                setNameOfMate(strUnmanaged + ((int)value).ToString());
            }
        }

        public class Enums
        {
            public Enums() {
            }

            /// <summary>
            /// The members take implicit values starting at 0. Undefined is 0, the FrameProfile
            /// points are 1 to 8, HousingExterior 9 to 16, HousingInterior 17 to 24, and
            /// UserSupplementaryPoint1 to 100 are 25 to 124. Inserting or reordering members
            /// changes which member an existing "RP" name resolves to.
            /// </summary>
            public enum Name
            {
                Undefined,
                FrameProfileDownLeftFront,
                FrameProfileDownLeftRear,
                FrameProfileDownRightFront,
                FrameProfileDownRightRear,
                FrameProfileUpLeftFront,
                FrameProfileUpLeftRear,
                FrameProfileUpRightFront,
                FrameProfileUpRightRear,
                HousingExteriorDownLeftFront,
                HousingExteriorDownLeftRear,
                HousingExteriorDownRightFront,
                HousingExteriorDownRightRear,
                HousingExteriorUpLeftFront,
                HousingExteriorUpLeftRear,
                HousingExteriorUpRightFront,
                HousingExteriorUpRightRear,
                HousingInteriorDownLeftFront,
                HousingInteriorDownLeftRear,
                HousingInteriorDownRightFront,
                HousingInteriorDownRightRear,
                HousingInteriorUpLeftFront,
                HousingInteriorUpLeftRear,
                HousingInteriorUpRightFront,
                HousingInteriorUpRightRear,
                /// <summary>
                /// UserSupplementaryPointN has the value 24 + N, so this member is 25 and
                /// UserSupplementaryPoint100 is 124.
                /// </summary>
                UserSupplementaryPoint1,
                UserSupplementaryPoint2,
                UserSupplementaryPoint3,
                UserSupplementaryPoint4,
                UserSupplementaryPoint5,
                UserSupplementaryPoint6,
                UserSupplementaryPoint7,
                UserSupplementaryPoint8,
                UserSupplementaryPoint9,
                UserSupplementaryPoint10,
                UserSupplementaryPoint11,
                UserSupplementaryPoint12,
                UserSupplementaryPoint13,
                UserSupplementaryPoint14,
                UserSupplementaryPoint15,
                UserSupplementaryPoint16,
                UserSupplementaryPoint17,
                UserSupplementaryPoint18,
                UserSupplementaryPoint19,
                UserSupplementaryPoint20,
                UserSupplementaryPoint21,
                UserSupplementaryPoint22,
                UserSupplementaryPoint23,
                UserSupplementaryPoint24,
                UserSupplementaryPoint25,
                UserSupplementaryPoint26,
                UserSupplementaryPoint27,
                UserSupplementaryPoint28,
                UserSupplementaryPoint29,
                UserSupplementaryPoint30,
                UserSupplementaryPoint31,
                UserSupplementaryPoint32,
                UserSupplementaryPoint33,
                UserSupplementaryPoint34,
                UserSupplementaryPoint35,
                UserSupplementaryPoint36,
                UserSupplementaryPoint37,
                UserSupplementaryPoint38,
                UserSupplementaryPoint39,
                UserSupplementaryPoint40,
                UserSupplementaryPoint41,
                UserSupplementaryPoint42,
                UserSupplementaryPoint43,
                UserSupplementaryPoint44,
                UserSupplementaryPoint45,
                UserSupplementaryPoint46,
                UserSupplementaryPoint47,
                UserSupplementaryPoint48,
                UserSupplementaryPoint49,
                UserSupplementaryPoint50,
                UserSupplementaryPoint51,
                UserSupplementaryPoint52,
                UserSupplementaryPoint53,
                UserSupplementaryPoint54,
                UserSupplementaryPoint55,
                UserSupplementaryPoint56,
                UserSupplementaryPoint57,
                UserSupplementaryPoint58,
                UserSupplementaryPoint59,
                UserSupplementaryPoint60,
                UserSupplementaryPoint61,
                UserSupplementaryPoint62,
                UserSupplementaryPoint63,
                UserSupplementaryPoint64,
                UserSupplementaryPoint65,
                UserSupplementaryPoint66,
                UserSupplementaryPoint67,
                UserSupplementaryPoint68,
                UserSupplementaryPoint69,
                UserSupplementaryPoint70,
                UserSupplementaryPoint71,
                UserSupplementaryPoint72,
                UserSupplementaryPoint73,
                UserSupplementaryPoint74,
                UserSupplementaryPoint75,
                UserSupplementaryPoint76,
                UserSupplementaryPoint77,
                UserSupplementaryPoint78,
                UserSupplementaryPoint79,
                UserSupplementaryPoint80,
                UserSupplementaryPoint81,
                UserSupplementaryPoint82,
                UserSupplementaryPoint83,
                UserSupplementaryPoint84,
                UserSupplementaryPoint85,
                UserSupplementaryPoint86,
                UserSupplementaryPoint87,
                UserSupplementaryPoint88,
                UserSupplementaryPoint89,
                UserSupplementaryPoint90,
                UserSupplementaryPoint91,
                UserSupplementaryPoint92,
                UserSupplementaryPoint93,
                UserSupplementaryPoint94,
                UserSupplementaryPoint95,
                UserSupplementaryPoint96,
                UserSupplementaryPoint97,
                UserSupplementaryPoint98,
                UserSupplementaryPoint99,
                UserSupplementaryPoint100,
            }
        }
    }

    /// <summary>
    /// A point mate with no behaviour beyond PointMate. Both constructors only forward to the base.
    /// </summary>
    public class PlacementAreaPointMate : PointMate
    {
        internal unsafe PlacementAreaPointMate(InternalMatePointer * pMate, Placement3D pSource) :
            base(pMate, pSource) {
        }

        public PlacementAreaPointMate() {
        }
    }
}

namespace Quadato.DorvaLix.DataModel.EObjects {

    public partial class Terminal : Function
    {
        /// <summary>
        /// Returns the value of Module1.uoa() unchanged. The other classes here implement
        /// getStaticTypeId with the same call.
        /// </summary>
        internal static ushort getStaticTypeId() {
            return Module1.uoa();
        }

        /// <summary>
        /// Builds a terminal from a native function template, passing every argument through to
        /// Function unchanged.
        /// </summary>
        internal unsafe Terminal(
          DMFunctionTemplate* hTmplt,
          ushort* dbID,
          BaseHandle* hTemplateSourceFunc,
          ushort nTemplateIndex,
          bool bReadOnly)
          : base(hTmplt, dbID, hTemplateSourceFunc, nTemplateIndex, bReadOnly) {
        }

        /// <summary>
        /// Passes null to the Function constructor, so no native handle is attached at construction
        /// time.
        /// </summary>
        public unsafe Terminal()
          : base(null) {
        }

        private void ReleaseManaged() {
        }

        private void ReleaseUnmanaged() {
        }

        /// <summary>
        /// Overridden only to forward: the category comes from Function.
        /// </summary>
        public override Function.Enums.Category Category {
            get {
                return base.Category;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property has been deprecated. Please use Bridges property instead.")]
        public Terminal.Bridge[] MultiLevelBridges {
            get {
                return Bridges;
            }
        }

        /// <summary>
        /// A terminal that is not the main terminal of its block reports that block's main terminal
        /// as its parent. If it is the main terminal, or no main terminal is found (null), the
        /// inherited parent is used instead.
        /// </summary>
        public override Function ParentFunction {
            get
            {
                if (!IsMainTerminal) {
                    Terminal mainTerm = checkTerminalBlock_GetMainTerm();
                    if (mainTerm != null)
                        return mainTerm;
                }

                return base.ParentFunction;
            }
        }

        /// <summary>
        /// The attribute lets this method's exception handling see corrupted-state exceptions
        /// raised from native code. Because base.Dispose sits in a finally, the base cleanup runs
        /// with the same disposing flag even if the release step throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    ReleaseManaged();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                try {
                    ReleaseUnmanaged();
                }
                finally {
                    base.Dispose(false);
                }
            }
        }

        public partial class Bridge
        {
            /// <summary>
            /// The terminal the bridge was built from.
            /// </summary>
            public Terminal Term;
            /// <summary>
            /// The segments of the bridge. Terminals, Type and Kind are all computed from this
            /// array each time they are read.
            /// </summary>
            public Terminal.Bridge.BridgeInfo[] BridgeSegments;
            /// <summary>
            /// Both constructors assign this field the same array as BridgeSegments, so element
            /// changes show through either field until one of them is reassigned.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [Obsolete("This property has been deprecated. Please use BridgeSegments instead.")]
            public Terminal.Bridge.BridgeInfo[] Bridges;
            /// <summary>
            /// Set only by the constructors, and read through IsVertical.
            /// </summary>
            private bool _bIsVertical;

            /// <summary>
            /// Lists each bridged terminal once, in the order it first appears. Segments bridging
            /// A, B, A give [A, B]. A null segment array gives an empty array rather than null.
            /// </summary>
            public Terminal[] Terminals {
                get {
                    if (BridgeSegments == null)
                        return new Terminal[0];

                    List<Terminal> terminalList = new List<Terminal>();
                    for (int index = 0; index < BridgeSegments.Length; ++index) {
                        // Duplicates are detected with List.Contains, which uses the terminals'
                        // Equals.
                        if (!terminalList.Contains(BridgeSegments[index].BridgedTerminal))
                            terminalList.Add(BridgeSegments[index].BridgedTerminal);
                    }

                    return terminalList.ToArray();
                }
            }

            /// <summary>
            /// Returns the type shared by all segments, or -1 when the array is null, empty or
            /// mixed. For example, segment types {2, 2} give 2, while {2, 2, 3} give -1 as soon as
            /// the third segment is compared.
            /// </summary>
            public int Type {
                get {
                    if (BridgeSegments != null) {
                        int length = BridgeSegments.Length;
                        if (length != 0) {
                            int type = BridgeSegments[0].Type;
                            for (int index = 1; index < length; ++index) {
                                if (BridgeSegments[index].Type != type)
                                    return -1;
                            }

                            return type;
                        }
                    }

                    return -1;
                }
            }

            /// <summary>
            /// Works like Type but for Kinds: if any segment's kind differs from the first, or
            /// there are no segments, the result is Undetermined.
            /// </summary>
            public Terminal.Bridge.Kinds Kind {
                get {
                    if (BridgeSegments != null) {
                        int length = BridgeSegments.Length;
                        if (length != 0) {
                            Terminal.Bridge.Kinds kind = BridgeSegments[0].Kind;
                            for (int index = 1; index < length; ++index) {
                                if (BridgeSegments[index].Kind != kind)
                                    return Terminal.Bridge.Kinds.Undetermined;
                            }

                            return kind;
                        }
                    }

                    return Terminal.Bridge.Kinds.Undetermined;
                }
            }

            public bool IsVertical {
                get {
                    return _bIsVertical;
                }
            }

            /// <summary>
            /// The constructor used inside the assembly. It stores the caller's array without
            /// copying it, so later changes to that array change this bridge.
            /// </summary>
            internal Bridge(
              Terminal.Bridge.BridgeInfo[] bridgeConnections,
              Terminal startTerm,
              bool bIsVertical) {
                Term = startTerm;
                BridgeSegments = bridgeConnections;
                Bridges = bridgeConnections;
                _bIsVertical = bIsVertical;
            }

            /// <summary>
            /// The public form always sets IsVertical to false.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [Obsolete("Instances of this class should only be created internally")]
            public Bridge(Terminal startTerm, Terminal.Bridge.BridgeInfo[] bridgeConnections) {
                this.Term = startTerm;
                this.BridgeSegments = bridgeConnections;
                this.Bridges = bridgeConnections;
                this._bIsVertical = false;
            }

            public partial class BridgeInfo
            {
                /// <summary>
                /// Describes one segment of a bridge: the connection, the terminal it reaches, and
                /// its numeric type and kind.
                /// </summary>
                public Connection Conn;
                [EditorBrowsable(EditorBrowsableState.Never)]
                [Obsolete("This field has been deprecated. Please use the 'BridgedTerminal' member.")]
                public Function BridgedFunction;
                public Terminal BridgedTerminal;
                public int Type;
                public Terminal.Bridge.Kinds Kind;
                [EditorBrowsable(EditorBrowsableState.Never)]
                [Obsolete("This field has been deprecated. Please use the 'Type' member.")]
                public bool IsSmallBridge;

                /// <summary>
                /// Takes the bridged item as a Function. It fills both the old BridgedFunction
                /// field and BridgedTerminal from that argument.
                /// </summary>
                [EditorBrowsable(EditorBrowsableState.Never)]
                [Obsolete("Instances of this class should only be created internally")]
                public BridgeInfo(
                  Connection connection,
                  Function bridgedTerminal,
                  int type,
                  Terminal.Bridge.Kinds kind,
                  bool isSmallBridge) {
                    Conn = connection;
                    BridgedFunction = bridgedTerminal;
                    // The cast throws InvalidCastException if the argument is a Function that is
                    // not a Terminal. A null argument passes through as null.
                    BridgedTerminal = (Terminal)bridgedTerminal;
                    Type = type;
                    Kind = kind;
                    IsSmallBridge = isSmallBridge;
                }
            }

            /// <summary>
            /// Extern through All take the values 0 to 3. Undetermined is fixed at -1 and is what
            /// Bridge.Kind returns when segments disagree or are missing.
            /// </summary>
            public enum Kinds
            {
                Extern,
                Intern,
                Small,
                All,
                Undetermined = -1,
            }
        }

        public sealed partial class TerminalStripCache : IDisposable
        {
            /// <summary>
            /// A single lock shared by every cache instance. Init enters it when a cache is built.
            /// </summary>
            private static object m_lock = new object();
            /// <summary>
            /// Static flag set by Init. A cache built while the flag is already true does not get
            /// the clearing role.
            /// </summary>
            private static bool bUseCache = false;
            /// <summary>
            /// True only for a cache built while bUseCache was false. Clear receives this value
            /// both on Dispose and in ReleaseManaged.
            /// </summary>
            private bool _bClear;

            public TerminalStripCache() {
                // The flag must be read before Init runs, because Init sets bUseCache to true;
                // reversing the two lines would make _bClear false for every instance. For
                // example, the first cache built sees false and so gets _bClear true, while a
                // cache built after it sees true and gets false.
                this._bClear = !Terminal.TerminalStripCache.bUseCache;
                Init();
            }

            private void ReleaseManaged() {
                Clear(_bClear);
            }

            /// <summary>
            /// Monitor.Enter blocks other threads until the lock is released. The same thread can
            /// enter again, because Monitor locks are reentrant. The lock is entered before the
            /// flag is set.
            /// </summary>
            private static void Init() {
                Monitor.Enter(m_lock);
                bUseCache = true;
            }

            /// <summary>
            /// Only the disposing path calls Clear. A call with false does nothing.
            /// </summary>
            protected void Dispose(bool disposing) {
                if (disposing)
                    Clear(_bClear);
            }

            /// <summary>
            /// Runs the disposing path and then tells the garbage collector not to finalize this
            /// instance.
            /// </summary>
            public void Dispose() {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// A plain data holder for one connection of a terminal: the function reference and pin
        /// index, the connection, and display strings. It has no behaviour and no checks.
        /// </summary>
        public class ConnectionInfo
        {
            public SymbolReference Function;
            public short PinIndex;
            public Connection Conn;
            public string FunctionName;
            public string FunctionPinName;
            public string ConnectionName;
            public string FormPos;
        }

        /// <summary>
        /// Names the two sides of a terminal, External (0) and Internal (1).
        /// </summary>
        public enum ConnectionSide
        {
            External,
            Internal,
        }
    }

    /// <summary>
    /// A terminal for bus connections. Its Create overload supplies a PLCTerminal definition
    /// itself.
    /// </summary>
    public class BusTerminal : Terminal
    {
        internal unsafe BusTerminal(
          DMFunctionTemplate* hTmplt,
          ushort* dbID,
          BaseHandle* hTemplateSourceFunc,
          ushort nTemplateIndex,
          bool bReadOnly)
          : base(hTmplt, dbID, hTemplateSourceFunc, nTemplateIndex, bReadOnly) {
        }

        /// <summary>
        /// Unlike the handle constructors of Cable, Harness, Plug, PlugStrip and Shield, this one
        /// does not call testCategory on the handle.
        /// </summary>
        internal unsafe BusTerminal(DMFunctionHandle* handle)
          : base(handle) {
        }

        public BusTerminal() {
        }

        private void ReleaseManaged() {
        }

        private void ReleaseUnmanaged() {
        }

        /// <summary>
        /// Builds a FunctionDefinition for the project with category PLCTerminal and the fixed
        /// arguments 4 and 1, then creates the terminal from it through the inherited Create.
        /// </summary>
        public void Create(Project pProject) {
            Create(pProject, new FunctionDefinition(pProject, Function.Enums.Category.PLCTerminal, 4, 1));
        }

        internal static ushort getStaticTypeId() {
            return Module1.uoa();
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    ReleaseManaged();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                try {
                    ReleaseUnmanaged();
                }
                finally {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Values are implicit starting at 0, so Other is 0 and is the default for an uninitialised
        /// field. Because the values depend on order, inserting or reordering members changes them.
        /// </summary>
        public enum BusSystemType
        {
            Other,
            CANBus,
            DeviceNet,
            EtherCAT,
            Ethernet,
            FoundationFieldbus,
            Interbus,
            LightBUS,
            LocalBus,
            ModBus,
            MPIBus,
            Profibus,
            Profinet,
            Asi,
            LocalBusExtension,
            X2X,
            Powerlink,
            CCLink,
            ControlNet,
            DALI,
            EIB,
            EtherNetIP,
            FIPIO,
            LON,
            RS232RS485,
            SERCOSInterface,
            USB,
            IPLink,
            Axioline,
            DIOBus,
            RIOBus,
            ERIOBus,
            RIODIOBus,
            MDIIOBus,
            VARAN,
            CCLinkIE,
            ModBusTCP,
            SercosIII,
            DRIVECLIQ,
            SSCNETIII,
            CCLinkIECtrl,
            CCLinkIEField,
            IOLink,
            SSI,
            ETConnection,
            CCLinkIEFieldBasic,
            PORT2PORT,
            MELSECNET_H,
        }
    }

    public partial class Cable : Function
    {
        /// <summary>
        /// Builds a cable from a native function template, passing every argument through to
        /// Function unchanged.
        /// </summary>
        internal unsafe Cable(
          DMFunctionTemplate* hTmplt,
          ushort* dbID,
          BaseHandle* hTemplateSourceFunc,
          ushort nTemplateIndex,
          bool bReadOnly)
          : base(hTmplt, dbID, hTemplateSourceFunc, nTemplateIndex, bReadOnly) {
        }

        /// <summary>
        /// If testCategory throws, succeeded stays false and the finally block disposes the base handle
        /// wrapper before the exception propagates. A half-built object therefore never keeps the
        /// handle.
        /// </summary>
        public unsafe Cable(DMFunctionHandle* handle)
          : base(handle) {
            bool succeeded = false;
            try {
                testCategory(handle, 400, 127U);
                succeeded = true;
            }
            finally {
                if (!succeeded)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Creates a cable with no native handle attached, passing null to the base.
        /// </summary>
        public unsafe Cable()
          : base(null) {
        }

        private void ReleaseManaged() {
        }

        private void ReleaseUnmanaged() {
        }

        /// <summary>
        /// Uses (0, 0) for both end points and forwards to the four-argument Create overload.
        /// </summary>
        public override void Create(Page oPage, SymbolVariant symbVariant) {
            PointD p1;
            PointD p2 = new PointD(0.0, 0.0);
            p1 = new PointD(0.0, 0.0);
            Create(oPage, symbVariant, p1, p2);
        }

        [Obsolete("This method has been deprecated. Please use other Create method, e.g. with SymbolVariant.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Create(Page page) {
            Create(page, Function.Enums.Category.Cable);
        }

        public override Function.Enums.Category Category {
            get {
                return base.Category;
            }
        }

        /// <summary>
        /// Returns the cached property list, or creates one on first use. createPropertyList also
        /// stores the new list in properties, so later reads return the same instance.
        /// </summary>
        public CablePropertyListComplete Properties {
            get {
                UniversalPropertyList properties = this.properties;
                UniversalPropertyList propertyList;
                if (properties != null)
                    propertyList = properties;
                else
                    propertyList = createPropertyList();

                // The cast assumes the cached list is a CablePropertyListComplete. The override
                // below only ever creates that type.
                return (CablePropertyListComplete)propertyList;
            }
        }

        [Obsolete("This property has been deprecated. Please use the CableConnections property instead.")]
        public override Connection[] Connections {
            get {
                return base.Connections;
            }
        }

        internal static ushort getStaticTypeId() {
            return Module1.uoa();
        }

        /// <summary>
        /// Forwards to the three-argument overload, always passing true as the extra flag.
        /// </summary>
        internal override void setLogicalArea_internal(PointD p1, PointD p2) {
            setLogicalArea_internal(p1, p2, true);
        }

        /// <summary>
        /// Stores the new list in the inherited field before returning it. Without that, each
        /// Properties read would create a new list.
        /// </summary>
        private protected override UniversalPropertyList createPropertyList() {
            CablePropertyListComplete cablePropertyListComplete = new CablePropertyListComplete(this);
            properties = cablePropertyListComplete;
            return cablePropertyListComplete;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    ReleaseManaged();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                try {
                    ReleaseUnmanaged();
                }
                finally {
                    base.Dispose(false);
                }
            }
        }
    }

    /// <summary>
    /// A Function subclass that adds only construction, a category check and the standard dispose
    /// chain.
    /// </summary>
    public class Harness : Function
    {
        internal unsafe Harness(
          DMFunctionTemplate* hTmplt,
          ushort* dbID,
          BaseHandle* hTemplateSourceFunc,
          ushort nTemplateIndex,
          bool bReadOnly)
          : base(hTmplt, dbID, hTemplateSourceFunc, nTemplateIndex, bReadOnly) {
        }

        /// <summary>
        /// Checks the handle's category. If testCategory throws, succeeded stays false and the base
        /// wrapper is disposed before the exception leaves, as in the Cable handle constructor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public unsafe Harness(DMFunctionHandle* handle)
          : base(handle) {
            bool succeeded = false;
            try {
                testCategory(handle, 22, 329U);
                succeeded = true;
            }
            finally {
                if (!succeeded)
                    base.Dispose(true);
            }
        }

        public unsafe Harness()
          : base(null) {
        }

        private void ReleaseManaged() {
        }

        private void ReleaseUnmanaged() {
        }

        public override Function.Enums.Category Category {
            get {
                return base.Category;
            }
        }

        internal static ushort getStaticTypeId() {
            return Module1.uoa();
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    ReleaseManaged();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                try {
                    ReleaseUnmanaged();
                }
                finally {
                    base.Dispose(false);
                }
            }
        }
    }

    /// <summary>
    /// A Function subclass that also owns an optional communication-entity container, which it
    /// creates on demand and disposes.
    /// </summary>
    public class PLC : Function
    {
        /// <summary>
        /// Null until CommunicationEntities is first read. ReleaseManaged disposes it only if it
        /// exists.
        /// </summary>
        internal CommunicationEntityContainer m_pCommEntities;

        internal unsafe PLC(
          DMFunctionTemplate* hTmplt,
          ushort* dbID,
          BaseHandle* hTemplateSourceFunc,
          ushort nTemplateIndex,
          bool bReadOnly)
          : base(hTmplt, dbID, hTemplateSourceFunc, nTemplateIndex, bReadOnly) {
        }

        public unsafe PLC()
          : base(null) {
            // Left null here, so the container is created only when CommunicationEntities is read.
            m_pCommEntities = null;
        }

        /// <summary>
        /// Disposes the container only if one was created. Dispose(true) calls this before
        /// base.Dispose.
        /// </summary>
        private void ReleaseManaged() {
            CommunicationEntityContainer entityContainer = m_pCommEntities;
            if (entityContainer == null)
                return;
            ((IDisposable)entityContainer).Dispose();
        }

        private void ReleaseUnmanaged() {
        }

        public override Function.Enums.Category Category {
            get {
                return base.Category;
            }
        }

        /// <summary>
        /// Reads the property list lazily, in the same way as Cable.Properties, but with a
        /// FunctionPropertyList.
        /// </summary>
        public FunctionPropertyList Properties {
            get {
                UniversalPropertyList properties = this.properties;
                UniversalPropertyList propertyList;
                if (properties != null)
                    propertyList = properties;
                else
                    propertyList = createPropertyList();

                return (FunctionPropertyList)propertyList;
            }
        }

        [Obsolete("This class is deprecated and no longer used. Use BusTerminal instead.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public CommunicationEntityContainer CommunicationEntities {
            get {
                if (m_pCommEntities == null) {
                    BaseException baseException = new BaseException(Module1.off(312U), MessageLevel.Error);
                    baseException.FixMessage();
                    m_pCommEntities = new CommunicationEntityContainer(this);
                }
                return m_pCommEntities;
            }
        }

        internal static ushort getStaticTypeId() {
            return Module1.uoa();
        }

        /// <summary>
        /// Stores the new list in properties so later calls reuse it.
        /// </summary>
        private protected override UniversalPropertyList createPropertyList() {
            FunctionPropertyList functionPropertyList = new FunctionPropertyList(this);
            properties = functionPropertyList;
            return functionPropertyList;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    ReleaseManaged();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                try {
                    ReleaseUnmanaged();
                }
                finally {
                    base.Dispose(false);
                }
            }
        }
    }

    /// <summary>
    /// A Function subclass with a category-checked handle constructor and a lazily created
    /// FunctionPropertyList.
    /// </summary>
    public class Plug : Function
    {
        internal unsafe Plug(
          DMFunctionTemplate* hTmplt,
          ushort* dbID,
          BaseHandle* hTemplateSourceFunc,
          ushort nTemplateIndex,
          bool bReadOnly)
          : base(hTmplt, dbID, hTemplateSourceFunc, nTemplateIndex, bReadOnly) {
        }

        /// <summary>
        /// Validates the handle with testCategory. On failure the base wrapper is disposed before
        /// the exception propagates.
        /// </summary>
        internal unsafe Plug(DMFunctionHandle* handle)
          : base(handle) {
            bool succeeded = false;
            try {
                testCategory(handle, 101, 125U);
                succeeded = true;
            }
            finally {
                if (!succeeded)
                    base.Dispose(true);
            }
        }

        public unsafe Plug()
          : base(null) {
        }

        private void ReleaseManaged() {
        }

        private void ReleaseUnmanaged() {
        }

        public override Function.Enums.Category Category {
            get {
                return base.Category;
            }
        }

        /// <summary>
        /// Created on first read and then cached through createPropertyList.
        /// </summary>
        public FunctionPropertyList Properties {
            get {
                UniversalPropertyList properties = this.properties;
                UniversalPropertyList propertyList;
                if (properties != null)
                    propertyList = properties;
                else
                    propertyList = createPropertyList();

                return (FunctionPropertyList)propertyList;
            }
        }

        internal static ushort getStaticTypeId() {
            return Module1.uoa();
        }

        private protected override UniversalPropertyList createPropertyList() {
            FunctionPropertyList functionPropertyList = new FunctionPropertyList(this);
            properties = functionPropertyList;
            return functionPropertyList;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    ReleaseManaged();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                try {
                    ReleaseUnmanaged();
                }
                finally {
                    base.Dispose(false);
                }
            }
        }
    }

    /// <summary>
    /// A Function subclass with a category-checked handle constructor and a lazily created
    /// PlugStripPropertyListComplete.
    /// </summary>
    public class PlugStrip : Function
    {
        /// <summary>
        /// Validates the handle with testCategory. If the check throws, succeeded stays false and
        /// the finally block disposes the base wrapper.
        /// </summary>
        internal unsafe PlugStrip(DMFunctionHandle* handle)
          : base(handle) {
            bool succeeded = false;
            try {
                testCategory(handle, 103, 124U);
                succeeded = true;
            }
            finally {
                if (!succeeded)
                    base.Dispose(true);
            }
        }

        internal unsafe PlugStrip(
          DMFunctionTemplate* hTmplt,
          ushort* dbID,
          BaseHandle* hTemplateSourceFunc,
          ushort nTemplateIndex,
          bool bReadOnly)
          : base(hTmplt, dbID, hTemplateSourceFunc, nTemplateIndex, bReadOnly) {
        }

        public unsafe PlugStrip()
          : base(null) {
        }

        private void ReleaseManaged() {
        }

        private void ReleaseUnmanaged() {
        }

        /// <summary>
        /// Forwards to the inherited Create with the ConnectorDefText category.
        /// </summary>
        public void Create(Page page) {
            Create(page, Function.Enums.Category.ConnectorDefText);
        }

        public override Function.Enums.Category Category {
            get {
                return base.Category;
            }
        }

        /// <summary>
        /// Created on first read, cached, and cast to the type that createPropertyList creates.
        /// </summary>
        public PlugStripPropertyListComplete Properties {
            get {
                UniversalPropertyList properties = this.properties;
                UniversalPropertyList propertyList;
                if (properties != null)
                    propertyList = properties;
                else
                    propertyList = createPropertyList();

                return (PlugStripPropertyListComplete)propertyList;
            }
        }

        internal static ushort getStaticTypeId() {
            return Module1.uoa();
        }

        private protected override UniversalPropertyList createPropertyList() {
            PlugStripPropertyListComplete stripPropertyListComplete = new PlugStripPropertyListComplete(this);
            properties = stripPropertyListComplete;
            return stripPropertyListComplete;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    ReleaseManaged();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                try {
                    ReleaseUnmanaged();
                }
                finally {
                    base.Dispose(false);
                }
            }
        }
    }

    /// <summary>
    /// A Function subclass with a category-checked handle constructor and its own
    /// setLogicalArea_internal forwarding.
    /// </summary>
    public class Shield : Function
    {
        internal unsafe Shield(
          DMFunctionTemplate* hTmplt,
          ushort* dbID,
          BaseHandle* hTemplateSourceFunc,
          ushort nTemplateIndex,
          bool bReadOnly)
          : base(hTmplt, dbID, hTemplateSourceFunc, nTemplateIndex, bReadOnly) {
        }

        /// <summary>
        /// Validates the handle with testCategory. If the check throws, the finally block disposes
        /// the base wrapper before the exception propagates.
        /// </summary>
        public unsafe Shield(DMFunctionHandle* handle)
          : base(handle) {
            bool succeeded = false;
            try {
                testCategory(handle, 401, 127U);
                succeeded = true;
            }
            finally {
                if (!succeeded)
                    base.Dispose(true);
            }
        }

        public unsafe Shield()
          : base(null) {
        }

        private void ReleaseManaged() {
        }

        private void ReleaseUnmanaged() {
        }

        public override Function.Enums.Category Category {
            get {
                return base.Category;
            }
        }

        internal static ushort getStaticTypeId() {
            return Module1.uoa();
        }

        /// <summary>
        /// Forwards to the four-argument overload, always passing true for both extra flags.
        /// Cable's override passes only one extra flag.
        /// </summary>
        internal override void setLogicalArea_internal(PointD p1, PointD p2) {
            setLogicalArea_internal(p1, p2, true, true);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    ReleaseManaged();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                try {
                    ReleaseUnmanaged();
                }
                finally {
                    base.Dispose(false);
                }
            }
        }
    }

    /// <summary>
    /// An article reference whose constructors forward to ArticleReference. Its Dispose override
    /// follows the same release-then-base order as the function classes.
    /// </summary>
    public class TerminalAccessory : ArticleReference
    {
        /// <summary>
        /// Passes the native handle to ArticleReference without a category check.
        /// </summary>
        internal unsafe TerminalAccessory(DMArticleReferenceHandle* handle)
          : base(handle) {
        }

        public TerminalAccessory()
          : base() {
        }

        private void ReleaseManaged() {
        }

        private void ReleaseUnmanaged() {
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    ReleaseManaged();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                try {
                    ReleaseUnmanaged();
                }
                finally {
                    base.Dispose(false);
                }
            }
        }
    }
}
