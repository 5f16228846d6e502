/*
 * Tests the drainage-area dialog end to end against a real database file. xUnit makes a new
 * instance for each test, so the constructor rebuilds the schema and seeds two areas and two logs
 * before every test. Most tests open the main window and the dialog through InDialog. They then
 * drive grids, toolbar items, property grids and the map's edit tool, and read the stored rows
 * back through TestDatabase. The helpers in the region answer modal dialogs with a timer that
 * ticks inside the dialog's own message loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AxXtremePropertyGrid;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using IXVOTEC.MSRP.CommonUI;
using IXVOTEC.MSRP.GGMS.GAPClient;
using IXVOTEC.MSRP.GGMS.GGMSSupport;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using Xunit;
using static GAPClient.Tests.TestUi;

namespace GAPClient.Tests
{
    /// <summary>
    /// The drainage dialog (数据 → 抽放区域及抽放日志...) on a fresh database (seam "3"): drainage areas 一区 (the square
    /// 0–400, GlobalID {A}) and 二区 (600–1000 × 0–400, {B}), each with one log.
    /// </summary>
    public class PumpDialogTests
    {
        /// <summary>
        /// TestDatabase.Create drops every table and runs the schema again. The inserts below
        /// therefore start from empty tables, and the tests treat 一区, inserted first, as OBJECTID 1
        /// and grid row 0.
        /// </summary>
        public PumpDialogTests()
        {
            TestDatabase.Create();
            // 一区's corner 400,400 is the vertex the drag tests move, and its density 1.4 is what
            // the maintenance window shows.
            TestDatabase.Execute("Insert Into EL_CB02PumpArea_3 (SHAPE,NAME,COALSEAMTHICKNESS,COALDENSITY,GlobalID) Values "
                + "('POLYGON Z ((0 0 0, 400 0 0, 400 400 0, 0 400 0, 0 0 0))','一区',3,1.4,'{A}'), "
                + "('POLYGON Z ((600 0 0, 1000 0 0, 1000 400 0, 600 400 0, 600 0 0))','二区',2,1.3,'{B}')");
            // 一区's log (Qc 10, T1 25, RcdTime 2024-02-01 08:00) is the row that the editor and
            // filter tests read back. Both logs are in seam "3".
            TestDatabase.Execute("Insert Into GASPRD_PUMPLOG (CoalSeamCode,PumpAreaUID,PumpAreaName,PumpBeginTime,PumpEndTime,Qc,x,P1,T0,T1,RcdTime) Values "
                + "('3','{A}','一区','2024-01-01 00:00:00','2024-01-31 00:00:00',10,0.3,20,30,25,'2024-02-01 08:00:00'), "
                + "('3','{B}','二区','2024-01-01 00:00:00','2024-01-31 00:00:00',8,0.2,15,30,24,'2024-02-01 08:00:00')");
        }

        #region driving the dialog

        /// <summary>Unchecks the column in the column choice that the toolbar item opens.</summary>
        private static void HideColumn(Form pForm, string strItem, string strColumn)
        {
            // Press opens frmGrdColSelect modally. DriveModal's timer finds it, unchecks the
            // column, and clicking OK closes it so that Press returns.
            DriveModal(() => Press(pForm, strItem), f => f is frmGrdColSelect, pDialog =>
            {
                CheckedListBox clbColumns = Find<CheckedListBox>(pDialog, "clbColumns");
                // If the caption is not in the list, IndexOf gives -1 and SetItemChecked throws.
                // DriveModal then closes the dialog and rethrows the error in the test.
                clbColumns.SetItemChecked(clbColumns.Items.IndexOf(strColumn), false);
                Find<Button>(pDialog, "btnOK").PerformClick();
            });
        }

        /// <summary>Filters the rows in the query that the toolbar item opens: the column, the operator's index, the value.</summary>
        private static void FilterRows(Form pForm, string strItem, string strColumn, int nOperator, string strValue)
        {
            // nOperator is the position in the dialog's operator list, so it depends on the order
            // that list is filled in.
            DriveModal(() => Press(pForm, strItem), f => f is frmFilterRow, pDialog =>
            {
                Find<ComboBox>(pDialog, "cboField").SelectedItem = strColumn;
                Find<ComboBox>(pDialog, "cboOperator").SelectedIndex = nOperator;
                // The value box is looked up as a plain Control, so its concrete type does not
                // matter here.
                Find<Control>(pDialog, "txtValue").Text = strValue;
                Find<Button>(pDialog, "btnOK").PerformClick();
            });
        }

        /// <summary>Selects 一区, opens its maintenance window, starts the edit tool and drags the corner 400,400 to 460,440.</summary>
        private static frmPumpAreaProperty StartMaintainingAndDragTheCorner(Form pForm)
        {
            ClickRow(Find<DataGridView>(pForm, "dgvPumpAreaInfo"), 0);
            Press(pForm, "tsbEditPumpArea");
            // The property window is not returned by Press, so the most recently opened
            // frmPumpAreaProperty is taken.
            frmPumpAreaProperty pProperty = Application.OpenForms.OfType<frmPumpAreaProperty>().Last();
            // Pressing the shape item's "..." button must leave EditFeatureTool as the main map's
            // current tool, which the assertion below checks.
            PressItemButton(Find<AxPropertyGrid>(pProperty, "prgPumpAreaInfo"), "图选...");
            AxMapControl pAxMapControl = ((frmGGMSMapMain)pForm.Owner).EditorBus.CurEditMapCtrl;
            ITool pTool = (ITool)pAxMapControl.CurrentTool;
            Assert.IsType<EditFeatureTool>(pTool);
            // A hover with no button comes first so the tool sees the pointer at the vertex. A
            // left-button down, move and up then drag it. Map points become pixels, so the stored
            // result is only close to 460,440.
            Mouse(pAxMapControl, pTool.OnMouseMove, 0, 400, 400);
            Mouse(pAxMapControl, pTool.OnMouseDown, 1, 400, 400);
            Mouse(pAxMapControl, pTool.OnMouseMove, 1, 460, 440);
            Mouse(pAxMapControl, pTool.OnMouseUp, 1, 460, 440);
            return pProperty;
        }

        #endregion

        [Fact]
        public void MaintainingAnAreaReshapesAndRenamesItsOwnFeatureAndItsLogs()
        {
            InDialog("抽放区域及抽放日志...", (pMapMain, pForm) =>
            {
                DataGridView dgvArea = Find<DataGridView>(pForm, "dgvPumpAreaInfo");
                // the column holding the feature stays hidden once the dialog is shown (and rebound)
                Assert.False(dgvArea.Columns["图元"].Visible);
                frmPumpAreaProperty pProperty = StartMaintainingAndDragTheCorner(pForm);
                AxPropertyGrid prgArea = Find<AxPropertyGrid>(pProperty, "prgPumpAreaInfo");
                // The density comes from the constructor's row for 一区 and is shown as the string
                // "1.4".
                Assert.Equal("1.4", prgArea.FindItem("煤的密度").Value);
                prgArea.FindItem("名称").Value = "一区(扩)";
                // a right-click away from the shape offers what the window mode has: zooming to the area
                AxMapControl pAxMapControl = pMapMain.EditorBus.CurEditMapCtrl;
                ITool pTool = (ITool)pAxMapControl.CurrentTool;
                // Button 2 is the right button. The point -60,200 lies outside the square 0–400,
                // so the tool shows its not-near-feature menu.
                Mouse(pAxMapControl, pTool.OnMouseUp, 2, -60, 200);
                // The menu is read from a private field of EditorCmdToolBase by reflection.
                ContextMenuStrip pMenu = ToolContextMenu(pTool, "m_pNotNearFeatureRBtn");
                Assert.True(pMenu.Visible);
                Assert.Equal(new[] { "缩放到编辑对象" }, pMenu.Items.OfType<ToolStripButton>().Select(i => i.Text));
                pMenu.Close();
                // OK saves the name and shape and ends the edit tool, which is why CurrentTool is
                // null afterwards.
                Find<Button>(pProperty, "btnOk").PerformClick();

                Assert.Null(pAxMapControl.CurrentTool);
                // Cells[0] is the name column, and the row order still follows the insert order.
                Assert.Equal(new object[] { "一区(扩)", "二区" }, dgvArea.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                Assert.Equal(2L, TestDatabase.Value("Select Count(*) From EL_CB02PumpArea_3"));
                Assert.Equal("一区(扩)", TestDatabase.Value("Select NAME From EL_CB02PumpArea_3 Where GlobalID='{A}'"));
                // The range of ±3 around 460,440 allows for rounding when map points are turned
                // into pixels.
                IEnvelope pEnvelope = TestDatabase.FeatureExtent("EL_CB02PumpArea_3", 1);
                Assert.InRange(pEnvelope.XMax, 457, 463);
                Assert.InRange(pEnvelope.YMax, 437, 443);
                // Only logs whose PumpAreaUID is {A} take the new name, and 二区's log keeps its
                // own.
                Assert.Equal("一区(扩)", TestDatabase.Value("Select PumpAreaName From GASPRD_PUMPLOG Where PumpAreaUID='{A}'"));
                Assert.Equal("二区", TestDatabase.Value("Select PumpAreaName From GASPRD_PUMPLOG Where PumpAreaUID='{B}'"));
            });
        }

        [Fact]
        public void AResetShapeIsTheOneTheAreaWindowStores()
        {
            InDialog("抽放区域及抽放日志...", (pMapMain, pForm) =>
            {
                frmPumpAreaProperty pProperty = StartMaintainingAndDragTheCorner(pForm);
                // 复位 in the tool's right-button menu restores the shape before OK. The stored
                // extent is therefore the original 400,400 and not the dragged corner.
                ToolContextMenu((ITool)pMapMain.EditorBus.CurEditMapCtrl.CurrentTool, "m_RightButton").Items.Cast<ToolStripItem>().Single(i => i.Text == "复位").PerformClick();
                Find<Button>(pProperty, "btnOk").PerformClick();
                Assert.Equal(400.0, TestDatabase.FeatureExtent("EL_CB02PumpArea_3", 1).XMax, 6);
                Assert.Equal(400.0, TestDatabase.FeatureExtent("EL_CB02PumpArea_3", 1).YMax, 6);
            });
        }

        [Fact]
        public void LogRowsAreKeyedByTheirSeamAreaAndRID()
        {
            // This log in seam "4" under the same area {A} shows that the seam-scoped rename and
            // delete below leave it alone.
            TestDatabase.Execute("Insert Into GASPRD_PUMPLOG (CoalSeamCode,PumpAreaUID,PumpAreaName,Qc) Values ('4','{A}','一区',7)");
            // The log built with true is inserted as a new row. Its RID is read back through its
            // unique Qc of 12, and RcdTime is set to the current day.
            GAPPumpLogInfo pNewLog = new GAPPumpLogInfo(true);
            pNewLog.CoalSeamCode = "3";
            pNewLog.PumpAreaUID = "{A}";
            pNewLog.PumpAreaName = "一区";
            pNewLog.PumpBeginTime = new DateTime(2024, 3, 1);
            pNewLog.PumpEndTime = new DateTime(2024, 3, 31);
            pNewLog.Qc = 12;
            Assert.True(pNewLog.SaveToDB());
            long nRID = (long)TestDatabase.Value("Select RID From GASPRD_PUMPLOG Where Qc=12");
            Assert.Equal(DateTime.Now.Date, Convert.ToDateTime(TestDatabase.Value("Select RcdTime From GASPRD_PUMPLOG Where RID=" + nRID)).Date);

            // an update finds the row by seam, area and RID together
            GAPPumpLogInfo pChangedLog = new GAPPumpLogInfo(false);
            pChangedLog.RID = (int)nRID;
            pChangedLog.CoalSeamCode = "3";
            // With the wrong area {B}, no row matches seam, area and RID. SaveToDB still returns
            // true, but Qc stays 12.
            pChangedLog.PumpAreaUID = "{B}";
            pChangedLog.Qc = 13;
            Assert.True(pChangedLog.SaveToDB());
            Assert.Equal(12.0, TestDatabase.Value("Select Qc From GASPRD_PUMPLOG Where RID=" + nRID));
            pChangedLog.PumpAreaUID = "{A}";
            Assert.True(pChangedLog.SaveToDB());
            Assert.Equal(13.0, TestDatabase.Value("Select Qc From GASPRD_PUMPLOG Where RID=" + nRID));

            // renaming and deleting an area's logs stay within the seam
            GAPPumpLogInfo pArea = new GAPPumpLogInfo(false);
            pArea.CoalSeamCode = "3";
            pArea.PumpAreaUID = "{A}";
            pArea.PumpAreaName = "一区(新)";
            // Seam "3" now holds two logs of {A}: the constructor's and the one added above. Both
            // take the new name.
            Assert.True(pArea.UpDatePumpAreaName());
            Assert.Equal(2L, TestDatabase.Value("Select Count(*) From GASPRD_PUMPLOG Where PumpAreaName='一区(新)' And CoalSeamCode='3'"));
            Assert.Equal("一区", TestDatabase.Value("Select PumpAreaName From GASPRD_PUMPLOG Where CoalSeamCode='4'"));
            // Deleting by RID removes the Qc 13 row, which leaves one seam "3" log of {A}.
            pChangedLog.Delete1RecordFromDBByRID();
            Assert.Equal(1L, TestDatabase.Value("Select Count(*) From GASPRD_PUMPLOG Where PumpAreaUID='{A}' And CoalSeamCode='3'"));
            Assert.True(pArea.DeleteRecordFromDB());
            // The ordered subquery makes Group_Concat list rows in RID order. What remains is 二区's
            // constructor log and the seam "4" row.
            Assert.Equal("{B}|3,{A}|4", TestDatabase.Value("Select Group_Concat(PumpAreaUID || '|' || CoalSeamCode) From (Select * From GASPRD_PUMPLOG Order By RID)"));
        }

        [Fact]
        public void ALogRowFillsTheEditorItemByItemAndNewOrChangedLogsAreSavedUnderTheArea()
        {
            InDialog("抽放区域及抽放日志...", (pMapMain, pForm) =>
            {
                DataGridView dgvLog = Find<DataGridView>(pForm, "dgvPumpLog");
                AxPropertyGrid prgLog = Find<AxPropertyGrid>(pForm, "prgPumpLogInfo");
                ClickRow(Find<DataGridView>(pForm, "dgvPumpAreaInfo"), 0);
                // Clicking area row 0 (一区) lists its logs, and clicking log row 0 loads that log
                // into prgLog.
                ClickRow(dgvLog, 0);
                Assert.Equal("一区", prgLog.FindItem("抽放区域名称").Value);
                Assert.Equal(new DateTime(2024, 1, 1), prgLog.FindItem("抽放开始时间").Value);
                // 25 is the T1 value that the constructor stored for 一区's log.
                Assert.Equal(25.0, prgLog.FindItem("管路中的温度").Value);
                Assert.Equal(new DateTime(2024, 2, 1, 8, 0, 0), prgLog.FindItem("记录时间").Value);

                prgLog.FindItem("抽放混合量").Value = 11.0;
                // AnswerMessageBoxes clicks OK on each message box and returns their texts.
                // Exactly one success message is expected.
                Assert.Equal(new[] { "保存成功！" }, AnswerMessageBoxes(() => Press(pForm, "tsbSavePumpLogInfo")));
                Assert.Equal(11.0, TestDatabase.Value("Select Qc From GASPRD_PUMPLOG Where PumpAreaUID='{A}'"));

                Press(pForm, "tsbCreatePumpLog");
                // A new log starts with a T0 of 30 before anything is typed.
                Assert.Equal(30.0, prgLog.FindItem("标准状况下的温度").Value);
                prgLog.FindItem("抽放混合量").Value = 6.5;
                Assert.Equal(new[] { "保存成功！" }, AnswerMessageBoxes(() => Press(pForm, "tsbSavePumpLogInfo")));
                // After the save, the grid lists both of 一区's logs and selects the new one, and
                // the editor keeps its values.
                Assert.Equal(2, dgvLog.Rows.Count);
                Assert.True(dgvLog.Rows[1].Selected);
                Assert.Equal(6.5, prgLog.FindItem("抽放混合量").Value);
                // The new row is stored under the selected area's UID, name and seam.
                Assert.Equal(30.0, TestDatabase.Value("Select T0 From GASPRD_PUMPLOG Where Qc=6.5 And PumpAreaUID='{A}' And PumpAreaName='一区' And CoalSeamCode='3'"));
                // Any 操作提示 windows still open are closed before InDialog closes the dialog.
                foreach (Form pTips in Application.OpenForms.Cast<Form>().Where(f => f.Text == "操作提示").ToArray()) pTips.Close();
            });
        }

        [Fact]
        public void EachGridsHeaderItemChoosesColumnsAndItsQueryItemFiltersRows()
        {
            InDialog("抽放区域及抽放日志...", (pMapMain, pForm) =>
            {
                DataGridView dgvArea = Find<DataGridView>(pForm, "dgvPumpAreaInfo");
                DataGridView dgvLog = Find<DataGridView>(pForm, "dgvPumpLog");
                // An area row is selected before the columns are chosen.
                ClickRow(dgvArea, 0);
                HideColumn(pForm, "tsmFieldPumpArea", "煤的密度");
                HideColumn(pForm, "tsmFieldPumpLog", "记录时间");
                Assert.False(dgvArea.Columns["煤的密度"].Visible);
                Assert.True(dgvArea.Columns["煤层厚度"].Visible);
                Assert.False(dgvLog.Columns["记录时间"].Visible);
                Assert.True(dgvLog.Columns["抽放混合量"].Visible);

                // 一区's log (Qc 10) is not under 5; the areas keep only 二区
                FilterRows(pForm, "tsmFilterPumpLog", "抽放混合量", 4, "5");
                Assert.Equal(0, dgvLog.Rows.Count);
                Assert.Equal(2, dgvArea.Rows.Count);
                // Operator 0 with the exact name keeps only 二区 in the area grid.
                FilterRows(pForm, "tsmFilterPumpArea", "名称", 0, "二区");
                Assert.Equal(new object[] { "二区" }, dgvArea.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["名称"].Value));
            });
        }

        [Fact]
        public void TypedAreaAttributesAreStoredInTheFieldTypesAndABadNumberStoresNothing()
        {
            // No window is opened here. The seam's layers are loaded directly, and the drainage
            // layer is taken from the dictionary that fills.
            MapLayersRefrence.OpenCoalSeamLayers("3");
            IFeatureLayer pLayer = MapLayersRefrence.DicPumpAreaFeatureLayer["3"];
            LayerFilterFiledInfoManager pManager = new LayerFilterFiledInfoManager(new List<string> { "NAME", "COALSEAMTHICKNESS", "COALDENSITY" });
            pManager.InitManagerBase(pLayer);
            using (AxPropertyGrid prgArea = new AxPropertyGrid())
            {
                pManager.LoadFieldInfoToFeaturePropGrid(prgArea, "抽放区域属性");
                prgArea.FindItem("名称").Value = "三区";
                prgArea.FindItem("煤层厚度").Value = "2.5";
                // "1,4x" is not a number, so InsertNewFeatureFieldValue returns null and the area
                // table keeps its two rows.
                prgArea.FindItem("煤的密度").Value = "1,4x";
                IWorkspaceEdit pWorkspaceEdit = (IWorkspaceEdit)SdeGDBManager.Instance.CurSdeWorkspace;
                // Feature 1's shape (一区's square) is reused as the new feature's geometry.
                IGeometry pShape = pLayer.FeatureClass.GetFeature(1).ShapeCopy;
                Assert.Null(pManager.InsertNewFeatureFieldValue(pWorkspaceEdit, prgArea, pLayer, pShape));
                Assert.Equal(2L, TestDatabase.Value("Select Count(*) From EL_CB02PumpArea_3"));

                prgArea.FindItem("煤的密度").Value = "1.45";
                IFeature pFeature = pManager.InsertNewFeatureFieldValue(pWorkspaceEdit, prgArea, pLayer, pShape);
                Assert.NotNull(pFeature);
                // (Mono.Data.Sqlite reads a REAL column as a float)
                Assert.Equal(2.5, Convert.ToDouble(TestDatabase.Value("Select COALSEAMTHICKNESS From EL_CB02PumpArea_3 Where NAME='三区'")), 6);
                Assert.Equal(1.45, Convert.ToDouble(TestDatabase.Value("Select COALDENSITY From EL_CB02PumpArea_3 Where NAME='三区'")), 6);
                // The insert also fills in a GlobalID for the new area.
                Assert.NotNull(TestDatabase.Value("Select GlobalID From EL_CB02PumpArea_3 Where NAME='三区'"));
            }
        }

        [Fact]
        public void ADeletedAreaLeavesTheListAndItsTableWithItsFeatureAndOnlyItsLogs()
        {
            InDialog("抽放区域及抽放日志...", (pMapMain, pForm) =>
            {
                DataGridView dgvArea = Find<DataGridView>(pForm, "dgvPumpAreaInfo");
                ClickRow(dgvArea, 0);
                // The confirmation is answered with Yes. The last message shown is the success
                // text.
                List<string> lstMessages = AnswerMessageBoxes(() => Press(pForm, "tsbDeletePumpArea"), DialogResult.Yes);
                Assert.Equal("删除成功！", lstMessages.Last());
                Assert.Equal(new object[] { "二区" }, dgvArea.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                // Both the grid rows and the bound DataTable's view must drop 一区.
                Assert.Equal(new object[] { "二区" }, ((DataTable)dgvArea.DataSource).DefaultView.Cast<DataRowView>().Select(r => r[0]));
                Assert.Equal("{B}", TestDatabase.Value("Select Group_Concat(GlobalID) From EL_CB02PumpArea_3"));
                // 一区's feature and its log are gone, and 二区's feature and log remain.
                Assert.Equal("{B}", TestDatabase.Value("Select Group_Concat(PumpAreaUID) From GASPRD_PUMPLOG"));
            });
        }
    }
}
