using JALTEVIA = QUADATO.Harness.ProjectCore;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.LibraryParts;
using HPD = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using QUADATO.Harness.API.Common.Enums;
using System;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using System.Linq.Expressions;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Class represents a 'Complex entity' occurrence in the workspace of QUADATO.
    /// </summary>
    public class OccWsComplexEntity : BaseWsOccurrence, IOccComplexEntity
    {
        #region Properties
        /// <summary>
        /// Gets and sets the user defined properties on this object
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }
		/// <summary>
		/// Returns whether the content of the occurrence can be selected by the user
		/// </summary>
		public BooleanProperty Selectable
		{
			get
			{
				BooleanProperty returnValue;

				try
				{
					var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
					returnValue = new BooleanProperty(hpdObj.Selectable);
					HpdAccessEnd(hpdObj);
				}
				catch (Exception e)
				{
					throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}

				return returnValue;
			}
			set
			{
				try
				{
					// Rejects a null property object before anything is read or changed.
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldPropertyValue = hpdObj.Selectable;
					// Value must be a boolean; any other content makes this cast throw, which the
					// resolver then rethrows.
					var newPropertyValue = (bool)value.Value;

					var propertyInfo = hpdObj.GetType().GetProperty("Selectable");
					// The value is written through reflection first, and the storage command below
					// is then given the old and new values.
					propertyInfo.SetValue(hpdObj, newPropertyValue);

					//Data required for value rendering in PXP tree is 
					//found in form of EditorAttribute. 
					//If they are found, they need to be passed along in the command.
					//If they are not searched for, 
					//the command will still work, but it will never raise the PXP AfterXXXEvent... 
					// so that HPD / Plugin can not be notified.
					var editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					string displayName = propertyInfo.Name;
					if (editorAttributes == null || editorAttributes.Length == 0)
					{
						// An empty display name tells the command not to raise change events; the
						// write itself still happens.
						displayName = string.Empty; // don't raise events
					}

					// Records the change as a command with old and new values, so it goes through
					// the document's property storage rather than only the direct write above.
					InvokePropertyStorageCommand(hpdObj, propertyInfo.Name,
						oldPropertyValue, newPropertyValue, displayName);

					// Skipped if any step above throws, leaving the stored ID unchanged.
					HpdAccessEnd(hpdObj);
				}
				catch (Exception e)
				{
					throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}
		#endregion

		#region Constructor
		internal OccWsComplexEntity(string id) : base(id) { }
        #endregion

        #region Hpd Object access

        /// <summary>
        /// Resolves the ID to a live complex entity; throws if the API is not initialized, the ID
        /// is unknown or of another type, or the entity was deleted from its document.
        /// </summary>
        internal HPD.OccComplexEntity HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            { throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state."); }

            var hpdObj = JALTEVIA.SelfControler<JALTEVIA.Occurrences.BaseOccurrence>.FindInstance(_ID) as HPD.OccComplexEntity;

            if (hpdObj == null)
            { throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist."); }


            if (!hpdObj.ParentOrganizer.IsOccRegistered(hpdObj))
            { throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid."); }

            return hpdObj;
        }

        internal void HpdAccessEnd(HPD.OccComplexEntity hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
		#endregion

		#region External methods
		/// <summary>
		/// Adds an occurrence to this complex entity.
		/// </summary>
		public void Add(IComplexEntityAddable occurrence)
        {
            try
            {
                // A null occurrence is rejected here, before the occurrence is asked to add
                // itself.
                Validations.ValidateNonNullArguments(() => new[] { occurrence });

                // The occurrence performs the add itself, so each addable type decides how it
                // joins this entity.
                occurrence.AddToComplexEntity(this);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Removes a added occurrence from a complex entity.
        /// </summary>
        public void Remove(IComplexEntityAddable occurrence)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new[] { occurrence });

                // Removal is likewise delegated to the occurrence; what happens if it is not in
                // this entity depends on that implementation.
                occurrence.RemoveFromComplexEntity(this);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Gets all the occurrences that are part of a complex entity.
        /// </summary>
        public IEnumerable<IComplexEntityAddable> GetContent()
        {
            // Only children that implement IComplexEntityAddable are returned; other children are
            // skipped, and the sequence is evaluated lazily, each time it is enumerated.
            return Children.OfType<IComplexEntityAddable>();
        }
        #endregion
    }
}
