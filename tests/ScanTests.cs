using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FaceRecognition.Tests
{
    /// <summary>
    /// Jobs 4 to 11, and 12 and 13 offline: downloads, the scan loop on image sequences of QR
    /// codes, locks, the daily refresh and the offline sync, with the rules they rest on.
    /// </summary>
    public class ScanTests
    {
        public ScanTests()
        {
            Station.Clean();
        }

        /// <summary>
        /// Returns the stored offline IDs in file order, each taken as its line's text before the
        /// first --sep--. A missing file counts as no records.
        /// </summary>
        private static string[] OfflineIds()
        {
            return File.Exists(Station.OfflineRecords)
                ? File.ReadAllLines(Station.OfflineRecords).Select(l => l.Substring(0, l.IndexOf("--sep--"))).ToArray()
                : new string[0];
        }

        /// <summary>
        /// Lists the states a device was switched to, in order, taking the last word of each
        /// matching log line. The space after the device name keeps door-1 from also matching a
        /// name such as door-10.
        /// </summary>
        private static string[] Switched(string device)
        {
            return Station.Served(s => s.Log.Where(l => l.StartsWith("lock device " + device + " ")).Select(l => l.Split(' ').Last()).ToArray());
        }

        [Fact]
        public void DownloadFromDbKeepsTheLimitAndLoadsThePictures()
        {
            using (var station = new Station())
            {
                station.Login();
                // With a 1 year limit, QrData keeps only the Gym records whose created date,
                // compared as yyyy-MM-dd text, is no earlier than today a year ago. The test
                // expects 2 of them.
                station.Choose("comboBox_limit", "1 year");
                station.Download("Y - from DB", "Gym");
                Assert.Equal(1, Station.Logged("getqrdata Gym, limit 1: 2 records"));
                Assert.Contains("Offline Data Loaded 100% of 2 Records", station.TitleLog());
                Assert.True(station.Enabled("button2") && station.Enabled("button3"));
            }
        }

        [Fact]
        public void DownloadFromFileReadsEveryLine()
        {
            string picture = Station.Service.BaseUrl + "/images/ann.png";
            // The fields in each line follow QrData's result order, leaving out picurlorig:
            // active, type, name, ID, email, picture URL, comment, accessed, accessedmax and
            // secure flag.
            File.WriteAllLines(Station.OfflineInput, new[]
            {
                "Y|A|Hal Nye|FILE-1|hal@example.com|" + picture + "|Hal guest|0|0|N",
                "Y|A|Ida Cole|FILE-2|ida@example.com|" + picture + "|Ida guest|0|0|N",
                // A picture that cannot be fetched is skipped.
                "Y|A|Jon Reed|FILE-3|jon@example.com|http://127.0.0.1:1/jon.png|Jon guest|0|0|N",
            });
            using (var station = new Station())
            {
                station.Login();
                station.Download("Y - from File", "Concert");
                // All 3 lines load, so only Jon's picture is dropped, not his line, and a search
                // on jon still finds him.
                Assert.Contains("Offline Data Loaded 100% of 3 Records", station.TitleLog());
                station.Type("textBox2", "jon");
                station.Click("button3");
                Assert.Equal(new[] { "Jon guest-Jon Reed" }, station.Items("comboBoxlookup"));
            }
        }

        [Fact]
        public void OnlineScanGrantsAKnownCodeWithItsPhotoThenWaits()
        {
            using (var station = new Station())
            {
                station.Login();
                station.Online();
                // With true as the first argument, the stored scan is expected to carry an image
                // other than NA, unlike the runs that pass false.
                station.Scan(true, "QR-1001");
                Station.WaitFor(() => station.Text("textname") == "Ann Lee");
                Assert.Equal("Ann VIP guest", station.Text("textcomment"));
                Assert.Equal(Station.Service.BaseUrl + "/images/ann.png", station.Read(() => station.Get<PictureBox>("pictureid").ImageLocation));
                ServiceStandIn.Scan scan = Station.Served(s => s.Scans.Single());
                Assert.Equal("QR-1001", scan.id);
                Assert.NotEqual("NA", scan.image);
                // After a grant, the form returns to Waiting.. by itself.
                Station.WaitFor(() => station.Text("textname") == "Waiting..");
            }
        }

        [Fact]
        public void OnlineScanDeniesAnUnknownCode()
        {
            using (var station = new Station())
            {
                station.Login();
                station.Online();
                // QrId finds no active QR-9999, logs it as denied and returns before RecordScan,
                // so Scans stays empty.
                station.Scan(false, "QR-9999");
                Station.WaitFor(() => Station.Logged("getqrid QR-9999: denied") == 1);
                Station.WaitFor(() => station.Text("textname") == "Person Denied");
                Assert.Empty(Station.Served(s => s.Scans));
            }
        }

        [Fact]
        public void ConsecutiveRepeatIsSkippedOnlyWhileTicked()
        {
            using (var station = new Station())
            {
                station.Login();
                station.Online();
                // While dupscan is ticked, three QR-1001 in a row count as one scan, and the
                // arrival of QR-1002 shows the loop got past the repeats.
                station.Scan(false, "QR-1001", "QR-1001", "QR-1001", "QR-1002");
                Station.WaitFor(() => Station.Served(s => s.Scans.Any(c => c.id == "QR-1002")));
                Assert.Equal(1, Station.Served(s => s.Scans.Count(c => c.id == "QR-1001")));
                station.Stop();

                // With dupscan unticked, both repeats are sent. That adds 2 to the earlier 1 for 3
                // QR-1001 scans in all, and QR-1002 reaches 2.
                station.Do(() => station.Get<CheckBox>("dupscan").Checked = false);
                station.Scan(false, "QR-1001", "QR-1001", "QR-1002");
                Station.WaitFor(() => Station.Served(s => s.Scans.Count(c => c.id == "QR-1002")) == 2);
                Assert.Equal(3, Station.Served(s => s.Scans.Count(c => c.id == "QR-1001")));
            }
        }

        [Fact]
        public void OfflineScanStoresAGrantAndDeniesAUsedUpTicket()
        {
            using (var station = new Station())
            {
                station.Login();
                station.Download("Y - from DB", "Concert");
                // Offline, QR-1001 is stored in the file and QR-1004 is denied for going over its
                // use limit. Nothing is posted, so the service's Scans stays empty.
                station.Scan(false, "QR-1001", "QR-1004");
                Station.WaitFor(() => station.Text("textname") == "Dan Moss Denied as Ticket Use Exceeded");
                Assert.Equal(new[] { "QR-1001" }, OfflineIds());
                Assert.Empty(Station.Served(s => s.Scans));
            }
        }

        [Fact]
        public void TicketLimitsDecideWhatIsShownAndStored()
        {
            using (var station = new Station())
            {
                station.Login();
                station.Download("Y - from DB", "Gym");
                // T below its maximum is stored; T with accessedmax 0 is shown but not stored, and
                // so is any type but A at its maximum.
                station.Scan(false, "GYM-2003", "GYM-2002", "GYM-2001");
                // Waiting for the last shown name makes sure all three codes were handled before
                // the file is read.
                Station.WaitFor(() => station.Text("textname") == "Eve Park");
                Assert.Equal(new[] { "GYM-2003" }, OfflineIds());
            }
        }

        [Fact]
        public void GrantSwitchesTheStationEnabledLocks()
        {
            using (var station = new Station())
            {
                station.Login();
                station.Online();
                // Locks are turned on with no delay, so each grant switches them at once.
                station.Choose("combouselocks", "Y");
                station.Choose("combolockdelay", "0 Secs");
                station.Scan(false, "QR-1001");
                // Each grant is expected to make two setlockstate calls, and the switches are
                // checked only after both have arrived.
                Station.WaitFor(() => Station.Served(s => s.Log.Count(l => l.StartsWith("setlockstate"))) == 2);
                // door-1 is switched through /zeroconf/switch by its device ID. The relay is
                // switched through GET /@1 with address 3, which Switch records as "relay
                // host:port/3".
                Assert.Equal(new[] { "on" }, Switched("door-1"));
                Assert.Equal(new[] { "on" }, Switched("relay 127.0.0.1:" + new Uri(Station.Service.BaseUrl).Port + "/3"));
                // The test expects door-spare and door-2 to stay untouched, and every state that
                // setlockstate reported to be "1".
                Assert.Empty(Switched("door-spare"));
                Assert.Empty(Switched("door-2"));
                Assert.All(Station.Served(s => s.LockStates.Values.ToArray()), state => Assert.Equal("1", state));
            }
        }

        [Fact]
        public void LockSequencesFollowTheSwitchToggle()
        {
            using (var station = new Station())
            {
                station.Login();
                station.Online();
                station.Choose("combouselocks", "Y");
                station.Choose("combolockdelay", "0 Secs");
                // Each toggle gets one scan and two setlockstate calls. door-1 is then expected to
                // go off for Off, on then off for On/Off, and off then on for Off/On, which gives
                // off, on, off, off, on.
                string[] toggles = { "Off", "On/Off", "Off/On" };
                for (int i = 0; i < toggles.Length; i++)
                {
                    station.Choose("comboswitch", toggles[i]);
                    station.Scan(false, "QR-1001");
                    Station.WaitFor(() => Station.Served(s => s.Log.Count(l => l.StartsWith("setlockstate"))) == 2 * (i + 1));
                    station.Stop();
                }
                Assert.Equal(new[] { "off", "on", "off", "off", "on" }, Switched("door-1"));
                Assert.Equal("1", Station.Served(s => s.LockStates.Values.Distinct().Single()));
            }
        }

        [Fact]
        public void ExternalLocksAskTheServiceForTheLockAction()
        {
            using (var station = new Station())
            {
                station.Login();
                station.Online();
                station.Choose("combouselocks", "Y");
                // With internal locks set to N, a grant only reaches LockAction, which logs the
                // station and switches nothing, so Devices stays empty.
                station.Choose("combointernal", "N");
                station.Scan(false, "QR-1001");
                Station.WaitFor(() => Station.Logged("getlockaction station 1") == 1);
                Assert.Empty(Station.Served(s => s.Devices));
            }
        }

        [Fact]
        public void DailyRefreshReloadsLocksAndPostsPendingScansOnce()
        {
            using (var station = new Station())
            {
                station.Login();
                station.Download("Y - from DB", "Concert");
                // One pending offline record is written after the download, for the refresh to
                // post.
                File.WriteAllLines(Station.OfflineRecords, new[] { Station.OfflineLine("QR-1002") });
                // Setting the refresh hour to the current hour makes the refresh due now.
                station.Choose("comborefresh", DateTime.Now.ToString("HH"));
                station.Scan(false, "NO-CODE");
                // The refresh is expected to download Concert a second time, load the locks a
                // second time and post the single pending record, which empties the file.
                Station.WaitFor(() => Station.Logged("getqrdata Concert, limit 0: 4 records") == 2 && station.Enabled("button4"));
                Assert.Equal(2, Station.Logged("getqrdata Concert, limit 0: 4 records"));
                Assert.Equal(2, Station.Logged("getlocks station 1"));
                Assert.Equal(1, Station.Logged("getqrdataofflineupdate: 1 records"));
                Assert.Empty(OfflineIds());
                // After a further 1.5 seconds, getlocks must still stand at 2, so the refresh does
                // not run again within the same hour.
                Thread.Sleep(1500);
                Assert.Equal(2, Station.Logged("getlocks station 1"));
            }
        }

        [Fact]
        public void StopEndsTheLoopAndStartScansAgain()
        {
            using (var station = new Station())
            {
                station.Login();
                station.Online();
                station.Scan(false, "QR-1001");
                Station.WaitFor(() => Station.Served(s => s.Scans.Count) == 1);
                // Stop leaves Start on and Stop off, and starting again must send QR-1001 a second
                // time.
                station.Stop();
                Assert.True(station.Enabled("startbut"));
                Assert.False(station.Enabled("stopbut"));
                station.Click("startbut");
                Station.WaitFor(() => Station.Served(s => s.Scans.Count) == 2);
            }
        }

        [Fact]
        public void ClosingWhileScanningEndsTheLoop()
        {
            var station = new Station();
            station.Login();
            station.Online();
            // The empty entries hold QR-1002 back long enough for the station to close first.
            // After 5 seconds, only QR-1001 should have reached the service.
            station.Scan(false, "QR-1001", "", "", "", "", "QR-1002");
            Station.WaitFor(() => Station.Served(s => s.Scans.Count) == 1);
            station.Close();
            Thread.Sleep(5000);
            Assert.Equal(new[] { "QR-1001" }, Station.Served(s => s.Scans.Select(scan => scan.id).ToArray()));
        }

        [Fact]
        public void SyncPostsOfflineRecordsInBatchesOfFiftyThenEmptiesTheFile()
        {
            // 120 lines are expected to go out as 50 + 50 + 20, each batch logged by OfflineUpdate
            // and each record stored as an offline scan.
            File.WriteAllLines(Station.OfflineRecords, Enumerable.Range(0, 120).Select(i => Station.OfflineLine("QR-1001")));
            using (var station = new Station())
            {
                station.Login();
                station.Click("button2");
                Assert.Equal("Offline Sync: Proccessed 120 Record(s)", station.Text("textcomment"));
                Assert.Equal(new[] { "getqrdataofflineupdate: 50 records", "getqrdataofflineupdate: 50 records", "getqrdataofflineupdate: 20 records" },
                    Station.Served(s => s.Log.Where(l => l.StartsWith("getqrdataofflineupdate")).ToArray()));
                Assert.Equal(120, Station.Served(s => s.Scans.Count(c => c.source == "offline")));
                Assert.Empty(OfflineIds());
            }
        }

        [Fact]
        public void FailedSyncKeepsTheFile()
        {
            File.WriteAllLines(Station.OfflineRecords, new[] { Station.OfflineLine("QR-1001") });
            using (var station = new Station())
            {
                // With a wrong password, OfflineUpdate answers "Invalid Login", which is shown
                // after the "Offline Sync: " prefix.
                station.Login(pass: "wrong");
                station.Click("button2");
                Assert.Equal("Offline Sync: Invalid Login", station.Text("textcomment"));

                // Whether the login is refused or the service is down, the offline file must keep
                // its record.
                Station.WithServiceDown(() => station.Click("button2"));
                Assert.Equal("Offline Sync: No Connection, Post Failed", station.Text("textcomment"));
                Assert.Equal(new[] { "QR-1001" }, OfflineIds());

                // A refused first batch keeps the file whole, though the next one would pass.
                File.WriteAllLines(Station.OfflineRecords, new[] { Station.OfflineLine("QR-0000") }.Concat(Enumerable.Repeat(Station.OfflineLine("QR-1001"), 50)));
                station.Type("textpass", "gatepass1");
                station.Click("button2");
                // OfflineUpdate checks every ID before it records anything, so QR-0000 refuses the
                // whole batch and no scan is stored. All 51 lines stay in the file.
                Assert.Equal("Offline Sync: Unknown ID QR-0000", station.Text("textcomment"));
                Assert.Equal(51, OfflineIds().Length);
                Assert.Empty(Station.Served(s => s.Scans));
            }
        }

        [Fact]
        public void LookupNameOfflineShowsThePictureFromMemory()
        {
            using (var station = new Station())
            {
                station.Login();
                station.Download("Y - from DB", "Concert");
                station.Type("textBox2", "ticket");
                station.Click("button3");
                Assert.Equal(new[] { "Bob ticket holder-Bob Stone", "Dan ticket used up-Dan Moss" }, station.Items("comboBoxlookup"));
                Assert.Equal("Bob Stone", station.Text("textname"));
                // The picture is set without any further download: getqrdata is logged only once,
                // for the download itself.
                Assert.NotNull(station.Read(() => station.Get<PictureBox>("pictureid").Image));
                Assert.Equal(1, Station.Logged("getqrdata Concert, limit 0: 4 records"));
            }
        }

        [Fact]
        public void AcceptOfflineStoresTheLookedUpRecord()
        {
            using (var station = new Station())
            {
                station.Login();
                station.Download("Y - from DB", "Concert");
                station.Type("textBox2", "VIP");
                station.Click("button3");
                // Offline, Accept stores the looked-up QR-1001 in the file and sends nothing to
                // the service.
                station.Click("button5");
                Assert.Equal(new[] { "QR-1001" }, OfflineIds());
                Assert.Empty(Station.Served(s => s.Scans));
            }
        }
    }
}
