/*
 * Tests what the window shows and does on its own at start, before any login or scan. Each test
 * opens the program through Station, reads or changes controls by name on the form's thread, and
 * asserts on what they show or how they are laid out.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FaceRecognition.Tests
{
    /// <summary>Jobs 1, 16, 17 and 18: the window, its lists and defaults, and what it does alone.</summary>
    public class StartTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every fact and each test
        /// begins from the same files and service data.
        /// </summary>
        public StartTests()
        {
            Station.Clean();
        }

        [Fact]
        public void StartShowsDefaultsAndTheServiceEmailList()
        {
            // The offline records file is written before the Station is built, so it is already in
            // place when the program starts.
            File.WriteAllLines(Station.OfflineRecords, new[] { Station.OfflineLine("QR-1001") });
            using (var station = new Station())
            {
                Assert.Equal(100, station.Items("combostation").Length);
                Assert.Equal("1", station.Text("combostation"));
                Assert.Equal(new[] { "None", "1 year", "2 years", "3 years", "4 years", "5 years", "6 years" }, station.Items("comboBox_limit"));
                Assert.Equal("Never", station.Text("comborefresh"));
                Assert.Equal(25, station.Items("comborefresh").Length);
                Assert.Equal("6 Secs", station.Text("comboBoxdelay"));
                Assert.Equal("2 Secs", station.Text("combolockdelay"));
                Assert.Equal("Y", station.Text("combointernal"));
                Assert.Equal("N", station.Text("combouselocks"));
                Assert.Equal("N", station.Text("combodowndata"));
                Assert.Equal("On", station.Text("comboswitch"));
                Assert.Equal(new[] { "gate@example.com", "museum@example.com" }, station.Items("comboemail"));
                Assert.False(station.Enabled("startbut"));
                Assert.False(station.Enabled("stopbut"));
                Assert.True(station.Enabled("button2"));
            }
        }

        [Fact]
        public void CameraRefreshListsTheMachineVideoDevices()
        {
            using (var station = new Station())
            {
                // A stale entry goes in first: the count check below passes only if the refresh
                // replaces the list rather than adding to it.
                station.Do(() => station.Get<ComboBox>("combocamlist").Items.Add("unplugged camera"));
                station.ClickPicture("pictureBox3");
                // Video devices are counted as /dev/video* files, or none where /dev is absent;
                // with video0 and video1 the list must hold exactly 2 items.
                string[] devices = Directory.Exists("/dev") ? Directory.GetFiles("/dev", "video*") : new string[0];
                Assert.Equal(devices.Length, station.Items("combocamlist").Length);
                Assert.Equal(station.Items("combocamlist"), station.Items("combocamlist2"));
            }
        }

        [Fact]
        public void MaximizeGrowsTheIdPhotoAndRestorePutsItBack()
        {
            using (var station = new Station())
            {
                // A lambda, so that each call reads the current bounds again on the form's thread.
                Func<Rectangle> photo = () => station.Read(() => station.Get<PictureBox>("pictureid").Bounds);
                Rectangle normal = photo();
                station.Do(() => station.Form.WindowState = FormWindowState.Maximized);
                // Resizing may not be finished when Do returns, so this polls. A 100-wide photo
                // must reach 400, and a left edge of 50 must move to (int)(50 * 1.4) = 70,
                // truncated.
                Station.WaitFor(() => photo().Width == normal.Width * 4);
                Assert.Equal(normal.Height * 4, photo().Height);
                Assert.Equal((int)(normal.Left * 1.4), photo().Left);
                station.Do(() => station.Form.WindowState = FormWindowState.Normal);
                Station.WaitFor(() => photo().Width == normal.Width);
                // Restoring must give back the original rectangle exactly, not just its width.
                Assert.Equal(normal, photo());
            }
        }

        [Fact]
        public void DownloadModeChangeShowsTheAlertForAWhile()
        {
            File.WriteAllLines(Station.OfflineRecords, new[] { Station.OfflineLine("QR-1001") });
            using (var station = new Station())
            {
                station.Choose("combodowndata", "Y - from DB");
                Assert.True(station.Read(() => station.Get<TextBox>("textalert").Visible));
                Assert.Equal("Re Select Campaign to Reset Data Engine", station.Text("textalert"));
                // The alert must hide itself within 5 seconds, rather than WaitFor's default of
                // 30.
                Station.WaitFor(() => !station.Read(() => station.Get<TextBox>("textalert").Visible), 5);
                station.Choose("combodowndata", "N");
                Assert.False(station.Enabled("button2"));
            }
        }
    }
}
