/*
 * Class attribute that extends the UvpAttribute name and LRS-key metadata with a set of required
 * features. LibEntityProcessors reads it to decide which processors a caller's features can offer.
 */
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Library;

using System;

namespace QUADATO.Harness.Core.LibEntitiesProcessors;

[AttributeUsage(AttributeTargets.Class)]
public class LibEntityProcessorAttribute : UvpAttribute
{
    private SupportedFeatures _requiredFeatures;

    public LibEntityProcessorAttribute(string name, string nameLrsKey, string descrLrsKey, string lrsNamespace,
        SupportedFeatures requiredFeatures)
        : base(name, nameLrsKey, descrLrsKey, lrsNamespace)
    {
        _requiredFeatures = requiredFeatures;
    }

    public SupportedFeatures RequiredFeatures
    {
        get
        {
            return _requiredFeatures;
        }
    }
}
