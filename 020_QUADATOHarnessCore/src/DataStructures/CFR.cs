/*
 * Serializable on/off flag paired with an integer threshold.
 */
using System;

namespace QUADATO.Harness.Core.DataStructures
{
   [Serializable]
   public class CFR
   {
      /// <summary>
      /// On or Off
      /// </summary>
      public Boolean Enabled;
      public Int32 Threshold;

      public CFR()
      {
         
      }

      public CFR(Boolean enabled, Int32 threshold)
      {
         Enabled = enabled;
         Threshold = threshold;
      }

      /// <summary>
      /// Returns a new instance on every read, enabled with threshold 10.
      /// </summary>
      public static CFR Klasik => new CFR(true, 10);
   }
}
