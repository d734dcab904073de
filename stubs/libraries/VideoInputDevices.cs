// Stand-in for Hompus.VideoInputDevices (not served by NuGet here), which enumerates Windows'
// video input devices. On this host it lists the same devices as the DirectShowLib stand-in,
// keyed by their index, which is OpenCV's device number.
using System.Collections.Generic;
using System.Linq;
using DirectShowLib;

namespace Hompus.VideoInputDevices
{
    public class SystemDeviceEnumerator
    {
        public IDictionary<int, string> ListVideoInputDevice()
        {
            return DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice)
                .Select((device, index) => new { device, index })
                .ToDictionary(d => d.index, d => d.device.Name);
        }
    }
}
