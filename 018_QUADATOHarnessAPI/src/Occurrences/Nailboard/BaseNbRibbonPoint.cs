/*
 * Extends the control point wrapper for flat nailboard points. It adds a read-only fold type and
 * redefines user-defined properties so they resolve the core object as an OccNFlatPoint. The `new`
 * HpdAccessBegin hides the base version rather than overriding it. Calls made in this class
 * therefore find an OccNFlatPoint, while accessors declared in BaseNbControlPoint keep using the
 * base lookup. Each accessor follows the same begin, read or write, end sequence, with exceptions
 * passed through ExceptionResolver.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
	/// <summary>
	/// Base class for flat points of nailboard
	/// </summary>
	public abstract class BaseNbRibbonPoint : BaseNbControlPoint
	{
		/// <summary>
		/// Type of folding for the point
		/// </summary>
		/// <remarks>
		/// Currently property is not taken into account for rigid parts.
		/// </remarks>
		public ApiFoldType FoldType
		{
			get
			{
				ApiFoldType resultType;
				try
				{
					OccNFlatPoint hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					// MapFoldType converts the core fold type into the API enum. No setter exists,
					// so the fold type can only be read through this class.
					resultType = OccRibbonControlPointExtensions.MapFoldType(hpdObject.FoldType);
					this.HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return resultType;
			}
		}

		/// <summary>
		/// [Virtual method] user defined properties
		/// </summary>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				var elements = new BindingList<UserDefinedProperty>();
				try
				{
					OccNFlatPoint instance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					// The list is rebuilt from the flat point's properties on each read, and edits
					// reach ChangeUserDefinedProperties through ListChanged.
					elements = new BindingList<UserDefinedProperty>(instance.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
					elements.RaiseListChangedEvents = true;
					elements.ListChanged += ChangeUserDefinedProperties;
					this.HpdAccessEnd(instance);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return elements;
			}
			set
			{
				try
				{
					// An entry is a duplicate when another entry has the same Name and the same
					// runtime property type. The check runs before the lookup, so nothing changes
					// when it throws.
					if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name &&
						r.Property.GetType() == p.Property.GetType()) > 1))
						throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
					OccNFlatPoint instance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					var propertyList = new PropertyList();
					propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
					instance.Properties = propertyList;
					// After the whole property list is replaced, PropGrid_Update is raised with
					// the organizer and "Properties".
					Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { instance?.ParentOrganizer, "Properties" });
					this.HpdAccessEnd(instance);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		internal BaseNbRibbonPoint(string id) : base(id)
		{
		}

		/// <summary>
		/// Starts HpD access session. Should always be followed by the call to HpdAccessEnd() method.
		/// </summary>
		internal new OccNFlatPoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			// A core occurrence that exists but is not an OccNFlatPoint becomes null here and is
			// reported as ObjectInvalidException.
			var instance = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNFlatPoint;
			if (instance == null)
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			if (instance != null)
			{
				var item = (BaseOccurrence)instance;
				// The deleted check exempts static nails, as in the base lookup.
				if (!item.ParentOrganizer.IsOccRegistered(item) && !(item is OccBaseNailStatic))
					throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}
			return instance;
		}

		/// <summary>
		/// This overload takes the flat point returned above. Passing null leaves _ID unchanged.
		/// </summary>
		internal void HpdAccessEnd(OccNFlatPoint hpdObject)
		{
			if (hpdObject != null)
			{
				_ID = hpdObject.ID;
			}
		}
	}
}
