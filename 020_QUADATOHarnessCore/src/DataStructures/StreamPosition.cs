/*
 * Serializable holder of a file name with long Start and End values.
 */
using System;

namespace QUADATO.Harness.Core.DataStructures
{
   [Serializable]
   public class StreamPosition
   {
      public long Start;
      public long End;
      public string FileName;
   }
}
