/*
 * Library system settings that export to and load from a Connection and validate, writing messages
 * into a StringBuilder; ReadOnly is set-only.
 */
using System.Text;

namespace QUADATO.Harness.Core.Library.Interfaces
{
	public interface ILibrarySystemSettings
	{
		Connection ExportConnection();

		void LoadFromConnection(Connection cn);

		bool ValidateData(StringBuilder msg);

		bool AllowCreateNew { get; set; }

		bool AllowOpen { get; set; }

		bool ReadOnly { set; }
	}
}
