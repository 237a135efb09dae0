/*
 * Exports a single wire occurrence as a platform connection item. On top of the base wire fields,
 * it adds bundle, bundle group, length, source/target, colour number and cable-association
 * attributes. Wires that belong to a cable produce no article of their own; every other wire
 * becomes an accessory component article.
 */
using System.Linq;

using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectProperties;
using QUADATO.Harness.PlatformCore.XmlElements;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters
{
    internal class WireConverter : WireBaseConverter<OccWire>
    {
        public WireConverter(BaseOccurrence occurrence) : base(occurrence)
        {
        }

        protected override bool IsCableWire => Occurrence.IsPartofCable;

        protected override void FillMainPxfItem(PxfConnection pxfItem)
        {
            // The base fields are written first, and the wire-specific attributes are added to the
            // item afterwards.
            base.FillMainPxfItem(pxfItem);

            FillBundleProperty(pxfItem);
            FillBundleGroupProperty(pxfItem); 
            FillLengthProperties(pxfItem);
            FillSourceAndTargetProperties(pxfItem);

            pxfItem.AddAttribute(P8PropertyIds.ConnectionColorNumber, GetConnectionColorNumber());
            // The cable-association attribute carries IsCableWire as a numeric string, so it
            // matches the null-article decision in GetMainArticle.
            pxfItem.AddAttribute(P8PropertyIds.ConnectionAssociation, IsCableWire.ToNumericString());
        }

        protected override Article GetMainArticle()
        {
            if (IsCableWire)
            {
                return null; //cable wires are taken care of by the cable converter
            }

            return OccurrenceToArticle(Occurrence, PartAllocation.Component, PlatformPartType.ACCESSORY);
        }

        protected void FillBundleProperty(PxfConnection pxfItem)
        {
            // The names of the parent bundles are comma-joined, so parents B1 and B2 give "B1,B2",
            // and a wire with no parent bundle gets an empty string.
            var bundles = string.Join(",", Occurrence.GetParentIBundles<OccBundle>().Select(b => b.Name));
            pxfItem.AddAttribute(P8PropertyIds.Bundle, bundles);
        }
    }
}
