/*
 * Converts types to the text names stored in serialized files and back. ToName tries a registered
 * name first, then the [SerializedClass] tag, then builds array and generic names from their
 * parts, and otherwise writes the full name with its assembly's simple name. FromName reverses
 * this with a recursive Parse that moves a shared position through the text and resolves each part
 * through the registry, the tag table or FindType. Types that are found are cached by their whole
 * name; names that resolve to null are not cached, so they are looked up again on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using QUADATO.Harness.Common.Persistence.Reflection;

namespace QUADATO.Harness.Common.Persistence.Serialization
{
    /// <summary>
    /// Stored type names: "@tag" for [SerializedClass] types, a registered name where one is registered,
    /// "Full.Name|Assembly" otherwise, generic types as "Def&lt;arg;arg&gt;" and arrays as "Elem[]".
    /// The assembly version is not stored, so any loaded version of the assembly reads the file.
    /// </summary>
    public static class TypeNames
    {
        /// <summary>
        /// Keyed by the whole stored name, including any generic arguments and array brackets.
        /// </summary>
        private static readonly Dictionary<string, Type> _cache = new Dictionary<string, Type>();
        private static readonly object _lock = new object();

        public static string ToName(Type type)
        {
            var info = ClassSerializationInfoCollection.Instance;
            string registered = info.GetRegisteredName(type);
            if (registered != null)
            {
                return registered;
            }
            string tag = info.GetTag(type);
            if (tag != null)
            {
                return "@" + tag;
            }
            if (type.IsArray)
            {
                return ToName(type.GetElementType()) + "[]";
            }
            if (type.IsGenericType && !type.IsGenericTypeDefinition)
            {
                // The definition's FullName keeps its arity suffix, so List<Guid> is written as
                // "System.Collections.Generic.List`1<System.Guid>".
                var sb = new StringBuilder(ToName(type.GetGenericTypeDefinition()));
                sb.Append('<');
                sb.Append(string.Join(";", type.GetGenericArguments().Select(ToName)));
                sb.Append('>');
                return sb.ToString();
            }
            // Types of the core library get no "|Assembly" suffix, and FindType looks up names
            // without a bar only in that assembly.
            string asm = type.Assembly == typeof(object).Assembly ? null : type.Assembly.GetName().Name;
            return asm == null ? type.FullName : type.FullName + "|" + asm;
        }

        /// <summary>
        /// The type of a stored name, or null when no loaded assembly has it.
        /// </summary>
        public static Type FromName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            // Only the cache access is locked. Parsing runs outside the lock, so two threads can
            // parse the same name, and both then store the same result.
            lock (_lock)
            {
                Type cached;
                if (_cache.TryGetValue(name, out cached))
                {
                    return cached;
                }
            }
            int pos = 0;
            Type t = Parse(name, ref pos);
            if (t != null)
            {
                lock (_lock)
                {
                    _cache[name] = t;
                }
            }
            return t;
        }

        private static Type Parse(string s, ref int pos)
        {
            var info = ClassSerializationInfoCollection.Instance;
            int start = pos;
            // The head ends at '<', '>', ';' or "[]". A '|' or '.' stays in it, and so does a '['
            // that is not followed by ']'.
            while (pos < s.Length && s[pos] != '<' && s[pos] != '>' && s[pos] != ';' && !(s[pos] == '[' && pos + 1 < s.Length && s[pos + 1] == ']'))
            {
                pos++;
            }
            string head = s.Substring(start, pos - start);
            Type type;
            // A registered name that itself contains brackets or separators matches here as a
            // whole, but only when it is the entire top-level text.
            if (start == 0 && pos == s.Length && info.GetTypeByRegisteredName(s) != null)
            {
                return info.GetTypeByRegisteredName(s);
            }
            if (head.StartsWith("@"))
            {
                type = info.GetTypeByTag(head.Substring(1));
            }
            else
            {
                type = info.GetTypeByRegisteredName(head) ?? FindType(head);
            }
            // Each nested Parse leaves pos just after its own name. For "D<A;B>[]", A stops at
            // ';', B stops at '>', that '>' is consumed, and the loop below turns the generic type
            // into an array.
            if (pos < s.Length && s[pos] == '<')
            {
                pos++;
                var args = new List<Type>();
                while (true)
                {
                    args.Add(Parse(s, ref pos));
                    if (pos < s.Length && s[pos] == ';')
                    {
                        pos++;
                        continue;
                    }
                    if (pos < s.Length && s[pos] == '>')
                    {
                        pos++;
                    }
                    break;
                }
                // If any part is unresolved, the result is null, but pos has still moved past it,
                // so an enclosing Parse stays aligned.
                if (type == null || args.Any(a => a == null))
                {
                    type = null;
                }
                else
                {
                    // MakeGenericType throws ArgumentException for arguments that break the
                    // definition's constraints or count, and that case is treated as not found.
                    try
                    {
                        type = type.MakeGenericType(args.ToArray());
                    }
                    catch (ArgumentException)
                    {
                        type = null;
                    }
                }
            }
            while (pos + 1 < s.Length && s[pos] == '[' && s[pos + 1] == ']')
            {
                pos += 2;
                type = type == null ? null : type.MakeArrayType();
            }
            return type;
        }

        private static Type FindType(string head)
        {
            string fullName = head;
            string asmName = null;
            int bar = head.IndexOf('|');
            if (bar >= 0)
            {
                fullName = head.Substring(0, bar);
                asmName = head.Substring(bar + 1);
            }
            if (asmName == null)
            {
                return typeof(object).Assembly.GetType(fullName, false);
            }
            // Matches loaded assemblies by simple name only, so any loaded version is accepted.
            // Only after that is the assembly loaded by name, and a failed load is ignored.
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.GetName().Name == asmName)
                {
                    Type t = a.GetType(fullName, false);
                    if (t != null)
                    {
                        return t;
                    }
                }
            }
            try
            {
                Assembly loaded = Assembly.Load(asmName);
                Type t = loaded.GetType(fullName, false);
                if (t != null)
                {
                    return t;
                }
            }
            catch (Exception)
            {
            }
            // The class may have moved to another assembly.
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                // Dynamic assemblies are skipped. The first assembly that has the full name wins,
                // whatever its name.
                Type t = a.IsDynamic ? null : a.GetType(fullName, false);
                if (t != null)
                {
                    return t;
                }
            }
            return null;
        }
    }
}
