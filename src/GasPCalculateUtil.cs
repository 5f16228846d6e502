/*
 * Computes the gas pressure at a given depth from measured points, using a least-squares line of
 * pressure against depth. The public entry points differ in which points feed the fit and where
 * the line is anchored. The first reads points from features, adds the weathering-zone bottom at
 * pressure 0, and evaluates the fitted line. The others take parallel arrays, filter them through
 * the shared collector, and either evaluate the fit or extrapolate its slope from a base point.
 * Negative results are clamped to 0, and no state is kept between calls.
 */
using System;
using System.Collections.Generic;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 由地质单元内(或借用的)测压点计算某埋深处的瓦斯压力.
    /// 瓦斯压力随埋深按直线变化: P = M·H + P0, 梯度M与基础值P0由测点(埋深H, 压力P)最小二乘拟合.
    /// 计算结果不小于0
    /// </summary>
    public static class GasPCalculateUtil
    {
        /// <summary>
        /// 瓦斯风化带下界处的瓦斯压力(相对压力, MPa): 风化带下界处煤层瓦斯压力与大气压相当, 相对压力取0
        /// </summary>
        private const double CGasRegolithGasP = 0;

        /// <summary>
        /// 测压点的瓦斯压力字段
        /// </summary>
        private const string CGasPFieldName = "CH4PRESSURE";

        /// <summary>
        /// 构造未尖灭地质单元(或只用一组测点时)某埋深处的瓦斯压力:
        /// 用测点与风化带下界点(风化带深度, 压力0)拟合的压力-埋深直线计算; 只有一个测点时即为过风化带下界点与该测点的直线.
        /// 测点埋深由地面标高与煤层底板标高栅格求得, 埋深未知或无压力值的测点不参加计算.
        /// 计算点在风化带内(埋深不大于风化带深度)时返回风化带下界压力0
        /// </summary>
        /// <param name="pRasterLayerCoalSeam">煤层底板标高栅格</param>
        /// <param name="pRasterLayerGround">地面标高栅格</param>
        /// <param name="pArrayFParaPoints">测压点要素</param>
        /// <param name="dblPointDepth">计算点埋深</param>
        /// <param name="dblGasRegolithDepth">瓦斯风化带深度</param>
        /// <returns>瓦斯压力</returns>
        public static double GetTectonicNoDisappearGeoCellP(IRasterLayer pRasterLayerCoalSeam, IRasterLayer pRasterLayerGround, IArray pArrayFParaPoints, double dblPointDepth, double dblGasRegolithDepth)
        {
            // A depth inside the weathering zone returns 0 before any feature is read.
            if (dblPointDepth <= dblGasRegolithDepth)
                return CGasRegolithGasP;

            List<double> lstGasP = new List<double>();
            List<double> lstDepth = new List<double>();
            //风化带下界点
            lstGasP.Add(CGasRegolithGasP);
            lstDepth.Add(dblGasRegolithDepth);

            if (pArrayFParaPoints != null)
            {
                for (int i = 0; i < pArrayFParaPoints.Count; i++)
                {
                    IFeature pFeature = pArrayFParaPoints.get_Element(i) as IFeature;
                    if (pFeature == null)
                        continue;
                    // The field is looked up on each feature, so the array can hold features from
                    // classes with different field layouts.
                    int nGasPField = pFeature.Fields.FindField(CGasPFieldName);
                    if (nGasPField < 0)
                        continue;
                    object pGasPValue = pFeature.get_Value(nGasPField);
                    if (pGasPValue == null || pGasPValue is DBNull)
                        continue;
                    // A depth of exactly 0 is treated as unknown and skips the point. Every other
                    // value, including a negative one, is kept.
                    double dblDepth = SpatialOpUtil.GetPointDepth(pFeature.ShapeCopy as IPoint, pRasterLayerGround, pRasterLayerCoalSeam);
                    //埋深未知
                    if (dblDepth == 0)
                        continue;
                    lstGasP.Add(Convert.ToDouble(pGasPValue));
                    lstDepth.Add(dblDepth);
                }
            }
            //没有可用的测点
            if (lstGasP.Count < 2)
                return CGasRegolithGasP;

            double dblGasM;
            double dblBaseP;
            // The fit fails when all depths are equal, for example when the only measured point
            // lies at the zone-bottom depth, and the result is then 0.
            if (!FitGasPLine(lstGasP, lstDepth, out dblGasM, out dblBaseP))
                return CGasRegolithGasP;
            // Example: with the zone bottom at 100 m and a point of 2.0 MPa at 500 m, M = 0.005
            // and P0 = -0.5. At 700 m this gives -0.5 + 3.5 = 3.0.
            return NotNegative(dblBaseP + dblGasM * dblPointDepth);
        }

        /// <summary>
        /// 由借用的多个测点(断尖浅部一侧)计算某埋深处的瓦斯压力: 用这些测点拟合的压力-埋深直线计算.
        /// 埋深不大于0(未知)的测点不参加计算; 可用测点埋深都相同或只有一个时取其压力平均值; 没有可用测点时为0
        /// </summary>
        /// <param name="arrGasP">测点瓦斯压力</param>
        /// <param name="arrDepth">测点埋深</param>
        /// <param name="dblPointDepth">计算点埋深</param>
        /// <param name="nCount">测点数</param>
        /// <returns>瓦斯压力</returns>
        public static double OterP(double[] arrGasP, double[] arrDepth, double dblPointDepth, int nCount)
        {
            List<double> lstGasP = new List<double>();
            List<double> lstDepth = new List<double>();
            CollectKnownDepthPoints(arrGasP, arrDepth, nCount, lstGasP, lstDepth);
            if (lstGasP.Count == 0)
                return 0;

            double dblGasM;
            double dblBaseP;
            if (!FitGasPLine(lstGasP, lstDepth, out dblGasM, out dblBaseP))
                return NotNegative(Average(lstGasP));
            return NotNegative(dblBaseP + dblGasM * dblPointDepth);
        }

        /// <summary>
        /// 断尖深部一侧地质单元(本单元无测点)某埋深处的瓦斯压力: 借用测点拟合出压力梯度, 从其中埋深最大的测点按该梯度外推.
        /// 埋深不大于0(未知)的测点不参加计算; 梯度求不出(只有一个测点或埋深都相同)时取最深测点的压力; 没有可用测点时为0
        /// </summary>
        /// <param name="arrGasP">借用测点瓦斯压力</param>
        /// <param name="arrDepth">借用测点埋深</param>
        /// <param name="dblPointDepth">计算点埋深</param>
        /// <param name="nCount">借用测点数</param>
        /// <returns>瓦斯压力</returns>
        public static double GetTectonicDisappearGeoCellDeepP(double[] arrGasP, double[] arrDepth, double dblPointDepth, int nCount)
        {
            List<double> lstGasP = new List<double>();
            List<double> lstDepth = new List<double>();
            CollectKnownDepthPoints(arrGasP, arrDepth, nCount, lstGasP, lstDepth);
            if (lstGasP.Count == 0)
                return 0;

            // On equal depths, the earlier point stays the base, because only a strictly greater
            // depth replaces it.
            int nDeepestIndex = 0;
            for (int i = 1; i < lstDepth.Count; i++)
            {
                if (lstDepth[i] > lstDepth[nDeepestIndex])
                    nDeepestIndex = i;
            }
            // Example: points (300 m, 1.0) and (500 m, 2.0) give a slope of 0.005. Starting from
            // the 500 m point, the pressure at 650 m is 2.0 + 0.75 = 2.75.
            return ExtrapolateFromBasePoint(lstGasP, lstDepth, lstGasP[nDeepestIndex], lstDepth[nDeepestIndex], dblPointDepth);
        }

        /// <summary>
        /// 断尖深部一侧地质单元(本单元有一个测点)某埋深处的瓦斯压力: 借用测点与本单元测点一起拟合出压力梯度, 从本单元测点按该梯度外推.
        /// 本单元测点埋深未知(不大于0)时同不带本单元测点的计算
        /// </summary>
        /// <param name="arrGasP">借用测点瓦斯压力</param>
        /// <param name="arrDepth">借用测点埋深</param>
        /// <param name="dblPointDepth">计算点埋深</param>
        /// <param name="nCount">借用测点数</param>
        /// <param name="dblGeoCellGasP">本单元测点瓦斯压力</param>
        /// <param name="dblGeoCellPointDepth">本单元测点埋深</param>
        /// <returns>瓦斯压力</returns>
        public static double GetTectonicDisappearGeoCellDeepP(double[] arrGasP, double[] arrDepth, double dblPointDepth, int nCount, double dblGeoCellGasP, double dblGeoCellPointDepth)
        {
            // The negated test also catches NaN, so an unknown cell depth falls back to the
            // borrowed-points overload.
            if (!(dblGeoCellPointDepth > 0))
                return GetTectonicDisappearGeoCellDeepP(arrGasP, arrDepth, dblPointDepth, nCount);

            List<double> lstGasP = new List<double>();
            List<double> lstDepth = new List<double>();
            CollectKnownDepthPoints(arrGasP, arrDepth, nCount, lstGasP, lstDepth);
            // The cell point joins the fit without the depth filter. With no usable borrowed
            // points, the fit has one point, fails, and the cell pressure is returned.
            lstGasP.Add(dblGeoCellGasP);
            lstDepth.Add(dblGeoCellPointDepth);
            return ExtrapolateFromBasePoint(lstGasP, lstDepth, dblGeoCellGasP, dblGeoCellPointDepth, dblPointDepth);
        }

        /// <summary>
        /// 以测点拟合的梯度从基点(dblBaseGasP, dblBaseDepth)外推到计算点埋深; 梯度求不出时取基点压力
        /// </summary>
        private static double ExtrapolateFromBasePoint(List<double> lstGasP, List<double> lstDepth, double dblBaseGasP, double dblBaseDepth, double dblPointDepth)
        {
            double dblGasM;
            double dblBaseP;
            if (!FitGasPLine(lstGasP, lstDepth, out dblGasM, out dblBaseP))
                return NotNegative(dblBaseGasP);
            // This is the line through the base point with the fitted slope, not the fitted line
            // itself, so at the base depth the result equals the base pressure exactly.
            return NotNegative(dblBaseGasP + dblGasM * (dblPointDepth - dblBaseDepth));
        }

        /// <summary>
        /// 取前nCount个埋深已知(大于0)的测点
        /// </summary>
        private static void CollectKnownDepthPoints(double[] arrGasP, double[] arrDepth, int nCount, List<double> lstGasP, List<double> lstDepth)
        {
            if (arrGasP == null || arrDepth == null)
                return;
            // The smallest of nCount and the two array lengths is used, so a short array or a
            // non-positive nCount cannot index past the data.
            int nUsedCount = Math.Min(nCount, Math.Min(arrGasP.Length, arrDepth.Length));
            for (int i = 0; i < nUsedCount; i++)
            {
                // A NaN depth fails the > 0 test, so the point is dropped along with zero or
                // negative depths.
                if (arrDepth[i] > 0 && !double.IsNaN(arrGasP[i]))
                {
                    lstGasP.Add(arrGasP[i]);
                    lstDepth.Add(arrDepth[i]);
                }
            }
        }

        /// <summary>
        /// 最小二乘法拟合压力-埋深直线 P = dblGasM·H + dblBaseP; 少于两点或埋深都相同时返回false
        /// </summary>
        /// <param name="lstGasP">瓦斯压力</param>
        /// <param name="lstDepth">埋深</param>
        /// <param name="dblGasM">瓦斯压力梯度</param>
        /// <param name="dblBaseP">压力基础值(埋深为0处)</param>
        private static bool FitGasPLine(List<double> lstGasP, List<double> lstDepth, out double dblGasM, out double dblBaseP)
        {
            dblGasM = 0;
            dblBaseP = 0;
            int nCount = lstGasP.Count;
            if (nCount < 2)
                return false;

            double dblDepthAverage = Average(lstDepth);
            double dblGasPAverage = Average(lstGasP);
            double dblSxy = 0;
            double dblSxx = 0;
            for (int i = 0; i < nCount; i++)
            {
                dblSxy += (lstDepth[i] - dblDepthAverage) * (lstGasP[i] - dblGasPAverage);
                dblSxx += (lstDepth[i] - dblDepthAverage) * (lstDepth[i] - dblDepthAverage);
            }
            // A sum of squared deviations near zero means the depths are all (nearly) equal and
            // the slope would blow up, so the fit reports failure.
            if (dblSxx < 1e-12)
                return false;
            // The slope is Sxy/Sxx, and the intercept makes the line pass through the mean point
            // (mean H, mean P).
            dblGasM = dblSxy / dblSxx;
            dblBaseP = dblGasPAverage - dblGasM * dblDepthAverage;
            return true;
        }

        private static double Average(List<double> lstValues)
        {
            double dblTotal = 0;
            for (int i = 0; i < lstValues.Count; i++)
                dblTotal += lstValues[i];
            // Callers pass only non-empty lists. An empty one would give 0/0, which is NaN.
            return dblTotal / lstValues.Count;
        }

        /// <summary>
        /// 瓦斯压力不为负
        /// </summary>
        private static double NotNegative(double dblGasP)
        {
            // NaN fails the < 0 test and is returned unchanged.
            return dblGasP < 0 ? 0 : dblGasP;
        }
    }
}
