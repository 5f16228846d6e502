using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using IXVOTEC.MSRP.GGMS.GAPClient;
using IXVOTEC.MSRP.GGMS.GGMSSupport;
using Xunit;
using static GAPClient.Tests.TestUi;

namespace GAPClient.Tests
{
    /// <summary>
    /// Gas pressure, content and emission isolines (menu 预测 → 瓦斯等值线..., GasValuesDirectIsolineBuilder) on a fresh
    /// database (seam "3"): mine border and grid 0–1000 with grid space 50, cells W (x &lt; 500) and E, ground at 500,
    /// burial depth H = 200 + x/2, regolith 100 m / 0.2 MPa, two pressure bores (H 350 m, 1.0 MPa) and (H 550 m,
    /// 2.0 MPa), so P = 0.005·H − 0.75 = 0.0025·x + 0.25; coal samples a = 30, b = 1, Aad 10, Mad 1, f0 5, ARD 1.4,
    /// Vdaf 20, T 20.
    /// </summary>
    public class GasIsolineTests : IDisposable
    {
        public GasIsolineTests()
        {
            TestDatabase.Create();
            TestDatabase.Execute("Insert Into GAP_ParameterSet Values ('3',50,50,100,0.2,0.005,2,0)");
            TestDatabase.Execute("Insert Into MineBorder_3 (SHAPE) Values ('" + Square(0, 0, 1000, 1000) + "')");
            TestDatabase.Execute("Insert Into GeologyUnit_3 (SHAPE,NAME) Values ('" + Square(0, 0, 500, 1000) + "','W'), ('" + Square(500, 0, 1000, 1000) + "','E')");
            AddRaster("GroundRaster", x => 500);
            AddRaster("GeologyRaster_3", x => 300 - 0.5 * x);
            AddRaster("LayerNameCoalSeamTopFloorDepth_3", x => 200 + 0.5 * x);
            TestDatabase.Execute("Insert Into PressureBore_3 (SHAPE,CH4PRESSURE,ELEVATION,RELIABILITY) Values ('POINT Z (300 500 0)',1.0,150,1), ('POINT Z (700 500 0)',2.0,-50,1)");
            TestDatabase.Execute("Insert Into CoalSample_3 (SHAPE,CH4A,CH4B,AAD,MAD,F0,ARD,VADF,T,RELIABILITY) Values "
                + "('POINT Z (200 200 0)',30,1,10,1,5,1.4,20,20,1), ('POINT Z (800 800 0)',30,1,10,1,5,1.4,20,20,1)");
        }

        public void Dispose()
        {
            string strTemp = AppDomain.CurrentDomain.BaseDirectory + "Temp";
            if (Directory.Exists(strTemp)) Directory.Delete(strTemp, true);
        }

        private static string Square(double x0, double y0, double x1, double y1)
        {
            return string.Format(CultureInfo.InvariantCulture, "POLYGON Z (({0} {1} 0, {0} {3} 0, {2} {3} 0, {2} {1} 0, {0} {1} 0))", x0, y0, x1, y1);
        }

        /// <summary>A raster of 12 × 12 cells of 100 from (−100, −100).</summary>
        private static void AddRaster(string strName, Func<double, double> fnValueAtX)
        {
            TestDatabase.AddRaster(strName, -100, -100, 12, 12, fnValueAtX);
        }

        /// <summary>Opens the layers of every seam, as the main window does before it shows one.</summary>
        private static void OpenEverySeamsLayers()
        {
            foreach (CoalSeamInfo pCoalSeamInfo in CoalSeamInfo.AllCoalSeamInfo) MapLayersRefrence.OpenCoalSeamLayers(pCoalSeamInfo.CoalSeamCode);
        }

        /// <summary>Builds the isolines as the dialog does (the seam's layers opened) and returns each value's lines.</summary>
        private static SortedDictionary<double, List<IPointCollection>> BuildIsolines(string strLayer, EnumGasValueType eType, EnumGasValueForecastMethod eMethod, EnumGAPGasValueForecastState eState)
        {
            OpenEverySeamsLayers();
            using (Form pMapMain = new Form())
            {
                GasValuesDirectIsolineBuilder pBuilder = new GasValuesDirectIsolineBuilder("3", pMapMain);
                Assert.Empty(AnswerMessageBoxes(() => pBuilder.CreateIsoLine(0.5, eType, eMethod, eState)));
            }
            return TestDatabase.ReadIsolines(TestDatabase.OpenFeatureClass(strLayer));
        }

