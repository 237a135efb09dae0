#region Using directives
using System;
using System.Collections.Generic;

using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.LibEntities;
#endregion

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// <summary>
	/// Collection of leading point relations.
	/// </summary>
	/// <seealso cref="LPRelation"/>
	[Serializable]
	[SerializedClass("lprelationlist")]
	public class LPRelationList : List<LPInfo>
    {
	}
}
