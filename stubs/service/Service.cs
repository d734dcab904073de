// Stand-in for the program's web service and for the lock devices it switches (see README.md).
// The real service cannot be had here. This one answers every call that facefunctions makes, in the
// same wire format (a POST of {"data_arr": base64 JSON} answered by base64 JSON, or plain JSON where
// the program sends plain JSON), computing each reply from data.json and the request. It also
// answers as a lock device (POST /zeroconf/switch, GET /@1N and /@2N), keeps each device's state and
// prints every change, and serves the records' pictures as blank images.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ServiceStandIn
{
    public class Account
    {
        public string email;
        public string pass;
        public List<string> campaigns = new List<string>();
        /// <summary>Rows of [station, device address, port or "NA", device id, enabled "Y"/"N"].</summary>
        public List<string[]> locks = new List<string[]>();
    }

    public class Record
    {
        public string id, campaign, active, typ, info, cemail, comment, qrsecure, picture;
        public int accessed, accessedmax;
        /// <summary>yyyy-MM-dd; getqrdata's datalimit keeps the records of the last N years.</summary>
        public string created;
    }

    public class Data
    {
        public List<Account> accounts = new List<Account>();
        public List<Record> records = new List<Record>();
    }

    public class Scan
    {
        public string id, campaign, time, image, source;
    }

    public class Service
    {
        public readonly string BaseUrl;
        public Data Data;
        public readonly List<Scan> Scans = new List<Scan>();
        /// <summary>What setlockstate reported, by the id it was given.</summary>
        public readonly Dictionary<string, string> LockStates = new Dictionary<string, string>();
        /// <summary>Each lock device's switch state, by device id or by relay address.</summary>
        public readonly Dictionary<string, string> Devices = new Dictionary<string, string>();
        /// <summary>One line for each call answered, also printed.</summary>
        public readonly List<string> Log = new List<string>();

        private readonly HttpListener listener = new HttpListener();
        private readonly string dataFile;
        private readonly Dictionary<string, Func<JObject, object>> calls;
        private byte[] blankPicture;

        public Service(int port, string dataFile)
        {
            BaseUrl = "http://127.0.0.1:" + port;
            this.dataFile = dataFile;
            listener.Prefixes.Add(BaseUrl + "/");
            calls = new Dictionary<string, Func<JObject, object>>
            {
                { "/facerecog/faceapi8_sa_client3.php", EmailList },
                { "/facerecog/faceapi10_sa_client.php", CampaignList },
                { "/facerecog/faceapi11_sa_client.php", IdCampaignList },
                { "/facerecog/faceapi242_sa_client_sid.php", GetLocks },
                { "/facerecog/updatelokcstateapi.php", SetLockState },
                { "/facerecog/faceapi3_lock_client_qr.php", LockAction },
                { "/facerecog/faceapi10_sa_client_search.php", SearchName },
                { "/Campaign/b4trackqrresendapps.php", ResendPass },
                { "/Campaign/qrscanchkthinapi2.php", QrId },
                { "/Campaign/qrscanchkthinapi3bwinapp.php", QrData },
                { "/Campaign/qrscanchkthinapi2offlinewinapp.php", OfflineUpdate },
            };
            Reset();
        }

        /// <summary>Loads data.json afresh and forgets every scan, state and log line.</summary>
        public void Reset()
        {
            lock (this)
            {
                Data = JsonConvert.DeserializeObject<Data>(File.ReadAllText(dataFile).Replace("{port}", BaseUrl.Substring(BaseUrl.LastIndexOf(':') + 1)));
                Scans.Clear();
                LockStates.Clear();
                Devices.Clear();
                Log.Clear();
            }
        }

        public void Start()
        {
            using (var bitmap = new Bitmap(120, 120))
            using (var stream = new MemoryStream())
            {
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.WhiteSmoke);
                }
                bitmap.Save(stream, ImageFormat.Png);
                blankPicture = stream.ToArray();
            }
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Respond(context));
            }
        }

        private void Respond(HttpListenerContext context)
        {
            try
            {
                Answer(context);
                context.Response.Close();
            }
            catch (Exception e)
            {
                // A request that cannot be read, or a client gone before the answer, gets no answer.
                Note("error " + context.Request.Url.AbsolutePath + ": " + e.Message);
                context.Response.Abort();
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string reply;
            lock (this)
            {
                if (context.Request.HttpMethod == "GET")
                {
                    if (path.StartsWith("/images/") && IsPicture(path.Substring("/images/".Length)))
                    {
                        context.Response.ContentType = "image/png";
                        context.Response.OutputStream.Write(blankPicture, 0, blankPicture.Length);
                        return;
                    }
                    if (path.StartsWith("/@1") || path.StartsWith("/@2"))
                    {
                        Switch("relay " + context.Request.Url.Authority + "/" + path.Substring(3), path[2] == '1' ? "on" : "off");
                        reply = "OK";
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                        return;
                    }
                }
                else if (path == "/zeroconf/switch")
                {
                    JObject request = JObject.Parse(body);
                    Switch((string)request["deviceid"], (string)request["data"]["switch"]);
                    reply = "{\"error\":0}";
                }
                else if (calls.ContainsKey(path))
                {
                    JObject json = JObject.Parse(body);
                    bool wrapped = json["data_arr"] != null;
                    JObject request = wrapped ? JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String((string)json["data_arr"]))) : json;
                    reply = JsonConvert.SerializeObject(calls[path](request));
                    // Only the resend call is answered in plain JSON; the offline upload is sent
                    // plain but answered in base64 like the others.
                    if (path != "/Campaign/b4trackqrresendapps.php")
                    {
                        reply = Convert.ToBase64String(Encoding.UTF8.GetBytes(reply));
                    }
                }
                else
                {
                    context.Response.StatusCode = 404;
                    return;
                }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        private void Note(string line)
        {
            lock (this)
            {
                Log.Add(line);
            }
            Console.WriteLine(line);
        }

        private bool IsPicture(string name)
        {
            return name == "noface.png" || name == "na.png" || Data.records.Any(r => r.picture == name);
        }

        private void Switch(string device, string state)
        {
            Devices[device] = state;
            Note("lock device " + device + " switched " + state);
        }

        private string PictureUrl(Record record)
        {
            return BaseUrl + "/images/" + record.picture;
        }

        /// <summary>The account whose email and password the request carries, or null.</summary>
        private Account Login(JObject request)
        {
            return Data.accounts.FirstOrDefault(a => a.email == (string)request["email"] && a.pass == (string)request["pass"]);
        }

        /// <summary>The records of one of the account's campaigns, or of all of them for "All".</summary>
        private IEnumerable<Record> Records(Account account, string campaign)
        {
            return Data.records.Where(r => account.campaigns.Contains(r.campaign) && (campaign == "All" || r.campaign == campaign));
        }

        private static object Refused()
        {
            return new { status = "1", errcode = "Invalid Login", statusmsg = "Invalid Login", maxcount = 0 };
        }

        // The email list is asked for before anyone logs in, with placeholder credentials.
        private object EmailList(JObject request)
        {
            string[] emails = Data.accounts.Select(a => a.email).ToArray();
            Note("getemaillist: " + emails.Length + " emails");
            return new { status = "0", errcode = "", maxcount = emails.Length, data = emails };
        }

        private object CampaignList(JObject request)
        {
            Account account = Login(request);
            Note("getcampaignlist " + request["email"] + (account == null ? ": refused" : ""));
            if (account == null) return Refused();
            return new { status = "0", errcode = "", maxcount = account.campaigns.Count, data = account.campaigns };
        }

        private object IdCampaignList(JObject request)
        {
            Account account = Login(request);
            Note("getidcampaignlist " + request["campaign"] + (account == null ? ": refused" : ""));
            if (account == null) return Refused();
            Record[] records = Records(account, (string)request["campaign"]).ToArray();
            return new
            {
                status = "0", errcode = "", maxcount = records.Length,
                data = new { campaign = records.Select(r => r.campaign), id = records.Select(r => r.id) }
            };
        }

        private object GetLocks(JObject request)
        {
            Account account = Login(request);
            Note("getlocks station " + request["sid"] + (account == null ? ": refused" : ""));
            if (account == null) return Refused();
            string[][] rows = account.locks.Where(l => l[0] == (string)request["sid"]).ToArray();
            return new { status = "0", errcode = "", maxcount = rows.Length, data = rows };
        }

        private object SetLockState(JObject request)
        {
            Account account = Login(request);
            if (account == null) return Refused();
            LockStates[(string)request["id"]] = (string)request["state"];
            Note("setlockstate " + request["id"] + " = " + request["state"]);
            return new { status = "0", errcode = "" };
        }

        private object LockAction(JObject request)
        {
            Account account = Login(request);
            if (account == null) return Refused();
            Note("getlockaction station " + request["stationid"]);
            return new { status = "0", errcode = "" };
        }

        private object SearchName(JObject request)
        {
            Account account = Login(request);
            Note("getqrsearchname " + request["name"] + (account == null ? ": refused" : ""));
            if (account == null) return Refused();
            string name = ((string)request["name"] ?? "").ToUpperInvariant();
            Record[] found = Records(account, "All").Where(r => r.comment.ToUpperInvariant().Contains(name)).ToArray();
            return new
            {
                status = "0", errcode = "", maxcount = found.Length,
                data = found.Select(r => r.id),
                detail = found.Select(r => r.comment + "-" + r.info),
                picurl = found.Select(PictureUrl),
                info = found.Select(r => r.info),
                comment = found.Select(r => r.comment)
            };
        }

        private object ResendPass(JObject request)
        {
            bool known = Data.accounts.Any(a => a.email == (string)request["email"]);
            Note("getresendpass " + request["email"] + (known ? ": sent" : ": unknown"));
            return new { status = known ? "Password sent to " + request["email"] : "Email not registered" };
        }

        private object QrId(JObject request)
        {
            Account account = Login(request);
            if (account == null) return Refused();
            Record record = Records(account, (string)request["campaign"]).FirstOrDefault(r => r.id == (string)request["id"] && r.active == "Y");
            if (record == null)
            {
                Note("getqrid " + request["id"] + ": denied");
                return new { status = "1", statusmsg = "Not Found" };
            }
            var reply = new
            {
                qrtyp = record.typ, statusmsg = "Granted", status = "0", info = record.info, cemail = record.cemail,
                picurl = PictureUrl(record), comment = record.comment, accessed = record.accessed.ToString(),
                accessedmax = record.accessedmax.ToString(), qrsecure = record.qrsecure
            };
            string time = request["year"] + "-" + request["month"] + "-" + request["day"] + " " + request["hour"] + ":" + request["minute"] + ":" + request["second"];
            RecordScan(record, time, (string)request["image"], "online");
            return reply;
        }

        private void RecordScan(Record record, string time, string image, string source)
        {
            record.accessed++;
            Scans.Add(new Scan { id = record.id, campaign = record.campaign, time = time, image = image, source = source });
            Note(source + " scan " + record.id + " at " + time + ", count " + record.accessed + (image == "NA" ? "" : ", with photo"));
        }

        private object QrData(JObject request)
        {
            Account account = Login(request);
            if (account == null) return Refused();
            int years = (int)request["datalimit"];
            string oldest = years > 0 ? DateTime.Today.AddYears(-years).ToString("yyyy-MM-dd") : "";
            Record[] records = Records(account, (string)request["campaign"]).Where(r => string.CompareOrdinal(r.created, oldest) >= 0).ToArray();
            Note("getqrdata " + request["campaign"] + ", limit " + years + ": " + records.Length + " records");
            return new
            {
                statusmsg = "Success", status = "0", maxcount = records.Length,
                result = records.Select(r => new
                {
                    r.active, r.typ, r.info, r.id, r.cemail, picurl = PictureUrl(r), picurlorig = PictureUrl(r), r.comment,
                    accessed = r.accessed.ToString(), accessedmax = r.accessedmax.ToString(), r.qrsecure
                })
            };
        }

        private object OfflineUpdate(JObject request)
        {
            Account account = Login(request);
            JArray data = request["data"] as JArray ?? new JArray();
            Note("getqrdataofflineupdate: " + data.Count + " records" + (account == null ? ", refused" : ""));
            if (account == null) return new { statusmsg = "Invalid Login" };
            // A batch with an ID the account does not hold is refused whole.
            Record[] held = Records(account, "All").ToArray();
            JToken unknown = data.FirstOrDefault(scan => !held.Any(r => r.id == (string)scan["id"]));
            if (unknown != null) return new { statusmsg = "Unknown ID " + unknown["id"] };
            foreach (JToken scan in data)
            {
                Record record = held.First(r => r.id == (string)scan["id"]);
                string time = scan["year"] + "-" + scan["month"] + "-" + scan["day"] + " " + scan["hour"] + ":" + scan["minute"] + ":" + scan["second"];
                RecordScan(record, time, (string)scan["image"], "offline");
            }
            return new { statusmsg = "Success" };
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 8750;
            string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            var service = new Service(port, file);
            service.Start();
            Console.WriteLine("service stand-in on " + service.BaseUrl + " with " + file);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
