// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry): EnvelopeClass, an axis-parallel rectangle
// (empty until its bounds are set). As a NetTopologySuite geometry it is the rectangle polygon.
using System;
using System.Collections.Generic;

namespace ESRI.ArcGIS.Geometry
{
    public class EnvelopeClass : GeometryBase, IEnvelope
    {
        private double m_dblXMin = double.NaN;
        private double m_dblYMin = double.NaN;
        private double m_dblXMax = double.NaN;
        private double m_dblYMax = double.NaN;

        public double XMin { get { return m_dblXMin; } set { m_dblXMin = value; } }

        public double YMin { get { return m_dblYMin; } set { m_dblYMin = value; } }

        public double XMax { get { return m_dblXMax; } set { m_dblXMax = value; } }

        public double YMax { get { return m_dblYMax; } set { m_dblYMax = value; } }

        public double Width { get { return IsEmpty ? 0 : m_dblXMax - m_dblXMin; } }

        public double Height { get { return IsEmpty ? 0 : m_dblYMax - m_dblYMin; } }

        public IPoint LowerLeft
        {
            get { return Corner(m_dblXMin, m_dblYMin); }
            set { m_dblXMin = value.X; m_dblYMin = value.Y; }
        }

        public IPoint LowerRight
        {
            get { return Corner(m_dblXMax, m_dblYMin); }
            set { m_dblXMax = value.X; m_dblYMin = value.Y; }
        }

        public IPoint UpperLeft
        {
            get { return Corner(m_dblXMin, m_dblYMax); }
            set { m_dblXMin = value.X; m_dblYMax = value.Y; }
        }

        public IPoint UpperRight
        {
            get { return Corner(m_dblXMax, m_dblYMax); }
            set { m_dblXMax = value.X; m_dblYMax = value.Y; }
        }

        private IPoint Corner(double dblX, double dblY)
        {
            PointClass pPoint = new PointClass(dblX, dblY, double.NaN);
            CopyPropertiesTo(pPoint);
            return pPoint;
        }

        /// <summary>
        /// Grows the envelope: by dx on the left and right and dy at the bottom and top, or (asRatio)
        /// scales its width by dx and its height by dy about the center.
        /// </summary>
        public void Expand(double dx, double dy, bool asRatio)
        {
            if (IsEmpty) return;
            if (asRatio)
            {
                double dblHalfWidth = (m_dblXMax - m_dblXMin) * dx / 2, dblHalfHeight = (m_dblYMax - m_dblYMin) * dy / 2;
                double dblCenterX = (m_dblXMin + m_dblXMax) / 2, dblCenterY = (m_dblYMin + m_dblYMax) / 2;
                SetBounds(dblCenterX - dblHalfWidth, dblCenterY - dblHalfHeight, dblCenterX + dblHalfWidth, dblCenterY + dblHalfHeight);
            }
            else
            {
                m_dblXMin -= dx;
                m_dblXMax += dx;
                m_dblYMin -= dy;
                m_dblYMax += dy;
            }
        }

        public void PutCoords(double XMin, double YMin, double XMax, double YMax)
        {
            SetBounds(XMin, YMin, XMax, YMax);
        }

        /// <summary>Grows this envelope to take in the other one (an empty one takes the other's bounds).</summary>
        public void Union(IEnvelope inEnvelope)
        {
            if (inEnvelope == null || inEnvelope.IsEmpty) return;
            if (IsEmpty)
            {
                SetBounds(inEnvelope.XMin, inEnvelope.YMin, inEnvelope.XMax, inEnvelope.YMax);
                return;
            }
            SetBounds(Math.Min(m_dblXMin, inEnvelope.XMin), Math.Min(m_dblYMin, inEnvelope.YMin),
                      Math.Max(m_dblXMax, inEnvelope.XMax), Math.Max(m_dblYMax, inEnvelope.YMax));
        }

        internal void SetBounds(double dblXMin, double dblYMin, double dblXMax, double dblYMax)
        {
            m_dblXMin = Math.Min(dblXMin, dblXMax);
            m_dblXMax = Math.Max(dblXMin, dblXMax);
            m_dblYMin = Math.Min(dblYMin, dblYMax);
            m_dblYMax = Math.Max(dblYMin, dblYMax);
        }

        /// <summary>The corners as a closed clockwise ring (lower left, upper left, upper right, lower right).</summary>
        internal List<PointClass> CornerRing()
        {
            List<PointClass> lstRing = new List<PointClass>();
            if (IsEmpty) return lstRing;
            double dblXMin = Math.Min(m_dblXMin, m_dblXMax), dblXMax = Math.Max(m_dblXMin, m_dblXMax);
            double dblYMin = Math.Min(m_dblYMin, m_dblYMax), dblYMax = Math.Max(m_dblYMin, m_dblYMax);
            lstRing.Add(new PointClass(dblXMin, dblYMin, double.NaN));
            lstRing.Add(new PointClass(dblXMin, dblYMax, double.NaN));
            lstRing.Add(new PointClass(dblXMax, dblYMax, double.NaN));
            lstRing.Add(new PointClass(dblXMax, dblYMin, double.NaN));
            lstRing.Add(new PointClass(dblXMin, dblYMin, double.NaN));
            return lstRing;
        }

        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryEnvelope; } }

        public override esriGeometryDimension Dimension { get { return esriGeometryDimension.esriGeometry2Dimension; } }

        public override bool IsEmpty
        {
            get { return double.IsNaN(m_dblXMin) || double.IsNaN(m_dblYMin) || double.IsNaN(m_dblXMax) || double.IsNaN(m_dblYMax); }
        }

        internal override void SetEmpty()
        {
            m_dblXMin = m_dblYMin = m_dblXMax = m_dblYMax = double.NaN;
        }

        internal override NetTopologySuite.Geometries.Geometry ToNtsGeometry()
        {
            List<List<PointClass>> lstParts = new List<List<PointClass>>();
            lstParts.Add(CornerRing());
            return NtsBridge.PartsToPolygonal(lstParts);
        }

        /// <summary>Takes the bounds of the given geometry.</summary>
        internal override void SetFromNts(NetTopologySuite.Geometries.Geometry pGeometry)
        {
            SetEmpty();
            if (pGeometry == null || pGeometry.IsEmpty) return;
            NetTopologySuite.Geometries.Envelope pEnvelope = pGeometry.EnvelopeInternal;
            SetBounds(pEnvelope.MinX, pEnvelope.MinY, pEnvelope.MaxX, pEnvelope.MaxY);
        }

        internal override void ForEachVertex(Action<PointClass> pAction)
        {
            foreach (PointClass p in CornerRing()) pAction(p);
        }
    }
}
