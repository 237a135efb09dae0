/*
 * Asks a consumer's UvcManager to evaluate UVP, using the consumer itself as the default context.
 */
namespace QUADATO.Harness.Core.Uvp
{
public static class Extension
{
  public static void EvaluateUVPSafe(this IUvcManaged consumer, object context = null)
  {
   if (consumer == null || consumer.UvcManager == null)
    return;
   consumer.UvcManager.EvaluateUvp(consumer, context ?? consumer);
  }
}
}
