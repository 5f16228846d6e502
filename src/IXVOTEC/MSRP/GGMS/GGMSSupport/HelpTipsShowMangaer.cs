/*
 * Shows at most one short tip window at a time in the bottom-right corner of the primary screen's
 * working area. ShowHelpTips looks up the text by code and closes any tip already shown. It then
 * builds a top-most tool window with a label and starts a one-shot timer that closes the window
 * after five seconds. A FormClosed handler clears the static reference only if that window is
 * still the current one. The tip table is built on the first lookup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.GGMS.GGMSSupport
{
    /// <summary>
    /// 操作提示管理: 按提示编号在屏幕右下角显示一个操作提示框, 几秒后自动关闭
    /// </summary>
    public static class HelpTipsShowMangaer
    {
        /// <summary>
        /// 提示框显示的时间(毫秒)
        /// </summary>
        private const int CTipsShowTime = 5000;

        /// <summary>
        /// 提示编号 - 提示内容
        /// </summary>
        private static Dictionary<string, string> m_DicHelpTips = null;

        /// <summary>
        /// 当前显示的提示框
        /// </summary>
        private static Form m_pfrmCurHelpTips = null;

        /// <summary>
        /// 显示操作提示
        /// </summary>
        /// <param name="strTipsCode">提示编号, 如 "002" 图选点, "003" 定位图元</param>
        public static void ShowHelpTips(string strTipsCode)
        {
            string strTips = GetHelpTips(strTipsCode);
            // An unknown or null code shows nothing and leaves any current tip open.
            if (strTips == "") return;

            // Closing the old tip first keeps only one on screen.
            CloseCurHelpTips();

            Form pfrmHelpTips = new Form();
            pfrmHelpTips.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            pfrmHelpTips.Text = "操作提示";
            pfrmHelpTips.ShowInTaskbar = false;
            pfrmHelpTips.TopMost = true;
            pfrmHelpTips.StartPosition = FormStartPosition.Manual;
            pfrmHelpTips.ClientSize = new Size(280, 72);
            pfrmHelpTips.BackColor = SystemColors.Info;

            Label lblTips = new Label();
            lblTips.Dock = DockStyle.Fill;
            lblTips.Padding = new Padding(8);
            lblTips.ForeColor = SystemColors.InfoText;
            lblTips.Text = strTips;
            pfrmHelpTips.Controls.Add(lblTips);

            Rectangle rcWorkingArea = Screen.PrimaryScreen.WorkingArea;
            // Width and Height are the outer size after ClientSize was set, so the window's right
            // and bottom edges sit 8 pixels inside the working area, which excludes the taskbar.
            pfrmHelpTips.Location = new Point(rcWorkingArea.Right - pfrmHelpTips.Width - 8, rcWorkingArea.Bottom - pfrmHelpTips.Height - 8);

            //到时自动关闭
            Timer pTimer = new Timer();
            pTimer.Interval = CTipsShowTime;
            // A Windows Forms timer ticks on the UI thread; stopping and disposing it on the first
            // tick makes it fire only once.
            pTimer.Tick += delegate(object sender, EventArgs e)
            {
                pTimer.Stop();
                pTimer.Dispose();
                // The tip may already have been closed by the user or by a newer tip. A form shown
                // with Show is disposed when closed, so this check skips it.
                if (!pfrmHelpTips.IsDisposed) pfrmHelpTips.Close();
            };
            pfrmHelpTips.FormClosed += delegate(object sender, FormClosedEventArgs e)
            {
                // Closing an older tip after a newer one took its place must not clear the newer
                // reference.
                if (m_pfrmCurHelpTips == pfrmHelpTips) m_pfrmCurHelpTips = null;
            };

            m_pfrmCurHelpTips = pfrmHelpTips;
            pfrmHelpTips.Show();
            // The five seconds count from after the window is shown.
            pTimer.Start();
        }

        /// <summary>
        /// 关闭正在显示的提示框
        /// </summary>
        private static void CloseCurHelpTips()
        {
            if (m_pfrmCurHelpTips != null && !m_pfrmCurHelpTips.IsDisposed)
            {
                m_pfrmCurHelpTips.Close();
            }
            // Cleared even when the form was already disposed.
            m_pfrmCurHelpTips = null;
        }

        /// <summary>
        /// 提示编号对应的提示内容, 没有时为空串
        /// </summary>
        private static string GetHelpTips(string strTipsCode)
        {
            // Built once on first use from the fixed entries below.
            if (m_DicHelpTips == null)
            {
                m_DicHelpTips = new Dictionary<string, string>();
                m_DicHelpTips.Add("002", "请在地图上单击选取点的位置, 所选坐标将填入属性表的X, Y中.");
                m_DicHelpTips.Add("003", "所选图元已在地图上定位并闪烁显示.");
                m_DicHelpTips.Add("004", "所选抽放区域已在地图上定位并闪烁显示.");
                m_DicHelpTips.Add("005", "请在属性表中填写抽放日志的各项数据, 然后点击保存.");
            }
            string strTips;
            // The null test comes first because TryGetValue throws on a null key.
            if (strTipsCode == null || !m_DicHelpTips.TryGetValue(strTipsCode, out strTips)) return "";
            return strTips;
        }
    }
}
