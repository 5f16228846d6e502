/*
 * Checks two data classes against a database recreated before each test. The first is
 * CoalFaceGasRParaInfo: its relative-emission forecast is computed, saved to LN_GAPARASCOALFACE,
 * reloaded by its generated code and then saved again as an update. The second is
 * GAPForecastLogInfo, whose lookup of the latest log entry must match the seam, the task type and
 * the gas value type.
 */
using System;
using IXVOTEC.MSRP.GGMS.GAPClient;
using Xunit;

namespace GAPClient.Tests
{
    /// <summary>
    /// The coal-face forecast and the forecast log on a fresh database (the heading face and the mining zones: DialogTests,
    /// the separate-source fit: GasIsolineTests, the pump log: PumpDialogTests).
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
            // The record is for seam "3", and every input the forecast reads is set before
            // CalQRelatively is called.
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
            pInfo.IsLayered = true;
            pInfo.LayeredCount = 3;
            pInfo.MiningPartedLayer = 2;
            // 1.3 × 1/0.95 × 1 × 0.692 (中分层 of three) × (8 − 3)
            Assert.Equal(4.7347, pInfo.CalQRelatively(), 4);
            Assert.True(pInfo.SaveToDB());

            // The saved row is found by face name and seam to get the code the database assigned,
            // which the loading constructor takes as an int.
            long nCode = (long)TestDatabase.Scalar("Select CoalFaceCode From LN_GAPARASCOALFACE Where WorkFaceName='1301' And CoalSeamCode='3'");
            CoalFaceGasRParaInfo pLoaded = new CoalFaceGasRParaInfo((int)nCode);
            Assert.Equal("1301", pLoaded.WorkFaceName);
            // The stored QRelatively is 4.73, the calculated 4.7347 rounded to two places, while
            // CalQRelatively on the loaded object gives the unrounded value again.
            Assert.Equal(4.73, pLoaded.QRelatively, 5);
            Assert.Equal(0.95, pLoaded.MiningRate, 5);
            Assert.Equal(4.7347, pLoaded.CalQRelatively(), 4);

            // With SrcC set to 9 the last factor becomes 6: 4.7347 × 6/5 = 5.6817, stored as 5.68.
            // A count of one row shows that SaveToDB updated the loaded record instead of
            // inserting a new one.
            pLoaded.SrcC = 9;
            pLoaded.CalQRelatively();
            Assert.True(pLoaded.SaveToDB());
            Assert.Equal(5.68, Convert.ToDouble(TestDatabase.Scalar("Select QRelatively From LN_GAPARASCOALFACE Where CoalFaceCode=" + nCode)), 5);
            Assert.Equal(1L, (long)TestDatabase.Scalar("Select Count(*) From LN_GAPARASCOALFACE"));

            // a neighbour seam 20 m above, 1.5 m thick, gas content 5, coal type 1, in a seam dipping 30°: the reach
            // 60 × 3 × (1.2 − cos 30°) = 60.115 m, the residual gas 10.385 × e^(−7.207/5) = 2.457, so it adds
            // (5 − 2.457) × 1.5/3 × (1 − 20/60.115) = 0.8485
            pLoaded.CoalSeamObliquity = 30;
            pLoaded.NearLayerCount = 1;
            pLoaded.NearLayer1Location = 1;
            pLoaded.DisNearLayer1To = 20;
            pLoaded.NearLayer1CoalThick = 1.5;
            pLoaded.NearLayer1SrcC = 5;
            pLoaded.NearLayer1CoalType = 1;
            // The sum is checked to 3 places because both terms are hand figures rounded to four.
            Assert.Equal(5.6817 + 0.8485, pLoaded.CalQRelatively(), 3);
        }

        [Fact]
        public void LatestForecastLogIsTheNewestOfItsKind()
        {
            // a newer run of another seam is not this seam's
            TestDatabase.Execute("Insert Into GAPForecastLog (TaskType,GasValueType,GasValueForecastMethod,GAPGasValueForecastState,CoalSeamCode,ForecastTime) Values (1,1,2,0,'3','2020-01-01 08:00:00'), (1,1,2,0,'4','2099-01-01 08:00:00')");
            // This run is saved without a given time and is found with the current year, while the
            // newer 2099 row belongs to seam 4 and must be ignored.
            new GAPForecastLogInfo("3", EnumGAPForecastTaskType.PoingGasValueForecast, EnumGasValueType.GasPressure,
                EnumGasValueForecastMethod.GasPDirectForecast, EnumGAPGasValueForecastState.OriginalState).SaveToDB();

            GAPForecastLogInfo pLatest = GAPForecastLogInfo.GetLatestForecastLogInfo("3", EnumGAPForecastTaskType.PoingGasValueForecast, EnumGasValueType.GasPressure);
            Assert.Equal(DateTime.Now.Year, pLatest.ForecasteTime.Year);
            Assert.Equal(EnumGasValueForecastMethod.GasPDirectForecast, pLatest.GasValueForecastMethod);
            // The same seam and task with gas content instead of pressure has no log, so the
            // lookup gives null.
            Assert.Null(GAPForecastLogInfo.GetLatestForecastLogInfo("3", EnumGAPForecastTaskType.PoingGasValueForecast, EnumGasValueType.GasContent));
        }
    }
}
