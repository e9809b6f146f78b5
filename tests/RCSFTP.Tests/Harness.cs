using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using RCSFTP;
using Xunit;

// One form and one server at a time: they share the settings key and Log.txt.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RCSFTP.Tests
{
    /// <summary>
    /// A pyftpdlib server on 127.0.0.1 and a free port, serving a new temporary folder to user/pass,
    /// its downloads slowed to writeLimit bytes a second when that is not 0.
    /// </summary>
    internal sealed class FtpServer : IDisposable
    {
        private const string Script = "import sys,logging;logging.disable(50);"
            + "from pyftpdlib.authorizers import DummyAuthorizer;from pyftpdlib.handlers import FTPHandler,ThrottledDTPHandler;from pyftpdlib.servers import FTPServer;"
            + "a=DummyAuthorizer();a.add_user('user','pass',sys.argv[1],perm='elr');ThrottledDTPHandler.write_limit=int(sys.argv[2]);"
            + "FTPHandler.authorizer=a;FTPHandler.dtp_handler=ThrottledDTPHandler;s=FTPServer(('127.0.0.1',0),FTPHandler);print(s.address[1],flush=True);s.serve_forever()";
        private readonly Process process;
        public readonly string Root = Temp.Folder();
        public readonly int Port;

        public FtpServer(int writeLimit = 0)
        {
            ProcessStartInfo tmpStart = new ProcessStartInfo("/usr/bin/python3", "-c \"" + Script + "\" " + Root + " " + writeLimit);
            tmpStart.UseShellExecute = false;
            tmpStart.RedirectStandardOutput = true;
            this.process = Process.Start(tmpStart);
            this.Port = int.Parse(this.process.StandardOutput.ReadLine());
        }

        /// <summary>Writes a file of size bytes under the served folder.</summary>
        public void Put(string name, int size)
        {
            string tmpPath = Path.Combine(this.Root, name);
            Directory.CreateDirectory(Path.GetDirectoryName(tmpPath));
            File.WriteAllBytes(tmpPath, Enumerable.Range(0, size).Select(i => (byte)(i * 7)).ToArray());
        }

        public void Dispose()
        {
            this.process.Kill();
            this.process.WaitForExit();
        }
    }

    internal static class Temp
    {
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "rcsftp-tests");

        public static string Folder()
        {
            string tmpPath = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(tmpPath);
            return tmpPath;
        }

        /// <summary>Log.txt as fmMainM writes it, beside the program.</summary>
        public static string LogPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log.txt"); }
        }

        public static string[] Log()
        {
            return File.Exists(LogPath) ? File.ReadAllLines(LogPath) : new string[0];
        }

        /// <summary>The names of the files in a folder, in ordinal order.</summary>
        public static string[] Files(string folder)
        {
            return Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        /// <summary>Clears the folders, settings and Log.txt that an earlier test left.</summary>
        public static void Reset()
        {
            if (Directory.Exists(Root))
            {
                Directory.Delete(Root, true);
            }
            Registry.CurrentUser.DeleteSubKeyTree("Software\\RCSFTP", false);
            File.Delete(LogPath);
            RCSFTP.Tools.Tool.baseFtpPath = "/";
        }
    }

    internal static class Wait
    {
        public static void For(Func<bool> tmpCondition, int tmpMilliseconds = 30000)
        {
            Stopwatch tmpWatch = Stopwatch.StartNew();
            while (!tmpCondition())
            {
                Assert.True(tmpWatch.ElapsedMilliseconds < tmpMilliseconds, "timed out waiting");
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// The open window whose class is named typeName (MessageBoxForm for a message box). Under
        /// Mono a modal window's own Invoke runs on the caller's thread: reach it through
        /// MainForm.Ui, whose thread runs its loop.
        /// </summary>
        public static Form Dialog(string typeName)
        {
            Form tmpFound = null;
            For(() => (tmpFound = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible)) != null);
            return tmpFound;
        }

        public static object Field(object tmpObject, string name)
        {
            return tmpObject.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(tmpObject);
        }
    }

    /// <summary>
    /// fmMainM built as Main builds it and shown on the one UI thread that all tests share: under
    /// Mono a message loop a test is unreliable. Its private handlers and fields are reached by
    /// reflection, on that thread.
    /// </summary>
    internal sealed class MainForm : IDisposable
    {
        private static Control pump = null;
        public readonly fmMainM Form;

        public MainForm()
        {
            if (pump == null)
            {
                ManualResetEvent tmpReady = new ManualResetEvent(false);
                Thread tmpThread = new Thread(() =>
                {
                    // A control changed from another thread than the UI thread throws, as it would
                    // under a debugger, so a download that does so fails its test.
                    Control.CheckForIllegalCrossThreadCalls = true;
                    pump = new Control();
                    pump.CreateControl();
                    tmpReady.Set();
                    Application.Run();
                });
                tmpThread.SetApartmentState(ApartmentState.STA);
                tmpThread.IsBackground = true;
                tmpThread.Start();
                tmpReady.WaitOne();
            }
            this.Form = this.Ui(() =>
            {
                fmMainM tmpForm = new fmMainM();
                tmpForm.Show();
                return tmpForm;
            });
        }

        public T Ui<T>(Func<T> tmpFunc)
        {
            return (T)pump.Invoke(tmpFunc);
        }

        public T Get<T>(string name)
        {
            return this.Ui(() => (T)Wait.Field(this.Form, name));
        }

        public string Text(string control)
        {
            return this.Ui(() => this.Get<Control>(control).Text);
        }

        public void SetText(string control, string text)
        {
            this.Ui(() => this.Get<Control>(control).Text = text);
        }

        public bool Enabled(string control)
        {
            return this.Ui(() => this.Get<Control>(control).Enabled);
        }

        public void Ui(Action tmpAction)
        {
            pump.Invoke(tmpAction);
        }

        /// <summary>Closes the message box on the UI thread and returns its text.</summary>
        public string CloseMessageBox()
        {
            Form tmpBox = Wait.Dialog("MessageBoxForm");
            string tmpText = this.Ui(() => (string)Wait.Field(tmpBox, "msgbox_text"));
            this.Ui(tmpBox.Close);
            return tmpText;
        }

        /// <summary>Runs a private handler on the UI thread and waits for it.</summary>
        public void Call(string handler)
        {
            this.Ui(() => this.Method(handler).Invoke(this.Form, new object[] { null, EventArgs.Empty }));
        }

        /// <summary>Starts a private handler without waiting: one that opens a modal window.</summary>
        public void Start(string handler)
        {
            pump.BeginInvoke(new Action(() => this.Method(handler).Invoke(this.Form, new object[] { null, EventArgs.Empty })));
        }

        /// <summary>SetButtonEnabled: 1 to 4.</summary>
        public void SetState(int state)
        {
            this.Ui(() => this.Method("SetButtonEnabled").Invoke(this.Form, new object[] { state }));
        }

        private MethodInfo Method(string name)
        {
            return typeof(fmMainM).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        /// <summary>"连接": fills in fmConnectM and clicks its 连接 button.</summary>
        public Form Connect(FtpServer server, string password = "pass")
        {
            this.Start("btnDownFile_Auto_Click");
            Form tmpDialog = Wait.Dialog("fmConnectM");
            pump.BeginInvoke(new Action(() =>
            {
                ((Control)Wait.Field(tmpDialog, "txtServer")).Text = "127.0.0.1";
                ((Control)Wait.Field(tmpDialog, "txtPort")).Text = server.Port.ToString();
                ((Control)Wait.Field(tmpDialog, "txtUser")).Text = "user";
                ((Control)Wait.Field(tmpDialog, "txtPassword")).Text = password;
                ((Button)Wait.Field(tmpDialog, "btnConnect")).PerformClick();
            }));
            return tmpDialog;
        }

        /// <summary>Connects, sets the two paths and clicks "开始下载".</summary>
        public void Download(FtpServer server, string save, string remote)
        {
            this.Connect(server);
            Wait.For(() => this.Enabled("btnBeginDownFile"));
            this.SetText("textAutoSavePath", save);
            this.SetText("textBoxRemotePath", remote);
            this.Call("btnBeginDownFile_Click");
        }

        /// <summary>Waits for the download worker to end.</summary>
        public void WaitForWorker()
        {
            Wait.For(() => !this.Get<Thread>("autoConnectionThread").IsAlive, 60000);
        }

        /// <summary>Closes every window still open, the main one last.</summary>
        public void Dispose()
        {
            foreach (Form tmpForm in this.Ui(() => Application.OpenForms.Cast<Form>().Reverse().ToArray()))
            {
                this.Ui(tmpForm.Close);
            }
        }
    }
}
