/*
 * Defines a byte-to-string helper and a set of plain data types, mostly request and response
 * pairs, that carry credentials, identifiers, status codes and result arrays. The types hold only
 * data, with no methods or validation, so any checks happen wherever they are filled or read. Most
 * requests repeat email and pass, and most responses repeat status and errcode. Many responses
 * also pair an int maxcount with one or more arrays, and nothing here ties that count to the array
 * lengths. Some types are structs with public fields such as data or result; those fields start as
 * null, and the structs are copied on assignment.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Windows.Forms;

namespace FaceRecognition
{
    class faceapis
    {
        /// <summary>
        /// Turns each byte into the char with the same code (0 to 255) and appends it, so {72, 105}
        /// gives "Hi" and an empty array gives an empty string. No text encoding is applied, so a
        /// multi-byte UTF-8 sequence becomes several separate chars. A null array throws when
        /// Length is read.
        /// </summary>
        public static string Cstr(byte[] bytes)
        {
            string str = "";
            for (int i = 0; i < bytes.Length; i++)
            {
                char ch = Convert.ToChar(bytes[i]);
                str += ch.ToString();
            }
            return str;
        }

        /// <summary>
        /// Holds only the email and pass pair, which the request types below repeat as their own
        /// fields instead of embedding this class.
        /// </summary>
        public class credentials
        {
            public string email { get; set; }
            public string pass { get; set; }
        }

        public class getsearchnamerequest
        {
            public string email { get; set; }
            public string pass { get; set; }
            public string name { get; set; }
        }
        public class getsearchnameresponse
        {
            public string status { get; set; }
            public string errcode { get; set; }
            /// <summary>
            /// maxcount is stored on its own and is not checked against data.Length. Nothing keeps
            /// data, detail, picurl, info and comment the same length, so check each array's own
            /// length before indexing it.
            /// </summary>
            public int maxcount { get; set; }
            public string[] data { get; set; }
            public string[] detail { get; set; }
            public string[] picurl { get; set; }
            public string[] info { get; set; }
            public string[] comment { get; set; }
        }

        public class getemailrequest
        {
            public string email { get; set; }
            public string pass { get; set; }
        }
        public class getemailresponse
        {
            public string status { get; set; }
            public string errcode { get; set; }
            public int maxcount { get; set; }
            public string[] data { get; set; }
        }

        public class setlockrequest
        {
            public string email { get; set; }
            public string pass { get; set; }
            public string location { get; set; }
            public string id { get; set; }
            public string state { get; set; }
        }
        public class setlockresponse
        {
            public string status { get; set; }
            public string errcode { get; set; }
        }

        public class getlockrequest
        {
            public string email { get; set; }
            public string pass { get; set; }
            public string sid { get; set; }
        }
        public class getlockresponse
        {
            public string status { get; set; }
            public string errcode { get; set; }
            public int maxcount { get; set; }
            /// <summary>
            /// A rectangular two-dimensional array: every row has the same number of columns.
            /// Elements are read as data[row, col], with GetLength(0) and GetLength(1) giving the
            /// bounds.
            /// </summary>
            public string[,] data { get; set; }
        }
        /// <summary>
        /// Because this is a struct, copying a putlockrequest also copies its data field, so
        /// changing switch1 on the copy leaves the original unchanged. A default instance has a
        /// null deviceid and a null switch1.
        /// </summary>
        public struct putlockrequest
        {
            public string deviceid { get; set; }
            public switchstruct data;

        }
        public struct switchstruct
        {
            public string switch1 { get; set; }
        }
        public class getidrequest
        {
            public string email { get; set; }
            public string pass { get; set; }
            public string id { get; set; }
        }
        public class getidresponse
        {
            public string qrtyp { get; set; }
            public string statusmsg { get; set; }
            public string status { get; set; }
            public string info { get; set; }
            public string cemail { get; set; }
            public string picurl { get; set; }
            public string comment { get; set; }
            /// <summary>
            /// accessed and accessedmax are ints here but strings in getqridresponse, so values
            /// moving between the two types need conversion.
            /// </summary>
            public int accessed { get; set; }
            public int accessedmax { get; set; }
            public string qrsecure { get; set; }

        }
        public class getcomparerequest
        {
            public string email { get; set; }
            public string pass { get; set; }
            public string apitype { get; set; }
            public string campaign { get; set; }
            public string refno { get; set; }
            /// <summary>
            /// stationid is an int here but a string in getlockactionrequest, so the same station
            /// value must be converted when moving between them.
            /// </summary>
            public int stationid { get; set; }
            public string imgencoded { get; set; }
        }
        public class getcompareresponse1
        {
            public string status { get; set; }
            public string errcode { get; set; }
            public string refno { get; set; }
        }
        public struct getcompareresponse2
        {
            public string status { get; set; }
            public string errcode { get; set; }
            public string statusmsg { get; set; }
            public int matchmax { get; set; }
            /// <summary>
            /// result is a public field, not a property, and it is null on a default struct. Check
            /// it for null before indexing it by matchmax, since nothing ties matchmax to
            /// result.Length.
            /// </summary>
            public result[] result;

        }

        public struct result
        {
            public string name { get; set; }
            public string id { get; set; }
        }
        public class requestend
        {
            public string data_arr { get; set; }
        }

        public class getcampaignrequest
        {
            public string email { get; set; }
            public string pass { get; set; }
        }
        public class getcampaignresponse
        {
            public string status { get; set; }
            public string errcode { get; set; }
            public int maxcount { get; set; }
            public string[] data { get; set; }
        }

        public class getidcampaignrequest
        {
            public string email { get; set; }
            public string pass { get; set; }
            public string campaign { get; set; }
        }
        public struct getidcampaignresponse
        {
            public string status { get; set; }
            public string errcode { get; set; }
            public int maxcount { get; set; }
            /// <summary>
            /// data is a struct holding two separate arrays, campaign and id. Nothing here forces
            /// their lengths to match each other or to equal maxcount.
            /// </summary>
            public idnresult data;
        }

        public class getresendpassrequest
        {
            /// <summary>
            /// Carries only email, unlike the other requests, which also send pass.
            /// </summary>
            public string email { get; set; }
        }
        public class getresendpassresponse
        {
            public string status { get; set; }
        }
        public struct idnresult
        {
            public string[] campaign { get; set; }
            public string[] id { get; set; }
        }
        public class getqridrequest
        {
            public string email { get; set; }
            public string pass { get; set; }
            public string id { get; set; }
            public string campaign { get; set; }
            /// <summary>
            /// The timestamp is split into six string fields, so no range or format check applies.
            /// Any zero-padding or numeric parsing is left to the code that fills or reads them.
            /// </summary>
            public string year { get; set; }
            public string month { get; set; }
            public string day { get; set; }
            public string hour { get; set; }
            public string minute { get; set; }
            public string second { get; set; }
            public string image { get; set; }
        }
        public class getqridresponse
        {
            public string qrtyp { get; set; }
            public string statusmsg { get; set; }
            public string status { get; set; }
            public string info { get; set; }
            public string cemail { get; set; }
            public string picurl { get; set; }
            public string comment { get; set; }
            public string accessed { get; set; }
            public string accessedmax { get; set; }
            public string qrsecure { get; set; }

        }

        public class getqrdatarequest
        {
            public string email { get; set; }
            public string pass { get; set; }
            public string campaign { get; set; }
            /// <summary>
            /// datalimit is an int and is 0 when not set.
            /// </summary>
            public int datalimit { get; set; }
        }

        public struct getqrdataresponse
        {
            public string statusmsg { get; set; }
            public string status { get; set; }
            public int maxcount { get; set; }
            /// <summary>
            /// result is a public field that is null on a default instance, and maxcount is not
            /// derived from its length.
            /// </summary>
            public getqrdataresult[] result;
        }
        public struct getqrdataresult
        {
            public string active { get; set; }
            public string typ { get; set; }
            public string info { get; set; }
            public string id { get; set; }
            public string cemail { get; set; }
            public string picurl { get; set; }
            public string picurlorig { get; set; }

            public string comment { get; set; }
            public string accessed { get; set; }
            public string accessedmax { get; set; }
            public string qrsecure { get; set; }
        }


        public class getlockactionrequest
        {
            public string email { get; set; }
            public string pass { get; set; }
            public string stationid { get; set; }
        }
        public class getlockactionresponse
        {
            public string status { get; set; }
            public string errcode { get; set; }
        }
        /// <summary>
        /// Pairs an int index, OpenCvId, with Name and DeviceId strings. Nothing here checks that
        /// the index is in range or unique.
        /// </summary>
        public class CameraDevice
        {
            public int OpenCvId { get; set; }
            public string Name { get; set; }
            public string DeviceId { get; set; }
        }
        public class getqrdataofflineresponse
        {
            public string statusmsg { get; set; }
        }
        public class getqrdataofflinerecords
        {
            /// <summary>
            /// data is a public field while maxrec is a property. maxrec is stored separately and
            /// is not derived from data.Length.
            /// </summary>
            public getqrdataofflinerecord[] data;
            public int maxrec { get; set; }
        }
        /// <summary>
        /// Not used by the other types shown here. It carries a subset of the fields in
        /// getqrdataofflinerecord.
        /// </summary>
        public class getqrdataoffline10
        {
            public string id { get; set; }
            public string campaign { get; set; }
            public string param1 { get; set; }
            public string year { get; set; }
            public string month { get; set; }
            public string day { get; set; }
            public string hour { get; set; }
            public string minute { get; set; }
            public string second { get; set; }
            public string image { get; set; }
        }

        /// <summary>
        /// Has the same data and maxrec members as getqrdataofflinerecords, plus email and pass.
        /// Copying this struct copies the array reference, not the records, so both copies share
        /// one array.
        /// </summary>
        public struct getqrdataoffline
        {
            public string email { get; set; }
            public string pass { get; set; }
            public getqrdataofflinerecord[] data;
            public int maxrec { get; set; }
        }

        /// <summary>
        /// Combines picurl, typ and cemail from the QR data result with the split timestamp, param1
        /// and image fields of getqrdataoffline10. Because this is a struct, editing a record
        /// through an array index changes it in place, but copying it into a local variable and
        /// editing that leaves the array unchanged.
        /// </summary>
        public struct getqrdataofflinerecord
        {
            public string id { get; set; }
            public string picurl { get; set; }
            public string typ { get; set; }
            public string campaign { get; set; }
            public string cemail { get; set; }
            public string param1 { get; set; }
            public string year { get; set; }
            public string month { get; set; }
            public string day { get; set; }
            public string hour { get; set; }
            public string minute { get; set; }
            public string second { get; set; }
            public string image { get; set; }
        }
    }
}
