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
   /// <p>Wrapper class for occurrences of type "OccWsConnectorAccessory", available in workspaces</p>
   /// <p>This object may be used in two ways:<br></br>
   /// When API is in Scheme data exchange mode this object represents an access point towards a specific occurrence in the project data.<BR></BR>
   /// The access point is specified by the unique ID number of the occurrence.<br></br>
   /// When API is in Analysis evaluation mode this object represents an occurrence which has been retrieved from using the "Get" method of the <see cref="QUADATO.Harness.API.Common.IOccurrenceProvider"/> class.
   /// <br></br>
   /// In this mode the occurrence represents a local copy of the original "Scheme" occurrence that has been retrieved from the settings.<br></br>
   /// Any attempt to modify this occurrence will cause an error to be thrown at that time.
   /// </p>
   ///</summary>
   public class OccWsConnectorAccessory : BaseWsAccessoryOccurrence, IOccConnectorAccessory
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
           get
           {
               return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
           }
           set
           {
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
                   // Looks up the connector occurrence again on every read. A deleted occurrence
                   // throws instead of returning its last RefDes.
                   OccConnectorEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   result = new TextProperty(target.RefDes);

                   HpdAccessEnd(target);
               }
               catch (Exception ex)
               {
                   // All failures are mapped to API exception types, and HpdAccessEnd does not run
                   // on that path.
                   throw ExceptionResolver.ResolveAllExceptions(ex);
               }
               return result;
           }
           set
           {
               try
               {
                   // Only a null property object is rejected. A null inner Value is cast and
                   // written as a null reference designator.
                   Validations.ValidateNonNullArguments(() => new object[] { value });
                   OccConnectorEC target = HpdAccessBegin(ApiDataReaderRequest.Common);
                   // The value is captured before the write so the undo entry holds both values.
                   string valueOld = target.RefDes;
                   string valueNew = (string)value.Value;
                   // Uses reflection so that the PropertyInfo's name and EditorAttribute drive the
                   // undo intention name. Renaming the target property breaks this only at run
                   // time.
                   System.Reflection.PropertyInfo propertyInfo = target.GetType().GetProperty("RefDes");
                   propertyInfo.SetValue(target, valueNew);
                   object[] attributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                   string propertyName = propertyInfo.Name;
                   // Properties without EditorAttribute are recorded with an empty intention name.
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
       /// <summary>
       /// NOTE: Internal use only!
       /// IApiObject class constructor.<br></br>
       /// NOTE: This constructor should NEVER be called directly outside of this DLL.
       /// Calling this constructor directly will cause an unhandled exception.<br></br>
       /// Use Object Providers(e.g.SchemeProvider, AnalysisProvider)
       /// or alternatively ObjectConstructor static class.
       /// </summary>
       ///  <param name="id">The id.</param>
       internal OccWsConnectorAccessory(string id) : base(id) { }

       /// <summary>
       /// Internal access point towards the underlying HPD object.
       /// <br></br>
       /// NOTE: HpdAccessBegin and HpdAccessEnd must always be used in pairs.
       /// Called when beginning an api function accessing the underlying HPD object assigned to the Api Object.
       /// Not recommended for direct use. Used by ApiProperties to access/change data in underlying hpd object.
       /// </summary>
       internal OccConnectorEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
       {
           if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
           {
               throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
           }
           // The "as" cast turns an ID of another occurrence type into null, which is reported as
           // a missing object.
           OccConnectorEC ec = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccConnectorEC;
           if (null == ec)
           {
               throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
           }

           // Finding the instance is not enough. It must still be registered with its organizer,
           // or it counts as deleted.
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
       internal void HpdAccessEnd(OccConnectorEC hpdObject)
       {
           if (hpdObject != null)
           {
               // Keeps _ID in step with the core object after each successful access.
               _ID = hpdObject.ID; //update current value.
           }
       }
   }
}
