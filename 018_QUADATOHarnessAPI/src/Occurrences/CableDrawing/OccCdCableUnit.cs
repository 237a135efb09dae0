/*
 * Exposes a cable unit occurrence on a cable drawing sheet through the API by wrapping a core
 * OccCCableUnit that is looked up by its stored ID. Each property begins with HpdAccessBegin,
 * which checks that the API is initialized, finds the core object and confirms it is still
 * registered. It then reads or writes the core object and finishes with HpdAccessEnd, which copies
 * the core object's current ID back into _ID. Position, Width and Height also wrap the core access
 * in OnSelect and OnDeselect. Exceptions raised inside the try blocks are passed through
 * ExceptionResolver.ResolveAllExceptions before being rethrown.
 */
namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    using ApiProperties;
    using Common;
    using Common.Enums;
    using Exceptions;
    using Interfaces;
    using Internal;
    using ProjectCore.Occurrences.CableDrawing;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using QUADATO.Harness.API.Internal;

    /// <summary>
    /// An object that represents a ownly QUADATO cableunit occurrence on a sheet.
    /// </summary>
    public class OccCdCableUnit : BaseCdOccurrence, I2DTranslatable
    {
        #region Properties
        /// <summary>
        /// Gets and sets position in Cable drawing.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            // The core object is selected while GetPosition runs and is deselected afterwards. If
            // any step throws, the later steps in the sequence do not run.
            get
            {
                try
                {
                    OccCCableUnit hpdOccurence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    hpdOccurence.OnSelect();
                    Transform2DProperty<LengthProperty> retVal = this.GetPosition();
                    hpdOccurence.OnDeselect();
                    HpdAccessEnd(hpdOccurence);

                    return retVal;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }

            set
            {
                // This null check sits outside the try block, so its exception reaches the caller
                // without going through ExceptionResolver.
                Validations.ValidateNonNullArgument(() => new Transform2DProperty<LengthProperty>[] { value });

                try
                {
                    OccCCableUnit hpdOccurence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    hpdOccurence.OnSelect();
                    // The setter uses the same select, write, deselect and end order as the
                    // getter.
                    this.SetPosition(value);
                    hpdOccurence.OnDeselect();
                    HpdAccessEnd(hpdOccurence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }


        /// <summary>
        /// Gets value of cableunit width.
        /// </summary>
        public LengthProperty Width
        {
            get
            {
                try
                {
                    var occHarnessDrawingBuilder = HpdAccessBegin(ApiDataReaderRequest.Common);
                    occHarnessDrawingBuilder.OnSelect();
                    // The bounding box width is read as meters and converted to millimeters after
                    // access ends. For example, 0.025 becomes 25 mm.
                    LengthProperty retSprop = new LengthProperty((double)occHarnessDrawingBuilder.BoundingBox.Width, Unit.Meter);
                    occHarnessDrawingBuilder.OnDeselect();
                    HpdAccessEnd(occHarnessDrawingBuilder);

                    retSprop.Convert(Unit.Millimeter);
                    return retSprop;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets value of cableunit Height.
        /// </summary>
        public LengthProperty Height
        {
            get
            {
                try
                {
                    var occHarnessDrawingBuilder = HpdAccessBegin(ApiDataReaderRequest.Common);
                    occHarnessDrawingBuilder.OnSelect();
                    // Height follows the same meters-to-millimeters conversion as Width.
                    LengthProperty retSprop = new LengthProperty((double)occHarnessDrawingBuilder.BoundingBox.Height, Unit.Meter);
                    occHarnessDrawingBuilder.OnDeselect();
                    HpdAccessEnd(occHarnessDrawingBuilder);

                    retSprop.Convert(Unit.Millimeter);
                    return retSprop;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets ordered list of cable unit components.
        /// </summary>
        public IEnumerable<CableUnitCdComponent> CableUnitComponents
        {
            get
            {
                try
                {
                    OccCCableUnit occHarnessDrawingBuilder = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // One component is produced for each Subcableunits entry, identified by the
                    // parent ID and a zero-based index. Select is lazy, so the components are
                    // built, and the ID is read, only when the caller enumerates the result.
                    var retval = occHarnessDrawingBuilder.Subcableunits.ToList().Select((o, i) => new CableUnitCdComponent(occHarnessDrawingBuilder.ID, i));
                    HpdAccessEnd(occHarnessDrawingBuilder);

                    return retval;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }


        /// <summary>
        /// Gets or sets the user defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // This starting value is replaced inside the try block, so a successful get
                // returns a list built from the core properties.
                BindingList<UserDefinedProperty> retVal = new BindingList<UserDefinedProperty>();
                try
                {
                    var _occCCableUnit = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty named by its PropertyName,
                    // with a value built by ApiObjectFactory.
                    retVal = new BindingList<UserDefinedProperty>(
                        _occCCableUnit.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    retVal.RaiseListChangedEvents = true;
                    // A new list is created on every get, so edits a caller makes to it reach the
                    // occurrence only through this ListChanged handler.
                    retVal.ListChanged += this.ChangeUserDefinedProperties;
                    HpdAccessEnd(_occCCableUnit);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return retVal;
            }

            set
            {
                try
                {
                    // Entries count as duplicates when both the name and the runtime type of
                    // Property match. For example, two "Color" TextProperty entries throw, but
                    // "Color" as a TextProperty and "Color" as a LengthProperty are allowed. The
                    // check runs before the core object is accessed.
                    var valueList = value.ToList();
                    //search for duplicated property
                    if (valueList.Exists(p => valueList.Count(r => (r.Name == p.Name) && (r.Property.GetType() == p.Property.GetType())) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var _occCCableUnit = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The core property list is replaced as a whole, not merged, so any property
                    // missing from value is removed.
                    Core.Props.Collections.PropertyList newProps = new Core.Props.Collections.PropertyList();
                    newProps.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    _occCCableUnit.Properties = newProps;

                    // Object changed event
                    QUADATO.Harness.Common.Singleton<Core.Events.EventProvider>.Instance.Invoke(Core.Events.NamedEvents.PropGrid_Update, null, _occCCableUnit?.ParentOrganizer, nameof(_occCCableUnit.Properties));
                    HpdAccessEnd(_occCCableUnit);

                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Simple logical Erp number
        /// </summary>
        public TextProperty ERPNumber
        {
            get
            {
                try
                {
                    OccCCableUnit hpdOccurence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // ERPNumber is read from the ERPNumberCustom field of the core object.
                    TextProperty retVal = new TextProperty(hpdOccurence.ERPNumberCustom);
                    HpdAccessEnd(hpdOccurence);

                    return retVal;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Occurrence description
        /// </summary>
        public TextProperty Description
        {
            get
            {
                try
                {
                    OccCCableUnit hpdOccurence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    TextProperty retVal = new TextProperty(hpdOccurence.Description);
                    HpdAccessEnd(hpdOccurence);

                    return retVal;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }


        /// <summary>
        /// Occurrence part number
        /// </summary>
        public TextProperty PartNumber
        {
            get
            {
                try
                {
                    OccCCableUnit hpdOccurence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    TextProperty retVal = new TextProperty(hpdOccurence.PartNumber);
                    HpdAccessEnd(hpdOccurence);

                    return retVal;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion Properties

        #region Constructors and Destructors

        /// <summary>
        /// Creates OccCdCableUnit with internal HPD ID.
        /// </summary>
        /// <param name="id">Object ID.</param>
        internal OccCdCableUnit(string id)
            : base(id)
        {
        }

        #endregion Constructors and Destructors

        #region Methods

        /// <summary>
        /// Runs three checks in order and throws on the first one that fails:
        /// HpdApiNotInitializedException, then ObjectInvalidException, then
        /// OccurrenceDeletedException. Callers pair it with HpdAccessEnd so that _ID stays current.
        /// </summary>
        internal OccCCableUnit HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Check API usage
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Retrieve HP cableunit object
            if (!(OccCCableUnit.FindInstance(_ID) is OccCCableUnit hpdOccurence))
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }

            // Check whether occurrence is not deleted
            if (hpdOccurence is ProjectCore.Occurrences.BaseOccurrence hpdBaseOccurence &&
                !hpdBaseOccurence.ParentOrganizer.IsOccRegistered(hpdBaseOccurence) &&
                !(hpdBaseOccurence is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }

            return hpdOccurence;
        }

        /// <summary>
        /// Copies the core object's ID back into _ID, so later lookups use the current ID. A null
        /// argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccCCableUnit hpdObject)
        {
            // Getting new ID if the old ID is obsolete
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion Methods
    }
}
