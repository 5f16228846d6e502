// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase TinClass): a TIN built from mass points, hard and soft
// breaklines and hard clip polygons (a conforming Delaunay triangulation through NetTopologySuite, see TinModel),
// with its surface (linear heights on the triangles, aspect, contours). SaveAs writes it as the file
// "<name>.tin" in the folder the path names; TinWorkspaceFactoryClass opens such folders again.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.Geometries;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// 三角网: 编辑 (加点、加断裂线、硬裁剪), 保存为文件, 以及作为表面取高程、坡向、等值线.
    /// </summary>
    public class TinClass : SurfaceBase, ITin, ITinEdit, ITinSurface, IDataset, IGeoDataset
    {
        /// <summary>The extension of a saved TIN file.</summary>
        internal const string CFileExtension = ".tin";

        private TinModel m_pModel = new TinModel();
        private string m_strFilePath = null;
        private bool m_bLoaded = true;
        private string m_strName = "";
        private IEnvelope m_pExtent = null;
        private bool m_bIsEditing = false;

        public TinClass()
        {
        }

        /// <summary>A TIN saved in a file; it is read on first use.</summary>
        internal TinClass(string strFilePath)
        {
            m_strFilePath = strFilePath;
            m_strName = Path.GetFileNameWithoutExtension(strFilePath);
            m_bLoaded = false;
        }

        private TinModel Model
        {
            get
            {
                if (!m_bLoaded)
                {
                    m_pModel = TinModel.Load(m_strFilePath);
                    m_bLoaded = true;
                }
                return m_pModel;
            }
        }

        /// <summary>
        /// A path as the program writes it (with '\' separators) turned into one for this system.
        /// </summary>
        internal static string ToLocalPath(string strPath)
        {
            if (strPath == null) return null;
            if (Path.DirectorySeparatorChar != '\\') strPath = strPath.Replace('\\', Path.DirectorySeparatorChar);
            return strPath;
        }

        #region IDataset

        /// <summary>The TIN's name: the file name without its extension ("" until saved).</summary>
        public string Name
        {
            get { return m_strName; }
        }

        #endregion

        #region IGeoDataset

        /// <summary>The extent given to InitNew, else the envelope of the area with heights.</summary>
        public IEnvelope Extent
        {
            get
            {
                if (m_pExtent != null) return m_pExtent;
                Envelope pArea = Model.GetDataArea().EnvelopeInternal;
                IEnvelope pEnvelope = new EnvelopeClass();
                if (pArea.IsNull) return pEnvelope;
                pEnvelope.XMin = pArea.MinX;
                pEnvelope.YMin = pArea.MinY;
                pEnvelope.XMax = pArea.MaxX;
                pEnvelope.YMax = pArea.MaxY;
                return pEnvelope;
            }
        }

        #endregion

        #region ITinEdit

        public void InitNew(IEnvelope pExtent)
        {
            m_pModel = new TinModel();
            m_bLoaded = true;
            m_strFilePath = null;
            m_strName = "";
            m_pExtent = pExtent;
            m_bIsEditing = true;
        }

        public void StartEditing()
        {
            m_bIsEditing = true;
        }

        public void StopEditing(bool saveEdits)
        {
            if (saveEdits && m_bIsEditing && m_strFilePath != null && m_bLoaded) m_pModel.Save(m_strFilePath);
            m_bIsEditing = false;
        }

        /// <summary>The TIN keeps no spatial reference: nothing here reads it.</summary>
        public void SetSpatialReference(ISpatialReference pSpatialReference)
        {
        }

        /// <summary>
        /// TagValue is ignored here, so added nodes carry no tag; ArcGIS keeps the tag value with
        /// the node it adds.
        /// </summary>
        public void AddPointZ(IPoint pPoint, int TagValue)
        {
            if (pPoint == null || pPoint.IsEmpty) return;
            Model.AddMassPoint(pPoint.X, pPoint.Y, pPoint.Z);
        }

        /// <summary>
        /// TagValue is ignored in this stub, unlike ArcGIS, which tags the nodes and edges the
        /// shape adds with it.
        /// </summary>
        public void AddShape(IGeometry pShape, esriTinSurfaceType Type, int TagValue, ref object pZ)
        {
            double dblZ = IsGiven(pZ) ? Convert.ToDouble(pZ, CultureInfo.InvariantCulture) : double.NaN;
            AddGeometry(pShape, Type, false, dblZ);
        }

        public void AddShapeZ(IGeometry pShape, esriTinSurfaceType Type, int TagValue, ref object pbUseShapeZ)
        {
            AddGeometry(pShape, Type, true, double.NaN);
        }

        /// <summary>
        /// pTagValueField is ignored here, so no tags are read from the features; ArcGIS takes each
        /// feature's tag value from that field.
        /// </summary>
        public void AddFromFeatureClass(IFeatureClass pFeatureClass, IQueryFilter pFilter, IField pHeightField, IField pTagValueField, esriTinSurfaceType Type, ref object pbUseShapeZ)
        {
            if (pFeatureClass == null) throw new ArgumentNullException("pFeatureClass");
            bool bUseShapeZ = IsGiven(pbUseShapeZ) && Convert.ToBoolean(pbUseShapeZ, CultureInfo.InvariantCulture);
            int nHeightField = pHeightField == null ? -1 : pFeatureClass.FindField(pHeightField.Name);
            if (pHeightField != null && nHeightField < 0) throw new ArgumentException("The feature class has no field " + pHeightField.Name + ".");

            IFeatureCursor pCursor = pFeatureClass.Search(pFilter, false);
            IFeature pFeature = pCursor.NextFeature();
            while (pFeature != null)
            {
                IGeometry pShape = pFeature.ShapeCopy;
                if (pShape != null && !pShape.IsEmpty)
                {
                    if (nHeightField >= 0)
                    {
                        object oHeight = pFeature.get_Value(nHeightField);
                        double dblHeight = (oHeight == null || oHeight is DBNull) ? double.NaN : Convert.ToDouble(oHeight, CultureInfo.InvariantCulture);
                        AddGeometry(pShape, Type, false, dblHeight);
                    }
                    else
                    {
                        AddGeometry(pShape, Type, bUseShapeZ, double.NaN);
                    }
                }
                pFeature = pCursor.NextFeature();
            }
        }

        public void Refresh()
        {
            Model.Build();
        }

        public void SaveAs(string newName, ref object pbOverwrite)
        {
            if (string.IsNullOrEmpty(newName)) throw new ArgumentException("No TIN name given.", "newName");
            bool bOverwrite = IsGiven(pbOverwrite) && Convert.ToBoolean(pbOverwrite, CultureInfo.InvariantCulture);
            string strPath = Path.GetFullPath(ToLocalPath(newName));
            // The TIN is written as one file "<name>.tin" (for example "C:\data\dem" becomes
            // ".../dem.tin"); ArcGIS writes a TIN as a folder of its own files named by newName.
            string strFilePath = strPath.EndsWith(CFileExtension, StringComparison.OrdinalIgnoreCase) ? strPath : strPath + CFileExtension;
            if (File.Exists(strFilePath) && !bOverwrite) throw new COMException("The TIN already exists: " + strFilePath);
            string strFolder = Path.GetDirectoryName(strFilePath);
            if (!string.IsNullOrEmpty(strFolder) && !Directory.Exists(strFolder)) Directory.CreateDirectory(strFolder);
            Model.Save(strFilePath);
            m_strFilePath = strFilePath;
            m_strName = Path.GetFileNameWithoutExtension(strFilePath);
        }

        #endregion

        #region SurfaceBase

        internal override double ElevationAt(double x, double y)
        {
            return Model.GetElevation(x, y);
        }

        internal override double AspectAt(double x, double y)
        {
            return Model.GetAspectRadians(x, y);
        }

        internal override List<KeyValuePair<double, List<Coordinate[]>>> ContourLines(double dblBase, double dblInterval)
        {
            return Model.Contour(dblBase, dblInterval);
        }

        internal override NtsGeometry DataArea()
        {
            return Model.GetDataArea();
        }

        /// <summary>On a TIN, shapes are draped at their own vertices.</summary>
        internal override double DefaultStepSize
        {
            get { return double.NaN; }
        }

        #endregion

        private static bool IsGiven(object oValue)
        {
            return oValue != null && !(oValue is Missing) && !(oValue is DBNull);
        }

        /// <summary>
        /// Adds a shape: points as mass points; lines and polygon rings as breaklines (hard or soft); polygons
        /// as hard clip polygons; any other type puts the vertices in as mass points. Heights: the shape's Z
        /// (bUseShapeZ), else dblConstantZ, else (NaN) taken from the surface.
        /// </summary>
        private void AddGeometry(IGeometry pShape, esriTinSurfaceType eType, bool bUseShapeZ, double dblConstantZ)
        {
            if (pShape == null || pShape.IsEmpty) return;
            NtsGeometry pGeometry = NtsBridge.ToNts(pShape);
            TinModel pModel = Model;
            for (int i = 0; i < pGeometry.NumGeometries; i++)
            {
                NtsGeometry pPart = pGeometry.GetGeometryN(i);
                if (pPart.IsEmpty) continue;
                if (pPart is NetTopologySuite.Geometries.Point || eType == esriTinSurfaceType.esriTinHardClip && !(pPart is NetTopologySuite.Geometries.Polygon)
                    || eType != esriTinSurfaceType.esriTinHardClip && eType != esriTinSurfaceType.esriTinHardLine && eType != esriTinSurfaceType.esriTinSoftLine)
                {
                    foreach (Coordinate c in pPart.Coordinates) pModel.AddMassPoint(c.X, c.Y, Height(c, bUseShapeZ, dblConstantZ));
                    continue;
                }
                if (eType == esriTinSurfaceType.esriTinHardClip)
                {
                    NetTopologySuite.Geometries.Polygon pPolygon = (NetTopologySuite.Geometries.Polygon)pPart;
                    LinearRing pShell = NtsBridge.Factory.CreateLinearRing(Heights(pPolygon.ExteriorRing.Coordinates, bUseShapeZ, dblConstantZ));
                    LinearRing[] arrHoles = new LinearRing[pPolygon.NumInteriorRings];
                    for (int h = 0; h < arrHoles.Length; h++) arrHoles[h] = NtsBridge.Factory.CreateLinearRing(Heights(pPolygon.GetInteriorRingN(h).Coordinates, bUseShapeZ, dblConstantZ));
                    pModel.AddClipPolygon(NtsBridge.Factory.CreatePolygon(pShell, arrHoles));
                    continue;
                }
                bool bHard = eType == esriTinSurfaceType.esriTinHardLine;
                if (pPart is NetTopologySuite.Geometries.Polygon)
                {
                    NetTopologySuite.Geometries.Polygon pPolygon = (NetTopologySuite.Geometries.Polygon)pPart;
                    pModel.AddLine(Heights(pPolygon.ExteriorRing.Coordinates, bUseShapeZ, dblConstantZ), bHard);
                    for (int h = 0; h < pPolygon.NumInteriorRings; h++) pModel.AddLine(Heights(pPolygon.GetInteriorRingN(h).Coordinates, bUseShapeZ, dblConstantZ), bHard);
                }
                else
                {
                    pModel.AddLine(Heights(pPart.Coordinates, bUseShapeZ, dblConstantZ), bHard);
                }
            }
        }

        private static Coordinate[] Heights(Coordinate[] arrCoordinates, bool bUseShapeZ, double dblConstantZ)
        {
            Coordinate[] arrResult = new Coordinate[arrCoordinates.Length];
            for (int i = 0; i < arrCoordinates.Length; i++) arrResult[i] = new CoordinateZ(arrCoordinates[i].X, arrCoordinates[i].Y, Height(arrCoordinates[i], bUseShapeZ, dblConstantZ));
            return arrResult;
        }

        private static double Height(Coordinate c, bool bUseShapeZ, double dblConstantZ)
        {
            if (bUseShapeZ) return c.Z;
            return dblConstantZ;
        }
    }
}
