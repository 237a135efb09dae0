/*
 * Root occurrence contract that the other occurrence interfaces build on. It holds a name, a
 * custom property list and a rapid-prototype flag, all settable.
 */
namespace QUADATO.Harness.ProjectCore
{
   using Common.Persistence;
   using Common.Uvp;
   using Core.Props;
   using Core.Props.Collections;

   [UvpClassAttribute(nameof(IUVPOccurrence), "IUVPOccurrence", "IUVPOccurrenceDesc",
      "Studio", UVPEnvironment.Common)]
   public interface IUVPOccurrence 
   {
		/// <summary>
		/// Registered as "OccName" while the member is called Name.
		/// </summary>
		[UvpPropertyAttribute("OccName", "pgnName", "pgdName", "PropGrid")]
		string Name { get; set; }

      [UvpPropertyAttribute(nameof(Properties), "pgnCustProps", "pgdCustProps", "PropGrid")]
      PropertyList Properties { get; set; }

      [UvpPropertyAttribute(nameof(RapidPrototype), "pgnRapidPrototype", "pgdRapidPrototype", "PropGrid")]
      bool RapidPrototype { get; set; }
    }
}
