/*
 * Exposes one surface protection occurrence of the core model through the API by its stored _ID,
 * adding user-defined property access on top of BaseCdSurfaceProtection. Accessors resolve the
 * live OccCSurfaceProtection with HpdAccessBegin, read or replace its properties, then call
 * HpdAccessEnd to copy its ID back into _ID. Every exception is converted through
 * ExceptionResolver.
 */
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
   public class OccCdSurfaceProtection : BaseCdSurfaceProtection
   {
      public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
      {
         get
         {
            System.ComponentModel.BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> properties = new System.ComponentModel.BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty>();
            try
            {
               QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCSurfaceProtection hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
               QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence = hpdObject;
               // Builds a new snapshot on each get, wrapping each core property by PropertyName.
               // Edits to the returned list reach the core object only through the
               // ChangeUserDefinedProperties subscription below.
               properties = new System.ComponentModel.BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty>(
                  occurrence.Properties
                     .Select(p => new QUADATO.Harness.API.ApiProperties.UserDefinedProperty(p.PropertyName, QUADATO.Harness.API.Internal.ApiObjectFactory.CreateApiProperty(p)))
                     .ToList());
               properties.RaiseListChangedEvents = true;
               properties.ListChanged += ChangeUserDefinedProperties;
               HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
               throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
            }
            return properties;
         }
         set
         {
            try
            {
               // Rejects two entries that share both Name and runtime Property type, before the
               // core object is touched. The same name with different property types is allowed.
               bool hasDuplicates = value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1);
               if (hasDuplicates)
               {
                  throw new QUADATO.Harness.API.Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.", null);
               }
               QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCSurfaceProtection hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
               QUADATO.Harness.Core.Props.Collections.PropertyList propertyList = new QUADATO.Harness.Core.Props.Collections.PropertyList();
               propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
               QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence = hpdObject;
               // The whole core list is replaced, so omitted properties are removed and an empty
               // value clears them. The property grid update event is raised only afterwards.
               occurrence.Properties = propertyList;
               QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Invoke(QUADATO.Harness.Core.Events.NamedEvents.PropGrid_Update, null, new object[] { occurrence?.ParentOrganizer, "Properties" });
               HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
               throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
            }
         }
      }

      internal OccCdSurfaceProtection(string id)
          : base(id)
      {
      }

      internal QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCSurfaceProtection HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest dataRequest)
      {
         if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
         {
            throw new QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
         }
         // The "as" cast yields null for an unknown ID or an occurrence of another type, and
         // either case throws ObjectInvalidException.
         QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCSurfaceProtection hpdObject = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCSurfaceProtection;
         if (hpdObject == null)
         {
            throw new QUADATO.Harness.API.Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.", null);
         }
         QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence = hpdObject;
         // Unregistered occurrences are treated as deleted, except those of the OccBaseNailStatic
         // type.
         if (!occurrence.ParentOrganizer.IsOccRegistered(occurrence) && !(occurrence is QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
         {
            throw new QUADATO.Harness.API.Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.", null);
         }
         return hpdObject;
      }

      internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCSurfaceProtection hpdObject)
      {
         if (hpdObject != null)
         {
            // Runs only after a successful access, keeping _ID in step with the core object's ID.
            _ID = hpdObject.ID;
         }
      }
   }
}
