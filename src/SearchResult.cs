/*
 * Holds result data: one class pairs a zoned area's polygon with its danger grade, both given at
 * construction, and only the polygon can be replaced later through its property. The parameter
 * point class carries no data.
 */
namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    public class GasForecastParaPointInfo
    {
        public GasForecastParaPointInfo()
        {
           
        }
    }
    //带区划的静态区域危险性结果
    public class StaticAreaDangerFResultInfo
    {
        private ESRI.ArcGIS.Geometry.IPolygon m_pAreaPolygon = null;
        private int m_intAreaDangerGrade = 0;
        private int m_intCoalDangerGrade = 0;
        public StaticAreaDangerFResultInfo(ESRI.ArcGIS.Geometry.IPolygon pAreaPolygon, int intAreaDangerGrade)
        {
            m_intAreaDangerGrade = intAreaDangerGrade;
            m_pAreaPolygon = pAreaPolygon;
        }
        public ESRI.ArcGIS.Geometry.IPolygon AreaPolygon
        {
            get { return m_pAreaPolygon; }
            set { m_pAreaPolygon = value; }
        }
        public int AreaDangerGrade
        {
            get { return m_intAreaDangerGrade; }
        }
        /// <summary>
        /// No member shown here assigns this grade, so it stays at its default of zero.
        /// </summary>
        public int CoalDangerGrade
        {
            get { return m_intCoalDangerGrade; }
        }
    }
}
