/*
 * Abstract 3D occurrence base whose instances each get a new WdOccsFactory.
 */
using QUADATO.Harness.API.Internal.Factories;

namespace QUADATO.Harness.API.Occurrences
{
    public abstract class BaseWdOccurrence : Base3DOccurrence
    {
        internal BaseWdOccurrence(string id) : base(id, new WdOccsFactory()) { }
    }
}
