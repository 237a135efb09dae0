// The typed chunk write that 017's clipboard copy (CmdCutCopyObjectIncl,
// `flexWriter.Write<string>("NEW_SER_FLAG", ..., true)`) calls on a flex writer.
// A text value is stored as its ASCII bytes, as the Graphics scene
// writer stores the same chunk (ControlSceneManager), and read back with ReadChunk.
using System;
using System.Text;
using QUADATO.Harness.Core.Serialization.Interfaces;

namespace QUADATO.Harness.Core.Serialization.FlexStream
{
    public static class FlexWriterExtension
    {
        public static void Write<T>(this IFlexWriter writer, string name, T value, bool fastAccess = false)
        {
            if (value is string text)
            {
                writer.Write(name, Encoding.ASCII.GetBytes(text), fastAccess);
                return;
            }
            throw new NotSupportedException($"No chunk form for a value of type {typeof(T).Name}.");
        }
    }
}
