using System.Collections.Generic;
using DevExpress.Skins;

namespace WVMSB.Util
{
    /// <summary>
    /// The skins that can be chosen and the one in use.
    /// </summary>
    public static class DevSkinUtil
    {
        public static List<string> GetSkinNames()
        {
            List<string> names = new List<string>();
            foreach (SkinContainer skin in SkinManager.Default.Skins)
            {
                names.Add(skin.SkinName);
            }
            return names;
        }

        /// <summary>
        /// Names that are empty or not in the skin list are ignored.
        /// </summary>
        public static void SetSkinName(string skinName)
        {
            if (!string.IsNullOrEmpty(skinName) && GetSkinNames().Contains(skinName))
            {
                Program.InitSkinTheme(skinName);
            }
        }
    }
}
