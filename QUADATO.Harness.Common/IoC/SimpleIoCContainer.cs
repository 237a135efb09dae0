using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Common.IoC
{
    /// <summary>
    /// Lifetime of a registered service. One member per meaning.
    /// </summary>
    public enum LifeDefinition
    {
        /// <summary>A new instance on every request. Callers also spell it: TRANZIENT, InstancePerDependency.</summary>
        Transient = 0,
        /// <summary>One instance per registration, created on the first request. Callers also spell it: SingleInstance, Instance, LifeTimeContainer.</summary>
        Singleton = 1,
        /// <summary>One instance created when it is registered. Callers also spell it: StaticInstance.</summary>
        Static = 2,
        /// <summary>One instance per registration key (the container a caller names).</summary>
        ByTypePerContainer = 3,
    }

    /// <summary>
    /// Registers the marked class as the implementation of the service type when its assembly is
    /// scanned (SimpleIoCContainer.TryRegisterType).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class IoCRegisterAttribute : Attribute
    {
        public IoCRegisterAttribute(Type serviceType) : this(serviceType, LifeDefinition.Transient)
        {
        }

        public IoCRegisterAttribute(Type serviceType, LifeDefinition life)
        {
            ServiceType = serviceType;
            Life = life;
        }

        public IoCRegisterAttribute(LifeDefinition life, Type serviceType) : this(serviceType, life)
        {
        }

        public Type ServiceType { get; private set; }

        public LifeDefinition Life { get; private set; }
    }

    /// <summary>
    /// The program's service container: services registered by type (and an optional key, e.g. the
    /// id of a document) with a factory and a lifetime, resolved with GetInstance. An unregistered
    /// service resolves to null.
    /// </summary>
    public static class SimpleIoCContainer
    {
        private class Registration
        {
            public LifeDefinition Life;
            public Func<object> Factory;
            public object Instance;
            public bool Created;
        }

        private static readonly object _lock = new object();
        private static readonly Dictionary<Tuple<Type, string>, Registration> _registrations = new Dictionary<Tuple<Type, string>, Registration>();

        private static Tuple<Type, string> Key(Type type, string key)
        {
            return Tuple.Create(type, key ?? string.Empty);
        }

        public static void Register(Type serviceType, LifeDefinition life, Func<object> factory, string key = null)
        {
            // Static and Singleton instances are both made on the first request, so registering (e.g. the
            // program's assembly loading) never runs a constructor.
            var reg = new Registration { Life = life, Factory = factory };
            lock (_lock)
            {
                _registrations[Key(serviceType, key)] = reg;
            }
        }

        public static void Register<TService>(LifeDefinition life, Func<TService> factory, string key = null)
        {
            Register(typeof(TService), life, () => factory(), key);
        }

        /// <summary>
        /// Registers a factory with the default lifetime (Transient: a new instance on every request).
        /// </summary>
        public static void Register<TService>(Func<TService> factory, string key = null)
        {
            Register(typeof(TService), LifeDefinition.Transient, () => factory(), key);
        }

        public static void Register<TService, TImplementation>(LifeDefinition life = LifeDefinition.Transient, string key = null) where TImplementation : TService
        {
            Register(typeof(TService), life, () => Activator.CreateInstance(typeof(TImplementation), true), key);
        }

        /// <summary>
        /// Registers an existing object as the instance of its own type.
        /// </summary>
        public static void RegisterConstant<T>(T instance, string key = null)
        {
            var reg = new Registration { Life = LifeDefinition.Static, Instance = instance, Created = true };
            lock (_lock)
            {
                _registrations[Key(typeof(T), key)] = reg;
            }
        }

        public static void DeRegister(Type serviceType, string key = null)
        {
            lock (_lock)
            {
                _registrations.Remove(Key(serviceType, key));
            }
        }

        public static bool HasInstance(Type serviceType, string key = null)
        {
            lock (_lock)
            {
                return _registrations.ContainsKey(Key(serviceType, key));
            }
        }

        /// <summary>
        /// Registers the type for every [IoCRegister] it carries; returns false when it carries none.
        /// </summary>
        public static bool TryRegisterType(Type type)
        {
            if (type == null || type.IsAbstract || type.IsInterface)
            {
                return false;
            }
            var attributes = (IoCRegisterAttribute[])type.GetCustomAttributes(typeof(IoCRegisterAttribute), false);
            foreach (IoCRegisterAttribute a in attributes)
            {
                Type implementation = type;
                Register(a.ServiceType ?? type, a.Life, () => Activator.CreateInstance(implementation, true));
            }
            return attributes.Length > 0;
        }

        public static T GetInstance<T>(string key = null)
        {
            object instance = GetInstance(typeof(T), key);
            return instance is T ? (T)instance : default(T);
        }

        public static object GetInstance(Type serviceType, string key = null)
        {
            Registration reg;
            lock (_lock)
            {
                if (!_registrations.TryGetValue(Key(serviceType, key), out reg))
                {
                    return null;
                }
                if (reg.Created)
                {
                    return reg.Instance;
                }
                if (reg.Life != LifeDefinition.Transient)
                {
                    reg.Instance = reg.Factory();
                    reg.Created = true;
                    return reg.Instance;
                }
            }
            return reg.Factory();
        }
    }
}