        private static IEnumerable<IPoint> Vertices(IEnumerable<IPointCollection> lstLines)
        {
            return lstLines.SelectMany(l => Enumerable.Range(0, l.PointCount).Select(i => l.get_Point(i)));
        }

        private static GAPParamAvgValueInfo SampleAverages()
        {
            OpenEverySeamsLayers();
            return GAPParamAvgValueInfo.GetGAPParamAvgValueInfo(MapLayersRefrence.DicCoalSampleFeatureLayer["3"], null);
        }

        [Fact]
        public void MainWindowDrawsPressureIsolinesAtTheDepthsTheTwoBoresImply()
        {
            using (frmGGMSMapMain pMapMain = OpenMainWindow())
            {
                MainMenuItem(pMapMain, "预测", "瓦斯等值线...").PerformClick();
                Form pForm = pMapMain.OwnedForms.Single(f => f.Text == "瓦斯等值线");
                ComboBox[] arrCombos = pForm.Controls.OfType<ComboBox>().ToArray();
                // emission: its two methods, and no protected-seam states (no emission value in a relief zone)
                arrCombos[0].SelectedIndex = 2;
                Assert.Equal(new object[] { "矿井统计法", "分源预测法" }, arrCombos[1].Items.Cast<object>());
                Assert.Equal(new object[] { "原始态", "钻孔卸压态" }, arrCombos[2].Items.Cast<object>());
                arrCombos[0].SelectedIndex = 0;
                Assert.Equal("由测压钻孔直接预测", arrCombos[1].Text);
                Assert.Equal("原始态", arrCombos[2].Text);
                pForm.Controls.OfType<TextBox>().Single().Text = "0.5";
                Assert.Empty(AnswerMessageBoxes(pForm.Controls.OfType<Button>().Single().PerformClick));
                Assert.True(pForm.IsDisposed);
            }
            Assert.Equal(1L, TestDatabase.ForecastLogCount(EnumGAPForecastTaskType.CreateGasValueIsoline, EnumGasValueType.GasPressure,
                EnumGasValueForecastMethod.GasPDirectForecast, EnumGAPGasValueForecastState.OriginalState));
            // P = 0.005·H − 0.75 through the bores: the line of P lies at depth (P + 0.75)/0.005, i.e. x = 2·(H − 200)
            SortedDictionary<double, List<IPointCollection>> dicLines = TestDatabase.ReadIsolines(TestDatabase.OpenFeatureClass("LayerNameGasPressureIsoline_3"));
            Assert.Equal(new[] { 0.5, 1.0, 1.5, 2.0, 2.5 }, dicLines.Keys.OrderBy(v => v));
            foreach (KeyValuePair<double, List<IPointCollection>> pLines in dicLines)
            {
                Assert.Single(pLines.Value);
                foreach (IPoint pVertex in Vertices(pLines.Value))
                {
                    Assert.Equal(2 * ((pLines.Key + 0.75) / 0.005 - 200), pVertex.X, 6);
                    Assert.Equal(pLines.Key, pVertex.Z, 6);
                }
            }
        }

