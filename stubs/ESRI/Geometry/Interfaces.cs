// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry): the geometry interfaces the program calls, with only
// the members it uses. Indexed properties are get_X(i) methods, as in the interop assembly.
namespace ESRI.ArcGIS.Geometry
{
    /// <summary>Spatial reference: geometries and datasets only carry it along (no projection here).</summary>
    public interface ISpatialReference
    {
    }

    public interface IGeometry
    {
        esriGeometryType GeometryType { get; }
        ISpatialReference SpatialReference { get; set; }
        bool IsEmpty { get; }
        IEnvelope Envelope { get; }
        void SnapToSpatialReference();
    }

    public interface IPoint : IGeometry
    {
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
        void PutCoords(double X, double Y);
    }

    public interface IEnvelope : IGeometry
    {
        double XMin { get; set; }
        double YMin { get; set; }
        double XMax { get; set; }
        double YMax { get; set; }
        double Width { get; }
        double Height { get; }
        IPoint LowerLeft { get; set; }
        IPoint LowerRight { get; set; }
        IPoint UpperLeft { get; set; }
        IPoint UpperRight { get; set; }
        void Expand(double dx, double dy, bool asRatio);
        void PutCoords(double XMin, double YMin, double XMax, double YMax);
        void Union(IEnvelope inEnvelope);
    }

    public interface ICurve : IGeometry
    {
        double Length { get; }
        IPoint FromPoint { get; set; }
        IPoint ToPoint { get; set; }
        bool IsClosed { get; }
        void QueryPoint(esriSegmentExtension extension, double DistanceAlongCurve, bool asRatio, IPoint outPoint);
    }

    /// <summary>A segment; only circular arcs (CircularArcClass) are built here.</summary>
    public interface ISegment : IGeometry
    {
    }

    public interface IPolycurve : ICurve
    {
        void Densify(double maxSegmentLength, double maxDeviation);
        void Smooth(double maxAllowableOffset);
        void SplitAtPoint(IPoint splitPoint, bool projectOnto, bool createPart, out bool SplitHappened, out int newPartIndex, out int newSegmentIndex);
    }

    public interface IPolyline : IPolycurve
    {
    }

    public interface IPolygon : IPolycurve
    {
    }

    public interface IPolygon4 : IPolygon
    {
        IGeometryBag ExteriorRingBag { get; }
        IGeometryBag get_InteriorRingBag(IRing exteriorRing);
    }

    /// <summary>
    /// In the engine IRing derives from ICurve, so Length, FromPoint, ToPoint and IsClosed can be
    /// read on a ring; here a ring offers only the IGeometry members and IsExterior.
    /// </summary>
    public interface IRing : IGeometry
    {
        bool IsExterior { get; }
    }

    public interface IGeometryBag : IGeometry
    {
    }

    public interface IPointCollection
    {
        int PointCount { get; }
        IPoint get_Point(int i);
        void AddPoint(IPoint inPoint, ref object before, ref object after);
        void AddPointCollection(IPointCollection newPoints);
        void UpdatePoint(int i, IPoint p);
        void RemovePoints(int Index, int Count);
    }

    public interface ISegmentCollection
    {
        void AddSegment(ISegment inSegment, ref object before, ref object after);
    }

    public interface IGeometryCollection
    {
        int GeometryCount { get; }
        IGeometry get_Geometry(int Index);
        void AddGeometry(IGeometry inGeometry, ref object before, ref object after);
        void AddGeometryCollection(IGeometryCollection newGeometries);
    }

    public interface IEnumGeometry
    {
        IGeometry Next();
        void Reset();
    }

    public interface ITopologicalOperator
    {
        void Simplify();
        IGeometry Boundary { get; }
        IGeometry Buffer(double distance);
        void ConstructUnion(IEnumGeometry geometries);
        IGeometry Intersect(IGeometry other, esriGeometryDimension resultDimension);
        IGeometry Difference(IGeometry other);
        void Cut(IPolyline cutter, out IGeometry leftGeom, out IGeometry rightGeom);
    }

    public interface ITopologicalOperator2 : ITopologicalOperator
    {
        bool IsKnownSimple { get; set; }
    }

    public interface IRelationalOperator
    {
        bool Contains(IGeometry other);
        bool Within(IGeometry other);
        bool Disjoint(IGeometry other);
    }

    public interface IProximityOperator
    {
        double ReturnDistance(IGeometry other);
        IPoint ReturnNearestPoint(IPoint p, esriSegmentExtension extension);
    }

    public interface IArea
    {
        double Area { get; }
        IPoint LabelPoint { get; }
    }

    public interface IZAware
    {
        bool ZAware { get; set; }
    }

    public interface IZ
    {
        void SetConstantZ(double zLevel);
    }

    public interface IZCollection
    {
        void OffsetZs(double zOffset);
    }

    public interface IHitTest
    {
        bool HitTest(IPoint QueryPoint, double searchRadius, esriGeometryHitPartType geometryPart, IPoint hitPoint,
            ref double hitDistance, ref int hitPartIndex, ref int hitSegmentIndex, ref bool bRightSide);
    }

    public interface IConstructCircularArc
    {
        void ConstructCircle(IPoint centerPoint, double radius, bool isCCW);
    }
}
