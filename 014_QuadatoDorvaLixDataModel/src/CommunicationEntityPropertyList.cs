/*
 * Exposes the communication-entity properties of a storable object's property list as write-only
 * named setters. Every property setter and every set_ method passes one fixed AnyPropertyId to
 * setProp in StorableObjectPropertyList, along with the caller's value and, for the methods, an
 * index, so any storing or checking happens there. The class holds no state of its own. Its
 * Dispose override only runs an empty local release step and then calls the base disposal. Each id
 * used by a setter also has a matching indexed set_ method further down, in the same order.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// EditorBrowsable Never keeps the type out of IntelliSense completion. Obsolete makes every
    /// reference to it compile with a warning rather than an error, so existing callers still
    /// build.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This method has been deprecated.")]
    public class CommunicationEntityPropertyList : StorableObjectPropertyList
    {
        /// <summary>
        /// Binds the list to an existing storable object by passing obj straight to the base
        /// constructor. No argument check happens here, so how a null obj is treated depends
        /// entirely on StorableObjectPropertyList.
        /// </summary>
        public CommunicationEntityPropertyList(StorableObject obj) : base(obj)
        {
        }

        /// <summary>
        /// Implicitly runs the base parameterless constructor and stores nothing of its own, so the
        /// base type alone decides which object, if any, the list is tied to afterwards.
        /// </summary>
        public CommunicationEntityPropertyList()
        {
        }

        /// <summary>
        /// Hook for managed resources on the disposing-true path. It has no body, so any cleanup
        /// added here runs before base.Dispose(true), and the base still disposes if that cleanup
        /// throws.
        /// </summary>
        private void ReleaseManaged()
        {
        }

        /// <summary>
        /// Counterpart for the disposing-false path. By the standard dispose pattern that path
        /// comes from a finalizer, so code added here must release only unmanaged state and must
        /// not touch other managed objects, which may already be finalized.
        /// </summary>
        private void ReleaseUnmanaged()
        {
        }

        /// <summary>
        /// Chooses the release step by the flag: true runs ReleaseManaged and false runs
        /// ReleaseUnmanaged, and either way the base Dispose is then called from a finally block
        /// with the same flag. HandleProcessCorruptedStateExceptions lets corrupted-state
        /// exceptions on .NET Framework be handled within this method, and MarshalAs U1 gives the
        /// flag a one-byte boolean form at interop boundaries.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseManaged();
                }
                finally
                {
                    // Because this call sits in finally, it runs even when ReleaseManaged throws.
                    // The exception then continues to the caller only after the base list has
                    // released its own resources.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.ReleaseUnmanaged();
                }
                finally
                {
                    // The same guarantee holds on the finalizer path: the base receives false
                    // after ReleaseUnmanaged, whether or not that step throws.
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Write-only: there is no getter, so a value cannot be read back through this class.
        /// Assigning list.COMMUNICATIONENTITY_NAME = pv becomes
        /// setProp(AnyPropertyId.COMMUNICATIONENTITY_NAME, pv), with pv handed over unchanged,
        /// including when it is null.
        /// </summary>
        public PropertyValue COMMUNICATIONENTITY_NAME
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_NAME, value);
            }
        }

        /// <summary>
        /// This setter and the ones that follow differ only in the AnyPropertyId they pass. A
        /// mismatched id in one of them would send the value under another property's id, so keep
        /// each setter's name and id identical.
        /// </summary>
        public PropertyValue COMMUNICATIONENTITY_CONFIGURATIONPROJECT
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_CONFIGURATIONPROJECT, value);
            }
        }

        /// <summary>
        /// End and start addresses are separate ids, and the start one comes later. Nothing here
        /// checks that the start is not above the end, so any such rule must be kept by setProp or
        /// by callers.
        /// </summary>
        public PropertyValue COMMUNICATIONENTITY_ENDIPADDRESS
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_ENDIPADDRESS, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_PLCOBJECTID
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_PLCOBJECTID, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_BUSSYSTEM
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_BUSSYSTEM, value);
            }
        }

        /// <summary>
        /// Mask, gateway, MAC and DNS values travel as opaque PropertyValue objects. This class
        /// parses and checks no address format, so malformed text is handed to setProp as given.
        /// </summary>
        public PropertyValue COMMUNICATIONENTITY_SUBNETMASK
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUBNETMASK, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_STANDARDGATEWAY
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_STANDARDGATEWAY, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_MACADDRESS
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_MACADDRESS, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_DNS
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_DNS, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_PARTICIPANTGROUP
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_PARTICIPANTGROUP, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_ALTERNATIVE
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_ALTERNATIVE, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_SERVICEINFO
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SERVICEINFO, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_DP_SYSTEM
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_DP_SYSTEM, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_ADDRESSRANGE
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_ADDRESSRANGE, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_GROUP_STARTADDRESS
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_GROUP_STARTADDRESS, value);
            }
        }

        /// <summary>
        /// THISMASTER and MASTER use distinct ids. Setting one never changes the other in this
        /// class, so callers that keep them in step must write both.
        /// </summary>
        public PropertyValue COMMUNICATIONENTITY_THISMASTER
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_THISMASTER, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_MASTER
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_MASTER, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_BUS_ADDRESS
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_BUS_ADDRESS, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_OBJECTID
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_OBJECTID, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_STARTIPADDRESS
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_STARTIPADDRESS, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_DOMAINPOSTFIX
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_DOMAINPOSTFIX, value);
            }
        }

        /// <summary>
        /// Setting the DHCP flag does not clear or alter the static address, mask or gateway ids
        /// here. Any interplay between them is left to setProp or its callers.
        /// </summary>
        public PropertyValue COMMUNICATIONENTITY_USEDHCP
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_USEDHCP, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_SUBSLOT
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUBSLOT, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_TRANSMISSIONRATE
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_TRANSMISSIONRATE, value);
            }
        }

        /// <summary>
        /// Supplementary fields are ten separate ids numbered 01 to 10, not one indexed id, so
        /// field 03 is written through COMMUNICATIONENTITY_SUPPLEMENTARYFIELD03. The number in the
        /// name and the index taken by the set_ methods are independent.
        /// </summary>
        public PropertyValue COMMUNICATIONENTITY_SUPPLEMENTARYFIELD01
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD01, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_SUPPLEMENTARYFIELD02
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD02, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_SUPPLEMENTARYFIELD03
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD03, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_SUPPLEMENTARYFIELD04
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD04, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_SUPPLEMENTARYFIELD05
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD05, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_SUPPLEMENTARYFIELD06
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD06, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_SUPPLEMENTARYFIELD07
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD07, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_SUPPLEMENTARYFIELD08
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD08, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_SUPPLEMENTARYFIELD09
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD09, value);
            }
        }

        public PropertyValue COMMUNICATIONENTITY_SUPPLEMENTARYFIELD10
        {
            set
            {
                base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD10, value);
            }
        }

        /// <summary>
        /// Indexed counterpart of the NAME setter: index is forwarded unchanged to the
        /// three-argument setProp overload. For example, set_COMMUNICATIONENTITY_NAME(2, pv)
        /// becomes setProp(AnyPropertyId.COMMUNICATIONENTITY_NAME, 2, pv). No range check happens
        /// here, so negative or too-large indexes reach setProp exactly as given.
        /// </summary>
        public void set_COMMUNICATIONENTITY_NAME(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_NAME, index, pv);
        }

        /// <summary>
        /// The set_ methods follow the setter order above and differ only in the id. They are
        /// ordinary methods, not C# indexers, so callers write set_X(i, pv) rather than list[i].
        /// </summary>
        public void set_COMMUNICATIONENTITY_CONFIGURATIONPROJECT(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_CONFIGURATIONPROJECT, index, pv);
        }

        public void set_COMMUNICATIONENTITY_ENDIPADDRESS(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_ENDIPADDRESS, index, pv);
        }

        public void set_COMMUNICATIONENTITY_PLCOBJECTID(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_PLCOBJECTID, index, pv);
        }

        public void set_COMMUNICATIONENTITY_BUSSYSTEM(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_BUSSYSTEM, index, pv);
        }

        public void set_COMMUNICATIONENTITY_SUBNETMASK(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUBNETMASK, index, pv);
        }

        public void set_COMMUNICATIONENTITY_STANDARDGATEWAY(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_STANDARDGATEWAY, index, pv);
        }

        public void set_COMMUNICATIONENTITY_MACADDRESS(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_MACADDRESS, index, pv);
        }

        public void set_COMMUNICATIONENTITY_DNS(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_DNS, index, pv);
        }

        public void set_COMMUNICATIONENTITY_PARTICIPANTGROUP(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_PARTICIPANTGROUP, index, pv);
        }

        public void set_COMMUNICATIONENTITY_ALTERNATIVE(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_ALTERNATIVE, index, pv);
        }

        public void set_COMMUNICATIONENTITY_SERVICEINFO(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SERVICEINFO, index, pv);
        }

        public void set_COMMUNICATIONENTITY_DP_SYSTEM(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_DP_SYSTEM, index, pv);
        }

        public void set_COMMUNICATIONENTITY_ADDRESSRANGE(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_ADDRESSRANGE, index, pv);
        }

        public void set_COMMUNICATIONENTITY_GROUP_STARTADDRESS(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_GROUP_STARTADDRESS, index, pv);
        }

        public void set_COMMUNICATIONENTITY_THISMASTER(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_THISMASTER, index, pv);
        }

        public void set_COMMUNICATIONENTITY_MASTER(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_MASTER, index, pv);
        }

        public void set_COMMUNICATIONENTITY_BUS_ADDRESS(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_BUS_ADDRESS, index, pv);
        }

        public void set_COMMUNICATIONENTITY_OBJECTID(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_OBJECTID, index, pv);
        }

        /// <summary>
        /// Start address written by index. As with the end address, the two indexes are not matched
        /// against each other in this class.
        /// </summary>
        public void set_COMMUNICATIONENTITY_STARTIPADDRESS(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_STARTIPADDRESS, index, pv);
        }

        public void set_COMMUNICATIONENTITY_DOMAINPOSTFIX(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_DOMAINPOSTFIX, index, pv);
        }

        public void set_COMMUNICATIONENTITY_USEDHCP(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_USEDHCP, index, pv);
        }

        public void set_COMMUNICATIONENTITY_SUBSLOT(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUBSLOT, index, pv);
        }

        public void set_COMMUNICATIONENTITY_TRANSMISSIONRATE(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_TRANSMISSIONRATE, index, pv);
        }

        /// <summary>
        /// Index and field number are independent. set_COMMUNICATIONENTITY_SUPPLEMENTARYFIELD01(3,
        /// pv) writes index 3 of field 01, giving
        /// setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD01, 3, pv), not field 03.
        /// </summary>
        public void set_COMMUNICATIONENTITY_SUPPLEMENTARYFIELD01(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD01, index, pv);
        }

        public void set_COMMUNICATIONENTITY_SUPPLEMENTARYFIELD02(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD02, index, pv);
        }

        public void set_COMMUNICATIONENTITY_SUPPLEMENTARYFIELD03(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD03, index, pv);
        }

        public void set_COMMUNICATIONENTITY_SUPPLEMENTARYFIELD04(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD04, index, pv);
        }

        public void set_COMMUNICATIONENTITY_SUPPLEMENTARYFIELD05(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD05, index, pv);
        }

        public void set_COMMUNICATIONENTITY_SUPPLEMENTARYFIELD06(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD06, index, pv);
        }

        public void set_COMMUNICATIONENTITY_SUPPLEMENTARYFIELD07(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD07, index, pv);
        }

        public void set_COMMUNICATIONENTITY_SUPPLEMENTARYFIELD08(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD08, index, pv);
        }

        public void set_COMMUNICATIONENTITY_SUPPLEMENTARYFIELD09(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD09, index, pv);
        }

        /// <summary>
        /// Last indexed method. Like the rest, it never offsets the index, so index 0 reaches
        /// setProp as 0 and the base's own convention decides what that entry means.
        /// </summary>
        public void set_COMMUNICATIONENTITY_SUPPLEMENTARYFIELD10(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.COMMUNICATIONENTITY_SUPPLEMENTARYFIELD10, index, pv);
        }
    }
}
