/*
 * Wraps a sub-harness occurrence on a nailboard and reports its position, children, parent wire
 * harness and bounding-box size. Each accessor resolves the OccNSubHarness by _Id through
 * HpdAccessBegin, reads or writes it, then stores the object's current ID back with HpdAccessEnd.
 * Core occurrences are turned into API objects through the instance's own NbOccsFactory. Position
 * changes are delegated to the parent wire harness's translate command. Width and height are read
 * from the sub-harness bounding box in meters and returned in millimeters.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using HpD = QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    public class WireHarnessNbComponent
    {
        #region private members
        /// <summary>
        /// Lookup key for HpdAccessBegin, refreshed by HpdAccessEnd after each access that
        /// completes without an exception.
        /// </summary>
        private string _Id;
        /// <summary>
        /// Maps core occurrences to API objects for Children and ParentWireHarness; each component
        /// creates its own factory in the constructor.
        /// </summary>
        NbOccsFactory _factory;
        #endregion private members

        #region public members
        /// <summary>
        /// To set and get position of the SubHarness.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            get
            {
                try
                {
                    HpD.Occurrences.Nailboard.OccNSubHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Reading Position calls OnSelect on the occurrence before the values are
                    // read, so this getter has that side effect.
                    hpdObject.OnSelect();

                    Core.Props.Collections.ValueHolderList openlValueHolder_VHL = hpdObject.Translation_VH;
                    // Only the first two entries of Translation_VH are used, each wrapped as a
                    // LengthProperty for the two components of the result.
                    var position = new Transform2DProperty<LengthProperty>(new LengthProperty(openlValueHolder_VHL[0]), new LengthProperty(openlValueHolder_VHL[1]));
                    HpdAccessEnd(hpdObject);

                    return position;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                // The null check runs outside the try, so its exception is not passed through
                // ExceptionResolver.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                try
                {
                    HpD.Occurrences.Nailboard.OccNSubHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // ParentWireHarness runs its own HpdAccessBegin and HpdAccessEnd, so the
                    // occurrence is resolved a second time within this call. The parent's
                    // Invoke2DTranslateCommand then applies the translation under the
                    // Translation_VH name.
                    ParentWireHarness.Invoke2DTranslateCommand(hpdObject, value.GetValueHolderList(), nameof(hpdObject.Translation_VH));
                    HpdAccessEnd(hpdObject);

                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        
        /// <summary>
        /// Returns the children of the WireHarness component.
        /// </summary>
        public IEnumerable<BaseNbDrawableOccurrence> Children
        {
            get
            {
                try
                {
                    HpD.Occurrences.Nailboard.OccNSubHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Duplicate children are removed, each remaining child is mapped by the
                    // factory, null results are dropped, and the rest are cast. The query is
                    // deferred, so the mapping and the cast run when the caller enumerates, after
                    // HpdAccessEnd and outside this try block.
                    var apiArray = hpdObject.Children.Distinct().Select(o => _factory.GetApiOccurrence(o)).WhereNotNull().Cast<BaseNbDrawableOccurrence>();
                    HpdAccessEnd(hpdObject);

                    return apiArray;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public OccNbWireHarness ParentWireHarness
        {
            get
            {
                try
                {
                    HpD.Occurrences.Nailboard.OccNSubHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The as-cast returns null when the factory result is not an OccNbWireHarness.
                    OccNbWireHarness parentWireHarness = _factory.GetApiOccurrence(hpdObject.GetHarness()) as OccNbWireHarness;

                    HpdAccessEnd(hpdObject);

                    return parentWireHarness;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

            }
        }

        public LengthProperty Width
        {
            get
            {
                try
                {
                    HpD.Occurrences.Nailboard.OccNSubHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The bounding-box width is taken as meters and then converted, so 0.35
                    // becomes 350 mm.
                    var width = new LengthProperty((double)hpdObject.GetSubHarnessBoundingBox().Width, Unit.Meter);
                    HpdAccessEnd(hpdObject);
                    width.Convert(Unit.Millimeter);
                    return width;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        public LengthProperty Height
        {
            get
            {
                try
                {
                    HpD.Occurrences.Nailboard.OccNSubHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Same conversion as Width: a height of 1.2 m is returned as 1200 mm.
                    var height = new LengthProperty((double)hpdObject.GetSubHarnessBoundingBox().Height, Unit.Meter);
                    HpdAccessEnd(hpdObject);
                    height.Convert(Unit.Millimeter);
                    return height;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion public members

        #region constructor
        /// <summary>
        /// internal constructor
        /// </summary>
        internal WireHarnessNbComponent(string id)
        {
            _Id = id;
            _factory = new NbOccsFactory();
        }
        #endregion constructor

        #region Helper Method

        /// <summary>
        /// It checks the HpD transaction status and generates appropriate exceptions.
        /// And gets the corresponding API object from the API cache.
        /// </summary>
        private HpD.Occurrences.Nailboard.OccNSubHarness HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Only the API state and existence are checked here, with no registration check
            // against a parent organizer; an occurrence of another type also ends in the
            // does-not-exist error.
            var hpdObject = HpD.SelfControler<HpD.Occurrences.BaseOccurrence>.FindInstance(_Id) as HpD.Occurrences.Nailboard.OccNSubHarness;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException(string.Format("Component with this ID ({0}) does not exist.", _Id));
            }

            return hpdObject;
        }

        private void HpdAccessEnd(HpD.Occurrences.Nailboard.OccNSubHarness hpdObject)
        {
            if (hpdObject != null)
            {
                // A null object leaves _Id as it was.
                _Id = hpdObject.ID;
            }
        }

        #endregion Helper Method
    }
}
