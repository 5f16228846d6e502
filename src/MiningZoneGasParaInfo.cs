/*
 * Holds one mining zone's gas forecast settings and turns a depth into a gas pressure or gas
 * content value. The constructor stores the two regression coefficients, the zone polygon and the
 * forecast method. Unless the method is one of the two direct forecasts, it also reads the zone's
 * average seam parameters from the feature layer within the polygon. Callers then set the rule
 * settings, the amending coefficient and, when needed, the gradient points or the single-point
 * flag through properties. CalGasP reads all of these, and the rule settings must be assigned
 * before its first call because it uses them at once.
 */
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 采区低抽钻孔煤层瓦斯参数配置信息类
    /// </summary>
    public class MiningZoneGasParaInfo
    {
        /// <summary>
        /// Slope applied to depth in CalGasP's linear formulas. It multiplies the raw depth in the
        /// normal case and the depth below the regolith in the single-point case.
        /// </summary>
        private double m_dblCoefficient1 = 0;
        /// <summary>
        /// Intercept added after the slope term in the same formulas.
        /// </summary>
        private double m_dblCoefficient2 = 0;
        private IPolygon m_pMiningZonePolygon = null;
        private bool m_bIsNeedCalM = false;//是否需要计算煤层透气系数梯度
        /// <summary>
        /// Stays 0 until AmendingCoefficient is set. The normal linear formula multiplies by it, so
        /// an unset value makes that formula return 0.
        /// </summary>
        private double m_dblAmendingCoefficient = 0;//修正系数
        /// <summary>
        /// Used instead of the linear formula when IsNeedCalM is true, so it must be assigned
        /// before CalGasP runs in that mode.
        /// </summary>
        private GeoCellMAndFParaPoints m_pGeoCellMAndFParaPoints = null;//煤层透气系数、吸附常数关于海拔高度的方差、梯度

        /// <summary>
        /// Loaded only in the constructor and left null for the two direct-forecast methods. The
        /// conversion methods in CalGasP receive it.
        /// </summary>
        private GAPParamAvgValueInfo m_pGAPParamAvgValueInfo = null;//采区煤层瓦斯参数（该采区的煤层瓦斯参数）信息
        private EnumGasValueForecastMethod m_eEnumGasValueForecastMethod = EnumGasValueForecastMethod.None;//煤层瓦斯压力、含量预测方法
        private GAPForecastRuleSettingInfo m_pGAPForecastRuleSettingInfo = null;//采区瓦斯值预测规则信息

        private IFeatureLayer m_pCoalSeamParaFeatureLayer = null;//要素图层

        /// <summary>
        /// When true, CalGasP skips both the amending coefficient and the method conversion, and
        /// measures depth from the regolith depth.
        /// </summary>
        private bool m_bIsOnlyOnePointInCoalSeam = false;



        /// <summary>
        /// MiningZoneGasParaInfo构建函数
        /// </summary>
        /// <param name="pMiningZonePolygon">采区范围多边形</param>
        /// <param name="dblCoefficient1">与钻孔海拔高度（或深度）有关的回归系数1</param>
        /// <param name="dblCoefficient2">与钻孔海拔高度（或深度）有关的回归系数2</param>
        /// <param name="pCoalSeamParaFeatureLayer">煤层瓦斯参数要素图层</param>
        /// <param name="eEnumGasValueForecastMethod">煤层瓦斯压力、含量预测方法</param>
        public MiningZoneGasParaInfo(IPolygon pMiningZonePolygon, double dblCoefficient1, double dblCoefficient2, IFeatureLayer pCoalSeamParaFeatureLayer, EnumGasValueForecastMethod eEnumGasValueForecastMethod)
        {
            this.m_dblCoefficient1 = dblCoefficient1;
            this.m_dblCoefficient2 = dblCoefficient2;

            this.m_pMiningZonePolygon = pMiningZonePolygon;
            this.m_eEnumGasValueForecastMethod = eEnumGasValueForecastMethod;

            // Direct forecasts return the regression value unchanged, so they need neither the
            // layer nor the average parameters.
            if (eEnumGasValueForecastMethod != EnumGasValueForecastMethod.GasCDirectForecast 
                && eEnumGasValueForecastMethod != EnumGasValueForecastMethod.GasPDirectForecast)
            {
                this.m_pCoalSeamParaFeatureLayer = pCoalSeamParaFeatureLayer;

                this.m_pGAPParamAvgValueInfo = GAPParamAvgValueInfo.GetGAPParamAvgValueInfo(this.m_pCoalSeamParaFeatureLayer, pMiningZonePolygon);

            }
        }
        public bool IsOnlyOnePointInCoalSeam
        {
            set { this.m_bIsOnlyOnePointInCoalSeam = value; }
        }

        /// <summary>
        /// 设置采区瓦斯值预测设置信息
        /// </summary>
        public GAPForecastRuleSettingInfo GAPForecastRuleSettingInfo
        {
            set { this.m_pGAPForecastRuleSettingInfo = value; }
        }

        /// <summary>
        /// 设置图层
        /// </summary>
        public IFeatureLayer CoalSeamParaFeatureLayer
        {
            // Replacing the layer here does not reload the average parameters, which are computed
            // only in the constructor.
            set { this.m_pCoalSeamParaFeatureLayer = value; }
        }

        /// <summary>
        /// 得到和设置是否需要计算煤层透气系数梯度
        /// </summary>
        public bool IsNeedCalM
        {
            get { return m_bIsNeedCalM; }
            set { this.m_bIsNeedCalM = value; }
        }

        /// <summary>
        /// 得到与钻孔海拔高度（或深度）有关的回归系数1
        /// </summary>
        public double Coefficient1
        {
            get { return m_dblCoefficient1; }
        }
        /// <summary>
        /// 得到与钻孔海拔高度（或深度）有关的回归系数2
        /// </summary>
        public double Coefficient2
        {
            get { return m_dblCoefficient2; }
        }

        /// <summary>
        /// 得到采区范围多边形
        /// </summary>
        public IPolygon MiningZonePolygon
        {
            get { return m_pMiningZonePolygon; }
        }

        /// <summary>
        /// 得到和设置修正系数
        /// </summary>
        public double AmendingCoefficient
        {
            get { return this.m_dblAmendingCoefficient; }
            set { this.m_dblAmendingCoefficient = value; }
        }

        /// <summary>
        /// 得到和设置瓦斯梯度参数
        /// </summary>
        public GeoCellMAndFParaPoints GeoCellMAndFParaPoints
        {
            get { return this.m_pGeoCellMAndFParaPoints; }
            set { this.m_pGeoCellMAndFParaPoints = value; }
        }
        /// <summary>
        /// 设置煤层瓦斯压力、含量预测方法（不用返回计算结果）
        /// </summary>
        public EnumGasValueForecastMethod EnumGasValueForecastMethod
        {
            // Changing the method after construction leaves the average parameters as they were
            // loaded for the original method.
            set { this.m_eEnumGasValueForecastMethod = value; }
        }

        /// <summary>
        /// 根据深度在该采区范围内计算瓦斯压力值或者瓦斯含量值
        /// </summary>
        /// <param name="dblDepth">深度</param>
        /// <returns>瓦斯压力值或瓦斯含量值</returns>
        public double CalGasP(double dblDepth)
        {
            double dblP = 0;

            //深度小于风化带深度时，直接返回风化带瓦斯值
            if (dblDepth < this.m_pGAPForecastRuleSettingInfo.GasRegolithDepth)
            {
                // Any point above the regolith depth gets the fixed regolith value. Pressure
                // methods return pressure; content methods return content.
                // Unknown methods fall to 0.
                switch (m_eEnumGasValueForecastMethod)
                {
                    case EnumGasValueForecastMethod.GasPFromCByAdsorbConstant:
                    case EnumGasValueForecastMethod.GasPDirectForecast:
                        return m_pGAPForecastRuleSettingInfo.GasRegolithPressure;
                    case EnumGasValueForecastMethod.GasCFromPByAdsorbConstant:
                        return m_pGAPForecastRuleSettingInfo.GasRegolithContent;
                    case EnumGasValueForecastMethod.GasCFromPByCoalSampleParameter:
                        return m_pGAPForecastRuleSettingInfo.GasRegolithContent;
                    case EnumGasValueForecastMethod.GasCDirectForecast:
                        return m_pGAPForecastRuleSettingInfo.GasRegolithContent;
                    default:
                        return 0;
                }
            }
            if (!m_bIsOnlyOnePointInCoalSeam)
            {
                //计算该采区内点的深度值对应的瓦斯压力
                if (!this.m_bIsNeedCalM)
                {
                    // Example: coefficients 0.02 and -1, amending coefficient 1.1 and depth 400
                    // give (8 - 1) × 1.1 = 7.7.
                    dblP = (this.m_dblCoefficient1 * dblDepth + this.m_dblCoefficient2) * this.m_dblAmendingCoefficient;
                }
                else
                    dblP = m_pGeoCellMAndFParaPoints.CalGasPByDepth(dblDepth);

                // The regression value is a pressure or a content depending on the method. The
                // three conversion cases turn it into the other quantity using the zone's averaged
                // parameters, and unknown methods give 0.
                switch (m_eEnumGasValueForecastMethod)
                {
                    case EnumGasValueForecastMethod.GasPDirectForecast:
                    case EnumGasValueForecastMethod.GasCDirectForecast:
                        return dblP;
                    case EnumGasValueForecastMethod.GasCFromPByAdsorbConstant://如果是预测煤层瓦斯含量，则还得计算瓦斯含量值（按吸附常数）
                        return PointGasValueForecast.GetGasCFromPByAdsorbConstant(dblP, this.m_pGAPParamAvgValueInfo);
                    case EnumGasValueForecastMethod.GasCFromPByCoalSampleParameter://如果是预测煤层瓦斯含量，则还得计算瓦斯含量值（按煤样）
                        return PointGasValueForecast.GetGasCFromPByCoalSampleParameter(dblP, this.m_pGAPParamAvgValueInfo);
                    case EnumGasValueForecastMethod.GasPFromCByAdsorbConstant://如果是预测煤层瓦斯压力，则还得计算瓦斯压力值（根据含量值计算压力值）
                        return PointGasValueForecast.GetGasPFromCByAdsorbConstant(dblP, this.m_pGAPParamAvgValueInfo);
                    default:
                        return 0;
                }

            }
            else
            {
                // Example: regolith depth 200, coefficients 0.01 and 0.3, and depth 500 give 300 ×
                // 0.01 + 0.3 = 3.3, which is returned without conversion.
                dblP = (dblDepth - this.m_pGAPForecastRuleSettingInfo.GasRegolithDepth) * this.m_dblCoefficient1 + m_dblCoefficient2;
                return dblP;
            }
        }
    }
}
