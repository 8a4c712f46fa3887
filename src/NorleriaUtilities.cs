using System;
namespace NorleriaUtilities
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// manager of the plugins installed in the application's folder
    /// </summary>
    public class PluginManager
    {
        /// <summary>
        /// method to return one new instance of each installed plugin class implementing an interface
        /// </summary>
        /// <param name="InterfaceName">name of the interface the plugins implement</param>
        /// <returns>plugin objects; empty if none is installed</returns>
        public ReadOnlyCollection<object> InterfaceList(string InterfaceName)
        {
            List<object> Plugins = new List<object>();
            foreach (string File in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                Type[] Types;
                try
                {
                    Types = Assembly.LoadFrom(File).GetExportedTypes();
                }
                catch (BadImageFormatException)
                {
                    // not a .NET assembly
                    continue;
                }
                foreach (Type T in Types)
                    if (T.IsClass && !T.IsAbstract && (T.GetConstructor(Type.EmptyTypes) != null) && (T.GetInterface(InterfaceName) != null))
                        Plugins.Add(Activator.CreateInstance(T));
            }
            return Plugins.AsReadOnly();
        }
    }
}
