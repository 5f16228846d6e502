/*
 * Splits the geological cells along isolines into pieces inside or outside a fill range and checks
 * their areas and x extents. One test does this for depth, calling IsoLineFillExecutor directly on
 * a map that holds the cell and depth layers. The other drives the main window's gas-pressure fill
 * dialog, which logs the forecast and writes the pieces, tagged with the current user, to the fill
 * layer. Summary turns the pieces into one comparable string. The constructor builds the database
 * and opens the seam's layers before each test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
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
    /// Isoline fill of the geological cells (IsoLineFillExecutor) on a fresh database (seam "3"): mine border and
    /// cells A (x 0–200) and B (x 200–400), y 0–200, grid space 25; the depth raster gives depth 300 + x; one reliable
    /// bore (300, 100) of 2.2 MPa with regolith depth 100 and pressure 0.2, so the gas pressure is 1.0 + 0.004·x.
    /// </summary>
    public class IsoLineFillTests
    {
        public IsoLineFillTests()
        {
            TestDatabase.Create();
            // 6 × 4 cells of 100 from (−100, −100) cover x −100 to 500 and y −100 to 300, which
            // encloses the 0–400 × 0–200 border. The depth runs from 300 at x = 0 to 700 at x =
            // 400.
            TestDatabase.AddRaster("LayerNameCoalSeamTopFloorDepth_3", -100, -100, 6, 4, x => 300 + x);
            TestDatabase.Execute("Insert Into GAP_ParameterSet (CoalSeamCode,AFGridSpace,GFGridSpace,GasRegolithDepth,GasRegolithPressure,GasDefaultGrads,GasRegolithContent,IsNeedAvgPointValue) Values ('3',25,25,100,0.2,0.01,2,0)");
            TestDatabase.Execute("Insert Into MineBorder_3 (SHAPE,NAME) Values ('POLYGON Z ((0 0 0, 0 200 0, 400 200 0, 400 0 0, 0 0 0))','边界')");
            TestDatabase.Execute("Insert Into GeologyUnit_3 (SHAPE,NAME) Values ('POLYGON Z ((0 0 0, 0 200 0, 200 200 0, 200 0 0, 0 0 0))','A'), "
                + "('POLYGON Z ((200 0 0, 200 200 0, 400 200 0, 400 0 0, 200 0 0))','B')");
            // The bore lies at depth 300 + 300 = 600. The slope is (2.2 − 0.2)/(600 − 100) =
            // 0.004, so P = 0.2 + 0.004·(300 + x − 100) = 1.0 + 0.004·x.
            TestDatabase.Execute("Insert Into PressureBore_3 (SHAPE,CH4PRESSURE,RELIABILITY,ELEVATION) Values ('POINT Z (300 100 0)',2.2,1,0)");
            MapLayersRefrence.OpenCoalSeamLayers("3");
        }

        /// <summary>The area of the pieces and their x range, by whether they are in the range.</summary>
        private static string Summary(IEnumerable<KeyValuePair<bool, IGeometry>> lstPieces)
        {
            // OrderBy on the bool key puts the out group (false) before the in group; areas and x
            // bounds are rounded to whole numbers in the invariant culture.
            return string.Join("; ", lstPieces.GroupBy(p => p.Key).OrderBy(g => g.Key).Select(g => (g.Key ? "in " : "out ")
                + g.Sum(p => ((IArea)p.Value).Area).ToString("0", CultureInfo.InvariantCulture) + " x "
                + g.Min(p => p.Value.Envelope.XMin).ToString("0", CultureInfo.InvariantCulture) + "-"
                + g.Max(p => p.Value.Envelope.XMax).ToString("0", CultureInfo.InvariantCulture)).ToArray());
        }

        [Fact]
        public void DepthFillMarksThePiecesDeeperThanTheDepthAsTheBoreForecastCallsIt()
        {
            IMap pMap = new MapClass();
            pMap.AddLayer((ILayer)TestDatabase.OpenFeatureLayer("GeologyUnit_3"));
            pMap.AddLayer((ILayer)TestDatabase.OpenRasterLayer("LayerNameCoalSeamTopFloorDepth_3"));

            // Depth 550 means 300 + x = 550, so the contour lies at x = 250.
            IsoLineFillInitInfo pIsoLineFillInitInfo = new IsoLineFillInitInfo(550, 550, EnumFillRangeType.MoreThanSomeValue, EnumFillValueType.DepthFill,
                EnumGasValueForecastMethod.GasPDirectForecast, EnumGAPGasValueForecastState.OriginalState, "3", false);
            List<IsoLineFillResultInfo> lstResults = new IsoLineFillExecutor(pIsoLineFillInitInfo, "", pMap, "").ExecuteDepthIsoLineFill();

            // the 550 m contour (x = 250) cuts B; A and B's west part are shallower
            Assert.Equal(3, lstResults.Count);
            // Out is A (200·200 = 40000) plus B's west strip (50·200 = 10000) = 50000; in is B's
            // east part, 150·200 = 30000.
            Assert.Equal("out 50000 x 0-250; in 30000 x 250-400", Summary(lstResults.Select(r => new KeyValuePair<bool, IGeometry>(r.IsInFillRange, r.FillPolygon))));
        }

        [Fact]
        public void MainWindowStoresTheGasPressureFillForTheUser()
        {
            // One row belongs to the current user and one to another user; the current user's row
            // must be gone after the fill, while the other stays. Doubling apostrophes keeps the
            // user name a valid SQL literal.
            TestDatabase.Execute("Insert Into LayerNameGasPressureIsoFill_3 (SHAPE,UserID,ISFILLED) Values ('POLYGON Z ((0 0 0, 0 1 0, 1 1 0, 0 0 0))','"
                + Environment.UserName.Replace("'", "''") + "',1), ('POLYGON Z ((0 0 0, 0 1 0, 1 1 0, 0 0 0))','other',1)");
            using (frmGGMSMapMain pMapMain = OpenMainWindow())
            {
                MainMenuItem(pMapMain, "预测", "瓦斯压力等值线填充...").PerformClick();
                Form pForm = Application.OpenForms.Cast<Form>().Single(f => f.Text == "瓦斯压力等值线填充");
                ((ComboBox)pForm.Controls["cboRangeType"]).SelectedIndex = 2;
                // 1.6 MPa falls at x = (1.6 − 1.0)/0.004 = 150, and 2.2 MPa at x = 300.
                pForm.Controls["txtFrom"].Text = "1.6";
                pForm.Controls["txtTo"].Text = "2.2";
                ((Button)pForm.Controls["btnOK"]).PerformClick();
            }
            Assert.Equal(1L, TestDatabase.ForecastLogCount(EnumGAPForecastTaskType.FillGasIsolineArea, EnumGasValueType.GasPressure,
                EnumGasValueForecastMethod.GasPDirectForecast, EnumGAPGasValueForecastState.OriginalState));

            // the 1.6 and 2.2 MPa isolines (x = 150, 300) cut A and B; this user's earlier row is replaced
            List<KeyValuePair<bool, IGeometry>> lstPieces = new List<KeyValuePair<bool, IGeometry>>();
            IFeatureClass pFillClass = TestDatabase.OpenFeatureClass("LayerNameGasPressureIsoFill_3");
            IQueryFilter pQueryFilter = new QueryFilterClass();
            // Reads only the non-"other" rows; a surviving earlier triangle would add a fifth
            // piece of area 0.5.
            pQueryFilter.WhereClause = "UserID<>'other'";
            IFeatureCursor pCursor = pFillClass.Search(pQueryFilter, false);
            for (IFeature pFeature = pCursor.NextFeature(); pFeature != null; pFeature = pCursor.NextFeature())
            {
                Assert.Equal(Environment.UserName, pFeature.get_Value(pFeature.Fields.FindField("UserID")));
                lstPieces.Add(new KeyValuePair<bool, IGeometry>(Convert.ToInt32(pFeature.get_Value(pFeature.Fields.FindField("ISFILLED"))) == 1, pFeature.ShapeCopy));
            }
            // A splits at 150 and B at 300. Out is 150·200 + 100·200 = 50000; in is 50·200 +
            // 100·200 = 30000.
            Assert.Equal(4, lstPieces.Count);
            Assert.Equal("out 50000 x 0-400; in 30000 x 150-300", Summary(lstPieces));
            Assert.Equal(1L, TestDatabase.Scalar("Select Count(*) From LayerNameGasPressureIsoFill_3 Where UserID='other'"));
        }
    }
}
