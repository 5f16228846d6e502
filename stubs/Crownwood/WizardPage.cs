// Stand-in for Crownwood Magic (Crownwood.Magic.Controls): WizardPage, one page of a WizardControl, and
// WizardPageCollection, the wizard's pages (WizardControl.WizardPages).
using System.Collections.Generic;
using System.Windows.Forms;

namespace Crownwood.Magic.Controls
{
    /// <summary>
    /// One page of a wizard: a panel holding the page's controls. The wizard's header shows the page's SubTitle.
    /// </summary>
    public class WizardPage : Panel
    {
        private string m_strCaptionTitle = "(Page Title)";
        private string m_strSubTitle = "";
        private bool m_bFullPage;
        private bool m_bSelected;

        /// <summary>
        /// The page's caption title (kept; the header shows the wizard's Title).
        /// </summary>
        public string CaptionTitle
        {
            get { return m_strCaptionTitle; }
            set { m_strCaptionTitle = value; }
        }

        /// <summary>
        /// The line shown under the wizard's Title while this page is selected.
        /// </summary>
        public string SubTitle
        {
            get { return m_strSubTitle; }
            set
            {
                m_strSubTitle = value;
                WizardControl pWizard = OwnerWizard;
                if (pWizard != null)
                    pWizard.OnPageChanged(this);
            }
        }

        /// <summary>
        /// A full page takes the whole wizard above the buttons, without the header.
        /// </summary>
        public bool FullPage
        {
            get { return m_bFullPage; }
            set
            {
                m_bFullPage = value;
                WizardControl pWizard = OwnerWizard;
                if (pWizard != null)
                    pWizard.OnPageChanged(this);
            }
        }

        /// <summary>
        /// Whether this is the wizard's selected page; the wizard keeps it up to date.
        /// </summary>
        public bool Selected
        {
            get { return m_bSelected; }
            set { m_bSelected = value; }
        }

        private WizardControl OwnerWizard
        {
            get
            {
                Control ctl = Parent;
                while (ctl != null && !(ctl is WizardControl))
                    ctl = ctl.Parent;
                return ctl as WizardControl;
            }
        }
    }

    /// <summary>
    /// The pages of a wizard, in order.
    /// </summary>
    public class WizardPageCollection
    {
        private readonly WizardControl m_pWizard;
        private readonly List<WizardPage> m_lstPages = new List<WizardPage>();

        internal WizardPageCollection(WizardControl pWizard)
        {
            m_pWizard = pWizard;
        }

        /// <summary>
        /// Number of pages.
        /// </summary>
        public int Count
        {
            get { return m_lstPages.Count; }
        }

        /// <summary>
        /// The page at nIndex (from 0).
        /// </summary>
        public WizardPage this[int nIndex]
        {
            get { return m_lstPages[nIndex]; }
        }

        /// <summary>
        /// Appends the pages; the first page added to an empty wizard becomes the selected page.
        /// </summary>
        public void AddRange(WizardPage[] pages)
        {
            foreach (WizardPage pPage in pages)
            {
                m_lstPages.Add(pPage);
                m_pWizard.OnPageAdded(pPage);
            }
        }

        internal int IndexOf(WizardPage pPage)
        {
            return m_lstPages.IndexOf(pPage);
        }
    }
}
