/*
 * An exportable group master with a read-only ERP number beside a settable custom ERP number,
 * description and part number.
 */
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.ProjectCore
{
	public interface IExportableGroupMaster: IOccurrence
	{
		string ERPNumber { get; }
		string ERPNumberCustom {get;set;}
		string Description { get; set; }
		string PartNumber { get; set; }
	}
}
