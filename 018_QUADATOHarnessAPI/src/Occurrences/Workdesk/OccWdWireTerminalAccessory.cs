/*
 * Exposes a wire-terminal accessory occurrence through the API by reading and writing the
 * project-core OccWireTerminalEC object that matches the stored ID. Each accessor runs the same
 * steps: HpdAccessBegin checks the API state and resolves the live core object, the value is read
 * or written, and HpdAccessEnd copies the core object's ID back into _ID. Values that are read are
 * wrapped in API property types such as LengthProperty, AreaProperty or BooleanProperty. The crimp
 * applicator is converted through LibraryPartsFactory instead. Any exception raised along the way
 * goes to ExceptionResolver.ResolveAllExceptions, and the exception it returns is thrown in its
 * place.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    public class OccWdWireTerminalAccessory : BaseWdAccessoryOccurrence, IOccWireTerminalAccessory
    {
        /// <summary>
        /// This is the only property here with a setter. The getter returns the applicator as a
        /// library part, and the setter accepts only an applicator that the core object already
        /// lists.
        /// </summary>
        public LibCrimpApplicator CrimpApplicator
        {
            get
            {
                try
                {
                    OccWireTerminalEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    LibraryPartsFactory factory = new LibraryPartsFactory();
                    // When CurrectApplicator is null, the null-conditional passes null to the
                    // factory instead of throwing. The as cast yields null for any returned part
                    // that is not a LibCrimpApplicator.
                    LibCrimpApplicator Result = factory.GetApiLibraryPart(hpdObject.CurrectApplicator?.ExportGenericPart()) as LibCrimpApplicator;
                    // This is reached only when the lookups above succeed, so a failed access
                    // leaves _ID unchanged.
                    HpdAccessEnd(hpdObject);
                    return Result;
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
            set
            {
                try
                {
                    // A null value is rejected before the core object is touched, so it never
                    // reaches the GUID comparison below.
                    Validations.ValidateNonNullArgument(() => new LibCrimpApplicator[] { value });
                    OccWireTerminalEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Matching uses the GUID alone, against the list from GetApplicatorList. Any
                    // applicator not in that list gives null here, whatever else it matches.
                    Core.LibEntities.Applicator applicator = hpdObject.GetApplicatorList().FirstOrDefault(a => a.GUID == value.GuidVer.GUID);
                    // Because of the throw expression, CurrectApplicator is assigned only when a
                    // match exists, so a rejected value leaves the current applicator as it was.
                    // The ArgumentException then passes through the catch below like any other
                    // exception.
                    hpdObject.CurrectApplicator = applicator ?? throw new Exceptions.ArgumentException("Invalid crimp applicator. Select one from LibraryPart.");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }
        /// <summary>
        /// Both directions delegate to GetUserDefinedProperties and SetUserDefinedProperties,
        /// without the try/catch wrapping the other accessors use.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }
        /// <summary>
        /// Each call resolves the core object afresh and builds a new LengthProperty from
        /// StripLength.
        /// </summary>
        public LengthProperty StrippingLength
        {
            get
            {
                try
                {
                    OccWireTerminalEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    LengthProperty Result = new LengthProperty(hpdObject.StripLength);
                    HpdAccessEnd(hpdObject);
                    return Result;
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }
        /// <summary>
        /// This reads the core AddOnLength value, not a member of the same name.
        /// </summary>
        public LengthProperty FixedExtraLength
        {
            get
            {
                try
                {
                    OccWireTerminalEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    LengthProperty Result = new LengthProperty(hpdObject.AddOnLength);
                    HpdAccessEnd(hpdObject);
                    return Result;
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }
        public LengthProperty OutsideDiameter
        {
            get
            {
                try
                {
                    OccWireTerminalEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    LengthProperty Result = new LengthProperty(hpdObject.OutsideDiameter);
                    HpdAccessEnd(hpdObject);
                    return Result;
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }
        /// <summary>
        /// The area comes from the core CoreSizeInterval value.
        /// </summary>
        public AreaProperty CrossSection
        {
            get
            {
                try
                {
                    OccWireTerminalEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    AreaProperty Result = new AreaProperty(hpdObject.CoreSizeInterval);
                    HpdAccessEnd(hpdObject);
                    return Result;
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }
        public BooleanProperty InsulationCrimp
        {
            get
            {
                try
                {
                    OccWireTerminalEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    BooleanProperty Result = new BooleanProperty(hpdObject.InsulationCrimp);
                    HpdAccessEnd(hpdObject);
                    return Result;
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }
        public TextProperty BaseMaterial
        {
            get
            {
                try
                {
                    OccWireTerminalEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    TextProperty Result = new TextProperty(hpdObject.BaseMaterial);
                    HpdAccessEnd(hpdObject);
                    return Result;
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }
        /// <summary>
        /// Coating maps to the core Plating value.
        /// </summary>
        public TextProperty Coating
        {
            get
            {
                try
                {
                    OccWireTerminalEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    TextProperty Result = new TextProperty(hpdObject.Plating);
                    HpdAccessEnd(hpdObject);
                    return Result;
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }
        /// <summary>
        /// This reads the core member PullOfForce, spelled as it is there.
        /// </summary>
        public ForceProperty PullOffForce
        {
            get
            {
                try
                {
                    OccWireTerminalEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    ForceProperty Result = new ForceProperty(hpdObject.PullOfForce);
                    HpdAccessEnd(hpdObject);
                    return Result;
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }
        public BooleanProperty WithProtection
        {
            get
            {
                try
                {
                    OccWireTerminalEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    BooleanProperty Result = new BooleanProperty(hpdObject.WithProtection);
                    HpdAccessEnd(hpdObject);
                    return Result;
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }
        public TextProperty WireTerminalType
        {
            get
            {
                try
                {
                    OccWireTerminalEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // The type text is whatever Gender.ToString() returns, not a separate type
                    // field on the core object.
                    TextProperty Result = new TextProperty(hpdObject.Gender.ToString());
                    HpdAccessEnd(hpdObject);
                    return Result;
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        /// <summary>
        /// The constructor is internal, so these wrappers are created only from inside this
        /// assembly. The id is handed to the base class.
        /// </summary>
        internal OccWdWireTerminalAccessory(string id) : base(id)
        {
        }
        /// <summary>
        /// Resolves the live core object for _ID and checks three conditions in order. The API
        /// instance must be Initialized. FindInstance must return an OccWireTerminalEC, and a
        /// missing ID or an occurrence of another type both give null. The parent organizer must
        /// still register the object. The null check has to come before the ParentOrganizer access,
        /// which would otherwise fail on a missing object.
        /// </summary>
        internal OccWireTerminalEC HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            OccWireTerminalEC hpdObject = SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccWireTerminalEC;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }
        /// <summary>
        /// Writes the ID the core object reports back into _ID so the wrapper follows it. A null
        /// argument is ignored.
        /// </summary>
        internal void HpdAccessEnd(OccWireTerminalEC hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
