/*
 * Wraps a parts-database record around a native handle and sends each property write on its
 * property list through the parts-database transaction manager; it also holds the product
 * classification enums and the master-data exception types. The Properties getter builds the list
 * on first use and attaches BeforeChanging and AfterChanging as set callbacks. Each write thus
 * joins the running transaction or opens one, enlists the item and loads it if needed. A
 * transaction the item opened for itself is committed right after the write. The exceptions split
 * into a MasterDataException branch and an ArgumentException branch, so a catch of one does not
 * see the other.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.SymbolStore;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using Quadato.DorvaLix.AF;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.MasterData
{
    public partial class MDPartsDatabaseItem : PropertiesAndHandleObject
    {
        /// <summary>
        /// Set by SetRemoved and never cleared anywhere in this class; IsRemoved reports it.
        /// </summary>
        private bool m_bRemoved;
        /// <summary>
        /// Database this item was created for; null when the parameterless or handle constructor
        /// was used.
        /// </summary>
        private MDPartsDatabase m_Database;
        /// <summary>
        /// True only between a BeforeChanging that opened its own transaction and the AfterChanging
        /// that commits it; false whenever the write joined a transaction that was already running.
        /// </summary>
        private bool m_bLocalTransaction;

        /// <summary>
        /// Returns the list as the item-specific type. The cast holds because each
        /// createPropertyList override defined in this code stores an
        /// MDPartsDatabaseItemPropertyList.
        /// </summary>
        public MDPartsDatabaseItemPropertyList Properties
        {
            get
            {
                // The two callbacks are attached only in this branch, right after this getter
                // builds the list.
                if (m_propertyList == null)
                {
                    // createPropertyList stores the new list in m_propertyList itself, which is
                    // why its return value is not used here.
                    createPropertyList();
                    // From now on every write through this list first calls BeforeChanging, which
                    // joins or opens a transaction and loads the item.
                    m_propertyList.BeforeSetProperty =
   new PropertySetNotification(BeforeChanging);
                    // Paired with the before hook, so that a transaction opened for a single write
                    // is committed right after that write.
                    m_propertyList.AfterSetProperty =
                        new PropertySetNotification(AfterChanging);
                }
                return (MDPartsDatabaseItemPropertyList)m_propertyList;
            }
        }

        /// <summary>
        /// The classification enums below are grouped by comment blocks, but their numbers do not
        /// follow that grouping. A part's domain therefore cannot be read off a numeric range.
        /// </summary>
        public class Enums
        {
            /// <summary>
            /// Main product group of a part. Example: ElectricalDistributionBox = 99 comes right
            /// after ProcessAllocator = 98, and Several = 17 sits between
            /// ElectricalSpecialcomponents = 16 and ElectricalCondenser = 18, so the domains
            /// interleave numerically.
            /// </summary>
            public enum ProductGroup
            {
                /// <summary>
                /// Invalid (-1) and Undefined (0) are separate values; an uninitialized
                /// ProductGroup field holds 0, which is Undefined.
                /// </summary>
                Invalid = -1,
                Undefined = 0,
                Common = 1,
                Several = 17,
                // electrical
                ElectricalRelay = 2,
                ElectricalTerminal = 3,
                ElectricalPlug = 4,
                ElectricalConverter = 5,
                ElectricalSafetydevices = 6,
                ElectricalSemiconductor = 7,
                ElectricalSignaldevice = 8,
                ElectricalMotor = 9,
                ElectricalMeasuringdevice = 10,
                ElectricalResistor = 11,
                ElectricalSwitch = 12,
                ElectricalTransformer = 13,
                ElectricalModulator = 14,
                ElectricalCalnezomechanicdevices = 15,
                ElectricalSpecialcomponents = 16,
                ElectricalCondenser = 18,
                ElectricalDigitalelement = 19,
                ElectricalGenerator = 20,
                ElectricalInductivity = 21,
                ElectricalAmplifier = 22,
                ElectricalHeavycurrentswitch = 23,
                ElectricalFilter = 24,
                ElectricalTransmissionpath = 25,
                ElectricalPlc = 26,
                ElectricalCableConnection = 29,
                ElectricalDistributionBox = 99,
                ElectricalWire = 100,
                ElectricalMountingPanel = 101,
                ElectricalHeating = 102,
                ElectricalLamp = 103,
                ElectricalRectifier = 107,
                ElectricalBreak = 108,
                ElectricalCoupling = 109,
                ElectricalValve = 110,
                ElectricalConnectionSplicer = 129,

                // fluid
                FluidAggregatePlant = 30,
                FluidDrive = 32,
                FluidDrivemotor = 33,
                FluidFilter = 34,
                FluidControlterminal = 35,
                FluidCoupling = 36,
                FluidPipingsystem = 37,
                FluidTestport = 38,
                FluidMeasuringdevice = 39,
                FluidPump = 40,
                FluidSignalsensor = 41,
                FluidSpecialcomponent = 42,
                FluidAccumulator = 43,
                FluidValve = 44,
                FluidHeatexchanger = 46,
                FluidAccessories = 47,
                FluidConnectionplate = 48,
                FluidHeating = 104,
                FluidCylinder = 105,
                FluidBreak = 106,
                FluidPressureintesifier = 111,
                FluidSeparator = 112,
                FluidSignaldevice = 115,
                FluidLinesConduits = 128,
                FluidConnectionSplicer = 130,

                // mechanical
                MechanicsHousing = 49,
                MechanicsHousingaccessoriesOut = 50,
                MechanicsHousingaccessoriesIn = 51,
                MechanicsLocksystem = 52,
                MechanicsCableduct = 53,
                MechanicsBusbar = 54,
                MechanicsCabinet = 55,
                MechanicsUserdefinedrail = 116,
                Mechanics19inchSystem = 117,
                MechanicsRoutingPathTopology = 118,
                MechanicsRoutingPointTopology = 119,
                MechanicsRoutingAccessories = 125,
                MechanicsHookUp = 126,

                // process
                ProcessFumeChamber = 56,
                ProcessCalnezolysiscell = 57,
                ProcessStorage = 58,
                ProcessChimney = 59,
                ProcessMainengine = 61,
                ProcessLockarmature = 62,
                ProcessThreewayarmature = 63,
                ProcessBackstrokearmature = 64,
                ProcessVessel = 65,
                ProcessVesselTerminal = 66,
                ProcessSeparator = 67,
                ProcessFilter = 68,
                ProcessSieve = 69,
                ProcessConveyor = 70,
                ProcessHoister = 71,
                ProcessTransporter = 72,
                ProcessVesselCoating = 73,
                ProcessVellelPipequeue = 74,
                ProcessSteamboiler = 75,
                ProcessCooler = 76,
                ProcessOven = 77,
                ProcessDryer = 78,
                ProcessEvaporator = 79,
                ProcessHeatexchanger = 80,
                ProcessKneader = 81,
                ProcessMixer = 82,
                ProcessStirer = 83,
                ProcessCompressor = 84,
                ProcessPump = 85,
                ProcessVacuumpump = 86,
                ProcessVentilator = 87,
                ProcessPiping = 89,
                ProcessCentrifuge = 91,
                ProcessMeasuring = 92,
                ProcessScales = 93,
                ProcessForm = 94,
                ProcessInspector = 95,
                ProcessSorter = 96,
                ProcessHackler = 97,
                ProcessAllocator = 98,
                ProcessDistributer = 113,
                ProcessAccessories = 114,
                ProcessPipingsystem = 121,
                ProcessLinesConduits = 127,
            }

            /// <summary>
            /// Finer classification of a part. Its numbers are not in declaration order:
            /// ElectricalRibbonCable = 228 is listed between 184 and 185, and
            /// ElectricalSafetyRelais = 201 is listed between 192 and 193.
            /// </summary>
            public enum ProductSubGroup
            {
                Invalid = -1,
                Undefined = 0,
                Common = 1,
                /// <summary>
                /// Several is 83 here but 17 in ProductGroup, so a number cannot be cast from one
                /// of these enums to the other with the same meaning.
                /// </summary>
                Several = 83,
                // electrical
                ElectricalContactor = 2,
                ElectricalAuxiliaryblock = 3,
                ElectricalTerminal = 4,
                ElectricalMountingrail = 5,
                ElectricalEndangle = 6,
                ElectricalTerminallabel = 7,
                ElectricalFollowinglabel = 8,
                ElectricalStriplabel = 9,
                ElectricalCrossconnector = 10,
                ElectricalRails = 11,
                ElectricalCover = 12,
                ElectricalEnd = 13,
                ElectricalPartition = 14,
                ElectricalPinhousing = 15,
                ElectricalConnectoraccessories = 16,
                ElectricalTools = 17,
                ElectricalTestingaccessories = 18,
                ElectricalConnectionarticleSource = 19,
                ElectricalConnectionarticleTarget = 20,
                ElectricalPlcInputcardAnalog = 152,
                ElectricalPlcInputcardDigital = 153,
                ElectricalPlcOutputcardAnalog = 154,
                ElectricalPlcOutputcardDigital = 155,
                ElectricalCablePreFabricated = 184,
                ElectricalRibbonCable = 228,
                ElectricalDisplay = 185,
                ElectricalPilotLamp = 186,
                ElectricalMeasurementWriter = 187,
                ElectricalSignalDeviceAcustical = 188,
                ElectricalFuSafetySwitch = 189,
                ElectricalFiSafetySwitch = 190,
                MotorOverloadSwitch = 191,
                ElectricalSafetyFuse = 192,
                ElectricalSafetyRelais = 201,
                ElectricalSafetySwitch = 193,
                ElectricalOverload = 194,
                ElectricalSensorAnalog = 202,
                ElectricalSensorDigital = 203,
                ElectricalStopSwitch = 204,
                ElectricalLimitedValueSwitch = 205,
                ElectricalLightBarrier = 206,
                ElectricalProximitySwitch = 207,
                ElectricalSwitch = 208,
                ElectricalGenerator = 209,
                ElectricalVoltageSource = 210,
                ElectricalJackInset = 215,
                ElectricalPlugInset = 216,
                ElectricalSwitchingLock = 218,
                ElectricalSwitchingJumper = 219,
                ElectricalAttachmentNut = 220,
                ElectricalCrimpcontact = 229,
                ElectricalContactInset = 230,
                // fluid
                FluidHighpressureplant = 47,
                FluidHighpressuretank = 48,
                FluidHydraulictank = 49,
                FluidCompleteaggregat = 50,
                FluidCoolingunit = 51,
                FluidControlpanelCoolingunit = 52,
                FluidScrewshaftCompressor = 53,
                FluidScrollcompressor = 54,
                FluidHeatexchanger = 55,
                FluidCentralLubeAggregat = 56,
                FluidConnectionplate = 57,
                FluidBlankingplate = 58,
                FluidAdapterplate = 59,
                FluidBlockballvalve = 60,
                FluidFlange = 61,
                FluidBallvalve = 62,
                FluidReduceplate = 63,
                FluidRowconnectionplate = 64,
                FluidControlblock = 65,
                FluidSandwichplate = 66,
                FluidHydromotor = 67,
                FluidTurretdrive = 68,
                FluidCylinder = 69,
                FluidAirfilter = 71,
                FluidDoubleswitchfilter = 72,
                FluidCompressedairfilter = 73,
                FluidBasicfilter = 74,
                FluidInlinefilter = 75,
                FluidReverseflowfilter = 76,
                FluidReverseRinseFilterFullautomatic = 77,
                FluidCouplingmotorpump = 79,
                FluidMeasuringcoupling = 80,
                FluidLockcoupling = 81,
                FluidHoses = 82,
                FluidMeasuringdeviceManometer = 85,
                FluidThermometer = 86,
                FluidCompressor = 87,
                FluidConstantpump = 88,
                FluidCentrifugalpump = 89,
                FluidScrewshaftpump = 90,
                FluidVariableDisplacementpump = 91,
                FluidPressureswitch = 92,
                FluidLevelswitch = 93,
                FluidSignalsensorManometer = 94,
                FluidProximityswitch = 95,
                FluidFlowmonitor = 96,
                FluidTemperaturesensor = 97,
                FluidLockaccumulator = 99,
                FluidPressureaccumulator = 100,
                FluidAccumulator = 101,
                FluidSafetyaccumulator = 102,
                FluidAccumulatorblock = 103,
                FluidPressureintesifier = 104,
                FluidPressurevalve = 105,
                FluidExhaustvalve = 106,
                FluidPistondistributor = 107,
                FluidBallvalvePneumatic = 108,
                FluidManometerProtectionplug = 109,
                FluidManometerModeswitch = 110,
                FluidProgressivePlungerMeteringdevice = 111,
                FluidNonreturnvalve = 112,
                FluidStopvalve = 113,
                FluidFlowcontrolvalve = 114,
                FluidFlowdistributorvalve = 115,
                FluidThermostaticvalve = 116,
                FluidDirectionControlCoaxialvalve = 117,
                FluidDirectionControlValve = 118,
                FluidCoupling = 121,
                FluidBellhousing = 122,
                FluidSilencer = 123,
                FluidTank = 124,
                FluidScrewpoints = 126,
                FluidCondensedWaterRemover = 127,
                FluidChartcontainer = 128,
                FluidSignalDeviceAcustical = 195,
                FluidSignalDeviceOptical = 196,
                FluidMeasuringRecorder = 197,
                FluidLogicalItem = 198,
                FluidController = 199,
                FluidValve = 200,
                FluidPipes = 217,
                // Mechanical
                MechanicsDoor = 130,
                MechanicsBackRearPanel = 131,
                MechanicsRoof = 132,
                MechanicsFloor = 133,
                MechanicsBase = 134,
                MechanicsMountingPanel = 135,
                MechanicsAccessories = 136,
                MechanicsCableClampRail = 139,
                MechanicsMountingrail = 140,
                MechanicsSupportbracket = 141,
                MechanicsHorizontalrail = 142,
                MechanicsBusbarSystem = 146,
                MechanicsBusbarHolder = 147,
                MechanicsBusbarAdapter = 148,
                MechanicsCabinetComponent = 150,
                MechanicsCabinetCorpus = 151,
                MechanicsBusbarCover = 211,
                MechanicsSwingFrame = 212,
                MechanicsAssemblyChassis = 213,
                MechanicsAssemblyRail = 214,
                MechanicsRail = 221,
                MechanicsCableTubingClamp = 225,
                MechanicsCableTubingTie = 226,
                MechanicsCableTubingProtection = 227,
                // process
                ProcessTank = 156,
                ProcessBunker = 157,
                ProcessSilo = 158,
                ProcessBand = 159,
                ProcessReactor = 160,
                ProcessLockarmature = 161,
                ProcessLockvalve = 162,
                ProcessLockcover = 163,
                ProcessBackstrokearmature = 164,
                ProcessBackstrokevalve = 165,
                ProcessBackstrokecover = 166,
                ProcessThreewayarmature = 167,
                ProcessThreewayvalve = 168,
                ProcessThreewaycover = 169,
                ProcessThrottledisc = 170,
                ProcessBlinddisc = 171,
                ProcessFunnel = 172,
                ProcessOutlet = 173,
                ProcessSoundabsorber = 174,
                ProcessInspectionglass = 175,
                ProcessMixernozzle = 176,
                ProcessDirtcatcher = 177,
                ProcessCondensatedeflector = 178,
                ProcessFlangepair = 179,
                ProcessReduction = 180,
                ProcessCoupling = 181,
                ProcessSyphon = 182,
                ProcessSqueezer = 183,
                ProcessHoses = 223,
                ProcessPipes = 224,
            }

            /// <summary>
            /// Top-level domain of a part, one value per comment block of the group enums above,
            /// plus Invaild (-1) and Undefined (0).
            /// </summary>
            public enum ProductTopGroup
            {
                Invaild = -1,
                Undefined = 0,
                Electric = 1,
                Fluid = 2,
                Mechanic = 3,
                Process = 4,
            }

            /// <summary>
            /// Kind of parts-database record. The numbers 2, 3 and 8 to 10 have no name, so casting
            /// one of them gives an unnamed Type whose ToString is just the digits.
            /// </summary>
            public enum Type
            {
                Undefined = 0,
                Component = 1,
                Assembly = 4,
                Module = 5,
                Construction = 6,
                ConnectionPointInfo = 7,
                Customer = 11,
                Manufacturer = 12,
                AccessoryList = 13,
                AccessoryPlacement = 14
            }
        }


        /// <summary>
        /// Nested class id. Each subclass redeclares it with the same value, and that nested enum
        /// of the same name hides this one.
        /// </summary>
        protected internal enum DMClassId
        {
            InternalTypeId = 0x00000085
        }

        /// <summary>
        /// Runs before each property write. Example: with no transaction running, it creates one,
        /// sets the local flag, adds this item and loads it, and AfterChanging then commits. If a
        /// transaction is already running, the flag stays false and the item is only added, leaving
        /// the commit to whoever opened it.
        /// </summary>
        internal override void BeforeChanging()
        {
            // Reset first, so a flag left over from an earlier write cannot make AfterChanging
            // commit a transaction this write merely joined.
            m_bLocalTransaction = false;
            if (!MDPartsDatabaseTransactionManager.getInstance().IsTransactionRunning)
            {
                // A transaction is opened only when none is running, so a write inside a running
                // transaction never starts a second one.
                Database.CreateTransaction();
                m_bLocalTransaction = true;
            }
            // Read after the possible creation above, so it is either the running transaction or
            // the one just opened. The null check means nothing is enlisted when the manager
            // reports none.
            MDPartsDatabaseTransaction trans = MDPartsDatabaseTransactionManager.getInstance().CurrentTransaction;
            if (trans != null)
            {
                // Enlists this item before the value changes.
                trans.Add(this);
            }
            // Comes after enlisting and before the set itself, so the write lands on loaded data.
            LoadIfNecessary();
        }

        /// <summary>
        /// Runs after each property write. It commits only a transaction that BeforeChanging opened
        /// for this item, then clears the flag so the next write decides afresh.
        /// </summary>
        internal override void AfterChanging()
        {
            if (m_bLocalTransaction)
            {
                MDPartsDatabaseTransaction trans = MDPartsDatabaseTransactionManager.getInstance().CurrentTransaction;
                if (trans != null)
                {
                    // If CurrentTransaction is null here, nothing is committed, but the flag is
                    // still cleared below.
                    trans.Commit();
                }
                m_bLocalTransaction = false;
            }
        }

        /// <summary>
        /// Virtual so subclasses can act before a commit; the body at this level does nothing.
        /// </summary>
        internal virtual void BeforeCommit()
        {
        }

        /// <summary>
        /// Marks the item as removed; nothing in this class resets the mark.
        /// </summary>
        internal void SetRemoved()
        {
            m_bRemoved = true;
        }
        /// <summary>
        /// The result is marshalled as a one-byte boolean for native callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsRemoved()
        {
            return m_bRemoved;
        }

        /// <summary>
        /// Binds this object to a native handle: the handle goes through Module1.ily and the result
        /// is handed to useHandle. The subclasses repeat the same body.
        /// </summary>
        internal override unsafe /* Virtual function override.*/ void setHandle(BaseHandle* handle)
        {
            useHandle(Module1.ily(handle));
        }

        /// <summary>
        /// Creates an item for db, with the removed and local-transaction flags starting false.
        /// </summary>
        internal MDPartsDatabaseItem(MDPartsDatabase db)
        {
            m_bRemoved = false;
            m_Database = db;
            m_bLocalTransaction = false;
        }

        /// <summary>
        /// Public constructor; it leaves the database reference null.
        /// </summary>
        public MDPartsDatabaseItem()
        {
            m_bRemoved = false;
            m_Database = null;
            m_bLocalTransaction = false;
        }

        /// <summary>
        /// Wraps an existing native part handle. The base receives it as a BaseHandle pointer, and
        /// m_Database keeps its default null.
        /// </summary>
        private protected unsafe MDPartsDatabaseItem(DMPartHandle* handle) : base((BaseHandle*)handle)
        {
        }

        /// <summary>
        /// Stores the new list in m_propertyList before returning it, so callers such as Properties
        /// may ignore the return value.
        /// </summary>
        private protected override /* Virtual function override.*/PropertiesAndHandleObjectPropertyList createPropertyList()
        {
            MDPartsDatabaseItemPropertyList propertyList = new MDPartsDatabaseItemPropertyList(this);
            m_propertyList = propertyList;
            return propertyList;
        }

        /// <summary>
        /// Parses a data-model identifier string into an item. It returns whatever parseObjInternal
        /// places in returnVal; since returnVal starts as null, null comes back if nothing is
        /// assigned.
        /// </summary>
        public static MDPartsDatabaseItem FromDataModelIdentifier(String strObject)
        {
            MDPartsDatabaseItem returnVal = null;
            MDPartsDatabaseItem.parseObjInternal(strObject, ref returnVal, true, 65535);
            return returnVal;
        }

        /// <summary>
        /// Two-stage disposal: disposing true runs DisposeManaged and false runs DisposeUnmanaged.
        /// In both cases the finally block still calls base.Dispose with the same flag, even if the
        /// local step throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override /* Virtual function override.*/void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
                }
                finally
                {
                    base.Dispose(disposing);
                }
                // This return keeps the managed path from also running the unmanaged branch and
                // calling base.Dispose a second time.
                return;
            }
            try
            {
                this.DisposeUnmanaged();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void DisposeManaged()
        {
        }

        private void DisposeUnmanaged()
        {
        }
    }

    /// <summary>
    /// Root of the master-data exceptions; every instance passes MessageLevel.Error to
    /// BaseException.
    /// </summary>
    public class MasterDataException : BaseException
    {
        public MasterDataException(String txt) : base(txt, MessageLevel.Error)
        {
        }

        /// <summary>
        /// The parameterless form passes an empty message.
        /// </summary>
        public MasterDataException() : base("", MessageLevel.Error)
        {
        }
    }

    /// <summary>
    /// A catch of this type also catches MDObjectNotCreatedException.
    /// </summary>
    public class MDObjectCreationException : MasterDataException
    {
        public MDObjectCreationException(string txt) : base(txt) { }
        public MDObjectCreationException() { }
    }

    // class representing the exception if database object could not be created
    public class MDObjectNotCreatedException : MDObjectCreationException
    {
        public MDObjectNotCreatedException(string txt) : base(txt) { }
        public MDObjectNotCreatedException() { }
    }

    /// <summary>
    /// Argument-error branch, derived from ArgumentException rather than MasterDataException. A
    /// catch of MasterDataException therefore does not see this type or its subclasses.
    /// </summary>
    public class MDInvalidArgumentException : System.ArgumentException
    {
        /// <summary>
        /// The single string reaches ArgumentException(string) as its message, so it appears in
        /// Message while ParamName stays null.
        /// </summary>
        public MDInvalidArgumentException(String paramName) : base(paramName)
        {
        }

        public MDInvalidArgumentException() : base()
        {
        }
    }

    /// <summary>
    /// Null-argument error. Unlike MDInvalidArgumentException, its one-string constructor fills
    /// ParamName, because ArgumentNullException(string) takes a parameter name.
    /// </summary>
    public class MDArgumentNullException : System.ArgumentNullException
    {
        public MDArgumentNullException(String paramName, String message) : base(paramName, message)
        {
        }

        public MDArgumentNullException(String paramName) : base(paramName)
        {
        }

        public MDArgumentNullException() : base()
        {
        }
    }


    /// <summary>
    /// Index error in the argument branch; the parameterless form supplies a fixed message.
    /// </summary>
    public class MDInvalidIndexException : MDInvalidArgumentException
    {
        public MDInvalidIndexException(String txt) : base(txt)
        {
        }

        public MDInvalidIndexException() : base(("Invalid index in array range passed as argument."))
        {
        }
    }

    public class MDIndexedPropertyException : MasterDataException
    {
        /// <summary>
        /// Public field that the constructor does not set, so it stays 0 unless the code throwing
        /// the exception assigns it.
        /// </summary>
        public UInt16 Property;

        public MDIndexedPropertyException() : base(("Ambiguous access to an indexed property."))
        {
        }
    }

    public class MDNotIndexedPropertyException : MasterDataException
    {
        /// <summary>
        /// As in MDIndexedPropertyException, this stays 0 until the code throwing the exception
        /// assigns it.
        /// </summary>
        public UInt16 Property;

        public MDNotIndexedPropertyException() : base(("Access to a non-indexed property with an index."))
        {
        }
    }

    public class MDIncorrectNameFormatException : MasterDataException
    {
        public MDIncorrectNameFormatException(String message) : base(message)
        {
        }

        public MDIncorrectNameFormatException() : base()
        {
        }
    }


    /// <summary>
    /// Invalid time value, in the argument-error branch.
    /// </summary>
    public class MDInvalidTimeValueException : MDInvalidArgumentException
    {
        public MDInvalidTimeValueException(String txt) : base(txt)
        {
        }

        public MDInvalidTimeValueException() : base()
        {
        }
    }

    /// <summary>
    /// Only a parameterless constructor exists, so the message is always the fixed text.
    /// </summary>
    public class MDPropertyValueOutOfRangeException : MDInvalidArgumentException
    {
        public MDPropertyValueOutOfRangeException() : base(("Property value out of range."))
        {
        }
    }

    /// <summary>
    /// Property-not-found error in the argument-error branch, so a MasterDataException handler does
    /// not catch it.
    /// </summary>
    public class MDPropertyNotFoundException : MDInvalidArgumentException
    {
        public MDPropertyNotFoundException(String txt) : base(txt)
        {
        }

        public MDPropertyNotFoundException() : base()
        {
        }
    }

    //exception if object not found in database
    public class MDInvalidHandleException : MDInvalidArgumentException
    {
        /// <summary>
        /// The handle error is also an argument error and is likewise invisible to a
        /// MasterDataException handler.
        /// </summary>
        public MDInvalidHandleException(string txt) : base(txt)
        {
        }

        public MDInvalidHandleException() : base()
        {
        }
    }

    /// <summary>
    /// Base of the permission errors: a catch of this type also catches MDPermissionException and
    /// MDPropertyReadOnlyException.
    /// </summary>
    public class MDSettingValueFailedException : MasterDataException
    {
        public MDSettingValueFailedException(String txt) : base(txt)
        {
        }

        public MDSettingValueFailedException() : base(("Setting of a property failed."))
        {
        }
    }

    /// <summary>
    /// Empty-property error; both constructors pass straight through to MasterDataException.
    /// </summary>
    public class MDEmptyPropertyException : MasterDataException
    {
        public MDEmptyPropertyException(String txt) : base(txt)
        {
        }

        public MDEmptyPropertyException() : base()
        {
        }
    }
    /// <summary>
    /// Read-only database error; the parameterless form gives a fixed message about read/write
    /// access.
    /// </summary>
    public class MDDatabaseReadOnlyException : MasterDataException
    {
        public MDDatabaseReadOnlyException(String txt) : base(txt)
        {
        }

        public MDDatabaseReadOnlyException() : base(
            ("Cannot access read-only database with read/write access."))
        {
        }
    }

    /// <summary>
    /// Derives from MDSettingValueFailedException, so a write refused for lack of privilege is
    /// handled by the same catch as any other failed write.
    /// </summary>
    public class MDPermissionException : MDSettingValueFailedException
    {
        public MDPermissionException(String txt) : base(txt)
        {
        }

        public MDPermissionException() : base(("Insufficient privilege."))
        {
        }
    }

    public class MDPropertyAlreadyExistsException : MasterDataException
    {
        public MDPropertyAlreadyExistsException(String txt) : base(txt)
        {
        }

        public MDPropertyAlreadyExistsException() : base()
        {
        }
    }

    /// <summary>
    /// Deepest class of its chain: MasterDataException, MDSettingValueFailedException,
    /// MDPermissionException, then this. A catch of any of those catches it.
    /// </summary>
    public class MDPropertyReadOnlyException : MDPermissionException
    {
        public MDPropertyReadOnlyException(String txt) : base(txt)
        {
        }

        public MDPropertyReadOnlyException() : base(("Property is read-only."))
        {
        }
    }

    /// <summary>
    /// Symbol-position error with one fixed message.
    /// </summary>
    public class MDCanNotAddSymbolPosition : MasterDataException
    {
        public MDCanNotAddSymbolPosition() : base(("Can not add symbol position."))
        {
        }
    }

    /// <summary>
    /// Connection error with one fixed message and no constructor that takes details.
    /// </summary>
    public class MDDatabaseConnectionException : MasterDataException
    {
        public MDDatabaseConnectionException() : base(("Couldn't open connection to the database."))
        {
        }
    }
}
