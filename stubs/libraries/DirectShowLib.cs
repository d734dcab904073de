// Stand-in for DirectShowLib (not served by NuGet here), which enumerates Windows' video input
// devices. On this host it lists the machine's video devices, /dev/video0, /dev/video1, ... in
// number order, so that a list index is OpenCV's device number. It may list none.
using System;
using System.IO;
using System.Linq;

namespace DirectShowLib
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");
    }

    public class DsDevice
    {
        public string Name { get; private set; }
        public string DevicePath { get; private set; }

        public static DsDevice[] GetDevicesOfCat(Guid category)
        {
            if (category != FilterCategory.VideoInputDevice || !Directory.Exists("/dev"))
            {
                return new DsDevice[0];
            }
            return Directory.GetFiles("/dev", "video*")
                .Select(path => new { path, number = Path.GetFileName(path).Substring("video".Length) })
                .Where(d => d.number.Length > 0 && d.number.All(char.IsDigit))
                .OrderBy(d => int.Parse(d.number))
                .Select(d => new DsDevice { DevicePath = d.path, Name = DeviceName(d.path) })
                .ToArray();
        }

        // The driver's name for the device where the kernel gives one, else the device file's name.
        private static string DeviceName(string path)
        {
            string nameFile = "/sys/class/video4linux/" + Path.GetFileName(path) + "/name";
            return File.Exists(nameFile) ? File.ReadAllText(nameFile).Trim() : Path.GetFileName(path);
        }
    }
}
