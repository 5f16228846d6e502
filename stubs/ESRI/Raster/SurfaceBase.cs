// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase ISurface): what raster surfaces and TINs share — draping
// shapes on the surface (InterpolateShape, InterpolateShapeVertices) through NetTopologySuite, and writing
// contour lines into a feature class.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.Densify;
using NetTopologySuite.Geometries;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// Base of the surface coclasses RasterSurfaceClass and TinClass (not an ArcGIS type).
    /// 表面的公共部分: 取高程、沿表面插值几何、生成等值线要素. 栅格表面与三角网各自给出高程、坡向、等值线与数据范围.
    /// </summary>
    public abstract class SurfaceBase : ISurface
    {
        /// <summary>
        /// Gives raster surfaces and TINs their shared ISurface behaviour, with each subclass
        /// supplying heights, aspect, contour lines, data area and default step. InterpolateShape
        /// converts the shape to NetTopologySuite and densifies lines and polygons by the step. It
        /// then drops off-surface points, splits lines into runs of at least two on-surface
        /// vertices, and clips polygons to DataArea before draping, where a vertex left off the
        /// surface keeps a NaN Z. InterpolateShapeVertices demands a height at every vertex, and a
        /// private exception turns any miss into a null result. Contour writes each line as a flat
        /// polyline feature, adding the level field when the class lacks it.
        /// </summary>
        internal SurfaceBase()
        {
        }

        /// <summary>Height at (x, y); NaN off the surface.</summary>
        internal abstract double ElevationAt(double x, double y);

        /// <summary>Aspect at (x, y) in radians; -1 where flat, NaN off the surface.</summary>
        internal abstract double AspectAt(double x, double y);

        /// <summary>Contour lines per level, in map coordinates.</summary>
        internal abstract List<KeyValuePair<double, List<Coordinate[]>>> ContourLines(double dblBase, double dblInterval);

        /// <summary>The area where the surface has heights (used to clip polygons before draping).</summary>
        internal abstract NtsGeometry DataArea();

        /// <summary>Densification step when none is given (NaN: keep the vertices only).</summary>
        internal abstract double DefaultStepSize { get; }

        #region ISurface

        public double GetElevation(IPoint pPoint)
        {
            if (pPoint == null || pPoint.IsEmpty) return double.NaN;
            return ElevationAt(pPoint.X, pPoint.Y);
        }

        public double get_Z(double X, double Y)
        {
            return ElevationAt(X, Y);
        }

        public double GetAspectRadians(IPoint pPoint)
        {
            if (pPoint == null || pPoint.IsEmpty) return double.NaN;
            return AspectAt(pPoint.X, pPoint.Y);
        }

        public void InterpolateShape(IGeometry pShape, out IGeometry ppOutShape, ref object pStepSize)
        {
            ppOutShape = null;
            if (pShape == null || pShape.IsEmpty) return;
            double dblStep = DefaultStepSize;
            if (pStepSize != null && !(pStepSize is Missing) && !(pStepSize is DBNull))
            {
                dblStep = Convert.ToDouble(pStepSize, CultureInfo.InvariantCulture);
            }

            NtsGeometry pInput = NtsBridge.ToNts(pShape);
            NtsGeometry pResult = null;
            if (pInput is NetTopologySuite.Geometries.Point || pInput is MultiPoint)
            {
                List<Coordinate> lstPoints = new List<Coordinate>();
                foreach (Coordinate c in pInput.Coordinates)
                {
                    double z = ElevationAt(c.X, c.Y);
                    if (!double.IsNaN(z)) lstPoints.Add(new CoordinateZ(c.X, c.Y, z));
                }
                if (lstPoints.Count == 0) return;
                if (pInput is NetTopologySuite.Geometries.Point) pResult = NtsBridge.Factory.CreatePoint(lstPoints[0]);
                else pResult = NtsBridge.Factory.CreateMultiPointFromCoords(lstPoints.ToArray());
            }
            else if (pInput is LineString || pInput is MultiLineString)
            {
                List<LineString> lstParts = new List<LineString>();
                for (int i = 0; i < pInput.NumGeometries; i++)
                {
                    NtsGeometry pPart = pInput.GetGeometryN(i);
                    if (dblStep > 0) pPart = Densifier.Densify(pPart, dblStep);
                    // runs of vertices on the surface become the parts of the result
                    List<Coordinate> lstRun = new List<Coordinate>();
                    foreach (Coordinate c in pPart.Coordinates)
                    {
                        double z = ElevationAt(c.X, c.Y);
                        if (double.IsNaN(z))
                        {
                            if (lstRun.Count >= 2) lstParts.Add(NtsBridge.Factory.CreateLineString(lstRun.ToArray()));
                            lstRun.Clear();
                            continue;
                        }
                        lstRun.Add(new CoordinateZ(c.X, c.Y, z));
                    }
                    if (lstRun.Count >= 2) lstParts.Add(NtsBridge.Factory.CreateLineString(lstRun.ToArray()));
                }
                if (lstParts.Count == 0) return;
                pResult = lstParts.Count == 1 ? (NtsGeometry)lstParts[0] : NtsBridge.Factory.CreateMultiLineString(lstParts.ToArray());
            }
            else if (pInput is NetTopologySuite.Geometries.Polygon || pInput is MultiPolygon)
            {
                NtsGeometry pArea = DataArea();
                if (pArea == null || pArea.IsEmpty) return;
                NtsGeometry pClipped = pArea.Covers(pInput) ? pInput : pInput.Intersection(pArea);
                List<NetTopologySuite.Geometries.Polygon> lstPolygons = new List<NetTopologySuite.Geometries.Polygon>();
                for (int i = 0; i < pClipped.NumGeometries; i++)
                {
                    NetTopologySuite.Geometries.Polygon pPolygon = pClipped.GetGeometryN(i) as NetTopologySuite.Geometries.Polygon;
                    if (pPolygon == null || pPolygon.IsEmpty) continue;
                    if (dblStep > 0) pPolygon = Densifier.Densify(pPolygon, dblStep) as NetTopologySuite.Geometries.Polygon;
                    if (pPolygon != null) lstPolygons.Add((NetTopologySuite.Geometries.Polygon)WithHeights(pPolygon, false));
                }
                if (lstPolygons.Count == 0) return;
                pResult = lstPolygons.Count == 1 ? (NtsGeometry)lstPolygons[0] : NtsBridge.Factory.CreateMultiPolygon(lstPolygons.ToArray());
            }
            else
            {
                throw new ArgumentException("InterpolateShape takes a point, multipoint, polyline or polygon.");
            }

            ppOutShape = NtsBridge.FromNts(pResult);
            ppOutShape.SpatialReference = pShape.SpatialReference;
        }

        public void InterpolateShapeVertices(IGeometry pShape, out IGeometry ppOutShape)
        {
            ppOutShape = null;
            if (pShape == null || pShape.IsEmpty) return;
            NtsGeometry pInput = NtsBridge.ToNts(pShape);
            NtsGeometry pResult;
            try
            {
                pResult = WithHeights(pInput, true);
            }
            catch (OffSurfaceException)
            {
                return;
            }
            ppOutShape = NtsBridge.FromNts(pResult);
            ppOutShape.SpatialReference = pShape.SpatialReference;
        }

        public void Contour(double referenceContourHeight, double interval, IFeatureClass pFeatureClass, string FieldName, int digitsAfterDecimalPoint)
        {
            if (pFeatureClass == null) throw new ArgumentNullException("pFeatureClass");
            List<KeyValuePair<double, List<Coordinate[]>>> lstLevels = ContourLines(referenceContourHeight, interval);
            WriteContours(pFeatureClass, FieldName, digitsAfterDecimalPoint, lstLevels);
        }

        #endregion

        /// <summary>
        /// Writes contour lines as polyline features, one feature per line, with the level in the field (added
        /// as a double field, or an integer one for 0 digits, when the class lacks it).
        /// </summary>
        internal static void WriteContours(IFeatureClass pFeatureClass, string strFieldName, int nDigits, List<KeyValuePair<double, List<Coordinate[]>>> lstLevels)
        {
            if (string.IsNullOrEmpty(strFieldName)) strFieldName = "Contour";
            nDigits = Math.Max(0, Math.Min(15, nDigits));
            int nField = pFeatureClass.FindField(strFieldName);
            if (nField < 0)
            {
                IFieldEdit pFieldEdit = new FieldClass();
                pFieldEdit.Name_2 = strFieldName;
                pFieldEdit.Type_2 = nDigits == 0 ? esriFieldType.esriFieldTypeInteger : esriFieldType.esriFieldTypeDouble;
                pFeatureClass.AddField(pFieldEdit);
                nField = pFeatureClass.FindField(strFieldName);
            }

            foreach (KeyValuePair<double, List<Coordinate[]>> pLevel in lstLevels)
            {
                double dblValue = Math.Round(pLevel.Key, nDigits);
                foreach (Coordinate[] arrLine in pLevel.Value)
                {
                    Coordinate[] arrFlat = new Coordinate[arrLine.Length];
                    for (int i = 0; i < arrLine.Length; i++) arrFlat[i] = new Coordinate(arrLine[i].X, arrLine[i].Y);
                    IFeature pFeature = pFeatureClass.CreateFeature();
                    pFeature.Shape = NtsBridge.FromNts(NtsBridge.Factory.CreateLineString(arrFlat));
                    if (nDigits == 0) pFeature.set_Value(nField, (int)dblValue);
                    else pFeature.set_Value(nField, dblValue);
                    pFeature.Store();
                }
            }
        }

        /// <summary>
        /// A copy of the geometry with Z from the surface at every vertex. Off the surface the Z is NaN, or with
        /// bRequireAll an OffSurfaceException is thrown.
        /// </summary>
        private NtsGeometry WithHeights(NtsGeometry pGeometry, bool bRequireAll)
        {
            GeometryFactory pFactory = NtsBridge.Factory;
            if (pGeometry is NetTopologySuite.Geometries.Point)
            {
                return pFactory.CreatePoint(Heights(pGeometry.Coordinates, bRequireAll)[0]);
            }
            if (pGeometry is LinearRing)
            {
                return pFactory.CreateLinearRing(Heights(pGeometry.Coordinates, bRequireAll));
            }
            if (pGeometry is LineString)
            {
                return pFactory.CreateLineString(Heights(pGeometry.Coordinates, bRequireAll));
            }
            if (pGeometry is NetTopologySuite.Geometries.Polygon)
            {
                NetTopologySuite.Geometries.Polygon pPolygon = (NetTopologySuite.Geometries.Polygon)pGeometry;
                LinearRing pShell = pFactory.CreateLinearRing(Heights(pPolygon.ExteriorRing.Coordinates, bRequireAll));
                LinearRing[] arrHoles = new LinearRing[pPolygon.NumInteriorRings];
                for (int i = 0; i < arrHoles.Length; i++) arrHoles[i] = pFactory.CreateLinearRing(Heights(pPolygon.GetInteriorRingN(i).Coordinates, bRequireAll));
                return pFactory.CreatePolygon(pShell, arrHoles);
            }
            NtsGeometry[] arrParts = new NtsGeometry[pGeometry.NumGeometries];
            for (int i = 0; i < arrParts.Length; i++) arrParts[i] = WithHeights(pGeometry.GetGeometryN(i), bRequireAll);
            if (pGeometry is MultiPoint) return pFactory.CreateMultiPoint(Array.ConvertAll(arrParts, p => (NetTopologySuite.Geometries.Point)p));
            if (pGeometry is MultiLineString) return pFactory.CreateMultiLineString(Array.ConvertAll(arrParts, p => (LineString)p));
            if (pGeometry is MultiPolygon) return pFactory.CreateMultiPolygon(Array.ConvertAll(arrParts, p => (NetTopologySuite.Geometries.Polygon)p));
            return pFactory.CreateGeometryCollection(arrParts);
        }

        private Coordinate[] Heights(Coordinate[] arrCoordinates, bool bRequireAll)
        {
            Coordinate[] arrResult = new Coordinate[arrCoordinates.Length];
            for (int i = 0; i < arrCoordinates.Length; i++)
            {
                double z = ElevationAt(arrCoordinates[i].X, arrCoordinates[i].Y);
                if (bRequireAll && double.IsNaN(z)) throw new OffSurfaceException();
                arrResult[i] = new CoordinateZ(arrCoordinates[i].X, arrCoordinates[i].Y, z);
            }
            return arrResult;
        }

        private class OffSurfaceException : Exception
        {
        }
    }
}
