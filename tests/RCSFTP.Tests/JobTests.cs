/*
 * xUnit tests that drive the main window as a user would: they set box text, start click handlers,
 * find the dialogs these open and read controls back, against a local test FTP server and
 * temporary folders. xUnit builds a new instance of the class for every test, so the constructor's
 * Temp.Reset runs before each one. Each test checks one job: startup from saved settings,
 * connecting, choosing the remote and local folders, downloading, the interval check, stopping,
 * the two timers, and closing.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RCSFTP.Tests
{
    /// <summary>One test a job of the main window, clicked through as a user would.</summary>
    public class JobTests
    {
        public JobTests()
        {
            Temp.Reset();
        }

        [Fact]
        public void Start_ShowsTheSavedSettingsAndAsksForAConnection()
        {
            // The settings are saved before the window exists, and the test expects the window to
            // show them as soon as it is created; AutoDown is saved from a bool, so it is stored
            // as "True" and must show as a checked box.
            string tmpSave = Temp.Folder();
            RCSFTP.Tools.Common.SaveSampleSetting("SavePath", tmpSave);
            RCSFTP.Tools.Common.SaveSampleSetting("RemotePath", "/music");
            RCSFTP.Tools.Common.SaveSampleSetting("Time", "15");
            RCSFTP.Tools.Common.SaveSampleSetting("AutoDown", true);
            using (MainForm tmpMain = new MainForm())
            {
                Assert.Equal(tmpSave, tmpMain.Text("textAutoSavePath"));
                Assert.Equal("/music", tmpMain.Text("textBoxRemotePath"));
                Assert.Equal("15", tmpMain.Text("textBoxTime"));
                Assert.True(tmpMain.Ui(() => tmpMain.Get<CheckBox>("chkAutoDownFile").Checked));
                // Without a connection, the status label asks the user to connect and the start
                // button stays disabled.
                Assert.Equal("需要连接后，才能开始下载！", tmpMain.Text("lblFTPStatus"));
                Assert.False(tmpMain.Enabled("btnBeginDownFile"));
            }
        }

        [Fact]
        public void Connect_LogsInOrShowsTheRefusal()
        {
            using (FtpServer tmpServer = new FtpServer())
            using (MainForm tmpMain = new MainForm())
            {
                // A wrong password makes the server refuse the login, and the FTP reply code 530
                // must appear in the message box; fmConnectM stays open after a failure, so the
                // test closes it itself.
                Form tmpDialog = tmpMain.Connect(tmpServer, "wrong");
                Assert.Contains("530", tmpMain.CloseMessageBox());
                tmpMain.Ui(tmpDialog.Close);
                Wait.For(() => tmpDialog.IsDisposed || !tmpDialog.Visible);
                Assert.False(tmpMain.Enabled("btnBeginDownFile"));
                Assert.Equal("需要连接后，才能开始下载！", tmpMain.Text("lblFTPStatus"));

                // baseFtpPath is blanked first, so the later check proves that the successful
                // login set it from the server's login directory, "/".
                RCSFTP.Tools.Tool.baseFtpPath = "";
                tmpMain.Connect(tmpServer);
                Wait.For(() => tmpMain.Enabled("btnBeginDownFile"));
                Assert.False(tmpMain.Enabled("btnEndDownFile"));
                // After login, the Ftp object reports Connected, the watch timer runs, and only
                // the start button is enabled.
                Assert.True(tmpMain.Get<Jscape.Ftp.Ftp>("objFtp").Connected);
                Assert.True(tmpMain.Ui(() => tmpMain.Get<Timer>("timerWatch").Enabled));
                Assert.Equal("/", RCSFTP.Tools.Tool.baseFtpPath);
            }
        }

        [Fact]
        public void RemotePath_ThePickedFolderLandsInTheBox()
        {
            using (FtpServer tmpServer = new FtpServer())
            using (MainForm tmpMain = new MainForm())
            {
                // One file two levels down gives the server the folders music and music/new for
                // the tree to show.
                tmpServer.Put("music/new/a.wav", 10);
                tmpMain.Connect(tmpServer);
                Wait.For(() => tmpMain.Enabled("btnRemotePath"));
                tmpMain.Start("btnRemotePath_Click");
                Form tmpDialog = Wait.Dialog("fmPathM");
                tmpMain.Ui(() =>
                {
                    TreeView tmpTree = (TreeView)Wait.Field(tmpDialog, "treePath");
                    // Nodes[0] is the root "/" added on load; expanding music raises BeforeExpand,
                    // which lists it and adds new.
                    TreeNode tmpMusic = tmpTree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "music");
                    tmpMusic.Expand();
                    tmpTree.SelectedNode = tmpMusic.Nodes.Cast<TreeNode>().Single(n => n.Text == "new");
                    ((Button)Wait.Field(tmpDialog, "btnOK")).PerformClick();
                });
                // The picked node's Tag, "/music/new", must end up in the remote path box.
                Wait.For(() => tmpMain.Text("textBoxRemotePath") == "/music/new");
            }
        }

        [Fact]
        public void SavePath_TheFolderPickedInTheDialogLandsInTheBox()
        {
            string tmpSave = Temp.Folder();
            using (MainForm tmpMain = new MainForm())
            {
                tmpMain.Start("btnPathSetting_Click");
                // The test sets SelectedPath on the folder browser and presses OK in its window,
                // then expects that folder in the save-path box.
                Form tmpDialog = Wait.Dialog("DialogForm");
                tmpMain.Ui(() =>
                {
                    ((FolderBrowserDialog)Wait.Field(tmpDialog, "owner")).SelectedPath = tmpSave;
                    tmpDialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });
                Wait.For(() => tmpMain.Text("textAutoSavePath") == tmpSave);
            }
        }

        [Fact]
        public void Download_FetchesWhatIsMissingWithProgressAndLogsIt()
        {
            string tmpSave = Temp.Folder();
            using (FtpServer tmpServer = new FtpServer(20000))
            using (MainForm tmpMain = new MainForm())
            {
                // Of these four files only a.wav and b.wav are expected locally: c.del and
                // sub/d.wav must be skipped, and the count label must read "2 个文件".
                tmpServer.Put("music/a.wav", 60000);
                tmpServer.Put("music/b.wav", 1000);
                tmpServer.Put("music/c.del", 10);
                tmpServer.Put("music/sub/d.wav", 10);
                tmpMain.Download(tmpServer, tmpSave, "/music");
                Assert.False(tmpMain.Enabled("btnBeginDownFile"));
                // While a.wav is transferring, the label shows its name and the progress bar has
                // moved above 0.
                Wait.For(() => tmpMain.Text("lblDownFile") == "a.wav" && tmpMain.Ui(() => tmpMain.Get<ProgressBar>("progressBar_DownFile").Value) > 0);
                Assert.Equal("2 个文件", tmpMain.Text("lblDownFiles"));
                tmpMain.WaitForWorker();

                Assert.Equal(new[] { "a.wav", "b.wav" }, Temp.Files(tmpSave));
                Assert.Equal(60000, new FileInfo(Path.Combine(tmpSave, "a.wav")).Length);
                string[] tmpLog = Temp.Log();
                // The log line gives the size with a thousands separator: 60000 bytes appears as
                // "60,000字节".
                Assert.Contains(tmpLog, l => l.StartsWith("a.wav") && l.Contains("下载完成 共下载：60,000字节"));
                Assert.Contains(tmpLog, l => l.StartsWith("b.wav") && l.Contains("下载完成"));
                // After the run, the connection is closed and the start button is enabled again.
                Assert.False(tmpMain.Get<Jscape.Ftp.Ftp>("objFtp").Connected);
                Assert.True(tmpMain.Enabled("btnBeginDownFile"));
            }
        }

        [Fact]
        public void Download_RefusesANonNumericInterval()
        {
            using (MainForm tmpMain = new MainForm())
            {
                tmpMain.SetText("textBoxTime", "abc");
                tmpMain.Start("btnBeginDownFile_Click");
                Assert.Equal("间隔时间只能输入数字！", tmpMain.CloseMessageBox());
                // A non-numeric interval is refused before any worker thread is created, so the
                // field stays null.
                Assert.Null(tmpMain.Get<System.Threading.Thread>("autoConnectionThread"));
            }
        }

        [Fact]
        public void Stop_EndsTheRunAndDisconnects()
        {
            string tmpSave = Temp.Folder();
            using (FtpServer tmpServer = new FtpServer(50000))
            using (MainForm tmpMain = new MainForm())
            {
                // A 5000000-byte file keeps the download running long enough for the stop to
                // arrive mid-transfer.
                tmpServer.Put("big.wav", 5000000);
                tmpMain.Download(tmpServer, tmpSave, "/");
                Wait.For(() => tmpMain.Ui(() => tmpMain.Get<ProgressBar>("progressBar_DownFile").Value) > 0);
                tmpMain.Call("btnEndDownFile_Click");
                Wait.For(() => tmpMain.Enabled("btnBeginDownFile") && !tmpMain.Enabled("btnEndDownFile"));
                // Stopping must end the worker thread, disconnect, and set the status back to
                // waiting.
                Assert.False(tmpMain.Get<System.Threading.Thread>("autoConnectionThread").IsAlive);
                Assert.False(tmpMain.Get<Jscape.Ftp.Ftp>("objFtp").Connected);
                Assert.Equal("等待开始下载！", tmpMain.Text("lblFTPStatus"));
            }
        }

        [Fact]
        public void Timer_ArmsWithTheIntervalInMinutesAndStartsTheDownload()
        {
            string tmpSave = Temp.Folder();
            using (FtpServer tmpServer = new FtpServer())
            using (MainForm tmpMain = new MainForm())
            {
                tmpServer.Put("a.wav", 1000);
                tmpMain.Connect(tmpServer);
                Wait.For(() => tmpMain.Enabled("btnBeginDownFile"));
                tmpMain.SetText("textAutoSavePath", tmpSave);
                tmpMain.SetText("textBoxTime", "2");
                tmpMain.Ui(() => tmpMain.Get<CheckBox>("chkAutoDownFile").Checked = true);
                // The tick is called directly instead of waiting for the watch timer; with
                // auto-download on, it must arm timerRUN with the interval in minutes: 2 × 60 ×
                // 1000 = 120000 ms.
                tmpMain.Call("timerWatch_Tick");
                Timer tmpRun = tmpMain.Get<Timer>("timerRUN");
                Assert.True(tmpMain.Ui(() => tmpRun.Enabled));
                Assert.Equal(120000, tmpMain.Ui(() => tmpRun.Interval));

                // timerRUN_Tick is also called by hand, and a.wav must be in the save folder once
                // the worker is done.
                tmpMain.Call("timerRUN_Tick");
                tmpMain.WaitForWorker();
                Assert.True(File.Exists(Path.Combine(tmpSave, "a.wav")));
            }
        }

        [Fact]
        public void Close_EndsTheRunDisconnectsAndSavesTheSettingsForTheNextStart()
        {
            string tmpSave = Temp.Folder();
            using (FtpServer tmpServer = new FtpServer(50000))
            {
                tmpServer.Put("music/big.wav", 5000000);
                using (MainForm tmpMain = new MainForm())
                {
                    tmpMain.Download(tmpServer, tmpSave, "/music");
                    tmpMain.SetText("textBoxTime", "7");
                    tmpMain.Ui(() => tmpMain.Get<CheckBox>("chkAutoDownFile").Checked = true);
                    Wait.For(() => tmpMain.Ui(() => tmpMain.Get<ProgressBar>("progressBar_DownFile").Value) > 0);
                    System.Threading.Thread tmpWorker = tmpMain.Get<System.Threading.Thread>("autoConnectionThread");
                    Jscape.Ftp.Ftp tmpFtp = tmpMain.Get<Jscape.Ftp.Ftp>("objFtp");

                    // Closing through the close label during a download must end the worker and
                    // disconnect the Ftp object before the form is disposed.
                    tmpMain.Start("lblClose_Click");
                    Wait.For(() => tmpMain.Form.IsDisposed);
                    Assert.False(tmpWorker.IsAlive);
                    Assert.False(tmpFtp.Connected);
                }
                // A fresh window must show the save path and remote path from the run, plus the
                // interval "7" and the auto flag changed during it, which proves that closing
                // saved them.
                using (MainForm tmpNext = new MainForm())
                {
                    Assert.Equal(tmpSave, tmpNext.Text("textAutoSavePath"));
                    Assert.Equal("/music", tmpNext.Text("textBoxRemotePath"));
                    Assert.Equal("7", tmpNext.Text("textBoxTime"));
                    Assert.True(tmpNext.Ui(() => tmpNext.Get<CheckBox>("chkAutoDownFile").Checked));
                }
            }
        }
    }
}
