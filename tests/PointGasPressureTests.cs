using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using IXVOTEC.MSRP.GGMS.GAPClient;
using IXVOTEC.MSRP.ZipName;
using Xunit;
using static GAPClient.Tests.TestUi;

namespace GAPClient.Tests
{
    /// <summary>
    /// The gas pressure at a point by geological cells (PointGasPForecast, menu 预测 → 点瓦斯压力...) on a fresh
    /// database (seam "3"). The burial depth is x (ground at 500, seam floor at 500 − x); regolith depth 100,
    /// regolith pressure 0.2, default gradient 0.01. Cells: A (x 0–500, y 0–200) with three reliable bores, B beside
    /// A along the strike (y 200–400), C deeper (x 500–950, y 0–400) holding the end of fault 1 (y = 200, x 0–700)
    /// whose sides are A and B, D (x 0–500, y 400–500) with no relations, E (x 500–950, y 400–500) with one bore.
    /// </summary>
    public class PointGasPressureTests
    {
        public PointGasPressureTests()
        {
            TestDatabase.Create();
            TestDatabase.AddRaster("GroundRaster", 0, 0, 10, 5, x => 500);
            TestDatabase.AddRaster("GeologyRaster_3", 0, 0, 10, 5, x => 500 - x);
            TestDatabase.Execute("Insert Into GAP_ParameterSet Values ('3',25,25,100,0.2,0.01,2,0)");
            TestDatabase.Execute("Insert Into GeologyUnit_3 (SHAPE,NAME) Values ('POLYGON Z ((0 0 0, 0 200 0, 500 200 0, 500 0 0, 0 0 0))','A'), "
                + "('POLYGON Z ((0 200 0, 0 400 0, 500 400 0, 500 200 0, 0 200 0))','B'), ('POLYGON Z ((500 0 0, 500 400 0, 950 400 0, 950 0 0, 500 0 0))','C'), "
                + "('POLYGON Z ((0 400 0, 0 500 0, 500 500 0, 500 400 0, 0 400 0))','D'), ('POLYGON Z ((500 400 0, 500 500 0, 950 500 0, 950 400 0, 500 400 0))','E')");
            TestDatabase.Execute("Insert Into Tectonic_3 (SHAPE,NAME) Values ('LINESTRING Z (0 200 0, 700 200 0)','F1')");
            // in A: three reliable bores, an unreliable one and one saved with pressure and reliability left empty
            TestDatabase.Execute("Insert Into PressureBore_3 (SHAPE,CH4PRESSURE,RELIABILITY) Values ('POINT Z (200 100 0)',0.8,1), ('POINT Z (300 50 0)',1.3,1), "
                + "('POINT Z (400 100 0)',1.6,1), ('POINT Z (300 150 0)',9.9,0), ('POINT Z (250 50 0)',Null,Null), ('POINT Z (700 450 0)',2.0,1)");
            TestDatabase.Execute("Insert Into GeoCellToGeoCellRelation Values ('3',1,2,1),('3',2,1,1),('3',1,3,2),('3',3,1,2),('3',2,3,2),('3',3,2,2)");
            TestDatabase.Execute("Insert Into TectonicGeoCellRelation Values ('3',1,3,1),('3',1,1,3),('3',1,2,3)");
        }

        /// <summary>
        /// Puts the seam's cells, bores, faults and rasters, freshly opened, into the map under their layer names.
        /// </summary>
        private static IMap AddSeamLayers(IMap pMap)
        {
            pMap.ClearLayers();
            foreach (string strRaster in new[] { "GroundRaster", "GeologyRaster_3" })
            {
                pMap.AddLayer((ILayer)TestDatabase.OpenRasterLayer(strRaster));
            }
            foreach (EnumLayerName eLayer in new[] { EnumLayerName.GeologyUnit, EnumLayerName.Tectonic, EnumLayerName.ForecastPotint })
            {
                pMap.AddLayer((ILayer)TestDatabase.OpenFeatureLayer(ZipClassName.GetLayerFullName(eLayer, "3", EnumGeometryType.POLYGON, EnumLayerDataSetType.dynamic)));
            }
            IActiveView pActiveView = pMap as IActiveView;
            pActiveView.Extent = pActiveView.FullExtent;
            return pMap;
        }

