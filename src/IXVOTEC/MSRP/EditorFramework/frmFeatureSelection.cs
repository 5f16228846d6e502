/*
 * Lets the user pick one feature of a layer near a map point. SelectFeature queries the layer with
 * a buffer around the point and sorts the hits nearest first. It returns a single hit directly and
 * otherwise shows this dialog. The dialog lists the candidates by OID in the order of the list it
 * was given, so a list box index is also an index into that list. Moving the selection flashes
 * that feature on the map control, and OK or a double click closes the dialog with the selected
 * feature.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace IXVOTEC.MSRP.EditorFramework
{
    /// <summary>
    /// 点选要素: 取地图点容差范围内的要素, 多个要素时由用户在列表中选择(选中项在地图上闪烁)
    /// </summary>
    public class frmFeatureSelection : Form
    {
        private ListBox lstFeatures;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Candidates in list box order; SelectedFeature relies on this list and the list box items
        /// having the same indexes and count.
        /// </summary>
        private List<IFeature> m_lstFeatures = null;
        /// <summary>
        /// May be null; then nothing is flashed and the dialog is shown without an owner form.
        /// </summary>
        private AxMapControl m_pAxMapControl = null;

        private frmFeatureSelection(List<IFeature> lstCandidates, AxMapControl pAxMapControl)
        {
            m_lstFeatures = lstCandidates;
            m_pAxMapControl = pAxMapControl;

            this.Text = "选择要素";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new System.Drawing.Size(240, 230);

            this.lstFeatures = new ListBox();
            this.lstFeatures.SetBounds(8, 8, 224, 180);
            // Items are added in list order, which keeps item i pointing at m_lstFeatures[i].
            foreach (IFeature pFeature in m_lstFeatures)
                this.lstFeatures.Items.Add("要素 " + pFeature.OID);
            this.lstFeatures.SelectedIndexChanged += new EventHandler(lstFeatures_SelectedIndexChanged);
            // A double click goes through the same check as OK, so double clicking while nothing
            // is selected does nothing.
            this.lstFeatures.DoubleClick += new EventHandler(btnOK_Click);

            this.btnOK = new Button();
            this.btnOK.Text = "确定";
            this.btnOK.SetBounds(76, 196, 75, 26);
            this.btnOK.Click += new EventHandler(btnOK_Click);

            this.btnCancel = new Button();
            this.btnCancel.Text = "取消";
            this.btnCancel.SetBounds(157, 196, 75, 26);
            // Because DialogResult is set, clicking Cancel closes the modal dialog without a click
            // handler, and SelectFeature then returns null.
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add(this.lstFeatures);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
        }

        /// <summary>
        /// 选中的要素
        /// </summary>
        private IFeature SelectedFeature
        {
            get
            {
                if (lstFeatures.SelectedIndex < 0)
                    return null;
                return m_lstFeatures[lstFeatures.SelectedIndex];
            }
        }

        private void lstFeatures_SelectedIndexChanged(object sender, EventArgs e)
        {
            IFeature pFeature = this.SelectedFeature;
            // Flashes a copy of the shape twice, 200 ms apart, with no symbol given.
            if (pFeature != null && m_pAxMapControl != null)
                m_pAxMapControl.FlashShape(pFeature.ShapeCopy, 2, 200, null);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Without a selection the dialog stays open.
            if (this.SelectedFeature == null)
                return;
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 选择地图点容差范围内的要素
        /// </summary>
        /// <param name="pFeatureLayer">图层</param>
        /// <param name="pPoint">地图点</param>
        /// <param name="dblTolerance">容差(地图单位)</param>
        /// <param name="pAxMapControl">地图控件, 用于闪烁候选要素</param>
        /// <returns>没有要素或取消时为null</returns>
        public static IFeature SelectFeature(IFeatureLayer pFeatureLayer, IPoint pPoint, double dblTolerance, AxMapControl pAxMapControl)
        {
            if (pFeatureLayer == null || pFeatureLayer.FeatureClass == null || pPoint == null || pPoint.IsEmpty)
                return null;

            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            pSpatialFilter.Geometry = (pPoint as ITopologicalOperator).Buffer(dblTolerance);
            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            // The cursor is non-recycling, so each NextFeature returns its own feature object;
            // this matters because the features are kept in a list after the cursor moves on.
            IFeatureCursor pFeatureCursor = pFeatureLayer.FeatureClass.Search(pSpatialFilter, false);

            //按到点的距离由近到远排列
            IProximityOperator pProximityOperator = pPoint as IProximityOperator;
            List<IFeature> lstFeatures = new List<IFeature>();
            List<double> lstDistances = new List<double>();
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                double dblDistance = pProximityOperator.ReturnDistance(pFeature.Shape);
                // Insertion sort on distance. The scan passes every entry whose distance is less
                // than or equal to the new one, so ties keep cursor order. For example, stored
                // distances [0, 2.5] and a new 2.5 give index 2, after the existing 2.5. Features
                // touching or covering the point have distance 0.
                int nIndex = 0;
                while (nIndex < lstDistances.Count && lstDistances[nIndex] <= dblDistance)
                    nIndex++;
                lstFeatures.Insert(nIndex, pFeature);
                lstDistances.Insert(nIndex, dblDistance);
                pFeature = pFeatureCursor.NextFeature();
            }

            // No feature within the tolerance gives null.
            if (lstFeatures.Count == 0)
                return null;
            // A single hit is returned without showing the dialog or flashing it.
            if (lstFeatures.Count == 1)
                return lstFeatures[0];

            using (frmFeatureSelection frm = new frmFeatureSelection(lstFeatures, pAxMapControl))
            {
                // Preselects the nearest feature. This raises SelectedIndexChanged, so the feature
                // flashes before the dialog appears and OK works at once.
                frm.lstFeatures.SelectedIndex = 0;
                // The owner is the form holding the map control, or none when no control is given.
                // Any result other than OK, including closing the window, gives null.
                if (frm.ShowDialog(pAxMapControl == null ? null : pAxMapControl.FindForm()) != DialogResult.OK)
                    return null;
                // Read inside the using block, before the form and its list box are disposed.
                return frm.SelectedFeature;
            }
        }
    }
}
