// Stand-in for Crownwood Magic (Crownwood.Magic.Controls): WizardControl, a plain Windows Forms wizard:
// a header (Title, the page's SubTitle, Picture), the selected page, and the Back / Next / Finish / Cancel buttons.
// Back and Next raise BackClick / NextClick (cancellable) and then move one page unless cancelled;
// Finish and Cancel only raise FinishClick / CancelClick. Selecting a page raises WizardPageEnter.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.Magic.Controls
{
    /// <summary>
    /// The wizard control.
    /// </summary>
    public class WizardControl : UserControl
    {
        /// <summary>
        /// State of a button: Default lets the wizard decide (Finish: enabled on the last page only).
        /// </summary>
        public enum Status
        {
            Default,
            Yes,
            No
        }

        /// <summary>
        /// Handler of WizardPageEnter: the page just selected and the wizard.
        /// </summary>
        public delegate void WizardPageHandler(WizardPage wp, WizardControl wc);

        private readonly WizardPageCollection m_pPages;
        private readonly Panel m_pnlHeader;
        private readonly Label m_lblTitle;
        private readonly Label m_lblSubTitle;
        private readonly PictureBox m_picPicture;
        private readonly Panel m_pnlPages;
        private readonly Panel m_pnlButtons;
        private readonly Button m_btnBack;
        private readonly Button m_btnNext;
        private readonly Button m_btnFinish;
        private readonly Button m_btnCancel;
        private int m_nSelectedIndex = -1;
        private Status m_eEnableFinishButton = Status.Default;

        /// <summary>
        /// Raised after a page has been selected.
        /// </summary>
        public event WizardPageHandler WizardPageEnter;

        /// <summary>
        /// Raised when Next is pressed; unless cancelled, the wizard then selects the next page.
        /// </summary>
        public event CancelEventHandler NextClick;

        /// <summary>
        /// Raised when Back is pressed; unless cancelled, the wizard then selects the previous page.
        /// </summary>
        public event CancelEventHandler BackClick;

        /// <summary>
        /// Raised when Finish is pressed.
        /// </summary>
        public event EventHandler FinishClick;

        /// <summary>
        /// Raised when Cancel is pressed.
        /// </summary>
        public event EventHandler CancelClick;

        public WizardControl()
        {
            m_pPages = new WizardPageCollection(this);

            m_pnlPages = new Panel();
            m_pnlPages.Dock = DockStyle.Fill;

            m_pnlHeader = new Panel();
            m_pnlHeader.Dock = DockStyle.Top;
            m_pnlHeader.Height = 64;
            m_pnlHeader.BackColor = SystemColors.Window;
            m_picPicture = new PictureBox();
            m_picPicture.Dock = DockStyle.Right;
            m_picPicture.Width = 64;
            m_picPicture.SizeMode = PictureBoxSizeMode.CenterImage;
            m_lblTitle = new Label();
            m_lblTitle.AutoSize = true;
            m_lblTitle.Location = new Point(12, 10);
            m_lblTitle.Font = new Font(Font, FontStyle.Bold);
            m_lblSubTitle = new Label();
            m_lblSubTitle.AutoSize = true;
            m_lblSubTitle.Location = new Point(24, 34);
            m_pnlHeader.Controls.Add(m_lblTitle);
            m_pnlHeader.Controls.Add(m_lblSubTitle);
            m_pnlHeader.Controls.Add(m_picPicture);

            m_pnlButtons = new Panel();
            m_pnlButtons.Dock = DockStyle.Bottom;
            m_pnlButtons.Height = 44;
            m_btnBack = NewButton("< Back");
            m_btnNext = NewButton("Next >");
            m_btnFinish = NewButton("Finish");
            m_btnCancel = NewButton("Cancel");
            m_btnBack.Click += new EventHandler(btnBack_Click);
            m_btnNext.Click += new EventHandler(btnNext_Click);
            m_btnFinish.Click += new EventHandler(btnFinish_Click);
            m_btnCancel.Click += new EventHandler(btnCancel_Click);
            m_pnlButtons.Controls.Add(m_btnBack);
            m_pnlButtons.Controls.Add(m_btnNext);
            m_pnlButtons.Controls.Add(m_btnFinish);
            m_pnlButtons.Controls.Add(m_btnCancel);
            m_pnlButtons.Layout += new LayoutEventHandler(pnlButtons_Layout);

            // Docking goes from the last added control to the first: header and buttons first, the pages fill the rest.
            Controls.Add(m_pnlPages);
            Controls.Add(m_pnlHeader);
            Controls.Add(m_pnlButtons);
            LayoutButtons();
            UpdateButtons();
        }

        /// <summary>
        /// The pages, in order.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardPageCollection WizardPages
        {
            get { return m_pPages; }
        }

        /// <summary>
        /// Index of the selected page (-1 when there is none). Setting an index outside the pages is ignored,
        /// so the Designer's value set before the pages are added leaves the wizard on its first page.
        /// </summary>
        public int SelectedIndex
        {
            get { return m_nSelectedIndex; }
            set
            {
                if (value < 0 || value >= m_pPages.Count || value == m_nSelectedIndex)
                    return;
                SelectPage(value);
            }
        }

        /// <summary>
        /// Whether Finish can be pressed (Default: on the last page only).
        /// </summary>
        public Status EnableFinishButton
        {
            get { return m_eEnableFinishButton; }
            set
            {
                m_eEnableFinishButton = value;
                UpdateButtons();
            }
        }

        /// <summary>
        /// The wizard's title in the header.
        /// </summary>
        public string Title
        {
            get { return m_lblTitle.Text; }
            set { m_lblTitle.Text = value; }
        }

        /// <summary>
        /// The image at the right of the header.
        /// </summary>
        public Image Picture
        {
            get { return m_picPicture.Image; }
            set { m_picPicture.Image = value; }
        }

        public string ButtonBackText
        {
            get { return m_btnBack.Text; }
            set { m_btnBack.Text = value; }
        }

        public string ButtonNextText
        {
            get { return m_btnNext.Text; }
            set { m_btnNext.Text = value; }
        }

        public string ButtonFinishText
        {
            get { return m_btnFinish.Text; }
            set { m_btnFinish.Text = value; }
        }

        public string ButtonCancelText
        {
            get { return m_btnCancel.Text; }
            set { m_btnCancel.Text = value; }
        }

        /// <summary>
        /// Called by WizardPages for each page added: the page is placed in the wizard, hidden unless it is
        /// the first page, which becomes the selected one.
        /// </summary>
        internal void OnPageAdded(WizardPage pPage)
        {
            pPage.Visible = false;
            pPage.Selected = false;
            pPage.Dock = DockStyle.Fill;
            m_pnlPages.Controls.Add(pPage);
            if (m_nSelectedIndex < 0)
                SelectPage(m_pPages.IndexOf(pPage));
            else
                UpdateButtons();
        }

        /// <summary>
        /// Called by a page whose SubTitle or FullPage changed.
        /// </summary>
        internal void OnPageChanged(WizardPage pPage)
        {
            if (m_nSelectedIndex >= 0 && m_pPages[m_nSelectedIndex] == pPage)
                UpdateHeader();
        }

        private void SelectPage(int nIndex)
        {
            WizardPage pOldPage = m_nSelectedIndex >= 0 ? m_pPages[m_nSelectedIndex] : null;
            WizardPage pNewPage = m_pPages[nIndex];
            m_nSelectedIndex = nIndex;
            if (pOldPage != null)
            {
                pOldPage.Selected = false;
                pOldPage.Visible = false;
            }
            pNewPage.Selected = true;
            pNewPage.Visible = true;
            pNewPage.BringToFront();
            UpdateHeader();
            UpdateButtons();
            if (WizardPageEnter != null)
                WizardPageEnter(pNewPage, this);
        }

        private void UpdateHeader()
        {
            WizardPage pPage = m_nSelectedIndex >= 0 ? m_pPages[m_nSelectedIndex] : null;
            m_pnlHeader.Visible = pPage == null || !pPage.FullPage;
            m_lblSubTitle.Text = pPage == null ? "" : pPage.SubTitle;
        }

        private void UpdateButtons()
        {
            int nCount = m_pPages.Count;
            m_btnBack.Enabled = m_nSelectedIndex > 0;
            m_btnNext.Enabled = m_nSelectedIndex >= 0 && m_nSelectedIndex < nCount - 1;
            if (m_eEnableFinishButton == Status.Default)
                m_btnFinish.Enabled = nCount > 0 && m_nSelectedIndex == nCount - 1;
            else
                m_btnFinish.Enabled = m_eEnableFinishButton == Status.Yes;
        }

        private static Button NewButton(string strText)
        {
            Button btn = new Button();
            btn.Text = strText;
            btn.Size = new Size(75, 23);
            return btn;
        }

        /// <summary>
        /// Buttons in one row at the bottom right: Back, Next, (gap) Finish, Cancel.
        /// </summary>
        private void LayoutButtons()
        {
            int nTop = (m_pnlButtons.ClientSize.Height - m_btnCancel.Height) / 2;
            int nLeft = m_pnlButtons.ClientSize.Width - 8 - m_btnCancel.Width;
            m_btnCancel.Location = new Point(nLeft, nTop);
            nLeft -= 8 + m_btnFinish.Width;
            m_btnFinish.Location = new Point(nLeft, nTop);
            nLeft -= 8 + m_btnNext.Width;
            m_btnNext.Location = new Point(nLeft, nTop);
            nLeft -= m_btnBack.Width;
            m_btnBack.Location = new Point(nLeft, nTop);
        }

        private void pnlButtons_Layout(object sender, LayoutEventArgs e)
        {
            LayoutButtons();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            CancelEventArgs ce = new CancelEventArgs();
            if (NextClick != null)
                NextClick(this, ce);
            if (!ce.Cancel && m_nSelectedIndex < m_pPages.Count - 1)
                SelectPage(m_nSelectedIndex + 1);
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            CancelEventArgs ce = new CancelEventArgs();
            if (BackClick != null)
                BackClick(this, ce);
            if (!ce.Cancel && m_nSelectedIndex > 0)
                SelectPage(m_nSelectedIndex - 1);
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            if (FinishClick != null)
                FinishClick(this, EventArgs.Empty);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (CancelClick != null)
                CancelClick(this, EventArgs.Empty);
        }
    }
}
