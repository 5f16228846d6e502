// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry): CircularArcClass, a circular arc segment. Only full
// circles are built (IConstructCircularArc.ConstructCircle); when the arc goes into a polyline or polygon
// it is densified to vertices.
using System;
using System.Collections.Generic;

namespace ESRI.ArcGIS.Geometry
{
    public class CircularArcClass : GeometryBase, ISegment, IConstructCircularArc
    {
        /// <summary>Vertices per full circle when the arc is densified.</summary>
        internal const int CircleVertexCount = 96;

        private PointClass m_pCenter;
        private double m_dblRadius;
        private bool m_bCCW;

        /// <summary>A full circle around centerPoint, starting and ending at its top (center + radius in Y).</summary>
        public void ConstructCircle(IPoint centerPoint, double radius, bool isCCW)
        {
            m_pCenter = new PointClass();
            m_pCenter.SetCoordsFrom(centerPoint);
            m_dblRadius = Math.Abs(radius);
            m_bCCW = isCCW;
            m_pSpatialReference = centerPoint.SpatialReference;
        }

        /// <summary>The circle as vertices from the start point round to the start point again.</summary>
        internal List<PointClass> Densified()
        {
            List<PointClass> lstVertices = new List<PointClass>();
            if (m_pCenter == null || m_pCenter.IsEmpty) return lstVertices;
            double dblStart = Math.PI / 2;
            double dblStep = 2 * Math.PI / CircleVertexCount * (m_bCCW ? 1 : -1);
            for (int i = 0; i < CircleVertexCount; i++)
            {
                double dblAngle = dblStart + dblStep * i;
                lstVertices.Add(new PointClass(m_pCenter.X + m_dblRadius * Math.Cos(dblAngle),
                                               m_pCenter.Y + m_dblRadius * Math.Sin(dblAngle), m_pCenter.Z));
            }
            lstVertices.Add(lstVertices[0].Copy());
            return lstVertices;
        }

        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryCircularArc; } }

        public override esriGeometryDimension Dimension { get { return esriGeometryDimension.esriGeometry1Dimension; } }

        public override bool IsEmpty { get { return m_pCenter == null || m_pCenter.IsEmpty; } }

        internal override void SetEmpty()
        {
            m_pCenter = null;
            m_dblRadius = 0;
        }

        internal override void ForEachVertex(Action<PointClass> pAction)
        {
            foreach (PointClass p in Densified()) pAction(p);
        }

        internal override NetTopologySuite.Geometries.Geometry ToNtsGeometry()
        {
            List<List<PointClass>> lstParts = new List<List<PointClass>>();
            lstParts.Add(Densified());
            return NtsBridge.PartsToLineal(lstParts);
        }

        internal override void SetFromNts(NetTopologySuite.Geometries.Geometry pGeometry)
        {
            throw new NotSupportedException("A circular arc cannot take the result of a topological operation.");
        }
    }
}
