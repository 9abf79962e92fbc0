/*
 * Plain settings holders, one for the whole application and one per video slot, whose field
 * initializers supply the defaults.
 */
namespace WVMSB
{
    public class WVMSBSetting_Video
    {
        public bool IsCameraOpen = false;
        public string CameraName = string.Empty;
        public int CameraIndex = -1;
        public string ComPort = string.Empty;

        /// <summary>
        /// Excluded from JSON, so it is not saved and starts false after loading.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool Matched = false;
    }

    public class WVMSBSetting
    {
        public bool SaveResource = false;
        public string SkinName = "Office 2019 Black";

        public bool LogToFile;

        public int VideoCount = 1;
        public int VideoIndex = 0;

        public int CameraWidth = 1920;
        public int CameraHeight = 1080;
        public int FPS = 30;

        public string VideoDirectory = null;

        /// <summary>
        /// Null until assigned, because no initializer creates the array.
        /// </summary>
        public WVMSBSetting_Video[] Videos;
        public bool AutoReconnectWifi = false;
    }
}
