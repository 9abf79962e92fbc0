/*
 * Loads a resource provider from a plugin assembly so callers can fetch text and images by the
 * string keys declared here. The folder overload hands each file matching a search pattern to the
 * single-path overload. That overload instantiates the first concrete subclass it finds through a
 * parameterless constructor.
 */
using System;
using System.IO;
using System.Reflection;

namespace WVMSResourceCommon
{
    public abstract class WVMSResProviderBase
    {
        public const string TEXT_MANUFACTURER = "TEXT_MANUFACTURER";
        public const string TEXT_EVRETIA200 = "TEXT_EVRETIA200";
        public const string TEXT_EVRETIA400 = "TEXT_EVRETIA400";

        public const string IMAGE_LOGO = "IMAGE_LOGO";
        public const string IMAGE_EVRETIA200 = "IMAGE_EVRETIA200";
        public const string IMAGE_EVRETIA400 = "IMAGE_EVRETIA400";

        public abstract string GetText(string key);
        public abstract System.Drawing.Image GetImage(string key);

        public static WVMSResProviderBase LoadWVMSResProvider(string dllPath)
        {
            var dll = Assembly.LoadFrom(dllPath);
            foreach (var type in dll.GetTypes())
            {
                // Excluding abstract and interface types leaves only creatable subclasses; the
                // first in GetTypes order wins.
                if (typeof(WVMSResProviderBase).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface)
                {
                    return (WVMSResProviderBase)Activator.CreateInstance(type);
                }
            }
            throw new InvalidOperationException("No valid WVMSResProviderBase implementation found.");
        }

        public static WVMSResProviderBase LoadWVMSResProvider(string strFolderpath, string strPluginDll)
        {
            string[] plugindlls;
            try
            {
                // strPluginDll is a search pattern, so wildcards may match several files.
                plugindlls = Directory.GetFiles(strFolderpath, strPluginDll);
                // Any exception, including the throw for a file without a provider, stops the
                // search and skips later files.
                foreach (string dll in plugindlls)
                {
                    var provider = LoadWVMSResProvider(dll);
                    if (provider != null)
                        return provider;
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }


            // Reached when no file matches or loading throws.
            return null;
        }
    }
}
