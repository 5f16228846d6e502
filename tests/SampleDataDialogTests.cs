/*
 * Tests the sample-data dialogs end to end. Each fact opens the main window and one dialog from
 * the 数据 menu through InDialog, drives its toolbar, property grid and map with the TestUi helpers,
 * and then checks both the dialog's grid and the rows written to the database. The constructor
 * rebuilds and seeds the database for every fact, so facts share no data and run in any order. The
 * helpers below locate the grid and property grid by control name. They also read stored values
 * back, including symbol rows, which are joined to their points through GlobalID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxXtremePropertyGrid;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using IXVOTEC.MSRP.GGMS.GAPClient;
using IXVOTEC.MSRP.GGMS.GGMSSupport;
using Xunit;
using static GAPClient.Tests.TestUi;

namespace GAPClient.Tests
{
    /// <summary>
    /// The sample-data dialogs of the main window's 数据 menu (coal samples, gas-pressure bores, outburst points,
    /// exploration bores, and the related-coal-sample chooser), driven through their toolbars, property grids and
    /// the map on a fresh database (seam "3"): the mine border is the square 0–1000; coal samples 煤样1 (200,200,
    /// reliable, with its symbol) and 煤样2 (600,300, reliability 2); pressure bore P1 (500,700, with its symbol);
    /// exploration bores ZK1 (800,800, type 2) and ZK0 (100,900, type 1); no outburst points.
    /// </summary>
    public class SampleDataDialogTests
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so each fact starts from exactly this data.
        /// </summary>
        public SampleDataDialogTests()
        {
            // Create must run first because every insert below needs the freshly made tables.
            TestDatabase.Create();
            TestDatabase.Execute("Insert Into MineBorder_3 (SHAPE) Values ('POLYGON Z ((0 0 0, 1000 0 0, 1000 1000 0, 0 1000 0, 0 0 0))')");
            // 煤样2 leaves CH4A, CH4B, DELTAP and LOOSEFIRM null and has reliability 2, so it starts
            // without a symbol. The save test relies on that when it raises the reliability to 1.
            TestDatabase.Execute("Insert Into CoalSample_3 (SHAPE,NAME,COALTHICK,CH4A,CH4B,DELTAP,LOOSEFIRM,RELIABILITY,DATATYPE,GlobalID) Values "
                + "('POINT Z (200 200 0)','煤样1',3.2,30.5,1.2,12,0.4,1,1,'{G1}'), ('POINT Z (600 300 0)','煤样2',2.8,null,null,null,null,2,1,'{G2}')");
            TestDatabase.Execute("Insert Into PressureBore_3 (SHAPE,NAME,CH4PRESSURE,ELEVATION,RELIABILITY,GlobalID) Values ('POINT Z (500 700 0)','P1',0.8,-450,1,'{G3}')");
            // ZK0 has DATATYPE 1, so the exploration-bore dialog lists only ZK1, which has type 2.
            TestDatabase.Execute("Insert Into GeologicBoreSampleData_3 (SHAPE,NAME,DATATYPE,GlobalID) Values ('POINT Z (800 800 0)','ZK1',2,'{G4}'), ('POINT Z (100 900 0)','ZK0',1,'{G5}')");
            // Only these two symbol rows exist at the start, linked by GlobalID: class 1 for 煤样1
            // and class 0 for P1. The later Count(*) checks (1 left after deleting 煤样1, 2 after
            // the outburst point is gone) depend on this number.
            TestDatabase.Execute("Insert Into GGMSSymbol_3 (RelateFeatureUID,AnnotationClassID) Values ('{G1}',1), ('{G3}',0)");
        }

        #region driving the dialogs

        /// <summary>The annotation classes ("a,b") of the symbols linked to the layer's point with the name; "" for none.</summary>
        private static string Symbols(string strLayer, string strName)
        {
            // Group_Concat yields NULL when no row matches, and Coalesce turns that into "". Only
            // rows with an ELEMENT are counted here, while the Count(*) checks elsewhere count
            // every row. For example, a point with symbol rows of class 1 and 0 gives "1,0" in row
            // order. The name must match exactly one point, or the subquery compares against a
            // single arbitrary GlobalID.
            return (string)TestDatabase.Scalar("Select Coalesce(Group_Concat(AnnotationClassID), '') From GGMSSymbol_3 Where ELEMENT Is Not Null And "
                + "RelateFeatureUID=(Select GlobalID From " + strLayer + " Where NAME='" + strName + "')");
        }

        private static DataGridView Grid(Form pForm)
        {
            return Find<DataGridView>(pForm, "grdFeatureBasicParameter");
        }

        private static AxPropertyGrid PropertyGrid(Form pForm)
        {
            return Find<AxPropertyGrid>(pForm, "propFeatureBasicParameter");
        }

        /// <summary>
        /// Returns the value as the grid holds it. Text typed in comes back as a string (for
        /// example "2.8"), while X and Y taken from the shape come back as doubles (for example
        /// 600.0).
        /// </summary>
        private static object Item(Form pForm, string strCaption)
        {
            return PropertyGrid(pForm).FindItem(strCaption).Value;
        }

        /// <summary>Enters values into the property grid: caption, value, caption, value...</summary>
        private static void Enter(Form pForm, params object[] arrCaptionsAndValues)
        {
            // The array is walked two entries at a time. An odd count would read past the end at
            // the last caption. Items are set in the given order, which matters when one entry
            // such as 可靠性 affects how the save behaves.
            for (int i = 0; i < arrCaptionsAndValues.Length; i += 2)
            {
                PropertyGrid(pForm).FindItem((string)arrCaptionsAndValues[i]).Value = arrCaptionsAndValues[i + 1];
            }
        }

        /// <summary>Clicks the row whose first cell holds the text.</summary>
        private static void ClickRow(Form pForm, string strFirstCell)
        {
            DataGridView grd = Grid(pForm);
            // Single throws if no row, or more than one row, has that first cell, so names must be
            // unique among the rows shown.
            TestUi.ClickRow(grd, grd.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == strFirstCell).Index);
        }

        private static List<string> FirstCells(Form pForm)
        {
            // Gives the names in display order, so sorting and filtering in the dialog show up
            // here.
            return Grid(pForm).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToList();
        }

        /// <summary>A stored REAL as SQLite writes it (Mono.Data.Sqlite would read it as a float).</summary>
        private static double Number(string strSql)
        {
            // Casting to text lets SQLite print the stored REAL itself. Parsing that with the
            // invariant culture turns "2.95" into exactly 2.95, rather than the nearby float value
            // 2.9500000476837158.
            return double.Parse((string)TestDatabase.Scalar("Select Cast((" + strSql + ") As Text)"), System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion

        #region coal samples

        [Fact]
        public void CoalSampleDialogListsTheLayersPointsWithTheirValues()
        {
            InDialog("煤样数据...", (pMapMain, pForm) =>
            {
                DataGridView grd = Grid(pForm);
                // Rows appear in the stored order of the two seeded samples.
                Assert.Equal(new[] { "煤样1", "煤样2" }, FirstCells(pForm));
                Assert.Equal("3.2", grd.Rows[0].Cells["煤层厚度"].FormattedValue);
                Assert.Equal("1.2", grd.Rows[0].Cells["兰氏压力"].FormattedValue);
                // the column holding the feature stays hidden once the dialog is shown (and rebound)
                Assert.False(grd.Columns["图元"].Visible);

                // Clicking a row loads it into the property grid. The thickness comes back as the
                // text "2.8", and X and Y come back as numbers read from the point.
                ClickRow(pForm, "煤样2");
                Assert.Equal("2.8", Item(pForm, "煤层厚度"));
                Assert.Equal(600.0, Item(pForm, "X"));
                Assert.Equal(300.0, Item(pForm, "Y"));
            });
        }

        [Fact]
        public void NewCoalSamplePickedOnTheMapIsStoredWithItsAttributesAndSymbol()
        {
            InDialog("煤样数据...", (pMapMain, pForm) =>
            {
                Press(pForm, "新建");
                Enter(pForm, "名称", "煤样3", "煤层厚度", "4.5", "兰氏体积", "25.3", "兰氏压力", "0.9", "可靠性", "1");
                // 图选 puts the dialog into map-picking mode. The next map click supplies the new
                // point's X and Y.
                PressItemButton(PropertyGrid(pForm), "图选...");
                ClickMap(pMapMain, 700, 450);
                double dblX = (double)Item(pForm, "X");
                // The picked coordinates only need to fall within five units of the click, because
                // they come from a screen position.
                Assert.InRange(dblX, 695, 705);
                Assert.InRange((double)Item(pForm, "Y"), 445, 455);
                // AnswerMessageBoxes closes each message box raised by the action and returns
                // their texts in order. Here the only one is the save confirmation.
                Assert.Equal(new[] { "保存成功！" }, AnswerMessageBoxes(() => Press(pForm, "保存")));

                Assert.Equal(new[] { "煤样1", "煤样2", "煤样3" }, FirstCells(pForm));
                Assert.Equal(4.5, Number("Select COALTHICK From CoalSample_3 Where NAME='煤样3'"));
                Assert.Equal(0.9, Number("Select CH4B From CoalSample_3 Where NAME='煤样3'"));
                // the default temperatures, and the coal-sample data type the related-sample chooser lists
                Assert.Equal(25.0, Number("Select T From CoalSample_3 Where NAME='煤样3'"));
                Assert.Equal(30.0, Number("Select TS From CoalSample_3 Where NAME='煤样3'"));
                Assert.Equal(1L, TestDatabase.Value("Select DATATYPE From CoalSample_3 Where NAME='煤样3'"));
                string strShape = (string)TestDatabase.Value("Select SHAPE From CoalSample_3 Where NAME='煤样3'");
                // The stored X must match the picked X exactly in round-trip format. Replace
                // brings the "Z(" spacing into line with the expected "POINT Z (" form.
                Assert.StartsWith("POINT Z (" + dblX.ToString("R", System.Globalization.CultureInfo.InvariantCulture) + " ", strShape.Replace("Z(", "Z ("));
                Assert.EndsWith(" 0)", strShape);
                // Reliability 1 makes the save draw a class-1 symbol with an element.
                Assert.Equal("1", Symbols("CoalSample_3", "煤样3"));
            });
        }

        [Fact]
        public void ChangedCoalSampleIsSavedAndGetsItsSymbolOnceReliable()
        {
            InDialog("煤样数据...", (pMapMain, pForm) =>
            {
                ClickRow(pForm, "煤样2");
                Enter(pForm, "煤层厚度", "2.95", "坚固性系数", "0.55", "可靠性", "1");
                Assert.Equal(new[] { "保存成功！" }, AnswerMessageBoxes(() => Press(pForm, "保存")));
                Assert.Equal(2.95, Number("Select COALTHICK From CoalSample_3 Where GlobalID='{G2}'"));
                Assert.Equal(0.55, Number("Select LOOSEFIRM From CoalSample_3 Where GlobalID='{G2}'"));
                // Nothing was picked on the map, so the shape keeps the seeded point.
                Assert.Equal("POINT Z (600 300 0)", ((string)TestDatabase.Value("Select SHAPE From CoalSample_3 Where GlobalID='{G2}'")).Replace("Z(", "Z ("));
                Assert.Equal("1", Symbols("CoalSample_3", "煤样2"));
                // Row 1 is 煤样2. The grid shows the saved value without the dialog being reopened.
                Assert.Equal("2.95", Grid(pForm).Rows[1].Cells["煤层厚度"].Value);
            });
        }

        [Fact]
        public void DeletedCoalSampleTakesItsSymbolAndRowAlong()
        {
            InDialog("煤样数据...", (pMapMain, pForm) =>
            {
                ClickRow(pForm, "煤样1");
                // Deleting raises two boxes, the irreversible-delete confirmation and then the
                // success notice, and both are answered.
                Assert.Equal(new[] { "此删除操作是不可逆的！确认删除吗？", "删除成功！" }, AnswerMessageBoxes(() => Press(pForm, "删除")));
                Assert.Equal(0L, TestDatabase.Value("Select Count(*) From CoalSample_3 Where GlobalID='{G1}'"));
                Assert.Equal(0L, TestDatabase.Value("Select Count(*) From GGMSSymbol_3 Where RelateFeatureUID='{G1}'"));
                // Only P1's seeded symbol is left once 煤样1's symbol row goes along with it.
                Assert.Equal(1L, TestDatabase.Value("Select Count(*) From GGMSSymbol_3"));
                Assert.Equal(new[] { "煤样2" }, FirstCells(pForm));
                // After the delete, the property grid moves on to the remaining row.
                Assert.Equal("煤样2", Item(pForm, "名称"));
            });
        }

        [Fact]
        public void CancelDropsTheNewRecordAndShowsTheSelectedOneAgain()
        {
            InDialog("煤样数据...", (pMapMain, pForm) =>
            {
                ClickRow(pForm, "煤样2");
                Press(pForm, "新建");
                // X and Y are entered as doubles, the type the grid holds for coordinates.
                Enter(pForm, "名称", "不存", "X", 10.0, "Y", 20.0);
                Press(pForm, "取消");
                Assert.Equal("煤样2", Item(pForm, "名称"));
                Assert.Equal(600.0, Item(pForm, "X"));
                // Cancelling wrote nothing, so the two seeded samples are still the only ones
                // stored.
                Assert.Equal(2L, TestDatabase.Value("Select Count(*) From CoalSample_3"));
            });
        }

        [Fact]
        public void LocateCentresTheMapOnTheSample()
        {
            InDialog("煤样数据...", (pMapMain, pForm) =>
            {
                ClickRow(pForm, "煤样2");
                // with the map window hidden, answering Yes opens it
                pMapMain.Hide();
                AnswerMessageBoxes(() => Press(pForm, "定位到图元"), DialogResult.Yes);
                Assert.True(pMapMain.Visible);
                IEnvelope pExtent = pMapMain.EditorBus.CurEditMapCtrl.ActiveView.Extent;
                // The view is centred on 煤样2 at (600,300) to six decimal places, with a height of
                // 200 to 201 units.
                Assert.Equal(600, (pExtent.XMin + pExtent.XMax) / 2, 6);
                Assert.Equal(300, (pExtent.YMin + pExtent.YMax) / 2, 6);
                Assert.InRange(pExtent.Height, 200, 201);
            });
        }

        #endregion

        #region grid tools (the same in every sample-data dialog)

        [Fact]
        public void FilterListsTheMatchingSamplesUntilAllAreShownAgain()
        {
            InDialog("煤样数据...", (pMapMain, pForm) =>
            {
                // DriveModal runs the action, waits for a form that matches the predicate, and
                // then hands that form to the callback.
                DriveModal(() => Press(pForm, "查询"), f => f.Text == "查询", pDialog =>
                {
                    ComboBox cboField = Find<ComboBox>(pDialog, "cboField");
                    Assert.DoesNotContain("图元", cboField.Items.Cast<string>());
                    cboField.SelectedItem = "煤层厚度";
                    // With operator index 2 and value 3, 煤样1 (thickness 3.2) passes and 煤样2 (2.8)
                    // does not.
                    Find<ComboBox>(pDialog, "cboOperator").SelectedIndex = 2;
                    Find<Control>(pDialog, "txtValue").Text = "3";
                    Find<Button>(pDialog, "btnOK").PerformClick();
                });
                Assert.Equal(new[] { "煤样1" }, FirstCells(pForm));
                ClickRow(pForm, "煤样1");
                Assert.Equal("煤样1", Item(pForm, "名称"));

                // btnShowAll clears the filter and lists every sample again.
                DriveModal(() => Press(pForm, "查询"), f => f.Text == "查询", pDialog => Find<Button>(pDialog, "btnShowAll").PerformClick());
                Assert.Equal(new[] { "煤样1", "煤样2" }, FirstCells(pForm));
            });
        }

        [Fact]
        public void ColumnChoiceHidesTheUncheckedColumns()
        {
            InDialog("煤样数据...", (pMapMain, pForm) =>
            {
                DriveModal(() => Press(pForm, "表头"), f => f.Text == "选择显示列", pDialog =>
                {
                    CheckedListBox clbColumns = Find<CheckedListBox>(pDialog, "clbColumns");
                    // The dialog offers 18 columns and leaves out the hidden feature column.
                    Assert.Equal(18, clbColumns.Items.Count);
                    Assert.DoesNotContain("图元", clbColumns.Items.Cast<string>());
                    clbColumns.SetItemChecked(clbColumns.Items.IndexOf("钻孔倾角"), false);
                    Find<Button>(pDialog, "btnOK").PerformClick();
                });
                // Only the unchecked column is hidden; the others stay visible.
                Assert.False(Grid(pForm).Columns["钻孔倾角"].Visible);
                Assert.True(Grid(pForm).Columns["煤层厚度"].Visible);
            });
        }

        [Fact]
        public void PrintPreviewShowsTheGridOnAPage()
        {
            InDialog("煤样数据...", (pMapMain, pForm) =>
            {
                int nPages = -1;
                DriveModal(() => Press(pForm, "打印预览"), f => f.Text == "煤样点 - 打印预览", pDialog =>
                {
                    // Counts the PictureBox children of the preview's first control and expects a
                    // single page for two rows.
                    nPages = pDialog.Controls[0].Controls.OfType<PictureBox>().Count();
                    pDialog.Close();
                });
                Assert.Equal(1, nPages);
            });
        }

        [Fact]
        public void ExportWritesTheShownColumnsAndRowsToCsv()
        {
            // The old file is deleted first so that a stale export cannot pass the checks below.
            string strFile = Path.Combine(Path.GetTempPath(), "SampleDataDialogTests.csv");
            if (File.Exists(strFile)) File.Delete(strFile);
            InDialog("煤样数据...", (pMapMain, pForm) =>
            {
                // AnswerMessageBoxes wraps the whole modal so it also catches the success notice
                // shown when the export ends.
                List<string> lstMessages = AnswerMessageBoxes(() => DriveModal(() => Press(pForm, "导出"), f => f.Text == "导出煤样点", pDialog =>
                {
                    List<Control> lstControls = new List<Control>();
                    // The file box is nested inside containers, so the dialog's control tree is
                    // searched breadth first for the combo box that shows the default name.
                    for (Queue<Control> q = new Queue<Control>(new Control[] { pDialog }); q.Count > 0;)
                    {
                        Control c = q.Dequeue();
                        lstControls.Add(c);
                        foreach (Control pChild in c.Controls) q.Enqueue(pChild);
                    }
                    lstControls.OfType<ComboBox>().Single(c => c.Text == "煤样点.csv").Text = strFile;
                    ((Button)pDialog.AcceptButton).PerformClick();
                }));
                Assert.Equal(new[] { "导出成功!" }, lstMessages);
            });
            // The file is read after InDialog returns. It holds one header line and one line per
            // shown row.
            string[] strLines = File.ReadAllLines(strFile);
            Assert.Equal(3, strLines.Length);
            Assert.StartsWith("名称,钻孔倾角,煤层厚度,", strLines[0]);
            Assert.EndsWith(",记录日期,可靠性", strLines[0]);
            // The empty 钻孔倾角 column produces the empty field between the name and the thickness.
            Assert.StartsWith("煤样1,,3.2,", strLines[1]);
            Assert.StartsWith("煤样2,,2.8,", strLines[2]);
        }

        [Fact]
        public void CalculatorMenuGivesThePorosityFromTheDensities()
        {
            InDialog("煤样数据...", (pMapMain, pForm) =>
            {
                string strPorosity = "";
                DriveModal(() => Press(pForm, "孔隙率,视密度,真密度互算"), f => f.Text == "孔隙率,视密度,真密度互算", pDialog =>
                {
                    Find<Control>(pDialog, "txtARD").Text = "1.30";
                    Find<Control>(pDialog, "txtTRD").Text = "1.45";
                    Find<Button>(pDialog, "btnCalculate").PerformClick();
                    strPorosity = Find<Control>(pDialog, "txtPorosity").Text;
                    pDialog.Close();
                });
                // (1.45 − 1.30) / 1.45 × 100
                Assert.Equal(10.3448, double.Parse(strPorosity), 4);
            });
        }

        #endregion

        #region gas-pressure bores and the related coal samples

        [Fact]
        public void PressureBoreIsSavedAtTheSnappedPointWithItsRelatedCoalSamplesAndSymbol()
        {
            InDialog("瓦斯压力钻孔数据...", (pMapMain, pForm) =>
            {
                Press(pForm, "新建");
                Enter(pForm, "名称", "P2", "煤层瓦斯压力", "1.35", "标高", "-520.5", "可靠性", "1");
                PressItemButton(PropertyGrid(pForm), "图选...");
                // a click a few units off 煤样1 snaps to it
                ClickMap(pMapMain, 203, 202);
                Assert.Equal(200.0, Item(pForm, "X"));
                Assert.Equal(200.0, Item(pForm, "Y"));

                List<string> lstListed = null;
                // The item button opens the related-sample chooser, which lists both coal samples.
                // Pressing 关联 on 煤样2 adds it to the bore's relations.
                DriveModal(() => PressItemButton(PropertyGrid(pForm), "测压钻孔关联的煤样"), f => f is frmRelatedCoalSampleManageData, pDialog =>
                {
                    lstListed = FirstCells(pDialog);
                    ClickRow(pDialog, "煤样2");
                    Press(pDialog, "关联");
                    pDialog.Close();
                });
                Assert.Equal(new[] { "煤样1", "煤样2" }, lstListed);
                // The property holds the related sample's OBJECTID as text, and the same text is
                // stored in RELATECOALSAMPLE.
                string strRelated = TestDatabase.Value("Select OBJECTID From CoalSample_3 Where GlobalID='{G2}'").ToString();
                Assert.Equal(strRelated, Item(pForm, "测压钻孔关联的煤样"));

                Assert.Equal(new[] { "保存成功！" }, AnswerMessageBoxes(() => Press(pForm, "保存")));
                Assert.Equal(1.35, Number("Select CH4PRESSURE From PressureBore_3 Where NAME='P2'"));
                Assert.Equal(-520.5, Number("Select ELEVATION From PressureBore_3 Where NAME='P2'"));
                Assert.Equal(strRelated, TestDatabase.Value("Select RELATECOALSAMPLE From PressureBore_3 Where NAME='P2'"));
                Assert.Equal("POINT Z (200 200 0)", ((string)TestDatabase.Value("Select SHAPE From PressureBore_3 Where NAME='P2'")).Replace("Z(", "Z ("));
                // A reliable pressure bore gets a class-0 symbol.
                Assert.Equal("0", Symbols("PressureBore_3", "P2"));
            });
        }

        [Fact]
        public void DeletedPressureBoreTakesItsSymbolAlong()
        {
            InDialog("瓦斯压力钻孔数据...", (pMapMain, pForm) =>
            {
                ClickRow(pForm, "P1");
                Assert.Equal(new[] { "此删除操作是不可逆的！确认删除吗？", "删除成功！" }, AnswerMessageBoxes(() => Press(pForm, "删除")));
                // P1 was the only bore, so the table is left empty.
                Assert.Equal(0L, TestDatabase.Value("Select Count(*) From PressureBore_3"));
                Assert.Equal(0L, TestDatabase.Value("Select Count(*) From GGMSSymbol_3 Where RelateFeatureUID='{G3}'"));
                Assert.Empty(FirstCells(pForm));
            });
        }

        [Fact]
        public void RelatedCoalSamplesStayChosenThroughSortingAndFiltering()
        {
            // This fact opens the main window itself so it can call ShowForm directly. The using
            // block closes the window at the end.
            using (frmGGMSMapMain pMapMain = OpenMainWindow())
            {
                int nOID1 = Convert.ToInt32(TestDatabase.Value("Select OBJECTID From CoalSample_3 Where GlobalID='{G1}'"));
                int nOID2 = Convert.ToInt32(TestDatabase.Value("Select OBJECTID From CoalSample_3 Where GlobalID='{G2}'"));
                List<int> lstRelated = null;
                // ShowForm starts with 煤样1 already chosen and returns the list of chosen OBJECTIDs
                // once the dialog closes.
                DriveModal(() => lstRelated = frmRelatedCoalSampleManageData.ShowForm(pMapMain.EditorBus.CurEditMapCtrl, MapLayersRefrence.DicCoalSampleFeatureLayer["3"], new List<int> { nOID1 }, pMapMain),
                    f => f is frmRelatedCoalSampleManageData, pDialog =>
                    {
                        DataGridView grd = Grid(pDialog);
                        // Sorting descending and then filtering checks that the choice follows the
                        // row's sample rather than the row's position in the grid.
                        grd.Sort(grd.Columns["名称"], System.ComponentModel.ListSortDirection.Descending);
                        DriveModal(() => Press(pDialog, "查询"), f => f.Text == "查询", pFilter =>
                        {
                            Find<Control>(pFilter, "txtValue").Text = "煤样2";
                            Find<Button>(pFilter, "btnOK").PerformClick();
                        });
                        Assert.Equal(new[] { "煤样2" }, FirstCells(pDialog));
                        ClickRow(pDialog, "煤样2");
                        Press(pDialog, "关联");
                        DriveModal(() => Press(pDialog, "查询"), f => f.Text == "查询", pFilter => Find<Button>(pFilter, "btnShowAll").PerformClick());
                        // Showing all rows again keeps the descending sort.
                        Assert.Equal(new[] { "煤样2", "煤样1" }, FirstCells(pDialog));
                        pDialog.Close();
                    });
                // Both the earlier choice and the new one are returned. The list is sorted because
                // its order is not fixed.
                Assert.Equal(new[] { nOID1, nOID2 }, lstRelated.OrderBy(n => n));
            }
        }

        #endregion

        #region outburst points and exploration bores

        [Fact]
        public void OutburstPointIsSavedWithItsSymbolOnAnEmptyLayer()
        {
            InDialog("突出点数据...", (pMapMain, pForm) =>
            {
                // On the empty layer, 新建 followed by 取消 leaves the dialog ready to take a new
                // point. The values entered next are saved as a new record.
                Press(pForm, "新建");
                Press(pForm, "取消");
                Enter(pForm, "名称", "突2", "突出煤量", "120", "涌出瓦斯量", "15000", "发生日期", new DateTime(2010, 3, 4));
                PressItemButton(PropertyGrid(pForm), "图选...");
                ClickMap(pMapMain, 420, 310);
                Assert.Equal(new[] { "保存成功！" }, AnswerMessageBoxes(() => Press(pForm, "保存")));
                // The second save updates the same record rather than adding one, since the grid
                // still lists only 突2.
                Enter(pForm, "突出煤量", "130");
                Assert.Equal(new[] { "保存成功！" }, AnswerMessageBoxes(() => Press(pForm, "保存")));

                Assert.Equal(new[] { "突2" }, FirstCells(pForm));
                Assert.Equal(130.0, Number("Select COALTUN From ObrtAcidPoint_3"));
                Assert.Equal(15000.0, Number("Select GASPUSH From ObrtAcidPoint_3"));
                Assert.Equal(new DateTime(2010, 3, 4), Convert.ToDateTime(TestDatabase.Value("Select OCUDATE From ObrtAcidPoint_3")));
                // An outburst point gets a class-3 symbol.
                Assert.Equal("3", Symbols("ObrtAcidPoint_3", "突2"));

                Assert.Equal(new[] { "此删除操作是不可逆的！确认删除吗？", "删除成功！" }, AnswerMessageBoxes(() => Press(pForm, "删除")));
                Assert.Equal(0L, TestDatabase.Value("Select Count(*) From ObrtAcidPoint_3"));
                // Deleting the point removes its symbol, leaving the two seeded rows.
                Assert.Equal(2L, TestDatabase.Value("Select Count(*) From GGMSSymbol_3"));
            });
        }

        [Fact]
        public void ExplorationBoreIsSavedAsExplorationDataAndListedAgain()
        {
            InDialog("地质钻孔数据...", (pMapMain, pForm) =>
            {
                Assert.Equal(new[] { "ZK1" }, FirstCells(pForm));
                Press(pForm, "新建");
                // A new record starts with the exploration data type. This is stored as DATATYPE
                // 2, so it matches the dialog's filter and is listed after the save.
                Assert.Equal("地堪钻孔采样数据", Item(pForm, "数据类型"));
                Enter(pForm, "名称", "ZK2", "标高", "135.5", "煤层厚度", "2.4");
                PressItemButton(PropertyGrid(pForm), "图选...");
                ClickMap(pMapMain, 300, 650);
                Assert.InRange((double)Item(pForm, "X"), 295, 305);
                Press(pForm, "保存");
                Assert.Equal(new[] { "ZK1", "ZK2" }, FirstCells(pForm));
                Assert.Equal(2L, TestDatabase.Value("Select DATATYPE From GeologicBoreSampleData_3 Where NAME='ZK2'"));
                // The save stamps the current Windows user name into USERID.
                Assert.Equal(Environment.UserName, TestDatabase.Value("Select USERID From GeologicBoreSampleData_3 Where NAME='ZK2'"));
                Assert.Equal(135.5, Number("Select ELEVATION From GeologicBoreSampleData_3 Where NAME='ZK2'"));
                pForm.Close();
                // Reopening loads the rows from the database, so ZK2 is shown as stored and not as
                // left over from the closed dialog.
                Form pReopened = OpenDataDialog(pMapMain, "地质钻孔数据...");
                Assert.Equal(new[] { "ZK1", "ZK2" }, FirstCells(pReopened));
                pReopened.Close();
            });
        }

        [Fact]
        public void ExplorationBoreIsLocatedAndSelectedThenDeleted()
        {
            InDialog("地质钻孔数据...", (pMapMain, pForm) =>
            {
                ClickRow(pForm, "ZK1");
                // The map is visible, so locating asks nothing. It centres the view and selects
                // the bore.
                Press(pForm, "定位到图元");
                IMap pMap = pMapMain.EditorBus.CurEditMapCtrl.Map;
                IEnvelope pExtent = ((IActiveView)pMap).Extent;
                Assert.Equal(800, (pExtent.XMin + pExtent.XMax) / 2, 6);
                Assert.Equal(800, (pExtent.YMin + pExtent.YMax) / 2, 6);
                // CanCopy is true only when the map holds a non-empty feature selection.
                Assert.True(pMap.FeatureSelection.CanCopy());

                Press(pForm, "删除");
                Assert.Equal(0L, TestDatabase.Value("Select Count(*) From GeologicBoreSampleData_3 Where NAME='ZK1'"));
                Assert.Empty(FirstCells(pForm));
            });
        }

        #endregion

        #region symbols

        [Fact]
        public void SymbolsAreDrawnOnlyForReliablePointsOnceEachAndAnEmptyReliabilityIsNoError()
        {
            // No window is opened here; the seam's layers are opened directly, and the symbol
            // methods are called on them.
            MapLayersRefrence.OpenCoalSeamLayers("3");
            IFeatureLayer pSymbolLayer = MapLayersRefrence.DicGGMSSymbolFeatureLayer["3"];
            IFeatureClass pCoalSamples = MapLayersRefrence.DicCoalSampleFeatureLayer["3"].FeatureClass;
            // 煤样4 is inserted with no RELIABILITY, so it checks that a null reliability is
            // accepted without error.
            TestDatabase.Execute("Insert Into CoalSample_3 (SHAPE,NAME,CH4A,GlobalID) Values ('POINT Z (400 400 0)','煤样4',20,'{G6}')");
            // {G1} is drawn twice to check that redrawing does not add a second symbol.
            foreach (string strGlobalID in new[] { "{G1}", "{G1}", "{G2}", "{G6}" })
            {
                IQueryFilter pFilter = new QueryFilterClass();
                pFilter.WhereClause = "GlobalID='" + strGlobalID + "'";
                GGMSSymbolManage.DrawCoalSampleSysmbol(pSymbolLayer, pCoalSamples.Search(pFilter, false).NextFeature());
            }
            // 煤样1 (reliable, drawn twice) has one symbol; 煤样2 (reliability 2) and 煤样4 (none given) have none
            Assert.Equal("1", Symbols("CoalSample_3", "煤样1"));
            Assert.Equal("", Symbols("CoalSample_3", "煤样2") + Symbols("CoalSample_3", "煤样4"));

            IFeature pPressureBore = MapLayersRefrence.DicPressureBoreFeatureLayer["3"].FeatureClass.Search(null, false).NextFeature();
            // The null reliability is stored before drawing, so the draw finds nothing reliable
            // and adds no symbol row for P1.
            pPressureBore.set_Value(pPressureBore.Fields.FindField("RELIABILITY"), DBNull.Value);
            pPressureBore.Store();
            GGMSSymbolManage.DrawPressBoreSysmbol(pSymbolLayer, pPressureBore);
            Assert.Equal(0L, TestDatabase.Value("Select Count(*) From GGMSSymbol_3 Where RelateFeatureUID='{G3}'"));
            GGMSSymbolManage.DrawContentBoreSysmbol(pSymbolLayer, pPressureBore);
            pPressureBore.set_Value(pPressureBore.Fields.FindField("RELIABILITY"), 1);
            // Once the reliability is set back to 1, drawing leaves P1 with exactly one class-0
            // symbol that has an element.
            GGMSSymbolManage.DrawPressBoreSysmbol(pSymbolLayer, pPressureBore);
            Assert.Equal("0", Symbols("PressureBore_3", "P1"));

            // the other bore symbols replace P1's own symbol alone, an empty pressure drawn as ***
            GGMSSymbolManage.DrawPressBoreSysmbol1(pSymbolLayer, pPressureBore);
            pPressureBore.set_Value(pPressureBore.Fields.FindField("CH4PRESSURE"), DBNull.Value);
            GGMSSymbolManage.DrawPressBoreSysmbol2(pSymbolLayer, pPressureBore);
            Assert.Equal(1L, TestDatabase.Value("Select Count(*) From GGMSSymbol_3 Where RelateFeatureUID='{G3}'"));
            Assert.Equal("1", Symbols("CoalSample_3", "煤样1"));

            // each heading face's emission point keeps its own symbol, linked by the face's name
            foreach (string strFace in new[] { "J1", "J2", "J1" })
            {
                DugFaceGasRParaInfo pDugFace = new DugFaceGasRParaInfo("3");
                pDugFace.WorkFaceName = strFace;
                GGMSSymbolManage.DrawGasRushPointSysmbol(pSymbolLayer, pDugFace);
            }
            Assert.Equal("J1,J2", TestDatabase.Value("Select Group_Concat(RelateFeatureUID) From (Select RelateFeatureUID From GGMSSymbol_3 Where AnnotationClassID=4 Order By 1)"));
        }

        #endregion
    }
}
