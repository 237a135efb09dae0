// Members of UserDefinedPropertyDefinition: the creation of a user-defined
// property in a project. The project keeps its definitions (name, data objects, type) with it.
using System.Collections.Generic;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>A user-defined property as the project keeps it.</summary>
    internal sealed class UserDefinedPropertyState
    {
        public string Name;
        public UserDefinedPropertyDefinition.Enums.ClientType[] Clients;
        public PropertyDefinition.PropertyType Type;
    }

    public partial class UserDefinedPropertyDefinition
    {
        /// <summary>The prefix of the product's own property names, which users may not take.</summary>
        private const string QuadatoPrefix = "Quadato.";

        /// <summary>
        /// Defines the property of the name for the data objects in the project; a name with the product's prefix is
        /// refused unless bAllowQuadatoPrefix.
        /// </summary>
        public static unsafe UserDefinedPropertyDefinition Create(Project pProject, string strName, Enums.ClientType[] nClients, PropertyDefinition.PropertyType pType, bool bAllowQuadatoPrefix)
        {
            if (!bAllowQuadatoPrefix && strName.StartsWith(QuadatoPrefix, System.StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidArgumentException(strName);
            }
            BaseHandle* hProject = pProject.getHandle();
            List<UserDefinedPropertyState> definitions = Module1.GetAttribute<List<UserDefinedPropertyState>>(hProject, "UserDefinedProperties", null);
            if (definitions == null)
            {
                definitions = new List<UserDefinedPropertyState>();
                Module1.SetAttribute(hProject, "UserDefinedProperties", definitions);
            }
            UserDefinedPropertyState state = new UserDefinedPropertyState { Name = strName, Clients = nClients, Type = pType };
            definitions.Add(state);

            UserDefinedPropertyDefinition definition = new UserDefinedPropertyDefinition();
            definition.m_ndbId = Module1.GetProjectId(hProject);
            definition.setDefinition(state);
            return definition;
        }
    }

    public partial class PropertyDefinition
    {
        /// <summary>Makes the object stand for the native definition that holds the state.</summary>
        private protected unsafe void setDefinition(object state)
        {
            this.ReleaseDefinition();
            this.m_pDefinition = (EPropertyDef*)Module1.@new((ulong)sizeof(EPropertyDef));
            NativeHandle.Attach(this.m_pDefinition, state);
        }
    }
}
