/*
 * Base for library definitions: it supplies a serialized ID and ShowBeforePlace flag, and requires
 * each subclass to implement Clone.
 */
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Core.DataStructures
{
   public abstract class RPEntityBase : ICloneable
   {
      [SerializedAttribute("id")]
      public GUIDVer ID = new GUIDVer(GuidUtils.GenerateGUID(), 1);

      [SerializedAttribute("sbp")]
      public bool ShowBeforePlace = true;

      /// <summary>
      /// Replaces the initializer's ID with a new GUID. Its version is the VERSION property's
      /// NumVal, truncated to int.
      /// </summary>
      protected RPEntityBase()
      {
         var prop = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.VERSION));
         prop.ValueString();
         ID = new GUIDVer(GuidUtils.GenerateGUID(), (int)prop.ValueHolder.NumVal);
      }

      public abstract object Clone();
   }
}
