/*
 * A four-valued outcome for exchange operations; Ok is zero, so default(ExchangeResult) reads as
 * Ok.
 */
using System.Windows.Forms;

using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.Core.Exchange
{
    public enum ExchangeResult
    {
        Ok, Warning, Error, Cancel
    }

}
