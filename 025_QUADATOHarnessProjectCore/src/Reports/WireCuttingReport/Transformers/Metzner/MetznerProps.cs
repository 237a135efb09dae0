/*
 * Adds no keys of its own to CommonProps.
 */
namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Metzner
{
    public class MetznerProps : CommonProps
    {

    }
}
