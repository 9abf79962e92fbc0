using System.Drawing;
using WVMSResourceCommon;

namespace WVMSResource_ZENTETRO
{
    /// <summary>
    /// Branding texts and images of the ZENTETRO build. The images are blank placeholders.
    /// </summary>
    public class ZENTETROResProvider : WVMSResProviderBase
    {
        public override string GetText(string key)
        {
            switch (key)
            {
                case TEXT_MANUFACTURER: return "ZENTETRO";
                case TEXT_EVRETIA200: return "EVRETIA200";
                case TEXT_EVRETIA400: return "EVRETIA400/WG3+/WG4+";
            }
            return string.Empty;
        }

        /// <summary>
        /// A new image on each call, so a caller may dispose it; null for an unknown key.
        /// </summary>
        public override Image GetImage(string key)
        {
            switch (key)
            {
                case IMAGE_LOGO: return new Bitmap(480, 230);
                case IMAGE_EVRETIA200:
                case IMAGE_EVRETIA400: return new Bitmap(100, 100);
            }
            return null;
        }
    }
}
