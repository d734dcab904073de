// Stand-in for OpenCvSharp4.Extensions (not served by NuGet here): only BitmapConverter.ToBitmap,
// which the program calls. It really converts the Mat, by encoding it with OpenCV and reading the
// bytes back into a System.Drawing.Bitmap.
using System.Drawing;
using System.IO;

namespace OpenCvSharp.Extensions
{
    public static class BitmapConverter
    {
        public static Bitmap ToBitmap(Mat src)
        {
            Cv2.ImEncode(".bmp", src, out byte[] bytes);
            using (var stream = new MemoryStream(bytes))
            using (var decoded = new Bitmap(stream))
            {
                // A Bitmap read from a stream needs that stream for its whole life, so a copy is
                // returned instead.
                return new Bitmap(decoded);
            }
        }
    }
}
