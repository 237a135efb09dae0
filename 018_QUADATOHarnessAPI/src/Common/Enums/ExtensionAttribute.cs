using System.ComponentModel;

using HpdCommon = QUADATO.Harness.Common;

namespace QUADATO.Harness.API.Common.Enums {
    /// <summary>
    /// @ since 2.2.1
    /// Custom, internal description attribute, used for object type and signal type.
    /// </summary>
    internal class ExtensionAttribute : DescriptionAttribute {
        #region Properties

        /// <summary>
        /// Extension of underlying domain object.
        /// </summary>
        public string Extension { get; }

        #endregion

        /// <summary>
        /// Creates a new <see cref="ExtensionAttribute"/>
        /// </summary>
        /// <param name="extension">Underlying domain object extension.</param>
        public ExtensionAttribute(string extension) {
            // The base DescriptionAttribute is built with its parameterless constructor, so
            // Description stays at its default and only Extension carries data.
            Extension = extension;
        }
    }
}
