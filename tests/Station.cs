using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ServiceStandIn;
using Xunit;
using ZXing;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FaceRecognition.Tests
{
    /// <summary>
    /// The program as its entry point starts it, on a UI thread of its own, with the service
    /// stand-in that the tests' App.config points it at. Each test begins from data.json with no
    /// credentials or offline files beside the executable.
    /// </summary>
    public sealed class Station : IDisposable
    {
        public static readonly Service Service = StartService();
        public static readonly string Folder = Path.GetDirectoryName(Application.ExecutablePath);
        public static readonly string OfflineRecords = Path.Combine(Folder, "offlinerecords.txt");
        public static readonly string OfflineInput = Path.Combine(Folder, "offlineinputrecords.txt");
        public static readonly string Credentials = Path.Combine(Folder, "credentials.txt");

        /// <summary>
        /// Every window runs on this one UI thread, one after the other: Mono posts async
        /// completions to the thread whose message loop first installed its synchronization context.
        /// </summary>
        private static readonly BlockingCollection<Action> uiWork = StartUiThread();

        private static Form1 last;

        public Form1 Form;
        /// <summary>Every title the window has shown.</summary>
        public readonly List<string> Titles = new List<string>();
        private readonly ManualResetEvent closed = new ManualResetEvent(false);

        private static BlockingCollection<Action> StartUiThread()
        {
            var work = new BlockingCollection<Action>();
            var ui = new Thread(() => { foreach (Action next in work.GetConsumingEnumerable()) next(); }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            return work;
        }

        private static Service StartService()
        {
            var service = new Service(new Uri(ConfigurationManager.AppSettings["serviceurl"]).Port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            service.Start();
            return service;
        }

        /// <summary>A fresh start: the stand-in's data reloaded and the program's files removed.</summary>
        public static void Clean()
        {
            Service.Reset();
            File.Delete(OfflineRecords);
            File.Delete(OfflineInput);
            File.Delete(Credentials);
        }

        public Station()
        {
            uiWork.Add(() =>
            {
                typeof(Form1).Assembly.EntryPoint.Invoke(null, new object[0]);
                closed.Set();
            });
            WaitFor(() => (Form = Shown()) != null);
            last = Form;
            Do(() =>
            {
                Titles.Add(Form.Text);
                Form.TextChanged += (sender, e) => { lock (Titles) Titles.Add(Form.Text); };
                Form.Activate();
            });
            // The Login and Campaign handlers read Form.ActiveForm, which the window manager sets.
            WaitFor(() => System.Windows.Forms.Form.ActiveForm == Form);
        }

        /// <summary>The window this station's start opened, not the last one still closing.</summary>
        private static Form1 Shown()
        {
            try
            {
                return Application.OpenForms.OfType<Form1>().FirstOrDefault(f => f != last && f.Visible);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        public void Dispose()
        {
            // The scan loop sets the form's controls, so it is stopped before the window closes.
            if (Enabled("stopbut"))
            {
                Click("stopbut");
            }
            Close();
        }

        /// <summary>Closes the window as its close button does, and waits until it is gone.</summary>
        public void Close()
        {
            Do(() => Form.Close());
            Assert.True(closed.WaitOne(30000), "the window did not close");
        }

        /// <summary>Every title shown so far, a line each.</summary>
        public string TitleLog()
        {
            lock (Titles)
            {
                return string.Join("\n", Titles);
            }
        }

        /// <summary>Reads the stand-in's state while it answers nothing.</summary>
        public static T Served<T>(Func<Service, T> read)
        {
            lock (Service)
            {
                return read(Service);
            }
        }

        /// <summary>Runs the action while the service stand-in answers nothing.</summary>
        public static void WithServiceDown(Action action)
        {
            Service.Stop();
            try
            {
                action();
            }
            finally
            {
                Service.Start();
            }
        }

        public static int Logged(string line)
        {
            return Served(s => s.Log.Count(l => l == line));
        }

        public T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        public void Do(Action action)
        {
            Form.Invoke(action);
        }

        public T Read<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        public string Text(string control)
        {
            return Read(() => Get<Control>(control).Text);
        }

        public bool Enabled(string control)
        {
            return Read(() => Get<Control>(control).Enabled);
        }

        public void Click(string button)
        {
            Do(() => Get<Button>(button).PerformClick());
        }

        /// <summary>A click on a control with no PerformClick, such as a PictureBox.</summary>
        public void ClickPicture(string picture)
        {
            MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
            Do(() => onClick.Invoke(Get<Control>(picture), new object[] { EventArgs.Empty }));
        }

        public void Type(string textBox, string text)
        {
            Do(() => Get<TextBox>(textBox).Text = text);
        }

        public void Choose(string comboBox, string item)
        {
            Do(() => { ComboBox combo = Get<ComboBox>(comboBox); combo.SelectedIndex = combo.Items.IndexOf(item); });
        }

        public string[] Items(string comboBox)
        {
            return Read(() => Get<ComboBox>(comboBox).Items.Cast<object>().Select(i => i.ToString()).ToArray());
        }

        public void Login(string email = "gate@example.com", string pass = "gatepass1")
        {
            Type("textemail", email);
            Type("textpass", pass);
            Click("button6");
            WaitFor(() => Served(s => s.Log.Any(l => l.StartsWith("getlocks") || l.EndsWith(": refused"))));
            Thread.Sleep(500);
        }

        /// <summary>Chooses the Concert campaign, online, and waits until Start is enabled.</summary>
        public void Online()
        {
            Choose("combocamp", "Concert");
            WaitFor(() => Enabled("startbut"));
        }

        /// <summary>Chooses a download mode and campaign and waits until the data is loaded.</summary>
        public void Download(string mode, string campaign)
        {
            Choose("combodowndata", mode);
            Choose("combocamp", campaign);
            WaitFor(() => Enabled("button4"));
        }

        /// <summary>
        /// Points the scan camera (and with photo, the photo camera) at image sequences of QR codes
        /// made with ZXing, one frame a code, and starts the scanner.
        /// </summary>
        public void Scan(bool photo, params string[] codes)
        {
            string folder = Path.Combine(Path.GetTempPath(), "qrframes-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var writer = new BarcodeWriter { Format = BarcodeFormat.QR_CODE, Options = { Width = 240, Height = 240 } };
            // Two frames without a code come first, as a person steps up: the picture that Start
            // loads has arrived before a grant replaces it (Mono's PictureBox refuses an overlap).
            string[] frames = new[] { "", "" }.Concat(codes).ToArray();
            for (int i = 0; i < frames.Length; i++)
            {
                using (var frame = writer.Write(frames[i] == "" ? "-" : frames[i]))
                {
                    if (frames[i] == "")
                    {
                        // The same kind of picture, so that the sequence decodes alike, but white.
                        using (var paint = Graphics.FromImage(frame))
                        {
                            paint.Clear(Color.White);
                        }
                    }
                    frame.Save(Path.Combine(folder, "qr" + i.ToString("000") + ".png"), ImageFormat.Png);
                    frame.Save(Path.Combine(folder, "photo" + i.ToString("000") + ".png"), ImageFormat.Png);
                }
            }
            Choose("combocamtyp", "IP");
            Type("textipcam", Path.Combine(folder, "qr%03d.png"));
            Choose("combocamtyp2", "IP");
            Type("textipcam2", Path.Combine(folder, "photo%03d.png"));
            Do(() => Get<CheckBox>("photocheck").Checked = photo);
            Choose("comboBoxdelay", "0 Secs");
            Click("startbut");
        }

        /// <summary>Stops the scanner as a person would, not within the instant of a grant.</summary>
        public void Stop()
        {
            // Mono's PictureBox refuses a new ImageLocation while the last one still loads, and
            // Start sets one.
            Thread.Sleep(1000);
            Click("stopbut");
        }

        public static string OfflineLine(string id, string image = "NA")
        {
            return string.Join("--sep--", id, "http://127.0.0.1/images/x.png", "A", "Concert", "Info", "a@example.com", "2026", "12", "01", "10", "20", "30", image);
        }

        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out waiting");
                Thread.Sleep(100);
            }
        }
    }
}
