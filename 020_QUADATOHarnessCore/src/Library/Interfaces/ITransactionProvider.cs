/*
 * Starts a database transaction and hands back its IDbTransaction.
 */
using System.Data;

namespace QUADATO.Harness.Core.Library.Interfaces
{
	public interface ITransactionProvider
	{
		IDbTransaction BeginTransaction();
	}
}
