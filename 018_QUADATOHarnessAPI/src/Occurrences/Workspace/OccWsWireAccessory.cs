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
   /// <p>Wrapper class for occurrences of type "OccWsWireAccessory", available in workspaces</p>
   /// <p>This object may be used in two ways:<br></br>
   /// When API is in Scheme data exchange mode this object represents an access point towards a specific occurrence in the project data.<BR></BR>
   /// The access point is specified by the unique ID number of the occurrence.<br></br>
   /// When API is in Analysis evaluation mode this object represents an occurrence which has been retrieved from using the "Get" method of the <see cref="QUADATO.Harness.API.Common.IOccurrenceProvider"/> class.
   /// <br></br>
   /// In this mode the occurrence represents a local copy of the original "Scheme" occurrence that has been retrieved from the settings.<br></br>
   /// Any attempt to modify this occurrence will cause an error to be thrown at that time.
   /// </p>
   ///</summary>
   public class OccWsWireAccessory : BaseWsAccessoryOccurrence, IOccWireAccessory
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
       ///  <summary>Gets the Color property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as Color.</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public ColorProperty Color
       {
           get
           {
               ColorProperty result;
               try
               {
                   OccWireEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   // Colour is read from the target's PG_Color property.
                   result = new ColorProperty(target.PG_Color);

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
       ///  <summary>Gets/sets the Length property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as double (meters).</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public LengthProperty Length
       {
           get
           {
               LengthProperty result;
               try
               {
                   // Each access repeats the initialised, exists and registered checks for the
                   // wire occurrence.
                   OccWireEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   result = new LengthProperty(target.Length_VH);

                   HpdAccessEnd(target);
               }
               catch (Exception ex)
               {
                   throw ExceptionResolver.ResolveAllExceptions(ex);
               }
               return result;
           }
           set
           {
               try
               {
                   Validations.ValidateNonNullArguments(() => new object[] { value });
                   OccWireEC target = HpdAccessBegin(ApiDataReaderRequest.Common);
                   // The old ValueHolder is captured before the write so the undo entry can
                   // restore it. Whether it is a separate copy depends on ValueHolder.
                   QUADATO.Harness.Core.Props.ValueHolder valueOld = target.Length_VH;
                   // Length is passed as a ValueHolder from the property, not as a raw double, so
                   // whatever the holder carries beyond the number goes through to the target.
                   QUADATO.Harness.Core.Props.ValueHolder valueNew = value.GetValueHolder();
                   // Reflection targets Length_VH, so the undo record names Length_VH rather than
                   // Length. Renaming that member fails only at run time.
                   System.Reflection.PropertyInfo propertyInfo = target.GetType().GetProperty("Length_VH");
                   propertyInfo.SetValue(target, valueNew);
                   object[] attributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                   string propertyName = propertyInfo.Name;
                   // Without EditorAttribute on Length_VH, the undo entry gets an empty intention
                   // name.
                   if (attributes == null || attributes.Length == 0)
                        propertyName = string.Empty;
                   //PropertyName is required to store intention name in Ecad undo/redo recording
                   InvokePropertyStorageCommand(target, propertyInfo.Name, valueOld, valueNew, propertyName);
                   HpdAccessEnd(target);
               }
               catch (Exception ex)
               {
                   // A failure between SetValue and recording is still mapped here, but the length
                   // change is not rolled back.
                   throw ExceptionResolver.ResolveAllExceptions(ex);
               }
           }
       }

       /// ---------------------------------------------------------------
       ///  <summary>Gets the CrossSection property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as double (square meters).</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public AreaProperty CrossSection
       {
           get
           {
               AreaProperty result;
               try
               {
                   OccWireEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   // CrossSection is built from the target's CoreDiameter value and wrapped as an
                   // area.
                   result = new AreaProperty(target.CoreDiameter);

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
       ///  <summary>Gets the OutsideDiameter property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as double (meters).</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public LengthProperty OutsideDiameter
       {
           get
           {
               LengthProperty result;
               try
               {
                   OccWireEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   result = new LengthProperty(target.OutsideDiameter);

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
       ///  <summary>Gets/sets the Imprint property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as string.</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public TextProperty Imprint
       {
           get
           {
               TextProperty result;
               try
               {
                   OccWireEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   result = new TextProperty(target.Imprint);

                   HpdAccessEnd(target);
               }
               catch (Exception ex)
               {
                   throw ExceptionResolver.ResolveAllExceptions(ex);
               }
               return result;
           }
           set
           {
               try
               {
                   // A null property object is rejected here. A null inner Value is written as a
                   // null imprint.
                   Validations.ValidateNonNullArguments(() => new object[] { value });
                   OccWireEC target = HpdAccessBegin(ApiDataReaderRequest.Common);
                   // The old imprint is captured before the write for the undo record.
                   string valueOld = target.Imprint;
                   string valueNew = (string)value.Value;
                   // Reflection lets the EditorAttribute on Imprint decide the undo intention
                   // name. A member rename breaks this at run time.
                   System.Reflection.PropertyInfo propertyInfo = target.GetType().GetProperty("Imprint");
                   propertyInfo.SetValue(target, valueNew);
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
       ///  <summary>Gets the MaterialCode property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as string.</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public TextProperty MaterialCode
       {
           get
           {
               TextProperty result;
               try
               {
                   OccWireEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   result = new TextProperty(target.MaterialCode);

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
       ///  <summary>Gets the MinBendingRadiusFactor property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as [-2147483648..2147483647].</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public DecimalProperty MinBendingRadiusFactor
       {
           get
           {
               DecimalProperty result;
               try
               {
                   OccWireEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   // The bending-radius factor comes from the value-holder form MinBendRadius_VH.
                   result = new DecimalProperty(target.MinBendRadius_VH);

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
       ///  <summary>Gets the Resistivity property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as double.</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public ResistivityProperty Resistivity
       {
           get
           {
               ResistivityProperty result;
               try
               {
                   OccWireEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   result = new ResistivityProperty(target.Resistivity);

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
                   OccWireEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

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
       ///  <summary>Gets the MaxCurrent property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as double (amperes).</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public CurrentProperty MaxCurrent
       {
           get
           {
               CurrentProperty result;
               try
               {
                   OccWireEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   result = new CurrentProperty(target.MaxCurrent);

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
       ///  <summary>Gets the Strands property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as string.</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public TextProperty Strands
       {
           get
           {
               TextProperty result;
               try
               {
                   OccWireEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   result = new TextProperty(target.Strands);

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
       ///  <summary>Gets the Insulation property from the underlying
       /// object linked to this API object.</summary>
       ///  <value>
       /// <p>Stored as bool.</p>
       ///  </value>
       /// ---------------------------------------------------------------
       public BooleanProperty Insulation
       {
           get
           {
               BooleanProperty result;
               try
               {
                   OccWireEC target = HpdAccessBegin(ApiDataReaderRequest.Common);

                   result = new BooleanProperty(target.Insulation);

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
       internal OccWsWireAccessory(string id) : base(id) { }

       /// <summary>
       /// Internal access point towards the underlying HPD object.
       /// <br></br>
       /// NOTE: HpdAccessBegin and HpdAccessEnd must always be used in pairs.
       /// Called when beginning an api function accessing the underlying HPD object assigned to the Api Object.
       /// Not recommended for direct use. Used by ApiProperties to access/change data in underlying hpd object.
       /// </summary>
       internal OccWireEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
       {
           if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
           {
               throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
           }
           // A wire-accessory ID that resolves to a non-wire occurrence fails the cast and is
           // reported as not existing.
           OccWireEC ec = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccWireEC;
           if (null == ec)
           {
               throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
           }

           // Occurrences removed from their document stay findable by ID. Registration is the
           // deciding check.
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
       internal void HpdAccessEnd(OccWireEC hpdObject)
       {
           if (hpdObject != null)
           {
               // Takes the core object's current ID so later accesses find the same occurrence.
               _ID = hpdObject.ID; //update current value.
           }
       }
   }
}
