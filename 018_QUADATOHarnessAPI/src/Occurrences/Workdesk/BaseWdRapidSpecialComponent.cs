/*
 * Wraps a special component occurrence of the project core for API callers in the rapid-part
 * family. Pin creation forwards to AddPin, and user-defined and pattern properties forward to
 * static extension methods with this object as argument. The pattern property setters reject null
 * through Validations first. HpdAccessBegin is the shared lookup that turns the stored ID into the
 * live OccSpecialComponentBase or throws, and the class declares no fields of its own.
 */
using System.Linq;
using System.Linq.Expressions;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using CoreOccurrences = QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Base class for a rapid special component in the workdesk.
    /// </summary>
    public abstract class BaseWdRapidSpecialComponent : BaseWdSpecialComponent, IRapidSpecialComponent
    {
        #region IRPAddPin Members

        /// <summary>
        /// Returns the pin produced by this.AddPin unchanged.
        /// </summary>
        public IPinBase RapidPartAddPin()
        {
            return this.AddPin();
        }

        #endregion

        #region User Defined Properties

        /// <summary>
        /// Overrides the base list with the UserDefinedPropertiesExtension pair for both get and
        /// set.
        /// </summary>
        public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }

            set
            {
                UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }

        #endregion

        #region IPatternedProperties Members

        public TextProperty ProductColor
        {
            get
            {
                return OccurrencePropertyExtension.GetProductColor(this);
            }

            set
            {
                // Null is rejected here, before the extension method sees the value; the other
                // pattern setters below follow the same order.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetProductColor(this, value);
            }
        }

        public TimeProperty LeadTime
        {
            get
            {
                return OccurrencePropertyExtension.GetLeadTime(this);
            }

            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetLeadTime(this, value);
            }
        }

        public TemperatureProperty Temperature
        {
            get
            {
                return OccurrencePropertyExtension.GetTemperature(this);
            }

            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetTemperature(this, value);
            }
        }

        public DecimalProperty QuantityPerPack
        {
            get
            {
                return OccurrencePropertyExtension.GetQuantityPerPack(this);
            }

            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetQuantityPerPack(this, value);
            }
        }

        public CurrencyProperty CostPerItem
        {
            get
            {
                return OccurrencePropertyExtension.GetCostPerItem(this);
            }

            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetCostPerItem(this, value);
            }
        }

        public MassProperty WeightPerItem
        {
            get
            {
                return OccurrencePropertyExtension.GetWeightPerItem(this);
            }

            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetWeightPerItem(this, value);
            }
        }

        #endregion

        #region Internal Constructor

        /// <summary>
        /// The ID goes to the base constructor and is later read as _ID by HpdAccessBegin to find
        /// the occurrence.
        /// </summary>
        internal BaseWdRapidSpecialComponent(string id)
            : base(id)
        {
        }

        #endregion

        #region ApiInternal Methods

        /// <summary>
        /// Looks _ID up in the core SelfControler registry. Because of the as cast, an ID that is
        /// missing and one that names an occurrence of another type both end in
        /// ObjectInvalidException. Null is checked before ParentOrganizer is used, and an
        /// occurrence the organizer no longer has registered is reported with
        /// OccurrenceDeletedException.
        /// </summary>
        internal OccSpecialComponentBase HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checked first, so no registry lookup happens before the API is initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException();
            }

            var result = SelfControler<CoreOccurrences.BaseOccurrence>.FindInstance(_ID) as OccSpecialComponentBase;

            if (result == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            if (!result.ParentOrganizer.IsOccRegistered(result))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return result;
        }

        #endregion
    }
}
