/*
 * An entity selection form over reference types. Entities is settable, Run returns a List<T>, and
 * Selected exposes a single T. The class constraint keeps T a reference type.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.Core.Interfaces
{
    public interface IfrmSelectEntity<T> : IFlexDynamicControl where T : class
    {
        List<T> Run();

        IEnumerable<T> Entities { get; set; }

        T Selected { get; }
    }
}
