using System;
using System.Collections.Generic;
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
    /// Static area outburst-danger zoning (StaticAreaDangerForecast, menu 预测 → 区域突出危险性预测) on a fresh database
    /// (seam "3"). Ground at 500, burial depth x + 100 (rasters of 10 × 5 cells of 100); regolith depth 100, pressure 0.2.
    /// The forecast border is x 100–900, y 100–400, split into cell A (x &lt; 500) and cell B. Two reliable pressure bores
    /// in each cell: P = 0.2 + 0.004·(H − 100) in A, P = 0.1 + 0.001·H in B. Coal samples: A ΔP 10, f 1 (K = 10);
    /// B ΔP 20, f 1 (K = 20). Outburst points at depth 350 (x 250) and 800, and one without DepthValue at x 150.
    /// Every zone spans y 100–400, so a zone is told by its x-range; each result piece is grown by 0.1 (grade 2 twice).
    /// </summary>
    public class AreaDangerTests
    {
        public AreaDangerTests()
        {
            TestDatabase.Create();
            TestDatabase.AddRaster("GroundRaster", 0, 0, 10, 5, x => 500);
            TestDatabase.AddRaster("GeologyRaster_3", 0, 0, 10, 5, x => 400 - x);
            TestDatabase.AddRaster("LayerNameCoalSeamTopFloorDepth_3", 0, 0, 10, 5, x => 100 + x);
            TestDatabase.Execute("Insert Into GAP_ParameterSet Values ('3',25,25,100,0.2,0.01,2,0)");
            TestDatabase.Execute("Insert Into MineBorder_3 (SHAPE,NAME,PurposeType) Values ('POLYGON Z ((100 100 0, 100 400 0, 900 400 0, 900 100 0, 100 100 0))','预测边界',4)");
            TestDatabase.Execute("Insert Into GeologyUnit_3 (SHAPE,NAME) Values ('POLYGON Z ((100 100 0, 100 400 0, 500 400 0, 500 100 0, 100 100 0))','A'), "
                + "('POLYGON Z ((500 100 0, 500 400 0, 900 400 0, 900 100 0, 500 100 0))','B')");
            TestDatabase.Execute("Insert Into CoalSample_3 (SHAPE,DELTAP,LOOSEFIRM,RELIABILITY) Values ('POINT Z (300 250 0)',10,1,1), ('POINT Z (700 250 0)',20,1,1)");
            TestDatabase.Execute("Insert Into PressureBore_3 (SHAPE,CH4PRESSURE,ELEVATION,RELIABILITY) Values ('POINT Z (200 250 0)',1.0,200,1), ('POINT Z (400 250 0)',1.8,0,1), "
                + "('POINT Z (600 250 0)',0.8,-200,1), ('POINT Z (800 250 0)',1.0,-400,1)");
            TestDatabase.Execute("Insert Into ObrtAcidPoint_3 (SHAPE,DEPTHVALUE) Values ('POINT Z (150 250 0)',Null), ('POINT Z (250 250 0)',350), ('POINT Z (700 300 0)',800)");
            TestDatabase.Execute("Insert Into Tectonic_3 (SHAPE,TYPE,SProperty) Values ('LINESTRING Z (300 100 0, 300 400 0)',1,2)");
        }

        /// <summary>
        /// Opens seam "3" from the main window's 煤层 menu and runs 预测 → 区域突出危险性预测 → method → state (no message box
        /// may appear); returns the zones written, "DNGGRADE NAME" → extent.
        /// </summary>
        private static SortedDictionary<string, IEnvelope> RunFromMenu(string strMethod = "由测压钻孔直接预测", string strState = "原始态")
        {
            List<string> lstMessages;
            using (frmGGMSMapMain pMapMain = new frmGGMSMapMain())
            {
                pMapMain.Show();
                MainMenuItem(pMapMain, "煤层").DropDownItems.OfType<ToolStripMenuItem>().Single(m => (string)m.Tag == "3").PerformClick();
                lstMessages = AnswerMessageBoxes(MainMenuItem(pMapMain, "预测", "区域突出危险性预测", strMethod, strState).PerformClick);
            }
            Assert.Empty(lstMessages);
            SortedDictionary<string, IEnvelope> dicZones = new SortedDictionary<string, IEnvelope>();
            IFeatureCursor pCursor = MapLayersRefrence.DicAreaDngRsltFeaturelLayer["3"].FeatureClass.Search(null, false);
            for (IFeature pFeature = pCursor.NextFeature(); pFeature != null; pFeature = pCursor.NextFeature())
            {
                dicZones.Add(pFeature.get_Value(pFeature.Fields.FindField("DNGGRADE")) + " " + pFeature.get_Value(pFeature.Fields.FindField("NAME")), pFeature.Shape.Envelope);
            }
            return dicZones;
        }

        [Fact]
        public void TheMenuZonesTheOpenSeamAndReplacesTheLastZoning()
        {
            // dip 10°; a gas gush (2) in the bore at depth 500, a push-back (1) in the one at 700
            TestDatabase.Execute("Update CoalSeam Set Toward=10; Update PressureBore_3 Set GASGUSH=2 Where OBJECTID=2; Update PressureBore_3 Set STOPDRILL=1 Where OBJECTID=3");
            TestDatabase.Execute("Insert Into AreaDangerResult_3 (SHAPE,NAME,DNGGRADE) Values ('POLYGON Z ((0 0 0, 0 1 0, 1 1 0, 0 0 0))','旧',4)");
            SortedDictionary<string, IEnvelope> dicZones = RunFromMenu();

            Assert.Equal(1L, TestDatabase.ForecastLogCount(EnumGAPForecastTaskType.AreaDangerForecast, EnumGasValueType.GasPressure,
                EnumGasValueForecastMethod.GasPDirectForecast, EnumGAPGasValueForecastState.OriginalState));
            Assert.Equal(new[] { "1 非突出危险区", "2 突出威胁区", "3 突出危险区" }, dicZones.Keys);
            // no danger above the shallowest outburst point with a depth (350)
            Assert.Equal(99.9, dicZones["1 非突出危险区"].XMin, 6);
            Assert.Equal(250.1, dicZones["1 非突出危险区"].XMax, 6);
            // danger below the gush depth less sin·cos of the dip ·10: 500 − 1.71; it covers B's own danger zone
            double dblGushX = 500 - Math.Sin(Math.PI / 18) * Math.Cos(Math.PI / 18) * 10 - 100;
            Assert.Equal(dblGushX - 0.2, dicZones["3 突出危险区"].XMin, 6);
            Assert.Equal(900, dicZones["3 突出危险区"].XMax, 6);
            Assert.Equal(250.1, dicZones["2 突出威胁区"].XMin, 6);
            Assert.Equal(dblGushX - 0.2, dicZones["2 突出威胁区"].XMax, 6);
            // the fault's influence zone: compressive, 40 on each side
            Assert.Equal("POLYGON Z((340 400 0, 340 100 0, 260 100 0, 260 400 0, 340 400 0))", TestDatabase.Scalar("Select SHAPE From TectonicEffectArea_3"));
        }

        [Fact]
        public void ACellsKDecidesWhetherItHasADangerZone()
        {
            // K = ΔP/f ≥ 15: A with 14.9 is a threat, B with 15 has its danger zone below the critical depth
            TestDatabase.Execute("Update CoalSample_3 Set DELTAP=14.9 Where OBJECTID=1; Update CoalSample_3 Set DELTAP=15 Where OBJECTID=2");
            SortedDictionary<string, IEnvelope> dicZones = RunFromMenu();
            Assert.Equal(new[] { "1 非突出危险区", "2 突出威胁区", "3 突出危险区" }, dicZones.Keys);
            Assert.InRange(dicZones["3 突出危险区"].XMin, 600, 700);
            Assert.Equal(900, dicZones["3 突出危险区"].XMax, 6);

            // anthracite: K ≥ 20; now A with 20 has a danger zone below its critical depth (≈ 440.5), B with 15 none
            TestDatabase.Execute("Update CoalSeam Set CoalType=7; Update CoalSample_3 Set DELTAP=20 Where OBJECTID=1");
            TestDatabase.ForgetSeamInfoAndLayers();
            dicZones = RunFromMenu();
            Assert.InRange(dicZones["3 突出危险区"].XMin, 340.1, 340.5);
            Assert.Equal(500.2, dicZones["3 突出危险区"].XMax, 6);
            Assert.Equal(900, dicZones["2 突出威胁区"].XMax, 6);
        }

        [Fact]
        public void TheDangerZoneLiesBelowTheDepthWhereDReachesAQuarter()
        {
            // D = (0.0075·H/f − 3)·(P − 0.74) = 0.25 with B's P = 0.1 + 0.001·H and f = 0.5 (ΔP 10, K still 20): the root of
            // 0.000015·H² − 0.0126·H + 1.67; the bisection stops within 0.001 of D = 0.25 (0.3 in depth) on the shallow side
            TestDatabase.Execute("Update CoalSample_3 Set DELTAP=10, LOOSEFIRM=0.5 Where OBJECTID=2");
            double dblCriticalDepth = (0.0126 + Math.Sqrt(0.0126 * 0.0126 - 4 * 0.000015 * 1.67)) / (2 * 0.000015);
            Assert.InRange(RunFromMenu()["3 突出危险区"].XMin, dblCriticalDepth - 100 - 0.2 - 0.31, dblCriticalDepth - 100 - 0.2);

            // with the shallowest outburst point within 50 of the critical depth (≈ 675) the whole cell is in danger:
            // its part below the no-danger zone
            TestDatabase.Execute("Update ObrtAcidPoint_3 Set SHAPE='POINT Z (530 250 0)', DEPTHVALUE=630 Where OBJECTID=2");
            Assert.Equal(530.1, RunFromMenu()["3 突出危险区"].XMin, 6);
            TestDatabase.Execute("Update ObrtAcidPoint_3 Set SHAPE='POINT Z (520 250 0)', DEPTHVALUE=620 Where OBJECTID=2");
            Assert.InRange(RunFromMenu()["3 突出危险区"].XMin, dblCriticalDepth - 100 - 0.2 - 0.31, dblCriticalDepth - 100 - 0.2);
        }

        [Fact]
        public void ALoopOfTheDepthContourLeavesTheRestOfTheBorderWithAHole()
        {
            // depth 100 but 500 in the cell at (450,250): the contour at 300 is a loop inside the border, and the pieces
            // cover the border once
            TestDatabase.Execute("Update GDB_Rasters Set Cells='" + string.Join(" ", Enumerable.Range(0, 50).Select(i => i == 24 ? "500" : "100"))
                + "' Where Name='LayerNameCoalSeamTopFloorDepth_3'");
            using (frmGGMSMapMain pMapMain = OpenMainWindow())
            {
                IPolygon pBorder = MapLayersRefrence.DicMineBorederFeaturelLayer["3"].FeatureClass.GetFeature(1).ShapeCopy as IPolygon;
                ESRI.ArcGIS.esriSystem.IArray arrayHigher, arrayLower;
                new AreaDangerForecastSupport().CutAndClassCoalSeamByDepth(300, pBorder, out arrayHigher, out arrayLower, MapLayersRefrence.DicDepthRaterLayer["3"]);
                Assert.Equal(1, arrayHigher.Count);
                Assert.Equal(1, arrayLower.Count);
                double dblLoopArea = ((IArea)arrayHigher.get_Element(0)).Area;
                Assert.InRange(dblLoopArea, 1000, 20000);
                Assert.Equal(240000 - dblLoopArea, ((IArea)arrayLower.get_Element(0)).Area, 6);
            }
        }

        [Fact]
        public void WithoutOutburstPointsNoDangerEndsWhereACellsPressureFirstReaches074()
        {
            // A reaches 0.74 at depth 235, B at 640: the bisection's depth within 0.001 MPa (0.25 in depth)
            TestDatabase.Execute("Delete From ObrtAcidPoint_3");
            Assert.InRange(RunFromMenu()["1 非突出危险区"].XMax, 135.1 - 0.25, 135.1);

            // and so with outburst points off the depth raster
            TestDatabase.Execute("Insert Into ObrtAcidPoint_3 (SHAPE,DEPTHVALUE) Values ('POINT Z (1500 250 0)',350)");
            Assert.InRange(RunFromMenu()["1 非突出危险区"].XMax, 135.1 - 0.25, 135.1);
        }
    }
}
