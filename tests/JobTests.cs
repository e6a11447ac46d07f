/*
 * Tests for the OFDM modulation accuracy measurement, driven through its factory and a `Host`
 * harness in the way the host application uses them. The tests cover the factory lookup, the
 * enable attribute, gate writes, the primary result, the program's printed output and per-user
 * trace fetches. They also cover both settings-panel tiers, loading a reference waveform, noise
 * calibration, result groupings and data-capture tags. Most tests use the `host` field; tests that
 * need an acquisition build their own host through `Acquisition`.
 */
using System;
using System.IO;
using System.Linq;
using Example;
using NationalInstruments.InstrumentFramework.RFmx.Wlan;
using Xunit;

namespace Tests
{
    /// <summary>One test a job, through the factory as the host uses it.</summary>
    public class JobTests
    {
        /// <summary>
        /// xUnit creates a new `JobTests` instance for each test, so each test gets its own
        /// 802.11ax host and no setting leaks from one test into another.
        /// </summary>
        private readonly Host host = new Host(StandardEnum.Standard802_11ax);

        [Fact]
        public void TheHostFindsTheFactoryByItsExportAndCreatesTheMeasurement()
        {
            // The lookup goes by measurement and personality name. A tuple assertion then checks
            // the reported name and enable identifier together, so a mismatch shows both values.
            var factory = Host.FindFactory("OFDMModAcc", "Wlan");
            Assert.Equal(("OFDM Modulation Accuracy", 10502144), (factory.MeasurementName, factory.MeasurementEnabledAttributeIdentifier));
            // The measurement is created from an empty attribute sequence and a null second
            // argument. Only the name, short name and composite support are checked, so creation
            // must not need either input for these.
            var measurement = factory.CreateMeasurement(Enumerable.Empty<NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute>(), null);
            Assert.Equal(("OFDM Modulation Accuracy", "OFDM ModAcc", true), (measurement.Name, measurement.ShortName, measurement.SupportsCompositeMeasurement));
        }

        [Fact]
        public void TheEnableAttributeIsTheSettingWithTheFactorysIdentifier()
        {
            // `Assert.Same` checks reference identity: the enable attribute must be the host's own
            // `OFDMModAccMeasurementEnabled` instance, not an equal copy.
            var enabled = host.Measurement.MeasurementEnabledAttribute;
            Assert.Same(host.Attribute("OFDMModAccMeasurementEnabled"), enabled);
            Assert.Equal(host.Factory.MeasurementEnabledAttributeIdentifier, enabled.Id);
            // Comparing the count with the distinct count requires every setting tag to be unique,
            // which the tag-based `Attribute` lookups rely on.
            Assert.Equal(host.Attributes.Count, host.Attributes.Select(attribute => attribute.Tag).Distinct().Count());
        }

        [Fact]
        public void CommittedGatesAreWrittenUnderTheirOwnSelectors()
        {
            // With the count at 2, `SetGate(1, ...)` targets the second gate. After the commit,
            // the count is expected under the signal selector and the stop time under that gate's
            // own selector, `WLANSignal:0/OFDMModAccGate:1`.
            host.Set(Host.GateCountTag, 2L);
            host.SetGate(1, "OFDMModAccGateStopTime", 3e-5);
            host.Commit();
            Assert.Equal(2, host.Gates.Instances.Count);
            // The value is boxed as `(object)2L` so it compares as a long; a boxed int 2 would not
            // equal the long the setting holds.
            Assert.Contains((10502168, "WLANSignal:0", (object)2L), host.Driver.Written);
            Assert.Contains((10502170, "WLANSignal:0/OFDMModAccGate:1", (object)3e-5), host.Driver.Written);
        }

        [Fact]
        public void ThePrimaryResultIsTheCompositeRmsEvmMean()
        {
            // The host exposes 74 results, and exactly one of them, the composite RMS EVM mean, is
            // primary.
            Assert.Equal(74, host.Results.Count);
            Assert.Equal(new[] { "OFDMModAccCompositeRmsEvmMean" }, host.Measurement.PrimaryResultsAttributes.Select(result => result.Tag));
        }

        [Fact]
        public void TheStartPrintsTheCapturesResultsRowsAndTraces()
        {
            // Standard output is redirected into a `StringWriter` so the text `Program.Main`
            // prints can be searched.
            var output = new StringWriter();
            Console.SetOut(output);
            // An exit code of 0 is expected for a capture file and a reference waveform path.
            Assert.Equal(0, Program.Main(new[] { "capture.json", "reference.tdms" }));
            var printed = output.ToString();
            // Scalar results print as `label = value unit`, user and gate rows as `collection row
            // n: label = value`, and traces as a summary of their points; one label must be absent
            // from the output.
            Assert.Contains("Composite RMS EVM Mean = -38.2 Decibel", printed);
            Assert.Contains("Number of Users row 1: MCS Index = 9", printed);
            Assert.Contains("Power Number of Custom Gates row 0: Gate Stop Time = 2.4E-05 Seconds", printed);
            Assert.Contains("User Constellation [OFDMModAccUserConstellationTrace]: 3 points from <0.7; 0.71>, 1 points from <1; 0>; 3 points", printed);
            Assert.DoesNotContain("I/Q Gain Imbalance per Subcarrier Mean", printed);
        }

