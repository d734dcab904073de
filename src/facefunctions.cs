/*
 * Static helpers for a kiosk-style client. They post credential-bearing requests to a web service
 * whose base address comes from the "serviceurl" app setting, and return the raw response text;
 * most of them wrap the serialized request in a Base64 envelope. They also switch network relays
 * directly, and keep QR data and pending scans in local text files. Those files are read back into
 * the response and record shapes that the offline search and upload methods consume. The rest
 * sharpens bitmaps, stores a reversibly encoded password and lists DirectShow cameras with
 * sequential OpenCV indices.
 */
using OpenCvSharp.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RestSharp;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using OpenCvSharp;
using System.Net.Http;
using Microsoft.Win32;
using System.Media;
using System.Configuration;

namespace FaceRecognition
{
    /// <summary>
    /// Every member is static and no fields are shared, so calls can come in any order. Each
    /// network method builds its own request and its own RestClient, and disposes that client when
    /// the method returns.
    /// </summary>
    class facefunctions
    {
        //-------------emaillist-----------
        public static string getemaillist(string email, string pass)
        {
            // Builds the common envelope: the request object becomes JSON, its UTF-8 bytes become
            // Base64, and that text becomes data_arr of a requestend, which is serialized again
            // and posted. For example, credentials of two strings become one Base64 string inside
            // the outer JSON, so the email and password never appear in clear in the body.
            string base64encoded = "";
            // The base address is read from configuration on each call. If the key is absent,
            // AppSettings yields null and the concatenation leaves only "/facerecog".
            var url = ConfigurationManager.AppSettings["serviceurl"] + "/facerecog";

            faceapis.getemailrequest request0 = new faceapis.getemailrequest();
            // The request is created as GET, but the method is reassigned to POST before it runs,
            // so only that later assignment takes effect.
            var request = new RestRequest("", Method.Get);

            request0.email = email;
            request0.pass = pass;

            var jsonss = Newtonsoft.Json.JsonConvert.SerializeObject(request0);
            base64encoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(jsonss));

            request.Method = RestSharp.Method.Post;
            // The resource is appended to the client's base address, so the final target is
            // serviceurl, then "/facerecog", then this script path.
            request.Resource = @"/faceapi8_sa_client3.php";

            string jsonbody;
            faceapis.requestend request0end = new faceapis.requestend();

            request0end.data_arr = base64encoded;

            jsonbody = Newtonsoft.Json.JsonConvert.SerializeObject(request0end);
            // The using declaration keeps the client alive until the method returns, which is
            // after Execute has finished.
            using var client = new RestClient(url);

            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json");
            // The body is the already-serialized envelope string, not the requestend object
            // itself.
            request.AddJsonBody(jsonbody);

            request.AddHeader("X-Requested-With", "XMLHttpRequest");

            // Execute is synchronous and blocks the calling thread until the exchange ends.
            var response = client.Execute(request);

            // The content is returned without looking at the status code, so callers must
            // recognise an error body themselves.
            return response.Content;
        }
        //-------------emaillist-----------

        //-------------campaignlist-----------
        public static string getcampaignlist(string email, string pass)
        {
            // Uses the same envelope and base path as getemaillist; only the request type and the
            // script path differ.
            string base64encoded = "";
            var url = ConfigurationManager.AppSettings["serviceurl"] + "/facerecog";

            faceapis.getcampaignrequest request0 = new faceapis.getcampaignrequest();
            var request = new RestRequest("", Method.Get);

            request0.email = email;
            request0.pass = pass;

            var jsonss = Newtonsoft.Json.JsonConvert.SerializeObject(request0);
            base64encoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(jsonss));

            request.Method = RestSharp.Method.Post;
            request.Resource = @"/faceapi10_sa_client.php";

            string jsonbody;
            faceapis.requestend request0end = new faceapis.requestend();

            request0end.data_arr = base64encoded;

            jsonbody = Newtonsoft.Json.JsonConvert.SerializeObject(request0end);
            using var client = new RestClient(url);

            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json");
            request.AddJsonBody(jsonbody);

            request.AddHeader("X-Requested-With", "XMLHttpRequest");

            var response = client.Execute(request);

