#pragma warning disable
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Autofac;
using QUADATO.Harness.Common;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.CableDrawing;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.API.Exceptions;
using Point2 = QUADATO.Harness.MathLib.Point2;
using OccCControlPathSegment = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCControlPathSegment;



namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
	/// <summary>
	/// CdControlPathSegments objects (QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCControlPathSegment)
	/// </summary>
	public class OccCdControlPathSegment : BaseCdOccurrence
	{
		internal OccCdControlPathSegment(string id)
			: base(id)
		{
		}

        /// <summary>
		/// Access local (HPD) object
		/// </summary>
		/// <returns>HPD object</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal OccCControlPathSegment HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized) throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			OccCControlPathSegment hpdPobject = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCControlPathSegment;
            if (hpdPobject == null) throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence = hpdPobject;
            if (hpdPobject != null && !occurrence.ParentOrganizer.IsOccRegistered(occurrence) && (!(occurrence is QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic)))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdPobject;
        }

		/// <summary>
		/// Release local (HPD) object
		/// </summary>
		/// <param name="hpdObject">HPD object</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void HpdAccessEnd(OccCControlPathSegment hpdObject)
		{
			// retrieve ID from HPD object
			if (hpdObject != null) this._ID = hpdObject.ID;
		}

		public override TextProperty Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				Common.Validations.ValidateNonNullArgument(() => new TextProperty[] { value });
				this.SetName(value);
			}
		}

  		/// <summary>
  		/// Additional points the control path usually uses to relate to each other.
  		/// One bend point per defined routing space.
  		/// </summary>
  		[
  			Obsolete(QUADATO.Harness.API.Common.ObsoleteConstants.UseApiPropertiesCDI, false),
  			DetailedDescription(DescriptionResources.CP_DOC_BendPoints)
  		]
  		public List<API.ApiProperties.Transform2DProperty<API.ApiProperties.LengthProperty>> BendPoints
  		{
  			get
  			{
  				OccCControlPathSegment hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
  		
  				Point2List list = hpdObj.BendPoints;
  		
  				List<API.ApiProperties.Transform2DProperty<API.ApiProperties.LengthProperty>> res = new List<ApiProperties.Transform2DProperty<LengthProperty>>();
  		
  				foreach (Point2 point in list)
  				{
  					Transform2DProperty<LengthProperty> p = new ApiProperties.Transform2DProperty<LengthProperty>(new ApiProperties.LengthProperty((double)point.x, ApiProperties.Unit.Meter), new ApiProperties.LengthProperty((double)point.y, ApiProperties.Unit.Meter));
  					p.Convert(HpdApi.GetInstance().CurrentProject.Settings.Units.Length.SelectedSymbol.Unit);
  					res.Add(p);
  				}
  				HpdAccessEnd(hpdObj);
  				return res;
  			}
  		}
		#region UserDefinedProperties
		
  		/// <summary>
  		/// Available User defined properties
  		/// </summary>
		public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				BindingList<UserDefinedProperty> udpList = new BindingList<UserDefinedProperty>();
				try
				{
					OccCControlPathSegment hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					udpList = new BindingList<UserDefinedProperty>(((QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence) hpdObject).Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
					udpList.RaiseListChangedEvents = true;
					udpList.ListChanged += new ListChangedEventHandler(ChangeUserDefinedProperties); 
		  		
					HpdAccessEnd(hpdObject);
				}
				catch (Exception e)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
				return udpList;
			}
			set
			{
				try
				{
					if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
					{
						throw new QUADATO.Harness.API.Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
					}
					OccCControlPathSegment hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
			
					PropertyList newPropertyList = new PropertyList();
					newPropertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
					((QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence) hpdObject).Properties = newPropertyList;
			
					Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject?.ParentOrganizer, "Properties");
					
					HpdAccessEnd(hpdObject);
				}
				catch (Exception e)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}

		#endregion
	}
}
