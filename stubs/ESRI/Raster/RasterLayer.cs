// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto RasterLayerClass): a layer showing a raster dataset of the
// geodatabase stand-in (GDB_Rasters). CreateFromDataset takes the dataset's raster and name.
using System;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>A layer of a raster.</summary>
    public interface IRasterLayer : ILayer
    {
        /// <summary>The raster the layer shows.</summary>
        IRaster Raster { get; }

        /// <summary>Shows the dataset's raster; the layer takes the dataset's name.</summary>
        void CreateFromDataset(IRasterDataset RasterDataset);
    }

    /// <summary>
    /// 栅格图层: 由栅格数据集创建, 提供其栅格.
    /// </summary>
    public class RasterLayerClass : IRasterLayer, ILayer
    {
        private string m_strName = "";
        private IRaster m_pRaster = null;

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public IRaster Raster
        {
            get { return m_pRaster; }
        }

        public void CreateFromDataset(IRasterDataset RasterDataset)
        {
            GdbRasterDataset pDataset = RasterDataset as GdbRasterDataset;
            if (pDataset == null) throw new ArgumentException("The raster dataset is not one of the geodatabase stand-in.", "RasterDataset");
            m_pRaster = pDataset.Raster;
            m_strName = pDataset.Name;
        }
    }
}
