/*
 * Drives the main window against a local FTP server to check how a download run reads the remote
 * index file, compares it with the save folder, survives a failed transfer, and how the window's
 * states and watch timer set its controls. Each download test builds a save folder and server,
 * starts a run through a helper or the begin button, then waits for the background worker before
 * checking files on disk and the log.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RCSFTP.Tests
{
    /// <summary>The rules and error paths that a download rests on, through the main window.</summary>
    public class RuleTests
    {
        /// <summary>
        /// The index file a server folder may hold; as the tests write it, records are split by '?'
        /// and fields by ';' as name, size, date and time.
        /// </summary>
        private const string Index = "RCSFtp.Ftp";

        public RuleTests()
        {
            // xUnit makes a new instance for every test, so this reset runs before each one and no
            // test sees another's folders or saved settings.
            Temp.Reset();
        }

        [Fact]
        public void Index_ReplacesTheListingAndSkipsShortRecordsAndDelFiles()
        {
            string tmpSave = Temp.Folder();
            using (FtpServer tmpServer = new FtpServer())
            using (MainForm tmpMain = new MainForm())
            {
                tmpServer.Put("music/a.wav", 10);
                tmpServer.Put("music/B.WAV", 20);
                tmpServer.Put("music/c.wav", 30);
                tmpServer.Put("music/x.del", 5);
                tmpServer.Put("music/listed-only.wav", 40);
                // The second record starts with a CRLF that must be dropped to give B.WAV; c.wav
                // has only three fields and x.del has the del extension, so both are skipped, and
                // listed-only.wav sits on the server but not in the index, so it is never fetched.
                File.WriteAllText(Path.Combine(tmpServer.Root, "music", Index),
                    "a.wav;10;2020-01-01;10:00?\r\nB.WAV;20;2020-01-01;10:01?c.wav;30;2020-01-01?x.del;5;2020-01-01;10:02?");
                tmpMain.Download(tmpServer, tmpSave, "/music");
                tmpMain.WaitForWorker();
                // The index itself is deleted once read; a name keeps its case.
                Assert.Equal(new[] { "B.WAV", "a.wav" }, Temp.Files(tmpSave));
            }
        }

        [Fact]
        public void Index_WhoseCreationTimeWasReadLastFallsBackToTheListing()
        {
            string tmpSave = Temp.Folder();
            using (FtpServer tmpServer = new FtpServer())
            using (MainForm tmpMain = new MainForm())
            {
                tmpServer.Put("a.wav", 10);
                tmpServer.Put("listed-only.wav", 40);
                // Whether this one record is used depends on the index's creation time matching
                // the saved LastReadDate.
                File.WriteAllText(Path.Combine(tmpServer.Root, Index), "a.wav;10;2020-01-01;10:00");
                tmpMain.Connect(tmpServer);
                Wait.For(() => tmpMain.Enabled("btnBeginDownFile"));
                tmpMain.SetText("textAutoSavePath", tmpSave);
                // The index is fetched within the second that starts here, so its creation time,
                // to the second, is the one saved as read last.
                while (DateTime.Now.Millisecond > 100)
                {
                    System.Threading.Thread.Sleep(5);
                }
                // Saving the current second makes the index count as already read, so the run uses
                // the server listing instead: the index is kept as a plain file and
                // listed-only.wav, which it never names, is fetched too.
                RCSFTP.Tools.Common.SaveSampleSetting("LastReadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                tmpMain.Call("btnBeginDownFile_Click");
                tmpMain.WaitForWorker();
                Assert.Equal(new[] { Index, "a.wav", "listed-only.wav" }, Temp.Files(tmpSave));
            }
        }

        [Fact]
        public void Compare_QueuesMissingOrResizedFilesAndLogsNamesOutsideTheSaveFolder()
        {
            string tmpSave = Temp.Folder();
            using (FtpServer tmpServer = new FtpServer())
            using (MainForm tmpMain = new MainForm())
            {
                tmpServer.Put("music/same.wav", 4);
                tmpServer.Put("music/resized.wav", 4);
                tmpServer.Put("x.wav", 4);
                File.WriteAllText(Path.Combine(tmpServer.Root, "music", Index),
                    "same.wav;4;2020-01-01;10:00?resized.wav;4;2020-01-01;10:00?../x.wav;4;2020-01-01;10:00");
                File.WriteAllText(Path.Combine(tmpSave, "same.wav"), "keep");
                File.WriteAllText(Path.Combine(tmpSave, "resized.wav"), "ab");
                tmpMain.Download(tmpServer, tmpSave, "/music");
                tmpMain.WaitForWorker();

                // "keep" is 4 bytes, the same as the listed size, so the local file is left alone;
                // "ab" is 2 bytes against 4, so it is fetched again and ends at 4.
                Assert.Equal("keep", File.ReadAllText(Path.Combine(tmpSave, "same.wav")));
                Assert.Equal(4, new FileInfo(Path.Combine(tmpSave, "resized.wav")).Length);
                Assert.False(File.Exists(Path.Combine(tmpSave, "..", "x.wav")));
                // The name is refused, not fetched, and logged as listed, followed by three
                // spaces.
                Assert.Contains(Temp.Log(), l => l.StartsWith("../x.wav   "));
            }
        }

        [Fact]
        public void FailedDownload_ReadsCancelledAndTheRunGoesOn()
        {
            string tmpSave = Temp.Folder();
            using (FtpServer tmpServer = new FtpServer(20000))
            using (MainForm tmpMain = new MainForm())
            {
                tmpServer.Put("slow.wav", 60000);
                // gone.wav is listed but absent from the server, so its transfer fails while
                // slow.wav is still fetched.
                File.WriteAllText(Path.Combine(tmpServer.Root, Index), "gone.wav;10;2020-01-01;10:00?slow.wav;60000;2020-01-01;10:00");
                tmpMain.Download(tmpServer, tmpSave, "/");
                // Mono's Hashtable hands gone.wav out first, so it has failed while slow.wav is on
                // its way.
                Wait.For(() => tmpMain.Text("lblDownFile") == "slow.wav");
                string[] tmpRows = tmpMain.Ui(() => tmpMain.Get<ListBox>("lstDownFiles").Items.Cast<object>().Select(r => r.ToString()).ToArray());
                // The failed row ends with the cancelled mark.
                Assert.EndsWith("已取消", tmpRows.Single(r => r.StartsWith("gone.wav")));
                // The files bar already reads 1 during the second transfer, so a failed file still
                // advances the run.
                Assert.Equal(1, tmpMain.Ui(() => tmpMain.Get<ProgressBar>("processBarFiles").Value));
                tmpMain.WaitForWorker();

                // The failure leaves no partial file behind.
                Assert.Equal(new[] { "slow.wav" }, Temp.Files(tmpSave));
                Assert.Contains(Temp.Log(), l => l.StartsWith("gone.wav") && l.Contains("已取消"));
            }
        }

        [Fact]
        public void States_SetTheButtonsAndTheStatus()
        {
            // Order matches each row of tmpEnabled.
            string[] tmpButtons = { "btnBeginDownFile", "btnEndDownFile", "btnDownFile_Auto", "btnPathSetting", "btnRemotePath" };
            bool[][] tmpEnabled =
            {
                new[] { false, false, true, true, false },
                new[] { true, false, false, true, true },
                new[] { false, true, false, false, false },
                new[] { true, false, true, true, true },
            };
            // State 3 leaves the status as it was.
            string[] tmpStatus = { "需要连接后，才能开始下载！", "现在可以启动下载了！", null, "等待开始下载！" };
            using (MainForm tmpMain = new MainForm())
            {
                // States go in order 1 to 4 because state 3's status check relies on the text
                // state 2 left.
                for (int i = 0; i < 4; i++)
                {
                    tmpMain.SetState(i + 1);
                    Assert.Equal(tmpEnabled[i], tmpButtons.Select(tmpMain.Enabled).ToArray());
                    // At i = 2 the null entry falls back to tmpStatus[1], the status state 2 set;
                    // i = 0 never reaches the fallback.
                    Assert.Equal(tmpStatus[i] ?? tmpStatus[i - 1], tmpMain.Text("lblFTPStatus"));
                }
            }
        }

        [Fact]
        public void TimerWatch_ArmsOnlyWhenIdleAndTickedAndHoldsOffDuringARun()
        {
            using (MainForm tmpMain = new MainForm())
            {
                Timer tmpRun = tmpMain.Get<Timer>("timerRUN");
                tmpMain.SetText("textBoxTime", "3");
                tmpMain.Ui(() => tmpMain.Get<CheckBox>("chkAutoDownFile").Checked = true);
                // Checked and given a time, but the window is not idle yet, so the run timer stays
                // off.
                tmpMain.Call("timerWatch_Tick");
                Assert.False(tmpMain.Ui(() => tmpRun.Enabled));

                // Idle now, but with the box unchecked the timer still isn't armed.
                tmpMain.SetState(4);
                tmpMain.Ui(() => tmpMain.Get<CheckBox>("chkAutoDownFile").Checked = false);
                tmpMain.Call("timerWatch_Tick");
                Assert.False(tmpMain.Ui(() => tmpRun.Enabled));

                tmpMain.SetState(3);
                tmpMain.Ui(() => tmpRun.Enabled = true);
                // During a run the tick switches the timer off; "3" becomes 3 × 60 × 1000 = 180000
                // ms, so the box is read as minutes.
                tmpMain.Call("timerWatch_Tick");
                Assert.False(tmpMain.Ui(() => tmpRun.Enabled));
                Assert.Equal(180000, tmpMain.Ui(() => tmpRun.Interval));
            }
        }
    }
}
