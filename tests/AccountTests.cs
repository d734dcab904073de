using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FaceRecognition.Tests
{
    /// <summary>Jobs 2, 3, 12, 13, 14 and 15 against the service stand-in, online.</summary>
    public class AccountTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Station.Clean runs before every test and
        /// no file from an earlier one carries over.
        /// </summary>
        public AccountTests()
        {
            Station.Clean();
        }

        [Fact]
        public void LoginFillsTheCampaignsAndCountsOfflineRecords()
        {
            // Two lines wait in the offline file before login, and the title is expected to report
            // exactly that count of 2.
            File.WriteAllLines(Station.OfflineRecords, new[] { Station.OfflineLine("QR-1001"), Station.OfflineLine("QR-1002") });
            using (var station = new Station())
            {
                station.Login();
                Assert.Contains("Melveria QR Tracker : 2 Offline Records ready to Post to Cloud", station.TitleLog());
                // All comes first, followed by the account's campaigns in the order CampaignList
                // returns them.
                Assert.Equal(new[] { "All", "Concert", "Gym", "Expo" }, station.Items("combocamp"));
                // The login itself is expected to make exactly one GetLocks call for station 1.
                Assert.Equal(1, Station.Logged("getlocks station 1"));
            }
        }

        [Fact]
        public void WrongPasswordLeavesOnlyAllAndNoScanner()
        {
            using (var station = new Station())
            {
                // A bad password makes CampaignList log ": refused" and answer Refused(), so only
                // the form's own All entry is expected.
                station.Login(pass: "wrong");
                Assert.Equal(new[] { "All" }, station.Items("combocamp"));
                Assert.Equal(1, Station.Logged("getcampaignlist gate@example.com: refused"));
                Assert.False(station.Enabled("startbut"));
            }
        }

        [Fact]
        public void CampaignEnablesStartOnlyWhenItHasIds()
        {
            using (var station = new Station())
            {
                station.Login();
                // Both buttons are turned off first, so that only the campaign choice can turn
                // them on again.
                station.Do(() => { station.Get<Button>("startbut").Enabled = false; station.Get<Button>("button3").Enabled = false; });
                station.Choose("combocamp", "Expo");
                // The wait only proves the request reached the service, and the short sleep lets
                // the form handle the reply. Start is then expected to stay off for Expo, whose ID
                // list the test expects to be empty.
                Station.WaitFor(() => Station.Logged("getidcampaignlist Expo") == 1);
                System.Threading.Thread.Sleep(300);
                Assert.False(station.Enabled("startbut"));
                station.Choose("combocamp", "Concert");
                Station.WaitFor(() => station.Enabled("startbut") && station.Enabled("button3"));

                // Without the service the choice loads nothing, and the next one still works.
                station.Do(() => station.Get<Button>("startbut").Enabled = false);
                // The 2 second pause keeps the outage open until the failed request for Gym is
                // over, so Start must still be off afterwards.
                Station.WithServiceDown(() =>
                {
                    station.Choose("combocamp", "Gym");
                    System.Threading.Thread.Sleep(2000);
                });
                Assert.False(station.Enabled("startbut"));
                // A later choice made with the service back must work again, so the failure left
                // nothing stuck.
                station.Choose("combocamp", "Concert");
                Station.WaitFor(() => station.Enabled("startbut"));
            }
        }

        [Fact]
        public void LookupNameOnlineShowsTheChosenEntryAndAcceptIsRecorded()
        {
            using (var station = new Station())
            {
                station.Login();
                station.Choose("combocamp", "Concert");
                Station.WaitFor(() => station.Enabled("button3"));
                station.Type("textBox2", "TICKET");
                station.Click("button3");
                // SearchName upper-cases both the search text and each comment, so TICKET matches
                // regardless of case, and each entry is built as comment-info. The first of the
                // two matches is shown at once.
                Assert.Equal(new[] { "Bob ticket holder-Bob Stone", "Dan ticket used up-Dan Moss" }, station.Items("comboBoxlookup"));
                Assert.Equal("Bob Stone", station.Text("textname"));
                Assert.Equal("Bob ticket holder", station.Text("textcomment"));
                // PictureUrl builds the image address as BaseUrl + "/images/" + the record's
                // picture.
                Assert.Equal(Station.Service.BaseUrl + "/images/bob.png", station.Read(() => station.Get<PictureBox>("pictureid").ImageLocation));
                station.Choose("comboBoxlookup", "Dan ticket used up-Dan Moss");
                Assert.Equal("Dan Moss", station.Text("textname"));

                // Accept goes through QrId with no photo, so RecordScan stores the entry picked,
                // QR-1004, with source online and image NA, and the button is then expected to
                // turn off.
                station.Click("button5");
                Station.WaitFor(() => Station.Served(s => s.Scans.Count) == 1);
                Assert.Equal(new[] { "QR-1004 online NA" }, Station.Served(s => s.Scans.Select(c => c.id + " " + c.source + " " + c.image).ToArray()));
                Assert.False(station.Enabled("button5"));

                // A search with no match leaves nothing for Lookup ID Info to show.
                station.Type("textBox2", "nobody");
                station.Click("button3");
                Assert.Empty(station.Items("comboBoxlookup"));
                Assert.False(station.Enabled("button4"));
            }
        }

        [Fact]
        public void ResendPassShowsTheServiceAnswerOrANetworkError()
        {
            using (var station = new Station())
            {
                // Resend needs only the email, and ResendPass answers it in plain JSON whose
                // status text ends up in the comment box.
                station.Type("textemail", "gate@example.com");
                station.Click("button1");
                Assert.Equal("Password sent to gate@example.com", station.Text("textcomment"));

                // With the service down, the form shows its own error text instead of a service
                // answer.
                Station.WithServiceDown(() => station.Click("button1"));
                Assert.Equal("Internet Network Error", station.Text("textcomment"));
            }
        }

        [Fact]
        public void CredentialsComeBackAfterARestart()
        {
            using (var station = new Station())
            {
                station.Type("textemail", "gate@example.com");
                station.Type("textpass", "gatepass1");
            }
            // The saved credentials file must not hold the password as plain text, yet a new
            // station must still restore it.
            Assert.DoesNotContain("gatepass1", File.ReadAllText(Station.Credentials));
            using (var station = new Station())
            {
                Assert.Equal("gate@example.com", station.Text("textemail"));
                Assert.Equal("gatepass1", station.Text("textpass"));
            }
        }
    }
}
