// Stand-in for the commercial Jscape.Ftp component, which no registry serves. It holds only the
// members that RCSFTP calls and hands the real work on to the FluentFTP package.
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using FluentFTP;

namespace Jscape.Ftp
{
    /// <summary>
    /// 传输模式
    /// </summary>
    public enum TransferModes
    {
        BINARY_MODE
    }

    /// <summary>
    /// FTP 客户端
    /// </summary>
    public class Ftp : IDisposable
    {
        /// <summary>
        /// 普通（不加密）连接
        /// </summary>
        public const int DEFAULT = 0;

        private FtpClient client = null;

        public event FtpDownloadEventHandler FtpDownloadEvent;
        public event FtpProgressEventHandler FtpProgressEvent;
        /// <summary>
        /// FtpListingEvent, FtpCommandEvent, FtpResponseEvent and FtpUploadEvent are declared but
        /// never raised in this stub, whereas the real component reports each command sent and each
        /// server response through its command and response events.
        /// </summary>
        public event FtpListingEventHandler FtpListingEvent;
        public event FtpConnectEventHandler FtpConnectionLostEvent;
        public event FtpConnectEventHandler FtpConnectedEvent;
        public event FtpCommandEventHandler FtpCommandEvent;
        public event FtpConnectEventHandler FtpDisconnectedEvent;
        public event FtpDownloadEventHandler FtpUploadEvent;
        public event FtpCommandEventHandler FtpResponseEvent;

        public Ftp()
        {
            this.Port = 21;
            this.LocalDir = Environment.CurrentDirectory;
        }

        public string HostName { get; set; }
        public int Port { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public int ConnectionType { get; set; }
        public TransferModes TransferMode { get; set; }
        /// <summary>
        /// 超时（毫秒）
        /// </summary>
        public int Timeout { get; set; }
        /// <summary>
        /// 下载文件保存的本地目录
        /// </summary>
        public string LocalDir { get; set; }

        public bool Connected
        {
            get { return this.client != null && this.client.IsConnected; }
        }

        /// <summary>
        /// 服务器上的当前目录
        /// </summary>
        public string RemoteDir
        {
            get { return this.client.GetWorkingDirectory(); }
            set { this.client.SetWorkingDirectory(value); }
        }

        /// <summary>
        /// 用当前的服务器、端口、用户和密码登录，断开后再调用会重新登录
        /// </summary>
        public void Connect()
        {
            this.Dispose();
            this.client = new FtpClient(this.HostName, this.User, this.Password, this.Port);
            this.client.Config.ConnectTimeout = this.Timeout;
            this.client.Config.ReadTimeout = this.Timeout;
            this.client.Config.DataConnectionConnectTimeout = this.Timeout;
            this.client.Config.DataConnectionReadTimeout = this.Timeout;
            try
            {
                this.client.Connect();
            }
            catch (Exception)
            {
                // A refused login leaves the control connection open: it is closed, so that
                // Connected stays false.
                this.client.Dispose();
                throw;
            }
            if (this.FtpConnectedEvent != null)
            {
                this.FtpConnectedEvent(this, new FtpConnectEventArgs());
            }
        }

        public void Disconnect()
        {
            if (this.client != null)
            {
                this.client.Disconnect();
                if (this.FtpDisconnectedEvent != null)
                {
                    this.FtpDisconnectedEvent(this, new FtpConnectEventArgs());
                }
            }
        }

        public void Dispose()
        {
            if (this.client != null)
            {
                this.client.Dispose();
            }
        }

        /// <summary>
        /// 本地目录的文件列表（FileInfo）
        /// </summary>
        public IEnumerator LocalDirListing()
        {
            return new DirectoryInfo(Path.Combine(Environment.CurrentDirectory, this.LocalDir)).GetFiles().GetEnumerator();
        }

        /// <summary>
        /// 服务器当前目录的文件列表（FtpFile）
        /// </summary>
        public IEnumerator GetDirListing()
        {
            ArrayList tmpList = new ArrayList();
            foreach (FtpListItem tmpItem in this.client.GetListing())
            {
                FtpFile tmpFile = new FtpFile(tmpItem.Name);
                tmpFile.Size = tmpItem.Size;
                tmpFile.Date = tmpItem.Modified.ToString("yyyy-MM-dd");
                tmpFile.Time = tmpItem.Modified.ToString("HH:mm:ss");
                tmpFile.IsDirectory = tmpItem.Type == FtpObjectType.Directory;
                tmpList.Add(tmpFile);
            }
            return tmpList.GetEnumerator();
        }

        /// <summary>
        /// 下载服务器当前目录的文件到 LocalDir，文件名不变
        /// </summary>
        public void Download(string remoteFile)
        {
            this.Download(remoteFile, remoteFile);
        }

        /// <summary>
        /// 下载服务器当前目录的文件到 LocalDir 下的 localFile；文件不存在时抛出异常且不留下本地文件
        /// </summary>
        public void Download(string localFile, string remoteFile)
        {
            string tmpPath = Path.Combine(this.LocalDir, localFile);
            Stopwatch tmpWatch = Stopwatch.StartNew();
            try
            {
                long tmpTotal = this.client.GetFileSize(remoteFile);
                FtpStatus tmpStatus = this.client.DownloadFile(tmpPath, remoteFile, FtpLocalExists.Overwrite, FtpVerify.None, delegate (FtpProgress p)
                {
                    if (this.FtpProgressEvent != null)
                    {
                        this.FtpProgressEvent(this, new FtpProgressEventArgs(remoteFile, p.TransferredBytes, tmpTotal));
                    }
                });
                if (tmpStatus != FtpStatus.Success)
                {
                    throw new IOException("下载失败：" + remoteFile);
                }
            }
            catch (Exception)
            {
                if (!this.client.IsConnected && this.FtpConnectionLostEvent != null)
                {
                    this.FtpConnectionLostEvent(this, new FtpConnectEventArgs());
                }
                throw;
            }
            if (this.FtpDownloadEvent != null)
            {
                this.FtpDownloadEvent(this, new FtpDownloadEventArgs(remoteFile, new FileInfo(tmpPath).Length, tmpWatch.ElapsedMilliseconds));
            }
        }
    }
}
