/*
 * Builds, finds and positions the table occurrences that belong to special components on a
 * drawing. Each component's SpecialComponentType selects one of five table classes: splice,
 * resistor, capacitor, fuse or light. CreateDependantOccurrence makes and registers a new table.
 * GetDependantOccurrences yields the tables of the matching class already slaved to the component.
 * ArrangeDependant lays a table out against its component. Both switches list the same five types,
 * so a table created for a component is of the class later searched for it.
 */
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Arrangers;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    internal class StyledSpecialComponentTableCreator : StyledPointItemCreator<OccNSpecialComponentBase, OccNBaseComponentTable>
    {
        public StyledSpecialComponentTableCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove) : base(nailboard, forceCreate, forceRemove)
        {
        }

        /// <summary>
        /// All five table kinds go through SpliceArranger.ArrangeTable. Both arguments are cast
        /// with as, so a mismatched occurrence reaches it as null.
        /// </summary>
        protected override void ArrangeDependant(BaseOccurrence controllingOcc, BaseGraphOcc dependant)
        {
            SpliceArranger.ArrangeTable(dependant as OccNBaseComponentTable, controllingOcc as OccNSpecialComponentBase);
        }

        /// <summary>
        /// Returns null, adding nothing to the drawing, when the controlling occurrence is not an
        /// OccNSpecialComponentBase or its type has no case below.
        /// </summary>
        protected override BaseOccurrence CreateDependantOccurrence(BaseOccurrence controllingOcc)
        {
            OccNBaseComponentTable table = null;
            var specialComp = controllingOcc as OccNSpecialComponentBase;
            if (specialComp != null)
            {
                switch (specialComp.SpecialComponentType)
                {
                    case SpecialComponentTypeOcc.Splice:
                        {
                            table = new OccNSpliceTable(_drawing, specialComp);
                            break;
                        }
                    case SpecialComponentTypeOcc.Resistor:
                        {
                            table = new OccNResistorTable(_drawing, specialComp);
                            break;
                        }
                    case SpecialComponentTypeOcc.Capacitor:
                        {
                            table = new OccNCapacitorTable(_drawing, specialComp);
                            break;
                        }
                    case SpecialComponentTypeOcc.Fuse:
                        {
                            table = new OccNFuseTable(_drawing, specialComp);
                            break;
                        }
                    case SpecialComponentTypeOcc.Light:
                        {
                            table = new OccNLightTable(_drawing, specialComp);
                            break;
                        }
                }

                // The table is added to the drawing before its renderable is built. The direct
                // cast requires the component to implement ISpecialComponentTableSource and throws
                // InvalidCastException otherwise.
                if (table != null)
                {
                    _drawing.AddOccurrence(table);
                    table.Create2DRenderable(RenderableRoot, ZOrderManager, (ISpecialComponentTableSource)specialComp);
                }
            }
            return table;
        }

        /// <summary>
        /// This is an iterator method, so nothing runs until the sequence is enumerated. A
        /// component of another type, or a non-component, yields an empty sequence. GetSlavedOccsIs
        /// is asked only for the table class that matches the component type, so tables of another
        /// class slaved to the same component are not returned.
        /// </summary>
        protected override IEnumerable<BaseOccurrence> GetDependantOccurrences(BaseOccurrence controllingOcc)
        {
            var specialComp = controllingOcc as OccNSpecialComponentBase;
            if (specialComp != null)
            {
                IEnumerable<BaseOccurrence> result = null;
                switch (specialComp.SpecialComponentType)
                {
                    case SpecialComponentTypeOcc.Splice:
                        {
                            result = _drawing.GetSlavedOccsIs<OccNSpliceTable>(controllingOcc);
                            break;
                        }
                    case SpecialComponentTypeOcc.Resistor:
                        {
                            result = _drawing.GetSlavedOccsIs<OccNResistorTable>(controllingOcc);
                            break;
                        }
                    case SpecialComponentTypeOcc.Capacitor:
                        {
                            result = _drawing.GetSlavedOccsIs<OccNCapacitorTable>(controllingOcc);
                            break;
                        }
                    case SpecialComponentTypeOcc.Fuse:
                        {
                            result = _drawing.GetSlavedOccsIs<OccNFuseTable>(controllingOcc);
                            break;
                        }
                    case SpecialComponentTypeOcc.Light:
                        {
                            result = _drawing.GetSlavedOccsIs<OccNLightTable>(controllingOcc);
                            break;
                        }
                }

                if (result != null)
                {
                    foreach (var br in result)
                        yield return br;
                }
            }
        }
    }
}
