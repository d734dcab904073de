/*
 * Runs a QR access station on one form. The constructor fills the option boxes and camera lists.
 * Login fetches campaigns and lock rows, and picking a campaign runs loadcampaign on its own
 * thread; in offline modes that fills responseqrdata with every record and swaps each picture URL
 * for base64 image data. Start opens the scan camera, and the photo camera when photocheck is
 * ticked, then runs launcher on a worker thread. Each pass decodes a frame, checks the code online
 * or in responseqrdata, shows granted or denied, plays a sound and may switch locks. Offline
 * grants are appended to offlinerecords.txt, and offlinesyncfromfile posts that file back in
 * batches. launcher, the lookup buttons and displaytimerfunc share fields such as qrid, qridlast,
 * info, picurl and displaybol, and service replies are base64 text that faceapis.Cstr turns into
 * JSON.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using static FaceRecognition.faceapis;
using System.IO;
using System.Net;
using System.Threading;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using ZXing;
using System.Net.Mail;
using Hompus.VideoInputDevices;
using System.Media;
using System.Timers;
using Timer = System.Threading.Timer;
using System.Configuration;


namespace FaceRecognition
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// vc is the scan camera and vc2 the photo camera. Both objects also serve as lock targets,
        /// so launcher's reads and stopbut_Click's releases never overlap on the same camera.
        /// </summary>
        private VideoCapture vc, vc2;
        /// <summary>
        /// One Mat is reused by every read from both cameras. launcher reads the photo frame into
        /// it only after the scan frame has been turned into bitmaps.
        /// </summary>
        private Mat frame;
        /// <summary>
        /// popcampaign becomes true only after Form1_Load parses the email list reply, and both
        /// login handlers do nothing without it. selectcampaign is true only when the campaign list
        /// holds at least one entry after "All", and loadcampaign does nothing without it.
        /// </summary>
        private bool popcampaign, selectcampaign;
        /// <summary>
        /// Each lockinfo row is read by column: 0 is compared with the station text, 1 to 3 go to
        /// putlocks, 2 also goes to setlockstate, and 4 must be "Y" for the row to be switched.
        /// lockmax is the number of rows the loop visits.
        /// </summary>
        private string[,] lockinfo;
        private int lockmax;
        /// <summary>
        /// datelast holds the yyyyMMdd date of the last daily refresh. It starts as "NA", so the
        /// first pass that falls in the chosen hour always refreshes.
        /// </summary>
        private string datecurrent;
        private string datelast;
        private string timecurrent;
        /// <summary>
        /// qrid holds the decoded text of the current frame or "Not Found". The lookup buttons also
        /// set it, and button5_Click then processes it as if it had been scanned.
        /// </summary>
        private string qrid;
        private string qridold;
        /// <summary>
        /// qridsound is the last ID the granted sound played for. The same ID granted again in a
        /// row plays no sound, and startbut_Click resets it to "NA".
        /// </summary>
        private string qridsound;
        /// <summary>
        /// picurl holds either a URL or base64 image data, depending on the mode; the ID picture is
        /// loaded from it. picurlorig keeps the record's original picture URL and is written into
        /// each offline record.
        /// </summary>
        private string picurl;
        private string picurlorig;
        private string comment;
        private string info,
            cemail;
        /// <summary>
        /// These hold the most recent granted record's details. accessed and accessedmax are
        /// numeric strings passed to int.Parse, and the code compares qrtyp with "T" and "A".
        /// </summary>
        private string statusmsg, qrtyp, accessed, accessedmax;
        /// <summary>
        /// All three files sit beside the executable: credentials.txt, offlinerecords.txt (grants
        /// waiting to be posted) and offlineinputrecords.txt (records read in mode "Y - from
        /// File").
        /// </summary>
        private string currentpath, currentofflinepath,currentofflineinputpath;
        List<CameraDevice> camlist;
        private System.Drawing.Bitmap bitmap1;
        private string filename1;
        private string curdir;
        /// <summary>
        /// "none" never equals a decoded ID, so the first scan after start or stop always passes
        /// the duplicate test.
        /// </summary>
        private string qridlast = "none";
        /// <summary>
        /// Form1_Load sets usemem to true, and only the hidden checkBox1 changes it. When it is
        /// true in an offline mode, pictures are decoded from base64 strings rather than loaded by
        /// URL.
        /// </summary>
        private bool usemem;
        /// <summary>
        /// displaybol is false while a grant is on screen. launcher then leaves the display alone
        /// on later frames until displaytimerfunc sets it back to true.
        /// </summary>
        private bool displaybol = true;
        private string image64;
        /// <summary>
        /// picurloffline holds the base64 placeholder image fetched from the napicurl setting. It
        /// is shown for denials and at start in offline modes, and stays "" until a fetch succeeds.
        /// </summary>
        private string picurloffline = "";
        private int xglobal = 10;
        /// <summary>
        /// pictureid's design-time position is captured in Form1_Load, and Form1_Resize puts the
        /// picture back at picleft when the window returns to normal.
        /// </summary>
        private int picleft;
        private int pictop;
        /// <summary>
        /// maximage is true while pictureid is shown at four times its size, so each resize
        /// direction is applied only once.
        /// </summary>
        private bool maximage;
        public int global_counter = 0;
        /// <summary>
        /// arrsizetmp is the batch size for offlinesyncfromfile. It is reset to 50 at each sync and
        /// cut down for the last, shorter batch.
        /// </summary>
        private long arrsizetmp = 50;
        /// <summary>
        /// responseqrdata is the downloaded or file-read record set that offline lookups search.
        /// urlcontent2base64progress replaces each record's picurl with base64 image data.
        /// </summary>
        getqrdataresponse responseqrdata;
        getsearchnameresponse responseqrsearchname;

        /// <summary>
        /// Both players are built from embedded resources. launcher calls Play, which returns at
        /// once.
        /// </summary>
        private System.Media.SoundPlayer grantedsound = new System.Media.SoundPlayer(Properties.Resources.grantedfinal);
        private System.Media.SoundPlayer deniedsound =new System.Media.SoundPlayer(Properties.Resources.deniedfinal);
       

        /// <summary>
        /// requestdata.maxrec counts offline grants saved this session, and
        /// combodowndata_SelectedIndexChanged checks it before enabling sync. offlinesyncfromfile
        /// replaces requestdata with the file's contents.
        /// </summary>
        getqrdataofflinerecords requestdata;
        getqrdataofflinerecords requestdatafin;

        private static System.Threading.Timer displaytimers2;
        /// <summary>
        /// displaytimers is a one-shot timer, restarted by each grant, that clears the granted
        /// display after the pause delay.
        /// </summary>
        private System.Timers.Timer displaytimers;
        /// <summary>
        /// scanthread runs launcher. Form1_Closing joins it.
        /// </summary>
        private Thread scanthread;
        private System.Timers.Timer timer2;


        /// <summary>
        /// timerbol is the scan loop's run flag. startbut_Click sets it, and stopbut_Click and
        /// Form1_Closing clear it.
        /// </summary>
        bool timerbol;


        /// <summary>
        /// Fills every option list with its defaults and lists the cameras before the form is
        /// shown. Form1_Load then finishes setup that depends on the network and saved files.
        /// </summary>
        public Form1()
        {

            InitializeComponent();


            // Both captures are created unopened. startbut_Click and snapshotimage64 open them
            // with the current selections.
            frame = new Mat();
            vc = new VideoCapture();
            vc2 = new VideoCapture();

            comboBox_limit.Items.Add("None");
            comboBox_limit.Items.Add("1 year");
            comboBox_limit.Items.Add("2 years");
            comboBox_limit.Items.Add("3 years");
            comboBox_limit.Items.Add("4 years");
            comboBox_limit.Items.Add("5 years");
            comboBox_limit.Items.Add("6 years");
            // The selected index, not the text, is passed to getqrdata as the age limit for
            // downloaded data.
            comboBox_limit.SelectedIndex = 0;


            // Stations are "1" to "100". combostation.Text is sent to getlocks and compared with
            // lockinfo column 0.
            for (int i = 1; i < 101; i++)
            {
                combostation.Items.Add(i.ToString());
            }
            combostation.SelectedIndex = 0;

            combocamtyp.Items.Add("WEB");
            combocamtyp.Items.Add("IP");
            combocamtyp.SelectedIndex = 0;

            combocamtyp2.Items.Add("WEB");
            combocamtyp2.Items.Add("IP");
            combocamtyp2.SelectedIndex = 0;


            // launcher tests only the first character, and "Y" means locks are switched directly
            // from lockinfo rather than through getlockaction.
            combointernal.Items.Add("N");
            combointernal.Items.Add("Y");
            combointernal.SelectedIndex = 1;

            combouselocks.Items.Add("N");
            combouselocks.Items.Add("Y");
            combouselocks.SelectedIndex = 0;

            // Index 0 ("N") checks each scan online, index 1 downloads all records from the
            // service and index 2 reads them from offlineinputrecords.txt. Code tests both Text ==
            // "N" and SelectedIndex > 0, so the item order matters.
            combodowndata.Items.Add("N");
            combodowndata.Items.Add("Y - from DB");
            combodowndata.Items.Add("Y - from File");
            combodowndata.SelectedIndex = 0;

            // Item 0 is "Never", and items 1 to 24 are hours "00" to "23". launcher compares them
            // with DateTime.Now.ToString("HH"); for example, index 4 is "03" and refreshes during
            // the 3 a.m. hour.
            comborefresh.Items.Add("Never");
            for (int i = 0; i < 24; i++)
            {
                comborefresh.Items.Add(i.ToString().PadLeft(2, '0'));
            }
            comborefresh.SelectedIndex = 0;



            camlist = facefunctions.GetAllConnectedCameras();

            // The index i gives a display pause of 100 + i * 1000 ms. The default index 6 gives
            // 6100 ms.
            comboBoxdelay.Items.Add("0 Secs");
            comboBoxdelay.Items.Add("1 Sec");
            comboBoxdelay.Items.Add("2 Secs");
            comboBoxdelay.Items.Add("3 Secs");
            comboBoxdelay.Items.Add("4 Secs");
            comboBoxdelay.Items.Add("5 Secs");
            comboBoxdelay.Items.Add("6 Secs");
            comboBoxdelay.Items.Add("7 Secs");
            comboBoxdelay.Items.Add("8 Secs");
            comboBoxdelay.Items.Add("9 Secs");
            comboBoxdelay.Items.Add("10 Secs");
            comboBoxdelay.SelectedIndex = 6;

            // The index i gives (i + 1) * 1000 ms between the two switches of On/Off and Off/On,
            // so the default index 2 waits 3000 ms.
            combolockdelay.Items.Add("0 Secs");
            combolockdelay.Items.Add("1 Sec");
            combolockdelay.Items.Add("2 Secs");
            combolockdelay.Items.Add("3 Secs");
            combolockdelay.Items.Add("4 Secs");
            combolockdelay.Items.Add("5 Secs");
            combolockdelay.Items.Add("6 Secs");
            combolockdelay.Items.Add("7 Secs");
            combolockdelay.Items.Add("8 Secs");
            combolockdelay.Items.Add("9 Secs");
            combolockdelay.Items.Add("10 Secs");
            combolockdelay.SelectedIndex = 2;

            // startbut_Click passes the selected position to VideoCapture.Open as the device
            // index, so list position stands for the device number.
            for (int i = 0; i < camlist.Count; i++)
            {
                combocamlist.Items.Add(camlist[i].Name);
                combocamlist2.Items.Add(camlist[i].Name);
            }

            if (camlist.Count > 0)
            {
                combocamlist.SelectedIndex = 0;
                combocamlist2.SelectedIndex = 0;

            }
            else
            {
                // The fallback runs only when GetAllConnectedCameras returns none. If enumeration
                // throws, both lists get a single "None" entry.
                try
                {

                    SystemDeviceEnumerator devices = new SystemDeviceEnumerator();
                    foreach (KeyValuePair<int, string> keyValuePair in devices
                        .ListVideoInputDevice())
                    {
                        combocamlist.Items.Add(keyValuePair.Value);
                        combocamlist2.Items.Add(keyValuePair.Value);
                    }
                    if (combocamlist.Items.Count > 0)
                    {
                        combocamlist.SelectedIndex = 0;
                        combocamlist2.SelectedIndex = 0;
                    }
                }
                catch (Exception e)
                {
                    combocamlist.Items.Add("None");
                    combocamlist.SelectedIndex = 0;
                    combocamlist2.Items.Add("None");
                    combocamlist2.SelectedIndex = 0;
                }

            }

            // Consecutive repeats of one ID are ignored by default; see the duplicate test in
            // launcher.
            dupscan.Checked = true;

            popcampaign = false;
            datelast = "NA";

            // All three paths are built next to the executable, not in the working directory.
            curdir = Path.GetDirectoryName(Application.ExecutablePath);
            currentpath = curdir + Path.DirectorySeparatorChar + "credentials.txt";
            currentofflinepath = curdir + Path.DirectorySeparatorChar + "offlinerecords.txt";
            currentofflineinputpath = curdir + Path.DirectorySeparatorChar + "offlineinputrecords.txt";
            // The 10000-element array matches the requestdata.maxrec < 10000 limits in launcher
            // and button5_Click.
            requestdata = new getqrdataofflinerecords();
            requestdata.maxrec = 0;
            requestdata.data = new getqrdataofflinerecord[10000];
            requestdata.data[0].id = "1";

        }




        /// <summary>
        /// Rebuilds both camera lists the same way the constructor does, clearing them first. The
        /// refresh pictures beside the lists call it.
        /// </summary>
        private void camerapop()
        {
            combocamlist.Items.Clear();
            combocamlist2.Items.Clear();
            camlist = facefunctions.GetAllConnectedCameras();

            for (int i = 0; i < camlist.Count; i++)
            {
                combocamlist.Items.Add(camlist[i].Name);
                combocamlist2.Items.Add(camlist[i].Name);
            }

            if (camlist.Count > 0)
            {
                combocamlist.SelectedIndex = 0;
                combocamlist2.SelectedIndex = 0;

            }
            else
            {
                try
                {

                    SystemDeviceEnumerator devices = new SystemDeviceEnumerator();
                    foreach (KeyValuePair<int, string> keyValuePair in devices
                        .ListVideoInputDevice())
                    {
                        combocamlist.Items.Add(keyValuePair.Value);
                        combocamlist2.Items.Add(keyValuePair.Value);
                    }

                    if (combocamlist.Items.Count > 0)
                    {
                        combocamlist.SelectedIndex = 0;
                        combocamlist2.SelectedIndex = 0;
                    }
                }
                catch (Exception e)
                {
                    combocamlist.Items.Add("None");
                    combocamlist.SelectedIndex = 0;
                    combocamlist2.Items.Add("None");
                    combocamlist2.SelectedIndex = 0;
                }

            }
        }

 
    /// <summary>
    /// Sizes the char array with GetCharCount first, then decodes the bytes as UTF-8 into it.
    /// </summary>
    public static string ByteArrayToStr(byte[] DataArray)
    {
        var decoder = System.Text.Encoding.UTF8.GetDecoder();
        char[] charArray = new char[decoder.GetCharCount(DataArray, 0, DataArray.Length)];
        decoder.GetChars(DataArray, 0, DataArray.Length, charArray, 0);
        return new string(charArray);
    }

        private void combostation_SelectedIndexChanged(object sender, EventArgs e)
        {


        }

        public System.Drawing.Bitmap ToGrayScale(System.Drawing.Bitmap Bmp)
        {
            int rgb;
            Color c;

            for (int y = 0; y < Bmp.Height; y++)
                for (int x = 0; x < Bmp.Width; x++)
                {
                    c = Bmp.GetPixel(x, y);
                    // Luma weights. (200, 100, 50) gives 60 + 58.7 + 5.7 = 124.4, which rounds to
                    // 124. The input bitmap is changed in place and also returned.
                    rgb = (int)Math.Round(.299 * c.R + .587 * c.G + .114 * c.B);
                    Bmp.SetPixel(x, y, Color.FromArgb(rgb, rgb, rgb));
                }
            return Bmp;
        }


        /// <summary>
        /// Thresholds on the green channel alone: G of 128 or more becomes white, 127 or less
        /// becomes black. The bitmap is changed in place and returned.
        /// </summary>
        public System.Drawing.Bitmap ToBW(System.Drawing.Bitmap Bmp)
        {
            int rgb;
            Color c;

            for (int y = 0; y < Bmp.Height; y++)
                for (int x = 0; x < Bmp.Width; x++)
                {
                    c = Bmp.GetPixel(x, y);
                    if (c.G > 127)
                    {
                        rgb = 255;
                    }
                    else
                    {
                        rgb = 0;
                    }

                    Bmp.SetPixel(x, y, Color.FromArgb(rgb, rgb, rgb));
                }
            return Bmp;
        }


        /// <summary>
        /// Has the same body as button6_Click: it shows the pending offline record count in the
        /// title, then reloads campaigns and lock rows for the entered credentials.
        /// </summary>
        private void comboemail_SelectedIndexChanged(object sender, EventArgs e)
        {
            long lc;
            lc = facefunctions.CountLinesReader(currentofflinepath);
            Form.ActiveForm.Text = "Melveria QR Tracker : " + lc.ToString() + " Offline Records ready to Post to Cloud";


            if (popcampaign)
            {
                selectcampaign = false;
                
                string camresp = facefunctions.getcampaignlist(textemail.Text, textpass.Text);
                getcampaignresponse responsen = new getcampaignresponse();
                try
                {
                    responsen = JsonConvert.DeserializeObject<getcampaignresponse>(faceapis.Cstr(Convert.FromBase64String(camresp)));

                    // Clearing resets the selection, so setting index 0 below raises
                    // SelectedIndexChanged and starts loadcampaign.
                    combocamp.Items.Clear();

                    combocamp.Items.Add("All");
                    // Empty names in the reply are skipped, so combocamp can hold fewer than
                    // maxcount + 1 entries.
                    for (int i = 0; i < responsen.maxcount; i++)
                    {
                        if (responsen.data[i] != "")
                        {
                            combocamp.Items.Add(responsen.data[i]);
                        }

                    }


                    if (combocamp.Items.Count > 0)
                    {
                        // selectcampaign is set only when at least one real campaign follows
                        // "All", and loadcampaign does nothing without it.
                        if (combocamp.Items.Count > 1)
                        {
                            selectcampaign = true;
                         }
                        combocamp.SelectedIndex = 0;
                    }

                    //--------------------LOCKS--------------

                    string respnlocks = facefunctions.getlocks(textemail.Text, textpass.Text, combostation.Text);
                    // The lock rows are stored for launcher, which switches them on each grant.
                    getlockresponse locksn = JsonConvert.DeserializeObject<getlockresponse>(faceapis.Cstr(Convert.FromBase64String(respnlocks)));
                    lockinfo = locksn.data;
                    lockmax = locksn.maxcount;


                    //-----------------------------------------

                }
                catch
                {
                    // Any failure clears the campaign list. Lock rows fetched earlier stay as they
                    // were.
                    combocamp.Items.Clear();
                }

            };
        }

        private void Form1_Closing(object sender, FormClosingEventArgs e)
        {
            // Closing ends the scan loop. Its last pass may still show a result through Invoke,
            // so the form handles messages until that pass is over.
            timerbol = false;
            while (scanthread != null && !scanthread.Join(10))
            {
                Application.DoEvents();
            }
            // The typed credentials are handed to savepass with credentials.txt. Form1_Load reads
            // them back through openpass as JSON with email and pass.
            facefunctions.savepass(textemail.Text, textpass.Text,currentpath);
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            // usemem is forced on here, whatever the hidden checkBox1 shows.
            usemem = true;


            // This is the same formula launcher applies on each grant. The default index 6 gives
            // 6100 ms.
            int msdelay = 100 + comboBoxdelay.SelectedIndex * 1000;
            displaytimers = new System.Timers.Timer(msdelay);


            displaytimers.Elapsed += new ElapsedEventHandler(displaytimerfunc);


            // With AutoReset false, the timer fires once each time it is enabled.
            displaytimers.AutoReset = false;
            displaytimers.Enabled= false;
            // displaytimerfunc resets the display, so it runs on the form's thread.
            displaytimers.SynchronizingObject = this;
            // offtimer hides the campaign alert 2.5 s after combodowndata changes.
            offtimer.Interval = 2500;
            // The scan loop shows the status pictures from its own thread. Under Mono a control's
            // window belongs to the thread that creates it, and only that thread paints it, so they
            // are created here.
            foreach (Control shown in new Control[] { picturestatus, picturestatus2 })
            {
                shown.CreateControl();
            }
            textalert.Visible = false;
            textcomment.Visible = false;
            textname.Visible = false;
            // The closing handler is attached here, not in the designer code.
            this.FormClosing += new FormClosingEventHandler(this.Form1_Closing);
            // Index 0 switches on, 1 switches off, 2 switches on then off after the lock delay,
            // and 3 switches off then on. launcher tests SelectedIndex, so the order matters.
            comboswitch.Items.Add("On");
            comboswitch.Items.Add("Off");
            comboswitch.Items.Add("On/Off");
            comboswitch.Items.Add("Off/On");
            comboswitch.SelectedIndex = 0;
            // The lookup buttons stay off until a campaign loads or the scanner stops.
            button3.Enabled=false;
            button4.Enabled=false;
            button5.Enabled=false;


            string emailresp = facefunctions.getemaillist("email", "pass");
            picleft = pictureid.Left;
            pictop = pictureid.Top;

            // The sync button is enabled when processpostfile reports true for offlinerecords.txt.
            if ( facefunctions.processpostfile(currentofflinepath ) )
            {
                button2.Enabled = true;
            };

                getemailresponse emailsn = new getemailresponse();
            try
            {
                emailsn = JsonConvert.DeserializeObject<getemailresponse>(faceapis.Cstr(Convert.FromBase64String(emailresp)));
                for (int i = 0; i < emailsn.maxcount; i++)
                {
                    comboemail.Items.Add(emailsn.data[i]);

                }


                // Start and Stop stay disabled here; loadcampaign or urlcontent2base64progress
                // enables Start once a campaign is ready.
                popcampaign = true;
                stopbut.Enabled = false;
                startbut.Enabled = false;
                picturestatus.Visible = false;
                picturestatus2.Visible = false;
                timer1.Enabled = false;

                // Saved credentials are restored last. A missing or unreadable file is caught
                // silently, after the email list and button states have already been set.
                credentials crd = JsonConvert.DeserializeObject<credentials>(facefunctions.openpass(currentpath));

                textemail.Text=crd.email;
                textpass.Text = crd.pass;
            }
            catch
            {
            }





        }


        /// <summary>
        /// Reopens the chosen cameras, resets the display state, and starts launcher on a new
        /// thread. The button is disabled until Stop, so only one scan thread runs from here.
        /// </summary>
        private void startbut_Click(object sender, EventArgs e)
        {
            textcomment.Visible = false;
            qridsound = "NA";
            button2.Enabled = false;
            button3.Enabled = false;
            button4.Enabled = false;
            button5.Enabled = false;
            displaybol = true;

            // nofacepicurl is the picture shown before any scan in online mode.
            picurl = ConfigurationManager.AppSettings["nofacepicurl"];
            // In offline modes with usemem, the ID picture starts as the base64 placeholder in
            // picurloffline, which is "" until it is fetched.
            if (usemem && combodowndata.SelectedIndex > 0)
            {
               
                getfilebase64topictureboxr(picurloffline, pictureid);
            }
            else
            {
                pictureid.ImageLocation = picurl;
            }
           

            
            // An open camera is released and reopened, so a changed camera selection takes effect
            // on restart.
            if (vc.IsOpened() == false)
            {
                if (combocamtyp.Text == "WEB")
                {
                    // "WEB" opens by list position. Any other type opens the text in textipcam as
                    // a stream source.
                    vc.Open(combocamlist.SelectedIndex);
                }
                else
                {
                    vc.Open(textipcam.Text);
                }

                
            }
            else
            {
                vc.Release();
                if (combocamtyp.Text == "WEB")
                {
                    vc.Open(combocamlist.SelectedIndex);
                }
                else
                {
                    vc.Open(textipcam.Text);
                }
            }




            // The photo camera is opened only when photocheck is ticked; otherwise launcher sends
            // "NA" as the photo.
            if (photocheck.Checked)
            {
                if (vc2.IsOpened() == false)
                {
                    if (combocamtyp2.Text == "WEB")
                    {
                        vc2.Open(combocamlist2.SelectedIndex);
                    }
                    else
                    {
                        vc2.Open(textipcam2.Text);
                    }

                }
                else
                {
                    vc2.Release();
                    if (combocamtyp2.Text == "WEB")
                    {
                        vc2.Open(combocamlist2.SelectedIndex);
                    }
                    else
                    {
                        vc2.Open(textipcam2.Text);
                    }
                }

            }

            startbut.Enabled = false;
            stopbut.Enabled = true;
            picturestatus.Visible = false;
            picturestatus2.Visible = false;

            // The flag is set before the thread starts, so launcher's first loop test passes.
            timerbol = true;
            // launcher keeps looping until stopbut_Click or Form1_Closing clears timerbol.
            scanthread = new Thread(launcher);
            scanthread.Start();

        }


        /// <summary>
        /// Only turns itself off.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
        }

        /// <summary>
        /// Shows global_percent in the title. Form.ActiveForm is null when another application has
        /// focus, and the catch covers that case.
        /// </summary>
        private void timer2_Tick(object sender, ElapsedEventArgs e)
        {

            try
            {
                Form.ActiveForm.Text = "Melveria QR Tracker : Offline Data " + global_percent.ToString() + "% Complete";
            }
            catch
            {
            }        
        
        }

        private void timer2_Tick3(object o)
        {

            try
            {
                Form.ActiveForm.Text = "Melveria QR Tracker : Offline Data " + global_percent.ToString() + "% Complete (" + global_counter.ToString() + ")";
            }
            catch
            {
            }

        }



        /// <summary>
        /// Hides the campaign alert. offtimer_Tick_1 is the handler the designer attaches.
        /// </summary>
        private void offtimer_Tick(object sender, EventArgs e)
        {
            textalert.Visible = false;
        }





        /// <summary>
        /// global_percent is the share of offline images processed, 0 to 100, written by
        /// urlcontent2base64progress.
        /// </summary>
        public  int global_percent { get; set; }



    


        /// <summary>
        /// Scan loop on a worker thread. It reads a frame, decodes a QR code, checks it online or
        /// in the downloaded list, shows granted or denied, switches locks, and once a day
        /// refreshes locks and offline data. Controls are set directly from this thread, but the
        /// preview, the name and comment boxes, and the status and ID pictures (their visibility
        /// and the ID picture itself) through Invoke on the form's thread.
        /// </summary>
        private void launcher()
        {

            // Each pass reads one frame, then runs the daily refresh check, then sleeps 500 ms, so
            // frames are taken at most about twice a second.
            while (timerbol)
            {
                string transaction = "";
                string stime = "";

                string status = "";


                // A failed read skips straight to the refresh check and the 500 ms pause.
                // stopbut_Click releases the cameras under the same locks, never during a read.
                bool framebol;
                lock (vc) framebol = vc.Read(frame);
                if (framebol)
                {
                    // Both frames are mirrored left to right before display and decoding.
                    Cv2.Flip(frame, frame, FlipMode.Y);
                    // The preview gets its own bitmap. The old preview image is disposed on the
                    // form's thread before the new one replaces it.
                    Image imgFrame = BitmapConverter.ToBitmap(frame);
                    Invoke((MethodInvoker)delegate {
                    if (picturescan.Image != null)
                    {
                        picturescan.Image.Dispose();
                    }
                    picturescan.Image = imgFrame;
                    });

                    qrid = "";
                    // A separate bitmap is used for decoding, and the using block disposes it
                    // after Decode.
                    Bitmap bitmap = BitmapConverter.ToBitmap(frame);
                    BarcodeReader reader = new BarcodeReader();
                    // TryHarder and AutoRotate make the reader search harder and try rotated
                    // images, at extra cost per frame.
                    reader.Options.TryHarder = true;
                    reader.AutoRotate = true;
                    reader.Options.PureBarcode = false;

                    using (var memory = bitmap)
                    {
                        Result result = reader.Decode(memory);

                        try
                        {
                            // ZXing's Decode returns null when no code is found. result.Text then
                            // throws, and the catch records "Not Found".
                            if (result.Text != null)
                            {
                                qrid = result.Text;
                                qridold = qrid;

                            }
                            else
                            {
                                qrid = ("Not Found");
                                qridold = qrid;


                            }
                        }
                        catch
                        {
                            qrid = ("Not Found");
                            qridold = qrid;

                        }

                    }



                    // A fresh reply object each pass means online grants read only this pass's
                    // reply fields.
                    getqridresponse responseqrid = new getqridresponse();

                    getqrdataresult qresp = new getqrdataresult();

                    // A decode is processed only if it differs from the last processed ID and is
                    // not "Not Found", or on every frame when dupscan is unchecked. In that case
                    // even "Not Found" frames pass and end with status "1". qridlast holds the last
                    // processed ID, and stopbut_Click resets it to "none" so the first scan after
                    // a restart always passes.
                    if ((qrid != qridlast && qrid != "Not Found") || dupscan.Checked == false)
                    {
                        qridlast = qrid;

                        if (photocheck.Checked)
                        {

                            lock (vc2) framebol = vc2.Read(frame);
                            if (framebol)
                            {


                                Cv2.Flip(frame, frame, FlipMode.Y);

                                Image imgFrame2 = BitmapConverter.ToBitmap(frame);
                                // The photo frame is JPEG-encoded at quality 75 and sent or stored
                                // as base64.
                                image64 = ImageToBase64(imgFrame2, 75);
                                imgFrame2.Dispose();

                            }



                        }
                        else
                        {
                            image64 = "NA";
                        }


                        // Online mode: the service decides. A reply status of "0" grants, and an
                        // unreadable reply or "Not Found" gives "1".
                        if (combodowndata.Text == "N")
                        {
                            if (qrid != "Not Found")
                            {
                                string getqridresp = facefunctions.getqrid(textemail.Text, textpass.Text, qrid, combocamp.Text, image64);

                                try
                                {
                                    responseqrid = JsonConvert.DeserializeObject<getqridresponse>(faceapis.Cstr(Convert.FromBase64String(getqridresp)));

                                    status = responseqrid.status;


                                    
                                }
                                catch
                                {
                                    status = "1";
                                }
                            }
                            else
                            {
                                status = "1";
                            }


                        }
                        else
                        {

                            if (qrid != "Not Found")
                            {
                                // Offline mode: the ID is looked up in responseqrdata, and a
                                // returned id of "0" means no match.
                                qresp= facefunctions.getqridsearch(textemail.Text, textpass.Text, qrid, responseqrdata);
                                DateTime scantime = DateTime.Now;
                                // The scan time is split later into year, month and day from the
                                // 8-digit date, and hour, minute and second from the 6-digit time.
                                transaction = scantime.ToString("yyyyMMdd");
                                stime = scantime.ToString("HHmmss");

                                if (qresp.id!="0")
                                {
                                    status = "0";
                                    info = qresp.info;

                                    comment = qresp.comment;
                                    cemail = qresp.cemail;
                                    picurl = qresp.picurl;
                                    picurlorig = qresp.picurlorig;
                                    qrtyp = qresp.typ;
                                    accessed = qresp.accessed;
                                    accessedmax = qresp.accessedmax;


                                }
                                else
                                {
                                    status = "1";
                                }


                                
                            }
                            else
                            {
                                status = "1";
                            }
                        }

                    } //valid scan



                    // Only a grant sets status "0". Denied IDs, unread frames and passes skipped
                    // by the duplicate test go to the else branch at the end.
                    if (status == "0")
                    {

                        if (combodowndata.Text == "N")
                        {

                            // In online mode, the displayed and stored details come from the
                            // service reply of this pass.
                            info = responseqrid.info;
                            comment = responseqrid.comment;
                            cemail = responseqrid.cemail;
                            picurl = responseqrid.picurl;
                            qrtyp = responseqrid.qrtyp;
                            accessed = responseqrid.accessed;
                            accessedmax = responseqrid.accessedmax;
                            statusmsg = responseqrid.statusmsg;

                        }
                        else
                        {
                            if (combodowndata.SelectedIndex > 0)
                            {

                                // An offline grant is recorded only under the 10000 cap, and only
                                // while accessed is below accessedmax or the type is "A".
                                if (requestdata.maxrec < 10000)
                                {

                                    if (int.Parse( accessed)  < int.Parse( accessedmax) || qrtyp == "A")
                                    {
                                        if (qrtyp == "T")
                                        {
                                            qresp.accessed = (int.Parse(qresp.accessed) + 1).ToString(); // update client copy
                                        }

                                        // maxrec counts this session's saved grants, which
                                        // combodowndata_SelectedIndexChanged uses to enable sync.
                                        requestdata.maxrec = requestdata.maxrec + 1;
                                        // One line holds 13 fields joined by "--sep--": qrid,
                                        // picurlorig, qrtyp, comment, info, cemail, year, month,
                                        // day, hour, minute, second and the photo base64 (or
                                        // "NA").
                                        facefunctions.saveoffline(qrid + "--sep--" + picurlorig + "--sep--" + qrtyp + "--sep--" + comment + "--sep--" + info + "--sep--" + cemail + "--sep--" + transaction.Substring(0, 4) + "--sep--" + transaction.Substring(4, 2) + "--sep--" + transaction.Substring(6, 2) + "--sep--" + stime.Substring(0, 2) + "--sep--" + stime.Substring(2, 2) + "--sep--" + stime.Substring(4, 2) + "--sep--" + image64, currentofflinepath);


                                    }
                                }
                            }

                        }



                        // Only type "T" with a positive maximum is limited. accessed 3 with
                        // accessedmax 3 is denied, while accessedmax 0 never denies because the
                        // middle test fails.
                        if ((qrtyp == "T" && int.Parse(accessedmax) > 0 && int.Parse(accessed) >= int.Parse(accessedmax)) == false)
                        {
                           

                            Invoke((MethodInvoker)delegate {
                            picturestatus.Visible = true;
                            picturestatus2.Visible = false;
                            pictureid.Visible = true;
                            });
                            Thread.Sleep(100);
                            Invoke((MethodInvoker)delegate {
                            try
                            {
                                // In offline mode with usemem, picurl already holds base64 data,
                                // so it is decoded; otherwise it is a URL for ImageLocation.
                                if (usemem && combodowndata.SelectedIndex > 0)
                                {
                                  getfilebase64topictureboxr(picurl, pictureid);
                                }
                                else
                                {
                                    pictureid.ImageLocation = picurl;
                                }
                            }
                            catch
                            {
                                pictureid.ImageLocation = null;
                            }
                            });

                            // The result is shown on the form's thread: under Mono a control set from
                            // this thread is not reliably painted.
                            Invoke((MethodInvoker)delegate {
                            textcomment.Visible = true;
                            textname.Visible = true;
                            textname.Text = info;


                            textcomment.Text = comment;
                            });
                            // displaybol false keeps later non-grant frames from replacing the
                            // granted display until displaytimerfunc runs.
                            displaybol = false;
                           

                            // Stopping before re-enabling restarts the one-shot timer, so each new
                            // grant gets the full pause. Index 3 gives 3100 ms.
                            displaytimers.Stop(); 
                            int msdelay = 100 + comboBoxdelay.SelectedIndex * 1000;
                            displaytimers.Interval=msdelay;
                            displaytimers.Enabled = true;


                            // The sound plays only when the granted ID differs from the last one
                            // that played.
                            if (qridsound != qrid)
                            {
                                qridsound = qrid;
                                grantedsound.Play();
                            }





                            // Locks are switched on the scan thread, so each On/Off or Off/On row
                            // sleeps the loop. With lock delay index 2 and two matching rows, the
                            // pass pauses 6 s.
                            if (combouselocks.Text.Substring(0,1) == "Y")
                            {
                                if (combointernal.Text.Substring(0, 1) == "Y")
                                {
                                    int timedelayv = (combolockdelay.SelectedIndex + 1) * 1000;


                                    for (int i = 0; i < lockmax; i++)
                                    {
                                        // A row is switched only when its column 4 is "Y" and its
                                        // column 0 equals the chosen station.
                                        if (lockinfo[i, 4] == "Y" && lockinfo[i, 0].ToString() == combostation.Text)
                                        {
                                            if (comboswitch.SelectedIndex == 0)
                                            {
                                                facefunctions.putlocks(lockinfo[i, 1], lockinfo[i, 2], lockinfo[i, 3], "on");
                                                // setlockstate gets the final state, "1" after
                                                // ending on and "0" after ending off, plus the
                                                // download mode index.
                                                facefunctions.setlockstate(textemail.Text, textpass.Text, lockinfo[i, 2], "1", combodowndata.SelectedIndex);

                                            }
                                            else if (comboswitch.SelectedIndex == 1)
                                            {
                                                facefunctions.putlocks(lockinfo[i, 1], lockinfo[i, 2], lockinfo[i, 3], "off");
                                                facefunctions.setlockstate(textemail.Text, textpass.Text, lockinfo[i, 2], "0", combodowndata.SelectedIndex);

                                            }
                                            else if (comboswitch.SelectedIndex == 2)
                                            {
                                                facefunctions.putlocks(lockinfo[i, 1], lockinfo[i, 2], lockinfo[i, 3], "on");
                                                Thread.Sleep(timedelayv);
                                                facefunctions.putlocks(lockinfo[i, 1], lockinfo[i, 2], lockinfo[i, 3], "off");
                                                facefunctions.setlockstate(textemail.Text, textpass.Text, lockinfo[i, 2], "0", combodowndata.SelectedIndex);
                                            }
                                            else if (comboswitch.SelectedIndex == 3)
                                            {
                                                facefunctions.putlocks(lockinfo[i, 1], lockinfo[i, 2], lockinfo[i, 3], "off");
                                                Thread.Sleep(timedelayv);
                                                facefunctions.putlocks(lockinfo[i, 1], lockinfo[i, 2], lockinfo[i, 3], "on");
                                                facefunctions.setlockstate(textemail.Text, textpass.Text, lockinfo[i, 2], "1", combodowndata.SelectedIndex);

                                            }

                                        }

                                    }

                                }
                                else
                                {
                                    // With internal locks off, the station's lock action is
                                    // requested from the service instead.
                                    facefunctions.getlockaction(textemail.Text, textpass.Text, combostation.Text);

                                }

                            }



                        }
                        else
                        {
                            // This is the denial for a ticket over its limit. The napicurl
                            // placeholder is shown, or picurloffline in offline mode with usemem.
                            picurl = ConfigurationManager.AppSettings["napicurl"];
                            Invoke((MethodInvoker)delegate {
                            if (qrtyp == "T")
                            {
                                textname.Text = info + " Denied as Ticket Use Exceeded";
                            }
                            else
                            {
                                textname.Text = "Person Denied";
                            }

                            picturestatus.Visible = false;
                            picturestatus2.Visible = true;
                            textcomment.Visible = false;

                            pictureid.Visible = true;
                            });
                            Thread.Sleep(100);
                            Invoke((MethodInvoker)delegate {
                            try
                            {
                                if (usemem && combodowndata.SelectedIndex > 0)
                                {
                                    getfilebase64topictureboxr(picurloffline, pictureid);
                                }
                                else
                                {
                                    pictureid.ImageLocation = picurl;
                                }


                            }
                            catch
                            {
                                pictureid.ImageLocation = null;
                            }
                            });
                            Invoke((MethodInvoker)delegate {
                            textname.Visible = true;
                            });

                            if (qrid != "Not Found")
                            {
                                deniedsound.Play();
                            }


                        }





                    }
                    else
                    {

                        // While a grant is on screen, displaybol is false and these frames change
                        // nothing. Otherwise the denied picture and text are shown, and the ID
                        // picture is hidden.
                        if (displaybol)
                        {
                            Invoke((MethodInvoker)delegate {
                            if (qrtyp == "T")
                            {
                                textname.Text = info + " Denied as Ticket Not Valid";
                            }
                            else
                            {
                                textname.Text = "Person Denied";
                            }


                            picturestatus.Visible = false;
                            picturestatus2.Visible = true;
                            pictureid.Visible = false;
                            textcomment.Visible = false;
                            });
                        }
                    }

                }



                DateTime now = DateTime.Now;
                // The date and hour are taken fresh each pass for the daily refresh test below.
                datecurrent = now.ToString("yyyyMMdd");
                timecurrent = now.ToString("HH");

                // The refresh runs at most once per date, during the hour picked in comborefresh,
                // and only with internal locks "Y". datelast is set before fetching, so a failed
                // fetch is not retried until the next day.
                if (datecurrent != datelast && timecurrent == comborefresh.Text && combointernal.Text == "Y" && comborefresh.Text != "Never")
                {
                    datelast = datecurrent;
                    string respnlocks = facefunctions.getlocks(textemail.Text, textpass.Text, combostation.Text);
                    getlockresponse locksn = new getlockresponse();
                    try
                    {



                        // Lock rows are replaced only when the reply parses. Any exception in this
                        // block is swallowed, and the loop goes on.
                        locksn = JsonConvert.DeserializeObject<getlockresponse>(faceapis.Cstr(Convert.FromBase64String(respnlocks)));
                        lockinfo = locksn.data;
                        lockmax = locksn.maxcount;

                        // Offline modes first post pending grants, then reload the record set from
                        // the service or the input file, then fetch its images again.
                        if (combodowndata.SelectedIndex > 0)
                        {
                           
                           button4.Enabled = false;
                            button5.Enabled = false;


                                      
                            offlinesyncfromfile();

                            if (combodowndata.SelectedIndex == 1)
                            {
                                string resp = facefunctions.getqrdata(textemail.Text, textpass.Text, combocamp.Text, comboBox_limit.SelectedIndex);


                                responseqrdata = JsonConvert.DeserializeObject<getqrdataresponse>(faceapis.Cstr(Convert.FromBase64String(resp)));
                            }
                            else
                            {
                                long lc;
                                lc = facefunctions.CountLinesReader(currentofflineinputpath);
                               
                                if (lc > 0)
                                {
                                    responseqrdata = new getqrdataresponse();
                                    // The array is sized to the file's line count, one record per
                                    // line. An empty file leaves the previous responseqrdata in
                                    // place.
                                    responseqrdata.result = new getqrdataresult[lc];

                                    facefunctions.readofflineinput(currentofflineinputpath, ref responseqrdata, lc);

                                }




                            }
                           

                            offlinefilesprogress();

                        }
                    }
                    
                    catch
                    {
                    }



                }

                // The pause runs whether or not a frame was read.
                Thread.Sleep(500);
            }

            
        }




        /// <summary>
        /// Returns the installed codec whose format GUID matches, or null if there is none.
        /// </summary>
        private static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }


        /// <summary>
        /// Encodes the image in the given format into memory and returns the bytes.
        /// </summary>
        private static byte[] ToByteArray(Image image, ImageFormat format)
        {

            using (var ms = new MemoryStream())
            {
                image.Save(ms, format);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Finds an installed encoder by MIME type, for example "image/jpeg", or returns null.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }


        /// <summary>
        /// Uses the default JPEG settings. The quality overload below sets the level explicitly.
        /// </summary>
        public string ImageToBase64(Image imageIn)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                imageIn.Save(ms, ImageFormat.Jpeg);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// quality is the JPEG quality value, 0 to 100, and callers pass 75. Higher values make
        /// a longer base64 string for each scan photo.
        /// </summary>
        public string ImageToBase64(Image imageIn, long quality)
        {


            // Create an Encoder object based on the GUID for the Quality parameter category.
            System.Drawing.Imaging.Encoder myEncoder;

            // Create an EncoderParameters object.
            // An EncoderParameters object has an array of EncoderParameter objects. In this case, there is only one
            // EncoderParameter object in the array.
            EncoderParameters myEncoderParameters = new EncoderParameters(1);

            EncoderParameter myEncoderParameter;

            myEncoder = System.Drawing.Imaging.Encoder.Quality;
            myEncoderParameter = new EncoderParameter(myEncoder, quality);
            myEncoderParameters.Param[0] = myEncoderParameter;



            ImageCodecInfo jpegEncoder = GetEncoderInfo("image/jpeg");
            using (MemoryStream ms = new MemoryStream())
            {

                imageIn.Save(ms, jpegEncoder, myEncoderParameters);
                return Convert.ToBase64String(ms.ToArray());
            }
        }


        /// <summary>
        /// Downloads the image at imageUrl and saves it in the given format to filename.
        /// </summary>
        public void SaveImage(string imageUrl, string filename, ImageFormat format)
        {
            WebClient client = new WebClient();
            Stream stream = client.OpenRead(imageUrl);
            Bitmap bitmap = new Bitmap(stream);

            if (bitmap != null)
                bitmap.Save(filename, format);

            stream.Flush();
            stream.Close();
            client.Dispose();
        }


        /// <summary>
        /// As async void, it returns to its caller at the first await, so offlinepicurl returns the
        /// path before the file is written.
        /// </summary>
        private async void SaveFile(string fileUrl, string pathToSave)
        {
            HttpClient client = new HttpClient();
            Stream result = await (await client.GetAsync(fileUrl)).Content.ReadAsStreamAsync();
            FileStream fileStream = File.Create(pathToSave);
            result.CopyTo(fileStream);
            fileStream.Close();
        }

        /// <summary>
        /// filestringbase64 is a shared scratch field that holds the last image encoded by the
        /// download helpers.
        /// </summary>
        private string filestringbase64;

        /// <summary>
        /// Replaces each record's picurl with the base64 of its downloaded content, one record at a
        /// time, for all maxcount records.
        /// </summary>
        private async void urlcontent2base64()
        {


            for (int j = 0; j < responseqrdata.maxcount; j++)
            {
                HttpClient client = new HttpClient();
                Stream result = await (await client.GetAsync(responseqrdata.result[j].picurl)).Content.ReadAsStreamAsync();

                using (var ms = new MemoryStream())
                {
                    result.CopyTo(ms);
                    filestringbase64 = Convert.ToBase64String(ms.ToArray());
                }

                responseqrdata.result[j].picurl = filestringbase64;
            }



        }


        /// <summary>
        /// Does the same for the single record at idx, fetching from that record's picurl.
        /// </summary>
        private async void urlcontent2base64(string fileUrl, int idx)
        {



            HttpClient client = new HttpClient();
            Stream result = await (await client.GetAsync(responseqrdata.result[idx].picurl)).Content.ReadAsStreamAsync();



            using (var ms = new MemoryStream())
            {
                result.CopyTo(ms);
                filestringbase64 = Convert.ToBase64String(ms.ToArray());
            }

            responseqrdata.result[idx].picurl = filestringbase64;


        }


        /// <summary>
        /// Reached through offlinefilesprogress. It replaces each record's picture URL with base64
        /// data and reports progress, then fetches the placeholder, writes a final title and
        /// re-enables the buttons that loadcampaign disabled.
        /// </summary>
        private async void urlcontent2base64progress(int maxsize)
        {
            using (HttpClient httpClient = new HttpClient())
            {

                for (int i=0;i<maxsize;i++)
                {


                    // Joins the record's fields with "|" in this order: active, typ, info, id,
                    // cemail, picurl, comment, accessed, accessedmax, qrsecure.
                    string files =

                    responseqrdata.result[i].active +
                        "|" +
                    responseqrdata.result[i].typ +
                        "|" +
                    responseqrdata.result[i].info +
                        "|" +
                    responseqrdata.result[i].id +
                        "|" +
                    responseqrdata.result[i].cemail +

                         "|" +  responseqrdata.result[i].picurl +
                        "|" +
                    responseqrdata.result[i].comment +
                        "|" +
                     responseqrdata.result[i].accessed +
                        "|" +
                     responseqrdata.result[i].accessedmax +
                        "|" +
                     responseqrdata.result[i].qrsecure;


                    

                    // An image that cannot be fetched keeps its URL, and loading goes on.
                    try
                    {
                        Stream stream = await (await httpClient.GetAsync(responseqrdata.result[i].picurl)).Content.ReadAsStreamAsync();

                        using (var ms = new MemoryStream())
                        {
                            stream.CopyTo(ms);
                            filestringbase64 = Convert.ToBase64String(ms.ToArray());
                        }

                        responseqrdata.result[i].picurl = filestringbase64;
                    }
                    catch
                    {
                    }


                   
                    // Rounded share of records done, this one included. i = 49 of maxcount 200 gives
                    // 25, and the last pass reports 100.
                    global_percent = (int)Math.Round(100d * ((i + 1) / (double)responseqrdata.maxcount));
                    // Each record starts a short thread that writes the percentage into the title
                    // through progressqrdata.
                    Thread progressthread = new Thread(progressqrdata);
                    progressthread.Start(global_percent);




                 }

            }



            // The placeholder is fetched once all records have been processed, for denials and an
            // empty start screen.
            string url = ConfigurationManager.AppSettings["napicurl"];

            urlcontent2picurloffline(url);




            try
            {
                Form.ActiveForm.Text = "Melveria QR Tracker : Offline Data Loaded " + (global_percent).ToString() + "% of " + responseqrdata.maxcount.ToString() + " Records";
            }
            catch
            { 
            }

            

            // These buttons were disabled by loadcampaign or the daily refresh; the loading
            // finishes here.
            startbut.Enabled = true;
            button2.Enabled = true;
            button3.Enabled = true;
            button4.Enabled = true;
            button3.Enabled = true;




        }


        /// <summary>
        /// Fetches fileUrl and stores its base64 content in picurloffline.
        /// </summary>
        private async void urlcontent2picurloffline(string fileUrl)
        {


            // A placeholder that cannot be fetched leaves picurloffline as it was.
            try
            {
                HttpClient client = new HttpClient();
                Stream result = await (await client.GetAsync(fileUrl)).Content.ReadAsStreamAsync();



                using (var ms = new MemoryStream())
                {
                    result.CopyTo(ms);
                    filestringbase64 = Convert.ToBase64String(ms.ToArray());
                }

                picurloffline = filestringbase64;
            }
            catch
            {
            }


        }


        /// <summary>
        /// Decodes a base64 image into the picture box and disposes the old image only after the
        /// new one is built. If the text is a URL that was never converted, FromBase64String
        /// throws, the box keeps its picture, and the placeholder is fetched again.
        /// </summary>
        private void getfilebase64topictureboxr(string filestringimg, PictureBox pictureBoxtmp)
        {

            try
            {
                // The stream stays open for the image's lifetime, as Image.FromStream needs.
                Image image = Image.FromStream(new MemoryStream(Convert.FromBase64String(filestringimg)));
                if (pictureBoxtmp.Image != null)
                {
                    pictureBoxtmp.Image.Dispose();
                }
                pictureBoxtmp.Image = image;
            }
            catch
            {
                string url = ConfigurationManager.AppSettings["napicurl"];

                urlcontent2picurloffline(url);
            }
        }



        public void SetCallback()
        {
        }

        public void Callback(object state)
        {
        }



        /// <summary>
        /// Downloads urlstr fully into memory, then writes it to filepath. Any error is swallowed
        /// and no file is written.
        /// </summary>
        private async void savefile2(string urlstr, string filepath)
        {
            var client = new HttpClient();
            byte[] bytes = null;
            try
            {
                var stream = await (await client.GetAsync(urlstr)).Content.ReadAsStreamAsync();
                using (var ms = new MemoryStream())
                {
                    await stream.CopyToAsync(ms);
                    bytes = ms.ToArray();
                }
                System.IO.File.WriteAllBytes(filepath, bytes);
            }

            catch
            {

            }
        }


        /// <summary>
        /// Streams a successful response straight to fileName. Any other status throws "File not
        /// found".
        /// </summary>
        private async void savefile3(string url, string fileName)
        {
            using (HttpClient client = new HttpClient())
            {
                using (HttpResponseMessage response = await client.GetAsync(url))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        Stream inputStream = await response.Content.ReadAsStreamAsync();
                        FileInfo fileInfo = new FileInfo(fileName);
                        using (Stream outputStream = fileInfo.OpenWrite())
                        {
                            await inputStream.CopyToAsync(outputStream);
                        }
                    }
                    else
                    {
                        throw new Exception("File not found");
                    }
                }
            }
        }


        /******************************************************************************************************/
        /********************************** OFFLINE FUNCTIONS *************************************************/

        private string offlinepicurl(string picurltmp)
        {
            // The file name is the text after the last '/', passed through cleanname. Without a
            // '/', LastIndexOf returns -1 and the whole string is used. For example, "x/y/a:b.png"
            // saves as "ab.png" under Documents\melveria_images.
            string picurlv;
            string filepath1;

            int starti = 0;
            System.Threading.Thread.Sleep(100);

            starti = picurltmp.LastIndexOf('/');
            picurlv = picurltmp.Substring(starti + 1);
            picurlv = cleanname(picurlv);

            string personalFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "melveria_images");

            if (!Directory.Exists(personalFolder))
            {
                Directory.CreateDirectory(personalFolder);
            }
            filepath1 = Path.Combine(personalFolder, picurlv);


            SaveFile(picurltmp, filepath1);
            return filepath1;

        }

        /// <summary>
        /// Returns whatever image was last encoded into filestringbase64.
        /// </summary>
        private string offlinepicurlmem(string picurltmp)
        {
            

            return filestringbase64;


    }


    /// <summary>
    /// Strips : ! ? , &gt; and &lt; from a file name; for example, "a?b&lt;c.png" becomes
    /// "abc.png".
    /// </summary>
    private string cleanname(string tmpfilename)
        {
            return tmpfilename.Replace(":", "").Replace("!","").Replace("?", "").Replace(",", "").Replace(">", "").Replace( "<", "");


        }

            /// <summary>
            /// Shows picurltmp in pictureid, waits 2 s for it to load, and saves the shown image as
            /// PNG under the same folder as offlinepicurl, named from the URL's last segment.
            /// </summary>
            private string offlinepicurl2(string picurltmp)
        {
            string picurlv;
            string filepath1;

            pictureid.Visible = true;

            try
            {
                pictureid.ImageLocation = picurltmp;
            }
            catch
            {
                pictureid.ImageLocation = null;
            }



            int starti = 0;
            System.Threading.Thread.Sleep(2000);

            starti = picurltmp.LastIndexOf('/');
            picurlv = picurltmp.Substring(starti + 1);



            string personalFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "melveria_images");

            if (!Directory.Exists(personalFolder))
            {
                Directory.CreateDirectory(personalFolder);
            }
            filepath1 = Path.Combine(personalFolder, picurlv);

            Bitmap snap = new System.Drawing.Bitmap(pictureid.Image);
            snap.Save(filepath1, ImageFormat.Png);

            return filepath1;

        }







        /// <summary>
        /// Clearing timerbol ends launcher after its current pass. qridlast is reset so the same ID
        /// is accepted again after a restart.
        /// </summary>
        private void stopbut_Click(object sender, EventArgs e)
        {

            button3.Enabled = true;
            button4.Enabled = false;
            if (combodowndata.SelectedIndex > 0 )
            {
                button2.Enabled = true;
            }
            timer1.Enabled = false;

            // Each release takes the same lock launcher holds while reading, so it waits for any
            // read in progress to finish.
            lock (vc) vc.Release();
            lock (vc2) vc2.Release();
            startbut.Enabled = true;
            button3.Enabled = true;
            stopbut.Enabled = false;
            picturestatus.Visible = false;
            picturestatus2.Visible = false;
            timerbol = false;
            qridlast = "none";


            System.Threading.Thread.Sleep(500);

        }




        /// <summary>
        /// Each selection runs loadcampaign on a new thread, so the form's thread returns at once
        /// while the service calls run.
        /// </summary>
        private void combocamp_SelectedIndexChanged(object sender, EventArgs e)
        {
            Thread processthread = new Thread(() =>
           {
               // A failed or unreadable service reply leaves the campaign unloaded.
               try
               {
                   loadcampaign();
               }
               catch
               {
               }

           });
            processthread.Start();
        }

        /// <summary>
        /// Processes all maxcount records of responseqrdata.
        /// </summary>
        private void offlinefilesprogress()
        {
            urlcontent2base64progress(responseqrdata.maxcount);
        }

        private int global_percent_get()
        {
            return global_percent;
        }

        /// <summary>
        /// Receives the percentage boxed as object from the progress thread.
        /// </summary>
        private void progressqrdata(object percent)
        {
            try
            {
                Form.ActiveForm.Text = "Melveria QR Tracker : Offline Images Loading " + ((int)percent).ToString() + "% of " +  responseqrdata.maxcount.ToString() + " Records";
            }
            catch
            {
            } 
        }

        /// <summary>
        /// With usemem, pictures become base64 in memory; otherwise each is saved to disk, and
        /// picurl becomes the file path.
        /// </summary>
        private void offlinefiles()
        {

            if (usemem)
            {
                urlcontent2base64();
            }
            else
            {
                for (int i = 0; i < responseqrdata.maxcount; i++)
                {
                    responseqrdata.result[i].picurl = offlinepicurl(responseqrdata.result[i].picurl);

                }
            }

        }




        private void loadcampaign()
        {
            // Offline modes disable start, sync and lookup until urlcontent2base64progress turns
            // them back on.
            if (combodowndata.SelectedIndex > 0)
            {
                Text = "Melveria QR Tracker : Offline Data Loading (BUSY)";

                startbut.Enabled = false;
                button2.Enabled= false;
                button3.Enabled = false;

            }
            else
            {
                Text = "Melveria QR Tracker";
            }


            // Without selectcampaign, no campaign data is loaded and the buttons stay as set
            // above.
            if (selectcampaign)
            {


                string camresp = facefunctions.getidcampaignlist(textemail.Text, textpass.Text, combocamp.Text);
                // responsen.maxcount is used only online, where Start is enabled when the campaign
                // has entries or is "All".
                getidcampaignresponse responsen = JsonConvert.DeserializeObject<getidcampaignresponse>(faceapis.Cstr(Convert.FromBase64String(camresp)));




                if (combodowndata.SelectedIndex > 0)
                {
                    button4.Enabled = false;
                    button5.Enabled = false;



                    // Index 1 downloads the campaign's records, limited by comboBox_limit's index.
                    if (combodowndata.SelectedIndex == 1)
                    {
                        string resp = facefunctions.getqrdata(textemail.Text, textpass.Text, combocamp.Text, comboBox_limit.SelectedIndex);
                        Text = "Melveria QR Tracker : Offline Data Processing (BUSY)";

                        responseqrdata = JsonConvert.DeserializeObject<getqrdataresponse>(faceapis.Cstr(Convert.FromBase64String(resp)));

                    }
                    else
                    {
                        long lc;
                        // Index 2 reads offlineinputrecords.txt, one record per line, into an
                        // array sized to the line count.
                        lc = facefunctions.CountLinesReader(currentofflineinputpath);
                        

                        if (lc > 0)
                        {
                            responseqrdata = new getqrdataresponse();
                            responseqrdata.result = new getqrdataresult[lc];

                            facefunctions.readofflineinput(currentofflineinputpath, ref responseqrdata, lc);

                           



                        }

                    }

                    // Images are fetched for whichever record set was just loaded; this also
                    // enables Start when done.
                    offlinefilesprogress();

                    

                }
                else
                {
                    if (responsen.maxcount > 0 || combocamp.Text == "All")
                    {
                        startbut.Enabled = true;
                        button3.Enabled = true;
                    }

                }


            }
        }


        /// <summary>
        /// Sync is disabled for "N". In offline modes it is enabled only if grants were saved this
        /// session; the alert then shows for 2.5 s.
        /// </summary>
        private void combodowndata_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (combodowndata.Text == "N")
            {
                button2.Enabled = false;
            }
            else if (requestdata.maxrec > 0 && combodowndata.SelectedIndex > 0)
            {
                button2.Enabled = true;
            }

            textalert.Visible = true;
            offtimer.Enabled = true;
        }

        /// <summary>
        /// Asks the service to resend the password for the typed email. This reply is parsed as
        /// plain JSON, not base64, and its status is shown.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string resp = facefunctions.getresendpass(textemail.Text);
            textcomment.Visible = true;
            getresendpassresponse resendresp = new getresendpassresponse();
            try
            {
                resendresp = JsonConvert.DeserializeObject<getresendpassresponse>(resp);
                textcomment.Text = resendresp.status;
            }
            catch
            {
                textcomment.Text = "Internet Network Error";
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            offlinesyncfromfile();
        }


        /// <summary>
        /// Posts the in-memory requestdata records in batches of 100; for example, 250 records go
        /// as 100, 100 and 50. Each reply is parsed as plain JSON, and its statusmsg is shown.
        /// </summary>
        private void offlinesync()
        {
            getqrdataofflinerecords requestdata1 = new getqrdataofflinerecords();

            requestdata1.data = new getqrdataofflinerecord[requestdata.maxrec];

            int j = 0;

            while (j < requestdata.maxrec)
            {

                int g = 0;

                int thresholds = 100;
                if ((j + thresholds) > requestdata.maxrec)
                {
                    thresholds = requestdata.maxrec - j;
                }



                for (int i = j; i < (j + thresholds); i++)
                {
                    requestdata1.data[g] = requestdata.data[i];

                    g = g + 1;
                }

                j = j + thresholds;



                getqrdataofflineresponse respd = JsonConvert.DeserializeObject<getqrdataofflineresponse>(facefunctions.getqrdataofflineupdate(textemail.Text, textpass.Text, requestdata1));


                if (respd.statusmsg == "Success")
                {
                    if (j >= requestdata.maxrec)
                    {
                        textcomment.Text = "Offline Sync: Proccessed " + requestdata.maxrec.ToString() + " Record(s)";
                        requestdata.maxrec = 0;
                        button2.Enabled = false;
                    }
                    else
                    {
                        textcomment.Text = "Offline Sync: Proccessed " + (j).ToString() + " of " + requestdata.maxrec.ToString() + " Record(s)";
                        requestdata.maxrec = 0;
                        button2.Enabled = false;


                    }
                }
                else
                {
                    textcomment.Text = "Offline Sync: " + respd.statusmsg;
                }
            }
        }





        /// <summary>
        /// Reopens the photo camera each call and takes one frame as base64 JPEG at quality 75, or
        /// returns "NA" when photocheck is off.
        /// </summary>
        private string snapshotimage64()
        {
            if (photocheck.Checked)
            {
                if (vc2.IsOpened() == false)
                {
                    if (combocamtyp2.Text == "WEB")
                    {
                        vc2.Open(combocamlist2.SelectedIndex);
                    }
                    else
                    {
                        vc2.Open(textipcam2.Text);
                    }

                }
                else
                {
                    vc2.Release();
                    if (combocamtyp2.Text == "WEB")
                    {
                        vc2.Open(combocamlist2.SelectedIndex);
                    }
                    else
                    {
                        vc2.Open(textipcam2.Text);
                    }
                }

                if (vc2.Read(frame))
                {

                    Cv2.Flip(frame, frame, FlipMode.Y);
                    Image imgFrame = BitmapConverter.ToBitmap(frame);
                     image64 = ImageToBase64(imgFrame, 75);
                    imgFrame.Dispose();

                }



            }
            else
            {
                image64 = "NA";
            }
        return image64;
        }




        /// <summary>
        /// Posts every line of offlinerecords.txt to the service in batches of 50. A failed or
        /// unparsable batch sets the message text and ends the sync, so the file is kept whole.
        /// </summary>
        private void offlinesyncfromfile()
        {



            long lc;
            lc = facefunctions.CountLinesReader(currentofflinepath);
            button2.Enabled = false;

            if (lc>0)
            {

                requestdatafin = new getqrdataofflinerecords();
                requestdata = new getqrdataofflinerecords();
                requestdata.data = new getqrdataofflinerecord[lc];

                // readoffline fills requestdata from the file, and requestdata.maxrec is copied
                // into each batch.
                requestdata = facefunctions.readoffline(currentofflinepath, requestdata, lc);
                long j = 0;

                // With 120 lines, batches are 50, 50 and 20, as arrsizetmp shrinks to lc - j for
                // the last one.
                arrsizetmp = 50;
                while (j<lc)
                {
                    int g=0;

                    
                    if ((j + arrsizetmp)>lc)
                    { 
                        arrsizetmp=(lc-j);
                    }

                    requestdatafin.data = new getqrdataofflinerecord[arrsizetmp];
                    for (long i = j; i < (j + arrsizetmp); i++)
                    {
                        requestdatafin.data[g] = requestdata.data[i];

                        g = g + 1;
                    }

                    requestdatafin.maxrec = requestdata.maxrec;

                    


                    j = j + arrsizetmp;

                    textcomment.Visible = true;

                    
                    try
                    { 
                        // The update reply is base64 JSON, and a statusmsg of "Success" accepts
                        // the batch.
                        getqrdataofflineresponse respd = JsonConvert.DeserializeObject<getqrdataofflineresponse>(faceapis.Cstr(Convert.FromBase64String(facefunctions.getqrdataofflineupdate(textemail.Text, textpass.Text, requestdatafin))));


                        if (respd.statusmsg == "Success")
                        {
                            if (j >= lc)
                            {
                                textcomment.Text = "Offline Sync: Proccessed " + (lc).ToString() + " Record(s)";
                                requestdata.maxrec = 0;
                                button2.Enabled = true;
                                // The file is cleared only after the last batch succeeds, so a
                                // break on an earlier batch leaves every line for the next sync.
                                facefunctions.clearofflinefile(currentofflinepath);
                            }
                            else
                            {
                                textcomment.Text = "Offline Sync: Proccessed " + (j).ToString() + " of " + (lc).ToString() + " Record(s)";
                                requestdata.maxrec = 0;
                            }
                        }
                        else
                        {
                            textcomment.Text = "Offline Sync: " + respd.statusmsg;
                            button2.Enabled = true;
                            break;
                        }
                    }
                    catch
                    {
                        textcomment.Text = "Offline Sync: No Connection, Post Failed";
                        button2.Enabled = true;
                        break;
                    }
                   
                }



            }

            button2.Enabled = true;





        
    }



        /// <summary>
        /// The one-shot alert handler turns its timer off, then hides the alert.
        /// </summary>
        private void offtimer_Tick_1(object sender, EventArgs e)
        {
            offtimer.Enabled = false;
            textalert.Visible = false;
        }

        /// <summary>
        /// usemem follows the hidden checkbox while it is changed.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                usemem = true;
            }
            else
            {
                usemem = false;
            }
        }

        private void displaytimer_Tick(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Runs on the form's thread because displaytimers.SynchronizingObject is the form. It puts
        /// the display back to "Waiting.." and sets displaybol, so launcher shows non-grant frames
        /// again.
        /// </summary>
        private void displaytimerfunc(object sender, ElapsedEventArgs e)
        {
            displaytimers.Enabled = false;
            displaybol = true;
            picturestatus.Visible = false;
            picturestatus2.Visible = true;
            pictureid.Visible = false;
            textcomment.Visible = false;
            textname.Text = "Waiting..";

        }

        /// <summary>
        /// Does the same reset with a System.Threading.Timer callback signature, without touching
        /// displaytimers.
        /// </summary>
        private void displaytimerfunc2(object state)
        {
            displaybol = true;
            picturestatus.Visible = false;
            picturestatus2.Visible = true;
            pictureid.Visible = false;
            textcomment.Visible = false;
            textname.Text = "Waiting..";

        }


        private void combocamtyp_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Searches names offline in responseqrdata or online through the service. Setting index 0
        /// raises comboBoxlookup's change event, so button4fn shows the first match at once.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            button4.Enabled = false;
            if (combodowndata.SelectedIndex > 0)
            {
                facefunctions.getqrsearchnameoffline(textemail.Text, textpass.Text, textBox2.Text, responseqrdata, ref responseqrsearchname);
             }
            else
            {

                string resp =  facefunctions.getqrsearchname(textemail.Text, textpass.Text, textBox2.Text);
                 responseqrsearchname = new getsearchnameresponse();
                 responseqrsearchname = JsonConvert.DeserializeObject<getsearchnameresponse>(faceapis.Cstr(Convert.FromBase64String(resp)));

            }

            comboBoxlookup.Items.Clear();
            for (int i = 0; i < responseqrsearchname.maxcount; i++)
            {
                comboBoxlookup.Items.Add(responseqrsearchname.detail[i]);

            }
            if (comboBoxlookup.Items.Count > 0)
            {
                comboBoxlookup.SelectedIndex = 0;
                button4.Enabled = true;
            }
        }

        /// <summary>
        /// Has the same body as button3_Click, as a method with no event arguments.
        /// </summary>
        private void button3fn()
        {
            button4.Enabled = false;
            if (combodowndata.SelectedIndex > 0)
            {
                facefunctions.getqrsearchnameoffline(textemail.Text, textpass.Text, textBox2.Text, responseqrdata, ref responseqrsearchname);
            }
            else
            {

                string resp = facefunctions.getqrsearchname(textemail.Text, textpass.Text, textBox2.Text);
                responseqrsearchname = new getsearchnameresponse();
                responseqrsearchname = JsonConvert.DeserializeObject<getsearchnameresponse>(faceapis.Cstr(Convert.FromBase64String(resp)));

            }

            comboBoxlookup.Items.Clear();
            for (int i = 0; i < responseqrsearchname.maxcount; i++)
            {
                comboBoxlookup.Items.Add(responseqrsearchname.detail[i]);

            }
            if (comboBoxlookup.Items.Count > 0)
            {
                comboBoxlookup.SelectedIndex = 0;
                button4.Enabled = true;
            }
        }

     /// <summary>
     /// Shows the chosen lookup result. picurl, info, comment and data are parallel arrays read at
     /// the selected index, and data becomes qrid for Accept.
     /// </summary>
     private void button4_Click(object sender, EventArgs e)
        {
            picturestatus.Visible = true;
            picturestatus2.Visible = false;
            pictureid.Visible = true;
            Thread.Sleep(100);
            try
            {
                if (usemem && combodowndata.SelectedIndex > 0)
                {
                    getfilebase64topictureboxr(responseqrsearchname.picurl[comboBoxlookup.SelectedIndex], pictureid);
                }
                else
                {
                    pictureid.ImageLocation = responseqrsearchname.picurl[comboBoxlookup.SelectedIndex];
                }
            }
            catch
            {
                pictureid.ImageLocation = null;
            }

            textcomment.Visible = true;
            textname.Visible = true;
            textname.Text = responseqrsearchname.info[comboBoxlookup.SelectedIndex];


            textcomment.Text = responseqrsearchname.comment[comboBoxlookup.SelectedIndex];
            displaybol = false;
            qrid = responseqrsearchname.data[comboBoxlookup.SelectedIndex];

            button5.Enabled = true;
        }

        /// <summary>
        /// Has the same body as button4_Click, and runs on every lookup selection change.
        /// </summary>
        private void button4fn()
        {
            picturestatus.Visible = true;
            picturestatus2.Visible = false;
            pictureid.Visible = true;
            Thread.Sleep(100);
            try
            {
                if (usemem && combodowndata.SelectedIndex > 0)
                {
                    getfilebase64topictureboxr(responseqrsearchname.picurl[comboBoxlookup.SelectedIndex], pictureid);
                }
                else
                {
                    pictureid.ImageLocation = responseqrsearchname.picurl[comboBoxlookup.SelectedIndex];
                }
            }
            catch
            {
                pictureid.ImageLocation = null;
            }

            textcomment.Visible = true;
            textname.Visible = true;
            textname.Text = responseqrsearchname.info[comboBoxlookup.SelectedIndex];


            textcomment.Text = responseqrsearchname.comment[comboBoxlookup.SelectedIndex];
            displaybol = false;
            qrid = responseqrsearchname.data[comboBoxlookup.SelectedIndex];

            button5.Enabled = true;
        }


        /// <summary>
        /// Accept processes the looked-up qrid through the same duplicate test and online or
        /// offline check as a scan, with a fresh photo snapshot. Only offline grants are saved
        /// here; nothing is displayed and no lock is switched.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {

            button5.Enabled = false;

            // status starts as "NA", so an ID skipped by the duplicate test records nothing.
            string status = "NA";
            string transaction="";
            string stime="";
            string image64snapshot;


            image64snapshot = snapshotimage64();


            //// aleart: proccess only if qrid is new or if dupscan is false;
            getqridresponse responseqrid = new getqridresponse();
            getqrdataresult qresp = new getqrdataresult();
            if ((qrid != qridlast && qrid != "Not Found") || dupscan.Checked == false)
            {
                qridlast = qrid;

                if (combodowndata.Text == "N")
                {
                    if (qrid != "Not Found")
                    {
                        string getqridresp = facefunctions.getqrid(textemail.Text, textpass.Text, qrid, combocamp.Text, image64snapshot);

                        try
                        {
                            responseqrid = JsonConvert.DeserializeObject<getqridresponse>(faceapis.Cstr(Convert.FromBase64String(getqridresp)));

                            status = responseqrid.status;
                        }
                        catch
                        {
                            status = "1";
                        }
                    }
                    else
                    {
                        status = "1";
                    }


                }
                else
                {

                    if (qrid != "Not Found")
                    {
                        qresp= facefunctions.getqridsearch(textemail.Text, textpass.Text, qrid, responseqrdata);
                        DateTime scantime = DateTime.Now;
                        transaction = scantime.ToString("yyyyMMdd");
                        stime = scantime.ToString("HHmmss");

                        if (qresp.id != "0")
                        {
                            status = "0";
                            info = qresp.info;
                            comment = qresp.comment;
                            cemail = qresp.cemail;
                            picurl = qresp.picurl;
                            picurlorig = qresp.picurlorig;
                            qrtyp = qresp.typ;
                            accessed = qresp.accessed;
                            accessedmax = qresp.accessedmax;

                        }
                        else
                        {
                            status = "1";
                        }

                    }
                    else
                    {
                        status = "1";
                    }
                }

            } //valid scan






            if (status == "0")
            {

                if (combodowndata.Text == "N")
                {
                    info = responseqrid.info;
                    comment = responseqrid.comment;
                    cemail = responseqrid.cemail;
                    picurl = responseqrid.picurl;
                    qrtyp = responseqrid.qrtyp;
                    accessed = responseqrid.accessed;
                    accessedmax = responseqrid.accessedmax;
                    statusmsg = responseqrid.statusmsg;

                }
                else
                {
                    if (combodowndata.SelectedIndex > 0)
                    {

                        if (requestdata.maxrec < 10000)
                        {

                            if (int.Parse(accessed) < int.Parse(accessedmax) || qrtyp == "A")
                            {
                                if (qrtyp == "T")
                                {
                                    qresp.accessed = (int.Parse(qresp.accessed) + 1).ToString(); // update client copy
                                }

                                requestdata.maxrec = requestdata.maxrec + 1;
                                // The record layout is the same 13-field line launcher writes,
                                // with the snapshot taken on Accept as the photo.
                                facefunctions.saveoffline(qrid + "--sep--" + picurlorig + "--sep--" + qrtyp + "--sep--" + comment + "--sep--" + info + "--sep--" + cemail + "--sep--" + transaction.Substring(0, 4) + "--sep--" + transaction.Substring(4, 2) + "--sep--" + transaction.Substring(6, 2) + "--sep--" + stime.Substring(0, 2) + "--sep--" + stime.Substring(2, 2) + "--sep--" + stime.Substring(4, 2) + "--sep--" + image64snapshot, currentofflinepath);


                            }
                        }
                    }

                }
            }



        }


        /// <summary>
        /// Each selection change shows that match and enables Accept.
        /// </summary>
        private void comboBoxlookup_SelectedIndexChanged(object sender, EventArgs e)
        {
            button4fn();
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            camerapop();
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            camerapop();
        }

        /// <summary>
        /// Login shows the count of pending offline records, then reloads campaigns and lock rows
        /// with the typed credentials. It does nothing more until Form1_Load has set popcampaign.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
			    long lc;
            lc = facefunctions.CountLinesReader(currentofflinepath);
            Form.ActiveForm.Text = "Melveria QR Tracker : " + lc.ToString() + " Offline Records ready to Post to Cloud";


            if (popcampaign)
            {
                selectcampaign = false;
                
                string camresp = facefunctions.getcampaignlist(textemail.Text, textpass.Text);
                getcampaignresponse responsen = new getcampaignresponse();
                try
                {
                    responsen = JsonConvert.DeserializeObject<getcampaignresponse>(faceapis.Cstr(Convert.FromBase64String(camresp)));

                    // Clearing resets the selection, so setting index 0 below raises
                    // SelectedIndexChanged and starts loadcampaign.
                    combocamp.Items.Clear();

                    combocamp.Items.Add("All");
                    for (int i = 0; i < responsen.maxcount; i++)
                    {
                        if (responsen.data[i] != "")
                        {
                            combocamp.Items.Add(responsen.data[i]);
                        }

                    }


                    if (combocamp.Items.Count > 0)
                    {
                        if (combocamp.Items.Count > 1)
                        {
                            selectcampaign = true;
                         }
                        combocamp.SelectedIndex = 0;
                    }

                    //--------------------LOCKS--------------

                    string respnlocks = facefunctions.getlocks(textemail.Text, textpass.Text, combostation.Text);
                    getlockresponse locksn = JsonConvert.DeserializeObject<getlockresponse>(faceapis.Cstr(Convert.FromBase64String(respnlocks)));
                    lockinfo = locksn.data;
                    lockmax = locksn.maxcount;


                    //-----------------------------------------

                }
                catch
                {
                    combocamp.Items.Clear();
                }

            };
        }



        /// <summary>
        /// Maximizing multiplies pictureid's size by 4 and moves it to picleft * 1.4: 202 x 172 at
        /// left 608 becomes 808 x 688 at left 851. Returning to normal divides by 4 and restores
        /// picleft, while minimizing changes nothing.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
    
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                if (maximage == false)
                {
                    pictureid.Width = pictureid.Width * 2*2;
                    pictureid.Height = pictureid.Height * 2*2;

                    pictureid.Left = (int)(picleft * 1.4);

                }
                maximage = true;
            }
            if (this.WindowState == FormWindowState.Normal)
            {

                if (maximage)

                {
                    pictureid.Width = pictureid.Width / 2/2;
                    pictureid.Height = pictureid.Height / 2/2;

                    pictureid.Left = picleft;
               }
                maximage = false;
            }
        }

    }
}
