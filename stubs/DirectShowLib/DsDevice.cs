// Stand-in for DirectShowLib (not served here; cameras are devices): the devices of the video
// input category are the names in the setting WVMSB_STUB_CAMERAS, separated by ';', the same
// cameras as the AForge.Video.DirectShow stand-in lists.
using System;
using System.Collections.Generic;

namespace DirectShowLib
{
    public class DsDevice
    {
        static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");

        DsDevice(string name, Guid classID) { Name = name; ClassID = classID; }

        public string Name { get; private set; }
        public Guid ClassID { get; private set; }

        public static DsDevice[] GetDevicesOfCat(Guid filterCategory)
        {
            var devices = new List<DsDevice>();
            if (filterCategory == VideoInputDevice)
            {
                string setting = Environment.GetEnvironmentVariable("WVMSB_STUB_CAMERAS") ?? "";
                foreach (string name in setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    devices.Add(new DsDevice(name.Trim(), filterCategory));
                }
            }
            return devices.ToArray();
        }
    }
}