            return response.Content;
        }
        //-------------campaignlist-----------

        //-------------idcampaignlist-----------
        public static string getidcampaignlist(string email, string pass, string campaign)
        {
            // The same envelope again, with the campaign name added to the credentials inside the
            // encoded JSON.
            string base64encoded = "";
            var url = ConfigurationManager.AppSettings["serviceurl"] + "/facerecog";

            faceapis.getidcampaignrequest request0 = new faceapis.getidcampaignrequest();
            var request = new RestRequest("", Method.Get);

            request0.email = email;
            request0.pass = pass;
            request0.campaign = campaign;

            var jsonss = Newtonsoft.Json.JsonConvert.SerializeObject(request0);
            base64encoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(jsonss));

            request.Method = RestSharp.Method.Post;
            request.Resource = @"/faceapi11_sa_client.php";

            string jsonbody;
            faceapis.requestend request0end = new faceapis.requestend();

            request0end.data_arr = base64encoded;

            jsonbody = Newtonsoft.Json.JsonConvert.SerializeObject(request0end);
            using var client = new RestClient(url);

            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json");
            request.AddJsonBody(jsonbody);

            request.AddHeader("X-Requested-With", "XMLHttpRequest");

            var response = client.Execute(request);

            return response.Content;
        }
        //-------------idcampaignlist-----------

        //-------------getresendpass-----------
        public static string getresendpass(string email)
        {
            // Targets the "/Campaign" base path and carries only the email.
            var url = ConfigurationManager.AppSettings["serviceurl"] + "/Campaign";

            faceapis.getresendpassrequest request0 = new faceapis.getresendpassrequest();
            var request = new RestRequest("", Method.Get);

            request0.email = email;

            string jsonbody;

            // There is no Base64 envelope here: the request object's own JSON is the body, so the
            // server receives the email field directly.
            jsonbody = Newtonsoft.Json.JsonConvert.SerializeObject(request0);
            request.Method = RestSharp.Method.Post;
            request.Resource = @"/b4trackqrresendapps.php";

            using var client = new RestClient(url);

            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json");
            request.AddJsonBody(jsonbody);

            request.AddHeader("X-Requested-With", "XMLHttpRequest");

            var response = client.Execute(request);

            return response.Content;
        }
        //-------------getresendpass-----------

        //-------------facecompare-----------
        public static string facecompare(string email, string pass, string apitype, string campaign, string refno, int stationid, string imgencoded)
        {
            // Sends credentials, API type, campaign, reference number, station id and an image
            // string supplied by the caller, which is passed on unchanged.
            var url = ConfigurationManager.AppSettings["serviceurl"] + "/facerecog";

            faceapis.getcomparerequest request0 = new faceapis.getcomparerequest();
            var request = new RestRequest("", Method.Get);

            request0.email = email;
            request0.pass = pass;
            request0.apitype = apitype;
            request0.campaign = campaign;
            request0.refno = refno;
            request0.stationid = stationid;
            request0.imgencoded = imgencoded;
            var jsonss = Newtonsoft.Json.JsonConvert.SerializeObject(request0);
            var base64encoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(jsonss));

            request.Method = RestSharp.Method.Post;
            request.Resource = @"/facescanchkb64api.php";

            string jsonbody;

            // The body is the comparison request serialized directly, without the requestend
            // wrapper, so the image string appears as a plain JSON field.
            jsonbody = Newtonsoft.Json.JsonConvert.SerializeObject(request0);

            using var client = new RestClient(url);

            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json");
            request.AddJsonBody(jsonbody);

            request.AddHeader("X-Requested-With", "XMLHttpRequest");

            var response = client.Execute(request);

            return response.Content;
        }
        //-------------facecompare-----------

        //-------------setlockstate-----------
        public static string setlockstate(string email, string pass, string id, string state, int offline)
        {
            // The default "1" is what callers get in offline mode. Only offline == 0 contacts the
            // server; for example, offline = 1 returns "1" at once and sends nothing.
            string resultstr = "1";
            if (offline == 0)
            {
                string base64encoded;

                var url = ConfigurationManager.AppSettings["serviceurl"] + "/facerecog";

                faceapis.setlockrequest request0 = new faceapis.setlockrequest();
                var request = new RestRequest("", Method.Get);

                request0.email = email;
                request0.pass = pass;
                // id and state go inside the Base64 envelope, so the server sees them only after
                // decoding data_arr.
                request0.id = id;
                request0.state = state;
                var jsonss = Newtonsoft.Json.JsonConvert.SerializeObject(request0);
                base64encoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(jsonss));

                request.Method = RestSharp.Method.Post;
                request.Resource = @"/updatelokcstateapi.php";

                string jsonbody;
                faceapis.requestend request0end = new faceapis.requestend();

                request0end.data_arr = base64encoded;

                jsonbody = Newtonsoft.Json.JsonConvert.SerializeObject(request0end);
                using var client = new RestClient(url);

                request.RequestFormat = DataFormat.Json;
                request.AddHeader("Content-Type", "application/json");
                request.AddJsonBody(jsonbody);

                request.AddHeader("X-Requested-With", "XMLHttpRequest");

                var response = client.Execute(request);
                // In online mode the server's body replaces the default, even when that body is an
                // error text.
                resultstr = response.Content;
            }
            return resultstr;
        }
        //-------------setlockstate-----------

        //-------------getlocks-----------
        public static string getlocks(string email, string pass, string stationid)
        {
            // Fetches lock data for one station through the standard envelope.
            string base64encoded = "";
            var url = ConfigurationManager.AppSettings["serviceurl"] + "/facerecog";

            faceapis.getlockrequest request0 = new faceapis.getlockrequest();
            var request = new RestRequest("", Method.Get);

            request0.email = email;
            request0.pass = pass;
            // The station id is stored in the field named sid, which is the name this request type
            // serializes.
            request0.sid = stationid;
            var jsonss = Newtonsoft.Json.JsonConvert.SerializeObject(request0);
            base64encoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(jsonss));

            request.Method = RestSharp.Method.Post;
            request.Resource = @"/faceapi242_sa_client_sid.php";

            string jsonbody;
            faceapis.requestend request0end = new faceapis.requestend();

            request0end.data_arr = base64encoded;

            jsonbody = Newtonsoft.Json.JsonConvert.SerializeObject(request0end);
            using var client = new RestClient(url);

            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json");
            request.AddJsonBody(jsonbody);

            request.AddHeader("X-Requested-With", "XMLHttpRequest");

            var response = client.Execute(request);

            return response.Content;
        }
        //-------------getlocks-----------

        //-------------putlocks-----------
        public static string putlocks(string address, string port, string deviceid, string switchstate)
        {
            // Talks to a relay device directly instead of the web service, and picks between two
            // device protocols by the form of the address.
            string baseip;

            RestResponse response;


            //get ip only
            int firstidx = address.IndexOf("//");
            // The search starts two characters past the "//" so it finds the first slash after the
            // host. If there is no "//", IndexOf gives -1 and the search starts at index 1.
            int lastidx = address.IndexOf("/", firstidx + 2);
            // When a slash follows the host, the base keeps only scheme and host. When none does,
            // IndexOf returns -1 and the whole address is used as the base.
            if (lastidx > 0)
            {
                baseip = address.Substring(0, lastidx);
            }
            else
            {
                baseip = address;
            }
            // "NA" is the marker for "no explicit port"; any other value is appended after a
            // colon.
            if (port != "NA")
            {
                baseip = baseip + ":" + port;
            }

            // An address containing "zeroconf" selects the JSON protocol; every other address
            // selects the single-character GET form below.
            if (address.IndexOf("zeroconf") >= 0)
            {
                faceapis.putlockrequest request0;
                request0 = new faceapis.putlockrequest();

                var request = new RestRequest("", Method.Get);

                request0.deviceid = deviceid;
                request0.data = new faceapis.switchstruct();
                request0.data.switch1 = switchstate;

                // The replacement runs on the whole JSON text. It turns the property switch1 into
                // switch, and it would also rename any "switch1" inside the device id or state
                // values.
                var resttmp = Newtonsoft.Json.JsonConvert.SerializeObject(request0).Replace("switch1","switch");
                request.Method = RestSharp.Method.Post;

                // Posted to a fixed path on the device's base address, whatever path the
                // configured address had.
                request.Resource = @"/zeroconf/switch" ;

                using var client = new RestClient(baseip);

                request.RequestFormat = DataFormat.Json;
                request.AddHeader("Content-Type", "application/json");
                request.AddJsonBody(resttmp);

                request.AddHeader("X-Requested-With", "XMLHttpRequest");

                response = client.Execute(request);

            }
            else
            {

                // Takes the one character right after the path slash as the switch number. If no
                // path slash was found, lastidx is -1 and this reads the address's first
                // character.
                string switchval = address.Substring(lastidx + 1, 1);
                // Only the exact string "on" turns the switch on; any other state sends the off
                // prefix. For example, switch "3" with "on" gives "@13", and with "off" gives
                // "@23".
                if (switchstate == "on")
                {
                    switchval = "@1" + switchval;
                }
                else
                {
                    switchval = "@2" + switchval;
                }

                var request = new RestRequest("", Method.Get);

                // This branch sends a bodyless GET whose path alone carries the command.
                request.Method = RestSharp.Method.Get;

                request.Resource = "/" + switchval;

                using var client = new RestClient(baseip);
                response = client.Execute(request);
            }

            // Both branches leave the reply in the same variable, so the caller gets the device's
            // body whichever protocol was used.
            return response.Content;
        }
        //-------------putlocks-----------

        //-------------putiid-----------
        public static string putiid(string email, string pass, string id)
        {
            string base64encoded = "";
            // Uses the "/Campaign" base with the Base64 envelope and sends credentials plus one
            // id.
            var url = ConfigurationManager.AppSettings["serviceurl"] + "/Campaign";

            faceapis.getidrequest request0 = new faceapis.getidrequest();
            var request = new RestRequest("", Method.Get);

            request0.email = email;
            request0.pass = pass;
            request0.id = id;

            var jsonss = Newtonsoft.Json.JsonConvert.SerializeObject(request0);
            base64encoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(jsonss));

            request.Method = RestSharp.Method.Post;
            request.Resource = @"/qrscanchkthinapi.php";

            string jsonbody;
            faceapis.requestend request0end = new faceapis.requestend();

            request0end.data_arr = base64encoded;

            jsonbody = Newtonsoft.Json.JsonConvert.SerializeObject(request0end);
            using var client = new RestClient(url);

            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json");
            request.AddJsonBody(jsonbody);

            request.AddHeader("X-Requested-With", "XMLHttpRequest");

            var response = client.Execute(request);

            return response.Content;
        }
        //-------------putiid-----------

        //-------------getlockaction-----------
        public static string getlockaction(string email, string pass, string stationid)
        {
            // Queries the action for a station's lock through the "/facerecog" envelope. The id
            // goes into a field named stationid, unlike getlocks.
            string base64encoded = "";
            var url = ConfigurationManager.AppSettings["serviceurl"] + "/facerecog";

            faceapis.getlockactionrequest request0 = new faceapis.getlockactionrequest();
            var request = new RestRequest("", Method.Get);

            request0.email = email;
            request0.pass = pass;
            request0.stationid = stationid;
            var jsonss = Newtonsoft.Json.JsonConvert.SerializeObject(request0);
            base64encoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(jsonss));

            request.Method = RestSharp.Method.Post;
            request.Resource = @"/faceapi3_lock_client_qr.php";

            string jsonbody;
            faceapis.requestend request0end = new faceapis.requestend();

            request0end.data_arr = base64encoded;

            jsonbody = Newtonsoft.Json.JsonConvert.SerializeObject(request0end);
            using var client = new RestClient(url);

            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json");
            request.AddJsonBody(jsonbody);

            request.AddHeader("X-Requested-With", "XMLHttpRequest");

            var response = client.Execute(request);

            return response.Content;
        }
        //-------------getlockaction-----------

        //-------------getqrid-----------
        public static string getqrid(string email, string pass, string qrid, string campaign, string image)
        {
            string base64encoded = "";
            var url = ConfigurationManager.AppSettings["serviceurl"] + "/Campaign";

            faceapis.getqridrequest request0 = new faceapis.getqridrequest();
            var request = new RestRequest("", Method.Get);

            request0.email = email;
            request0.pass = pass;
            request0.id = qrid;
            request0.campaign = campaign;
            request0.image = image;

            // DateTime.Now is read once, so all six parts come from the same local instant and
            // cannot straddle a second or minute boundary.
            var now = DateTime.Now;
            request0.year = now.Year.ToString();
            // All parts except the year are left-padded to two digits. For example, 9:05:07 on the
            // 3rd of a month gives day "03", hour "09", minute "05" and second "07".
            request0.month = now.Month.ToString().PadLeft(2, '0');
            request0.day = now.Day.ToString().PadLeft(2, '0');
            request0.hour = now.Hour.ToString().PadLeft(2, '0');
            request0.minute = now.Minute.ToString().PadLeft(2, '0');
            request0.second = now.Second.ToString().PadLeft(2, '0');

            var jsonss = Newtonsoft.Json.JsonConvert.SerializeObject(request0);
            base64encoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(jsonss));

            request.Method = RestSharp.Method.Post;
            request.Resource = @"/qrscanchkthinapi2.php";

            string jsonbody;
            faceapis.requestend request0end = new faceapis.requestend();

            request0end.data_arr = base64encoded;

            jsonbody = Newtonsoft.Json.JsonConvert.SerializeObject(request0end);
            using var client = new RestClient(url);

            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json");
            request.AddJsonBody(jsonbody);

            request.AddHeader("X-Requested-With", "XMLHttpRequest");

            var response = client.Execute(request);

            return response.Content;
        }
        //-------------getqrid-----------

        //-------------getqrdata-----------
        public static string getqrdata(string email, string pass, string campaign, int datalimit)
        {
            // Requests QR records for a campaign. datalimit is forwarded as a JSON number to cap
            // how many records the server returns.
            string base64encoded = "";
            var url = ConfigurationManager.AppSettings["serviceurl"] + "/Campaign";

            faceapis.getqrdatarequest request0 = new faceapis.getqrdatarequest();
            var request = new RestRequest("", Method.Get);

            request0.email = email;
            request0.pass = pass;
            request0.campaign = campaign;
            request0.datalimit = datalimit;

            var jsonss = Newtonsoft.Json.JsonConvert.SerializeObject(request0);
            base64encoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(jsonss));

            request.Method = RestSharp.Method.Post;
            request.Resource = @"/qrscanchkthinapi3bwinapp.php";

            string jsonbody;
            faceapis.requestend request0end = new faceapis.requestend();

            request0end.data_arr = base64encoded;

            jsonbody = Newtonsoft.Json.JsonConvert.SerializeObject(request0end);
            using var client = new RestClient(url);

            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json");
            request.AddJsonBody(jsonbody);

            request.AddHeader("X-Requested-With", "XMLHttpRequest");

            var response = client.Execute(request);

            return response.Content;
        }
        //-------------getqrdata-----------

        //-------------getqrdataofflineupdate-----------
        public static string getqrdataofflineupdate(string email, string pass, faceapis.getqrdataofflinerecords records)
        {
            // Uploads stored offline records in one POST.
            var url = ConfigurationManager.AppSettings["serviceurl"] + "/Campaign";

            faceapis.getqrdataoffline request0 = new faceapis.getqrdataoffline();
            var request = new RestRequest("", Method.Get);

            request0.email = email;
            request0.pass = pass;
            request0.maxrec = records.maxrec;
            // maxrec and data come straight from the records object, which readoffline fills from
            // the local file.
            request0.data= records.data;

            // The serialized object is posted as is, without the Base64 envelope, so all records
            // go in plain JSON.
            var jsonss = Newtonsoft.Json.JsonConvert.SerializeObject(request0);

            request.Method = RestSharp.Method.Post;
            request.Resource = @"/qrscanchkthinapi2offlinewinapp.php";

            using var client = new RestClient(url);

            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json");
            request.AddJsonBody(jsonss);

            request.AddHeader("X-Requested-With", "XMLHttpRequest");

            var response = client.Execute(request);

            return response.Content;
        }
        //-------------getqrdataofflineupdate-----------

        //-------------getqrsearchname-----------
        public static string getqrsearchname(string email, string pass, string name)
        {
            // Searches names on the server through the "/facerecog" envelope. The offline method
            // below gives the same kind of result from local data.
            string base64encoded = "";
            var url = ConfigurationManager.AppSettings["serviceurl"] + "/facerecog";

            faceapis.getsearchnamerequest request0 = new faceapis.getsearchnamerequest();
            var request = new RestRequest("", Method.Get);

            request0.email = email;
            request0.pass = pass;
            request0.name = name;

            var jsonss = Newtonsoft.Json.JsonConvert.SerializeObject(request0);
            base64encoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(jsonss));

            request.Method = RestSharp.Method.Post;
            request.Resource = @"/faceapi10_sa_client_search.php";

            string jsonbody;
            faceapis.requestend request0end = new faceapis.requestend();

            request0end.data_arr = base64encoded;

            jsonbody = Newtonsoft.Json.JsonConvert.SerializeObject(request0end);
            using var client = new RestClient(url);

            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json");
            request.AddJsonBody(jsonbody);

            request.AddHeader("X-Requested-With", "XMLHttpRequest");

            var response = client.Execute(request);

            return response.Content;
        }
        //-------------getqrsearchname-----------

        //-------------getqrsearchnameoffline-----------
        public static void getqrsearchnameoffline(string email, string pass, string name, faceapis.getqrdataresponse responseqrdatatmp, ref faceapis.getsearchnameresponse responseqrsearchnametmp)
        {
            // Two passes over the first maxcount entries. The first only counts matches so that
            // the five output arrays can be sized exactly; the second fills them at the same
            // positions.
            int i = 0;
            int icount = 0;
            for (i = 0; i < responseqrdatatmp.maxcount; i++)
            {
                // Both sides are upper-cased, so the match is a case-insensitive substring test on
                // comment. An empty name matches every record, because IndexOf of "" returns 0.
                if (responseqrdatatmp.result[i].comment.ToUpper().IndexOf(name.ToUpper()) >= 0)
                {
                    icount++;
                }
            }
            // A new response object is assigned through ref, so the caller's variable ends up
            // pointing at it. With no matches, all five arrays have length zero.
            responseqrsearchnametmp = new faceapis.getsearchnameresponse();
            responseqrsearchnametmp.maxcount = icount;
            responseqrsearchnametmp.data = new string[icount];
            responseqrsearchnametmp.detail = new string[icount];
            responseqrsearchnametmp.picurl = new string[icount];
            responseqrsearchnametmp.info = new string[icount];
            responseqrsearchnametmp.comment = new string[icount];
            i = 0;
            icount = 0;
            // This pass must use the same test as the first, or icount could exceed the array
            // sizes.
            for (i = 0; i < responseqrdatatmp.maxcount; i++)
            {
                if (responseqrdatatmp.result[i].comment.ToUpper().IndexOf(name.ToUpper()) >= 0)
                {
                    responseqrsearchnametmp.data[icount] = responseqrdatatmp.result[i].id;
                    responseqrsearchnametmp.picurl[icount] = responseqrdatatmp.result[i].picurl;
                    responseqrsearchnametmp.info[icount] = responseqrdatatmp.result[i].info;
                    responseqrsearchnametmp.comment[icount] = responseqrdatatmp.result[i].comment;
                    // detail joins comment and info with a hyphen. For example, comment "Ann" and
                    // info "Room2" give "Ann-Room2".
                    responseqrsearchnametmp.detail[icount] = responseqrdatatmp.result[i].comment + "-" + responseqrdatatmp.result[i].info;
                    icount++;
                }
            }
        }
        //-------------getqrsearchnameoffline-----------

        //-------------getqridsearch-----------
        public static faceapis.getqrdataresult getqridsearch(string email, string pass, string qrid, faceapis.getqrdataresponse responseqrdata)
        {
            // A linear scan that stops at the first entry whose id equals qrid and whose active
            // flag is exactly "Y".
            Boolean isfound = false;
            int i = 0;
            faceapis.getqrdataresult responseqridsearch = new faceapis.getqrdataresult();
            while(isfound == false && i < responseqrdata.maxcount)
            {
                // A matching id with any other active value is skipped, so an inactive record
                // counts as not found.
                if (responseqrdata.result[i].id==qrid && responseqrdata.result[i].active == "Y")
                {
                    isfound = true;
                    responseqridsearch = responseqrdata.result[i];

                }
                else
                {
                    // i advances only on a miss; on a hit the isfound flag ends the loop.
                    i++;
                }
            }

            if (isfound == false)
            {
                // The id "0" is the not-found marker that callers test. The other fields keep
                // whatever a freshly constructed result holds.
                responseqridsearch.id = "0";
            }
            return responseqridsearch;
        }
        //-------------getqridsearch-----------

        //-------------ConvertToBitmap-----------
        public static System.Drawing.Bitmap ConvertToBitmap(String fileName)
        {
            System.Drawing.Bitmap bitmap;
            // FileMode.Open requires the file to exist.
            using (Stream bmpStream = System.IO.File.Open(fileName, System.IO.FileMode.Open))
            {
                System.Drawing.Image image1 = System.Drawing.Image.FromStream(bmpStream);

                // The loaded image is copied into a new Bitmap, so the result no longer depends on
                // the stream after the using block closes it; GDI+ images read from a stream
                // otherwise need that stream kept open.
                bitmap = new System.Drawing.Bitmap(image1);
                image1.Dispose();
            }
            return bitmap;
        }
        //-------------ConvertToBitmap-----------

        //-------------Sharpen-----------
        public static Bitmap Sharpen(System.Drawing.Image image, double strength)
        {
            // The caller keeps its image; only the clone is changed and returned.
            System.Drawing.Bitmap bitmapImage = image as System.Drawing.Bitmap;
            {
                // Input that is not a Bitmap yields null rather than an exception.
                if (bitmapImage != null)
                {
                    System.Drawing.Bitmap sharpenImage = (System.Drawing.Bitmap)bitmapImage.Clone();

                    int filterWidth = 5;
                    int filterHeight = 5;
                    int width = image.Width;
                    int height = image.Height;

                    // A 5×5 kernel: 16 at the centre, 2 on the eight surrounding cells, and -1 on
                    // the sixteen outer cells. Its weights add up to 16 + 16 − 16 = 16.
                    double[,] filter = new double[filterWidth, filterHeight];

                    filter[0, 0] = filter[0, 1] = filter[0, 2] = filter[0, 3] = filter[0, 4] = -1;
                    filter[1, 0] = filter[1, 4] = -1;
                    filter[1, 1] = filter[1, 2] = filter[1, 3] = 2;
                    filter[2, 0] = filter[2, 4] = -1;
                    filter[2, 1] = filter[2, 3] = 2;
                    filter[3, 0] = filter[3, 4] = -1;
                    filter[3, 1] = filter[3, 2] = filter[3, 3] = 2;
                    filter[4, 0] = filter[4, 1] = filter[4, 2] = filter[4, 3] = filter[4, 4] = -1;
                    filter[2, 2] = 16;

                    // The output blends the original with the kernel response divided by its
                    // weight sum. With strength 0, factor is 1 and bias is 0, so each pixel is
                    // unchanged; with strength 1, only the normalised kernel output remains.
                    double factor = 1.0 - strength;
                    double bias = strength / 16.0;

                    System.Drawing.Color[,] result = new System.Drawing.Color[image.Width, image.Height];

                    if (sharpenImage != null)
                    {
                        // Locking as 24bpp gives exactly three bytes per pixel whatever the
                        // bitmap's own format. Stride is the padded row length used in every
                        // offset below.
                        var sharpenData = sharpenImage.LockBits(
                                       new System.Drawing.Rectangle(0, 0, width, height),
                                       System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                        int bytes = sharpenData.Stride * sharpenImage.Height;
                        byte[] buffer = new byte[bytes];

                        // Everything is computed on a managed copy of the locked pixels and copied
                        // back once at the end.
                        System.Runtime.InteropServices.Marshal.Copy(sharpenData.Scan0, buffer, 0, bytes);

                        for (int xx = 0; xx < width; xx++)
                        {
                            for (int yy = 0; yy < height; yy++)
                            {
                                double blue = 0.0, green = 0.0, red = 0.0;

                                for (int filterX = 0; filterX < filterWidth; filterX++)
                                {
                                    for (int filterY = 0; filterY < filterHeight; filterY++)
                                    {
                                        // Adding width before the modulo keeps the index
                                        // non-negative, so the kernel wraps to the opposite edge.
                                        // For example, xx = 0 with filterX = 0 reads column width
                                        // − 2.
                                        int imageX = (xx - filterWidth / 2 + filterX + width) % width;
                                        int imageY = (yy - filterHeight / 2 + filterY + height) % height;

                                        // A pixel's bytes start at row × stride plus three per
                                        // column; within a pixel, offsets 0, 1 and 2 are read
                                        // separately.
                                        int byteOffset = imageY * sharpenData.Stride + 3 * imageX;

                                        blue += buffer[byteOffset + 2] * filter[filterX, filterY];
                                        green += buffer[byteOffset + 1] * filter[filterX, filterY];
                                        red += buffer[byteOffset + 0] * filter[filterX, filterY];

                                    }
                                    int byteOffsetnew = yy * sharpenData.Stride + 3 * xx;

                                    // The value at each byte offset is combined with the same
                                    // offset of the original pixel and clamped to 0–255, so
                                    // overshoot from the negative border weights cannot wrap
                                    // around.
                                    int r4 = Math.Min(Math.Max((int)(bias * blue + factor * buffer[byteOffsetnew + 2]), 0), 255);
                                    int g4 = Math.Min(Math.Max((int)(bias * green + factor * buffer[byteOffsetnew + 1]), 0), 255);
                                    int b4 = Math.Min(Math.Max((int)(bias * red + factor * buffer[byteOffsetnew + 0]), 0), 255);

                                    result[xx, yy] = System.Drawing.Color.FromArgb(r4, g4, b4);
                                }
                            }
                        }

                        // Results go into a separate array first, so later pixels are still
                        // filtered against original neighbours rather than already-sharpened ones.
                        for (int xx = 0; xx < width; xx++)
                        {
                            for (int yy = 0; yy < height; yy++)
                            {
                                int byteOffset = yy * sharpenData.Stride + 3 * xx;

                                // Each channel is written back to the same byte offset it was read
                                // from.
                                buffer[byteOffset + 2] = result[xx, yy].R;
                                buffer[byteOffset + 1] = result[xx, yy].G;
                                buffer[byteOffset + 0] = result[xx, yy].B;

                            }
                        }

                        System.Runtime.InteropServices.Marshal.Copy(buffer, 0, sharpenData.Scan0, bytes);
                        // The copy into Scan0 has to come before UnlockBits for the changes to
                        // reach the clone.
                        sharpenImage.UnlockBits(sharpenData);

                    }

                    return sharpenImage;
                }
            }
            return null;
        }
        //-------------Sharpen-----------

        //-------------encodepass-----------
        public static string encodepass(string st1)
        {
            // Reversible character shift. A random salt from 1 to 18 (the upper bound of Next is
            // exclusive) is subtracted from the first character, added to the second, and so on
            // alternately. The salt itself is appended as a final character, and every character
            // is then written as hex.
            string estr1 = "";
            string resptr = "";
            Random random = new Random();
            int salt = random.Next(1, 19);
            int strsign = -1;
            for (int i = 0; i < st1.Length; i++)
            {
                // A character whose code is smaller than the salt would become negative when the
                // salt is subtracted, and Convert.ToChar throws in that case.
                estr1 = estr1 + Convert.ToChar(Convert.ToChar(st1.Substring(i, 1)) + salt * strsign);
                strsign = strsign * -1;
            }
            estr1 = estr1+Convert.ToChar(salt);

            for (int i = 0; i < estr1.Length; i++)
            {
                // X2 gives at least two hex digits. For example, "ab" with salt 3 becomes codes
                // 94, 101 and 3, written "5E6503".
                resptr = resptr + ((int)Convert.ToChar(estr1.Substring(i, 1))).ToString("X2");
            }

            return resptr;
        }
        //-------------encodepass-----------

        //-------------decodepass-----------
        public static string decodepass(string estr1)
        {
            // Reverses encodepass. Input must have an even length, and each character must have
            // been written as exactly two hex digits.
            string st1 = "";
            string st3 = "";
            int strsign = 1;
            // Each two-digit hex pair is turned back into one character.
            for (int i = 0; i < estr1.Length; i += 2)
            {
                st3 = st3 + Convert.ToChar(Convert.ToInt16(estr1.Substring(i, 2), 16));
            }

            int c = st3.Length;
            // The last character is the salt. An empty input makes c − 1 negative, and Substring
            // then throws.
            int salt = Convert.ToChar(st3.Substring(c-1, 1));

            // The sign starts at +1, which undoes the −1 of the first character. For example,
            // "5E6503" gives salt 3, then 94 + 3 = 'a' and 101 − 3 = 'b'.
            for (int i = 0; i < st3.Length-1; i++)
            {
                st1 = st1 + Convert.ToChar(Convert.ToChar(st3.Substring(i, 1)) + (salt * strsign));
                strsign = strsign * -1;
            }

            return st1;
        }
        //-------------decodepass-----------

        //-------------processpostfile-----------
        public static bool processpostfile(string filepath)
        {
            // True only when the file exists and has at least one line. The −1 error value from
            // CountLinesReader also gives false.
            Boolean processposttmp = false;
            if (System.IO.File.Exists(filepath))
            {
                if (facefunctions.CountLinesReader(filepath) > 0)
                {
                    processposttmp = true;
                }
            }
            return processposttmp;
        }
        //-------------processpostfile-----------

        //-------------CountLinesReader-----------
        public static long CountLinesReader(string filepath)
        {
            int stringCount = 0;
            try
            {
                // The second argument turns off byte-order-mark detection, so the reader uses its
                // default encoding.
                using (StreamReader sr = new StreamReader(filepath, false))
                {
                    while (sr.ReadLine() != null)
                        stringCount++;

                    return stringCount;
                }
            }
            catch
            {
                // In some highly unlikely scenario, again the either file might not exist or 
                // you might have an issue with the locks on the file.

                // Return a special value to indicate this is -1.
                stringCount = -1;
            }

            // Return the count
            return stringCount;
        }
        //-------------CountLinesReader-----------

        //-------------clearofflinefile-----------
        public static void clearofflinefile(string filepath)
        {
            // CreateText creates the file or truncates it to empty, and Close releases the handle
            // at once so later writes can open it.
            System.IO.File.CreateText(filepath).Close();
        }
        //-------------clearofflinefile-----------

        //-------------saveoffline-----------
        public static void saveoffline(string record_str, string filepath)
        {
            // Append mode: each call adds one record line, so pending records pile up until the
            // file is cleared.
            using (System.IO.StreamWriter w = new System.IO.StreamWriter(filepath, true))
            {
                w.WriteLine(record_str);
            }
        }
        //-------------saveoffline-----------

        //-------------saveofflineinput-----------
        public static void saveofflineinput(string record_str, string filepath)
        {
            // Overwrite mode: the file holds only the latest text written, unlike saveoffline.
            using (System.IO.StreamWriter w = new System.IO.StreamWriter(filepath, false))
            {
                w.WriteLine(record_str);
            }
        }
        //-------------saveofflineinput-----------

        //-------------readoffline-----------
        public static faceapis.getqrdataofflinerecords readoffline(string filepath, faceapis.getqrdataofflinerecords recordfin, long linesize)
        {
            // Parses one record per line into recordfin.data, which must already have an entry for
            // every line; inum indexes it directly.
            int inum = 0;

            if (System.IO.File.Exists(filepath))
            {
                using (System.IO.StreamReader r = new System.IO.StreamReader(filepath, false))
                {
                    while (!r.EndOfStream)
                    {
                        string line = r.ReadLine();

                        // Each line must split on "--sep--" into at least 13 fields in the fixed
                        // order below, or indexing parts throws.
                        string[] parts = line.Split(new[] { "--sep--" }, StringSplitOptions.None);

                        recordfin.data[inum].id = parts[0];
                        recordfin.data[inum].picurl = parts[1];
                        recordfin.data[inum].typ = parts[2];
                        recordfin.data[inum].campaign = parts[3];
                        recordfin.data[inum].param1 = parts[4];
                        recordfin.data[inum].cemail = parts[5];
                        recordfin.data[inum].year = parts[6];
                        recordfin.data[inum].month = parts[7];
                        recordfin.data[inum].day = parts[8];
                        recordfin.data[inum].hour = parts[9];
                        recordfin.data[inum].minute = parts[10];
                        recordfin.data[inum].second = parts[11];
                        recordfin.data[inum].image = parts[12];
                        inum++;
                    }
                }
                // maxrec is set only when the file exists; otherwise recordfin comes back
                // unchanged. An empty file gives maxrec 0.
                recordfin.maxrec = inum;
            }
            return recordfin;
        }
        //-------------readoffline-----------

        //-------------readofflineinput-----------
        public static void readofflineinput(string filepath, ref faceapis.getqrdataresponse recordfin, long linesize)
        {
            // Fills recordfin.result from '|' separated lines. Each line needs at least ten
            // fields, and the array must have room for every line.
            int inum = 0;

            if (System.IO.File.Exists(filepath))
            {
                using (System.IO.StreamReader r = new System.IO.StreamReader(filepath, false))
                {
                    while (!r.EndOfStream)
                    {
                        string line = r.ReadLine();

                        string[] parts = line.Split('|');

                        recordfin.result[inum].active = parts[0];
                        recordfin.result[inum].typ = parts[1];
                        recordfin.result[inum].info = parts[2];
                        recordfin.result[inum].id = parts[3];
                        recordfin.result[inum].cemail = parts[4];
                        recordfin.result[inum].picurl = parts[5];
                        recordfin.result[inum].comment = parts[6];
                        recordfin.result[inum].accessed = parts[7];
                        recordfin.result[inum].accessedmax = parts[8];
                        recordfin.result[inum].qrsecure = parts[9];
                        inum++;
                    }
                }
                // maxcount is the bound that getqridsearch and getqrsearchnameoffline loop to, so
                // it must match the number of filled entries.
                recordfin.maxcount = inum;
            }
        }
        //-------------readofflineinput-----------

        //-------------savepass-----------
        public static void savepass(string email_str, string pass_str, string filepath)
        {
            // Overwrites the file with two lines: the email, then the password as produced by
            // encodepass.
            using (System.IO.StreamWriter w = new System.IO.StreamWriter(filepath, false))
            {
                w.WriteLine(email_str);
                w.WriteLine(encodepass(pass_str));                
            }
        }
        //-------------savepass-----------

        //-------------openpass-----------
        public static string openpass(string filepath)
        {
            // If the file is missing, both values stay empty and the JSON carries empty
            // credentials.
            string secret_str="";
            string username = "";
            if(System.IO.File.Exists(filepath))
            {
                using (System.IO.StreamReader r = new System.IO.StreamReader(filepath, false))
                {
                    username = r.ReadLine();
                    secret_str = r.ReadLine();
                }

                // A file with only one line leaves secret_str null, and decodepass then fails on
                // its Length.
                secret_str = decodepass(secret_str);
            }

            // The result is a JSON string with email and pass fields, not the credentials object
            // itself.
            return   Newtonsoft.Json.JsonConvert.SerializeObject(new faceapis.credentials { email= username, pass=secret_str });
        }
        //-------------openpass-----------

        //-------------GetAllConnectedCameras-----------
        public static List<faceapis.CameraDevice> GetAllConnectedCameras()
        {
            // Enumerates DirectShow video input devices.
            var filters = DirectShowLib.DsDevice.GetDevicesOfCat(DirectShowLib.FilterCategory.VideoInputDevice);

            // The counter is captured by the lambda and incremented as ToList evaluates Select, so
            // devices are numbered 0, 1, 2… in the order DirectShow returns them.
            int openCvId = 0;


           return filters.Select(v => new faceapis.CameraDevice{ DeviceId = v.DevicePath, OpenCvId = openCvId++, Name = v.Name }).ToList();
        }
        //-------------GetAllConnectedCameras-----------
    }

}
