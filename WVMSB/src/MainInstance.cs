/*
 * Holds the program's shared state as a singleton: user settings, the license manager, the
 * resource provider, the DirectShow video-input devices and VIDEO_COUNT video slots. Init must run
 * first, and it loads Res before anything else because every data, video and temp directory helper
 * reads the manufacturer text from it. After Res come the license manager, the settings, the video
 * slots and logging. USBCAM_GetDevices fills USBCameras, and both camera-matching methods index
 * that array and share Matched flags on the devices and on the setting slots. _OpenCamera and
 * _CloseVideo keep Set.Videos in step with Videos, so Exit saves the current camera choice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using DirectShowLib;

using WVMSCommon;

using WVMSResourceCommon;
using WVMSB.Properties;
using Emgu.CV;
using AForge.Video.DirectShow;
using System.Drawing.Imaging;

namespace WVMSB
{
    public class MainInstance : BaseSingleton<MainInstance>
    {
        /// <summary>
        /// Null until InitUI stores the form.
        /// </summary>
        public MainForm          MainForm = null;

        /// <summary>
        /// Read from WVMSBSetting.json in the data directory; if that load returns null,
        /// LoadWVMSBSetting builds defaults.
        /// </summary>
        public WVMSBSetting      Set = null;                        // User setting
        public ZENTETROLic_Lib.ZENTETROLicManager_V1 LicMan = new ZENTETROLic_Lib.ZENTETROLicManager_V1();
        /// <summary>
        /// Stays empty until GetLicenseKey finds a version-1 license or the register form stores a
        /// newly added key.
        /// </summary>
        public string            LicenseKey          = string.Empty; // user license key
        /// <summary>
        /// Must be loaded before GetDataDir, GetVideoDir or GetTempDir is called, since each reads
        /// the manufacturer text from it.
        /// </summary>
        public WVMSResProviderBase   Res = null;

        /// <summary>
        /// One entry per DirectShow video-input device, in enumeration order; the CameraIndex
        /// values in settings are positions in this array.
        /// </summary>
        public USBCamera[]  USBCameras;
        /// <summary>
        /// Parallel to Set.Videos by slot index.
        /// </summary>
        public Video[]      Videos;

        public bool         DisableComboBoxOpenCamera = false;

        /// <summary>
        /// Together with MinorVersion this forms the last data directory level, for example "1.0",
        /// so each version keeps its own settings file.
        /// </summary>
        public static string MajorVersion = "1";
        public static string MinorVersion = "0";
        /// <summary>
        /// Used to size both Videos and a default Set.Videos; a loaded settings file may hold
        /// another length, which is why the matching loops use Set.Videos.Length.
        /// </summary>
        public static int VIDEO_COUNT = 2;
        public static int BAUD_RATE = 115200;

        // License key for ZENTETRO developer
        private static string LIC_userKeyV1 = "YOUR-LICENSE-USER-KEY";
        /// <summary>
        /// These values go to LicMan.Init; Init replaces the company name with resource text before
        /// that call.
        /// </summary>
        private static UInt16 LIC_progId = 100;
        private static string LIC_companyName = "ZENTETRO";
        private static string LIC_productName = "WVMSB";

        public void USBCAM_GetDevices()
        {
            DsDevice[] videoInputDevices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            // Replaces the whole array on each call, so indices follow the current enumeration
            // order.
            USBCameras = new USBCamera[videoInputDevices.Length];
            for (int i = 0; i < videoInputDevices.Length; i++)
            {
                USBCameras[i] = new USBCamera(i, videoInputDevices[i].Name, videoInputDevices[i].ClassID, false);
            }
        }

        /// <summary>
        /// Binds saved camera names to device indices in two passes. The first pass keeps a saved
        /// index only when the device at that index has the same name and no earlier slot has
        /// claimed it. The second pass gives each unmatched named slot the first unclaimed device
        /// with that name, or -1. Example: devices [A, B], slot 0 saved as {A, index 1}. Pass one
        /// sees B at index 1 and does not match, so pass two binds slot 0 to index 0.
        /// </summary>
        public void USBCAM_CameraNameToIndex()
        {
            if(Set != null)
            {
                // Use the camera by name
                for (int i = 0; i < Set.Videos.Length; i++)
                {
                    // The range check comes first so the array access below cannot go out of
                    // bounds.
                    if (!string.IsNullOrEmpty(Set.Videos[i].CameraName) && Set.Videos[i].CameraIndex >= 0 && Set.Videos[i].CameraIndex < USBCameras.Length )
                    {
                        // string.Compare with no options is case-sensitive, so names that differ
                        // only in case do not match.
                        if (string.Compare(Set.Videos[i].CameraName, USBCameras[Set.Videos[i].CameraIndex].DeviceName) == 0)
                        {
                            if (!USBCameras[Set.Videos[i].CameraIndex].Matched)
                            {
                                USBCameras[Set.Videos[i].CameraIndex].Matched = true;
                                Set.Videos[i].Matched = true;
                            }
                            else
                            {
                                // Its already matched
                                Set.Videos[i].CameraIndex = -1;
                            }
                        }
                    }
                }

                // Match the camera name if it has no index
                for(int i =0;i < Set.Videos.Length;i++ )
                {
                    // A slot cleared in the first pass because its device was already claimed is
                    // still unmatched, so it can move here to another device with the same name.
                    if (!Set.Videos[i].Matched && !string.IsNullOrEmpty(Set.Videos[i].CameraName))
                    {
                        // Find matching camera from name and not matched.
                        bool isMatched = false;
                        for( int j = 0; j < USBCameras.Length; j++)
                        {
                            if (!USBCameras[j].Matched)
                            {
                                if(string.Compare(Set.Videos[i].CameraName , USBCameras[j].DeviceName) == 0)
                                {
                                    Set.Videos[i].CameraIndex   = j;
                                    USBCameras[j].Matched        = true;
                                    Set.Videos[i].Matched        = true;
                                    isMatched = true;
                                    break;
                                }
                            }
                        }
                        // No free device has this name, so the slot is left without a camera.
                        if(!isMatched)
                        {
                            Set.Videos[i].CameraIndex = -1;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Repairs camera indices in the settings. An index at or beyond the device count is
        /// cleared and closed. Any later slot that repeats a kept index is cleared and closed, so
        /// the lower slot wins. A kept slot that name matching did not bind takes the device's
        /// name. Example: two devices and slot indices [1, 1] give [1, -1], with slot 1 closed.
        /// </summary>
        public void USBCAM_ValidateSetting()
        {
            if (Set != null)
            {
                for (int i = 0; i < Set.Videos.Length; i++)
                {
                    // Clear incorrect index
                    if (!(Set.Videos[i].CameraIndex < USBCameras.Length))
                    {
                        Set.Videos[i].IsCameraOpen  = false;
                        Set.Videos[i].CameraIndex   = -1;
                    }
                    // An index that reaches here is also below USBCameras.Length because of the
                    // check above.
                    if (!(Set.Videos[i].CameraIndex < 0))
                    {
                        for (int j = i + 1; j < Set.Videos.Length; j++)
                        {
                            // Clear duplicated camera index
                            if (Set.Videos[i].CameraIndex == Set.Videos[j].CameraIndex)
                            {
                                Set.Videos[j].IsCameraOpen = false;
                                Set.Videos[j].CameraIndex = -1;
                            }
                        }
                        // Gives a slot chosen by index the device's name, so later runs can find
                        // the same camera by name.
                        if (!Set.Videos[i].Matched && !USBCameras[Set.Videos[i].CameraIndex].Matched)
                        {
                            Set.Videos[i].CameraName        = USBCameras[Set.Videos[i].CameraIndex].DeviceName;
                            Set.Videos[i].Matched           = true;
                            USBCameras[Set.Videos[i].CameraIndex].Matched = true;
                        }
                    }
                    else
                    {
                        // A slot without a valid index cannot stay open.
                        if (Set.Videos[i].IsCameraOpen)
                        {
                            // If camera is not set, camera must be closed
                            Set.Videos[i].IsCameraOpen = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When no settings file loads, this builds defaults with VIDEO_COUNT empty slots and saves
        /// them at once so the file exists.
        /// </summary>
        public void LoadWVMSBSetting()
        {
            LoadSetting();
            if (Set == null)
            {
                Set = new WVMSBSetting();
                // GetVideoDir reads Res, so this relies on Init having loaded it.
                Set.VideoDirectory = MainInstance.GetVideoDir();
                Set.Videos = new WVMSBSetting_Video[MainInstance.VIDEO_COUNT];
                for (int i = 0; i < VIDEO_COUNT; i++)
                {
                    Set.Videos[i] = new WVMSBSetting_Video();
                }
                SaveSetting();
            }

        }
        /// <summary>
        /// Takes only the first version-1 license; LicenseKey is unchanged when there is none.
        /// </summary>
        public void GetLicenseKey()
        {

            List<ZENTETROLic_Lib.License> licList_V1 = new List<ZENTETROLic_Lib.License>();    // License list version 1
            List<ZENTETROLic_Lib.License> licList_V2 = new List<ZENTETROLic_Lib.License>();    // License list version 2

            LicMan.GetLicenseList(ref licList_V1, ref licList_V2);
            if(licList_V1.Count > 0)
            {
                LicenseKey = licList_V1[0].KeyString;                                 // Get license key
            }
        }

        public void Init()
        {
            // Load resource
            Res = WVMSResProviderBase.LoadWVMSResProvider(GetModulePath(), "WVMSResource_*.dll");
            // Must come before LicMan.Init, which receives this company name.
            LIC_companyName             = MainInstance.I.Res.GetText("TEXT_MANUFACTURER");

            // Share temporary folder
            LemonInstance.I.TempDir     = GetTempDir();

            // License Manager
            LicMan.Init(1, LIC_userKeyV1, LIC_progId, LIC_companyName, LIC_productName);

            // Load user setting
            LoadWVMSBSetting();

            // Initialize Videos
            Videos = new Video[VIDEO_COUNT];
            for (int i = 0; i < VIDEO_COUNT; i++)
            {
                Videos[i] = new Video();
            }

            // LoadWVMSBSetting has run by now, so Set is not null here.
            LemonInstance.I.LogToFile = Set.LogToFile;
            // Logs go under <data directory>\Log\WB.
            LemonInstance.I.LogWriter.InitLogPath(GetDataDir() + @"\Log\WB");

            LemonInstance.I.AddLog1("WVMSB Data Initialized");
        }

        public void InitUI(MainForm mainForm)
        {
            // Stored here so the rest of the program can reach the main form through the
            // singleton.
            this.MainForm = mainForm;

            LemonInstance.I.AddLog1("WVMSB UI Initialized");

            Task.Run(() =>
            {
            });
        }
        public void Exit()
        {
            // Saves any camera changes made through _OpenCamera and _CloseVideo.
            SaveSetting();
            LemonInstance.I.AddLog1("WVMSB Data Released");
        }

        /// <summary>
        /// Directory of the entry assembly, with no trailing separator.
        /// </summary>
        public static string GetModulePath() // Get current module path
        {
            string path = System.Reflection.Assembly.GetEntryAssembly().Location;
            path = Path.GetDirectoryName(path);
            return path;
        }

        /// <summary>
        /// Builds CommonApplicationData\&lt;manufacturer&gt;\WVMSB\&lt;Major&gt;.&lt;Minor&gt;,
        /// creating each missing level, for example ...\&lt;manufacturer&gt;\WVMSB\1.0. It runs on
        /// every settings load and save, so deleted folders are recreated.
        /// </summary>
        public static string GetDataDir()
        {
            string strResult = "";
            // System path 생성 확인
            strResult = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            strResult += @"\" + MainInstance.I.Res.GetText(WVMSResProviderBase.TEXT_MANUFACTURER);
            if (!Directory.Exists(strResult))
                Directory.CreateDirectory(strResult);

            strResult += @"\WVMSB";
            if (!Directory.Exists(strResult))
                Directory.CreateDirectory(strResult);


            strResult += @"\" + MajorVersion + @"." + MinorVersion;
            if (!Directory.Exists(strResult))
                Directory.CreateDirectory(strResult);

            return strResult;
        }
        /// <summary>
        /// Same layout as GetDataDir but under the user's Videos folder and without the version
        /// level.
        /// </summary>
        public static string GetVideoDir()
        {
            string strResult = "";
            // System path 생성 확인
            strResult = Environment.GetFolderPath(Environment.SpecialFolder.MyVideos);
            strResult += @"\" + MainInstance.I.Res.GetText(WVMSResProviderBase.TEXT_MANUFACTURER);
            if (!Directory.Exists(strResult))
                Directory.CreateDirectory(strResult);

            strResult += @"\WVMSB";
            if (!Directory.Exists(strResult))
                Directory.CreateDirectory(strResult);

            return strResult;
        }

        public static string GetTempDir()
        {
            // Creates the Temp folder under the data directory if it is missing.
            string tempDir = GetDataDir() + @"\Temp";
            if (!Directory.Exists(tempDir))
                Directory.CreateDirectory(tempDir);
            return tempDir;
        }

        public void LoadSetting()
        {
            Set = TUtil<WVMSBSetting>.Load(false, MainInstance.GetDataDir() + @"\WVMSBSetting.json");
        }

        public void SaveSetting()
        {
            TUtil<WVMSBSetting>.Save(false, MainInstance.GetDataDir() + @"\WVMSBSetting.json", Set, true);
        }

        /// <summary>
        /// Returns -1 when another slot's Video already uses this camera index. Otherwise it opens
        /// the camera and records the index, the device name and the open state in Set for the next
        /// save. Example: slot 1 already on camera 0, so _OpenCamera(0, 0) returns -1 and opens
        /// nothing.
        /// </summary>
        public int _OpenCamera(int videoIndex, int cameraIndex)
        {

            for (int i = 0; i < Videos.Length; i++)
            {
                if (i != videoIndex)
                {
                    if( Videos[i].CameraIndex == cameraIndex)
                        return -1;
                }
            }

            // Set is updated only after this call returns, so if it throws the settings keep the
            // previous camera.
            Videos[videoIndex]._OpenCamera(cameraIndex);
            Set.Videos[videoIndex].CameraIndex      = cameraIndex;
            Set.Videos[videoIndex].CameraName       = USBCameras[cameraIndex].DeviceName;
            Set.Videos[videoIndex].IsCameraOpen     = true; 

            return cameraIndex;

        }
        /// <summary>
        /// Does not change Set, so an opened file is not remembered in the settings.
        /// </summary>
        public bool _OpenFile(int videoIndex, string filePath)
        {
            return Videos[videoIndex]._OpenFile(filePath, 0d);
        }
        public void _CloseVideo(int videoIndex)
        {
            Videos[videoIndex].Close();
            // CameraName is kept, so the old name can still match a device by name later.
            Set.Videos[videoIndex].CameraIndex = -1;
            Set.Videos[videoIndex].IsCameraOpen = false;

        }
        public int GetCameraIndex(int videoIndex)
        {
            return Videos[videoIndex].CameraIndex;
        }
    }

}
