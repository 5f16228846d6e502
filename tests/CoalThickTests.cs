/*
 * Tests the coal thickness surface built from thickness points. It is driven through the main
 * window's isoline and point dialogs, and directly through GasValuesDirectIsolineBuilder and
 * PointGasValueForecastOperater. Each test gets a fresh database, an empty TIN folder for the seam
 * and the seam's layers opened, so the first build in a test interpolates from the points in the
 * table. Because every point lies on the plane 1 + x/250, expected isolines and point values come
 * straight from that formula. Tests then change the points in the database to show that a loaded
 * or saved surface is reused until it is reloaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using IXVOTEC.MSRP.GGMS.GAPClient;
using IXVOTEC.MSRP.GGMS.GGMSSupport;
using Xunit;
using static GAPClient.Tests.TestUi;

namespace GAPClient.Tests
{
    /// <summary>
    /// Coal thickness (menu 数据 → 点煤层厚度... / 煤层厚度等值线...) on a fresh database (seam "3"): the mine border is
    /// the square 0–1000, a tectonic polygon is the square 400–600, grid space 50, and six thickness points whose
    /// UseThick is 1 + x/250 (1 on the west side, 5 on the east side), so the thickness isolines are north–south
    /// lines at x = 250·(value − 1).
    /// </summary>
    public class CoalThickTests
    {
        /// <summary>Where the program keeps the seam's TINs (BaseDirectory + "Temp\\GasValueDirect\\3", read with this system's separator).</summary>
        private static readonly string m_strTinFolder = (AppDomain.CurrentDomain.BaseDirectory + "Temp\\GasValueDirect\\3").Replace('\\', Path.DirectorySeparatorChar);

        public CoalThickTests()
        {
            TestDatabase.Create();
            // Saved surfaces outlive a test and are read back until reloaded, as the last test
            // shows. Without this delete, a test could read a surface built from an earlier test's
            // points.
            if (Directory.Exists(m_strTinFolder)) Directory.Delete(m_strTinFolder, true);
            TestDatabase.Execute("Insert Into GAP_ParameterSet (CoalSeamCode,AFGridSpace,GFGridSpace) Values ('3',50,50)");
            TestDatabase.Execute("Insert Into MineBorder_3 (SHAPE,NAME) Values ('POLYGON Z ((0 0 0, 1000 0 0, 1000 1000 0, 0 1000 0, 0 0 0))','边界')");
            // The square 400–600 is the only tectonic polygon here. It cuts the isoline x = 500
            // into a south and a north piece, while the lines at x = 250 and 750 pass beside it.
            TestDatabase.Execute("Insert Into TectonicPolygon_3 (SHAPE,NAME) Values ('POLYGON Z ((400 400 0, 600 400 0, 600 600 0, 400 600 0, 400 400 0))','陷落柱')");
            // Four corner points and two inner ones, each on UseThick = 1 + x/250: K5 at x 500
            // gives 3 and K6 at x 250 gives 2. Any linear interpolation over them is therefore
            // that plane.
            TestDatabase.Execute("Insert Into CoalThickPoint_3 (SHAPE,NAME,UseThick) Values ('POINT Z (0 0 0)','K1',1), ('POINT Z (1000 0 0)','K2',5), "
                + "('POINT Z (1000 1000 0)','K3',5), ('POINT Z (0 1000 0)','K4',1), ('POINT Z (500 200 0)','K5',3), ('POINT Z (250 700 0)','K6',2)");
            MapLayersRefrence.OpenCoalSeamLayers("3");
        }

        /// <summary>Every vertex of the value's lines lies on x = dblX, with the value as Z.</summary>
        private static void AssertLinesAt(SortedDictionary<double, List<IPointCollection>> dicLines, double dblValue, double dblX)
        {
            // The indexer throws if the value has no lines, so callers assert the keys first. An
            // empty list passes without a check. Comparisons round to 6 decimals.
            foreach (IPointCollection pLine in dicLines[dblValue])
            {
                for (int i = 0; i < pLine.PointCount; i++)
                {
                    Assert.Equal(dblX, pLine.get_Point(i).X, 6);
                    Assert.Equal(dblValue, pLine.get_Point(i).Z, 6);
                }
            }
        }

        [Fact]
        public void MainWindowDrawsThicknessIsolinesWhereThePointsImply()
        {
            using (frmGGMSMapMain pMapMain = OpenMainWindow())
            {
                // With interval 1 over thicknesses 1 to 5, the test expects only the values 2, 3
                // and 4; the border values 1 and 5 at x = 0 and 1000 must not appear.
                MainMenuItem(pMapMain, "数据", "煤层厚度等值线...").PerformClick();
                frmCreateOtherParaIsoLine pForm = Application.OpenForms.OfType<frmCreateOtherParaIsoLine>().Single();
                Find<NumericUpDown>(pForm, "nudInterval").Value = 1;
                // The single success message must be the only box raised by the build.
                List<string> lstMessages = AnswerMessageBoxes(() => Find<Button>(pForm, "btnCreatAllCoalSeamGeoCell").PerformClick());
                pForm.Close();

                Assert.Equal(new[] { "操作成功！" }, lstMessages);
                IMap pMap = pMapMain.EditorBus.CurEditMapCtrl.Map;
                // The isoline layer is found by name among the map's feature layers. Single fails
                // if the build added no such layer or more than one.
                IFeatureLayer pIsolineLayer = Enumerable.Range(0, pMap.LayerCount).Select(i => pMap.get_Layer(i)).OfType<IFeatureLayer>()
                    .Single(l => ((ILayer)l).Name == "LayerNameCoalThickIsoline_3");
                SortedDictionary<double, List<IPointCollection>> dicLines = TestDatabase.ReadIsolines(pIsolineLayer.FeatureClass);
                Assert.Equal(new[] { 2.0, 3.0, 4.0 }, dicLines.Keys);
                Assert.Single(dicLines[2.0]);
                Assert.Single(dicLines[4.0]);
                AssertLinesAt(dicLines, 2.0, 250);
                AssertLinesAt(dicLines, 3.0, 500);
                AssertLinesAt(dicLines, 4.0, 750);
                // x = 500 runs through the tectonic polygon: the pieces south and north of it
                List<double> lstYRanges = dicLines[3.0].Select(l => Enumerable.Range(0, l.PointCount).Select(i => l.get_Point(i).Y))
                    .SelectMany(y => new[] { y.Min(), y.Max() }).OrderBy(y => y).ToList();
                // The two pieces give the Y ranges 0–400 and 600–1000. Rounding to 6 decimals
                // absorbs floating error at the cut.
                Assert.Equal(new[] { 0.0, 400.0, 600.0, 1000.0 }, lstYRanges.Select(y => Math.Round(y, 6)));
            }
        }

        [Fact]
        public void MainWindowGivesTheThicknessAtAPickedPointAndReloads()
        {
            using (frmGGMSMapMain pMapMain = OpenMainWindow())
            {
                MainMenuItem(pMapMain, "数据", "点煤层厚度...").PerformClick();
                frmOtherPointGasValue pForm = Application.OpenForms.OfType<frmOtherPointGasValue>().Single();
                AxMapControl pAxMapControl = pMapMain.EditorBus.CurEditMapCtrl;
                // The button arms a picking tool. The map click then fills the X and Y fields,
                // allowing ±2 for the conversion from the click to map units.
                Find<Button>(pForm, "btnInputCoorFromMap").PerformClick();
                ClickMap(pMapMain, 300, 800);
                double dblX = (double)Find<NumericUpDown>(pForm, "numericXValue").Value;
                Assert.InRange(dblX, 298, 302);
                Assert.InRange((double)Find<NumericUpDown>(pForm, "numericYValue").Value, 798, 802);

                // All dialog steps run inside AnswerMessageBoxes, so a box raised by any click is
                // recorded instead of blocking; the list must be empty afterwards.
                List<string> lstMessages = AnswerMessageBoxes(delegate
                {
                    Find<Button>(pForm, "bntExcuteAnyPressure").PerformClick();
                    // The expected value is 1 + x/250, e.g. x 300 gives 2.2, compared to 2
                    // decimals.
                    Assert.Equal(1 + dblX / 250, double.Parse(Find<TextBox>(pForm, "txtAnyPressure").Text), 2);

                    // twice the thickness everywhere: shown after the reload
                    TestDatabase.Execute("Update CoalThickPoint_3 Set UseThick=2*UseThick");
                    // The points were doubled in the database, but the value is unchanged: the
                    // dialog keeps the surface it already loaded.
                    Find<Button>(pForm, "bntExcuteAnyPressure").PerformClick();
                    Assert.Equal(1 + dblX / 250, double.Parse(Find<TextBox>(pForm, "txtAnyPressure").Text), 2);
                    // The reload rebuilds from the doubled points, giving 2 + x/125, e.g. x 300
                    // gives 4.4.
                    Find<Button>(pForm, "btnReLoadTin").PerformClick();
                    Find<Button>(pForm, "bntExcuteAnyPressure").PerformClick();
                    Assert.Equal(2 + dblX / 125, double.Parse(Find<TextBox>(pForm, "txtAnyPressure").Text), 2);
                });
                pForm.Close();
                Assert.Empty(lstMessages);
                // After the dialog closes, the map has no current tool, so the picking tool did
                // not stay active.
                Assert.Null(pAxMapControl.CurrentTool);
            }
        }

        [Fact]
        public void IsolinesKeepTheirSurfaceUntilReloadedReplaceTheOldOnesAndDropShortPieces()
        {
            using (Form pMapMain = new Form())
            {
                GasValuesDirectIsolineBuilder pBuilder = new GasValuesDirectIsolineBuilder("3", pMapMain);
                List<string> lstMessages = AnswerMessageBoxes(delegate
                {
                    pBuilder.CreateIsoLine(1, EnumGasValueType.CoalThick, EnumGasValueForecastMethod.None, EnumGAPGasValueForecastState.OriginalState);
                    TestDatabase.Execute("Update CoalThickPoint_3 Set UseThick=2*UseThick");
                    // a second tectonic polygon leaves 150 of the line x = 125
                    TestDatabase.Execute("Insert Into TectonicPolygon_3 (SHAPE,NAME) Values ('POLYGON Z ((100 -10 0, 150 -10 0, 150 850 0, 100 850 0, 100 -10 0))','断层带')");
                    // This second build still uses the surface cached by the first, so neither the
                    // doubled thickness nor the new polygon changes its lines.
                    pBuilder.CreateIsoLine(1, EnumGasValueType.CoalThick, EnumGasValueForecastMethod.None, EnumGAPGasValueForecastState.OriginalState);
                });
                Assert.Empty(lstMessages);
                // the cached surface: the first lines again, in place of the first ones
                SortedDictionary<double, List<IPointCollection>> dicLines = TestDatabase.ReadIsolines(TestDatabase.OpenFeatureClass("LayerNameCoalThickIsoline_3"));
                Assert.Equal(new[] { 2.0, 3.0, 4.0 }, dicLines.Keys);
                // The 4 pieces are one each at 2 and 4 and two at 3. Had the second build added to
                // the first instead of replacing it, there would be 8.
                Assert.Equal(4, dicLines.Values.Sum(l => l.Count));

                lstMessages = AnswerMessageBoxes(delegate
                {
                    // The reload reads the doubled points, 2 + x/125 over 2 to 10, so line v lies
                    // at x = 125·(v − 2): 4 at 250 and 9 at 875.
                    pBuilder.ReLoadTin(EnumGasValueType.CoalThick, EnumGAPGasValueForecastState.OriginalState, EnumGasValueForecastMethod.None);
                    pBuilder.CreateIsoLine(1, EnumGasValueType.CoalThick, EnumGasValueForecastMethod.None, EnumGAPGasValueForecastState.OriginalState);
                });
                Assert.Empty(lstMessages);
                // 2 + x/125; the 150 left of x = 125 (value 3) is dropped
                dicLines = TestDatabase.ReadIsolines(TestDatabase.OpenFeatureClass("LayerNameCoalThickIsoline_3"));
                Assert.Equal(new[] { 4.0, 5.0, 6.0, 7.0, 8.0, 9.0 }, dicLines.Keys);
                // The 7 pieces are one each for 4, 5, 7, 8 and 9, plus two for 6 at x = 500, which
                // the square 400–600 splits. Value 3 vanishes entirely.
                Assert.Equal(7, dicLines.Values.Sum(l => l.Count));
                AssertLinesAt(dicLines, 4.0, 250);
                AssertLinesAt(dicLines, 9.0, 875);
            }
        }

        [Fact]
        public void ThePointValueComesFromTheSavedPositiveSurfaceAndIsZeroOffIt()
        {
            // (x − 100)/250: no thickness west of x = 100
            TestDatabase.Execute("Update CoalThickPoint_3 Set UseThick=UseThick-1.4");
            PointGasValueForecastOperater pOperater = new PointGasValueForecastOperater("3");
            List<string> lstMessages = AnswerMessageBoxes(delegate
            {
                // The plane minus 1.4 is (x − 100)/250: (500 − 100)/250 = 1.6, and (120 − 100)/250
                // = 0.08.
                Assert.Equal(1.6, pOperater.GetGasValue(NewPoint(500, 500), EnumGasValueType.CoalThick, EnumGAPGasValueForecastState.OriginalState, EnumGasValueForecastMethod.None), 6);
                Assert.Equal(0.08, pOperater.GetGasValue(NewPoint(120, 500), EnumGasValueType.CoalThick, EnumGAPGasValueForecastState.OriginalState, EnumGasValueForecastMethod.None), 6);
                // only grid nodes with a thickness make the surface: it starts at the grid column x = 101
                Assert.Equal(0.0, pOperater.GetGasValue(NewPoint(80, 500), EnumGasValueType.CoalThick, EnumGAPGasValueForecastState.OriginalState, EnumGasValueForecastMethod.None));
            });
            Assert.Empty(lstMessages);
            // The first GetGasValue saved the surface under a file name made of the value type,
            // method and state.
            Assert.True(File.Exists(Path.Combine(m_strTinFolder, "CoalThickNoneOriginalState.tin")));

            // a dialog opened later reads the saved surface until it is reloaded
            TestDatabase.Execute("Update CoalThickPoint_3 Set UseThick=2*UseThick");
            // The doubled points would give 3.2 at x 500. A new operator still returns 1.6 because
            // it reads the saved file.
            Assert.Equal(1.6, new PointGasValueForecastOperater("3").GetGasValue(NewPoint(500, 500), EnumGasValueType.CoalThick, EnumGAPGasValueForecastState.OriginalState, EnumGasValueForecastMethod.None), 6);
        }
    }
}
