using Core = QUADATO.Harness.Core;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Class for working with library parts numbers.
    /// </summary>
    public class LibraryPartNumber
    {
        /// <summary>
        /// Gets name of company.
        /// </summary>
        public string Company { get; private set; }

        /// <summary>
        /// Gets name of part.
        /// </summary>
        public string PartNumber { get; private set; }

        /// <inheritdoc cref="Common.Enums.ApiPartNumberType" />
        public Common.Enums.ApiPartNumberType Type { get; private set; }

        internal LibraryPartNumber(Core.Common.PartnameValue partNameValue)
        {
            PartNumber = partNameValue.Name;
            Company = partNameValue.Company;
            // The cast assumes the API part number type has the same numeric values as the core
            // type.
            Type = (Common.Enums.ApiPartNumberType)partNameValue.Type;
        }
    }
}
