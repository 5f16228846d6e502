/*
 * Shows a small always-on-top dialog, centered on screen, with no close, minimize or maximize
 * buttons and no taskbar entry, holding one continuous progress bar that callers set through the
 * ProgressBar property.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.GGMS.GGMSSupport
{
    /// <summary>
    /// 后台处理进度窗口: 标题显示处理内容, 进度条由调用者推进
    /// </summary>
    public class frmProgress : Form
    {
        private ProgressBar m_pProgressBar;

        /// <summary>
        /// 构造函数
        /// </summary>
        public frmProgress()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.m_pProgressBar = new ProgressBar();
            this.SuspendLayout();
            //
            // m_pProgressBar
            //
            this.m_pProgressBar.Location = new Point(12, 16);
            this.m_pProgressBar.Name = "m_pProgressBar";
            this.m_pProgressBar.Size = new Size(360, 23);
            this.m_pProgressBar.Style = ProgressBarStyle.Continuous;
            this.m_pProgressBar.TabIndex = 0;
            //
            // frmProgress
            //
            this.ClientSize = new Size(384, 56);
            this.Controls.Add(this.m_pProgressBar);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "请稍候...";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 进度条
        /// </summary>
        public ProgressBar ProgressBar
        {
            get { return m_pProgressBar; }
        }
    }
}
