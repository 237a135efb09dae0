/*
 * A serializable list of query filters, tagged with the persisted name "queryfilterlist".
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Core.Library.Collections
{
  [Serializable, SerializedClass("queryfilterlist")]
  public class QueryFilterList : List<QueryFilter>
  {
  }
}