        [Fact]
        public void TracesFetchTheDriversDataOncePerUser()
        {
            // An 802.11ax acquisition with PPDU type 4 and two users. Each user's trace data is
            // loaded under the result selector plus `/WLANUser:n`.
            var host = Acquisition.Acquired(StandardEnum.Standard802_11ax, 4, users: 2);
            host.Driver.LoadTrace("OFDMModAccUserStreamRmsEvmPerSymbolMeanTrace", Acquisition.Result + "/WLANUser:0", new[] { new[] { -30.0 } });
            host.Driver.LoadTrace("OFDMModAccUserStreamRmsEvmPerSymbolMeanTrace", Acquisition.Result + "/WLANUser:1", new[] { new[] { -31.0 } });
            // `Fetch` returns one entry per user in user order: -30 from user 0, then -31 from
            // user 1.
            Assert.Equal(new object[] { new[] { -30.0 }, new[] { -31.0 } }, Acquisition.Trace(host, "OFDMModAccUserStreamRmsEvmPerSymbolMeanTrace").Fetch(host.Driver));
            Assert.Equal(new[] { "Constellation", "Chain RMS EVM per Subcarrier Mean" }, host.Measurement.DefaultVisibleTraces.Select(trace => trace.Label));
        }

        [Fact]
        public void BothSettingsPanelTiersBuildFromTheAttributes()
        {
            // One gate exists before the panels are built, so the Power group lists its start and
            // stop time once after the count.
            host.Set(Host.GateCountTag, 1L);
            // Each tier-one row is reduced to its item labels joined by `|`; the second row holds
            // three controls.
            Assert.Equal(new[] { "Standard", "Burst Width|Reference Waveform Auto Scan|Reference Waveform File Path" }, host.Tier1().Select(row => string.Join("|", row.Items.Select(item => item.Label))));
            var groups = host.Tier2().CreateViewModelAttributes().ToList();
            Assert.Equal(new[] { "", "I/Q Impairments", "Optimize Dynamic Range for EVM", "Noise Compensation", "Single-Point Noise Calibration", "Multi-Point Noise Calibration", "Power", "Channel Estimation Filter", "Averaging", "EVM Reference Data Symbols", "Advanced" }, groups.Select(group => group.Label));
            // Index 6 is the Power group in the label list above: index 0 has the empty label,
            // then I/Q Impairments through Multi-Point Noise Calibration take 1 to 5.
            Assert.Equal(new[] { "Power Measurement Enabled", "Number of Custom Gates", "Gate Start Time", "Gate Stop Time" }, groups[6].Items.Select(item => item.Label));
        }

        [Fact]
        public void LoadingAReferenceWaveformSetsThePathAndSwitchesTheEvmReference()
        {
            // The chosen file is set before each `Execute`. Each tier is built before the
            // file-path command runs, and each run writes the file chosen at that moment: first
            // `tier-one.tdms`, then `reference.tdms`.
            host.ChosenFile = "tier-one.tdms";
            host.Tier1();
            host.Execute("ReferenceWaveformFilePath");
            Assert.Equal("tier-one.tdms", host.Attribute("ReferenceWaveformFilePath").ValueText);
            host.ChosenFile = "reference.tdms";
            host.Tier2().CreateViewModelAttributes();
            host.Execute("ReferenceWaveformFilePath");
            Assert.Equal("reference.tdms", host.Attribute("ReferenceWaveformFilePath").ValueText);
            var mode = host.Attribute("OFDMModAccEvmReferenceDataSymbolsMode");
            // After the tier-two load, the EVM reference data symbols mode reads Reference
            // Waveform and is marked dirty.
            Assert.Equal(("Reference Waveform", true), (mode.ValueText, mode.IsDirty));
        }

        [Fact]
        public void NoiseCalibrationRunsWithTheSharedLOSetting()
        {
            // Shared LO is enabled before both calibrate commands run. The driver must record
            // exactly one calibration, for `OFDMModAcc` with `true`, and the channel-enabled
            // setting must read `True`.
            host.Set("OFDMModAccSharedLOConnectionEnabled", true);
            host.Execute("OFDMModAccNoiseCalibrate");
            host.Execute("OFDMModAccNoiseCalibrateChannel");
            Assert.Equal(new[] { ("OFDMModAcc", true) }, host.Driver.NoiseCalibrations);
            Assert.Equal("True", host.Attribute("OFDMModAccNoiseCalibrateChannelEnabled").ValueText);
        }

        [Fact]
        public void ResultGroupingsNameResultsAndSettings()
        {
            var groupings = host.Formatter.GetResultGroupings();
            // The grouping keys are checked in order, not just as a set.
            Assert.Equal(new[] { "EVM", "Spectral Flatness", "Unused Tone Error", "Impairments", "PPDU Info", "Power" }, groupings.Keys);
            // Every tag in every grouping must be a result tag, a setting tag or the `Standard`
            // tag.
            var tags = host.Results.Concat(host.Attributes).Select(attribute => attribute.Tag).Append("Standard").ToList();
            Assert.All(groupings.Values.SelectMany(group => group), tag => Assert.Contains(tag, tags));
        }

        [Fact]
        public void DataCaptureTagsListTheSettingsThatShapeTheCapture()
        {
            var tags = host.Measurement.GetDataCaptureConfigurationAttributesTag().ToList();
            // The data-capture list has 70 tags, in a fixed order from `NumberOfSubblocks` to
            // `LOOffset`, and includes the gate stop time.
            Assert.Equal(70, tags.Count);
            Assert.Equal(("NumberOfSubblocks", "LOOffset"), (tags.First(), tags.Last()));
            Assert.Contains("OFDMModAccGateStopTime", tags);
        }
    }
}
