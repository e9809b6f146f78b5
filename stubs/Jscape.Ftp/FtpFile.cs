// Stand-in for the commercial Jscape.Ftp component, which no registry serves: a file or folder
// of a listing.
namespace Jscape.Ftp
{
    /// <summary>
    /// 服务器上的文件或目录
    /// </summary>
    public class FtpFile
    {
        public FtpFile(string filename)
        {
            this.Filename = filename;
        }

        public string Filename { get; private set; }
        public long Size { get; set; }
        public string Date { get; set; }
        public string Time { get; set; }
        public bool IsDirectory { get; set; }
    }
}
