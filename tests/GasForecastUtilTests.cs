/*
 * Checks the helpers behind the gas forecast: coal-sample averages inside a polygon or over the
 * whole layer, burial depth read from a ground raster and a seam raster, gas pressure fitted
 * through measured points and the regolith point, deleting features by a where clause, and merging
 * two arrays. xUnit builds a new instance for each fact, so every test starts from the database
 * the constructor creates. The depth and pressure tests share the rasters from
 * AddGroundAndSeamRasters, so each pressure case can be checked as arithmetic on depth = x.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using IXVOTEC.MSRP.GGMS.GAPClient;
using Xunit;
using static GAPClient.Tests.TestUi;

namespace GAPClient.Tests
{
    /// <summary>
    /// The coal-sample averages, the burial depth from the two rasters, the gas pressure from measured points and
    /// the delete by filter, on a fresh database (seam "3").
    /// </summary>
    public class GasForecastUtilTests
    {
        public GasForecastUtilTests()
        {
            TestDatabase.Create();
        }

        /// <summary>
        /// Two rasters of 10 × 2 cells of 100 from (0, 0): the ground at 500, the seam floor at 500 − x, so the
        /// depth at x is x between the cell centres (x from 50 to 950).
        /// </summary>
        private static void AddGroundAndSeamRasters()
        {
            TestDatabase.AddRaster("GroundRaster", 0, 0, 10, 2, x => 500);
            // Depth is ground less seam floor, 500 − (500 − x) = x, so a point's x is its burial
            // depth.
            TestDatabase.AddRaster("GeologyRaster_3", 0, 0, 10, 2, x => 500 - x);
        }

        [Fact]
        public void AveragesTakeTheReliableSamplesInsideThePolygon()
        {
            // Only the first two rows are reliable and inside the 0–500 square. The (150, 150) row
            // is inside but has reliability 0; counting it would make f0 (4 + 6 + 100)/3. The
            // (900, 900) row is outside.
            TestDatabase.Execute("Insert Into CoalSample_3 (SHAPE,F0,DELTAP,LOOSEFIRM,CH4A,RELIABILITY) Values "
                + "('POINT Z (100 100 0)',4,10,0.5,Null,1), ('POINT Z (200 200 0)',6,20,1.5,Null,1), "
                + "('POINT Z (150 150 0)',100,100,100,100,0), ('POINT Z (900 900 0)',8,30,1,20,1)");
            IFeatureLayer pLayer = TestDatabase.OpenFeatureLayer("CoalSample_3");
            // Type.Missing for the before and after arguments appends each vertex at the end;
            // repeating (0, 0) closes the ring.
            object pMissing = Type.Missing;
            IPointCollection pSquare = new PolygonClass();
            pSquare.AddPoint(NewPoint(0, 0), ref pMissing, ref pMissing);
            pSquare.AddPoint(NewPoint(0, 500), ref pMissing, ref pMissing);
            pSquare.AddPoint(NewPoint(500, 500), ref pMissing, ref pMissing);
            pSquare.AddPoint(NewPoint(500, 0), ref pMissing, ref pMissing);
            pSquare.AddPoint(NewPoint(0, 0), ref pMissing, ref pMissing);

            GAPParamAvgValueInfo pInside = GAPParamAvgValueInfo.GetGAPParamAvgValueInfo(pLayer, pSquare as IPolygon);
            // f0 (4 + 6)/2 = 5, DeltaP (10 + 20)/2 = 15, LooseFirm (0.5 + 1.5)/2 = 1.0.
            Assert.Equal(5.0, pInside.f0, 6);
            Assert.Equal(15.0, pInside.DeltaP, 6);
            Assert.Equal(1.0, pInside.LooseFirm, 6);
            // no reliable sample inside has a: the layer's average
            Assert.Equal(20.0, pInside.a, 6);

            // A null polygon averages the whole layer, still without the unreliable row: f0 (4 + 6
            // + 8)/3 = 6 and DeltaP (10 + 20 + 30)/3 = 20. No row sets VDAF, so its average is 0.
            GAPParamAvgValueInfo pWhole = GAPParamAvgValueInfo.GetGAPParamAvgValueInfo(pLayer, null);
            Assert.Equal(6.0, pWhole.f0, 6);
            Assert.Equal(20.0, pWhole.DeltaP, 6);
            Assert.Equal(0.0, pWhole.Vdaf, 6);
        }

        [Fact]
        public void DepthIsGroundLessSeamAndZeroOffTheRasters()
        {
            AddGroundAndSeamRasters();
            IRasterLayer pGround = TestDatabase.OpenRasterLayer("GroundRaster");
            IRasterLayer pSeam = TestDatabase.OpenRasterLayer("GeologyRaster_3");

            Assert.Equal(300.0, SpatialOpUtil.GetPointDepth(NewPoint(300, 100), pGround, pSeam), 6);
            // 725 lies between cell centres, so the depth still equals x there.
            Assert.Equal(725.0, SpatialOpUtil.GetPointDepth(NewPoint(725, 60), pGround, pSeam), 6);
            // x = 3000 is beyond the rasters' 0–1000 extent; a missing seam raster also gives 0.
            Assert.Equal(0.0, SpatialOpUtil.GetPointDepth(NewPoint(3000, 100), pGround, pSeam));
            Assert.Equal(0.0, SpatialOpUtil.GetPointDepth(NewPoint(300, 100), pGround, null));
        }

        [Fact]
        public void PressureFollowsTheLineThroughTheMeasuredPointsAndTheRegolith()
        {
            AddGroundAndSeamRasters();
            TestDatabase.Execute("Insert Into PressureBore_3 (SHAPE,CH4PRESSURE,RELIABILITY) Values ('POINT Z (300 100 0)',1.0,1), ('POINT Z (500 100 0)',1.4,1)");
            IRasterLayer pGround = TestDatabase.OpenRasterLayer("GroundRaster");
            IRasterLayer pSeam = TestDatabase.OpenRasterLayer("GeologyRaster_3");
            IFeatureLayer pBores = TestDatabase.OpenFeatureLayer("PressureBore_3");

            // one point: the line through (100, 0) and (300, 1.0)
            IArray pOnePoint = new ArrayClass();
            pOnePoint.Add(GAPCommonUtil.GetFeatureByOID(pBores, 1));
            // Slope (1.0 − 0)/(300 − 100) = 0.005, so at depth 700 the pressure is 0.005·600 =
            // 3.0.
            Assert.Equal(3.0, GasPCalculateUtil.GetTectonicNoDisappearGeoCellP(pSeam, pGround, pOnePoint, 700, 100), 6);

            // two points and the regolith point (100, 0): P = 0.0035·H − 0.25
            IArray pTwoPoints = new ArrayClass();
            pTwoPoints.Add(GAPCommonUtil.GetFeatureByOID(pBores, 1));
            pTwoPoints.Add(GAPCommonUtil.GetFeatureByOID(pBores, 2));
            // Least squares over (100, 0), (300, 1.0), (500, 1.4): the means are 300 and 0.8, Σ
            // dH·dP = 280 and Σ dH² = 80000, giving slope 0.0035 and 0.0035·700 − 0.25 = 2.2.
            Assert.Equal(2.2, GasPCalculateUtil.GetTectonicNoDisappearGeoCellP(pSeam, pGround, pTwoPoints, 700, 100), 6);
            // inside the gas regolith
            Assert.Equal(0.0, GasPCalculateUtil.GetTectonicNoDisappearGeoCellP(pSeam, pGround, pTwoPoints, 50, 100));
        }

        [Fact]
        public void BorrowedPointsGiveTheLineOrTheGradientFromTheCellsOwnPoint()
        {
            // The count 2 passed below limits the fit to the first two slots; the zero third slot
            // would pull the line through (0, 0).
            double[] arrGasP = new double[] { 1.0, 1.4, 0 };
            double[] arrDepth = new double[] { 300, 500, 0 };
            // P = 0.002·H + 0.4
            Assert.Equal(1.8, GasPCalculateUtil.OterP(arrGasP, arrDepth, 700, 2), 6);
            // 0.002·700 + 0.4 = 1.8.
            Assert.Equal(1.8, GasPCalculateUtil.GetTectonicDisappearGeoCellDeepP(arrGasP, arrDepth, 700, 2), 6);
            // gradient 0.002 from (300, 1.0), (500, 1.4), (400, 2.0), from the cell's own point (400, 2.0)
            Assert.Equal(2.6, GasPCalculateUtil.GetTectonicDisappearGeoCellDeepP(arrGasP, arrDepth, 700, 2, 2.0, 400), 6);
        }

        [Fact]
        public void DeleteByFilterDeletesTheMatchingFeaturesAndAnEmptyFilterAll()
        {
            TestDatabase.Execute("Insert Into CoalSample_3 (SHAPE,RELIABILITY) Values ('POINT Z (1 1 0)',1), ('POINT Z (2 2 0)',0), ('POINT Z (3 3 0)',1)");
            IFeatureLayer pLayer = TestDatabase.OpenFeatureLayer("CoalSample_3");

            // Only the row with RELIABILITY 0 goes, leaving 2 of 3.
            GAPCommonUtil.DeleteFeatuerFormFeatureClassByFilter(pLayer, "RELIABILITY=0");
            Assert.Equal(2L, (long)TestDatabase.Scalar("Select Count(*) From CoalSample_3"));
            // An empty where clause removes every remaining row.
            GAPCommonUtil.DeleteFeatuerFormFeatureClassByFilter(pLayer, "");
            Assert.Equal(0L, (long)TestDatabase.Scalar("Select Count(*) From CoalSample_3"));
        }

        [Fact]
        public void UnionAddsTheFirstArraysNewElementsToTheSecond()
        {
            object pShared = new object();
            IArray pFirst = new ArrayClass();
            pFirst.Add(pShared);
            pFirst.Add(new object());
            IArray pSecond = new ArrayClass();
            pSecond.Add(pShared);

            // pShared is already in pSecond, so only pFirst's second element is appended, giving
            // count 2.
            GAPCommonUtil.UnionTwoArray(pFirst, pSecond);
            Assert.Equal(2, pSecond.Count);
            // Assert.Same checks that the same object reference is appended, not a copy.
            Assert.Same(pFirst.get_Element(1), pSecond.get_Element(1));
        }
    }
}
