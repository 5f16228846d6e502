// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry): PointClass, a point with X, Y and Z.
// A new point is empty until its coordinates are set; Z is NaN until set.
using System;
using NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    public class PointClass : GeometryBase, IPoint
    {
        private double m_dblX = double.NaN;
        private double m_dblY = double.NaN;
        private double m_dblZ = double.NaN;

        public PointClass()
        {
        }

        internal PointClass(double dblX, double dblY, double dblZ)
        {
            m_dblX = dblX;
            m_dblY = dblY;
            m_dblZ = dblZ;
        }

        public double X { get { return m_dblX; } set { m_dblX = value; } }

        public double Y { get { return m_dblY; } set { m_dblY = value; } }

        public double Z { get { return m_dblZ; } set { m_dblZ = value; } }

        public void PutCoords(double X, double Y)
        {
            m_dblX = X;
            m_dblY = Y;
        }

        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPoint; } }

        public override esriGeometryDimension Dimension { get { return esriGeometryDimension.esriGeometry0Dimension; } }

        public override bool IsEmpty { get { return double.IsNaN(m_dblX) || double.IsNaN(m_dblY); } }

        internal override void SetEmpty()
        {
            m_dblX = m_dblY = m_dblZ = double.NaN;
        }

        /// <summary>A copy of this point (coordinates, spatial reference, Z awareness).</summary>
        internal PointClass Copy()
        {
            PointClass pPoint = new PointClass(m_dblX, m_dblY, m_dblZ);
            CopyPropertiesTo(pPoint);
            return pPoint;
        }

        /// <summary>Takes the coordinates (X, Y, Z) of another point.</summary>
        internal void SetCoordsFrom(IPoint pPoint)
        {
            m_dblX = pPoint.X;
            m_dblY = pPoint.Y;
            m_dblZ = pPoint.Z;
        }

        internal Coordinate ToCoordinate()
        {
            return new CoordinateZ(m_dblX, m_dblY, m_dblZ);
        }

        internal override NetTopologySuite.Geometries.Geometry ToNtsGeometry()
        {
            if (IsEmpty) return NtsBridge.Factory.CreatePoint();
            return NtsBridge.Factory.CreatePoint(ToCoordinate());
        }

        internal override void SetFromNts(NetTopologySuite.Geometries.Geometry pGeometry)
        {
            SetEmpty();
            if (pGeometry == null || pGeometry.IsEmpty) return;
            Coordinate c = pGeometry.Coordinate;
            m_dblX = c.X;
            m_dblY = c.Y;
            m_dblZ = c.Z;
        }

        internal override void ForEachVertex(Action<PointClass> pAction)
        {
            pAction(this);
        }
    }
}
