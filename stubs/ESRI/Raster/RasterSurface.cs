// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Analyst3D RasterSurfaceClass): a raster seen as a surface. Heights
// come from the four nearest cell centres by bilinear interpolation (NaN outside the raster and in no-data
// cells); shapes are draped at steps of one cell; contours run through the cell centres.
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.Geometries;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Analyst3D
{
    /// <summary>Puts a raster behind a surface.</summary>
    public interface IRasterSurface
    {
        /// <summary>Uses band bandIndex (0: the only band here) of the raster as the surface.</summary>
        void PutRaster(IRaster pRaster, int bandIndex);
    }

    /// <summary>
    /// 栅格表面: 以双线性插值取高程.
    /// </summary>
    public class RasterSurfaceClass : SurfaceBase, IRasterSurface
    {
        private RasterGrid m_pGrid = null;

        public void PutRaster(IRaster pRaster, int bandIndex)
        {
            GdbRaster pGdbRaster = pRaster as GdbRaster;
            if (pGdbRaster == null) throw new ArgumentException("The raster is not a raster of the geodatabase stand-in.", "pRaster");
            if (bandIndex != 0) throw new ArgumentOutOfRangeException("bandIndex", "The raster has one band (index 0).");
            m_pGrid = pGdbRaster.Grid;
        }

        private RasterGrid Grid
        {
            get
            {
                if (m_pGrid == null) throw new InvalidOperationException("No raster has been put into the raster surface.");
                return m_pGrid;
            }
        }

        internal override double ElevationAt(double x, double y)
        {
            return Grid.GetBilinear(x, y);
        }

        internal override double AspectAt(double x, double y)
        {
            return Grid.GetAspectRadians(x, y);
        }

        internal override List<KeyValuePair<double, List<Coordinate[]>>> ContourLines(double dblBase, double dblInterval)
        {
            return Grid.Contour(dblBase, dblInterval);
        }

        /// <summary>The raster's extent.</summary>
        internal override NtsGeometry DataArea()
        {
            return NtsBridge.Factory.ToGeometry(new Envelope(Grid.OriginX, Grid.XMax, Grid.OriginY, Grid.YMax));
        }

        /// <summary>One cell.</summary>
        internal override double DefaultStepSize
        {
            get { return Grid.CellSize; }
        }
    }
}
