/*
 * Exposes shield properties and related occurrences by reading the underlying shield graph HpD
 * occurrence. Each method brackets its read between HpdAccessBegin and HpdAccessEnd on the API
 * occurrence. HpD objects are mapped back to API occurrences through the occurrence factory.
 * Conductive-only data (connection state, pin text, shield wire) comes from
 * OccCablesShieldGraphCond, while the connected pin list works on any OccCablesShieldGraph. Caught
 * exceptions are rethrown after ResolveAllExceptions.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Common
{
    internal static class OccShieldExtension
    {
        /// <summary>
        /// A single shared exception instance, built and resolved once when the class is first
        /// used; its message points callers to the ConductiveShield property for the visible
        /// occurrence.
        /// </summary>
        internal static Exception propertyDisabledException =
            new PropertyIsNotEnabledException("Property is not enabled on this occurrence. Use ConductiveShield property to access visible occurrence.").ResolveAllExceptions();

        internal static BooleanProperty GetIsConnected(this IOccConductiveShield occurrence)
        {
            BooleanProperty result;
            try
            {
                var apiOcc = (Occurrences.BaseOccurrence) occurrence;
                var occHpd = apiOcc.HpdAccessBegin(ApiDataReaderRequest.Common) as OccCablesShieldGraphCond;
                // The connection state is whatever IsConductive reports on the conductive shield
                // graph, wrapped as a BooleanProperty.
                result = new BooleanProperty(occHpd.IsConductive());
                apiOcc.HpdAccessEnd(occHpd);
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
            return result;
        }

        internal static TextProperty GetConnectedPinsText(this IOccShield occurrence)
        {
            TextProperty result;
            try
            {
                var apiOcc = (Occurrences.BaseOccurrence) occurrence;
                var occHpd = apiOcc.HpdAccessBegin(ApiDataReaderRequest.Common) as OccCablesShieldGraph;
                // Only conductive shield graphs carry ConnectedPinsUI. For any other graph, access
                // is ended before the throw, because the throw skips the HpdAccessEnd that follows
                // the branch.
                if (occHpd is OccCablesShieldGraphCond shieldGraph)
                {
                    result = new TextProperty(shieldGraph.ConnectedPinsUI);
                }
                else
                {
                    apiOcc.HpdAccessEnd(occHpd);
                    throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                }
                apiOcc.HpdAccessEnd(occHpd);
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
            }
            return result;
        }

        internal static IEnumerable<IPinBase> GetConnectedPinsOccurrences(this IOccShield occurrence)
        {
            var result = new List<IPinBase>();
            try
            {
                var apiOcc = (Occurrences.BaseOccurrence) occurrence;
                var occHpd = apiOcc.HpdAccessBegin(ApiDataReaderRequest.Full) as OccCablesShieldGraph;
                // Each graph node contributes the API occurrence of its connected pin; entries
                // that end up null are removed by WhereNotNull before the list is returned.
                foreach (var node in occHpd.GetNodes())
                {
                    var ipin = node.GetConnectedIOccPin();
                    var ipinApi = (IPinBase) apiOcc._occFactory.GetApiOccurrence(ipin as ProjectCore.Occurrences.BaseOccurrence);
                    result.Add(ipinApi);
                }

                apiOcc.HpdAccessEnd(occHpd);

                return result.WhereNotNull();
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        internal static IOccShieldWire GetShieldWire(this IOccConductiveShield occurrence)
        {
            IOccShieldWire result;
            try
            {
                var apiOcc = (Occurrences.BaseOccurrence) occurrence;
                var occHpd = apiOcc.HpdAccessBegin(ApiDataReaderRequest.Full) as OccCablesShieldGraphCond;
                // The shield wire is read with the Full request and converted through the factory;
                // the cast throws if the factory returns a non-null object that is not an
                // IOccShieldWire.
                result = (IOccShieldWire) apiOcc._occFactory.GetApiOccurrence(occHpd.ShieldWire);
                apiOcc.HpdAccessEnd(occHpd);
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
            return result;
        }
    }
}
