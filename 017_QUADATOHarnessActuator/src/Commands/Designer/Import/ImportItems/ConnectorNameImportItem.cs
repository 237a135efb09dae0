/*
 * A library row that is valid with only a non-whitespace ID, dropping the base requirement for
 * LIB.
 */
using System;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems
{
    public class ConnectorNameImportItem : BaseLibImportItem
    {
        public override bool IsValid()
        {
            return !String.IsNullOrWhiteSpace(Id);
        }
    }
}
