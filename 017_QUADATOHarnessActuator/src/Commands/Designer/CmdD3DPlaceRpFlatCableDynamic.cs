/*
 * Places a flat cable given as a FlatCable library entity between two flat super pins, reusing the
 * parent's ComposeFlatCable. Its second constructor takes an ordered list of pin pairs, which are
 * assigned to wires by index. CreateOccurrences builds the cable straight from the library and
 * leaves out the parent's rapid check and article subgroup change.
 */
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPlaceRpFlatCableDynamic : CmdD3DPlaceFlatCableDynamic
    {
        public CmdD3DPlaceRpFlatCableDynamic(FlexDesigner org, FlatCable flatCable,
            ControlPointReference sourcePoint, ControlPointReference targetPoint, LinkType mandatory,
            string getName, CableLine cableLine, PlatformDataSearcher dataSearcher) :
            base(org, flatCable, sourcePoint, targetPoint, mandatory, getName, cableLine, dataSearcher)
        { }

        public CmdD3DPlaceRpFlatCableDynamic(FlexDesigner org, FlatCable flatCable,
            ControlPointReference sourcePoint, ControlPointReference targetPoint, LinkType mandatory,
            string getName, List<Pair<IOccPin, IOccPin>> connections) :
            base(org, flatCable, sourcePoint, targetPoint, mandatory, getName, null, null)
        {
            // Setting this makes ComposeFlatCable use WiresToBeConnectedFromApi instead of the
            // platform map or the old-connection map.
            _connections = connections;
        }

        protected override SortedOccurrences CreateOccurrences()
        {
            if (!(_point1.ControlPoint is OccFlatSuperPin) || !(_point2.ControlPoint is OccFlatSuperPin))
                return null;

            var self = CreateOccurrenceFromLibrary() as SortedOccsFlatCable;

            if (self == null)
                return null;

            // Renaming and the occurrence name apply only when a cable line was given; otherwise
            // the names from creation are kept.
            if (_cableLine != null)
            {
                MatchWiresNamesWithP8(self);

                self.Occurrence.Name = _data.OccName;
            }

            ComposeFlatCable(self, _point1, _point2);

            return self;
        }
    }
}
