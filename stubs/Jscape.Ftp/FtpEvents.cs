// Stand-in for the commercial Jscape.Ftp component, which no registry serves: the events' handler
// delegates and arguments.
using System;

namespace Jscape.Ftp
{
    public delegate void FtpConnectEventHandler(object sender, FtpConnectEventArgs e);
    public delegate void FtpCommandEventHandler(object sender, FtpCommandEventArgs e);
    public delegate void FtpListingEventHandler(object sender, FtpListingEventArgs e);
    public delegate void FtpDownloadEventHandler(object sender, FtpDownloadEventArgs e);
    public delegate void FtpProgressEventHandler(object sender, FtpProgressEventArgs e);

    public class FtpConnectEventArgs : EventArgs
    {
    }

    public class FtpCommandEventArgs : EventArgs
    {
    }

    public class FtpListingEventArgs : EventArgs
    {
    }

    /// <summary>
    /// 一个文件传输完成：文件名、字节数、用时（毫秒）
    /// </summary>
    public class FtpDownloadEventArgs : EventArgs
    {
        public FtpDownloadEventArgs(string fileName, long size, long time)
        {
            this.FileName = fileName;
            this.Size = size;
            this.Time = time;
        }

        public string FileName { get; private set; }
        public long Size { get; private set; }
        public long Time { get; private set; }
    }

    /// <summary>
    /// 传输进度：文件名、已传输字节数、文件总字节数
    /// </summary>
    public class FtpProgressEventArgs : EventArgs
    {
        public FtpProgressEventArgs(string fileName, long bytes, long totalBytes)
        {
            this.FileName = fileName;
            this.Bytes = bytes;
            this.TotalBytes = totalBytes;
        }

        public string FileName { get; private set; }
        public long Bytes { get; private set; }
        public long TotalBytes { get; private set; }
    }
}
