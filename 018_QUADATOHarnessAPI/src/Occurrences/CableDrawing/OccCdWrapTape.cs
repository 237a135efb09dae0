/*
 * Wraps a wrap tape occurrence of a cable drawing, found by its stored ID, and exposes its
 * user-defined properties as an editable list. Each read builds a fresh BindingList whose changes
 * are forwarded to ChangeUserDefinedProperties. Assignment rejects duplicate name-and-type pairs,
 * replaces the stored property list and raises PropGrid_Update. Both paths go through this class's
 * own HpdAccessBegin and HpdAccessEnd, which resolve the object as an OccCWrapTape and refresh _ID
 * afterwards.
 */
namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
   using System;
   using System.Linq;
   using System.ComponentModel;
   using System.Collections.Generic;

   using QUADATO.Harness.API.ApiProperties;
   using QUADATO.Harness.ProjectCore.Occurrences;
   using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
   using QUADATO.Harness.API.Common.Enums;
   using QUADATO.Harness.API.Common;
   using QUADATO.Harness.API.Exceptions;
   using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
   using QUADATO.Harness.API.Internal;
   using QUADATO.Harness.Core.Props;
   using QUADATO.Harness.Core.Props.Collections;
   using QUADATO.Harness.Core.Events;
   using QUADATO.Harness.Common;

   /// <summary>
   /// OccCdWrapTape class represents wrap tape in cable drawing.
   /// </summary>
   public class OccCdWrapTape : BaseCdSurfaceProtection
   {
      #region Public Properties - Common
      public override IList<UserDefinedProperty> UserDefinedProperties
      {
         get
         {
            BindingList<UserDefinedProperty> udp = new BindingList<UserDefinedProperty>();
            try
            {
               OccCWrapTape hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

               // Each stored property becomes a UserDefinedProperty named by its PropertyName,
               // with its value converted by ApiObjectFactory.CreateApiProperty.
               udp = new BindingList<UserDefinedProperty>(hpdOcc.Properties.Select(p => new
                  UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
               udp.RaiseListChangedEvents = true;
               udp.ListChanged += this.ChangeUserDefinedProperties;

               HpdAccessEnd(hpdOcc);
            }
            catch (Exception ex)
            {
               throw ExceptionResolver.ResolveAllExceptions(ex);
            }

            return udp;
         }
         set
         {
            try
            {
               // Entries clash only when both name and runtime property type match. For example,
               // "Length" as an IntegerProperty and "Length" as a TextProperty pass, while two
               // IntegerProperty entries named "Length" throw. Each entry is counted against the
               // whole list, so the check grows quadratically with list size.
               if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                  throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");

               OccCWrapTape hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

               PropertyList props = new PropertyList();

               props.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
               // Assigning replaces the whole list, so stored entries absent from value are
               // dropped. The PropGrid_Update event then carries the organizer and the name
               // "Properties".
               hpdOcc.Properties = props;
               Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { hpdOcc?.ParentOrganizer, "Properties" });

               HpdAccessEnd(hpdOcc);
            }
            catch (Exception ex)
            {
               throw ExceptionResolver.ResolveAllExceptions(ex);
            }
         }
      }
      #endregion
      #region Constructors
      internal OccCdWrapTape(string id) : base(id)
      { }
      #endregion
      #region Internal Methods
      /// <summary>
      /// Throws unless the API is initialized, an OccCWrapTape exists under _ID, and that object is
      /// still registered with its organizer; static nails are exempt from the registration check.
      /// </summary>
      internal OccCWrapTape HpdAccessBegin(ApiDataReaderRequest dataRequest)
      {
         if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
         {
            throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
         }

         // An object with this ID that is not an OccCWrapTape fails the cast and is reported as
         // not existing.
         OccCWrapTape hpdOcc = OccCWrapTape.FindInstance(_ID) as OccCWrapTape;

         if (hpdOcc == null)
         {
            throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
         }

         var deletedTemporaryOcc = hpdOcc as BaseOccurrence;
         if (hpdOcc != null && !deletedTemporaryOcc.ParentOrganizer.IsOccRegistered(deletedTemporaryOcc) && !(deletedTemporaryOcc is OccBaseNailStatic))
         {
            throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
         }

         return hpdOcc;
      }

      /// <summary>
      /// Copies the object's current ID back into _ID after a successful access; this step is
      /// skipped when an earlier step throws.
      /// </summary>
      internal void HpdAccessEnd(OccCWrapTape hpdObject)
      {
         if (hpdObject != null)
         {
            _ID = hpdObject.ID;
         }
      }
      #endregion
   }
}
