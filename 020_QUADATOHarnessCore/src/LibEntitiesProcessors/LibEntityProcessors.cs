/*
 * Singleton registry of library-entity processors keyed by name, each entry pairing a processor
 * type with its attribute. Add registers entries and refuses duplicate names. The indexer builds a
 * fresh processor instance on each lookup, and GetProcessorNames filters names by the features a
 * caller supports.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Library;

using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.LibEntitiesProcessors;

public class LibEntityProcessors : Singleton<LibEntityProcessors>
{
    private Dictionary<string, TypeAttributePair> _libEntityProcessors;
    private readonly object[] EmptyObjectArray = new object[0];

    private LibEntityProcessors()
    {
        _libEntityProcessors = new Dictionary<string, TypeAttributePair>();
    }

    public LibEntityProcessorAttribute GetAttribute(string name)
    {
        TypeAttributePair attrib;

        if (_libEntityProcessors.TryGetValue(name, out attrib))
        {
            return attrib.ProcessorAttribute;
        }

        return null;
    }

    /// <summary>
    /// A duplicate name is logged and rejected, so the first registration stays in effect.
    /// </summary>
    public bool Add(string name, Type processorType, LibEntityProcessorAttribute attribute)
    {
        if (!_libEntityProcessors.ContainsKey(name))
        {
            _libEntityProcessors.Add(name, new TypeAttributePair(processorType, attribute));
            return true;
        }
        else
        {
            Log.Write("There are multiple LibEntityProcessors with a same name {0}", name);
            return false;
        }
    }

    public ILibEntityProcessor this[string name]
    {
        get
        {
            try
            {
                if (_libEntityProcessors.ContainsKey(name))
                {
                    // Each access creates a new instance. The type needs a constructor taking the
                    // attribute and the library provider; otherwise the failure is caught, its
                    // stack trace printed, and null returned.
                    return (ILibEntityProcessor)Activator.CreateInstance(_libEntityProcessors[name].ProcessorType, GetAttribute(name), Library.LibrarySystem.Provider);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
            }

            return null;
        }
    }

    /// <summary>
    /// Lazy: names are yielded during enumeration in dictionary order, which is not guaranteed.
    /// </summary>
    public IEnumerable<string> GetProcessorNames(SupportedFeatures supportedFeatures)
    {
        foreach (var processorAttribute in _libEntityProcessors)
        {
            var attrRequiredFeatures = processorAttribute.Value.ProcessorAttribute.RequiredFeatures;

            if (attrRequiredFeatures == SupportedFeatures.None)
            {
                yield return processorAttribute.Key;
                continue;
            }

            // All required flags must be present: with A|B required, A|B|C passes but A alone does
            // not.
            if (supportedFeatures.HasFlag(attrRequiredFeatures))
            {
                yield return processorAttribute.Key;
            }
        }
    }

    private class TypeAttributePair
    {
        public TypeAttributePair(Type processorType, LibEntityProcessorAttribute processorAttribute)
        {
            ProcessorType = processorType;
            ProcessorAttribute = processorAttribute;
        }

        public Type ProcessorType { get; set; }

        public LibEntityProcessorAttribute ProcessorAttribute { get; set; }
    }

    /// <summary>
    /// Treats processors as equal when their Name values match, so deduplication works across
    /// separate instances.
    /// </summary>
    public class LibEntityProcessorComparer : IEqualityComparer<ILibEntityProcessor>
    {
        public bool Equals(ILibEntityProcessor x, ILibEntityProcessor y)
        {
            return x.Name == y.Name;
        }

        public int GetHashCode(ILibEntityProcessor obj)
        {
            return obj.Name.GetHashCode();
        }
    }
}
