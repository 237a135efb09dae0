// Stand-in for the host program: loads an add-in assembly the way the host does. Its add-ins (IJalteviaAddIn)
// are registered and initialised, its actions (IJalteviaAction) registered under the names they give, so that
// the host's command-line interpreter runs them.
using System;
using System.Collections.Generic;
using System.Reflection;
using Quadato.DorvaLix.ApplicationFramework;

namespace Quadato.Host
{
    public static class AddInLoader
    {
        /// <summary>
        /// Loads the assembly; returns the names of the actions registered.
        /// </summary>
        public static List<string> Load(Assembly assembly)
        {
            List<string> actionNames = new List<string>();
            foreach (Type type in assembly.GetTypes())
            {
                if (type.IsAbstract || type.IsInterface)
                {
                    continue;
                }
                if (typeof(IJalteviaAddIn).IsAssignableFrom(type))
                {
                    IJalteviaAddIn addIn = (IJalteviaAddIn)Activator.CreateInstance(type);
                    bool bLoadOnStart = false;
                    if (addIn.OnRegister(ref bLoadOnStart))
                    {
                        addIn.OnInit();
                    }
                }
                if (typeof(IJalteviaAction).IsAssignableFrom(type))
                {
                    IJalteviaAction action = (IJalteviaAction)Activator.CreateInstance(type);
                    string strName = type.Name;
                    int nOrdinal = 0;
                    if (action.OnRegister(ref strName, ref nOrdinal))
                    {
                        AddInLoader.RegisterAction(strName, action);
                        actionNames.Add(strName);
                    }
                }
            }
            return actionNames;
        }

        public static unsafe void RegisterAction(string strName, IJalteviaAction action)
        {
            NativeCoreHost.RegisterAction(strName, p => action.Execute(new ActionCallingContext((AfActionCallingContext*)p.ToPointer())));
        }
    }
}
