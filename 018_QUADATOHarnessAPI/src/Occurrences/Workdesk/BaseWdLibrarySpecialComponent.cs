/*
 * Exposes the manufacturer, supplier and export-flag properties of a library special component.
 * Each getter and setter hands the object itself to a static OccurrencePropertyExtension method,
 * which reads or writes the value. The class adds no state beyond the ID passed to the base
 * constructor.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Linq.Expressions;

using CoreOccurrences = QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Base class for a library specical component in the workdesk.
    /// </summary>
    public abstract class BaseWdLibrarySpecialComponent : BaseWdSpecialComponent, ILibrarySpecialComponent
    {
        #region Internal Constructor

        internal BaseWdLibrarySpecialComponent(string id)
            : base(id)
        {
        }

        #endregion

        #region IPatternedProperties Members

        /// <summary>
        /// Unlike the pattern setters in the rapid classes, these setters pass the value on without
        /// a null check of their own, so null handling rests with the extension method.
        /// </summary>
        public LibraryPartNumber Manufacturer
        {
            get
            {
                return OccurrencePropertyExtension.GetManufacturer(this);
            }

            set
            {
                OccurrencePropertyExtension.SetManufacturer(this, value);
            }
        }

        public LibraryPartNumber Supplier
        {
            get
            {
                return OccurrencePropertyExtension.GetSupplier(this);
            }

            set
            {
                OccurrencePropertyExtension.SetSupplier(this, value);
            }
        }

        /// <summary>
        /// The getter and setter map to the QuadatoExportable pair of extension methods rather than
        /// methods named after the property.
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get
            {
                return OccurrencePropertyExtension.GetQuadatoExportable(this);
            }

            set
            {
                OccurrencePropertyExtension.SetQuadatoExportable(this, value);
            }
        }

        #endregion
    }
}