        [Fact]
        public void MainWindowShowsThePressureAtThePickedPoint()
        {
            using (frmGGMSMapMain pMapMain = OpenMainWindow())
            {
                AddSeamLayers(pMapMain.EditorBus.CurEditMapCtrl.Map);
                MainMenuItem(pMapMain, "预测", "点瓦斯压力...").PerformClick();
                // (the tool shows one message box, the pressure)
                string strMessage = Assert.Single(AnswerMessageBoxes(() => ClickMap(pMapMain, 800, 100)));
                // C (fault end, deep side) borrows A's bores: gradient 0.004 from the deepest, (400, 1.6), to depth ≈ 800
                Assert.Matches(@"的瓦斯压力: 3\.20 MPa$", strMessage);
                Assert.Equal(1L, TestDatabase.ForecastLogCount(EnumGAPForecastTaskType.PoingGasValueForecast, EnumGasValueType.GasPressure,
                    EnumGasValueForecastMethod.GasPDirectForecast, EnumGAPGasValueForecastState.OriginalState));
            }
        }

        [Fact]
        public void ACellUsesItsReliableBoresElseItsNeighboursElseTheDefaultGradient()
        {
            PointGasPForecast pForecast = new PointGasPForecast(AddSeamLayers(new MapClass()), "3");
            // A's bores with the regolith point (100, 0): P = 0.0053·H − 0.4
            Assert.Equal(1.19, pForecast.ExcuteGasPForecast(NewPoint(300, 100)), 6);
            // B: its horizontal neighbour A
            Assert.Equal(1.19, pForecast.ExcuteGasPForecast(NewPoint(300, 300)), 6);
            // D: no neighbour, the regolith rule: (300 − 100)·0.01 + 0.2
            Assert.Equal(2.2, pForecast.ExcuteGasPForecast(NewPoint(300, 450)), 6);
            Assert.Equal(0.0, pForecast.ExcuteGasPForecast(NewPoint(300, 5000)));

            // B with only vertical neighbours E (one bore) and A (three): the one with the most bores
            TestDatabase.Execute("Delete From GeoCellToGeoCellRelation Where GeoCellOID=2; Insert Into GeoCellToGeoCellRelation Values ('3',2,5,2),('3',2,1,2)");
            Assert.Equal(1.19, pForecast.ExcuteGasPForecast(NewPoint(300, 300)), 6);
        }

        [Fact]
        public void ACellsLineIsFittedFromDepthsSampledInsideIt()
        {
            PointGasPForecast pForecast = new PointGasPForecast(AddSeamLayers(new MapClass()), "3");
            IFeature pCellA = TestDatabase.OpenFeatureClass("GeologyUnit_3").GetFeature(1);
            // the first pass over A's envelope meets only its centre inside it; the denser second pass two depths
            double dblGasM, dblBaseP;
            Assert.True(pForecast.GetMAndBaseGasPOfCurrentGeoCell(pCellA, out dblGasM, out dblBaseP));
            Assert.Equal(1.19, dblBaseP + 300 * dblGasM, 6);
            Assert.Equal(300, pForecast.GetPointDepthFromPointGasP(1.19, pCellA), 6);
        }

        [Fact]
        public void AFaultEndCellBorrowsTheBoresAcrossTheFault()
        {
            PointGasPForecast pForecast = new PointGasPForecast(AddSeamLayers(new MapClass()), "3");
            // deep side, no bore of its own: A's gradient 0.004 from A's deepest bore (400, 1.6)
            Assert.Equal(3.2, pForecast.ExcuteGasPForecast(NewPoint(800, 100)), 6);

            // deep side with one bore (700, 2.5): the gradient of all four, 0.0032857, from its own bore
            TestDatabase.Execute("Insert Into PressureBore_3 (SHAPE,CH4PRESSURE,RELIABILITY) Values ('POINT Z (700 300 0)',2.5,1)");
            Assert.Equal(2.5 + 100 * 460.0 / 140000, pForecast.ExcuteGasPForecast(NewPoint(800, 100)), 6);

            // low side without a bore of its own: the line through A's bores, P = 0.004·H + 0.0333
            TestDatabase.Execute("Delete From PressureBore_3 Where OBJECTID=7; Update TectonicGeoCellRelation Set Relation=2 Where GeoCellOID=3");
            Assert.Equal(3.2 + 0.1 / 3, pForecast.ExcuteGasPForecast(NewPoint(800, 100)), 6);

            // no bore about, and A the low-side end of fault 2 that touches C: the search from A ends in the regolith rule
            TestDatabase.Execute("Delete From PressureBore_3; Insert Into Tectonic_3 (SHAPE,NAME) Values ('LINESTRING Z (500 0 0, 500 100 0)','F2'); "
                + "Insert Into TectonicGeoCellRelation Values ('3',2,1,2),('3',2,3,3)");
            Assert.Equal(7.2, pForecast.ExcuteGasPForecast(NewPoint(800, 100)), 6);
            // C with no neighbour across its fault: the search from C
            TestDatabase.Execute("Delete From GeoCellToGeoCellRelation Where GeoCellOID=3");
            Assert.Equal(7.2, pForecast.ExcuteGasPForecast(NewPoint(800, 100)), 6);
        }
    }
}