        [Fact]
        public void DrainageLowersItsAreaByThePressureOfTheDrainedContent()
        {
            TestDatabase.Execute("Insert Into EL_CB02PumpArea_3 (SHAPE,CoalSeamThick,CoalDensity,GlobalID) Values ('" + Square(700, 100, 900, 300) + "',3,1.4,'{A1}')");
            TestDatabase.Execute("Insert Into GASPRD_PUMPLOG (CoalSeamCode,PumpAreaUID,PumpAreaName,PumpBeginTime,PumpEndTime,Qc,x,P1,T0,T1) Values "
                + "('3','{A1}','A1','2024-01-01 00:00:00','2024-01-06 00:00:00',200,0.3,1,20,20), ('3','{A1}','A1','2024-02-01 00:00:00','2024-02-06 00:00:00',100,0.6,1,20,40)");
            SortedDictionary<double, List<IPointCollection>> dicLines = BuildIsolines("LayerNameGasPressureIsoline_3", EnumGasValueType.GasPressure,
                EnumGasValueForecastMethod.GasPDirectForecast, EnumGAPGasValueForecastState.GasPumpEffectState);

            // drained m3 per tonne: Σ Qc·P1·x·(273 + T0)/(273 + T1)·minutes over area · thickness · density
            double dblDrained = (200 * 0.3 * 7200 + 100 * 0.6 * 293.0 / 313 * 7200) / (40000 * 3 * 1.4);
            double dblDepressedP = PointGasValueForecast.GetGasPFromCByAdsorbConstant(dblDrained, SampleAverages());
            Assert.Equal(dblDrained, Convert.ToDouble(TestDatabase.Scalar("Select DepressedGasC From EL_CB02PumpArea_3")), 6);
            Assert.Equal(dblDepressedP, Convert.ToDouble(TestDatabase.Scalar("Select DepressedGasP From EL_CB02PumpArea_3")), 6);
            Assert.InRange(dblDepressedP, 0.1, 0.3);
            // inside the area the grid points are lowered by that pressure: the 2.0 MPa line moves from x = 700 to 700 + 400·ΔP there
            Assert.Contains(Vertices(dicLines[2.0]), p => Math.Abs(p.X - (700 + 400 * dblDepressedP)) < 1e-4 && p.Y > 100 && p.Y < 300);

            // a second area whose log lacks its end time: the recount fails and says so, and leaves the database to other writers
            TestDatabase.Execute("Insert Into EL_CB02PumpArea_3 (SHAPE,CoalSeamThick,CoalDensity,GlobalID) Values ('"
                + Square(100, 100, 300, 300) + "',3,1.4,'{A2}')");
            TestDatabase.Execute("Insert Into GASPRD_PUMPLOG (CoalSeamCode,PumpAreaUID,PumpAreaName,PumpBeginTime,Qc,x,P1,T0,T1) Values ('3','{A2}','A2','2024-01-01 00:00:00',200,0.3,1,20,20)");
            Assert.ThrowsAny<Exception>(() => GasPumpStatisticalInfo.CalAndSavePumpInfo("3"));
            TestDatabase.Execute("Delete From GASPRD_PUMPLOG Where PumpAreaUID='{A2}'");
        }

