/*
 * Small data holders: an empty abstract CommandItem base, a serialized key/value pair, a
 * NailDefault record with its own Clone, and the serialized visible state of a property-grid
 * category.
 */
using QUADATO.Harness.Common.Persistence;
using System.Reflection;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.DataStructures
{
   public abstract class CommandItem
   {
   }

   [SerializedClassAttribute("kv"), Obfuscation]
   public class KeyValue
   {
       [SerializedAttribute("key", true)]
       public string Key { get; set; }

       [SerializedAttribute("val")]
       public object Value { get; set; }
    }

   public class NailDefault
    {
        public bool Standard;
        public ValueHolder Size;
        public GUIDVer SymbolId;
        public string ViewId;

        public NailDefault()
        {
        }

        public NailDefault(bool standard, ValueHolder size, GUIDVer symbolId, string viewId)
        {
            Standard = standard;
            Size = size;
            SymbolId = symbolId;
            ViewId = viewId;
        }

        /// <summary>
        /// Size must be set first: the parameterless constructor leaves it null, and Size.Clone()
        /// would then throw. Only Size is cloned; the other three fields are assigned as they are.
        /// </summary>
        public NailDefault Clone()
        {
            return new NailDefault(Standard, Size.Clone(), SymbolId, ViewId);
        }
    }

    [SerializedClassAttribute("pgcstate"), Obfuscation]
    public class PropGridCatState
    {
    /// <summary>
    /// Имя закладки
    /// </summary>
        [SerializedAttribute("cat", true)]
        public string Cat { get; set; }

        /// <summary>
        /// Видимость
        /// </summary>
        [SerializedAttribute("vis", true)]
        public bool Visible { get; set; }
    }
}
