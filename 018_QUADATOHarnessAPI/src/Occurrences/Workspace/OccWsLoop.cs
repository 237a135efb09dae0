/*
 * Exposes a loop occurrence of the core model through the API, holding only its ID and looking up
 * the live OccLoop again on each access. Placement, anchoring, export, harness, cable unit, option
 * and user-property members delegate to shared helper methods. Selectable, NumberOfLoops, Diameter
 * and Length work on the core object directly through HpdAccessBegin and HpdAccessEnd. Those that
 * can be written set the new value by reflection and then pass the old value, new value and a
 * description to InvokePropertyStorageCommand. LibraryPart always yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.LibraryParts;
using System.Diagnostics.CodeAnalysis;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Workspace object for the Loop facility
    /// </summary>
    public class OccWsLoop : BaseWsOccurrence, IOccLoop
    {
        #region Constructors

        /// <summary>
        /// The ID goes to the base class unchecked. An invalid or stale ID is only reported when
        /// HpdAccessBegin runs.
        /// </summary>
        internal OccWsLoop(string id) : base(id) { }

        #endregion    
        #region Public Interface

        /// <inheritdoc/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get 
            { 
                IList<UserDefinedProperty> returnValue;

                // User-defined properties are read and written through the shared helper methods,
                // not through HpdAccessBegin.
                returnValue = this.GetUserDefinedProperties();
                return returnValue;
            }

            set 
            { 
                this.SetUserDefinedProperties(value);
            }
        }

        /// <summary>
        /// The wire harness, to which this object is assigned, managed over the <see cref="WireHarnessAddableExtensions.SetWireHarness"/> 
        /// and <see cref="WireHarnessAddableExtensions.GetWireHarness"/>.
        /// </summary>
        /// <value>
        /// The wire harness
        /// </value>
        /// <seealso cref="WireHarnessAddableExtensions.GetWireHarness"/>
        /// <seealso cref="WireHarnessAddableExtensions.SetWireHarness"/>
        public IOccWireHarness WireHarness
        {
            get
            {
                return this.GetWireHarness();
            }
            set
            {
                this.SetWireHarness(value);
            }
        }

        /// <summary>
        /// A list of electrical options, this object shall build. 
        /// It can be managed with <see cref="ElectricalOptionsMemberExtensions.SetElectricalOptions"/>
        /// and <see cref="ElectricalOptionsMemberExtensions.GetElectricalOptions"/> methods.
        /// </summary>
        /// <value>Set and get methods.</value>
        /// <seealso cref="ElectricalOptionsMemberExtensions.SetElectricalOptions"/>
        /// <seealso cref="ElectricalOptionsMemberExtensions.GetElectricalOptions"/>
        public IList<ElectricalOption> ElectricalOptions
        {
            get 
            {
                var returnValue = this.GetElectricalOptions();
                return returnValue;
            }
            set
            {
                // Null is rejected first. The call is then made through the
                // IElectricalOptionsMember view of this object, so the SetElectricalOptions helper
                // for that interface is the one used.
                Validations.ValidateNonNullArguments(() => value);
                (this as IElectricalOptionsMember).SetElectricalOptions(value);
            }
        }

        /// <summary>
        /// The cable unit, to which this object is assigned, managed over <see cref="CableUnitAddableExtensions.GetCableUnit"/> method.
        /// </summary>
        /// <value>
        /// The cable unit.
        /// </value>
        /// <seealso cref="CableUnitAddableExtensions.GetCableUnit"/>
        public IOccCableUnit CableUnit
        {
            get
            {
                // This member has no setter, so the cable unit can only be read here through the
                // GetCableUnit helper.
                return this.GetCableUnit();
            }
        }
        
        /// <summary>
        /// A flag that controls whether this object can be selected
        /// in the project.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty returnValue;
        
                try
                {
                    // Reads the current Selectable flag from the resolved core object and wraps it
                    // in a new BooleanProperty on each call.
                    OccLoop hpdOccurrence = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(hpdOccurrence.Selectable);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return returnValue;
            }
            set
            {
                try
                {
                    // Unlike Anchored, the null check sits inside the try block here, so a null
                    // value is also converted by ExceptionResolver.
                    Validations.ValidateNonNullArguments(() => value);
                    OccLoop hpdOccurrence = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // The old value is captured before the reflective write so that the storage
                    // command receives both states. For example, changing false to true passes
                    // oldValue false and newValue true.
                    bool oldValue = hpdOccurrence.Selectable;
                    bool newValue = (bool)(value.Value);
                    // The PropertyInfo is looked up by name on the runtime type of the core
                    // object, and nameof yields "Selectable". That name is reused below for the
                    // storage command.
                    var hpdPropertyInfo = hpdOccurrence.GetType().GetProperty(nameof(hpdOccurrence.Selectable));
                    hpdPropertyInfo.SetValue(hpdOccurrence, newValue);
                    // The search includes inherited EditorAttribute markers. Whether any are
                    // present only decides which description is passed on.
                    object[] customAttributes = hpdPropertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string description = hpdPropertyInfo.Name;
                    // With no EditorAttribute the description is empty. With one or more, it stays
                    // the property name, for example "Selectable".
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        description = string.Empty;
                    }
                    // Runs only after the new value is already set on the core object, passing the
                    // property name, old and new values, and the description chosen above.
                    InvokePropertyStorageCommand(hpdOccurrence, hpdPropertyInfo.Name, oldValue, newValue, description);
                    // Reached only when every earlier step succeeded. If any step throws, _ID is
                    // not refreshed and the catch converts the exception.
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    // Every failure in the setter is converted by ExceptionResolver, including a
                    // failed lookup, the reflective write and the storage command.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

            }
        }

        /// <summary>
        /// This flag controls whether the element is anchored which means it has a basic fixation in the process,
        /// instead of relative fixation to the parent components/channels.
        /// </summary>
        public BooleanProperty Anchored
        {
            get
            {
                return this.GetAnchored();
            }
            set
            {
                // Null is rejected outside any try block, so this exception is not converted by
                // ExceptionResolver here. The same holds for the Position, Rotation and
                // Exportable3D setters.
                Validations.ValidateNonNullArguments(() => value);
                this.SetAnchored(value);
            }
        }

        /// <summary>
        /// Position of this object in the global wire harness coordinate system.
        /// It can be managed thru <see cref="TranslatableExtensions.SetPosition"/>
        /// and <see cref="TranslatableExtensions.GetPosition"/> methods.
        /// </summary>
        public TransformProperty<LengthProperty> Position
        {
            get
            {
                // Position is read through the GetPosition helper rather than through
                // HpdAccessBegin, so the checks in this class do not apply to it directly.
                return this.GetPosition();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetPosition(value);
            }

        }

        /// <summary>
        /// Rotation angle, applied to local coordinate system of this object,
        /// relative to global wire harness coordinate system.
        /// It can be managed thru <see cref="RotatableExtensions.SetRotation"/>
        /// and <see cref="RotatableExtensions.GetRotation"/> methods.
        /// </summary>
        public TransformProperty<AngleProperty> Rotation
        {
            get 
            { 
                return this.GetRotation();
            }
            set
            {
                Validations.ValidateNonNullArguments(()=>value);
                this.SetRotation(value);
            }
        }

        /// <summary>
        /// The flag controls whether this object can be exported with 3d information in design activities.
        /// </summary>
        public BooleanProperty Exportable3D
        {
            get
            {
                return this.GetExportable3D();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetExportable3D(value);
            }
        }

        /// <summary>
        /// The NumberOfLoops property
        /// </summary>
        public UnsignedIntegerProperty NumberOfLoops                 
        {                        
            get                        
            {                                
                UnsignedIntegerProperty returnValue;                
				try
				{
					OccLoop hpdOccurrence = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					// LoopCount is an int on the core object and is wrapped here in an
					// UnsignedIntegerProperty. The setter converts it back with an int cast.
					returnValue = new UnsignedIntegerProperty(hpdOccurrence.LoopCount);
					HpdAccessEnd(hpdOccurrence);
			    }
				catch (Exception ex)
			    {
				    throw ExceptionResolver.ResolveAllExceptions(ex);
			    }
				return returnValue;                        
			}                        
			set                        
			{
				try
				{
					// As in Selectable, validation is inside the try block, so null is converted
					// by ExceptionResolver like every other failure.
					Validations.ValidateNonNullArguments(() => value);
					OccLoop hpdOccurrence = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					// Same order as Selectable: capture the old count, write the new one by
					// reflection, then record the change. Setting 3 on a loop with LoopCount 2
					// passes oldValue 2 and newValue 3.
					int oldValue = hpdOccurrence.LoopCount;
					int newValue = (int)(value.Value);
					var hpdPropertyInfo = hpdOccurrence.GetType().GetProperty(nameof(hpdOccurrence.LoopCount));
					hpdPropertyInfo.SetValue(hpdOccurrence, newValue);
					// The description rule is the same as for Selectable: "LoopCount" when an
					// EditorAttribute is found, otherwise an empty string.
					object[] customAttributes = hpdPropertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					string description = hpdPropertyInfo.Name;
					if (customAttributes == null || customAttributes.Length == 0)
					{
						description = string.Empty;
					}
					InvokePropertyStorageCommand(hpdOccurrence, hpdPropertyInfo.Name, oldValue, newValue, description);
					HpdAccessEnd(hpdOccurrence);
			    }
				catch (Exception ex)
			    {
				    throw ExceptionResolver.ResolveAllExceptions(ex);
			    }
			}
		}


        /// <summary>
        /// The Diameter property
        /// </summary>
        public LengthProperty Diameter                 
        {                        
            get                        
            {                                
                LengthProperty returnValue;                
				try
				{
					OccLoop hpdOccurrence = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					returnValue = new LengthProperty(hpdOccurrence.Diameter_VH);
					HpdAccessEnd(hpdOccurrence);
			    }
				catch (Exception ex)
			    {
				    throw ExceptionResolver.ResolveAllExceptions(ex);
			    }
				return returnValue;                        
			}                        
			set                        
			{
				try
				{
					Validations.ValidateNonNullArguments(() => value);
					OccLoop hpdOccurrence = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					// Diameter is stored as a ValueHolder, so both the old and new values are
					// ValueHolder objects rather than plain numbers.
					ValueHolder oldValue = hpdOccurrence.Diameter_VH;
					// The new holder comes from the API LengthProperty through GetValueHolder and
					// is then written to Diameter_VH by reflection.
					ValueHolder newValue = value.GetValueHolder();
					var hpdPropertyInfo = hpdOccurrence.GetType().GetProperty(nameof(hpdOccurrence.Diameter_VH));
					hpdPropertyInfo.SetValue(hpdOccurrence, newValue);
					object[] customAttributes = hpdPropertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					string description = hpdPropertyInfo.Name;
					if (customAttributes == null || customAttributes.Length == 0)
					{
						description = string.Empty;
					}
					// The storage command receives the holder read from Diameter_VH before
					// SetValue and the holder just assigned, together with "Diameter_VH" as the
					// property name.
					InvokePropertyStorageCommand(hpdOccurrence, hpdPropertyInfo.Name, oldValue, newValue, description);
					HpdAccessEnd(hpdOccurrence);
			    }
				catch (Exception ex)
			    {
				    throw ExceptionResolver.ResolveAllExceptions(ex);
			    }
			}
		}


        /// <summary>
        /// The Length property
        /// </summary>
        public LengthProperty Length                 
        {                        
            get                        
            {                                
                LengthProperty returnValue;                
				try
				{
					// Length has only a getter in this class. It is read from Length_VH the same
					// way Diameter is.
					OccLoop hpdOccurrence = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					returnValue = new LengthProperty(hpdOccurrence.Length_VH);
					HpdAccessEnd(hpdOccurrence);
			    }
				catch (Exception ex)
			    {
				    throw ExceptionResolver.ResolveAllExceptions(ex);
			    }
				return returnValue;                        
			}                        
		}


        #endregion
        #region Internal Methods
        
        /// <summary>
        /// Checks, in order, that the API is initialized, that _ID resolves to an OccLoop, and that
        /// this loop is still registered with its parent organizer. Each failure throws a distinct
        /// exception type.
        /// </summary>
        internal OccLoop HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            
            // An ID that belongs to an occurrence of another type gives null from the as-cast and
            // is reported as not existing.
            OccLoop hpdOccurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccLoop;
            
            if (hpdOccurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // A loop that can still be found by ID but is no longer registered with its organizer
            // is rejected as deleted.
            if (!hpdOccurrence.ParentOrganizer.IsOccRegistered(hpdOccurrence))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdOccurrence;
        }
        
        internal void HpdAccessEnd(OccLoop hpdObject)
        {
            if (hpdObject != null)
            {
                // After a successful access, _ID takes the ID the core object reports, so later
                // lookups use that value. A null argument leaves _ID as it was.
                _ID = hpdObject.ID;
            }
        }

        /// <inheritdoc/>
        public override BaseLibraryPart LibraryPart
        {
            get
            {
                // Always returns null, so no library part is exposed for a loop through this
                // wrapper.
                return null;
            }
        }

        #endregion
    }
}