        /// <summary>Seam 2, 30 m above seam 3 (the seams dip 26.6° to the east, x), mined out in the goaf given.</summary>
        private static void AddSeamAboveMinedOut(string strGoaf)
        {
            TestDatabase.Execute("Insert Into CoalSeam (CoalSeamCode,CoalSeamName) Values ('2','2')");
            TestDatabase.Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "SeamLayers.sql")).Replace("{SEAM}", "2"));
            TestDatabase.Execute("Insert Into MineBorder_2 (SHAPE) Values ('" + Square(0, 0, 1000, 1000) + "')");
            TestDatabase.Execute("Insert Into Goaf_2 (SHAPE) Values ('" + strGoaf + "')");
            AddRaster("GeologyRaster_2", x => 330 - 0.5 * x);
            TestDatabase.ForgetSeamInfoAndLayers();
        }

        [Fact]
        public void ProtectedZoneUnderAGoafTakesItsLowestPressureAndFlattensTheIsolines()
        {
            // mined out in x 300–600, y 300–700
            AddSeamAboveMinedOut(Square(300, 300, 600, 700));
            SortedDictionary<double, List<IPointCollection>> dicLines = BuildIsolines("LayerNameGasPressureIsoline_3", EnumGasValueType.GasPressure,
                EnumGasValueForecastMethod.GasPDirectForecast, EnumGAPGasValueForecastState.ProtectedCoalSeamMiningState);

            // the goaf moved by 30/tan δ: dip band 20–30°, down-dip (east) edge 70°, up-dip edge 77°, strike edges 56°
            Assert.Equal(1, Convert.ToInt32(TestDatabase.Scalar("Select Count(*) From ProtectedArea_3")));
            IFeature pZone = TestDatabase.OpenFeatureClass("ProtectedArea_3").GetFeature(1);
            IEnvelope pExtent = pZone.ShapeCopy.Envelope;
            Func<double, double> fnShift = dblDegrees => 30 / Math.Tan(dblDegrees * Math.PI / 180);
            Assert.Equal(300 + fnShift(77), pExtent.XMin, 6);
            Assert.Equal(600 - fnShift(70), pExtent.XMax, 6);
            Assert.Equal(300 + fnShift(56), pExtent.YMin, 6);
            Assert.Equal(700 - fnShift(56), pExtent.YMax, 6);
            // its pressure: the lowest forecast on its outline (the shallow west edge), its content by the adsorption constants
            double dblZoneP = 0.0025 * pExtent.XMin + 0.25;
            Assert.Equal(dblZoneP, Convert.ToDouble(pZone.get_Value(pZone.Fields.FindField("DepressedGasP"))), 6);
            Assert.Equal(PointGasValueForecast.GetGasCFromPByAdsorbConstant(dblZoneP, SampleAverages()), Convert.ToDouble(pZone.get_Value(pZone.Fields.FindField("DepressedGasC"))), 6);
            // inside the zone the surface is flat at that pressure: the 1.5 line (x = 500) goes round it
            Assert.DoesNotContain(Vertices(dicLines.Values.SelectMany(l => l)), p => p.X > pExtent.XMin + 1 && p.X < pExtent.XMax - 1 && p.Y > pExtent.YMin + 1 && p.Y < pExtent.YMax - 1);
            Assert.Contains(Vertices(dicLines[1.5]), p => p.X > pExtent.XMax);
        }

        [Fact]
        public void AnUnminedIslandInAGoafStaysOutOfItsProtectedZone()
        {
            AddSeamAboveMinedOut("POLYGON Z ((300 300 0, 300 700 0, 600 700 0, 600 300 0, 300 300 0), (400 450 0, 500 450 0, 500 550 0, 400 550 0, 400 450 0))");
            BuildIsolines("LayerNameGasPressureIsoline_3", EnumGasValueType.GasPressure, EnumGasValueForecastMethod.GasPDirectForecast,
                EnumGAPGasValueForecastState.ProtectedCoalSeamMiningState);

            Assert.Equal(1, Convert.ToInt32(TestDatabase.Scalar("Select Count(*) From ProtectedArea_3")));
            IGeometry pZone = TestDatabase.OpenFeatureClass("ProtectedArea_3").Search(null, false).NextFeature().ShapeCopy;
            Assert.False(((IRelationalOperator)pZone).Contains(NewPoint(450, 500)));
            Assert.True(((IRelationalOperator)pZone).Contains(NewPoint(350, 500)));
        }

        [Fact]
        public void PressureAndContentConvertByTheAdsorptionConstantsAndTheSampleParameters()
        {
            GAPParamAvgValueInfo pAvg = SampleAverages();
            // a·b·P'/(1 + b·P')·(100 − Aad − Mad)/100/(1 + 0.31·Mad) + 10·f0·P'/(100·ARD), P' = P + 0.1
            Assert.Equal(30 * 1.1 / 2.1 * 0.89 / 1.31 + 10 * 5 * 1.1 / 140, PointGasValueForecast.GetGasCFromPByAdsorbConstant(1.0, pAvg), 9);
            foreach (double dblP in new[] { 0.3, 1.0, 2.5 })
            {
                Assert.Equal(dblP, PointGasValueForecast.GetGasPFromCByAdsorbConstant(PointGasValueForecast.GetGasCFromPByAdsorbConstant(dblP, pAvg), pAvg), 5);
            }
            // 10·P·f0 + 65.5·(100 − Aad − Mad)/((0.1·(2.4 + 0.21·Vdaf)·P + 1 − 0.004·Vdaf)·Vdaf^0.146·e^(0.02·T/(0.993 + 0.007·P))·(1 + 0.31·Mad)·100)
            double dblExpected = 10 * 2 * 5 + 65.5 * 89 / ((0.66 * 2 + 0.92) * Math.Pow(20, 0.146) * Math.Exp(0.4 / 1.007) * 1.31 * 100);
            Assert.Equal(dblExpected, PointGasValueForecast.GetGasCFromPByCoalSampleParameter(2, pAvg), 9);
            // no temperature: 25 °C
            TestDatabase.Execute("Update CoalSample_3 Set T=Null");
            Assert.Equal(10 * 2 * 5 + 65.5 * 89 / ((0.66 * 2 + 0.92) * Math.Pow(20, 0.146) * Math.Exp(0.5 / 1.007) * 1.31 * 100),
                PointGasValueForecast.GetGasCFromPByCoalSampleParameter(2, SampleAverages()), 9);
        }

        [Fact]
        public void OneBoreGivesTheLineThroughTheRegolithPointAndShallowPointsTheRegolithValue()
        {
            TestDatabase.Execute("Delete From PressureBore_3 Where OBJECTID=2");
            OpenEverySeamsLayers();
            PointGasValueForecast pForecast = new PointGasValueForecast("3", EnumGasValueForecastMethod.GasPDirectForecast);
            IPoint pPoint = new PointClass();
            pPoint.PutCoords(800, 500);
            // through (100 m, 0.2 MPa) and (350 m, 1.0 MPa): 0.0032 MPa/m below the regolith, in every cell
            pPoint.Z = 600;
            Assert.Equal(0.2 + 0.0032 * 500, pForecast.GetPointGasValue(0, 600, pPoint, EnumGasValueType.GasPressure, EnumGasValueForecastMethod.GasPDirectForecast), 9);
            pPoint.Z = 80;
            Assert.Equal(0.2, pForecast.GetPointGasValue(0, 80, pPoint, EnumGasValueType.GasPressure, EnumGasValueForecastMethod.GasPDirectForecast), 9);
        }

        [Fact]
        public void EmissionFitsDepthFromSavedFaceStatisticsAndFromSeparateSources()
        {
            // faces at 300 m and 500 m, A = 1000 t/d: q = 1440·Σ(Q·C)/(A·n)/100 = 7.2 and 10.08 m3/t
            new MineStatGasQWkInfo("3", "W1", 1, 300, 1000).SaveToDB();
            new MineStatGasQWkInfo("3", "W2", 2, 500, 1000).SaveToDB();
            new MineStatGasQParaLogInfo(1000, 0.4, 1, "W1", "3").SaveToDB();
            new MineStatGasQParaLogInfo(1000, 0.6, 1, "W1", "3").SaveToDB();
            new MineStatGasQParaLogInfo(1000, 0.7, 2, "W2", "3").SaveToDB();
            Assert.Equal(new[] { "W1 1000 0.4", "W1 1000 0.6", "W2 1000 0.7" }, MineStatGasQParaLogInfo.GetAllMineStatGasQParaLogInfo("3")
                .Select(p => p.strToWkName + " " + p.Q + " " + p.C.ToString(CultureInfo.InvariantCulture)).OrderBy(s => s));
            Assert.Equal(new[] { "W1 300 1000", "W2 500 1000" }, MineStatGasQWkInfo.GetAllMineStatGasQWkInfo("3").Select(p => p.WkName + " " + p.Depth + " " + p.A).OrderBy(s => s));
            Assert.Equal(500.0, MineStatGasQWkInfo.GetAllMineStatGasQWkInofDictionary("3")[2].Depth);
            // two faces: the gradient from the shallower one
            Assert.Equal(7.2 + 2.88 / 200 * 400, new MineStatGasQWkInfo("3").DoGasQForecast(700), 9);
            // a third face (700 m, 9.36 m3/t): the least-squares line q = 0.0054·H + 6.18
            new MineStatGasQWkInfo("3", "W3", 3, 700, 1000).SaveToDB();
            new MineStatGasQParaLogInfo(1000, 0.65, 3, "W3", "3").SaveToDB();
            Assert.Equal(0.0054 * 900 + 6.18, new MineStatGasQWkInfo("3").DoGasQForecast(900), 9);

            // separate sources: two records, the gradient from the shallower; three, the least-squares line
            TestDatabase.Execute("Insert Into DrillProjectInfo (CoalSeamCode,QRelatively,Depth) Values ('3',5,300), ('2',50,300)");
            TestDatabase.Execute("Insert Into GasQPostions (CoalSeamCode,QRelatively,Depth) Values ('3',7,500)");
            Assert.Equal(9.0, new SeparateSourceGasQForecast("3").DoGasQForecast(700), 9);
            TestDatabase.Execute("Insert Into GasQPostions (CoalSeamCode,QRelatively,Depth) Values ('3',10,700)");
            Assert.Equal(0.0125 * 900 + 1.0833333333333, new SeparateSourceGasQForecast("3").DoGasQForecast(900), 6);
            // no record of the seam: no forecast
            Assert.Equal(0.0, new SeparateSourceGasQForecast("9").DoGasQForecast(900));
        }
    }
}
