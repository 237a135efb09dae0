/*
 * Supplies the available currency units as a list of Unit objects.
 */
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Library.Interfaces
{
	public interface ICurrencyProvider
	{
		List<Unit> GetCurrencyUnits();
	}
}
