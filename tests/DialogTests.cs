/*
 * Tests the heading-face, mining-zone and forecast dialogs by setting control texts and clicking
 * buttons, then checking the database or the result text boxes. Each test starts from a fresh
 * database. InsertZonesAndFaces seeds the zones and faces for both forecast tests, so the mine
 * result is built from the same zone figures as the zone test. Modal dialogs are driven through
 * DriveModal with a callback that receives the open form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IXVOTEC.MSRP.GGMS.GAPClient;
using Xunit;
using static GAPClient.Tests.TestUi;

namespace GAPClient.Tests
{
    /// <summary>
    /// The dialogs of the work-face forecast list, driven through their controls on a fresh database.
    /// </summary>
    public class DialogTests
    {
        public DialogTests()
        {
            TestDatabase.Create();
        }

        /// <summary>
        /// The arguments are pairs of control name and text. An odd count indexes past the array's
        /// end on the last name.
        /// </summary>
        private static void SetTexts(Form pForm, params string[] strNamesAndValues)
        {
            for (int i = 0; i < strNamesAndValues.Length; i += 2)
            {
                Find<Control>(pForm, strNamesAndValues[i]).Text = strNamesAndValues[i + 1];
            }
        }

        /// <summary>
        /// Zone 1 (A0 2000, K 1.2) holds heading face Q 2.5, A 40 and coal face Q 3, output 2000.
        /// Zone 2 (A0 1000, K 1) holds coal face Q 2, output 1000. These numbers feed the 3.66,
        /// 2.00 and 3.42 checks.
        /// </summary>
        private static void InsertZonesAndFaces()
        {
            TestDatabase.Execute("Insert Into MININGZONE_ASPECTRATIOFACTOR (Code,Name,A0,K) Values (1,'一采区',2000,1.2)");
            TestDatabase.Execute("Insert Into MININGZONE_ASPECTRATIOFACTOR (Code,Name,A0,K) Values (2,'二采区',1000,1)");
            TestDatabase.Execute("Insert Into GGMS3D_WorkFaceGasRelatively (WorkFaceName,CoalSeamCode,ToMiningZone,QRelatively,A) Values ('掘1','3',1,2.5,40)");
            TestDatabase.Execute("Insert Into LN_GAPARASCOALFACE (WorkFaceName,CoalSeamCode,ToMiningZone,QRelatively,AvgDayOutput) Values ('采1','3',1,3,2000)");
            TestDatabase.Execute("Insert Into LN_GAPARASCOALFACE (WorkFaceName,CoalSeamCode,ToMiningZone,QRelatively,AvgDayOutput) Values ('采2','3',2,2,1000)");
        }

        [Fact]
        public void DugFaceDialogSavesANewHeadingFaceAndChangesIt()
        {
            // Code 7 rather than 1, so the saved ToMiningZone = 7 shows that the zone's code is
            // stored, not its place in the combo box.
            TestDatabase.Execute("Insert Into MININGZONE_ASPECTRATIOFACTOR (Code,Name,A0,K) Values (7,'一采区',2000,1.2)");
            using (Form pMapMain = new Form())
            {
                // Without a face code the dialog opens for a new face; the constructor at 417
                // takes a code and loads that face.
                frmDugFaceRPara pNew = new frmDugFaceRPara(pMapMain, "3");
                pNew.Show();
                Assert.Equal("一采区", Find<ComboBox>(pNew, "cboToMiningZone").Text);
                SetTexts(pNew, "txtWKName", "1302运输巷", "txtCoalThick", "3", "txtDepth", "300", "txtA", "1440",
                    "txtDugV", "0.005", "txtTunnLength", "400", "txtTunnWidth", "4", "txtTunnHeight", "3", "txtTunnArea", "0",
                    "txtVadf", "0", "txtSrcGasC", "6.25", "txtLeftGasC", "2", "txtARD", "1.4", "txtX", "100", "txtY", "200");
                // The formula gives about 0.1468, yet the row is compared with 0.15 to 5 decimals,
                // so the stored value is the rounded two-place figure.
                Find<Button>(pNew, "btnSave").PerformClick();
                Assert.Equal(DialogResult.OK, pNew.DialogResult);
                // 1440 × 2 × 0.005 × 0.026 × (2√80000 − 1) / 1440
                Assert.Equal(0.15, Convert.ToDouble(TestDatabase.Scalar("Select QRelatively From GGMS3D_WorkFaceGasRelatively Where WorkFaceName='1302运输巷' And CoalSeamCode='3' And ToMiningZone=7 And PosX=100")), 5);

                long nCode = (long)TestDatabase.Scalar("Select DugFaceCode From GGMS3D_WorkFaceGasRelatively");
                frmDugFaceRPara pChange = new frmDugFaceRPara((int)nCode, pMapMain, "3");
                pChange.Show();
                Assert.Equal("1302运输巷", Find<TextBox>(pChange, "txtWKName").Text);
                Find<TextBox>(pChange, "txtSrcGasC").Text = "12.5";
                Find<Button>(pChange, "btnCal").PerformClick();
                Assert.Equal("0.29", Find<TextBox>(pChange, "txtQRelatively").Text);
                Find<Button>(pChange, "btnSave").PerformClick();
                Assert.Equal(DialogResult.OK, pChange.DialogResult);
                Assert.Equal(0.29, Convert.ToDouble(TestDatabase.Scalar("Select QRelatively From GGMS3D_WorkFaceGasRelatively Where DugFaceCode=" + nCode)), 5);
                // Saving from the change dialog updated the row with that DugFaceCode instead of
                // inserting a second one.
                Assert.Equal(1L, (long)TestDatabase.Scalar("Select Count(*) From GGMS3D_WorkFaceGasRelatively"));

                // the wall term is 2√(L/v) − 1: 2 × 4 × 0.052 × (2√100 − 1) = 7.904
                frmDugFaceRPara pFaster = new frmDugFaceRPara((int)nCode, pMapMain, "3");
                pFaster.Show();
                Find<TextBox>(pFaster, "txtDugV").Text = "4";
                Find<Button>(pFaster, "btnCal").PerformClick();
                // 7.904 is shown to two places. This dialog closes without saving, so the row
                // keeps 0.29.
                Assert.Equal("7.90", Find<TextBox>(pFaster, "txtQRelatively").Text);
                pFaster.Close();
            }
        }

        [Fact]
        public void MiningZoneDialogAddsChangesAndDeletesZones()
        {
            // Starting at −1 shows that the assertion reads the value ShowMe returned.
            int nCount = -1;
            DriveModal(() => nCount = frmMiningZoneInfo.ShowMe(), f => f is frmMiningZoneInfo, pForm =>
            {
                SetTexts(pForm, "txtCode", "1", "txtName", "一采区", "txtA0", "2000", "txtK", "1.2");
                Find<Button>(pForm, "btnAdd").PerformClick();
                SetTexts(pForm, "txtCode", "2", "txtName", "二采区", "txtA0", "1000", "txtK", "1.1");
                Find<Button>(pForm, "btnAdd").PerformClick();
                // the zone just added is selected
                SetTexts(pForm, "txtName", "二采区东", "txtK", "1.3");
                Find<Button>(pForm, "btnMod").PerformClick();
                DataGridView dgvMiningZone = Find<DataGridView>(pForm, "dgvMiningZone");
                // Zone 1 in the first row is selected alone and deleted, with Yes answering the
                // confirmation; only the modified zone 2 remains.
                dgvMiningZone.ClearSelection();
                dgvMiningZone.Rows[0].Selected = true;
                AnswerMessageBoxes(Find<Button>(pForm, "btnDelete").PerformClick, DialogResult.Yes);
                Assert.Equal(1, dgvMiningZone.Rows.Count);
                pForm.Close();
            });
            Assert.Equal(1, nCount);
            // The database must hold only zone 2, with its changed name and K and its unchanged A0
            // of 1000.
            List<MiningZoneInfo> pZones = MiningZoneInfo.GetAllMiningZoneInfoList();
            Assert.Equal(2, pZones.Single().Code);
            Assert.Equal("二采区东", pZones[0].Name);
            Assert.Equal(1000, pZones[0].A0, 5);
            Assert.Equal(1.3, pZones[0].K, 5);
        }

        [Fact]
        public void MiningZoneForecastShowsThePickedZonesEmission()
        {
            InsertZonesAndFaces();
            List<string> lstResults = new List<string>();
            DriveModal(frmMiningZoneGasRForecast.ShowMe, f => f is frmMiningZoneGasRForecast, pForm =>
            {
                foreach (string strZone in new[] { "一采区", "二采区" })
                {
                    // Each zone is chosen by its item text, and the result box is read after every
                    // calculation.
                    Find<ComboBox>(pForm, "cboMiningZone").SelectedItem = strZone;
                    Find<Button>(pForm, "btnCal").PerformClick();
                    lstResults.Add(Find<TextBox>(pForm, "txtQRelatively").Text);
                }
                pForm.Close();
            });
            // the heading and coal faces weighed by their outputs: 1.2 × (3 × 2000 + 2.5 × 40) / 2000; 1 × 2 × 1000 / 1000
            Assert.Equal(new[] { "3.66", "2.00" }, lstResults);
        }

        [Fact]
        public void MineForecastUsesTheGivenCoefficient()
        {
            InsertZonesAndFaces();
            string strResult = "";
            DriveModal(frmMineGasRForecast.ShowMe, f => f is frmMineGasRForecast, pForm =>
            {
                // The mine coefficient 1.1 weights the two zone results by their A0 values.
                Find<TextBox>(pForm, "txtK").Text = "1.1";
                Find<Button>(pForm, "btnCal").PerformClick();
                strResult = Find<TextBox>(pForm, "txtQRelatively").Text;
                pForm.Close();
            });
            // zones 3.66 (A0 2000) and 2.00 (A0 1000): 1.1 × (3.66 × 2000 + 2 × 1000) / 3000
            Assert.Equal("3.42", strResult);
        }
    }
}
