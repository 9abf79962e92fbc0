// Stand-in for the maker's licence manager ZENTETROLic_Lib (not to be had here). It always
// refuses: no licence is ever listed, and AddKey fails for every key.
using System;
using System.Collections.Generic;

namespace ZENTETROLic_Lib
{
    public class License
    {
        public string KeyString = string.Empty;
    }

    public class ZENTETROLicManager_V1
    {
        public enum RESULT
        {
            SUCCESS = 0,
            FAIL = -1,
            INVALID_KEY = -2,
        }

        public int Init(int version, string userKey, UInt16 progId, string companyName, string productName)
        {
            return (int)RESULT.SUCCESS;
        }

        /// <summary>
        /// Lists no licence of either version.
        /// </summary>
        public void GetLicenseList(ref List<License> licList_V1, ref List<License> licList_V2)
        {
            licList_V1.Clear();
            licList_V2.Clear();
        }

        public int AddKey(string keyString, ref string error)
        {
            error = "The licence server cannot be reached: no key can be registered.";
            return (int)RESULT.INVALID_KEY;
        }

        public int RemoveKey(string keyString)
        {
            return (int)RESULT.FAIL;
        }
    }
}
