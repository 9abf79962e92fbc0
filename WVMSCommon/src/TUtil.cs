using System;
using System.IO;
using Newtonsoft.Json;

namespace WVMSCommon
{
    /// <summary>
    /// Reads and writes a T as a JSON file.
    /// </summary>
    public static class TUtil<T> where T : class
    {
        /// <summary>
        /// A missing file gives null. A file that cannot be read or parsed throws when bThrow is
        /// set, and gives null otherwise.
        /// </summary>
        public static T Load(bool bThrow, string filePath)
        {
            if (!File.Exists(filePath)) return null;

            try
            {
                return JsonConvert.DeserializeObject<T>(File.ReadAllText(filePath));
            }
            catch
            {
                if (bThrow) throw;
            }
            return null;
        }

        /// <summary>
        /// Writes obj, indented when bIndent is set, and returns whether it was written. Errors
        /// throw when bThrow is set.
        /// </summary>
        public static bool Save(bool bThrow, string filePath, T obj, bool bIndent)
        {
            try
            {
                File.WriteAllText(filePath, JsonConvert.SerializeObject(obj, bIndent ? Formatting.Indented : Formatting.None));
                return true;
            }
            catch
            {
                if (bThrow) throw;
            }
            return false;
        }
    }
}
