using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;


namespace QUADATO.Harness.API.Occurrences.Workspace
{
   /// <summary>
   /// <p>Wrapper class for occurrences of type "OccWsCapacitorAccessory", available in workspaces</p>
   /// <p>This object may be used in two ways:<br></br>
   /// When API is in Scheme data exchange mode this object represents an access point towards a specific occurrence in the project data.<BR></BR>
   /// The access point is specified by the unique ID number of the occurrence.<br></br>
   /// When API is in Analysis evaluation mode this object represents an occurrence which has been retrieved from using the "Get" method of the <see cref="QUADATO.Harness.API.Common.IOccurrenceProvider"/> class.
   /// <br></br>
   /// In this mode the occurrence represents a local copy of the original "Scheme" occurrence that has been retrieved from the settings.<br></br>
   /// Any attempt to modify this occurrence will cause an error to be thrown at that time.
   /// </p>
   ///</summary>
   public class OccWsCapacitorAccessory : BaseWsAccessoryOccurrence, IOccCapacitorAccessory
   {
       /// <summary>
       /// Gets/Sets the target object's collection of user defined members
       ///
       /// <p>This property may be used to return the target object's collection of user defined members.<br>
       /// Currently, this information is stored in the Harness Project DocTypes and not in the target objects. <br>
       /// However, it is available through the API via this target object's collection of User Defined Members.</br>
       /// </br>
       /// <p>
       /// NOTE: This type of information is of advantage for export/import procedures,
       /// if the target platform does not support user defined members. This information
       /// may also be used inside macros to store special member that are not satnard
       /// defined for the object either in attributes or in a list. (Attributes are lost in EPH2004 exports only.)
       /// </p>
       /// </summary>
       public override IList<UserDefinedProperty> UserDefinedProperties
       {
           // Reads from the shared user-defined member store through the extension rather than
           // from the occurrence itself, so no HpdAccessBegin check runs here.
           get
           {
               return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
           }
           set
           {
               // Writes go through the same extension, so this setter does not record an undo
               // entry the way the RefDes setter does.
               UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
           }
       }
       /// ---------------------------------------------------------------
       ///  <summary>Gets/sets the RefDes property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as string.</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public TextProperty RefDes
       {
           get
           {
               TextProperty result;
               try
               {
                   // Each read looks up the occurrence again by ID. A wrapper kept by a script
                   // therefore fails at this point once the occurrence is deleted, and does not
                   // return stale data.
                   OccCapacitorEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   result = new TextProperty(target.RefDes);

                   // HpdAccessEnd is skipped when an exception is thrown above, so _ID is
                   // refreshed only on success.
                   HpdAccessEnd(target);
               }
               catch (Exception ex)
               {
                   // Every failure, including the API-state and deleted-occurrence checks, passes
                   // through the resolver, so callers see the API's exception types.
                   throw ExceptionResolver.ResolveAllExceptions(ex);
               }
               return result;
           }
           set
           {
               try
               {
                   // Rejects a null TextProperty before the occurrence is touched. A null inner
                   // Value passes this check and is written as a null string.
                   Validations.ValidateNonNullArguments(() => new object[] { value });
                   OccCapacitorEC target = HpdAccessBegin(ApiDataReaderRequest.Common);
                   // The old value is captured before the write, because the undo record needs
                   // both values.
                   string valueOld = target.RefDes;
                   string valueNew = (string)value.Value;
                   // The property is set by reflection so that the same PropertyInfo can supply
                   // the name and the attributes used by the undo record. Renaming RefDes on the
                   // target type breaks this lookup at run time, not at compile time.
                   System.Reflection.PropertyInfo propertyInfo = target.GetType().GetProperty("RefDes");
                   propertyInfo.SetValue(target, valueNew);
                   // Only properties marked with EditorAttribute get a named intention in the undo
                   // recording. Other properties pass an empty name.
                   object[] attributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                   string propertyName = propertyInfo.Name;
                   if (attributes == null || attributes.Length == 0)
                        propertyName = string.Empty;
                   //PropertyName is required to store intention name in Ecad undo/redo recording
                   InvokePropertyStorageCommand(target, propertyInfo.Name, valueOld, valueNew, propertyName);
                   HpdAccessEnd(target);
               }
               catch (Exception ex)
               {
                   throw ExceptionResolver.ResolveAllExceptions(ex);
               }
           }
       }

       /// ---------------------------------------------------------------
       ///  <summary>Gets the Size property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as double (meters).</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public LengthProperty Size
       {
           get
           {
               LengthProperty result;
               try
               {
                   // Size is read from the value-holder form (Size_VH), not a plain double.
                   OccCapacitorEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   result = new LengthProperty(target.Size_VH);

                   HpdAccessEnd(target);
               }
               catch (Exception ex)
               {
                   throw ExceptionResolver.ResolveAllExceptions(ex);
               }
               return result;
           }
       }

