/*
 * Wraps a connector occurrence of the project core for API callers, resolving the occurrence by ID
 * on each access through HpdAccessBegin and pairing that call with HpdAccessEnd. Terminal data is
 * read straight from the connector. The designation getter hands out a TerminalDesignation object
 * whose change event routes edits back through TerminalDesignationChanged, which writes the new
 * values and records the old and new sets with InvokePropertyStorageCommand. Pattern and
 * user-defined properties are forwarded to static extension methods, and caught exceptions pass
 * through ExceptionResolver before being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using CoreOccurrences = QUADATO.Harness.ProjectCore.Occurrences;
using CoreOccurrencesDesigner = QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Base class for a rapid connectable object in the workdesk.
    /// </summary>
    public abstract class BaseWdRapidConnectableObject : BaseWdConnectableObject, IRapidConnectableObjectBase
    {
        #region IConnectableObject Members

        /// <summary>
        /// Read and written through extension methods; the terminal designation getter depends on
        /// this value to decide whether its property exists.
        /// </summary>
        public ApiConnectableObjectType ConnectableObjectType
        {
            get
            {
                return this.GetConnectableObjectType();
            }

            set
            {
                this.SetConnectableObjectType(value);
            }
        }

        public TerminalDesignation TerminalDesignation
        {
            // Each call builds a new TerminalDesignation and subscribes the handler to it, so
            // edits made on the returned object are written back to the occurrence when it raises
            // DesignationChanged. A non-terminal object gets null rather than an exception.
            get
            {
                //Only terminals have this property.
                if (ConnectableObjectType != ApiConnectableObjectType.Terminal)
                {
                    return null;
                }
                TerminalDesignation retVal = null;
                try
                {
                    CoreOccurrencesDesigner.OccConnector occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new TerminalDesignation(occurrence.TerminalLevelDesignations);
                    retVal.DesignationChanged += new EventHandler(TerminalDesignationChanged);
                    HpdAccessEnd(occurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }
        }

        public TextProperty TerminalDevicePosition
        {
            // Exists only for connectors inside a terminal strip; without a parent strip
            // PropertyDoesNotExistException is thrown, and that exception is itself caught below
            // and passed to the resolver with its type in the list.
            get
            {
                TextProperty retVal;
                try
                {
                    CoreOccurrencesDesigner.OccConnector occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    if (occurrence.GetParentTerminalStrip() == null)
                    {
                        // Paired with the HpdAccessBegin call above before leaving by the throw.
                        HpdAccessEnd(occurrence);
                        throw new PropertyDoesNotExistException();
                    }
                    retVal = new TextProperty(occurrence.TerminalDevicePosition);
                    HpdAccessEnd(occurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, new Type[] { typeof(PropertyDoesNotExistException) });
                }
                return retVal;
            }
            set
            {
                try
                {
                    CoreOccurrencesDesigner.OccConnector occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The strip check runs before the null check of value, so a connector outside
                    // a strip reports PropertyDoesNotExistException even when value is null.
                    if (occurrence.GetParentTerminalStrip() == null)
                    {
                        HpdAccessEnd(occurrence);
                        throw new PropertyDoesNotExistException();
                    }
                    Validations.ValidateNonNullArgument(() => new TextProperty[] { value });
                    // The old position is read before the assignment so that both the old and new
                    // strings can be handed to InvokePropertyStorageCommand.
                    string deviceTerminalPosition = occurrence.TerminalDevicePosition;
                    // Requires value.Value to hold a string; any other type raises
                    // InvalidCastException from this cast, which then goes through the resolver.
                    string deviceTerminalPositionNew = (string)value.Value;
                    occurrence.TerminalDevicePosition = deviceTerminalPositionNew;
                    this.InvokePropertyStorageCommand(occurrence, "TerminalDevicePosition",
                        deviceTerminalPosition, deviceTerminalPositionNew);
                    HpdAccessEnd(occurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, new Type[] { typeof(PropertyDoesNotExistException) });
                }
            }
        }

        #endregion

        #region IRPAddPin Members

        /// <summary>
        /// Delegates to this.AddPin and returns its pin unchanged.
        /// </summary>
        public IPinBase RapidPartAddPin()
        {
            return this.AddPin();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handler attached by the TerminalDesignation getter; sender is the TerminalDesignation
        /// whose levels were edited. The edited entries are copied into a fresh StringDict, which
        /// must have as many entries as the stored one. For example, three stored levels and two
        /// edited ones throw ArgumentException, so levels can be renamed but not added or removed.
        /// Only after that check is the copy stored and the old and new sets given to
        /// InvokePropertyStorageCommand.
        /// </summary>
        private void TerminalDesignationChanged(object sender, EventArgs e)
        {
            try
            {
                CoreOccurrencesDesigner.OccConnector occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                TerminalDesignation td = sender as TerminalDesignation;
                // Keeps the stored set before it is replaced, for the storage command below.
                StringDict tdOriginal = occurrence.TerminalLevelDesignations;
                StringDict tdNew = new StringDict();
                if (td.TerminalLevelDesignations == null)
                {
                    throw new QUADATO.Harness.API.Exceptions.ArgumentException("Designation is null");
                }
                foreach (KeyValuePair<string, string> item in td.TerminalLevelDesignations)
                {
                    tdNew.Add(item.Key, item.Value);
                }
                if (tdOriginal.Count != tdNew.Count)
                {
                    throw new QUADATO.Harness.API.Exceptions.ArgumentException("Different count of terminal designations.");
                }
                occurrence.TerminalLevelDesignations = tdNew;
                this.InvokePropertyStorageCommand(occurrence, "TerminalLevelDesignations", tdOriginal, tdNew);
                HpdAccessEnd(occurrence);
            }
            catch (Exception ex)
            {
                // The ArgumentException raised above is caught here as well and passed to the
                // resolver with its type in the list.
                throw ExceptionResolver.ResolveAllExceptions(ex, new Type[] { typeof(QUADATO.Harness.API.Exceptions.ArgumentException) });
            }
        }

        #endregion

        #region User Defined Properties

        /// <summary>
        /// Overrides the base list with the UserDefinedPropertiesExtension pair, passing this
        /// object to both get and set.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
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

        /// <summary>
        /// Each pattern property setter below rejects null through Validations before the extension
        /// method is called; the getters pass straight through.
        /// </summary>
        public TextProperty ProductColor
        {
            get
            {
                return OccurrencePropertyExtension.GetProductColor(this);
            }

            set
            {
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

        /// <summary>
        /// Read-only; the value comes from the connector's PreferedPlating member, wrapped in a new
        /// TextProperty on each call.
        /// </summary>
        public TextProperty PreferredCoating
        {
            get
            {
                TextProperty retVal;

                try
                {
                    var occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new TextProperty(occurrence.PreferedPlating);
                    HpdAccessEnd(occurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return retVal;
            }
        }

        /// <summary>
        /// Read-only; the connector's CavitySize is wrapped in a new LengthProperty on each call.
        /// </summary>
        public LengthProperty CavitySize
        {
            get
            {
                LengthProperty retVal;

                try
                {
                    var occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new LengthProperty(occurrence.CavitySize);
                    HpdAccessEnd(occurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return retVal;
            }
        }

        #endregion

        #region Internal Constructor

        internal BaseWdRapidConnectableObject(string id)
            : base(id)
        {
        }

        #endregion

        #region ApiInternal Methods

        /// <summary>
        /// Resolves this wrapper's _ID to a live connector and throws rather than returning null.
        /// The API must be initialized first. The ID is looked up in the core SelfControler
        /// registry and cast with as, so both a missing ID and an ID of a non-connector occurrence
        /// give ObjectInvalidException. The null check must come before ParentOrganizer is touched,
        /// and a found but unregistered occurrence is reported as deleted.
        /// </summary>
        internal CoreOccurrencesDesigner.OccConnector HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException();
            }

            var result = QUADATO.Harness.ProjectCore.SelfControler<CoreOccurrences.BaseOccurrence>.FindInstance(_ID) as CoreOccurrencesDesigner.OccConnector;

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
