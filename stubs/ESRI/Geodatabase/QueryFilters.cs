// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase): QueryFilterClass and SpatialFilterClass. The where clause
// goes to SQLite as it is; the spatial relation is computed on the geometries through NetTopologySuite.
using System;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// An attribute query: its where clause (empty: every row).
    /// </summary>
    public class QueryFilterClass : IQueryFilter
    {
        private string m_strWhereClause = "";

        public string WhereClause
        {
            get { return m_strWhereClause; }
            set { m_strWhereClause = value ?? ""; }
        }
    }

    /// <summary>
    /// An attribute query plus a spatial relation: a feature passes when "Geometry SpatialRel feature shape"
    /// holds (esriSpatialRelContains: the filter geometry contains the feature's shape).
    /// </summary>
    public class SpatialFilterClass : ISpatialFilter, IQueryFilter
    {
        private string m_strWhereClause = "";
        private IGeometry m_pGeometry;
        private esriSpatialRelEnum m_eSpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;

        public string WhereClause
        {
            get { return m_strWhereClause; }
            set { m_strWhereClause = value ?? ""; }
        }

        public IGeometry Geometry
        {
            get { return m_pGeometry; }
            set { m_pGeometry = value; }
        }

        public esriSpatialRelEnum SpatialRel
        {
            get { return m_eSpatialRel; }
            set { m_eSpatialRel = value; }
        }

        /// <summary>
        /// Tests the relation between the filter geometry (already turned into NTS) and a feature's shape.
        /// </summary>
        internal static bool Relates(NetTopologySuite.Geometries.Geometry pQueryGeometry, esriSpatialRelEnum eSpatialRel, NetTopologySuite.Geometries.Geometry pTargetGeometry)
        {
            if (pQueryGeometry == null) return true;
            if (pTargetGeometry == null || pTargetGeometry.IsEmpty || pQueryGeometry.IsEmpty) return false;
            switch (eSpatialRel)
            {
                case esriSpatialRelEnum.esriSpatialRelUndefined:
                case esriSpatialRelEnum.esriSpatialRelIntersects:
                    return pQueryGeometry.Intersects(pTargetGeometry);
                case esriSpatialRelEnum.esriSpatialRelEnvelopeIntersects:
                case esriSpatialRelEnum.esriSpatialRelIndexIntersects:
                    return pQueryGeometry.EnvelopeInternal.Intersects(pTargetGeometry.EnvelopeInternal);
                case esriSpatialRelEnum.esriSpatialRelTouches:
                    return pQueryGeometry.Touches(pTargetGeometry);
                case esriSpatialRelEnum.esriSpatialRelOverlaps:
                    return pQueryGeometry.Overlaps(pTargetGeometry);
                case esriSpatialRelEnum.esriSpatialRelCrosses:
                    return pQueryGeometry.Crosses(pTargetGeometry);
                case esriSpatialRelEnum.esriSpatialRelWithin:
                    return pQueryGeometry.Within(pTargetGeometry);
                case esriSpatialRelEnum.esriSpatialRelContains:
                    return pQueryGeometry.Contains(pTargetGeometry);
                default:
                    throw new NotSupportedException("Spatial relation " + eSpatialRel + " is not supported.");
            }
        }
    }
}
