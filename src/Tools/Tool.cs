using System.Windows.Forms;

namespace RCSFTP.Tools
{
    /// <summary>
    /// 公共工具
    /// </summary>
    public class Tool
    {
        /// <summary>
        /// 登录后FTP服务器的工作目录，远程路径都在它的下面
        /// </summary>
        public static string baseFtpPath = "/";

        /// <summary>
        /// 显示提示信息
        /// </summary>
        public static void DisplayMessageBox(string tmpMessage)
        {
            MessageBox.Show(tmpMessage, "RCS - FTP");
        }
    }
}
