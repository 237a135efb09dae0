// 021's platform import panel reads MasterDataMappingList.Instance when it is
// built, so that the list exists before the panel maps platform master data; no caller asks it for anything else.
using QUADATO.Harness.Common;

namespace QUADATO.Harness.StdProviders.MasterData
{
    /// <summary>The program's one list of master data mappings (made on first use of <c>Instance</c>).</summary>
    public class MasterDataMappingList : Singleton<MasterDataMappingList>
    {
    }
}