       /// ---------------------------------------------------------------
       ///  <summary>Gets the FixedExtraLength property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as double (meters).</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public LengthProperty FixedExtraLength
       {
           get
           {
               LengthProperty result;
               try
               {
                   OccCapacitorEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   // FixedExtraLength is backed by AddOnLength on the target. The public name and
                   // the stored name differ.
                   result = new LengthProperty(target.AddOnLength);

                   HpdAccessEnd(target);
               }
               catch (Exception ex)
               {
                   throw ExceptionResolver.ResolveAllExceptions(ex);
               }
               return result;
           }
       }

       /// ---------------------------------------------------------------
       ///  <summary>Gets the PreferredCoating property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as string.</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public TextProperty PreferredCoating
       {
           get
           {
               TextProperty result;
               try
               {
                   OccCapacitorEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   // PreferredCoating maps to the target's PreferedPlating property, with the
                   // spelling as stored.
                   result = new TextProperty(target.PreferedPlating);

                   HpdAccessEnd(target);
               }
               catch (Exception ex)
               {
                   throw ExceptionResolver.ResolveAllExceptions(ex);
               }
               return result;
           }
       }

       /// ---------------------------------------------------------------
       ///  <summary>Gets the StrippingLength property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as double (meters).</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public LengthProperty StrippingLength
       {
           get
           {
               LengthProperty result;
               try
               {
                   OccCapacitorEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   result = new LengthProperty(target.StripLength);

                   HpdAccessEnd(target);
               }
               catch (Exception ex)
               {
                   throw ExceptionResolver.ResolveAllExceptions(ex);
               }
               return result;
           }
       }

       /// ---------------------------------------------------------------
       ///  <summary>Gets the CavitySize property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as double (meters).</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public LengthProperty CavitySize
       {
           get
           {
               LengthProperty result;
               try
               {
                   OccCapacitorEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   result = new LengthProperty(target.CavitySize);

                   HpdAccessEnd(target);
               }
               catch (Exception ex)
               {
                   throw ExceptionResolver.ResolveAllExceptions(ex);
               }
               return result;
           }
       }

       /// ---------------------------------------------------------------
       ///  <summary>Gets the MaxVoltage property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as double (volts).</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public VoltageProperty MaxVoltage
       {
           get
           {
               VoltageProperty result;
               try
               {
                   OccCapacitorEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   result = new VoltageProperty(target.MaxVoltage);

                   HpdAccessEnd(target);
               }
               catch (Exception ex)
               {
                   throw ExceptionResolver.ResolveAllExceptions(ex);
               }
               return result;
           }
       }

       /// ---------------------------------------------------------------
       ///  <summary>Gets the Capacity property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as double (farads).</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public CapacitanceProperty Capacity
       {
           get
           {
               CapacitanceProperty result;
               try
               {
                   OccCapacitorEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   result = new CapacitanceProperty(target.Capacity);

                   HpdAccessEnd(target);
               }
               catch (Exception ex)
               {
                   throw ExceptionResolver.ResolveAllExceptions(ex);
               }
               return result;
           }
       }
       /// <summary>
       /// NOTE: Internal use only!
       /// IApiObject class constructor.<br></br>
       /// NOTE: This constructor should NEVER be called directly outside of this DLL.
       /// Calling this constructor directly will cause an unhandled exception.<br></br>
       /// Use Object Providers(e.g.SchemeProvider, AnalysisProvider)
       /// or alternatively ObjectConstructor static class.
       /// </summary>
       ///  <param name="id">The id.</param>
       internal OccWsCapacitorAccessory(string id) : base(id) { }

       /// <summary>
       /// Internal access point towards the underlying HPD object.
       /// <br></br>
       /// NOTE: HpdAccessBegin and HpdAccessEnd must always be used in pairs.
       /// Called when beginning an api function accessing the underlying HPD object assigned to the Api Object.
       /// Not recommended for direct use. Used by ApiProperties to access/change data in underlying hpd object.
       /// </summary>
       internal OccCapacitorEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
       {
           // Checked before every lookup, so no property can be read or written while the API is
           // not initialised.
           if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
           {
               throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
           }
           // Resolves the stored ID against the core instance registry. An ID that belongs to a
           // different occurrence type fails the cast and is reported as not existing.
           OccCapacitorEC ec = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCapacitorEC;
           if (null == ec)
           {
               throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
           }

           // An instance can still be found by ID after removal from its document. Registration
           // with its organizer is what makes it valid.
           if (ec.ParentOrganizer.IsOccRegistered(ec))
           {
               return ec;
           }
           else
           {
               throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
           }
       }

       /// <summary>
       /// Internal access point towards the underlying HPD object.
       /// <br></br>
       /// NOTE: HpdAccessBegin and HpdAccessEnd must always be used in pairs.
       /// Called when ending an api function accessing the underlying HPD object assigned to the Api Object.
       /// Not recommended for direct use. Used by ApiProperties to access/change data in underlying hpd object.
       /// </summary>
       /// <param name="hpdObject"></param>
       internal void HpdAccessEnd(OccCapacitorEC hpdObject)
       {
           if (hpdObject != null)
           {
               // Re-reads the ID from the core object, so the wrapper follows any ID change made
               // during the access.
               _ID = hpdObject.ID; //update current value.
           }
       }
   }
}
