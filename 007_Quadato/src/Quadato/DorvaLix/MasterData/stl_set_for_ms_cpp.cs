/*
 * Pairs a pointer to a native container record with a property list object. The constructor only
 * stores both references.
 */
namespace Quadato.DorvaLix.MasterData
{
	internal class stl_set_for_ms_cpp
	{
		internal unsafe stl_set_for_ms_cpp(NativeLayouts.Record36Size16* container, PropertiesAndHandleObjectPropertyList dm_object)
		{
			this.my_array = container;
			this.dm_object = dm_object;
		}

		private unsafe NativeLayouts.Record36Size16* my_array;
		private PropertiesAndHandleObjectPropertyList dm_object;
	};
}
