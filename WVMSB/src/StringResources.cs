/*
 * Holds a string table loaded from resource.json in the data directory; Lookup returns an empty
 * string for missing keys. LoadResource clears the table, logs and swallows load exceptions, and
 * keeps the table empty when nothing loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Emgu.CV;
using em = Emgu.CV;
using System.Data.Common;
using WVMSCommon;

namespace WVMSB
{
    public class StringResources : ResourceSingleton<StringResources>
    {
        public Dictionary<string, string> DicString = new Dictionary<string, string>(); 

        public string Lookup(string key)
        {
            // Missing keys give an empty string, not an exception.
            if (DicString.ContainsKey(key))
                return DicString[key];
            else
                return string.Empty;
        }

        public void LoadDefault()
        {
            DicString.Clear();
        }
        public void LoadResource()
        {
            DicString.Clear();

            // ------------------
            // 파일 로딩
            Dictionary<string, string> dicTemp = null;
            try
            {
                dicTemp = TUtil<Dictionary<string, string>>.Load(false, MainInstance.GetDataDir() + @"\resource.json");
            }
            catch (Exception e)
            {
                LemonInstance.I.AddLog1(e.ToString());
            }
            // A missing file, a failed load and an empty dictionary all leave the table empty.
            if (dicTemp == null || dicTemp.Count == 0)
                LoadDefault();
            else
                DicString = dicTemp;
        }
        public void SaveResource()
        {
            // ------------------
            // 파일 저장
            try
            {
                // Writes to resource2.json, so the resource.json that LoadResource reads stays
                // unchanged.
                TUtil<Dictionary<string, string>>.Save(false, MainInstance.GetDataDir() + @"\resource2.json", DicString, true);
            }
            catch (Exception e)
            {
                LemonInstance.I.AddLog1(e.ToString());
            }
        }

    }
}
