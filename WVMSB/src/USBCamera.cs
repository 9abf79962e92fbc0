/*
 * Describes one USB camera by index, name, GUID and match flag; ToString gives "[index] name",
 * e.g. "[0] Cam", for display in lists.
 */
using System;

namespace WVMSB
{
    public class USBCamera
    {
        public string DeviceName;
        public int DeviceID;
        public Guid GUID;
        public bool Matched;

        public USBCamera(int deviceID, string deviceName, Guid guid = default(Guid), bool matched = false)
        {
            DeviceID = deviceID;
            DeviceName = deviceName;
            GUID = guid;
            Matched = matched;
        }

        public override string ToString()
        {
            return string.Format("[{0}] {1}", DeviceID, DeviceName);
        }
    }
}
