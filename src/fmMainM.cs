/*
 * A Windows Forms window that uses the Jscape Ftp object to download files from a chosen remote
 * directory into a local save folder, either on demand or on a repeating timer. The Begin button
 * starts a worker thread that builds a remote listing and compares it with the disk. The listing
 * comes first from an index file, RCSFtp.Ftp, fetched from the server, and otherwise from a live
 * directory listing. The worker queues missing or size-mismatched files in downTable and downSort,
 * then downloads them one at a time, sending every control update to the UI thread through Invoke.
 * FTP library events drive the per-file progress bar, the rate label and the list rows, matching
 * each file to its row through its lower-case key in downSort. SetButtonEnabled states 1 to 4
 * decide which buttons are usable, and timerWatch reads that button pattern to arm timerRUN, which
 * presses Begin again after the configured number of minutes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Jscape.Ftp;

namespace RCSFTP
{
    /// <summary>
    /// 主界面
    /// </summary>
    public class fmMainM : System.Windows.Forms.Form
    {
        #region 变量

        //ftp操作主对象
        private Jscape.Ftp.Ftp objFtp = new Jscape.Ftp.Ftp();
        /// <summary>
        /// 运行连接的线程
        /// </summary>
        private System.Threading.Thread autoConnectionThread = null;
        /// <summary>
        /// 本地方的散列表
        /// </summary>
        private System.Collections.Hashtable localTable = null;
        /// <summary>
        /// 下载文件的散列表
        /// </summary>
        private System.Collections.Hashtable downTable = null;
        /// <summary>
        /// 排序列表，存储散列中的值
        /// </summary>
        private System.Collections.SortedList downSort = new System.Collections.SortedList();
        /// <summary>
        /// 以前的刷新日期
        /// </summary>
        private DateTime previousDate = DateTime.Now;

        #endregion

        #region 定义界面变量
        private System.Windows.Forms.Panel palTop;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage pageButton_Select;
        private System.Windows.Forms.Panel palTop_Log;
        private System.Windows.Forms.Panel palTop_Bar;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel palButton_Down;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnDown_Select;
        private System.Windows.Forms.Button btnDown_Auto;
        private System.Windows.Forms.TabPage pageDownFile_Select;
        private System.Windows.Forms.TabControl tabDownFile;
        private System.Windows.Forms.TabPage pageDownFile_Auto;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel palDownFile_Left;
        private System.Windows.Forms.Panel palDownFile_Top;
        private System.Windows.Forms.Panel palDownFile_Center;
        private System.Windows.Forms.Panel palDownFile_End;
        /// <summary>
        /// Shows the bytes of the file being transferred: GetDownFile sets Maximum to the file
        /// size, clamped to int.MaxValue, and the progress handler sets Value to the bytes received
        /// so far, then reads that Value back on the next event to work out the rate.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar_DownFile;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Splitter splitter3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel palSelect_Center_Center;
        private System.Windows.Forms.Panel palSelect_Top;
        private System.Windows.Forms.Panel palSelect_End;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Button btnLocalFileSelect;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ListView listViewLocalFile;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Button btnDownFile;
        private System.Windows.Forms.Button btnFtpConnection;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnDisConnection;
        private System.Windows.Forms.Button btnUpLoadFile;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnEndDownFile;
        private System.Windows.Forms.Button btnBeginDownFile;
        private System.Windows.Forms.Button btnDownFile_Auto;
        private System.Windows.Forms.ComboBox cbmRemoteDirectory;
        private System.Windows.Forms.TextBox txtLocalDirectory;
        private System.Windows.Forms.Label lblDownRate;
        private System.ComponentModel.IContainer components;
        private Label lblClose;
        private Panel panel16;
        private Panel panel17;
        private Panel panel18;
        private Panel panel19;
        private Label label1;
        private Panel panel20;
        private Label label3;
        private Panel panel21;
        private Label label6;
        private TextBox textBox1;
        private Panel panel22;
        private Panel panel23;
        private Label label7;
        private Label lblRemoteBytes;
        private Label lblTotalBytes;
        private Panel panel24;
        private Panel panel25;
        private Label label9;
        private Panel panel26;
        private Panel panel27;
        private Label lblDownFile;
        private Label label12;
        private Label label2;
        private Panel panel28;
        private Panel panel29;
        private Label label14;
        private Panel panel30;
        private Label lblDownFileQty;
        /// <summary>
        /// Local folder that receives downloads; it becomes objFtp.LocalDir and is also the base
        /// for the index file path, the on-disk size checks and the folder-containment test.
        /// </summary>
        private TextBox textAutoSavePath;
        private TextBox textBoxRemotePath;
        /// <summary>
        /// Interval between automatic runs in minutes, as typed; timerWatch multiplies it by 60000
        /// to get the timer interval in milliseconds.
        /// </summary>
        private TextBox textBoxTime;
        private Panel panel9;
        /// <summary>
        /// Row 0 is a header written by DisplayDownToListBox, and the row for a queued file sits at
        /// its downSort index plus one, which is why every row update uses i + 1.
        /// </summary>
        private ListBox lstDownFiles;
        private Panel panel15;
        /// <summary>
        /// Polls every 5 seconds (set in InitializeComponent) and arms or disarms timerRUN
        /// according to which buttons are currently enabled.
        /// </summary>
        private System.Windows.Forms.Timer timerWatch;
        /// <summary>
        /// Fires the repeated automatic run; its 6000 ms designer interval is replaced by the
        /// configured minutes before timerWatch enables it.
        /// </summary>
        private System.Windows.Forms.Timer timerRUN;
        private Label label5;
        private Panel panel10;
        private Panel panel12;
        private Panel panel31;
        private CheckBox chkAutoDownFile;
        private Button btnRemotePath;
        private Panel panel14;
        private Panel panel32;
        private Panel palProcessBarFiles;
        /// <summary>
        /// Counts finished files in the current run; its Maximum is the queue size, and GetDownFile
        /// steps it by one for each file, whether the download succeeded or failed.
        /// </summary>
        private ProgressBar processBarFiles;
        private Panel panel33;
        private Label label13;
        private Label lblDownFiles;
        private Label lblFTPStatusss;
        private Label lblFTPStatus;
        private Button btnPathSetting;
        #endregion

        /// <summary>
        /// Builds the controls, wires the logger and the FTP events, chooses the automatic page and
        /// state 1, then loads saved settings over the defaults.
        /// </summary>
        public fmMainM()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // The logger is attached only when no handler exists yet, so the file writer is the
            // one subscriber and OnWriteLogToText always has a target.
            if (WriteLogToText == null)
            {
                WriteLogToText += new WriteLogToTextEvent(fmMainM_WriteLogToText);
            }


            if (objFtp != null)
            {
                // Connection type and binary transfer are fixed here and not changed anywhere else
                // in the form, so every file, including the index file, is fetched byte for byte.
                objFtp.ConnectionType = Ftp.DEFAULT;

                objFtp.TransferMode = TransferModes.BINARY_MODE;

                // Passed to the library as is; the connect and path dialogs share this same
                // object, so they see this setting too.
                objFtp.Timeout = 120000;

                // Events are wired once, before any connection; the download and progress handlers
                // may be raised on the worker thread and marshal their control updates themselves.
                objFtp.FtpDownloadEvent += new Jscape.Ftp.FtpDownloadEventHandler(objFtp_FtpDownloadEvent);
                objFtp.FtpProgressEvent += new Jscape.Ftp.FtpProgressEventHandler(objFtp_FtpProgressEvent);
                objFtp.FtpListingEvent += new Jscape.Ftp.FtpListingEventHandler(objFtp_FtpListingEvent);
                objFtp.FtpConnectionLostEvent += new Jscape.Ftp.FtpConnectEventHandler(objFtp_FtpConnectionLostEvent);
                objFtp.FtpConnectedEvent += new Jscape.Ftp.FtpConnectEventHandler(objFtp_FtpConnectedEvent);
                objFtp.FtpCommandEvent += new Jscape.Ftp.FtpCommandEventHandler(objFtp_FtpCommandEvent);
                objFtp.FtpDisconnectedEvent += new Jscape.Ftp.FtpConnectEventHandler(objFtp_FtpDisconnectedEvent);
                objFtp.FtpUploadEvent += new Jscape.Ftp.FtpDownloadEventHandler(objFtp_FtpUploadEvent);
                objFtp.FtpResponseEvent += new Jscape.Ftp.FtpCommandEventHandler(objFtp_FtpResponseEvent);
            }
            // Both tab strips are collapsed, so page changes come only from code such as
            // btnDown_Select_Click and btnDown_Auto_Click.
            HiddenTabTitle(this.tabMain);
            HiddenTabTitle(this.tabDownFile);
            this.init();

            // InitializeComponent leaves timerRUN enabled; turning it off here means no automatic
            // run can fire until timerWatch arms it after a successful connection.
            this.timerRUN.Enabled = false;
            // Runs after init, so a saved save path replaces the application base directory that
            // init placed in the text box.
            this.GetSetting();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void init()
        {
            // Default save folder before GetSetting; with no stored value, downloads and the index
            // file go to the folder of the executable.
            this.textAutoSavePath.Text =System.AppDomain.CurrentDomain.BaseDirectory;
            // The manual button is hidden and page 1, the automatic page, is selected, so the
            // manual page cannot be reached from the UI.
            this.btnDown_Select.Visible = false;
            this.tabDownFile.SelectedIndex = 1;
            // State 1 leaves only Connect and the save-path button usable, so a download cannot
            // start before a connection exists.
            this.SetButtonEnabled(1);
            this.ClearMessage();
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components, such as the timers and tooltip, are released only on an
            // explicit dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The FTP object is disposed on both paths, including finalization, after the
            // connection has normally been dropped by OnClosed.
            objFtp.Dispose();
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fmMainM));
            this.palTop = new System.Windows.Forms.Panel();
            this.palTop_Bar = new System.Windows.Forms.Panel();
            this.lblClose = new System.Windows.Forms.Label();
            this.palTop_Log = new System.Windows.Forms.Panel();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.pageButton_Select = new System.Windows.Forms.TabPage();
            this.tabDownFile = new System.Windows.Forms.TabControl();
            this.pageDownFile_Select = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.cbmRemoteDirectory = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.palSelect_Center_Center = new System.Windows.Forms.Panel();
            this.palSelect_End = new System.Windows.Forms.Panel();
            this.btnUpLoadFile = new System.Windows.Forms.Button();
            this.btnDownFile = new System.Windows.Forms.Button();
            this.palSelect_Top = new System.Windows.Forms.Panel();
            this.btnDisConnection = new System.Windows.Forms.Button();
            this.btnFtpConnection = new System.Windows.Forms.Button();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.listViewLocalFile = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.txtLocalDirectory = new System.Windows.Forms.TextBox();
            this.btnLocalFileSelect = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pageDownFile_Auto = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.palDownFile_End = new System.Windows.Forms.Panel();
            this.palProcessBarFiles = new System.Windows.Forms.Panel();
            this.processBarFiles = new System.Windows.Forms.ProgressBar();
            this.panel32 = new System.Windows.Forms.Panel();
            this.lblDownFiles = new System.Windows.Forms.Label();
            this.panel33 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.panel28 = new System.Windows.Forms.Panel();
            this.panel30 = new System.Windows.Forms.Panel();
            this.lblDownFileQty = new System.Windows.Forms.Label();
            this.panel29 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.palDownFile_Center = new System.Windows.Forms.Panel();
            this.progressBar_DownFile = new System.Windows.Forms.ProgressBar();
            this.palDownFile_Top = new System.Windows.Forms.Panel();
            this.panel24 = new System.Windows.Forms.Panel();
            this.lblFTPStatusss = new System.Windows.Forms.Label();
            this.panel27 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.panel26 = new System.Windows.Forms.Panel();
            this.lblDownFile = new System.Windows.Forms.Label();
            this.panel25 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.panel13 = new System.Windows.Forms.Panel();
            this.lblDownRate = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblRemoteBytes = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTotalBytes = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.palDownFile_Left = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel15 = new System.Windows.Forms.Panel();
            this.btnDownFile_Auto = new System.Windows.Forms.Button();
            this.btnEndDownFile = new System.Windows.Forms.Button();
            this.btnBeginDownFile = new System.Windows.Forms.Button();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.lstDownFiles = new System.Windows.Forms.ListBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel31 = new System.Windows.Forms.Panel();
            this.chkAutoDownFile = new System.Windows.Forms.CheckBox();
            this.panel12 = new System.Windows.Forms.Panel();
            this.panel22 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxTime = new System.Windows.Forms.TextBox();
            this.panel23 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.panel18 = new System.Windows.Forms.Panel();
            this.textBoxRemotePath = new System.Windows.Forms.TextBox();
            this.panel21 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.btnRemotePath = new System.Windows.Forms.Button();
            this.panel17 = new System.Windows.Forms.Panel();
            this.btnPathSetting = new System.Windows.Forms.Button();
            this.textAutoSavePath = new System.Windows.Forms.TextBox();
            this.panel20 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.panel16 = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.panel19 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.palButton_Down = new System.Windows.Forms.Panel();
            this.btnDown_Auto = new System.Windows.Forms.Button();
            this.btnDown_Select = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timerWatch = new System.Windows.Forms.Timer(this.components);
            this.timerRUN = new System.Windows.Forms.Timer(this.components);
            this.lblFTPStatus = new System.Windows.Forms.Label();
            this.palTop.SuspendLayout();
            this.palTop_Bar.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.pageButton_Select.SuspendLayout();
            this.tabDownFile.SuspendLayout();
            this.pageDownFile_Select.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.palSelect_Center_Center.SuspendLayout();
            this.palSelect_End.SuspendLayout();
            this.palSelect_Top.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.pageDownFile_Auto.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.palDownFile_End.SuspendLayout();
            this.palProcessBarFiles.SuspendLayout();
            this.panel32.SuspendLayout();
            this.panel33.SuspendLayout();
            this.panel28.SuspendLayout();
            this.panel30.SuspendLayout();
            this.panel29.SuspendLayout();
            this.palDownFile_Center.SuspendLayout();
            this.palDownFile_Top.SuspendLayout();
            this.panel24.SuspendLayout();
            this.panel27.SuspendLayout();
            this.panel26.SuspendLayout();
            this.panel25.SuspendLayout();
            this.panel13.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel15.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel31.SuspendLayout();
            this.panel22.SuspendLayout();
            this.panel23.SuspendLayout();
            this.panel18.SuspendLayout();
            this.panel21.SuspendLayout();
            this.panel17.SuspendLayout();
            this.panel20.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panel19.SuspendLayout();
            this.panel1.SuspendLayout();
            this.palButton_Down.SuspendLayout();
            this.SuspendLayout();
            // 
            // palTop
            // 
            this.palTop.Controls.Add(this.palTop_Bar);
            this.palTop.Controls.Add(this.palTop_Log);
            this.palTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.palTop.Location = new System.Drawing.Point(0, 0);
            this.palTop.Name = "palTop";
            this.palTop.Size = new System.Drawing.Size(983, 40);
            this.palTop.TabIndex = 0;
            // 
            // palTop_Bar
            // 
            this.palTop_Bar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("palTop_Bar.BackgroundImage")));
            this.palTop_Bar.Controls.Add(this.lblClose);
            this.palTop_Bar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.palTop_Bar.Location = new System.Drawing.Point(152, 0);
            this.palTop_Bar.Name = "palTop_Bar";
            this.palTop_Bar.Size = new System.Drawing.Size(831, 40);
            this.palTop_Bar.TabIndex = 1;
            // 
            // lblClose
            // 
            this.lblClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClose.BackColor = System.Drawing.Color.Transparent;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblClose.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.lblClose.Location = new System.Drawing.Point(743, 16);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(72, 24);
            this.lblClose.TabIndex = 0;
            this.lblClose.Text = "关 闭";
            this.lblClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            // 
            // palTop_Log
            // 
            this.palTop_Log.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("palTop_Log.BackgroundImage")));
            this.palTop_Log.Dock = System.Windows.Forms.DockStyle.Left;
            this.palTop_Log.Location = new System.Drawing.Point(0, 0);
            this.palTop_Log.Name = "palTop_Log";
            this.palTop_Log.Size = new System.Drawing.Size(152, 40);
            this.palTop_Log.TabIndex = 0;
            // 
            // tabMain
            // 
            this.tabMain.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabMain.Controls.Add(this.pageButton_Select);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 40);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(983, 461);
            this.tabMain.TabIndex = 1;
            // 
            // pageButton_Select
            // 
            this.pageButton_Select.Controls.Add(this.tabDownFile);
            this.pageButton_Select.Controls.Add(this.panel1);
            this.pageButton_Select.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.pageButton_Select.Location = new System.Drawing.Point(4, 24);
            this.pageButton_Select.Name = "pageButton_Select";
            this.pageButton_Select.Size = new System.Drawing.Size(975, 433);
            this.pageButton_Select.TabIndex = 0;
            this.pageButton_Select.Text = "tabPage1";
            // 
            // tabDownFile
            // 
            this.tabDownFile.Controls.Add(this.pageDownFile_Select);
            this.tabDownFile.Controls.Add(this.pageDownFile_Auto);
            this.tabDownFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabDownFile.Location = new System.Drawing.Point(0, 0);
            this.tabDownFile.Name = "tabDownFile";
            this.tabDownFile.SelectedIndex = 0;
            this.tabDownFile.Size = new System.Drawing.Size(943, 433);
            this.tabDownFile.TabIndex = 1;
            // 
            // pageDownFile_Select
            // 
            this.pageDownFile_Select.Controls.Add(this.groupBox4);
            this.pageDownFile_Select.Controls.Add(this.splitter3);
            this.pageDownFile_Select.Controls.Add(this.palSelect_Center_Center);
            this.pageDownFile_Select.Controls.Add(this.splitter2);
            this.pageDownFile_Select.Controls.Add(this.groupBox3);
            this.pageDownFile_Select.Controls.Add(this.panel3);
            this.pageDownFile_Select.Location = new System.Drawing.Point(4, 21);
            this.pageDownFile_Select.Name = "pageDownFile_Select";
            this.pageDownFile_Select.Size = new System.Drawing.Size(935, 408);
            this.pageDownFile_Select.TabIndex = 0;
            this.pageDownFile_Select.Text = "tabPage1";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.listView1);
            this.groupBox4.Controls.Add(this.panel7);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox4.Location = new System.Drawing.Point(403, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(532, 368);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "远程目录文件";
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.Location = new System.Drawing.Point(3, 48);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(526, 317);
            this.listView1.TabIndex = 2;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Width = 144;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Width = 181;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.panel8);
            this.panel7.Controls.Add(this.label11);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(3, 17);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(526, 31);
            this.panel7.TabIndex = 1;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.cbmRemoteDirectory);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(48, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(478, 31);
            this.panel8.TabIndex = 1;
            // 
            // cbmRemoteDirectory
            // 
            this.cbmRemoteDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbmRemoteDirectory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbmRemoteDirectory.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbmRemoteDirectory.Items.AddRange(new object[] {
            "/"});
            this.cbmRemoteDirectory.Location = new System.Drawing.Point(0, 0);
            this.cbmRemoteDirectory.Name = "cbmRemoteDirectory";
            this.cbmRemoteDirectory.Size = new System.Drawing.Size(478, 22);
            this.cbmRemoteDirectory.TabIndex = 0;
            // 
            // label11
            // 
            this.label11.Dock = System.Windows.Forms.DockStyle.Left;
            this.label11.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.Location = new System.Drawing.Point(0, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(48, 31);
            this.label11.TabIndex = 0;
            this.label11.Text = "FTP目录";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // splitter3
            // 
            this.splitter3.Location = new System.Drawing.Point(400, 0);
            this.splitter3.MinExtra = 62;
            this.splitter3.MinSize = 62;
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(3, 368);
            this.splitter3.TabIndex = 5;
            this.splitter3.TabStop = false;
            // 
            // palSelect_Center_Center
            // 
            this.palSelect_Center_Center.Controls.Add(this.palSelect_End);
            this.palSelect_Center_Center.Controls.Add(this.palSelect_Top);
            this.palSelect_Center_Center.Dock = System.Windows.Forms.DockStyle.Left;
            this.palSelect_Center_Center.Location = new System.Drawing.Point(339, 0);
            this.palSelect_Center_Center.Name = "palSelect_Center_Center";
            this.palSelect_Center_Center.Size = new System.Drawing.Size(61, 368);
            this.palSelect_Center_Center.TabIndex = 4;
            // 
            // palSelect_End
            // 
            this.palSelect_End.Controls.Add(this.btnUpLoadFile);
            this.palSelect_End.Controls.Add(this.btnDownFile);
            this.palSelect_End.Dock = System.Windows.Forms.DockStyle.Top;
            this.palSelect_End.Location = new System.Drawing.Point(0, 160);
            this.palSelect_End.Name = "palSelect_End";
            this.palSelect_End.Size = new System.Drawing.Size(61, 72);
            this.palSelect_End.TabIndex = 1;
            // 
            // btnUpLoadFile
            // 
            this.btnUpLoadFile.BackColor = System.Drawing.SystemColors.Control;
            this.btnUpLoadFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnUpLoadFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUpLoadFile.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpLoadFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpLoadFile.Location = new System.Drawing.Point(0, 24);
            this.btnUpLoadFile.Name = "btnUpLoadFile";
            this.btnUpLoadFile.Size = new System.Drawing.Size(61, 24);
            this.btnUpLoadFile.TabIndex = 1;
            this.btnUpLoadFile.Text = "上传";
            this.toolTip.SetToolTip(this.btnUpLoadFile, "上传一个文件到FTP服务器上下载一个选定的文件。");
            this.btnUpLoadFile.Click += new System.EventHandler(this.btnUpLoadFile_Click);
            // 
            // btnDownFile
            // 
            this.btnDownFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDownFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDownFile.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDownFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDownFile.Location = new System.Drawing.Point(0, 0);
            this.btnDownFile.Name = "btnDownFile";
            this.btnDownFile.Size = new System.Drawing.Size(61, 24);
            this.btnDownFile.TabIndex = 0;
            this.btnDownFile.Text = "下载";
            this.toolTip.SetToolTip(this.btnDownFile, "从FTP服务器上下载一个选定的文件。");
            this.btnDownFile.Click += new System.EventHandler(this.btnDownFile_Click);
            // 
            // palSelect_Top
            // 
            this.palSelect_Top.Controls.Add(this.btnDisConnection);
            this.palSelect_Top.Controls.Add(this.btnFtpConnection);
            this.palSelect_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.palSelect_Top.Location = new System.Drawing.Point(0, 0);
            this.palSelect_Top.Name = "palSelect_Top";
            this.palSelect_Top.Size = new System.Drawing.Size(61, 160);
            this.palSelect_Top.TabIndex = 0;
            // 
            // btnDisConnection
            // 
            this.btnDisConnection.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnDisConnection.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDisConnection.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDisConnection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDisConnection.Location = new System.Drawing.Point(0, 113);
            this.btnDisConnection.Name = "btnDisConnection";
            this.btnDisConnection.Size = new System.Drawing.Size(61, 24);
            this.btnDisConnection.TabIndex = 5;
            this.btnDisConnection.Text = "断开";
            this.toolTip.SetToolTip(this.btnDisConnection, "断开与FTP服务器的连接,在自动下载文件时，不能使用该按钮。");
            this.btnDisConnection.Click += new System.EventHandler(this.btnDisConnection_Click);
            // 
            // btnFtpConnection
            // 
            this.btnFtpConnection.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnFtpConnection.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFtpConnection.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFtpConnection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnFtpConnection.Location = new System.Drawing.Point(0, 137);
            this.btnFtpConnection.Name = "btnFtpConnection";
            this.btnFtpConnection.Size = new System.Drawing.Size(61, 23);
            this.btnFtpConnection.TabIndex = 4;
            this.btnFtpConnection.Text = "连接";
            this.toolTip.SetToolTip(this.btnFtpConnection, "启动一个连接FTP服务器的窗口。");
            this.btnFtpConnection.Click += new System.EventHandler(this.btnFtpConnection_Click);
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(336, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 368);
            this.splitter2.TabIndex = 3;
            this.splitter2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.listViewLocalFile);
            this.groupBox3.Controls.Add(this.panel5);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(336, 368);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "本地目录文件";
            // 
            // listViewLocalFile
            // 
            this.listViewLocalFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewLocalFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewLocalFile.Location = new System.Drawing.Point(3, 48);
            this.listViewLocalFile.Name = "listViewLocalFile";
            this.listViewLocalFile.Size = new System.Drawing.Size(330, 317);
            this.listViewLocalFile.TabIndex = 1;
            this.listViewLocalFile.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 144;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 181;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel6);
            this.panel5.Controls.Add(this.label10);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(3, 17);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(330, 31);
            this.panel5.TabIndex = 0;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.txtLocalDirectory);
            this.panel6.Controls.Add(this.btnLocalFileSelect);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(48, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(282, 31);
            this.panel6.TabIndex = 1;
            // 
            // txtLocalDirectory
            // 
            this.txtLocalDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLocalDirectory.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtLocalDirectory.Location = new System.Drawing.Point(0, 0);
            this.txtLocalDirectory.Name = "txtLocalDirectory";
            this.txtLocalDirectory.ReadOnly = true;
            this.txtLocalDirectory.Size = new System.Drawing.Size(226, 23);
            this.txtLocalDirectory.TabIndex = 1;
            this.txtLocalDirectory.Text = "";
            // 
            // btnLocalFileSelect
            // 
            this.btnLocalFileSelect.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnLocalFileSelect.Location = new System.Drawing.Point(226, 0);
            this.btnLocalFileSelect.Name = "btnLocalFileSelect";
            this.btnLocalFileSelect.Size = new System.Drawing.Size(56, 31);
            this.btnLocalFileSelect.TabIndex = 0;
            this.btnLocalFileSelect.Text = "选择";
            // 
            // label10
            // 
            this.label10.Dock = System.Windows.Forms.DockStyle.Left;
            this.label10.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(0, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 31);
            this.label10.TabIndex = 0;
            this.label10.Text = "目录";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 368);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(935, 40);
            this.panel3.TabIndex = 1;
            // 
            // pageDownFile_Auto
            // 
            this.pageDownFile_Auto.Controls.Add(this.groupBox2);
            this.pageDownFile_Auto.Controls.Add(this.splitter1);
            this.pageDownFile_Auto.Controls.Add(this.groupBox1);
            this.pageDownFile_Auto.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pageDownFile_Auto.Location = new System.Drawing.Point(4, 21);
            this.pageDownFile_Auto.Name = "pageDownFile_Auto";
            this.pageDownFile_Auto.Size = new System.Drawing.Size(935, 408);
            this.pageDownFile_Auto.TabIndex = 1;
            this.pageDownFile_Auto.Text = "tabPage2";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.palDownFile_End);
            this.groupBox2.Controls.Add(this.palDownFile_Center);
            this.groupBox2.Controls.Add(this.palDownFile_Top);
            this.groupBox2.Controls.Add(this.palDownFile_Left);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox2.Location = new System.Drawing.Point(0, 219);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(935, 189);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "文件下载状态";
            // 
            // palDownFile_End
            // 
            this.palDownFile_End.Controls.Add(this.palProcessBarFiles);
            this.palDownFile_End.Controls.Add(this.panel32);
            this.palDownFile_End.Controls.Add(this.panel28);
            this.palDownFile_End.Dock = System.Windows.Forms.DockStyle.Fill;
            this.palDownFile_End.Location = new System.Drawing.Point(133, 95);
            this.palDownFile_End.Name = "palDownFile_End";
            this.palDownFile_End.Size = new System.Drawing.Size(799, 91);
            this.palDownFile_End.TabIndex = 3;
            // 
            // palProcessBarFiles
            // 
            this.palProcessBarFiles.Controls.Add(this.processBarFiles);
            this.palProcessBarFiles.Dock = System.Windows.Forms.DockStyle.Top;
            this.palProcessBarFiles.Location = new System.Drawing.Point(0, 53);
            this.palProcessBarFiles.Name = "palProcessBarFiles";
            this.palProcessBarFiles.Size = new System.Drawing.Size(799, 24);
            this.palProcessBarFiles.TabIndex = 3;
            // 
            // processBarFiles
            // 
            this.processBarFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.processBarFiles.Location = new System.Drawing.Point(0, 0);
            this.processBarFiles.Name = "processBarFiles";
            this.processBarFiles.Size = new System.Drawing.Size(799, 24);
            this.processBarFiles.Step = 1;
            this.processBarFiles.TabIndex = 0;
            // 
            // panel32
            // 
            this.panel32.Controls.Add(this.lblDownFiles);
            this.panel32.Controls.Add(this.panel33);
            this.panel32.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel32.Location = new System.Drawing.Point(0, 28);
            this.panel32.Name = "panel32";
            this.panel32.Size = new System.Drawing.Size(799, 25);
            this.panel32.TabIndex = 2;
            // 
            // lblDownFiles
            // 
            this.lblDownFiles.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDownFiles.Location = new System.Drawing.Point(126, 0);
            this.lblDownFiles.Name = "lblDownFiles";
            this.lblDownFiles.Size = new System.Drawing.Size(118, 25);
            this.lblDownFiles.TabIndex = 1;
            this.lblDownFiles.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel33
            // 
            this.panel33.Controls.Add(this.label13);
            this.panel33.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel33.Location = new System.Drawing.Point(0, 0);
            this.panel33.Name = "panel33";
            this.panel33.Size = new System.Drawing.Size(126, 25);
            this.panel33.TabIndex = 0;
            // 
            // label13
            // 
            this.label13.Dock = System.Windows.Forms.DockStyle.Right;
            this.label13.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(26, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(100, 25);
            this.label13.TabIndex = 0;
            this.label13.Text = "共需要下载：";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel28
            // 
            this.panel28.Controls.Add(this.panel30);
            this.panel28.Controls.Add(this.panel29);
            this.panel28.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel28.Location = new System.Drawing.Point(0, 0);
            this.panel28.Name = "panel28";
            this.panel28.Size = new System.Drawing.Size(799, 28);
            this.panel28.TabIndex = 1;
            // 
            // panel30
            // 
            this.panel30.Controls.Add(this.lblDownFileQty);
            this.panel30.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel30.Location = new System.Drawing.Point(125, 0);
            this.panel30.Name = "panel30";
            this.panel30.Size = new System.Drawing.Size(122, 28);
            this.panel30.TabIndex = 1;
            // 
            // lblDownFileQty
            // 
            this.lblDownFileQty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDownFileQty.Location = new System.Drawing.Point(0, 0);
            this.lblDownFileQty.Name = "lblDownFileQty";
            this.lblDownFileQty.Size = new System.Drawing.Size(122, 28);
            this.lblDownFileQty.TabIndex = 0;
            this.lblDownFileQty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel29
            // 
            this.panel29.Controls.Add(this.label14);
            this.panel29.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel29.Location = new System.Drawing.Point(0, 0);
            this.panel29.Name = "panel29";
            this.panel29.Size = new System.Drawing.Size(125, 28);
            this.panel29.TabIndex = 0;
            // 
            // label14
            // 
            this.label14.Dock = System.Windows.Forms.DockStyle.Right;
            this.label14.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.Location = new System.Drawing.Point(40, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(85, 28);
            this.label14.TabIndex = 0;
            this.label14.Text = "还需要下载：";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // palDownFile_Center
            // 
            this.palDownFile_Center.Controls.Add(this.progressBar_DownFile);
            this.palDownFile_Center.Dock = System.Windows.Forms.DockStyle.Top;
            this.palDownFile_Center.Location = new System.Drawing.Point(133, 71);
            this.palDownFile_Center.Name = "palDownFile_Center";
            this.palDownFile_Center.Size = new System.Drawing.Size(799, 24);
            this.palDownFile_Center.TabIndex = 2;
            // 
            // progressBar_DownFile
            // 
            this.progressBar_DownFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar_DownFile.Location = new System.Drawing.Point(0, 0);
            this.progressBar_DownFile.Maximum = 1000;
            this.progressBar_DownFile.Name = "progressBar_DownFile";
            this.progressBar_DownFile.Size = new System.Drawing.Size(799, 24);
            this.progressBar_DownFile.TabIndex = 0;
            // 
            // palDownFile_Top
            // 
            this.palDownFile_Top.Controls.Add(this.panel24);
            this.palDownFile_Top.Controls.Add(this.panel13);
            this.palDownFile_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.palDownFile_Top.Location = new System.Drawing.Point(133, 17);
            this.palDownFile_Top.Name = "palDownFile_Top";
            this.palDownFile_Top.Size = new System.Drawing.Size(799, 54);
            this.palDownFile_Top.TabIndex = 1;
            // 
            // panel24
            // 
            this.panel24.Controls.Add(this.lblFTPStatusss);
            this.panel24.Controls.Add(this.panel27);
            this.panel24.Controls.Add(this.panel26);
            this.panel24.Controls.Add(this.panel25);
            this.panel24.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel24.Location = new System.Drawing.Point(0, 6);
            this.panel24.Name = "panel24";
            this.panel24.Size = new System.Drawing.Size(799, 24);
            this.panel24.TabIndex = 1;
            // 
            // lblFTPStatusss
            // 
            this.lblFTPStatusss.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblFTPStatusss.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFTPStatusss.Location = new System.Drawing.Point(639, 0);
            this.lblFTPStatusss.Name = "lblFTPStatusss";
            this.lblFTPStatusss.Size = new System.Drawing.Size(155, 24);
            this.lblFTPStatusss.TabIndex = 3;
            this.lblFTPStatusss.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel27
            // 
            this.panel27.Controls.Add(this.label12);
            this.panel27.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel27.Location = new System.Drawing.Point(591, 0);
            this.panel27.Name = "panel27";
            this.panel27.Size = new System.Drawing.Size(48, 24);
            this.panel27.TabIndex = 2;
            // 
            // label12
            // 
            this.label12.Dock = System.Windows.Forms.DockStyle.Left;
            this.label12.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.Location = new System.Drawing.Point(0, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(48, 24);
            this.label12.TabIndex = 0;
            this.label12.Text = "状态：";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label12.Visible = false;
            // 
            // panel26
            // 
            this.panel26.Controls.Add(this.lblDownFile);
            this.panel26.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel26.Location = new System.Drawing.Point(128, 0);
            this.panel26.Name = "panel26";
            this.panel26.Size = new System.Drawing.Size(463, 24);
            this.panel26.TabIndex = 1;
            // 
            // lblDownFile
            // 
            this.lblDownFile.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDownFile.Location = new System.Drawing.Point(0, 0);
            this.lblDownFile.Name = "lblDownFile";
            this.lblDownFile.Size = new System.Drawing.Size(451, 24);
            this.lblDownFile.TabIndex = 0;
            this.lblDownFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel25
            // 
            this.panel25.Controls.Add(this.label9);
            this.panel25.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel25.Location = new System.Drawing.Point(0, 0);
            this.panel25.Name = "panel25";
            this.panel25.Size = new System.Drawing.Size(128, 24);
            this.panel25.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Left;
            this.label9.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(0, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(190, 24);
            this.label9.TabIndex = 0;
            this.label9.Text = "正在下载的文件名称：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.lblDownRate);
            this.panel13.Controls.Add(this.label8);
            this.panel13.Controls.Add(this.lblRemoteBytes);
            this.panel13.Controls.Add(this.label4);
            this.panel13.Controls.Add(this.lblTotalBytes);
            this.panel13.Controls.Add(this.label2);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel13.Location = new System.Drawing.Point(0, 30);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(799, 24);
            this.panel13.TabIndex = 0;
            // 
            // lblDownRate
            // 
            this.lblDownRate.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDownRate.Location = new System.Drawing.Point(518, 0);
            this.lblDownRate.Name = "lblDownRate";
            this.lblDownRate.Size = new System.Drawing.Size(100, 24);
            this.lblDownRate.TabIndex = 5;
            this.lblDownRate.Text = "label9";
            this.lblDownRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Dock = System.Windows.Forms.DockStyle.Left;
            this.label8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(446, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 24);
            this.label8.TabIndex = 4;
            this.label8.Text = "下载速度：";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRemoteBytes
            // 
            this.lblRemoteBytes.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblRemoteBytes.Location = new System.Drawing.Point(346, 0);
            this.lblRemoteBytes.Name = "lblRemoteBytes";
            this.lblRemoteBytes.Size = new System.Drawing.Size(100, 24);
            this.lblRemoteBytes.TabIndex = 3;
            this.lblRemoteBytes.Text = "0";
            this.lblRemoteBytes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Left;
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(253, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(93, 24);
            this.label4.TabIndex = 2;
            this.label4.Text = "已下载字节数：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalBytes
            // 
            this.lblTotalBytes.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTotalBytes.Location = new System.Drawing.Point(125, 0);
            this.lblTotalBytes.Name = "lblTotalBytes";
            this.lblTotalBytes.Size = new System.Drawing.Size(128, 24);
            this.lblTotalBytes.TabIndex = 1;
            this.lblTotalBytes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 24);
            this.label2.TabIndex = 0;
            this.label2.Text = "文件总字节数：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // palDownFile_Left
            // 
            this.palDownFile_Left.Dock = System.Windows.Forms.DockStyle.Left;
            this.palDownFile_Left.Location = new System.Drawing.Point(3, 17);
            this.palDownFile_Left.Name = "palDownFile_Left";
            this.palDownFile_Left.Size = new System.Drawing.Size(130, 169);
            this.palDownFile_Left.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 216);
            this.splitter1.MinExtra = 160;
            this.splitter1.MinSize = 160;
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(935, 3);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            this.splitter1.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel9);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(935, 216);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "FTP下载设置";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.panel15);
            this.panel9.Controls.Add(this.panel11);
            this.panel9.Controls.Add(this.panel4);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(3, 17);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(929, 196);
            this.panel9.TabIndex = 3;
            // 
            // panel15
            // 
            this.panel15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel15.Controls.Add(this.btnDownFile_Auto);
            this.panel15.Controls.Add(this.btnEndDownFile);
            this.panel15.Controls.Add(this.btnBeginDownFile);
            this.panel15.Location = new System.Drawing.Point(751, 0);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(178, 128);
            this.panel15.TabIndex = 7;
            // 
            // btnDownFile_Auto
            // 
            this.btnDownFile_Auto.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDownFile_Auto.Location = new System.Drawing.Point(51, 28);
            this.btnDownFile_Auto.Name = "btnDownFile_Auto";
            this.btnDownFile_Auto.Size = new System.Drawing.Size(96, 23);
            this.btnDownFile_Auto.TabIndex = 0;
            this.btnDownFile_Auto.Text = "连接";
            this.btnDownFile_Auto.Click += new System.EventHandler(this.btnDownFile_Auto_Click);
            // 
            // btnEndDownFile
            // 
            this.btnEndDownFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEndDownFile.Location = new System.Drawing.Point(51, 92);
            this.btnEndDownFile.Name = "btnEndDownFile";
            this.btnEndDownFile.Size = new System.Drawing.Size(96, 23);
            this.btnEndDownFile.TabIndex = 2;
            this.btnEndDownFile.Text = "停止下载";
            this.btnEndDownFile.Click += new System.EventHandler(this.btnEndDownFile_Click);
            // 
            // btnBeginDownFile
            // 
            this.btnBeginDownFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBeginDownFile.Location = new System.Drawing.Point(51, 60);
            this.btnBeginDownFile.Name = "btnBeginDownFile";
            this.btnBeginDownFile.Size = new System.Drawing.Size(96, 23);
            this.btnBeginDownFile.TabIndex = 1;
            this.btnBeginDownFile.Text = "开始下载";
            this.btnBeginDownFile.Click += new System.EventHandler(this.btnBeginDownFile_Click);
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.panel14);
            this.panel11.Controls.Add(this.panel10);
            this.panel11.Controls.Add(this.panel22);
            this.panel11.Controls.Add(this.panel18);
            this.panel11.Controls.Add(this.panel17);
            this.panel11.Controls.Add(this.panel16);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Location = new System.Drawing.Point(6, 0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(923, 196);
            this.panel11.TabIndex = 2;
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.lstDownFiles);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel14.Location = new System.Drawing.Point(0, 147);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(923, 49);
            this.panel14.TabIndex = 6;
            // 
            // lstDownFiles
            // 
            this.lstDownFiles.BackColor = System.Drawing.Color.LightGray;
            this.lstDownFiles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstDownFiles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lstDownFiles.ItemHeight = 12;
            this.lstDownFiles.Location = new System.Drawing.Point(0, 1);
            this.lstDownFiles.Name = "lstDownFiles";
            this.lstDownFiles.Size = new System.Drawing.Size(923, 48);
            this.lstDownFiles.TabIndex = 5;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.panel31);
            this.panel10.Controls.Add(this.panel12);
            this.panel10.Controls.Add(this.lblFTPStatus);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Location = new System.Drawing.Point(0, 127);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(923, 22);
            this.panel10.TabIndex = 5;
            // 
            // panel31
            // 
            this.panel31.Controls.Add(this.chkAutoDownFile);
            this.panel31.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel31.Location = new System.Drawing.Point(142, 0);
            this.panel31.Name = "panel31";
            this.panel31.Size = new System.Drawing.Size(180, 22);
            this.panel31.TabIndex = 1;
            // 
            // chkAutoDownFile
            // 
            this.chkAutoDownFile.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkAutoDownFile.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkAutoDownFile.Location = new System.Drawing.Point(0, 0);
            this.chkAutoDownFile.Name = "chkAutoDownFile";
            this.chkAutoDownFile.Size = new System.Drawing.Size(104, 22);
            this.chkAutoDownFile.TabIndex = 0;
            this.chkAutoDownFile.Text = "自动下载";
            this.chkAutoDownFile.CheckedChanged += new System.EventHandler(this.chkAutoDownFile_CheckedChanged);
            // 
            // panel12
            // 
            this.panel12.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel12.Location = new System.Drawing.Point(0, 0);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(142, 22);
            this.panel12.TabIndex = 0;
            // 
            // panel22
            // 
            this.panel22.Controls.Add(this.label5);
            this.panel22.Controls.Add(this.textBoxTime);
            this.panel22.Controls.Add(this.panel23);
            this.panel22.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel22.Location = new System.Drawing.Point(0, 95);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(923, 32);
            this.panel22.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(654, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 19);
            this.label5.TabIndex = 2;
            this.label5.Text = "分钟";
            // 
            // textBoxTime
            // 
            this.textBoxTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTime.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxTime.Location = new System.Drawing.Point(142, 0);
            this.textBoxTime.Name = "textBoxTime";
            this.textBoxTime.Size = new System.Drawing.Size(504, 23);
            this.textBoxTime.TabIndex = 0;
            this.textBoxTime.Text = "60";
            // 
            // panel23
            // 
            this.panel23.Controls.Add(this.label7);
            this.panel23.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel23.Location = new System.Drawing.Point(0, 0);
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(144, 32);
            this.panel23.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(141, 32);
            this.label7.TabIndex = 3;
            this.label7.Text = "自动下载间隔时间：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel18
            // 
            this.panel18.Controls.Add(this.textBoxRemotePath);
            this.panel18.Controls.Add(this.panel21);
            this.panel18.Controls.Add(this.btnRemotePath);
            this.panel18.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel18.Location = new System.Drawing.Point(0, 63);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(923, 32);
            this.panel18.TabIndex = 2;
            // 
            // textBoxRemotePath
            // 
            this.textBoxRemotePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxRemotePath.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxRemotePath.Location = new System.Drawing.Point(142, 0);
            this.textBoxRemotePath.Name = "textBoxRemotePath";
            this.textBoxRemotePath.ReadOnly = true;
            this.textBoxRemotePath.Size = new System.Drawing.Size(504, 23);
            this.textBoxRemotePath.TabIndex = 0;
            this.textBoxRemotePath.Text = "/";
            // 
            // panel21
            // 
            this.panel21.Controls.Add(this.label6);
            this.panel21.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel21.Location = new System.Drawing.Point(0, 0);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(143, 32);
            this.panel21.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Right;
            this.label6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(7, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(136, 32);
            this.label6.TabIndex = 2;
            this.label6.Text = "FTP服务器文件路径：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRemotePath
            // 
            this.btnRemotePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemotePath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemotePath.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRemotePath.Location = new System.Drawing.Point(651, 1);
            this.btnRemotePath.Name = "btnRemotePath";
            this.btnRemotePath.Size = new System.Drawing.Size(81, 24);
            this.btnRemotePath.TabIndex = 2;
            this.btnRemotePath.Text = "设置路径";
            this.btnRemotePath.Click += new System.EventHandler(this.btnRemotePath_Click);
            // 
            // panel17
            // 
            this.panel17.Controls.Add(this.btnPathSetting);
            this.panel17.Controls.Add(this.textAutoSavePath);
            this.panel17.Controls.Add(this.panel20);
            this.panel17.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel17.Location = new System.Drawing.Point(0, 31);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(923, 32);
            this.panel17.TabIndex = 1;
            // 
            // btnPathSetting
            // 
            this.btnPathSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPathSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPathSetting.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPathSetting.Location = new System.Drawing.Point(651, 0);
            this.btnPathSetting.Name = "btnPathSetting";
            this.btnPathSetting.Size = new System.Drawing.Size(81, 24);
            this.btnPathSetting.TabIndex = 0;
            this.btnPathSetting.Text = "设置路径";
            this.btnPathSetting.Click += new System.EventHandler(this.btnPathSetting_Click);
            // 
            // textAutoSavePath
            // 
            this.textAutoSavePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textAutoSavePath.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textAutoSavePath.Location = new System.Drawing.Point(142, 0);
            this.textAutoSavePath.Name = "textAutoSavePath";
            this.textAutoSavePath.ReadOnly = true;
            this.textAutoSavePath.Size = new System.Drawing.Size(504, 23);
            this.textAutoSavePath.TabIndex = 1;
            this.textAutoSavePath.Text = "";
            // 
            // panel20
            // 
            this.panel20.Controls.Add(this.label3);
            this.panel20.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel20.Location = new System.Drawing.Point(0, 0);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(142, 32);
            this.panel20.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Right;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(19, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(123, 32);
            this.label3.TabIndex = 1;
            this.label3.Text = "文件保存路径：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.textBox1);
            this.panel16.Controls.Add(this.panel19);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel16.Location = new System.Drawing.Point(0, 0);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(923, 31);
            this.panel16.TabIndex = 0;
            this.panel16.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.Location = new System.Drawing.Point(142, 1);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(504, 23);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "*.wav";
            this.toolTip.SetToolTip(this.textBox1, "需要下载的文件类型，如：*.WAV。如果有多种类型，以“;”分隔。");
            // 
            // panel19
            // 
            this.panel19.Controls.Add(this.label1);
            this.panel19.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel19.Location = new System.Drawing.Point(0, 0);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(141, 31);
            this.panel19.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Right;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(28, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 31);
            this.label1.TabIndex = 0;
            this.label1.Text = "下载文件类型：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(6, 196);
            this.panel4.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.palButton_Down);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(943, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(32, 433);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 236);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(32, 197);
            this.panel2.TabIndex = 1;
            // 
            // palButton_Down
            // 
            this.palButton_Down.Controls.Add(this.btnDown_Auto);
            this.palButton_Down.Controls.Add(this.btnDown_Select);
            this.palButton_Down.Dock = System.Windows.Forms.DockStyle.Top;
            this.palButton_Down.Location = new System.Drawing.Point(0, 0);
            this.palButton_Down.Name = "palButton_Down";
            this.palButton_Down.Size = new System.Drawing.Size(32, 224);
            this.palButton_Down.TabIndex = 0;
            // 
            // btnDown_Auto
            // 
            this.btnDown_Auto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDown_Auto.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDown_Auto.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDown_Auto.Location = new System.Drawing.Point(0, 112);
            this.btnDown_Auto.Name = "btnDown_Auto";
            this.btnDown_Auto.Size = new System.Drawing.Size(32, 112);
            this.btnDown_Auto.TabIndex = 1;
            this.btnDown_Auto.Text = "自动";
            this.btnDown_Auto.Click += new System.EventHandler(this.btnDown_Auto_Click);
            // 
            // btnDown_Select
            // 
            this.btnDown_Select.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDown_Select.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDown_Select.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDown_Select.Location = new System.Drawing.Point(0, 0);
            this.btnDown_Select.Name = "btnDown_Select";
            this.btnDown_Select.Size = new System.Drawing.Size(32, 112);
            this.btnDown_Select.TabIndex = 0;
            this.btnDown_Select.Text = "手动";
            this.btnDown_Select.Click += new System.EventHandler(this.btnDown_Select_Click);
            // 
            // timerWatch
            // 
            this.timerWatch.Enabled = true;
            this.timerWatch.Interval = 5000;
            this.timerWatch.Tick += new System.EventHandler(this.timerWatch_Tick);
            // 
            // timerRUN
            // 
            this.timerRUN.Enabled = true;
            this.timerRUN.Interval = 6000;
            this.timerRUN.Tick += new System.EventHandler(this.timerRUN_Tick);
            // 
            // lblFTPStatus
            // 
            this.lblFTPStatus.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFTPStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFTPStatus.Location = new System.Drawing.Point(381, -2);
            this.lblFTPStatus.Name = "lblFTPStatus";
            this.lblFTPStatus.Size = new System.Drawing.Size(356, 24);
            this.lblFTPStatus.TabIndex = 4;
            this.lblFTPStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fmMainM
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(983, 501);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.palTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "fmMainM";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RCS - FTP";
            this.palTop.ResumeLayout(false);
            this.palTop_Bar.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.pageButton_Select.ResumeLayout(false);
            this.tabDownFile.ResumeLayout(false);
            this.pageDownFile_Select.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.palSelect_Center_Center.ResumeLayout(false);
            this.palSelect_End.ResumeLayout(false);
            this.palSelect_Top.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.pageDownFile_Auto.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.palDownFile_End.ResumeLayout(false);
            this.palProcessBarFiles.ResumeLayout(false);
            this.panel32.ResumeLayout(false);
            this.panel33.ResumeLayout(false);
            this.panel28.ResumeLayout(false);
            this.panel30.ResumeLayout(false);
            this.panel29.ResumeLayout(false);
            this.palDownFile_Center.ResumeLayout(false);
            this.palDownFile_Top.ResumeLayout(false);
            this.panel24.ResumeLayout(false);
            this.panel27.ResumeLayout(false);
            this.panel26.ResumeLayout(false);
            this.panel25.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel15.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel31.ResumeLayout(false);
            this.panel22.ResumeLayout(false);
            this.panel23.ResumeLayout(false);
            this.panel18.ResumeLayout(false);
            this.panel21.ResumeLayout(false);
            this.panel17.ResumeLayout(false);
            this.panel20.ResumeLayout(false);
            this.panel16.ResumeLayout(false);
            this.panel19.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.palButton_Down.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main() 
        {
            // Runs the message loop on this STA thread until the window closes; the window's
            // OnClosed then stops the worker and saves settings.
            Application.Run(new fmMainM());
        }

        #region 界面控制
        /// <summary>
        /// 隐藏表格项式的标题
        /// </summary>
        /// <param name="tmpTable"></param>
        private void HiddenTabTitle (TabControl tmpTable)
        {
            // A null control is ignored.
            if (tmpTable !=null)
            {
                // With fixed sizing and an item size of (0, 1), the tab strip shrinks to one
                // pixel, so the pages look like plain panels.
                tmpTable.Appearance = TabAppearance.FlatButtons;
                tmpTable.Multiline = false;
                tmpTable.SizeMode = TabSizeMode.Fixed;
                tmpTable.ItemSize = new System.Drawing.Size(0, 1);
            }
        }
        #region 选择与自动下载切换
        /// <summary>
        /// 选择下载按钮事件
        /// </summary>
        private void btnDown_Select_Click(object sender, System.EventArgs e)
        {
            this.tabDownFile.SelectedIndex = 0;
        }

        /// <summary>
        /// 自动下载按钮事件
        /// </summary>
        private void btnDown_Auto_Click(object sender, System.EventArgs e)
        {
            this.tabDownFile.SelectedIndex = 1;
        }
        /// <summary>
        /// 自动连接FTP服务器
        /// </summary>
        private void btnDownFile_Auto_Click(object sender, System.EventArgs e)
        {
            // Stops any pending automatic run while the connect dialog is modal, so timerRUN
            // cannot call Begin during connection.
            this.timerRUN.Enabled = false;
            // The dialog receives the shared objFtp and is expected to connect it; this method
            // only checks Connected afterwards.
            fmConnectM  fm = new fmConnectM(objFtp);
            fm.ShowDialog();
            // Only a live connection moves to state 4; if the dialog is cancelled or fails, the
            // buttons stay as they were.
            if (objFtp.Connected)
            {
                this.SetButtonEnabled(4);
                this.timerWatch.Enabled=true;
            }
        }
        #endregion

        /// <summary>
        /// 启动一个线程对象自动下载文件
        /// </summary>
        private void btnBeginDownFile_Click(object sender, System.EventArgs e)
        {
            //初始化时间值
            try
            {
                // The interval is parsed only to validate it here; timerWatch parses it again when
                // it sets timerRUN.
                int.Parse(this.textBoxTime.Text);
            }
            catch (System.Exception)
            {
                RCSFTP.Tools.Tool.DisplayMessageBox("间隔时间只能输入数字！");
                return;
            }

            bool isValid=true;
            string tmpMessage="";

            // Checks are gathered in isValid and tmpMessage, so a single message box reports the
            // first problem found.
            if (this.objFtp==null)
            {
                isValid=false;
                tmpMessage="FTP连接对象末建立！";
            }

            //是否已经连接服务器了
            try
            {
                // Reconnects with whatever host settings the connect dialog left on objFtp; this
                // lets a timer-driven run recover after the previous run disconnected.
                if (!objFtp.Connected)
                {
                    objFtp.Connect();
                    if (!objFtp.Connected)
                    {
                        isValid=false;
                        tmpMessage="与服务器还末建立连接！";
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A failed connect is only logged, with no message box, so an unattended timer run
                // does not block on a dialog.
                this.OnWriteLogToText(ex.Message + "   " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                return;
            }

            if (isValid)
            {
                // Any earlier worker is aborted and joined before the new one starts, so two
                // workers never share objFtp.
                if (autoConnectionThread != null)
                {
                    autoConnectionThread.Abort();
                    this.JoinDownThread();
                }
                autoConnectionThread = new Thread(new ThreadStart(this.autoDownFiles));
                if (autoConnectionThread != null)
                {
                    autoConnectionThread.Start();	
                    // State 3 disables Begin, Connect and both path buttons; timerWatch reads this
                    // pattern and stops timerRUN.
                    this.SetButtonEnabled(3);
                }
            }
            if (!isValid)
            {
                RCSFTP.Tools.Tool.DisplayMessageBox(tmpMessage);
            }
        }
        /// <summary>
        /// 停止自动下载文件
        /// </summary>
        private void btnEndDownFile_Click(object sender, System.EventArgs e)
        {
            // CloseFtpConnection runs on the UI thread, so a failure in it reaches the catch below.
            try
            {
                this.CloseFtpConnection();
            }
            catch
            {
                // If closing fails, the display is still cleared and state 4 restored, so Begin is
                // usable again.
                this.ClearMessage();
                this.SetButtonEnabled(4);
            }
        }
     
        /// <summary>
        /// 停止下载线程并断开FTP连接
        /// </summary>
        private void CloseFtpConnection()
        {
            // The order matters: abort first, then disconnect so a transfer blocked in the library
            // returns, then join while pumping UI messages.
            if (autoConnectionThread != null)
            {
                autoConnectionThread.Abort();
            }
            if (objFtp.Connected)
            {
                objFtp.Disconnect();
            }
            this.JoinDownThread();
            if (objFtp == null)
            {
                this.Close();
            }
            if (!objFtp.Connected)
            {
                this.btnDownFile_Auto.Enabled = true;
            }
            // Removes files whose length does not match the remote size, such as one cut off by
            // the stop, so the next run queues them again.
            this.FileCheck(downTable);
            this.ClearMessage();
            this.SetButtonEnabled(4);
        }
        /// <summary>
        /// 等待下载线程（如果有）结束；等待时处理界面消息，使下载线程对界面的调用能够完成
        /// </summary>
        private void JoinDownThread()
        {
            // Join(100) returns false while the worker is alive; DoEvents runs its pending Invoke
            // calls, because a worker blocked in Invoke could never finish and the loop would spin
            // forever.
            while (autoConnectionThread != null && !autoConnectionThread.Join(100))
            {
                Application.DoEvents();
            }
        }
        /// <summary>
        /// 断开连接
        /// </summary>
        private void btnDisConnection_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// 建立FTP连接
        /// </summary>
        private void btnFtpConnection_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// 下载文件事件
        /// </summary>
        private void btnDownFile_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// 上传文件事件
        /// </summary>
        private void btnUpLoadFile_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// 退出程序
        /// </summary>
        private void lblClose_Click(object sender, System.EventArgs e)
        {
            // Same shutdown order as CloseFtpConnection: abort, disconnect, then join.
            if (autoConnectionThread != null)
            {
                autoConnectionThread.Abort();
            }
            try
            {
                if (objFtp.Connected)
                {
                    objFtp.Disconnect();
                }
            }
            catch (System.Exception ex)
            {
                this.OnWriteLogToText(ex.Message + "   " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            // The connection is dropped before Join, so the window does not wait on a transfer.
            this.JoinDownThread();
            // Close raises OnClosed, which also runs FileCheck on downTable and saves the
            // settings.
            this.Close();
        }
        #endregion


        #region 自动下载文件
        /// <summary>
        /// 启动线程调用下载文件
        /// </summary>
        private void autoDownFiles()
        {
            // lock(this) is shared with GetDownFile and the log writer. Monitor is
            // reentrant, so the nested locks on this same thread do not block.
            lock (this)
            {
                bool isValid = true;
                string tmpMessage = "";
                System.Collections.Hashtable tmpLocal = null;
                System.Collections.Hashtable tmpRemote = null;
                System.Collections.Hashtable tmpDownFile = null;

                // LocalDir must be the save folder before any download, because both the index
                // file and the queued files land in LocalDir and later code looks for them under
                // textAutoSavePath.
                objFtp.LocalDir = this.textAutoSavePath.Text;
                // objFtp can drop between Begin and the start of this thread; in that case only
                // the message below runs.
                if (!objFtp.Connected)
                {
                    isValid=false;
                    tmpMessage="与服务器还末建立连接！";
                }

                if (isValid)
                {
                    try
                    {
                        // A base path of "/" leaves the configured remote path unchanged;
                        // otherwise the two are joined by plain concatenation, so base "/data"
                        // with path "/in" gives "/data/in".
                        if (RCSFTP.Tools.Tool.baseFtpPath == "/")
                            objFtp.RemoteDir = this.textBoxRemotePath.Text.Trim();
                        else
                            objFtp.RemoteDir = RCSFTP.Tools.Tool.baseFtpPath + this.textBoxRemotePath.Text.Trim();

                        //获取本地文件列表
                        tmpLocal = new Hashtable();

                        //获取远程文件列表
                        this.DisplayStatus("读取服务器文件信息.....");
                        // Returns the index-file table when one is usable, or else a live listing;
                        // both are keyed by lower-case file name.
                        tmpRemote = this.GetRemoteFiles();

                        // The empty local table makes GetDownFilesFromRemote check each file on
                        // disk by name and size.
                        this.DisplayStatus("文件比对中.....");
                        //获取本机上没有的文件
                        tmpDownFile = this.GetDownFilesFromRemote(tmpLocal, tmpRemote);

                        //显示下载文件到文件列表框
                        this.Invoke(new MethodInvoker(this.DisplayDownToListBox));

                        //保存文件散列表对象到类变量中
                        this.localTable = tmpLocal;
                        // Kept in fields so that Stop and window close can run FileCheck on the
                        // same queue after this thread ends.
                        this.downTable = tmpDownFile;

                        //启动下载文件程序
                        this.BeginDownFile(tmpDownFile);

                        //本地服务器的路径挂起状态
                        objFtp.Disconnect();

                        //还原界面可用状态
                        this.Invoke(new Action<int>(this.SetButtonEnabled), 4);
                    }
                    catch (System.Exception ex)
                    {					
                        // On any failure the buttons return to state 4 and the connection is
                        // dropped; the early return skips FileCheck, which Stop or close will run
                        // later.
                        this.Invoke(new Action<int>(this.SetButtonEnabled), 4);
                        objFtp.Disconnect();
                        this.OnWriteLogToText(ex.Message + "   " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        this.DisplayStatus(ex.Message);
                        return;
                    }			
                }
                //删除无效的下载文件
                if (isValid)
                {
                    // After a normal run, any file whose length does not match the remote size is
                    // deleted, so it is queued again next time.
                    this.FileCheck(tmpDownFile);
                }
                if (!isValid)
                {					
                    // Reached only when the connection was already gone at thread start.
                    RCSFTP.Tools.Tool.DisplayMessageBox(tmpMessage);
                }
            }
        }
        /// <summary>
        /// 显示文件信息到界面
        /// </summary>
        private void DisplayDownToListBox()
        {
            // Runs on the UI thread through Invoke, writing a header row and then one waiting row
            // per queued file in downSort key order.
            FtpFile objFtpFile = null;
            // The 50- and 20-character padding matches GetDownFileString, so the header lines up
            // with the rows.
            string tmpMessage = "文件名称".PadRight(50,' ')+"大小".PadRight(20,' ')+"下载状态";
            this.lstDownFiles.Items.Add(tmpMessage);
            for (int i = 0; i < this.downSort.Count; i++)
            {
                objFtpFile = (FtpFile)this.downSort.GetByIndex(i);
                this.lstDownFiles.Items.Add(GetDownFileString(objFtpFile) + "等待下载");
            }
        }
        /// <summary>
        /// 格式化用来显示的字符串
        /// </summary>
        /// <param name="objFtpFile"></param>
        /// <returns></returns>
        private string GetDownFileString(FtpFile objFtpFile)
        {
            // A null file gives an empty string; a file named "a.wav" of size 1234 gives the name
            // padded to 50 characters followed by "1234" padded to 20. Longer names are not cut,
            // so their columns shift.
            if (objFtpFile != null)
            {
                string fileString="";
                fileString=objFtpFile.Filename.PadRight(50,' ');
                fileString+=objFtpFile.Size.ToString().PadRight(20,' ');
                return fileString;
            }
            return "";
        }
        /// <summary>
        /// 获取本地目录的文件列表
        /// </summary>
        /// <returns></returns>
        private System.Collections.Hashtable GetLocalFiles()
        {
            // Lists objFtp.LocalDir, which autoDownFiles set to the save folder, and keys each
            // FileInfo by its lower-case file name; the first entry for a name is kept.
            Hashtable tmpTable = new Hashtable();
            //获取本地目录的文件信息
            IEnumerator tmpListing = objFtp.LocalDirListing();
            FileInfo tmpFileInfo = null;
            while (tmpListing.MoveNext())
            {
                tmpFileInfo = (FileInfo)tmpListing.Current;
                if (tmpFileInfo != null)
                {
                    // Keys are stored lower-cased, and the containment check uses the same key.
                    if (!tmpTable.ContainsKey(Path.GetFileName(tmpFileInfo.FullName.ToLower())))
                    {
                        tmpTable.Add(Path.GetFileName(tmpFileInfo.FullName.ToLower()), tmpFileInfo);
                    }
                }
            }
            return tmpTable;
        }
        /// <summary>
        /// 获取服务器端的当前路径的文件列表
        /// </summary>
        /// <returns></returns>
        private System.Collections.Hashtable GetRemoteFiles()
        {
            System.Collections.Hashtable tmpDirHashTable = null;
            //首先帐FTP服务器从记录文件获取目录文件信息
            //如果是直接产生的文件，
            //则直接使用如果没有也把对应的FTP文件生成了再拿过来
            //遍历一遍防止ftp文件了出编辑
            tmpDirHashTable = GetRemoteFileRCSFtp();
            // A null result means the index file is missing or was already read with the same
            // creation time, and the code then falls back to a live directory listing.
            if (tmpDirHashTable != null)
            {
                return tmpDirHashTable;
            }

            tmpDirHashTable = new Hashtable();
            try
            {
                //获取服务器支持并上传目录的文件信息
                System.Collections.IEnumerator tmpFtpListing = objFtp.GetDirListing();
                FtpFile tmpFtpFile = null;
                while (tmpFtpListing.MoveNext())
                {
                    tmpFtpFile = (FtpFile)tmpFtpListing.Current;
                    if (tmpFtpFile != null)
                    {
                        // Names ending in ".del" are skipped, and a name that repeats in a
                        // different case keeps only its first entry.
                        if (!tmpDirHashTable.ContainsKey(tmpFtpFile.Filename.ToLower()) && !tmpFtpFile.Filename.ToLower().EndsWith(".del"))
                        {
                            tmpDirHashTable.Add(tmpFtpFile.Filename.ToLower(), tmpFtpFile);
                        }
                    }
                }
            }
            catch (System.Exception exx)
            {
                // A listing error is logged, and whatever was collected before it is returned,
                // possibly an empty table, which queues nothing.
                this.OnWriteLogToText(exx.Message + "   " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            return tmpDirHashTable;
        }
        /// <summary>
        /// 获取ftp目录文件
        /// </summary>
        /// <returns></returns>
        private System.Collections.Hashtable GetRemoteFileRCSFtp()
        {
            System.Collections.Hashtable tmpDirHashTable = new System.Collections.Hashtable();
            try
            {
                try
                {
                    
                    // Any old copy is removed first, so the Exists check afterwards reflects only
                    // this download. This relies on LocalDir being set to the save path in
                    // autoDownFiles.
                    string tmpPath=this.textAutoSavePath.Text+"\\"+"RCSFtp.Ftp";
                    if (System.IO.File.Exists(tmpPath))
                    {
                        System.IO.File.Delete(tmpPath);
                    }
                    //下载ftp目录文件
                    this.Invoke(new MethodInvoker(this.ClearMessage));
                    // The one-argument download saves the index under its own name in LocalDir;
                    // the message clears around it reset the displays that the library's progress
                    // events touch.
                    objFtp.Download("RCSFtp.Ftp");
                    this.Invoke(new MethodInvoker(this.ClearMessage));
                }
                catch (System.Exception)
                {
                }
            }
            finally
            {
                // Parsing runs even when the download failed; with no local copy it returns null,
                // and GetRemoteFiles then uses the live listing.
                tmpDirHashTable = GetRemoteFtpFileFromFile();
            }
            return tmpDirHashTable;
        }
        /// <summary>
        /// 根据下载的目录文件获取ftp服务器文件目录
        /// </summary>
        /// <returns></returns>
        private System.Collections.Hashtable GetRemoteFtpFileFromFile()
        {
            System.Collections.Hashtable tmpDirHashTable = new System.Collections.Hashtable();
            System.IO.FileInfo tmpFtpFileInfo = null;
            string tmpPath = this.textAutoSavePath.Text + "\\" + "RCSFtp.Ftp";
            if (System.IO.File.Exists(tmpPath))
            {
                tmpFtpFileInfo = new FileInfo(tmpPath);
            }
            if (tmpFtpFileInfo != null)
            {
                string FtpLastReadDate = "";
                // Stored as seconds-precision text of the index file's creation time; an equal
                // value means this copy was already processed, and null is returned.
                FtpLastReadDate = RCSFTP.Tools.Common.GetSampleSetting("LastReadDate", FtpLastReadDate).ToString();
                if (FtpLastReadDate != "")
                {
                    if (FtpLastReadDate.Trim() == tmpFtpFileInfo.CreationTime.ToString("yyyy-MM-dd HH:mm:ss").Trim())
                    {
                        return null;
                    }
                }
                // The new time is recorded before parsing, so an index that fails to parse is not
                // read again while its creation time stays the same.
                RCSFTP.Tools.Common.SaveSampleSetting("LastReadDate", tmpFtpFileInfo.CreationTime.ToString("yyyy-MM-dd HH:mm:ss"));
                FtpFile tmpFtpFile = null;
                string tmpDirString="";
                // Starts as one empty record, so an empty index yields a single entry that
                // CreateFtpFile rejects, and the table stays empty.
                string[] tmpFileArray ={""};

                if (System.IO.File.Exists(tmpFtpFileInfo.FullName))
                {
                    StreamReader tmpsr1 = System.IO.File.OpenText(tmpFtpFileInfo.FullName);
                    if (tmpsr1 != null)
                    {		
                        tmpDirString = tmpsr1.ReadToEnd();
                        tmpsr1.Close();						
                    }
                }
                if (tmpDirString!="")
                {
                    // Records are separated by '?'; CreateFtpFile then splits each record on ';'.
                    tmpFileArray = tmpDirString.Split(new char[]{'?'});
                }
                if (tmpFileArray.Length >0)
                {
                    for (int i=0;i<tmpFileArray.Length;i++)
                    {
                        tmpDirString = tmpFileArray[i];
                        tmpFtpFile = this.CreateFtpFile(tmpDirString);
                        if (tmpFtpFile != null)
                        {
                            if (!tmpDirHashTable.ContainsKey(tmpFtpFile.Filename.ToLower()) && !tmpFtpFile.Filename.ToLower().EndsWith(".del"))
                            {
                                tmpDirHashTable.Add(tmpFtpFile.Filename.ToLower(), tmpFtpFile);
                            }
                        }
                    }
                }
             }
             else
             {
                return null;
             }
            // The index copy is deleted only after a successful parse; the early null returns
            // leave it in place.
            if (System.IO.File.Exists(tmpPath))
            {
                System.IO.File.Delete(tmpPath);
            }
            return tmpDirHashTable;
        }
        /// <summary>
        /// 产生Ftp文件
        /// </summary>
        /// <param name="tmpFileArray"></param>
        /// <returns></returns>
        private FtpFile CreateFtpFile(string tmpFileArray)
        {
            if (tmpFileArray == null || tmpFileArray=="")
            {
                return null;
            }
            // Line breaks are removed first, so an index written with one record per line does not
            // put CRLF into file names.
            tmpFileArray=tmpFileArray.Replace("\r\n","");
            FtpFile tmpFtpFile = null ;
            // A record has the form "name;size;date;time", for example "A.wav;5000;…;…", which
            // gives Filename "A.wav" and Size 5000; any missing field makes the whole record
            // return null.
            string[] tmpFtpFileArray = tmpFileArray.Split(new char[] { ';' });
            if (tmpFtpFileArray.Length > 0)
            {
                // The name keeps its case for the download. The caller lower-cases the key, so it
                // matches the lower-case local and download keys.
                tmpFtpFile = new FtpFile(tmpFtpFileArray[0]);
            }
            else
            {
                return null;
            }
            if (tmpFtpFileArray.Length > 1)
            {
                // A non-numeric size throws FormatException; nothing in between catches it, so it
                // ends in the catch of autoDownFiles and stops the run.
                tmpFtpFile.Size = System.Convert.ToInt64(tmpFtpFileArray[1]);
            }
            else
            {
                return null;
            }
            if (tmpFtpFileArray.Length > 2)
            {
                tmpFtpFile.Date = tmpFtpFileArray[2];
            }
            else
            {
                return null;
            }
            if (tmpFtpFileArray.Length > 3)
            {
                tmpFtpFile.Time = tmpFtpFileArray[3];
            }
            else
            {
                return null;
            }
            return tmpFtpFile;
        }
        /// <summary>
        /// 获取那些文件需要下载
        /// </summary>
        /// <param name="localHash"></param>
        /// <param name="remoteHash"></param>
        private System.Collections.Hashtable GetDownFilesFromRemote(System.Collections.Hashtable localHash, System.Collections.Hashtable remoteHash)
        {
            System.Collections.Hashtable tmpDownFilesHashTable = new Hashtable();
            System.Collections.IDictionaryEnumerator tmpenumerator = null;
            // Files are checked under the save folder joined to the remote name with a backslash.
            string tmpPath = this.textAutoSavePath.Text.Trim() + "\\";
            string FilePath = "";
            FtpFile objFtpFile = null;
            // A null table on either side gives an empty queue, and neither the list nor downSort
            // is cleared.
            if (localHash == null || remoteHash == null)
            {
                return tmpDownFilesHashTable;
            }
            tmpenumerator = remoteHash.GetEnumerator();
            // The list is cleared on the UI thread and downSort is rebuilt here, so list rows and
            // sort indexes come from the same run.
            this.Invoke(new MethodInvoker(lstDownFiles.Items.Clear));
            downSort.Clear();
            while (tmpenumerator.MoveNext())
            {
                objFtpFile = (FtpFile)tmpenumerator.Value;
                // Directory entries are never queued; only files in the one remote directory are
                // downloaded.
                if (objFtpFile.IsDirectory)
                {
                    continue ;
                }
                // A name that resolves outside the save folder is logged and left out of the
                // queue.
                if (!this.IsInsideSaveFolder(objFtpFile.Filename))
                {
                    this.OnWriteLogToText(objFtpFile.Filename + "   " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    continue ;
                }
                // autoDownFiles always passes an empty local table, so this branch decides by
                // checking the disk under the file's own name. A file is queued when it is absent
                // or its length differs from the remote size. For example, remote 5000 bytes
                // against local 4096 bytes is downloaded again.
                if (localHash == null || localHash.Count <= 0)
                {
                    FilePath = tmpPath + objFtpFile.Filename;
                    FileInfo tmpfileInfo = new FileInfo(FilePath);
                    if (!System.IO.File.Exists(FilePath) || objFtpFile.Size != tmpfileInfo.Length)
                    {						
                        tmpDownFilesHashTable.Add(tmpenumerator.Key, tmpenumerator.Value);
                        // downSort holds the same entries as the returned table, keyed in trimmed
                        // lower-case form so GetDownFile and the download event can find the row
                        // index.
                        downSort.Add(tmpenumerator.Key.ToString().Trim().ToLower(), tmpenumerator.Value);
                    }
                }
                else
                {
                    // When a local table is given, only presence by key counts and sizes are not
                    // compared.
                    if (!localHash.ContainsKey(tmpenumerator.Key))
                    {
                        tmpDownFilesHashTable.Add(tmpenumerator.Key, tmpenumerator.Value);
                        downSort.Add(tmpenumerator.Key.ToString().Trim().ToLower(), tmpenumerator.Value);
                    }
                }
            }
            // Sets the total count label and the file bar maximum on the UI thread, before any
            // download starts.
            this.Invoke(new MethodInvoker(delegate
            {
                this.lblDownFiles.Text = tmpDownFilesHashTable.Count.ToString() + " 个文件";
                this.processBarFiles.Maximum = tmpDownFilesHashTable.Count;
            }));
            return tmpDownFilesHashTable;
        }
        /// <summary>
        /// 判断文件名对应的本地路径是否位于保存目录之内
        /// </summary>
        private bool IsInsideSaveFolder(string fileName)
        {
            // A null or blank name is rejected.
            if (fileName == null || fileName.Trim() == "")
            {
                return false;
            }
            try
            {
                // Rooted names such as "C:\x" or "\x" are rejected outright.
                if (Path.IsPathRooted(fileName))
                {
                    return false;
                }
                string basePath = this.textAutoSavePath.Text.Trim();
                // A trailing separator is added so that "C:\save" does not accept "C:\save2\a.wav"
                // by prefix; an empty setting means the current directory.
                string baseFull = Path.GetFullPath(basePath.Length == 0 ? "." : basePath).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
                // Resolving ".." is what catches names like "..\a.wav", whose full path falls in
                // the parent folder and fails the prefix test.
                string fileFull = Path.GetFullPath(Path.Combine(baseFull, fileName));
                return fileFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (System.Exception)
            {
                // Names with characters the path APIs reject end up here and are treated as
                // outside the folder.
                return false;
            }
        }
        /// <summary>
        ///	开始下载文件
        /// </summary>
        /// <param name="downHash"></param>
        private void BeginDownFile(System.Collections.Hashtable downHash)
        {
            System.Collections.IDictionaryEnumerator tmpEnumerator = null;
            int iCount = 0;
            FtpFile objFtpFile = null;
            if (downHash == null)
            {
                return ;
            }		
            // The remaining-count label counts down as each file begins, so three files show 2, 1
            // and 0; the order follows the Hashtable, not the sorted list.
            iCount = downHash.Count;
            tmpEnumerator = downHash.GetEnumerator();
            while (tmpEnumerator.MoveNext())
            {
                objFtpFile = (FtpFile)tmpEnumerator.Value;
                iCount -= 1;
                this.Invoke(new MethodInvoker(delegate { this.lblDownFileQty.Text = iCount.ToString() + " 个文件"; }));
                this.GetDownFile(objFtpFile);
            }
        }
        /// <summary>
        /// 下载文件
        /// </summary>
        private void GetDownFile(FtpFile objFtpFile)
        {
            lock (this)
            {
                // Invoke is synchronous, so the worker waits here for the UI thread;
                // JoinDownThread pumps messages for this reason.
                this.Invoke(new MethodInvoker(delegate
                {
                    //显示文件总字节数
                    this.lblTotalBytes.Text = objFtpFile.Size.ToString("#,###");
                    //显示下载文件文件名
                    this.lblDownFile.Text=objFtpFile.Filename;
                    //设置文件下载进度条最大值
                    this.progressBar_DownFile.Maximum=(int) Math.Min(objFtpFile.Size, int.MaxValue);
                    // The progress handler sets Value directly, so this step size is not used by
                    // the code shown.
                    this.progressBar_DownFile.Step=10;
                    this.lblDownRate.Text="0";
                }));

                // Rows in lstDownFiles are offset by one because DisplayDownToListBox writes a
                // header row at index 0. The downSort key uses the same trimmed, lower-case form
                // as in GetDownFilesFromRemote.
                int i = downSort.IndexOfKey(objFtpFile.Filename.Trim().ToLower());
                // Only exceptions from the transfer and its row updates are handled here; the
                // header display above is outside the try.
                try
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        // Marks the row as in progress and selects it, so the list follows the
                        // current file.
                        this.lstDownFiles.Items[i + 1] =GetDownFileString(objFtpFile) + "下载中....";
                        this.lstDownFiles.SelectedIndex = i + 1;
                    }));
                    this.DisplayStatus("文件下载中....");
                    //开始下载文件
                    objFtp.Download(objFtpFile.Filename, objFtpFile.Filename);
                    this.DisplayStatus("文件下载完成.....");
                    // Both success and failure advance the file bar, so it always reaches the
                    // count set in GetDownFilesFromRemote.
                    this.Invoke(new MethodInvoker(delegate { this.processBarFiles.Value = this.processBarFiles.Value+1; }));
                }
                catch (System.Exception ex)
                {
                    // A failed file is marked cancelled and logged, and the loop in BeginDownFile
                    // moves on to the next file.
                    DisplayStatus(ex.Message);
                    this.Invoke(new MethodInvoker(delegate
                    {
                        this.processBarFiles.Value = this.processBarFiles.Value+1;
                        this.DisplayStatus("文件取消下载.....");
                        lstDownFiles.Items[i + 1] = GetDownFileString(objFtpFile) + "已取消";
                    }));
                    OnWriteLogToText(GetDownFileString(objFtpFile) + "已取消" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                // The per-file displays are reset after each file; this matters because the
                // progress handler computes the rate from progressBar_DownFile.Value, which must
                // restart at 0.
                this.Invoke(new MethodInvoker(delegate
                {
                    this.progressBar_DownFile.Value=0;
                    this.progressBar_DownFile.Maximum=0;
                    this.lblDownFile.Text="";
                    this.lblTotalBytes.Text="";
                    this.lblDownRate.Text="0";
                    this.lblRemoteBytes.Text="";
                }));
            }

        }
        /// <summary>
        /// 删除本地非法文件
        /// </summary>
        private void FileCheck(System.Collections.Hashtable downHash)
        {
            // localTable is refilled from the save folder, so a file whose length differs from the
            // remote size, such as one cut off by Stop, is deleted.
            localTable = downHash == null ? null : this.GetLocalFiles();
            // A null queue leaves localTable null and returns at once, which is the case when Stop
            // or close comes before any run.
            System.Collections.Hashtable tmpLocal = this.localTable;
            System.Collections.IDictionaryEnumerator tmpCollection = null;
            if (downHash == null || tmpLocal == null)
            {
                return ;
            }
            tmpCollection = downHash.GetEnumerator();
            System.IO.FileInfo tmpFileInfo = null;
            FtpFile objFtpFile = null;
            while (tmpCollection.MoveNext())
            {
                objFtpFile = (FtpFile)tmpCollection.Value;
                // With an empty local table the lookup finds nothing, so nothing is deleted on
                // this path.
                if (tmpLocal == null || tmpLocal.Count <= 0)
                {
                    tmpFileInfo = (FileInfo)tmpLocal[objFtpFile.Filename];
                    if (tmpFileInfo != null)
                    {
                        if (tmpFileInfo.Length != objFtpFile.Size)
                        {
                            tmpFileInfo.Delete();
                        }
                    }
                }
                else
                {
                    // Local keys are lower-case, so the remote name is lowered to match; a remote
                    // size of 5000 against a local length of 3000 deletes the local file.
                    if (tmpLocal.ContainsKey(objFtpFile.Filename.ToLower()))
                    {
                        tmpFileInfo = (FileInfo)tmpLocal[objFtpFile.Filename.ToLower()];
                        if (tmpFileInfo != null)
                        {
                            if (tmpFileInfo.Length != objFtpFile.Size)
                            {
                                tmpFileInfo.Delete();
                            }
                        }
                    }
                }
            }
        }

        #region 文件下载事件
        /// <summary>
        /// 文件下载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void objFtp_FtpDownloadEvent(object sender, Jscape.Ftp.FtpDownloadEventArgs e)
        {
            // e.Time divided by 1000 is what the row shows as the total time.
            long iTime = e.Time / 1000;
            // Gives -1 for files not in the queue, such as the index file.
            int i = downSort.IndexOfKey(e.FileName.Trim().ToLower());
            long tmpCompleteRate=0;
            // The rate is e.Size divided by e.Time, so 2,048,000 bytes over 2000 gives 1024, shown
            // with the KB/S unit; a zero time uses e.Size * 1000 / 1024 so the division cannot
            // fail.
            if (e.Time == 0)
            {
                tmpCompleteRate=(e.Size * 1000 / 1024);
            }
            else
            {
                tmpCompleteRate=(e.Size / e.Time );
            }

            // The index file is skipped, so it never replaces a queued row.
            if (e.FileName.Trim().ToLower() != "rcsftp.ftp")
            {
                // The row text replaces the waiting or in-progress status with totals, time and
                // average rate; Invoke is used because this event can arrive on the worker thread.
                if (i >= 0)
                {
                    this.Invoke(new MethodInvoker(delegate { this.lstDownFiles.Items[i + 1] = GetDownFileString((FtpFile)downSort.GetByIndex(i)) + "下载完成 共下载："+ e.Size.ToString("#,###") + "字节 总共用时："+iTime.ToString("#,##0.00")+ " 平均速度："+tmpCompleteRate.ToString("#,###.00")+"KB/S "; }));
                }
            }
            // When i is -1, i + 1 is 0, so the header row is what gets logged, when the list has one.
            if (i + 1 < this.lstDownFiles.Items.Count)
                this.OnWriteLogToText(this.lstDownFiles.Items[i+1].ToString() + "   " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }
        #endregion
        #region 文件进度事件
        /// <summary>
        /// 文件进度事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void objFtp_FtpProgressEvent(object sender, Jscape.Ftp.FtpProgressEventArgs e)
        {
            // Re-raises itself on the UI thread, so previousDate and the controls are touched only
            // there.
            if (this.InvokeRequired)
            {
                this.Invoke(new Jscape.Ftp.FtpProgressEventHandler(this.objFtp_FtpProgressEvent), new object[] { sender, e });
                return;
            }
            if (e.FileName.Trim().ToLower() != "rcsftp.ftp")
            {
                // Measures the time since the previous progress event; the first event of a file
                // counts from whatever event came before it.
                TimeSpan span = DateTime.Now.Subtract(previousDate);
                previousDate = DateTime.Now;
                double msElapsedNow = span.TotalMilliseconds;			
                this.lblRemoteBytes.Text=e.Bytes.ToString("#,###").Trim();
                // The bar still shows the bytes of the previous event, so this is what arrived since.
                long tempSize=e.Bytes-this.progressBar_DownFile.Value;

                // For example, 40960 new bytes over 40 ms gives 1024, shown as "1024.00KB/S"; a
                // zero interval divides by 1000 instead.
                if (msElapsedNow != 0)
                {					
                    msElapsedNow=tempSize/msElapsedNow;
                }
                else
                {
                    msElapsedNow=tempSize/1000;
                }
                // Bytes per millisecond are shown as KB/S, as in the download event.
                this.lblDownRate.Text=msElapsedNow.ToString("##0.00") + "KB/S" ;


                // Clamped for the same reason as the Maximum set in GetDownFile, since files
                // larger than int.MaxValue bytes do not fit the bar.
                this.progressBar_DownFile.Value=(int)Math.Min(e.Bytes, int.MaxValue);
            }
            
        }
        #endregion
        /// <summary>
        /// 没写
        /// </summary>
        private void objFtp_FtpListingEvent(object sender, Jscape.Ftp.FtpListingEventArgs e)
        {
        }
        /// <summary>
        /// 连接中断时写日志
        /// </summary>
        private void objFtp_FtpConnectionLostEvent(object sender, Jscape.Ftp.FtpConnectEventArgs e)
        {
            // Only a log line is written; buttons and threads are left as they are, and the
            // running download reports its own failure.
            this.OnWriteLogToText("与服务器的连接中断！" + "   " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }
        /// <summary>
        /// 没写
        /// </summary>
        private void objFtp_FtpConnectedEvent(object sender, Jscape.Ftp.FtpConnectEventArgs e)
        {

        }
        /// <summary>
        /// 没写
        /// </summary>
        private void objFtp_FtpCommandEvent(object sender, Jscape.Ftp.FtpCommandEventArgs e)
        {

        }
        /// <summary>
        /// 没写
        /// </summary>
        private void objFtp_FtpDisconnectedEvent(object sender, Jscape.Ftp.FtpConnectEventArgs e)
        {

        }
        /// <summary>
        /// 没写
        /// </summary>
        private void objFtp_FtpUploadEvent(object sender, Jscape.Ftp.FtpDownloadEventArgs e)
        {

        }
        /// <summary>
        /// 没写
        /// </summary>
        private void objFtp_FtpResponseEvent(object sender, Jscape.Ftp.FtpCommandEventArgs e)
        {

        }
        /// <summary>
        /// 选择本地保存文件的目录
        /// </summary>
        private void btnPathSetting_Click(object sender, System.EventArgs e)
        {
            // A cancelled dialog returns "", so the previous path is kept.
            string tmpString = this.textAutoSavePath.Text;
            tmpString= this.SelectDirectory(tmpString);
            if (tmpString != "")
            {
                this.textAutoSavePath.Text = tmpString;
            }
        }
        /// <summary>
        /// 使用目录树选择文件夹
        /// </summary>
        /// <param name="tmpDirectory">已经存在的目录路径</param>
        private string SelectDirectory(string tmpDirectory)
        {
            // The dialog opens at the current path when one is set.
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            if (tmpDirectory != "")
            {
                dlg.SelectedPath = tmpDirectory;
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                return dlg.SelectedPath;
            }
            return "";
        }
        /// <summary>
        /// 设置界面状态
        /// </summary>
        /// <param name="iState"></param>
        private void SetButtonEnabled(int iState)
        {
            //最初的状态
            if (iState == 1)
            {
                // State 1: the initial state before any connection; only Connect and the save path
                // are usable.
                this.btnBeginDownFile.Enabled = false;
                this.btnEndDownFile.Enabled = false;
                this.btnDownFile_Auto.Enabled = true;
                this.btnPathSetting.Enabled = true;
                this.btnRemotePath.Enabled = false;
                this.ClearMessage();
                this.DisplayStatus("需要连接后，才能开始下载！");

            }
            //现作好下载准备了
            if (iState == 2)
            {
                // State 2: ready to start, with the download list cleared.
                this.btnBeginDownFile.Enabled = true;
                this.btnEndDownFile.Enabled = false;
                this.btnDownFile_Auto.Enabled = false;
                this.btnPathSetting.Enabled = true;
                this.btnRemotePath.Enabled = true;
                this.ClearMessage();
                this.DisplayStatus("现在可以启动下载了！");
                this.lstDownFiles.Items.Clear();
            }
            //处于下载过程中
            if (iState == 3)
            {
                // State 3: downloading; only Stop is enabled, and this is the exact pattern
                // timerWatch uses to stop timerRUN.
                this.btnBeginDownFile.Enabled = false;
                this.btnEndDownFile.Enabled = true;
                this.btnDownFile_Auto.Enabled = false;
                this.btnPathSetting.Enabled = false;
                this.btnRemotePath.Enabled = false;
            }
            //下载完成可以重新连接，并重新下载
            if (iState == 4)
            {
                // State 4: idle after a connect, stop or finished run; Connect, Begin and both
                // path buttons are usable, and all counters and lists are reset. timerWatch arms
                // timerRUN on this pattern.
                this.btnBeginDownFile.Enabled = true;
                this.btnEndDownFile.Enabled = false;
                this.btnDownFile_Auto.Enabled = true;
                this.btnPathSetting.Enabled = true;
                this.btnRemotePath.Enabled = true;
                this.lblDownFiles.Text = "";
                this.processBarFiles.Maximum = 0;
                this.processBarFiles.Value = 0;
                this.lblDownRate.Text = "";
                this.lblDownFileQty.Text = "";
                this.ClearMessage();
                this.lstDownFiles.Items.Clear();
                this.DisplayStatus("等待开始下载！");
            }
        }
        /// <summary>
        /// 清空进度框
        /// </summary>
        private void ClearMessage()
        {
            // Maximum is set to 0 first, which also brings Value down, so the next file starts
            // from an empty bar.
            this.progressBar_DownFile.Maximum = 0;
            this.progressBar_DownFile.Value = 0;
            this.lblDownFile.Text = "";
            this.lblRemoteBytes.Text = "";
            this.lblTotalBytes.Text = "";
            this.lblDownFileQty.Text = "";
            this.lblDownRate.Text = "";
        }
        /// <summary>
        /// 关闭时
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            // Stopping only happens if a worker was ever started; the disconnect comes before the
            // join so a blocked transfer can end.
            if (autoConnectionThread != null)
            {
                autoConnectionThread.Abort();
                if (objFtp.Connected)
                {
                    objFtp.Disconnect();
                }
                this.JoinDownThread();
            }
            // Deletes partial files from the last queue before settings are written.
            this.FileCheck(this.downTable);
            this.SaveSetting();
            base.OnClosed (e);
        }

        #region  将异常写入文本委托的event事件
        public delegate void WriteLogToTextEvent(string tmpString);
        //定义事件
        public event WriteLogToTextEvent WriteLogToText;
        /// <summary>
        /// Appends one line to Log.txt in the application folder and closes the writer each time;
        /// an I/O error goes back to the caller of OnWriteLogToText.
        /// </summary>
        private void fmMainM_WriteLogToText(string  tmpString)
        {
            lock (this)
            {
                string tmpPath=System.AppDomain.CurrentDomain.BaseDirectory+"\\Log.txt";
                //这里有可能文本被占用，但是等待文本对于1024byte的日志信息应该不会很长时间，可以接受
                System.IO.StreamWriter tmpFileStream = System.IO.File.AppendText(tmpPath);
                tmpFileStream.WriteLine(tmpString);
                tmpFileStream.Flush();
                tmpFileStream.Close();
            }
        }
        /// <summary>
        /// 聚发异常写入事件
        /// </summary>
        /// <param name="tmpString"></param>
        private void OnWriteLogToText(string tmpString)
        {
            // The constructor always subscribes the file writer, so in practice this check only
            // skips logging if the handler is removed.
            if (WriteLogToText != null)
            {
                WriteLogToText(tmpString);
            }
        }
        #endregion


        private void timerWatch_Tick(object sender, System.EventArgs e)
        {
            // The button pattern here is state 4; with automatic download checked and timerRUN
            // off, the timer is armed, so 60 minutes gives an interval of 3,600,000 ms.
            if (this.btnDownFile_Auto.Enabled)
            {
                if (this.btnBeginDownFile.Enabled)
                {
                    if (!this.btnEndDownFile.Enabled)
                    {
                        if (!this.timerRUN.Enabled)
                        {
                            if (this.chkAutoDownFile.Checked)
                            {
                                try
                                {
                                    // Text that does not parse, or a result below 1 that Interval
                                    // rejects, is ignored and the previous interval is kept.
                                    timerRUN.Interval = int.Parse(this.textBoxTime.Text) * 1000 * 60;
                                }
                                catch (System.Exception)
                                {
                                }
                                timerRUN.Enabled = true;
                            }
                        }
                    }
                }
            }
            // The pattern here is state 3, a download in progress; timerRUN is stopped, so the
            // countdown restarts only after the run returns to state 4.
            if (!this.btnDownFile_Auto.Enabled)
            {
                if (!this.btnBeginDownFile.Enabled)
                {
                    if (this.btnEndDownFile.Enabled)
                    {
                        timerRUN.Enabled = false;
                        try
                        {
                            timerRUN.Interval = int.Parse(this.textBoxTime.Text) * 1000 * 60;
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
            }
            
        }

        private void timerRUN_Tick(object sender, System.EventArgs e)
        {
            // Begin is pressed only when it is enabled and automatic download is checked; timerRUN
            // stays on until timerWatch sees state 3.
            if (this.btnBeginDownFile.Enabled)
            {
                if (this.chkAutoDownFile.Checked)
                {
                    this.btnBeginDownFile_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Runs SetTimeRunEnabled on a thread-pool thread through the delegate's BeginInvoke, so
        /// the UI thread does not wait on it.
        /// </summary>
        private void chkAutoDownFile_CheckedChanged(object sender, EventArgs e)
        {
            (new System.Windows.Forms.MethodInvoker(this.SetTimeRunEnabled)).BeginInvoke(null, null);
        }


        /// <summary>
        /// Returns as soon as timerWatch.Enabled reads true; it is true from InitializeComponent
        /// onward.
        /// </summary>
        private void SetTimeRunEnabled()
        {
            do
            {
            } while (!this.timerWatch.Enabled);
        }

        /// <summary>
        /// Stores the save path, remote path, interval and check box under fixed keys; GetSetting
        /// reads the same keys.
        /// </summary>
        private void SaveSetting() 
        {
            RCSFTP.Tools.Common.SaveSampleSetting("SavePath", this.textAutoSavePath.Text);
            RCSFTP.Tools.Common.SaveSampleSetting("RemotePath",this.textBoxRemotePath.Text);
            RCSFTP.Tools.Common.SaveSampleSetting("Time", this.textBoxTime.Text);
            RCSFTP.Tools.Common.SaveSampleSetting("AutoDown", this.chkAutoDownFile.Checked);
        }
        private void GetSetting()
        {
            // The current text is passed as the default, so a missing key leaves the field
            // unchanged.
            this.textBoxRemotePath.Text = RCSFTP.Tools.Common.GetSampleSetting("RemotePath", this.textBoxRemotePath.Text == null ? "" : this.textBoxRemotePath.Text).ToString();
            this.textAutoSavePath.Text = RCSFTP.Tools.Common.GetSampleSetting("SavePath", this.textAutoSavePath.Text == null ? "" : this.textAutoSavePath.Text).ToString();
            this.textBoxTime.Text = RCSFTP.Tools.Common.GetSampleSetting("Time", this.textBoxTime.Text == null ? "" : this.textBoxTime.Text).ToString();
            // The stored value is read back through bool.Parse, which throws unless it reads True
            // or False; setting Checked here also raises CheckedChanged.
            this.chkAutoDownFile.Checked = bool.Parse(RCSFTP.Tools.Common.GetSampleSetting("AutoDown", this.chkAutoDownFile.Checked).ToString());
        }
        #endregion

        /// <summary>
        /// Enabled only in states 2 and 4, after a connection; the path dialog browses with the
        /// shared objFtp.
        /// </summary>
        private void btnRemotePath_Click(object sender, System.EventArgs e)
        {
            if (this.objFtp == null)
            {
                RCSFTP.Tools.Tool.DisplayMessageBox("FTP连接对象还是空值！");
                return;
            }
            // lSelect reports whether a path was chosen; only then is SelectPath copied, and
            // autoDownFiles later joins it to baseFtpPath.
            fmPathM my = new fmPathM(this.objFtp);
            my.ShowDialog();
            if (my.lSelect)
            {
                this.textBoxRemotePath.Text = my.SelectPath;				
            }
        }

        /// <summary>
        /// 显示状态
        /// </summary>
        /// <param name="tmpMessage">状态内容</param>
        private void DisplayStatus(string tmpMessage)
        {
            // The worker hands the status to the UI thread. A lock here would deadlock with the
            // worker, which holds lock(this) while it waits for the UI thread.
            if (this.InvokeRequired)
            {
                // Invoke waits until the label is set on the UI thread, so status messages appear
                // in the order the worker sends them.
                this.Invoke(new Action<string>(this.DisplayStatus), new object[] { tmpMessage });
                return;
            }
            this.lblFTPStatus.Text = tmpMessage;
        }




    }
}
