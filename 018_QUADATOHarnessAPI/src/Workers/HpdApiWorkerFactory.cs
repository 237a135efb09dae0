/*
 * Picks the worker HpdApi.Init uses: a HarnessProD caller gets the host worker, while every other
 * ApiCaller value gets the external-application worker.
 */
using QUADATO.Harness.API.Plugins.Enums;

namespace QUADATO.Harness.API.Workers
{
    class HpdApiWorkerFactory
    {
        internal static IHpdApiWorker CreateWorker(ApiCaller caller)
        {
            switch (caller)
            {
                case ApiCaller.HarnessProD:
                    return new HarnessProDApiWorker();
                default:
                    return new ExternalApplicationApiWorker();
            }
        }
    }
}
