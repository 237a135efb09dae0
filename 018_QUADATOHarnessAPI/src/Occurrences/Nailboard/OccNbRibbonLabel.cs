/*
 * Exposes a nailboard ribbon label to API callers by reading and writing the OccNFlatLabelPoint
 * model object that shares this wrapper's ID. Members that touch the model directly follow one
 * pattern: HpdAccessBegin finds and checks the model object, the value is read or changed, and
 * HpdAccessEnd copies the model's ID back into _ID. Any exception on that path is rethrown through
 * ExceptionResolver.ResolveAllExceptions. Color, Decorations, Size, LabelFont, LabelText,
 * LabelTextPosition, Supplier and Manufacturer instead delegate to helper methods such as
 * GetLabelColor and SetSize. Every access needs the API to be in the initialized state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;
using Property = QUADATO.Harness.API.ApiProperties.Property;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    
    public class OccNbRibbonLabel : BaseNbRibbonPoint, IOccNbLabel, IOcc2DLabel, I2DDecorableOccurrence, I2DStyleableOccurrence, IOccurrence, IApiObject, IUserDefinedProperties, IEquatable<IOccurrence>, IReadOnlyElectricalOptionsMember, I2DPositionReadOnly
    {
	    
	    /// <summary>
	    /// Overrides the base color so that reads and writes go through the label-specific color
	    /// helpers.
	    /// </summary>
	    public override ColorProperty Color
        {
            get
            {
                return this.GetLabelColor();
            }
            set
            {
                this.SetLabelColor(value);
            }
        }

        
        public IEnumerable<DecorationItem> Decorations
        {
            get
            {
                return this.GetDecorations();
            }
        }

	    
	    public override IList<UserDefinedProperty> UserDefinedProperties
	    {
		    get
		    {
			    // This empty list is replaced inside the try. If reading fails, the catch
			    // rethrows, so the empty list is never returned.
			    BindingList<UserDefinedProperty> bindingList = new BindingList<UserDefinedProperty>();
			    try
			    {
				    OccNFlatLabelPoint label = HpdAccessBegin(ApiDataReaderRequest.Common);
				    // Each model property becomes a UserDefinedProperty named after its
				    // PropertyName, with its value wrapped by ApiObjectFactory.CreateApiProperty.
				    // The outer select only copies the result into a second list.
				    bindingList = new BindingList<UserDefinedProperty>((from p in label.Properties.Select((QUADATO.Harness.Core.Props.Property p) => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList<UserDefinedProperty>()
					    select p).ToList<UserDefinedProperty>());
				    bindingList.RaiseListChangedEvents = true;
				    // Adding, removing or changing items in the returned list raises ListChanged,
				    // and ChangeUserDefinedProperties handles it, so edits made on the list are
				    // not silently lost.
				    bindingList.ListChanged += ChangeUserDefinedProperties;
				    HpdAccessEnd(label);
			    }
			    catch (Exception ex)
			    {
				    throw ExceptionResolver.ResolveAllExceptions(ex, null);
			    }
			    return bindingList;
		    }
		    set
		    {
			    try
			    {
				    // Rejects the whole assignment if any two entries share both name and runtime
				    // property type. Two entries "Length" of the same property class throw;
				    // "Length" as two different property classes is accepted.
				    if (value.ToList<UserDefinedProperty>().Exists((UserDefinedProperty p) => (from r in value
				    where r.Name == p.Name && r.Property.GetType() == p.Property.GetType()
				    select r).Count<UserDefinedProperty>() > 1))
				    {
					    throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.", null);
				    }
				    OccNFlatLabelPoint label = HpdAccessBegin(ApiDataReaderRequest.Common);
				    // The model's property list is replaced as a whole, not merged, so any
				    // property absent from value is dropped.
				    PropertyList propertyList = new PropertyList();
				    propertyList.AddRange(from p in value
				    select p.CreateHpDUserDefinedProperty());
				    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence parentOrganizer = label;
				    parentOrganizer.Properties = propertyList;
				    // Tells listeners that the label's parent organizer changed its "Properties",
				    // so property grids showing it can refresh.
				    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[]
				    {
					    parentOrganizer?.ParentOrganizer,
					    "Properties"
				    });
				    HpdAccessEnd(label);
			    }
			    catch (Exception ex)
			    {
				    throw ExceptionResolver.ResolveAllExceptions(ex, null);
			    }
		    }
	    }

	    
	    public LibraryPartNumber Supplier
        {
            get
            {
                return this.GetSupplier();
            }
        }

	    
	    public LibraryPartNumber Manufacturer
        {
            get
            {
                return this.GetManufacturer();
            }
        }
        
	    
	    public BooleanProperty Selectable
	    {
		    get
		    {
			    BooleanProperty result;
			    try
			    {
				    OccNFlatLabelPoint label = HpdAccessBegin(ApiDataReaderRequest.Common);
				    result = new BooleanProperty(label.Selectable);
				    HpdAccessEnd(label);
			    }
			    catch (Exception ex)
			    {
				    throw ExceptionResolver.ResolveAllExceptions(ex, null);
			    }
			    return result;
		    }
		    set
		    {
			    try
			    {
				    // A null value is rejected before the model object is fetched, so nothing
				    // changes on null input.
				    Validations.ValidateNonNullArguments(() => new object[]
				    {
					    value
				    });
				    OccNFlatLabelPoint label = HpdAccessBegin(ApiDataReaderRequest.Common);
				    // The old value is read before the write so that both old and new values can
				    // be handed to the storage command.
				    bool oldValue = label.Selectable;
				    bool newValue = (bool)value.Value;
				    PropertyInfo property = label.GetType().GetProperty("Selectable");
				    // The value is written through reflection, which gives the PropertyInfo that
				    // the editor lookup and the command below need.
				    property.SetValue(label, newValue);
				    object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
				    string editor = property.Name;
				    // The editor name is the property name only when the property carries an
				    // EditorAttribute; otherwise an empty string is passed.
				    if (customAttributes == null || customAttributes.Length == 0)
				    {
					    editor = string.Empty;
				    }
				    // Records the change with its property name, old value, new value and editor
				    // name through the base class's storage command.
				    base.InvokePropertyStorageCommand(label, property.Name, oldValue, newValue, editor);
				    HpdAccessEnd(label);
			    }
			    catch (Exception ex)
			    {
				    throw ExceptionResolver.ResolveAllExceptions(ex, null);
			    }
		    }
	    }
	    
	    public IList<ElectricalOption> ElectricalOptions
	    {
		    get
		    {
			    return ElectricalOptionsMemberExtensions.GetElectricalOptions(this);
		    }
	    }

	    
	    public BooleanProperty ShowLabels
	    {
		    get
		    {
			    BooleanProperty result;
			    try
			    {
				    OccNFlatLabelPoint label = HpdAccessBegin(ApiDataReaderRequest.Common);
				    result = new BooleanProperty(label.ShowLabels);
				    HpdAccessEnd(label);
			    }
			    catch (Exception ex)
			    {
				    throw ExceptionResolver.ResolveAllExceptions(ex, null);
			    }
			    return result;
		    }
		    set
		    {
			    try
			    {
				    Validations.ValidateNonNullArguments(() => new object[]
				    {
					    value
				    });
				    // Same steps as the Selectable setter, applied to the model's ShowLabels flag.
				    OccNFlatLabelPoint label = HpdAccessBegin(ApiDataReaderRequest.Common);
				    bool oldValue = label.ShowLabels;
				    bool newValue = (bool)value.Value;
				    PropertyInfo property = label.GetType().GetProperty("ShowLabels");
				    property.SetValue(label, newValue);
				    object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
				    string editor = property.Name;
				    if (customAttributes == null || customAttributes.Length == 0)
				    {
					    editor = string.Empty;
				    }
				    base.InvokePropertyStorageCommand(label, property.Name, oldValue, newValue, editor);
				    HpdAccessEnd(label);
			    }
			    catch (Exception ex)
			    {
				    throw ExceptionResolver.ResolveAllExceptions(ex, null);
			    }
		    }
	    }

	    
	    public TextProperty LabelText
	    {
		    get
		    {
			    return this.GetLabelText();
		    }
	    }

	    
	    public BooleanProperty CustomizedText
	    {
		    get
		    {
			    BooleanProperty result;
			    try
			    {
				    OccNFlatLabelPoint label = HpdAccessBegin(ApiDataReaderRequest.Common);
				    // Read-only: it reports the model's CustomizedText flag, and this class offers
				    // no way to set it.
				    result = new BooleanProperty(label.CustomizedText);
				    HpdAccessEnd(label);
			    }
			    catch (Exception ex)
			    {
				    throw ExceptionResolver.ResolveAllExceptions(ex, null);
			    }
			    return result;
		    }
	    }

	    
	    public override LengthProperty Size
        {
            get
            {
                return this.GetSize();
            }
            set
            {
                // Null is rejected before SetSize is called.
                Validations.ValidateNonNullArguments(() => new object[]
				{
					value
				});
				this.SetSize(value);
			}
		}

        
        public Transform2DProperty<LengthProperty> LabelTextPosition
        {
            get
            {
                return this.GetLabelTextPosition();
            }
            set
            {
                // Null is rejected before SetLabelTextPosition is called.
                Validations.ValidateNonNullArguments(() => new object[]
				{
					value
				});
				this.SetLabelTextPosition(value);
			}
		}

        
        public ApiFont LabelFont
        {
            get
            {
                return this.GetLabelFont();
            }
            set
            {
                // Null is rejected before SetLabelFont is called.
                Validations.ValidateNonNullArguments(() => new object[]
				{
					value
				});
				this.SetLabelFont(value);
			}
		}

        
        public LengthProperty LabelWidth
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccNFlatLabelPoint label = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only: it wraps the model's LabelWidth in a new LengthProperty on each
                    // read.
                    result = new LengthProperty(label.LabelWidth);
                    HpdAccessEnd(label);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
                return result;
            }
        }

	    internal OccNbRibbonLabel(string id) : base(id)
	    {
	    }

	    /// <summary>
	    /// Returns the live model object for _ID after three checks in order. The API must be
	    /// initialized, an object with this ID must exist as an OccNFlatLabelPoint, and that object
	    /// must still be registered with its parent organizer. Each failed check throws its own
	    /// exception type.
	    /// </summary>
	    internal OccNFlatLabelPoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }
           OccNFlatLabelPoint occNFlatLabelPoint = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccNFlatLabelPoint;
            if (occNFlatLabelPoint == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.", null);
            }
           QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOccurrence = occNFlatLabelPoint;
            // An object that was found but is no longer registered counts as deleted. Static nails
            // (OccBaseNailStatic) are exempt from this check.
            if (occNFlatLabelPoint != null && !baseOccurrence.ParentOrganizer.IsOccRegistered(baseOccurrence) && !(baseOccurrence is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.", null);
            }
            return occNFlatLabelPoint;
        }

	    internal void HpdAccessEnd(OccNFlatLabelPoint hpdObject)
        {
            // The model's current ID is copied back so that later lookups by _ID find the same
            // object. A null argument leaves _ID unchanged.
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
