/*
 * A modal dialog for browsing the FTP server's directories in a tree that fills in as nodes open,
 * and for picking one, which it returns through lSelect and SelectPath. On load it connects the
 * shared Ftp object if needed and adds a root node "/". Each node's Tag holds its path relative to
 * the login directory. The first time a node is expanded, the server's working directory is set to
 * Tool.baseFtpPath joined with that path and the subfolders are listed. So the server's current
 * directory is left at the folder that was expanded last.
 */
using Jscape.Ftp;

namespace RCSFTP
{
    /// <summary>
    /// 选择FTP服务器上的下载目录
    /// </summary>
    public class fmPathM : System.Windows.Forms.Form
    {
        //ftp操作主对象
        private Jscape.Ftp.Ftp objFtp = null;
        /// <summary>
        /// 是否选定了目录
        /// </summary>
        public bool lSelect = false;
        /// <summary>
        /// 选定的目录，相对于登录目录，以 "/" 开头
        /// </summary>
        public string SelectPath = "";

        #region 定义界面变量
        private System.Windows.Forms.TreeView treePath;
        private System.Windows.Forms.Panel palButton;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        #endregion

        public fmPathM(Jscape.Ftp.Ftp tmpFtp)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            this.objFtp = tmpFtp;
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.treePath = new System.Windows.Forms.TreeView();
            this.palButton = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.palButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // treePath
            // 
            this.treePath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treePath.HideSelection = false;
            this.treePath.Location = new System.Drawing.Point(0, 0);
            this.treePath.Name = "treePath";
            this.treePath.Size = new System.Drawing.Size(320, 300);
            this.treePath.TabIndex = 0;
            this.treePath.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treePath_BeforeExpand);
            // 
            // palButton
            // 
            this.palButton.Controls.Add(this.btnOK);
            this.palButton.Controls.Add(this.btnCancel);
            this.palButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.palButton.Location = new System.Drawing.Point(0, 300);
            this.palButton.Name = "palButton";
            this.palButton.Size = new System.Drawing.Size(320, 40);
            this.palButton.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.Location = new System.Drawing.Point(132, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Location = new System.Drawing.Point(224, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            // 
            // fmPathM
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(320, 340);
            this.Controls.Add(this.treePath);
            this.Controls.Add(this.palButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmPathM";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置FTP服务器文件路径";
            this.Load += new System.EventHandler(this.fmPathM_Load);
            this.palButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// 没有连接时先连接，再显示登录目录
        /// </summary>
        private void fmPathM_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (!this.objFtp.Connected)
                {
                    this.objFtp.Connect();
                }
                // Expand raises BeforeExpand, which swaps the root's placeholder for its
                // subfolders.
                this.AddPathNode(this.treePath.Nodes, "/", "/").Expand();
            }
            catch (System.Exception ex)
            {
                RCSFTP.Tools.Tool.DisplayMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// 加入一个目录节点，下面先放一个空节点，展开时才读取子目录
        /// </summary>
        private System.Windows.Forms.TreeNode AddPathNode(System.Windows.Forms.TreeNodeCollection tmpNodes, string tmpName, string tmpPath)
        {
            System.Windows.Forms.TreeNode tmpNode = tmpNodes.Add(tmpName);
            tmpNode.Tag = tmpPath;
            // The empty placeholder child gives the node an expand sign before its folders are
            // known; its Tag stays null, and that is how treePath_BeforeExpand tells an unread
            // node.
            tmpNode.Nodes.Add("");
            return tmpNode;
        }

        /// <summary>
        /// 第一次展开时读取服务器上的子目录
        /// </summary>
        private void treePath_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // Returns for nodes already read: they have zero or several children, or a single
            // child with a path in its Tag, so a folder with exactly one real subfolder is not
            // listed again.
            if (e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null)
            {
                return;
            }
            // Clearing before listing means a listing that throws leaves the node with no
            // children, and later expands do not retry it, because the count is then 0.
            e.Node.Nodes.Clear();
            try
            {
                string tmpPath = (string)e.Node.Tag;
                // Same join as autoDownFiles: the path is used alone when the base path is "/".
                if (RCSFTP.Tools.Tool.baseFtpPath == "/")
                    objFtp.RemoteDir = tmpPath;
                else
                    objFtp.RemoteDir = RCSFTP.Tools.Tool.baseFtpPath + tmpPath;
                System.Collections.IEnumerator tmpListing = objFtp.GetDirListing();
                while (tmpListing.MoveNext())
                {
                    FtpFile tmpFtpFile = (FtpFile)tmpListing.Current;
                    if (tmpFtpFile.IsDirectory && tmpFtpFile.Filename != "." && tmpFtpFile.Filename != "..")
                    {
                        // The child path is built from the relative path, not the server path: "/"
                        // plus "music" gives "/music", and "/music" plus "new" gives "/music/new";
                        // TrimEnd stops the root from producing "//music".
                        this.AddPathNode(e.Node.Nodes, tmpFtpFile.Filename, tmpPath.TrimEnd('/') + "/" + tmpFtpFile.Filename);
                    }
                }
            }
            catch (System.Exception ex)
            {
                RCSFTP.Tools.Tool.DisplayMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// 确定选择的目录
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (this.treePath.SelectedNode != null)
            {
                // SelectPath takes the node's Tag, so picking the root gives "/"; with no node
                // selected, OK closes with lSelect still false, just as Cancel does.
                this.SelectPath = (string)this.treePath.SelectedNode.Tag;
                this.lSelect = true;
            }
            this.Close();
        }
    }
}
