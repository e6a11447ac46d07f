/*
 * Tests for the rules the measurement applies after an acquisition: result and trace visibility by
 * standard, PPDU type and enable settings, sizing of the user collection from the driver's user
 * count, the bound on the gate count, and the shape of fetched trace data. Each test gets its host
 * from `Acquisition` or builds a fresh one.
 */
using System;
using System.Linq;
using System.Numerics;
using Example;
using NationalInstruments.InstrumentFramework.RFmx.Wlan;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace Tests
{
    /// <summary>The rules the jobs rest on: visibility, the user and gate collections, the fetches.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Each case acquires one user with the given standard and PPDU type. For 802.11n, L-STF
        /// power is visible at type 1 and hidden at type 2, and HT-GF-STF power is the reverse.
        /// HE-SIG-B power shows on 802.11ax at type 4 but not at type 3 or on 802.11ac. The user
        /// RMS EVM mean is Advanced on 802.11n, and the user constellation on 802.11ac shows at
        /// type 4, not at type 3.
        /// </summary>
        [Theory]
        [InlineData(StandardEnum.Standard802_11n, 2, "OFDMModAccLstfAveragePowerMean", Visibility.Hidden)]
        [InlineData(StandardEnum.Standard802_11n, 1, "OFDMModAccLstfAveragePowerMean", Visibility.Visible)]
        [InlineData(StandardEnum.Standard802_11n, 2, "OFDMModAccHtgfstfAveragePowerMean", Visibility.Visible)]
        [InlineData(StandardEnum.Standard802_11n, 1, "OFDMModAccHtgfstfAveragePowerMean", Visibility.Hidden)]
        [InlineData(StandardEnum.Standard802_11ax, 4, "OFDMModAccHesigbAveragePowerMean", Visibility.Visible)]
        [InlineData(StandardEnum.Standard802_11ax, 3, "OFDMModAccHesigbAveragePowerMean", Visibility.Hidden)]
        [InlineData(StandardEnum.Standard802_11ac, 4, "OFDMModAccHesigbAveragePowerMean", Visibility.Hidden)]
        [InlineData(StandardEnum.Standard802_11ax, 6, "OFDMModAccUnusedToneErrorMargin", Visibility.Visible)]
        [InlineData(StandardEnum.Standard802_11ax, 4, "OFDMModAccUnusedToneErrorMargin", Visibility.Hidden)]
        [InlineData(StandardEnum.Standard802_11b, 0, "OFDMModAccPpduType", Visibility.Hidden)]
        [InlineData(StandardEnum.Standard802_11ag, 0, "OFDMModAccPpduType", Visibility.Visible)]
        [InlineData(StandardEnum.Standard802_11n, 1, "OFDMModAccUserRmsEvmMean", Visibility.Advanced)]
        [InlineData(StandardEnum.Standard802_11be, 4, "OFDMModAccUserRuOffset", Visibility.Visible)]
        [InlineData(StandardEnum.Standard802_11ac, 3, "OFDMModAccUserConstellationTrace", Visibility.Hidden)]
        [InlineData(StandardEnum.Standard802_11ac, 4, "OFDMModAccUserConstellationTrace", Visibility.Visible)]
        public void VisibilityFollowsTheStandardAndThePpduType(StandardEnum standard, long ppduType, string name, Visibility expected)
        {
            // `VisibilityOf` searches results and user rows by tag before falling back to traces,
            // so the same cases can name traces by configuration name.
            Assert.Equal(expected, Acquisition.VisibilityOf(Acquisition.Acquired(standard, ppduType), name));
        }

        [Fact]
        public void PowerPairsHideWhenPowerMeasurementIsOff()
        {
            // With power measurement off, both the data and HE-SIG-B power results hide, while the
            // EVM result stays visible.
            var host = Acquisition.Acquired(StandardEnum.Standard802_11ax, 4, powerMeasurementEnabled: false);
            Assert.Equal(Visibility.Hidden, Acquisition.VisibilityOf(host, "OFDMModAccDataAveragePowerMean"));
            Assert.Equal(Visibility.Hidden, Acquisition.VisibilityOf(host, "OFDMModAccHesigbAveragePowerMean"));
            Assert.Equal(Visibility.Visible, Acquisition.VisibilityOf(host, "OFDMModAccCompositeRmsEvmMean"));
        }

        [Fact]
        public void EverythingHidesWhenTheMeasurementIsOff()
        {
            // With the measurement disabled, every scalar result, every user row and every trace
            // must be hidden, even with two users reported.
            var host = Acquisition.Acquired(StandardEnum.Standard802_11ax, 4, users: 2, measurementEnabled: false);
            Assert.All(host.Results.Concat(host.ResultCollections.SelectMany(Host.Rows)), result => Assert.Equal(Visibility.Hidden, result.Visibility));
            Assert.All(host.Measurement.Traces, trace => Assert.Equal(Visibility.Hidden, trace.Visibility));
        }

        [Fact]
        public void UserRowsAndTracesFollowTheDriversNumberOfUsers()
        {
            // Three reported users give three instances in the first result collection and three
            // entries from a per-user trace fetch.
            var host = Acquisition.Acquired(StandardEnum.Standard802_11ax, 4, users: 3);
            Assert.Equal(3, host.ResultCollections[0].Instances.Count);
            for (var user = 0; user < 3; user++)
                host.Driver.LoadTrace("OFDMModAccUserStreamRmsEvmPerSubcarrierMeanTrace", $"{Acquisition.Result}/WLANUser:{user}", new[] { new[] { -40.0 + user } });
            Assert.Equal(3, Acquisition.Trace(host, "OFDMModAccUserStreamRmsEvmPerSubcarrierMeanTrace").Fetch(host.Driver).Count);

            // After a second update reporting one user, the collection and the fetch shrink to one
            // entry, so both follow the latest count, not the largest seen.
            Acquisition.Update(host, 1);
            Assert.Single(host.ResultCollections[0].Instances);
            Assert.Single(Acquisition.Trace(host, "OFDMModAccUserStreamRmsEvmPerSubcarrierMeanTrace").Fetch(host.Driver));
        }

        [Fact]
        public void TheGateCountStaysWithinZeroToOneHundred()
        {
            var host = new Host(StandardEnum.Standard802_11ax);
            // 100 is accepted. 101 throws `ArgumentOutOfRangeException` and leaves the 100 gate
            // instances as they were.
            host.Set(Host.GateCountTag, 100L);
            Assert.Throws<ArgumentOutOfRangeException>(() => host.Set(Host.GateCountTag, 101L));
            Assert.Equal(100, host.Gates.Instances.Count);
        }

        [Fact]
        public void FetchesShapeTheDriversPlots()
        {
            var host = Acquisition.Acquired(StandardEnum.Standard802_11ax, 4);
            host.Driver.LoadTrace("OFDMModAccConstellationTrace", Acquisition.Result, new[] { new[] { 1.0, -1.0 }, new[] { 0.5, -0.5 }, new[] { 2.0 }, new[] { 0.0 } });
            // The per-subcarrier trace pairs an x array with a y array: [0, 1] and [-38, -39]
            // become (0, -38) and (1, -39).
            host.Driver.LoadTrace("OFDMModAccSymbolChainEvmPerSubcarrierTrace", Acquisition.Result, new[] { new[] { 0.0, 1.0 }, new[] { -38.0, -39.0 } });
            host.Driver.LoadTrace("OFDMModAccChannelFreqeuncyResponseMeanPhaseTrace", Acquisition.Result, new[] { new[] { 0.1, 0.2 } });

            var constellation = (Complex[][])Acquisition.Trace(host, "OFDMModAccConstellationTrace").Fetch(host.Driver).Single();
            Assert.Equal(new[] { new Complex(1, 0.5), new Complex(-1, -0.5) }, constellation[0]);
            Assert.Equal(new[] { new Complex(2, 0) }, constellation[1]);
            Assert.Equal(new object[] { new[] { (0.0, -38.0), (1.0, -39.0) } }, Acquisition.Trace(host, "OFDMModAccSymbolChainEvmPerSubcarrierTrace").Fetch(host.Driver));
            // A single-array trace such as the mean phase response comes back unchanged, as one
            // entry.
            Assert.Equal(new object[] { new[] { 0.1, 0.2 } }, Acquisition.Trace(host, "OFDMModAccChannelFreqeuncyResponseMeanPhaseTrace").Fetch(host.Driver));
        }
    }
}
