using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.HEServices
{
    /// <summary> Manages service of the HAL import and export interfaces. </summary>
    public partial class PartsService : IDisposable
    {
        /// <summary> File format of exported/imported file </summary>
        public enum Format : int
        {
            /// <summary> XML format </summary>
            XML,
            /// <summary> CSV format </summary>
            CSV
        }

        /// <summary> Type of parts database </summary>
        public enum PartsDatabaseType : int
        {
            /// <summary> E.g. PART.eplx in parts folder of project </summary>
            Access,
            /// <summary> E.g. parts.accdb in database folder of project </summary>
            SQL
        }

        /// <summary> Confirmation for generation of specific parts </summary>
        public enum ConfirmationForGeneration : int
        {
            /// <summary> Do not generate </summary>
            No,
            /// <summary> Generate </summary>
            Yes,
            /// <summary> Ask user </summary>
            Ask
        }

        /// <summary> Authentication type of database </summary>
        public enum AuthenticationType : int
        {
            /// <summary> Windows authentication </summary>
            WindowsAuthentication,
            /// <summary> SQL Server authentication </summary>
            SQLServer
        }

        /// <summary> Import mode </summary>
        public enum ImportMode : int
        {
            /// <summary> Append new records </summary>
            AppendNewRecords,
            /// <summary> Update existing records </summary>
            UpdateExistingRecords,
            /// <summary> Update and append records </summary>
            UpdateAndAppend
        }

        /// <summary> Specifies the identifier used during an import </summary>
        public enum ImportIdentifier : int
        {
            /// <summary> TYPEDESIGNATION </summary>
            PartNumber,
            /// <summary> UNIQUE-ID </summary>
            UniqueId,
            /// <summary> UNIQUE-ID, optional PartNumber if UNIQUE-ID is empty</summary>
            UniqueIdOptPartNumber
        }

        /// <summary> Part Info using as container</summary>
        public struct PartInfo : IArticleInfo
        {
            /// <summary> Container Constructor</summary>
            public PartInfo(string strpartNumber, string strPartVariant, uint count)
            {
                // A struct constructor must assign every field; the count is unsigned, so negative
                // quantities cannot be represented.
                m_strPartNr = strpartNumber;
                m_strVariantNr = strPartVariant;
                m_nCount = count;
            }

            /// <summary>
            /// A default-constructed PartInfo has null strings and a count of 0.
            /// </summary>
            string m_strPartNr, m_strVariantNr;
            uint m_nCount;

            /// <summary>part-number</summary>
            public string partNumber { get { return m_strPartNr; } set { m_strPartNr = value; } }
            /// <summary>part-variant (optional)</summary>
            public string partVariant { get { return m_strVariantNr; } set { m_strVariantNr = value; } }
            /// <summary>Count of parts</summary>
            public uint nCount { get { return m_nCount; } set { m_nCount = value; } }
        };

        /// <summary>
        /// Private, so it is not part of the public surface; None marks that no store is chosen.
        /// </summary>
        private enum PartsStore : int
        {
            None,
            Project,
            SystemDatabase
        }

        /// <summary> Constructor </summary>
        public PartsService() { return; }

        /// <summary>
        /// No resources are held in this part, so the cleanup hooks are empty.
        /// </summary>
        void DisposeManaged() { return; }
        void ReleaseUnmanaged() { return; }



        /* RELATED TO EXPORT */

        /// <summary> Exports the part list data from currently open system to a local foldable file.
        /// The file format corresponding to specified converted. </summary>
        public void ExportPartsListFromSystem(
            string strFilePath,
            string strConverter,
            string strSqlFilterPart,
            string strCfgFilePath
        )
        {
            string strSqlFilterAddr;
            // The address filter "1=1" selects every address row and "1=0" selects none. Addresses
            // are exported only for the address CSV converter.
            if (strConverter == "IXPamImportCSVAddresses") strSqlFilterAddr = "1=1";
            else strSqlFilterAddr = "1=0";
            // Empty strings, not null, fill the four unused arguments of the full overload.
            string strNULL = "";
            ExportPartsListFromSystem(strFilePath, strConverter, strSqlFilterPart, strSqlFilterAddr, strNULL, strNULL, strNULL, strNULL, strCfgFilePath);
        }


        /// <summary> Exports the part list data from currently open system to a local foldable file.
        /// The file format corresponding to specified converted. </summary>
        public void ExportPartsListFromSystem(
             string strFilePath,
             string strConverter,
             string strSqlFilterPart
        )
        {
            // Casting null to string picks the overload that takes the config path, so the config
            // file is left unspecified.
            ExportPartsListFromSystem(strFilePath, strConverter, strSqlFilterPart, (string)null);
        }


        /// <summary> Exports the part list data from currently open system to a local foldable file.
        /// The file format corresponding to specified converted. </summary>
        public void ExportPartsListFromSystem(
             string strFilePath,
             string strConverter,
             string strSqlFilterPart,
             string strSqlFilterAddress,
             string strCfgFilePath
        )
        {
            // Unlike the four-argument overload, the caller supplies the address filter here; the
            // four middle arguments are empty.
            string strNULL = "";
            ExportPartsListFromSystem(strFilePath, strConverter, strSqlFilterPart, strSqlFilterAddress, strNULL, strNULL, strNULL, strNULL, strCfgFilePath);
        }


        /// <summary> Exports the part list data from currently open system to a local foldable file.
        /// The file format corresponding to specified converted. </summary>
        public void ExportPartsListFromSystem(
            string strFilePath,
            string strConverter
        )
        {
            // The filter "1=1" exports all parts, with no config file given.
            ExportPartsListFromSystem(strFilePath, strConverter, "1=1", null);
        }


        /* RELATED TO IMPORT */

        /// <summary> Import the content of given EBD / XML file to the part list of currently open system. </summary>
        public void ImportPartsListToSystem(
          string strFilePath,
          string strConverter,
          string strCfgFilePath,
          ImportMode mode,
          [MarshalAs(UnmanagedType.U1)] bool bAdditionalLanguage,
          ImportIdentifier importIdentifier,
          string strFieldMappingScheme
        )
        {
            // Forwards with the final flag false; only the full overload can set it.
            ImportPartsListToSystem(
                strFilePath,
                strConverter,
                strCfgFilePath,
                mode,
                bAdditionalLanguage,
                importIdentifier,
                strFieldMappingScheme,
                false
            );
        }


        /// <summary> Import the content of given EBD / XML file to the part list of currently open system. </summary>
        public void ImportPartsListToSystem(
          string strFilePath,
          string strConverter,
          string strCfgFilePath,
          ImportMode mode,
          [MarshalAs(UnmanagedType.U1)] bool bAdditionalLanguage,
          ImportIdentifier importIdentifier
        )
        {
            // An empty field mapping scheme is passed as the default.
            ImportPartsListToSystem(
                strFilePath,
                strConverter,
                strCfgFilePath,
                mode,
                bAdditionalLanguage,
                importIdentifier,
                "",
                false
            );
        }


        /// <summary> Import the content of given EBD / XML file to the part list of currently open system. </summary>
        public void ImportPartsListToSystem(
            string strFilePath,
            string strConverter,
            string strCfgFilePath,
            ImportMode mode,
            [MarshalAs(UnmanagedType.U1)] bool bAdditionalLanguage
        )
        {
            // Identifies records by part number unless the caller picks another identifier.
            ImportPartsListToSystem(
                strFilePath,
                strConverter,
                strCfgFilePath,
                mode,
                bAdditionalLanguage,
                ImportIdentifier.PartNumber,
                "",
                false
            );
        }


        /// <summary> Import the content of given EBD / XML file to the part list of currently open system. </summary>
        public void ImportPartsListToSystem(
            string strFilePath,
            string strConverter,
            string strCfgFilePath,
            ImportMode mode
        )
        {
            // Additional language is off by default.
            ImportPartsListToSystem(
                strFilePath,
                strConverter,
                strCfgFilePath,
                mode,
                false,
                ImportIdentifier.PartNumber,
                "",
                false
            );
        }


        /// <summary> Import the content of given EBD / XML file to the part list of currently open system. </summary>
        public void ImportPartsListToSystem(
            string strFilePath,
            string strConverter,
            string strCfgFilePath
        )
        {
            // The default mode only appends new records, so existing entries are never updated
            // through this overload.
            ImportPartsListToSystem(
                strFilePath,
                strConverter,
                strCfgFilePath,
                ImportMode.AppendNewRecords,
                false,
                ImportIdentifier.PartNumber,
                "",
                false
            );
        }


        /// <summary> Import the content of given EBD / XML file to the part list of currently open system. </summary>
        public void ImportPartsListToSystem(
            string strFilePath,
            string strConverter
        )
        {
            // The config path is null here, not an empty string as used for the mapping scheme.
            // The callee sees these two cases differently.
            ImportPartsListToSystem(
                strFilePath,
                strConverter,
                null,
                ImportMode.AppendNewRecords,
                false,
                ImportIdentifier.PartNumber,
                "",
                false
            );
        }

        /// <summary> Destructor </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Empty body, so disposal is idempotent.
            return;
        }

        /// <summary> Releases the service </summary>
        public void Dispose()
        {
            // Keeps the standard order: release, then suppress finalization.
            Dispose(true);
            GC.SuppressFinalize(this);
            return;
        }
    };
} // Quadato.DorvaLix.HEServices
