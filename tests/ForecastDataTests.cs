using System;
using System.Collections.Generic;
using IXVOTEC.MSRP.GGMS.GAPClient;
using Xunit;

namespace GAPClient.Tests
{
    /// <summary>
    /// The work-face forecasts, the forecast log, the mining zones and the separate-source fit on a fresh database
    /// (the pump log: PumpDialogTests).
    /// </summary>
    public class ForecastDataTests
    {
        public ForecastDataTests()
        {
            TestDatabase.Create();
        }

        [Fact]
        public void CoalFaceForecastIsCalculatedSavedAndLoadedBack()
        {
            CoalFaceGasRParaInfo pInfo = new CoalFaceGasRParaInfo("3");
            pInfo.WorkFaceName = "1301";
            pInfo.ManageMethod = 0;
            pInfo.MiningRate = 0.95;
            pInfo.CoalType = 8;
            pInfo.MiningMethod = 0;
            pInfo.WkLength = 150;
            pInfo.TunnWidth = 4;
            pInfo.CoalThick = 3;
            pInfo.WkHeight = 3;
            pInfo.SrcC = 8;
            pInfo.LeftGasC = 3;
            pInfo.NearLayerCount = 0;
            // 1.3 × 1/0.95 × 1 × 3/3 × (8 − 3)
            Assert.Equal(6.8421, pInfo.CalQRelatively(), 4);
            Assert.True(pInfo.SaveToDB());

            long nCode = (long)TestDatabase.Scalar("Select CoalFaceCode From LN_GAPARASCOALFACE Where WorkFaceName='1301' And CoalSeamCode='3'");
            CoalFaceGasRParaInfo pLoaded = new CoalFaceGasRParaInfo((int)nCode);
            Assert.Equal("1301", pLoaded.WorkFaceName);
            Assert.Equal(6.84, pLoaded.QRelatively, 5);
            Assert.Equal(0.95, pLoaded.MiningRate, 5);

            pLoaded.SrcC = 9;
            pLoaded.CalQRelatively();
            Assert.True(pLoaded.SaveToDB());
            Assert.Equal(8.21, Convert.ToDouble(TestDatabase.Scalar("Select QRelatively From LN_GAPARASCOALFACE Where CoalFaceCode=" + nCode)), 5);
            Assert.Equal(1L, (long)TestDatabase.Scalar("Select Count(*) From LN_GAPARASCOALFACE"));
        }

        [Fact]
        public void DugFaceForecastIsCalculatedSavedAndLoadedBack()
        {
            DugFaceGasRParaInfo pInfo = new DugFaceGasRParaInfo("3");
            pInfo.WorkFaceName = "1302运输巷";
            pInfo.CoalThick = 3;
            pInfo.DugV = 4;
            pInfo.TunnLength = 400;
            pInfo.Vadf = 0;
            pInfo.SrcGasC = 6.25;
            pInfo.TunnArea = 0;
            pInfo.A = 1440;
            // Q1 = 0.026 × 0.16 × 6.25 = 0.026; Q11 = 2 × 4 × 0.026 × 2√99
            double dblExpected = 2 * 4 * 0.026 * 2 * Math.Sqrt(99);
            Assert.Equal(dblExpected, pInfo.CalQRelatively(), 6);
            Assert.True(pInfo.SaveToDB());

            long nCode = (long)TestDatabase.Scalar("Select DugFaceCode From GGMS3D_WorkFaceGasRelatively Where CoalSeamCode='3'");
            DugFaceGasRParaInfo pLoaded = new DugFaceGasRParaInfo((int)nCode);
            Assert.Equal("1302运输巷", pLoaded.WorkFaceName);
            Assert.Equal(Math.Round(dblExpected, 2), pLoaded.QRelatively, 5);
            Assert.Equal(400, pLoaded.TunnLength);
        }

        [Fact]
        public void LatestForecastLogIsTheNewestOfItsKind()
        {
            TestDatabase.Execute("Insert Into GAPForecastLog (TaskType,GasValueType,GasValueForecastMethod,GAPGasValueForecastState,CoalSeamCode,ForecastTime) Values (1,1,2,0,'3','2020-01-01 08:00:00')");
            new GAPForecastLogInfo("3", EnumGAPForecastTaskType.PoingGasValueForecast, EnumGasValueType.GasPressure,
                EnumGasValueForecastMethod.GasPDirectForecast, EnumGAPGasValueForecastState.OriginalState).SaveToDB();

            GAPForecastLogInfo pLatest = GAPForecastLogInfo.GetLatestForecastLogInfo("3", EnumGAPForecastTaskType.PoingGasValueForecast, EnumGasValueType.GasPressure);
            Assert.Equal(DateTime.Now.Year, pLatest.ForecasteTime.Year);
            Assert.Equal(EnumGasValueForecastMethod.GasPDirectForecast, pLatest.GasValueForecastMethod);
            Assert.Null(GAPForecastLogInfo.GetLatestForecastLogInfo("3", EnumGAPForecastTaskType.PoingGasValueForecast, EnumGasValueType.GasContent));
        }

        [Fact]
        public void MiningZoneEmissionWeighsTheFacesOfTheZone()
        {
            TestDatabase.Execute("Insert Into MININGZONE_ASPECTRATIOFACTOR (Code,Name,A0,K) Values (1,'一采区',2000,1.2)");
            TestDatabase.Execute("Insert Into GGMS3D_WorkFaceGasRelatively (WorkFaceName,CoalSeamCode,ToMiningZone,QRelatively,A) Values ('掘1','3',1,2.5,40)");
            TestDatabase.Execute("Insert Into LN_GAPARASCOALFACE (WorkFaceName,CoalSeamCode,ToMiningZone,QRelatively,AvgDayOutput) Values ('采1','3',1,3,2000)");

            List<MiningZoneInfo> pZones = MiningZoneInfo.GetAllMiningZoneInfoList();
            Assert.Single(pZones);
            Assert.Equal("一采区", pZones[0].Name);
            // 1.2 × (3 × 2000 + 2.5 × 40) / 2000
            Assert.Equal(3.66, MiningZoneInfo.CalMiningZoneQRelatively(pZones[0]), 6);
        }

        [Fact]
        public void SeparateSourceForecastFollowsTheFittedDepthLine()
        {
            TestDatabase.Execute("Insert Into DrillProjectInfo (CoalSeamCode,QRelatively,Depth) Values ('3',1,100)");
            TestDatabase.Execute("Insert Into GasQPostions (CoalSeamCode,QRelatively,Depth) Values ('3',2,200)");
            Assert.Equal(3.0, new SeparateSourceGasQForecast("3").DoGasQForecast(300), 6);

            TestDatabase.Execute("Insert Into GasQPostions (CoalSeamCode,QRelatively,Depth) Values ('3',3,300)");
            // Q = 0.01 × depth
            Assert.Equal(5.0, new SeparateSourceGasQForecast("3").DoGasQForecast(500), 6);
            Assert.Equal(0.0, new SeparateSourceGasQForecast("9").DoGasQForecast(500));
        }
    }
}
