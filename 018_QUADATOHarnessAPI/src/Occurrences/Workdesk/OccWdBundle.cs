#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures.Appearance;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
using IOccBundle = QUADATO.Harness.API.Occurrences.Interfaces.IOccBundle;
using Property = QUADATO.Harness.API.ApiProperties.Property;

#endregion

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    ///<summary>Occurrence of the Bundle part, needed to construct the cable.</summary>
    public class OccWdBundle : BaseWdOccurrence, IOccBundle
    {
        #region Properties

        public BooleanProperty CustomizedTolerance
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // If FixedLength is not enabled, throw PropertyIsNotEnabledException.
                    if ((bool)FixedLength.Value == false)
                    {
                        // The FixedLength check runs before HpdAccessBegin, so it goes through the
                        // FixedLength extension. Errors such as a missing or uninitialized object
                        // can therefore come from that call rather than from HpdAccessBegin.
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }

                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Get the property value.
                    BooleanProperty returnValue = new BooleanProperty(hpdObject.HasCustomFixedLengthTolerance);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                // Set the new value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // If FixedLength is not enabled, throw PropertyIsNotEnabledException.
                    if ((bool)FixedLength.Value == false)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }

                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // This is used for the undo/redo functionality.
                    bool oldValue = hpdObject.HasCustomFixedLengthTolerance;

                    // Get new value converted into .Net bool type.
                    bool newValue = (bool)value.Value;

                    // Get information about the property. "HasCustomFixedLengthTolerance" is the name of the property. All properties must have it.
                    PropertyInfo property = hpdObject.GetType().GetProperty("HasCustomFixedLengthTolerance");

                    // Await the property to the new value.
                    property.SetValue(hpdObject, newValue);

                    // To used the undo/redo functionality, create an update command and invoke it.
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public ApiProperties.Property RequiredLengthTolerance
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // If FixedLength is not enabled, throw PropertyIsNotEnabledException.
                    if ((bool)FixedLength.Value == false)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }

                    // If CustomizedTolerance is not enabled, throw PropertyIsNotEnabledException.
                    if((bool)CustomizedTolerance.Value == false)
                    {
                        throw new PropertyIsNotEnabledException("Customized tolerance is not enabled.");
                    }

                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Get the property value.
                    Property returnValue;
                    // Only one of the two stored tolerances is reported, chosen by ToleranceType.
                    // Any value other than Absolute, including Relative, falls through to the
                    // percent branch.
                    if (hpdObject.FixedLengthTolerance.ToleranceType == ToleranceTypeEnum.Absolute)
                    {
                        returnValue = new LengthProperty(hpdObject.FixedLengthTolerance.AbsoluteTolerance);
                    }
                    else
                    {
                        returnValue = new PercentProperty(hpdObject.FixedLengthTolerance.RelativeTolerance);
                    }

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                // Set the new value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try

                {

                    // If FixedLength is not enabled, throw PropertyIsNotEnabledException.
                    if ((bool)FixedLength.Value == false)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }

                    // If CustomizedTolerance is not enabled, throw PropertyIsNotEnabledException.
                    if ((bool)CustomizedTolerance.Value == false)
                    {
                        throw new PropertyIsNotEnabledException("Customized tolerance is not enabled.");
                    }

                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // This is used for the undo/redo functionality.
                    var oldValue = hpdObject.FixedLengthTolerance;
                    ToleranceSettings newValue;

                    // Get information about the property. "FixedLengthTolerance" is the name of the property. All properties must have it.
                    PropertyInfo property = hpdObject.GetType().GetProperty("FixedLengthTolerance");
                    {
                        // Get new value converted into LengthProperty or PercentProperty type.
                        LengthProperty length = value as LengthProperty;
                        if(length != null)
                        {
                            // The tolerance that is not being set keeps its old value. Switching
                            // from Absolute to Relative and back therefore restores the earlier
                            // absolute number. For example, an absolute tolerance of 5 mm survives
                            // a switch to 2% and comes back when the type is set to Absolute
                            // again.
                            newValue = new ToleranceSettings() { AbsoluteTolerance = length.GetValueHolder(), RelativeTolerance = oldValue.RelativeTolerance, ToleranceType = ToleranceTypeEnum.Absolute}; 
                        }
                        else
                        {
                            PercentProperty percent = value as PercentProperty;
                            if(percent != null)
                            {
                                // Mirror of the absolute branch: only RelativeTolerance and the
                                // type change, and AbsoluteTolerance is carried over from the old
                                // settings.
                                newValue = new ToleranceSettings() { AbsoluteTolerance = oldValue.AbsoluteTolerance, RelativeTolerance = percent.GetValueHolder(), ToleranceType = ToleranceTypeEnum.Relative };
                            }
                            else
                            {
                                // Releases the access before rejecting a value that is neither
                                // LengthProperty nor PercentProperty. That includes a null value,
                                // because both "as" casts return null.
                                HpdAccessEnd(hpdObject);
                                // This ArgumentException is the API's own type through the using
                                // alias. Because this setter's catch passes no allowed types to
                                // ExceptionResolver, the exception is mapped like any other.
                                throw new ArgumentException("Required length tolerance should be LengthProperty or PercentProperty.");
                            }
                            
                        }
                    }

                    // Await the property to the new value.
                    property.SetValue(hpdObject, newValue);

                    // To used the undo/redo functionality, create an update command and invoke it.
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public PercentProperty CurrentlyFilled
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.ShowProperty("FillRatio") == false)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with specific surface protection (shring tubing, loom, flex tubing, braided sleeve).");
                    }

                    PercentProperty returnValue = new PercentProperty(hpdObject.FillRatio);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
        }

        public BooleanProperty InBom
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.SurfaceProtection == null)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with surface protection.");
                    }

                    BooleanProperty returnValue = new BooleanProperty(hpdObject.InBom);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
            set
            {
                // Set the new value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.SurfaceProtection == null)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with surface protection.");
                    }

                    // This is used for the undo/redo functionality.
                    bool oldValue = hpdObject.InBom;

                    // Get new value converted into .Net bool type.
                    bool newValue = (bool)value.Value;

                    // Get information about the property. "InBom" is the name of the property. All properties must have it.
                    PropertyInfo property = hpdObject.GetType().GetProperty("InBom");

                    // Await the property to the new value.
                    property.SetValue(hpdObject, newValue);

                    // To used the undo/redo functionality, create an update command and invoke it.
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
        }

        public TextProperty Manufacturer
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.SurfaceProtection == null)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with surface protection.");
                    }

                    // The text returned is the display string of the current manufacturer. A
                    // setter value must match a provider's Company name instead, so reading this
                    // value and writing it back may not find a match.
                    TextProperty returnValue = new TextProperty(hpdObject.GetCurrentManufacturer().GetNameIdDisplayString());

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
            set
            {
                // Set the new value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.SurfaceProtection == null)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with surface protection.");
                    }

                    // Get manufacturer value converted into .Net string type.
                    var manufacturers = hpdObject.GetPartProvider(PartnameType.Manufacturer);
                    // FirstOrDefault picks the first provider whose Company equals the given text
                    // exactly, so the match is case-sensitive. If several providers share a name,
                    // the first one wins.
                    PartnameValue manufacturer = manufacturers.FirstOrDefault(m => (m.Company == (string)value.Value));

                    // If there is no manufacturer object with given manufacturer value, throw ArgumentException.
                    if (manufacturer.Company == null)
                    {
                        // The access is not ended before this throw, unlike the surface-protection
                        // check above.
                        throw new ArgumentException();
                    }

                    // To used the undo/redo functionality, create an update command and invoke it. For this property command is ManufacturerIDPropertyChangeCommand.
                    int oldValue = hpdObject.ManufacturerID;
                    // ManufacturerID holds the provider's position in the list returned by
                    // GetPartProvider, not a key. For example, the third matching entry is stored
                    // as 2, so the list order must stay stable between calls.
                    int newValue = manufacturers.IndexOf(manufacturer);
                    // This uses the change-command path with the property name only. No reflection
                    // SetValue happens here, unlike the storage-command setters.
                    InvokePropertyChangeCommand(hpdObject, "ManufacturerID", oldValue, newValue);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException), typeof(ArgumentException));
                }
            }
        }

        public TextProperty Supplier
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.SurfaceProtection == null)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with surface protection.");
                    }

                    // The read value is a display string. The setter matches against Company, so
                    // the two forms are not guaranteed to round-trip.
                    TextProperty returnValue = new TextProperty(hpdObject.GetCurrentSupplier().GetNameIdDisplayString());

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
            set
            {
                // Set the new value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.SurfaceProtection == null)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with surface protection.");
                    }

                    // Get supplier value converted into .Net string type.
                    var suppliers = hpdObject.GetPartProvider(PartnameType.Supplier);
                    // Same lookup as for Manufacturer, but over the Distributor provider list. The
                    // match is an exact, case-sensitive name comparison and the first match wins.
                    PartnameValue supplier = suppliers.FirstOrDefault(s => (s.Company == (string)value.Value));

                    // If there is no supplier object with given supplier value, throw ArgumentException.
                    if (supplier.Company == null)
                    {
                        throw new ArgumentException();
                    }

                    // To used the undo/redo functionality, create an update command and invoke it. For this property command is SupplierIDPropertyChangeCommand.
                    int oldValue = hpdObject.SupplierID;
                    // SupplierID is the index of the match within the Distributor list. For
                    // example, the first entry is stored as 0.
                    int newValue = suppliers.IndexOf(supplier);
                    InvokePropertyChangeCommand(hpdObject, "SupplierID", oldValue, newValue);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException), typeof(ArgumentException));
                }
            }
        }

        public TextProperty MinBendingRadiusFactor
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.ShowProperty("MinBendRadius_VH") == false)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with flex tubing.");
                    }

                    // The minimum bending radius factor is exposed as its ToString text, so
                    // plugins receive a string rather than a numeric property.
                    TextProperty returnValue = new TextProperty(hpdObject.MinBendRadius_VH.ToString());

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
        }

        public LengthProperty InsideDiameter
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.ShowProperty("InnerDiameter_VH") == false)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with flex tubing.");
                    }

                    LengthProperty returnValue = new LengthProperty(hpdObject.InnerDiameter_VH);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
        }
            
        public PercentProperty FillRatio
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.ShowProperty("FillRatioMax_VH") == false)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with flex tubing.");
                    }

                    PercentProperty returnValue = new PercentProperty(hpdObject.FillRatioMax_VH);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
            set
            {
                // Set the new value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.ShowProperty("FillRatioMax_VH") == false)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with flex tubing.");
                    }

                    // This is used for the undo/redo functionality.
                    ValueHolder oldValue = hpdObject.FillRatioMax_VH;

                    // Get new value converted into ValueHolder (HPD) type.
                    ValueHolder newValue = value.GetValueHolder();

                    // Get information about the property. "FillRatioMax_VH" is the name of the property. All properties must have it.
                    PropertyInfo property = hpdObject.GetType().GetProperty("FillRatioMax_VH");

                    // Apply changes modification in the database directly. Without this API can not see, real value of the property.
                    property.SetValue(hpdObject, newValue);

                    // To used the undo/redo functionality, create an update command and invoke it.
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
        }

        public LengthProperty Diameter
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.ShowProperty("BeforeShrink") == false)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with shrink tube.");
                    }

                    LengthProperty returnValue = new LengthProperty(hpdObject.BeforeShrink);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
        }

        public LengthProperty ShrinkDiameter
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.ShowProperty("ShrinkDiameter") == false)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with shrink tube.");
                    }

                    LengthProperty returnValue = new LengthProperty(hpdObject.ShrinkDiameter);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
        }

        public PercentProperty KnittedDensity
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.ShowProperty("Density") == false)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with braided sleeve.");
                    }

                    PercentProperty returnValue = new PercentProperty(hpdObject.Density);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
        }
            
        public DecimalProperty BraidCrossing
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.ShowProperty("Crossing") == false)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with braided sleeve.");
                    }

                    DecimalProperty returnValue = new DecimalProperty(hpdObject.Crossing);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
        }

        public LengthProperty DiameterRange
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.ShowProperty("DiameterInterval") == false)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with shrink tube.");
                    }

                    LengthProperty returnValue = new LengthProperty(hpdObject.DiameterInterval);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
        }

        public LengthProperty Width
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.ShowProperty("Width_VH") == false)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with wrap tape.");
                    }

                    LengthProperty returnValue = new LengthProperty(hpdObject.Width_VH);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public LengthProperty Thickness
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.ShowProperty("Thickness_VH") == false)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with wrap tape.");
                    }

                    LengthProperty returnValue = new LengthProperty(hpdObject.Thickness_VH);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
        }

        public PercentProperty OverlapRatio
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.ShowProperty("OverlapP_VH") == false)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with wrap tape.");
                    }

                    PercentProperty returnValue = new PercentProperty(hpdObject.OverlapP_VH);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
            set
            {
                // Set the new value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.ShowProperty("OverlapP_VH") == false)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with wrap tape.");
                    }

                    // This is used for the undo/redo functionality.
                    ValueHolder oldValue = hpdObject.OverlapP_VH;

                    // Get new value converted into ValueHolder (HPD) type.
                    ValueHolder newValue = value.GetValueHolder();

                    // Get information about the property. "OverlapP_VH" is the name of the property. All properties must have it.
                    PropertyInfo property = hpdObject.GetType().GetProperty("OverlapP_VH");

                    // Await the property to the new value.
                    property.SetValue(hpdObject, newValue);

                    // To used the undo/redo functionality, create an update command and invoke it.
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
        }

        public LengthProperty OverlappingLength
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.ShowProperty("OverlapL_VH") == false)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with wrap tape.");
                    }

                    LengthProperty returnValue = new LengthProperty(hpdObject.OverlapL_VH);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
            set
            {
                // Set the new value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.ShowProperty("OverlapL_VH") == false)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with wrap tape.");
                    }

                    // This is used for the undo/redo functionality.
                    ValueHolder oldValue = hpdObject.OverlapL_VH;

                    // Get new value converted into ValueHolder (HPD) type.
                    ValueHolder newValue = value.GetValueHolder();

                    // Get information about the property. "OverlapL_VH" is the name of the property. All properties must have it.
                    PropertyInfo property = hpdObject.GetType().GetProperty("OverlapL_VH");

                    // Await the property to the new value.
                    property.SetValue(hpdObject, newValue);

                    // To used the undo/redo functionality, create an update command and invoke it.
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
            }
        }

        public LengthProperty MaxDiameter
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // If the property doesn't exist for the object, throw PropertyDoesNotExistException.
                    if (hpdObject.ShowProperty("OutsideDiameter_VH") == false)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with loom.");
                    }

                    LengthProperty returnValue = new LengthProperty(hpdObject.OutsideDiameter_VH);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }

            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Method that returns all end points of the bundle.
        /// </summary>
        /// <returns>Returns all end points of this occurrences.</returns>
        public IEnumerable<IEndPointBase> GetEndPoints()
        {
            // Get value of the called method. In HPD communication all exceptions must be resolved using ExceptionResolver object.
            try
            {
                // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                // Create an enumerable that holds all value returned from the called method.
                IEnumerable<IEndPointBase> result = hpdObject.Children.OfType<OccEndPoint>().Select(p => _occFactory.GetApiOccurrence(p)).Cast<IEndPointBase>();

                // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                HpdAccessEnd(hpdObject);

                return result;
            }
            catch (Exception e)
            {
                // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Method that returns all control points of the bundle.
        /// </summary>
        /// <returns>Returns all control points of this occurrences.</returns>
        public IList<IControlPoint> GetControlPoints()
        {
            // Delegates to the path extension. No access begin/end and no exception mapping happen
            // in this method.
            return this.GetControlPointsOfPath();
        }
        #endregion Methods

        #region Extension methods

        #region UserDefinedProperties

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

        #endregion UserDefinedProperties

        #region WireHarness

        /// <summary>
        /// NOTE: In the case that the prrerequisite for the selected node is not met, Exception is thrown.
        /// 
        /// Selected node prerequisite
        /// 
        /// Occurrence is embedded in a element of predefined or user-defined type, which is embedded in a element of predefined or user-defined type with filter "QUADATO Wire Harness".
        /// </summary>
        public IOccWireHarness WireHarness
        {
            get
            {
                return WireHarnessAddableExtensions.GetWireHarness(this);
            }
            set
            {
                WireHarnessAddableExtensions.SetWireHarness(this, value);
            }
        }

        #endregion WireHarness

        #region ElectricalOptions

        /// <summary>
        /// NOTE: In the case that the prrerequisite for the selected node is not met, Exception is thrown.
        /// 
        /// Selected node prerequisite
        /// 
        /// Occurrence is embedded in a element of predefined or user-defined type, which is embedded in a element of predefined or user-defined type with filter "QUADATO Wire Harness".
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return ElectricalOptionsMemberExtensions.GetElectricalOptions(this);
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                ElectricalOptionsMemberExtensions.SetElectricalOptions(this, value);
            }
        }

        #endregion ElectricalOptions

        #region CableUnit

        /// <summary>
        /// NOTE: In the case that the prrerequisite for the selected node is not met, Exception is thrown.
        /// 
        /// Selected node prerequisite
        /// 
        /// Occurrence is embedded in a element of predefined or user-defined type, which is embedded in a element of predefined or user-defined type with filter "QUADATO Wire Harness".
        /// </summary>
        public IOccCableUnit CableUnit
        {
            get
            {
                // Read-only: a cable unit cannot be assigned through this property.
                return CableUnitAddableExtensions.GetCableUnit(this);
            }
        }

        #endregion CableUnit

        #region Selectable

        /// <summary>
        /// NOTE: In the case that the prrerequisite for the selected node is not met, Exception is thrown.
        /// 
        /// Selected node prerequisite
        /// 
        /// Occurrence is embedded in a element of predefined or user-defined type, which is embedded in a element of predefined or user-defined type with filter "QUADATO Wire Harness".
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty returnValue = new BooleanProperty(hpdObject.Selectable);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                // Set the new value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // This ensures that the value passed to the method is not null.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // This is used for the undo/redo functionality.
                    bool oldValue = hpdObject.Selectable;


                    // Get new value converted into .Net bool type.
                    bool newValue = (bool)value.Value;

                    // Get information about the property. "Selectable" is the name of the property. All properties must have it.
                    PropertyInfo property = hpdObject.GetType().GetProperty("Selectable");

                    // Await the property to the new value.
                    property.SetValue(hpdObject, newValue);

                    // To used the undo/redo functionality, create an update command and invoke it.
                    var customProperties = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyDisplayName = property.Name;
                    if (customProperties == null || customProperties.Length == 0)
                    {
                        propertyDisplayName = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, propertyDisplayName);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        #endregion Selectable

        #region Exportable3D

        /// <summary>
        /// NOTE: In the case that the prrerequisite for the selected node is not met, Exception is thrown.
        /// 
        /// Selected node prerequisite
        /// 
        /// Occurrence is embedded in a element of predefined or user-defined type, which is embedded in a element of predefined or user-defined type with filter "QUADATO Wire Harness".
        /// </summary>
        public BooleanProperty Exportable3D
        {
            get
            {
                return OccurrencePropertyExtension.GetExportable3D(this);
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetExportable3D(this, value);
            }
        }

        #endregion Exportable3D

        #region Length

        /// <summary>
        /// NOTE: In the case that the prrerequisite for the selected node is not met, Exception is thrown.
        /// 
        /// Selected node prerequisite
        /// 
        /// Occurrence is embedded in a element of predefined or user-defined type, which is embedded in a element of predefined or user-defined type with filter "QUADATO Wire Harness".
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    LengthProperty returnValue = new LengthProperty(hpdObject.Length_VH);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// NOTE: In the case that the prrerequisite for the selected node is not met, Exception is thrown.
        /// 
        /// Selected node prerequisite
        /// 
        /// Occurrence is embedded in a element of predefined or user-defined type, which is embedded in a element of predefined or user-defined type with filter "QUADATO Wire Harness".
        /// </summary>
        public LengthProperty RawLength
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    LengthProperty returnValue = new LengthProperty(hpdObject.RawLength_VH);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        #endregion Length

        #region BendingRadiiCheck

        /// <summary>
        /// NOTE: In the case that the prrerequisite for the selected node is not met, Exception is thrown.
        /// 
        /// Selected node prerequisite
        /// 
        /// Occurrence is embedded in a element of predefined or user-defined type, which is embedded in a element of predefined or user-defined type with filter "QUADATO Wire Harness".
        /// </summary>
        public BooleanProperty BendingRadiiCheck
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty returnValue = new BooleanProperty(hpdObject.BendHighlighting);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                // Set the new value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // This ensures that the value passed to the method is not null.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // This is used for the undo/redo functionality.
                    bool oldValue = hpdObject.BendHighlighting;


                    // Get new value converted into .Net bool type.
                    bool newValue = (bool)value.Value;

                    // Get information about the property. "BendHighlighting" is the name of the property. All properties must have it.
                    PropertyInfo property = hpdObject.GetType().GetProperty("BendHighlighting");

                    // Await the property to the new value.
                    property.SetValue(hpdObject, newValue);

                    // To used the undo/redo functionality, create an update command and invoke it.
                    var customProperties = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyDisplayName = property.Name;
                    if (customProperties == null || customProperties.Length == 0)
                    {
                        propertyDisplayName = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, propertyDisplayName);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        #endregion BendingRadiiCheck

        #region Interpolation

        /// <summary>
        /// NOTE: In the case that the prrerequisite for the selected node is not met, Exception is thrown.
        /// 
        /// Selected node prerequisite
        /// 
        /// Occurrence is embedded in a element of predefined or user-defined type, which is embedded in a element of predefined or user-defined type with filter "QUADATO Wire Harness".
        /// </summary>
        public ApiPathInterpolationAlgorithm Interpolation
        {
            get
            {
                return OccurrencePropertyExtension.GetInterpolation(this);
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetInterpolation(this, value);
            }
        }

        #endregion Interpolation

        #region BendingRadius

        /// <summary>
        /// NOTE: In the case that the prrerequisite for the selected node is not met, Exception is thrown.
        /// 
        /// Selected node prerequisite
        /// 
        /// Occurrence is embedded in a element of predefined or user-defined type, which is embedded in a element of predefined or user-defined type with filter "QUADATO Wire Harness".
        /// </summary>
        public LengthProperty BendingRadius
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    LengthProperty returnValue = new LengthProperty(hpdObject.PathInterpolationRadius_VH);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                // Set the new value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // This ensures that the value passed to the method is not null.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // This is used for the undo/redo functionality.
                    ValueHolder oldValue = hpdObject.PathInterpolationRadius_VH;

                    // Get new value converted into ValueHolder (HPD) type.
                    ValueHolder newValue = value.GetValueHolder();

                    // Get information about the property. "PathInterpolationRadius_VH" is the name of the property. All properties must have it.
                    PropertyInfo property = hpdObject.GetType().GetProperty("PathInterpolationRadius_VH");

                    // Apply changes modification in the database directly. Without this API can not see, real value of the property.
                    property.SetValue(hpdObject, newValue);

                    // To used the undo/redo functionality, create an update command and invoke it.
                    var customProperties = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyDisplayName = property.Name;
                    if (customProperties == null || customProperties.Length == 0)
                    {
                        propertyDisplayName = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, propertyDisplayName);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        #endregion BendingRadius

        #region FixedLength

        /// <summary>
        /// NOTE: In the case that the prrerequisite for the selected node is not met, Exception is thrown.
        /// 
        /// Selected node prerequisite
        /// 
        /// Occurrence is embedded in a element of predefined or user-defined type, which is embedded in a element of predefined or user-defined type with filter "QUADATO Wire Harness".
        /// </summary>
        public BooleanProperty FixedLength
        {
            get
            {
                return OccControlPathExtension.GetFixedLength(this);
            }
            set
            {
                // FixedLength gates CustomizedTolerance and RequiredLengthTolerance. When it is
                // false, both of those throw PropertyIsNotEnabledException on get and on set.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccControlPathExtension.SetFixedLength(this, value);
            }
        }

        /// <summary>
        /// NOTE: In the case that the prrerequisite for the selected node is not met, Exception is thrown.
        /// 
        /// Selected node prerequisite
        /// 
        /// Occurrence is embedded in a element of predefined or user-defined type, which is embedded in a element of predefined or user-defined type with filter "QUADATO Wire Harness".
        /// </summary>
        public LengthProperty RequiredLength
        {
            get
            {
                return OccControlPathExtension.GetRequiredLength(this);
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccControlPathExtension.SetRequiredLength(this, value);
            }
        }

        /// <summary>
        /// NOTE: In the case that the prrerequisite for the selected node is not met, Exception is thrown.
        /// 
        /// Selected node prerequisite
        /// 
        /// Occurrence is embedded in a element of predefined or user-defined type, which is embedded in a element of predefined or user-defined type with filter "QUADATO Wire Harness".
        /// </summary>
        public BooleanProperty SnapToRequiredLength
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty returnValue = new BooleanProperty(hpdObject.HasSnap);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                // Set the new value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // This ensures that the value passed to the method is not null.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // This is used for the undo/redo functionality.
                    bool oldValue = hpdObject.HasSnap;


                    // Get new value converted into .Net bool type.
                    bool newValue = (bool)value.Value;

                    // Get information about the property. "HasSnap" is the name of the property. All properties must have it.
                    PropertyInfo property = hpdObject.GetType().GetProperty("HasSnap");

                    // Await the property to the new value.
                    property.SetValue(hpdObject, newValue);

                    // To used the undo/redo functionality, create an update command and invoke it.
                    var customProperties = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyDisplayName = property.Name;
                    if (customProperties == null || customProperties.Length == 0)
                    {
                        propertyDisplayName = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, propertyDisplayName);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// NOTE: In the case that the prrerequisite for the selected node is not met, Exception is thrown.
        /// 
        /// Selected node prerequisite
        /// 
        /// Occurrence is embedded in a element of predefined or user-defined type, which is embedded in a element of predefined or user-defined type with filter "QUADATO Wire Harness".
        /// </summary>
        public BooleanProperty LengthAnnotationVisibility
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty returnValue = new BooleanProperty(hpdObject.HasLengthAnnotation);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                // Set the new value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // This ensures that the value passed to the method is not null.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // This is used for the undo/redo functionality.
                    bool oldValue = hpdObject.HasLengthAnnotation;


                    // Get new value converted into .Net bool type.
                    bool newValue = (bool)value.Value;

                    // Get information about the property. "HasLengthAnnotation" is the name of the property. All properties must have it.
                    PropertyInfo property = hpdObject.GetType().GetProperty("HasLengthAnnotation");

                    // Await the property to the new value.
                    property.SetValue(hpdObject, newValue);

                    // To used the undo/redo functionality, create an update command and invoke it.
                    var customProperties = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyDisplayName = property.Name;
                    if (customProperties == null || customProperties.Length == 0)
                    {
                        propertyDisplayName = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, propertyDisplayName);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
            
        #endregion FixedLength
            
        #region ElectricalClass

        /// <summary>
        /// NOTE: In the case that the prrerequisite for the selected node is not met, Exception is thrown.
        /// 
        /// Selected node prerequisite
        /// 
        /// Occurrence is embedded in a element of predefined or user-defined type, which is embedded in a element of predefined or user-defined type with filter "QUADATO Wire Harness".
        /// </summary>
        public TextProperty ElectricalClass
        {
            get
            {
                // Get value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    TextProperty returnValue = new TextProperty(hpdObject.ElClass);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);

                    return returnValue;
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                // Set the new value of the property. In HPD communication all exceptions must be resolved using ExceptionResolver object.
                try
                {
                    // This ensures that the value passed to the method is not null.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    // Get the object based on given ID. HpdAccessBegin() checks if HpdApi is initialized, if object based on that ID exists and if it's attached to a document.
                    OccBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // This is used for the undo/redo functionality.
                    string oldValue = hpdObject.ElClass;


                    // Get new value converted into .Net string type.
                    string newValue = (string)value.Value;

                    // Get information about the property. "ElClass" is the name of the property. All properties must have it.
                    PropertyInfo property = hpdObject.GetType().GetProperty("ElClass");

                    // Await the property to the new value.
                    property.SetValue(hpdObject, newValue);

                    // To used the undo/redo functionality, create an update command and invoke it.
                    var customProperties = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyDisplayName = property.Name;
                    if (customProperties == null || customProperties.Length == 0)
                    {
                        propertyDisplayName = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, propertyDisplayName);

                    // This is the final step when accessing the informations from the HPD. Object may not be embedded in some governing part or anything, which means
                    // that the returned value must contain accurate informations about the object. 'ID' property ensures this.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // In the case of HPD exception (trying to access something that doesn't exist, or has security issues etc.) it is thrown to the plugin as plugin exception
                    // from the ExceptionResolver class. Description of each exception type can be found in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
            
        #endregion ElectricalClass

        #region OutsideDiameter

        /// <summary>
        /// NOTE: In the case that the prrerequisite for the selected node is not met, Exception is thrown.
        /// 
        /// Selected node prerequisite
        /// 
        /// Occurrence is embedded in a element of predefined or user-defined type, which is embedded in a element of predefined or user-defined type with filter "QUADATO Wire Harness".
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                return OccOrganizerExtension.GetOutsideDiameter(this);
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccOrganizerExtension.SetOutsideDiameter(this, value);
            }
        }

        #endregion OutsideDiameter

        #region Material

        /// <summary>
        /// NOTE: In the case that the prrerequisite for the selected node is not met, Exception is thrown.
        /// 
        /// Selected node prerequisite
        /// 
        /// Occurrence is embedded in a element of predefined or user-defined type, which is embedded in a element of predefined or user-defined type with filter "QUADATO Wire Harness".
        /// </summary>
        public MaterialInfo Material
        {
            get
            {
                return OccurrencePropertyExtension.GetMaterial(this);
            }
            set
            {
                // Unlike the other extension setters, this one has no null check before
                // delegating.
                OccurrencePropertyExtension.SetMaterial(this, value);
            }
        }

        #endregion Material

        #endregion Extension methods

        #region Constructor

        /// <summary>
        /// The wrapper holds only the occurrence ID. Every member resolves the live core object
        /// again through HpdAccessBegin.
        /// </summary>
        internal OccWdBundle(string id) : base(id) { }

        #endregion Constructor

        #region Hpd methods

        /// <summary>
        /// Every property accessor calls this first. It checks in a fixed order: API initialized,
        /// object found, object still registered. It throws the first failure, and the caller's
        /// catch block maps that exception through ExceptionResolver.
        /// </summary>
        internal OccBundle HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Looks up the core occurrence by the stored _ID. A null result covers both "no object
            // with this ID" and "object exists but is not an OccBundle", and both surface as
            // ObjectInvalidException.
            OccBundle currentHpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccBundle;
            if (currentHpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An object can still be found by ID after it has been removed from its organizer.
            // This check stops such a stale occurrence from being read or written, and reports it
            // as deleted rather than invalid.
            if (!currentHpdObject.ParentOrganizer.IsOccRegistered(currentHpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return currentHpdObject;
        }

        /// <summary>
        /// Call this on every path that leaves after a successful HpdAccessBegin, including early
        /// throws. Otherwise _ID is not refreshed for that access.
        /// </summary>
        internal void HpdAccessEnd(OccBundle hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the core object's current ID back into this wrapper, so that later calls
                // look up the same object even if its ID has changed during the access. A null
                // argument leaves _ID untouched.
                _ID = hpdObject.ID;
            }
        }

        #endregion Hpd methods
    }
}
