/*
 * Exposes one end of an insulator through the API, backed by a core OccNode that is looked up by
 * _ID on every access. Reads and the single setter follow the same HpdAccessBegin, core access,
 * HpdAccessEnd sequence used for insulators, with exceptions translated by ExceptionResolver. The
 * stripping length setter first checks whether the core object reports the value as read-only. The
 * owning insulator is found among the parents, and opposite and connected pins come from shared
 * helper methods.
 */
namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using QUADATO.Harness.API.ApiProperties;
    using QUADATO.Harness.API.Common;
    using QUADATO.Harness.API.Common.Enums;
    using QUADATO.Harness.API.Exceptions;
    using QUADATO.Harness.API.Occurrences.Interfaces;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    /// <summary>Represents insulator end</summary>
    /// <example>
    /// <code>
    /// class Program
    /// {
    ///     static void Main(string[] args)
    ///     {
    ///         using (new HpdApi.HpdApi())
    ///         {
    ///             foreach (var wireHarness in new ApiProject().WireHarnesses)
    ///             {
    ///                 foreach (var layer in wireHarness.CableLayers)
    ///                 {
    ///                     foreach (var insulator in layer.Insulators)
    ///                     {
    ///                         insulator.Interpolation = ApiPathInterpolationAlgorithm.PathInterpolationRadius;
    ///                         insulator.BendingRadius = ApiProject.ValueFactory.Length(50);
    ///                     }
    ///                 }
    ///             }
    ///         }
    ///     }
    /// }
    /// </code>
    /// </example>
    public class OccWdInsulatorEnd : BaseWdOccurrence, IOccInsulatorEnd
    {
        #region Api properties
        /// <summary>
        /// Gets or sets the StrippingLength.
        /// </summary>
        public LengthProperty StrippingLength
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var returnObject = new LengthProperty(hpdObject.StripLength);
                    this.HpdAccessEnd(hpdObject);
                    return returnObject;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // When ShowProperty returns true for "StripLengthReadOnly", the setter throws
                    // PropertyIsNotEnabledException before anything is written; the catch below
                    // passes that exception through ExceptionResolver as well.
                    if (hpdObject.ShowProperty("StripLengthReadOnly"))
                    {
                        throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                    }

                    var oldValue = hpdObject.StripLength;
                    // The LengthProperty is converted with GetValueHolder, matching the
                    // value-holder type of the core StripLength property.
                    var newValue = value.GetValueHolder();
                    var hpdProperty = hpdObject.GetType().GetProperty("StripLength");
                    hpdProperty.SetValue(hpdObject, newValue);

                    // Here null is passed as the last argument, with no EditorAttribute lookup as
                    // in the insulator setters.
                    InvokePropertyStorageCommand(hpdObject, hpdProperty.Name, oldValue, newValue, null);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion

        /// <summary>
        /// First throws InvalidOperationException when no parent implements IInsulator, and that
        /// exception is not passed through ExceptionResolver.
        /// </summary>
        public IInsulator GetInsulator()
        {
            // there is only one parent path for insulator end - insulator.
            return this.Parents.OfType<IInsulator>().First();
        }

        /// <summary>
        /// Returns the same object as GetInsulator; the implicit conversion means IInsulator is
        /// usable as an IControlPathWithEnds.
        /// </summary>
        public IControlPathWithEnds GetParentPath()
        {
            return this.GetInsulator();
        }

        /// <summary>Gets user defined properties of this occurrence</summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return this.GetUserDefinedProperties();
            }
            set
            {
                this.SetUserDefinedProperties(value);
            }
        }
        
        /// <summary>
        /// Internal constructor; the id becomes the _ID that HpdAccessBegin resolves to an OccNode.
        /// </summary>
        internal OccWdInsulatorEnd(string id) : base(id)
        {
        }

        /// <summary> Gets the outside diameter. </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var returnObject = new LengthProperty(hpdObject.OutsideDiameter);
                    this.HpdAccessEnd(hpdObject);
                    return returnObject;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary> Gets the wire name. </summary>
        public TextProperty WireName
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var returnObject = new TextProperty(hpdObject.WireName);
                    this.HpdAccessEnd(hpdObject);
                    return returnObject;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>Gets opposite end of an insulator.</summary>
        /// <returns>
        /// Opposite end of an insulator.
        /// </returns>
        public IPinBase OppositePin
        {
            get
            {
                return this.GetOppositePin();
            }
        }

        /// <summary>Gets a pin of device which is connected with this insulator end.</summary>
        /// <returns>A pin of device which is connected with this insulator end.</returns>
        public IPinBase ConnectedPin
        {
            get
            {
                return this.GetConnectedPin();
            }
        }

        /// <summary> Gets the cross section </summary>
        /// <value>An AreaProperty with the cross section of the insulator end object</value>
        public AreaProperty CrossSection
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The AreaProperty is built from the core object's CoreDiameter value.
                    var returnObject = new AreaProperty(hpdObject.CoreDiameter);
                    this.HpdAccessEnd(hpdObject);
                    return returnObject;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Same three ordered checks as the insulator lookup (API initialized, ID resolves to an
        /// OccNode, still registered with its organizer), each with its own exception.
        /// </summary>
        internal OccNode HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            var hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccNode;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Copies the core node's ID back into _ID; a null argument leaves it unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNode hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
