using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.HEServices
{
    /// <summary> Provides services for import / export of PLC data. </summary>
    public partial class PlcService : IDisposable
    {
        /// <summary> Object for holding information about a PLC Data Converter</summary>
        public class PLCDataConverterInfo
        {
            string m_strID;
            string m_strName;

            /// <summary> Get the ID of converter</summary>
            public string ConverterID { get { return m_strID; } }
            /// <summary> Get the Name of converter</summary>
            public string FullName { get { return m_strName; } }

            /// <summary>
            /// Internal, so only this assembly creates converter infos; both values are read-only
            /// afterwards.
            /// </summary>
            internal PLCDataConverterInfo(string strID, string strName)
            {
                m_strID = strID;
                m_strName = strName;
            }
        };


        /// <summary> sort modes of addresses</summary>
        public enum Sorting : int
        {
            /// <summary> sorted by  graphical placeholdes  </summary>
            Graphical,
            /// <summary> sorted by  channel designation  </summary>
            ChanelDesignation,
            /// <summary> sorted by  connection point designation  </summary>
            ConnectionPointDesignation
        }

        /// <summary>which identifier should be used for the import</summary>
        public enum ImportMatch : int
        {
            /// <summary> Use the ID</summary>
            Id,
            /// <summary> Use the fullname</summary>
            Name,
            /// <summary> Create always new functions </summary>
            Nothing
        }

        /// <summary> Container for addresssing parameters.</summary>
        public class ReadressingConfig
        {
            /// <summary>
            /// The fields below start empty or false and the sort index starts at 0, so an
            /// unconfigured instance changes no addresses.
            /// </summary>
            bool m_bChangeDigital;
            string m_sDigitalStartAddress;
            bool m_bChangeAnalog;
            string m_sAnalogStartAddress;
            uint m_nSortModeIndex;
            string m_sSchemePath;
            bool m_bOnlySelectedTerminals;

            string m_cpuName;
            string m_stationName;
            string m_cfgPrjName;

            /// <summary>Container constructor</summary>
            public ReadressingConfig()
            {
                m_bChangeDigital = false;
                // Empty strings are used instead of null so readers of the start addresses and
                // names never meet null.
                String null_str = "";
                m_sDigitalStartAddress = null_str;
                m_bChangeAnalog = false;
                m_sAnalogStartAddress = null_str;
                m_nSortModeIndex = 0;
                m_sSchemePath = null_str;
                m_bOnlySelectedTerminals = false;

                m_cpuName = null_str;
                m_stationName = null_str;
                m_cfgPrjName = null_str;
            }

            /// <summary> Get count of sort modes</summary>
            public static uint GetSortModesCount() { return 3; }
            /// <summary> Specifies if the addresses of digital terminals should be changed</summary>
            public bool ChangeDigital
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get { return m_bChangeDigital; }
                [param: MarshalAs(UnmanagedType.U1)]
                set { m_bChangeDigital = value; }
            }
            /// <summary> Start-address for digital </summary>
            public string DigitalStartAddress { get { return m_sDigitalStartAddress; } set { m_sDigitalStartAddress = value; } }
            /// <summary> Specifies if the addresses of analog terminals should be changed</summary>
            public bool ChangeAnalog
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get { return m_bChangeAnalog; }
                [param: MarshalAs(UnmanagedType.U1)]
                set { m_bChangeAnalog = value; }
            }
            public string AnalogStartAddress { get { return m_sAnalogStartAddress; } set { m_sAnalogStartAddress = value; } }
            /// <summary>
            /// The setter clamps the value. For example, 7 is stored as 3, while 2 is stored
            /// unchanged.
            /// </summary>
            public uint SortModeIndex
            {
                get { return m_nSortModeIndex; }
                // Values above 3 are reduced to 3, so no out-of-range index is stored. Note that 3
                // itself is kept.
                set { uint res; if (value <= 3) res = value; else res = 3; value = res; m_nSortModeIndex = value; }
            }
            /// <summary> The full path to the scheme for readdressing </summary>
            [Obsolete("This method has been deprecated. The schemes are now defined by the CPU /PLC")]
            public string Scheme { get { return m_sSchemePath; } set { m_sSchemePath = value; } }
            /// <summary> If only selected terminals should be readressed</summary>
            public bool OnlySelectedTerminals
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get { return m_bOnlySelectedTerminals; }
                [param: MarshalAs(UnmanagedType.U1)]
                set { m_bOnlySelectedTerminals = value; }
            }

            /// <summary> Name of the CPU to use the scheme</summary>
            public string CpuName { get { return m_cpuName; } set { m_cpuName = value; } }

            /// <summary> Name of the Station</summary>
            public string Station { get { return m_stationName; } set { m_stationName = value; } }
            /// <summary> Name of the configuratione project</summary>
            public string ConfigurationProject { get { return m_cfgPrjName; } set { m_cfgPrjName = value; } }
        };

        /// <summary> Constructor </summary>
        public PlcService() { return; }

        /// <summary>
        /// This part holds no resources, so both hooks are empty.
        /// </summary>
        void DisposeManaged() { return; }
        void ReleaseUnmanaged() { return; }


        /// <summary> Exports the PLC data from currently open system to a local foldable file.
        /// The file format corresponding to specified converted. </summary>
        /// <param name="strConfigurationProject">Specifies the plc Configuration project from which the plc-plans should be derived</param>
        /// <param name="strConverterID">Specifies the used plc data converter for export</param>
        public void ExportData(
            Project oProject,
            string strConfigurationProject,
            string strConverterID,
            string strLanguage, /*ISO 639: 1-2 LowerCase*/
            string strOutputFileName)
        {
            // Forwards with the trailing flag false; only the full overload exposes it.
            ExportData(oProject, strConfigurationProject, strConverterID, strLanguage, strOutputFileName, false);
        }


        /// <summary> Exports the PLC data from currently open system to a local foldable file.
        /// The file format corresponding to specified converted. </summary>
        /// <param name="strConfigurationProject">Specifies the the plc Configuration project from which the plc-plans should be derived</param>
        /// <param name="strOutputFileName">plc-data information support as postfix: filename.xml@ -convertermode|-cfgprj=Main;-lang=de;-plcid=id;basedir=dir|-;data=a|k|p|s|m|g|h</param>
        public void ExportData(
            Project oProject,
            string strConfigurationProject,
            string strOutputFileName)
        {
            // Converter and language are taken from the suffix of the output file name described
            // above.
            ExportData(oProject, strConfigurationProject, strOutputFileName, false);
        }


        /// <summary> Imports PLC Data from a file into currently open system.</summary>
        /// <param name="strConverterID">Specifies the used plc data converter for import</param>
        public void ImportData(
            Project oProject,
            string strConverterID,
            string strLanguage,   /*ISO 639: 1-2 LowerCase*/
            string strInputFileName,
            ImportMatch eImportMatch)
        {
            // The import option flag stays false unless the full overload is used.
            ImportData(oProject, strConverterID, strLanguage, strInputFileName, eImportMatch, false);
        }


        /// <summary> Exports the available plc-addresses and their assigned connection designations.</summary>
        [Obsolete("This method has been deprecated. Please use the method with the same name, without strScheme parameter")]
        public void ExportAssignmentList(
            Project oProject,
            string strScheme,
            string strCPU,
            string strLanguage   /*ISO 639: 1-2 LowerCase*/)
        {
            // Sets a static flag before delegating, so scheme usage is switched off for every
            // later caller as well. strScheme is never passed on.
            EsFunctionPlacementTools.removeSchemeUsage = true;
            string null_str = "";
            // Configuration project, station and the final argument are passed as empty strings;
            // only the CPU and language are taken from the caller.
            ExportAssignmentList(oProject, null_str, null_str, strCPU, strLanguage, null_str);
        }


        /// <summary> Imports the plc-addresses and assigns them to connection designations.</summary>
        [Obsolete("This method has been deprecated. Please use the method with the same name, without strScheme parameter")]
        public void ImportAssignmentList(
            Project oProject,
            string strScheme,
            string strCPU,
            string strLanguage,    /*ISO 639: 1-2 LowerCase*/
            [MarshalAs(UnmanagedType.U1)] bool bCompByAddress,
            [MarshalAs(UnmanagedType.U1)] bool bAcceptInvAddr)
        {
            // The same static switch as the export is set before the import, and the scheme
            // argument is ignored.
            EsFunctionPlacementTools.removeSchemeUsage = true;
            string null_str = "";
            // Only the CPU, language and the two comparison flags come from the caller.
            ImportAssignmentList(oProject, null_str, null_str, strCPU, strLanguage, null_str, bCompByAddress, bAcceptInvAddr);
        }


        /// <summary> Obsolete: Writes back the designations of connection definition points to the designations of the connected terminals</summary>
        [Obsolete("This method has been deprecated. Please use the method with the same name, with additional parameters: Configurationproject and Station")]
        public Function[] WriteBackConnPointDesignations(
            Project prj,
            string sCPUName,
            [MarshalAs(UnmanagedType.U1)] bool bAlsoToConnectedPlugsAndTerminals)
        {
            string null_str = "";
            // Empty configuration project and station leave the choice of CPU to sCPUName alone.
            return WriteBackConnPointDesignations(prj, null_str, null_str, sCPUName, bAlsoToConnectedPlugsAndTerminals);
        }

        /// <summary> Destructor </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            return;
        }
        /// <summary> Releases the service </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            return;
        }
    }
}
