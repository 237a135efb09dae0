/*
 * Sets up a SelectOccurrence list built from CmdD3DPlaceAttachedPartsR.GetListFromOcc for one
 * occurrence. Which entries are shown depends on the requested part type, and each entry gets an
 * icon from the image list. The constructor hands the static GetImageIndex to the base class and
 * then attaches the instance filter ShouldBeAdded, which reads _occtype. GetHLOccs expands a node
 * into the node itself, its wire and its connected pin, replacing virtual wires and pins with
 * their masters.
 */
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.Designer;
using System.Windows.Forms;
using System;


namespace QUADATO.Harness.AppCore.ActuatorControls
{
    public class SelectOccForTerminal : SelectOccurrence
    {
        BaseOccurrence _loadedFrom;

        Type _occtype;

        public SelectOccForTerminal(Type occtype, BaseOccurrence occ, ImageList imageList)
            : base(occ.ParentOrganizer, CmdD3DPlaceAttachedPartsR.GetListFromOcc(occ), GetImageIndex, imageList, null)
        {
            _occtype = occtype;
            _loadedFrom = occ;
            // ShouldBeAdded is an instance method, and instance members cannot be referenced in
            // the base constructor call, so it is assigned here once _occtype has been stored.
            _DisplayOcc = ShouldBeAdded;
        }

        /// <summary>
        /// Always yields bo first. Only an OccNode adds up to two more entries, its wire and then
        /// its pin, and each is skipped when it resolves to null.
        /// </summary>
        protected override IEnumerable<BaseOccurrence> GetHLOccs(BaseOccurrence bo)
        {
            yield return bo;
            if (bo is OccNode)
            {
                IFlexibleLength fl = _organizer.GetMasterOccsFirstIs<IOccWire>(bo) as IFlexibleLength;
                // A virtual wire is swapped for its first IFlexibleLength master. If there is
                // none, fl becomes null and no wire is yielded.
                if (fl is OccVirtualWire)
                    fl = _organizer.GetMasterOccsFirstIs<IFlexibleLength>(fl as BaseOccurrence) as IFlexibleLength;
                if (fl != null)
                    yield return fl as BaseOccurrence;
                IOccPin p = (bo as OccNode).GetConnectedPin(false);
                // Virtual pins resolve the same way, to their first IOccPin master.
                if (p is OccVirtualPin)
                    p = _organizer.GetMasterOccsFirstIs<IOccPin>(p as BaseOccurrence) as IOccPin;
                if (p != null)
                    yield return p as BaseOccurrence;
            }
        }

        /// <summary>
        /// Either cast may be null. Terminals are checked against the node, seals and plugs against
        /// the pin, and any other _occtype hides every entry.
        /// </summary>
        bool ShouldBeAdded(BaseOccurrence b)
        {
            OccNode n = b as OccNode;
            IOccPin p = b as IOccPin;
            if (_occtype == typeof(OccWireTerminal))
                return OccWireTerminal.CanAddTerminal(n);
            if (_occtype == typeof(OccCavitySeal))
                return OccCavitySeal.CanAddCavitySeal(p);
            if (_occtype == typeof(OccCavityPlug))
                return OccCavityPlug.CanAddCavityPlug(p);
            return false;
        }

        /// <summary>
        /// Start and end nodes choose their icon by the kind of wire they belong to, with plain and
        /// virtual wires sharing 20 or 21. Pins get 0 and dummy pins get 53.
        /// </summary>
        static int GetImageIndex(BaseOccurrence b)
        {
            int iret = -1;
            if (b is OccNodeStart)
            {
                var wire = (b as OccNodeStart).GetWire();
                if (wire is OccWire)
                    iret = 20;//перед осн провод
                else if (wire is OccVirtualWire)
                    iret = 20;//перед осн провод
                else if (wire is OccCablesInsulator)
                    iret = 38;//до изол
                else if (wire is OccCablesTwist)
                    iret = 43;//до витая
            }
            else if (b is OccNodeEnd)
            {
                var wire = (b as OccNodeEnd).GetWire();
                if (wire is OccWire)
                    iret = 21;//за осн провод
                else if (wire is OccVirtualWire)
                    iret = 21;//за осн провод
                else if (wire is OccCablesInsulator)
                    iret = 39;//за изол
                else if (wire is OccCablesTwist)
                    iret = 44;//за витая
            }
            else if (b is OccPin || b is OccVirtualPin)
                iret = 0;//Контакт (ст)
            else if (b is OccDummyPin || b is OccDummyPinVirtual)
                iret = 53;
            // Stays -1 for unmatched occurrences, including start or end nodes whose wire is none
            // of the four listed kinds.
            return iret;
        }
    }
}
