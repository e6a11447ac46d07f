/*
 * Builds the OFDM modulation accuracy settings as driver attributes. Each is addressed to signal
 * 0, grouped under one folder and given a default; numeric ones also get a unit, a range checker
 * and a formatter. Three attributes are kept in locals because actions later in the list read or
 * write them: Reference Waveform File Path switches the EVM reference mode, Noise Calibrate passes
 * the Shared LO setting to the driver, and Noise Calibrate Channel sets the channel flag. The
 * actions are closures over those attribute objects, so each returned list is wired only to its
 * own attributes.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
    using System;
    using System.Collections.Generic;
    using NationalInstruments.InstrumentFramework.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Folder under which every attribute built in this class is grouped.
        /// </summary>
        private const string MeasurementFolder = "OFDMModAcc";
        /// <summary>
        /// Matches the key of the Reference Waveform entry in the EVM Reference Data Symbols Mode
        /// enum below; the calibration action writes this value into that attribute.
        /// </summary>
        private const long EVMReferenceDataSymbolReferenceWaveformValue = 1;

        /// <summary>
        /// Every attribute is addressed to signal 0; a new dictionary each time, so no two share one.
        /// </summary>
        private static Dictionary<string, int> SignalSelector => new Dictionary<string, int>() { { "WLANSignal", 0 } };

        /// <summary>
        /// Builds a new list of this measurement's settings on each call.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // The first entry, Measurement Enabled, uses the identifier that
            // Measurement.MeasurementEnabledAttributeIdentifier returns, and
            // Measurement.CreateAttributes finds it by its tag. It defaults to false.
            var attributes = new List<IDriverAttribute>();
            // The measurement's switches, the unit of the EVM results, and the settings that the
            // actions below read or write.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502144, SignalSelector, true, false, "Measurement Enabled", AttributeTag.OFDMModAccMeasurementEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            // Defaults to false, like most switches here. The non-zero identifiers that follow
            // Measurement Enabled run upward by one from 10502300 through the list.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502300, SignalSelector, true, false, "All Traces Enabled", AttributeTag.OFDMModAccAllTracesEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            // Enum keyed by long, where 0 is Percentage and 1 is dB. The default of 0 means EVM
            // results start in percent. Its tag is also in Measurement's data-capture list.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502301, SignalSelector, true, false, "EVM Unit", AttributeTag.OFDMModAccEvmUnit.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0, "Percentage" }, { 1, "dB" } }, 0, true, false));
            // Kept in a local because the Noise Calibrate action reads this attribute's value at
            // the moment that action runs.
            var sharedLOConnection = AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502302, SignalSelector, true, false, "Shared LO Connection Enabled", AttributeTag.OFDMModAccSharedLOConnectionEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false);
            attributes.Add(sharedLOConnection);
            // Boolean that defaults to false.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502303, SignalSelector, true, false, "Power Measurement Enabled", AttributeTag.OFDMModAccPowerMeasurementEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            // Kept in a local so that the Reference Waveform File Path action can switch it to 1,
            // Reference Waveform. Its default is 0, Acquired Waveform.
            var evmReferenceDataSymbolsMode = AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502304, SignalSelector, true, false, "EVM Reference Data Symbols Mode", AttributeTag.OFDMModAccEvmReferenceDataSymbolsMode.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0, "Acquired Waveform" }, { 1, "Reference Waveform" } }, 0, true, false);
            attributes.Add(evmReferenceDataSymbolsMode);
            // Kept in a local so that the Noise Calibrate Channel action can set it to true; it
            // defaults to false.
            var noiseCalibrateChannel = AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502305, SignalSelector, true, false, "Noise Calibrate Channel Enabled", AttributeTag.OFDMModAccNoiseCalibrateChannelEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false);
            attributes.Add(noiseCalibrateChannel);

            // The settings panel's attributes, in the panel's order.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502306, SignalSelector, true, false, "Burst Width", AttributeTag.BurstWidth.ToString(), MeasurementFolder, new DefaultStateChecker(), 0.0, new DefaultMetricUnitsChecker(Units.Seconds), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new SecondsFormatter(), true));
            // Boolean that defaults to false. It sits next to the file path action that follows.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502307, SignalSelector, true, false, "Reference Waveform Auto Scan", AttributeTag.ReferenceWaveformAutoScan.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            // Action attribute with identifier 0 and a custom visual strategy. Invoking its action
            // sets EVM Reference Data Symbols Mode to Reference Waveform and marks that attribute
            // dirty.
            attributes.Add(AttributeFactory.CreateActionAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 0, SignalSelector, true, false, "Reference Waveform File Path", AttributeTag.ReferenceWaveformFilePath.ToString(), MeasurementFolder, new DefaultStateChecker(), new ReferenceWaveformCustomVisualStrategy(), CreateCalibrationAction(evmReferenceDataSymbolsMode)));
            // Default is 2.412e9 Hz, that is 2.412 GHz, checked in hertz and shown through
            // FrequencyFormatter. The range checker has no finite bound. Carrier Frequency Auto,
            // just below, defaults to true.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502308, SignalSelector, true, false, "Carrier Frequency", AttributeTag.CarrierFrequency.ToString(), MeasurementFolder, new DefaultStateChecker(), 2.412e9, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502309, SignalSelector, true, false, "Carrier Frequency Auto", AttributeTag.CarrierFrequencyAuto.ToString(), MeasurementFolder, new DefaultStateChecker(), true));
            // Default is 20e6 Hz, that is 20 MHz, with no finite range bound. Channel Bandwidth
            // Auto, just below, defaults to true.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502310, SignalSelector, true, false, "Channel Bandwidth", AttributeTag.ChannelBandwidth.ToString(), MeasurementFolder, new DefaultStateChecker(), 20e6, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502311, SignalSelector, true, false, "Channel Bandwidth Auto", AttributeTag.ChannelBandwidthAuto.ToString(), MeasurementFolder, new DefaultStateChecker(), true));
            // Integer from 1 to int.MaxValue with a default of 1, so a ratio of zero or below
            // falls outside the range checker. Oversampling Ratio Auto, just below, defaults to
            // true.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502312, SignalSelector, true, false, "Oversampling Ratio", AttributeTag.OversamplingRatio.ToString(), MeasurementFolder, new DefaultStateChecker(), 1, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(1, int.MaxValue), true));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502313, SignalSelector, true, false, "Oversampling Ratio Auto", AttributeTag.OversamplingRatioAuto.ToString(), MeasurementFolder, new DefaultStateChecker(), true));
            // Has the same range and default as the oversampling ratio: at least 1 sample, default
            // 1, with an Auto switch that defaults to true. Power Off Sample Count below follows
            // the same pattern.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502314, SignalSelector, true, false, "Power On Sample Count", AttributeTag.PowerOnSampleCount.ToString(), MeasurementFolder, new DefaultStateChecker(), 1, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(1, int.MaxValue), true));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502315, SignalSelector, true, false, "Power On Sample Count Auto", AttributeTag.PowerOnSampleCountAuto.ToString(), MeasurementFolder, new DefaultStateChecker(), true));
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502316, SignalSelector, true, false, "Power Off Sample Count", AttributeTag.PowerOffSampleCount.ToString(), MeasurementFolder, new DefaultStateChecker(), 1, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(1, int.MaxValue), true));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502317, SignalSelector, true, false, "Power Off Sample Count Auto", AttributeTag.PowerOffSampleCountAuto.ToString(), MeasurementFolder, new DefaultStateChecker(), true));
            // 0 is All Symbols and 1 is Data Symbols; the default is 0.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502318, SignalSelector, true, false, "Symbol Set", AttributeTag.SymbolSet.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0, "All Symbols" }, { 1, "Data Symbols" } }, 0, true, false));
            // 0 is Auto and 1 is Manual, with Auto as the default. Power On Ramp Duration below is
            // a double in seconds with a default of 0 and no finite range bound.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502319, SignalSelector, true, false, "Allowed Power On Ramp Interval Mode", AttributeTag.AllowedPowerOnRampIntervalMode.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0, "Auto" }, { 1, "Manual" } }, 0, true, false));
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502320, SignalSelector, true, false, "Power On Ramp Duration", AttributeTag.PowerOnRampDuration.ToString(), MeasurementFolder, new DefaultStateChecker(), 0.0, new DefaultMetricUnitsChecker(Units.Seconds), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new SecondsFormatter(), true));
            // Defaults to true, unlike the I/Q switches further down.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502321, SignalSelector, true, false, "Auto Detect Power Off Ramp Interval", AttributeTag.AutoDetectPowerOffRampInterval.ToString(), MeasurementFolder, new DefaultStateChecker(), true));
            // 0 is Auto and 1 is Manual; the default is 0.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502322, SignalSelector, true, false, "Range Mode", AttributeTag.RangeMode.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0, "Auto" }, { 1, "Manual" } }, 0, true, false));
            // 0 is Normal and 1 is Extreme; the default is Normal.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502323, SignalSelector, true, false, "Spectral Flatness Condition", AttributeTag.SpectralFlatnessCondition.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0, "Normal" }, { 1, "Extreme" } }, 0, true, false));
            // Free-form string that defaults to empty; no format check is attached to it here.
            attributes.Add(AttributeFactory.CreateStringAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502324, SignalSelector, true, false, "Excluded Subcarrier Locations for Spectral Flatness", AttributeTag.ExcludedSubcarrierLocationsForSpectralFlatness.ToString(), MeasurementFolder, new DefaultStateChecker(), string.Empty));
            // This and the three I/Q settings after it are booleans that default to false.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502325, SignalSelector, true, false, "Measure I/Q Impairments", AttributeTag.MeasureIQImpairments.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502326, SignalSelector, true, false, "I/Q Gain Imbalance Correction Enabled", AttributeTag.IQGainImbalanceCorrectionEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502327, SignalSelector, true, false, "I/Q Quadrature Error Correction Enabled", AttributeTag.IQQuadratureErrorCorrectionEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502328, SignalSelector, true, false, "I/Q Timing Skew Enabled", AttributeTag.IQTimingSkewEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502329, SignalSelector, true, false, "Optimize Dynamic Range for EVM", AttributeTag.OptimizeDynamicRangeForEVM.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            // Offset in decibels with a default of 0 dB, shown through LogUnitsFormatter. Like the
            // other doubles here, it has no finite range bound.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502330, SignalSelector, true, false, "Signal Level Auto Offset for EVM RMS", AttributeTag.SignalLevelAutoOffsetForEVMRMS.ToString(), MeasurementFolder, new DefaultStateChecker(), 0.0, new DefaultMetricUnitsChecker(Units.Decibel), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Its tag is also listed in Measurement's data-capture configuration, so the same
            // setting appears in both places.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502331, SignalSelector, true, false, "Noise Compensation Enabled", AttributeTag.OFDMModAccNoiseCompensationEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            // Integer that is at least 1 and defaults to 1.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502332, SignalSelector, true, false, "Merge Threshold Count", AttributeTag.MergeThresholdCount.ToString(), MeasurementFolder, new DefaultStateChecker(), 1, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(1, int.MaxValue), true));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502333, SignalSelector, true, false, "Use Point Noise Calibration", AttributeTag.UsePointNoiseCalibration.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502334, SignalSelector, true, false, "Noise Calibration Data from File", AttributeTag.NoiseCalibrationDataFromFile.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            // String attribute with identifier 0, unlike its numbered neighbours; it defaults to
            // empty.
            attributes.Add(AttributeFactory.CreateStringAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 0, SignalSelector, true, false, "Noise Calibration Data File Path", AttributeTag.NoiseCalibrationDataFilePath.ToString(), MeasurementFolder, new DefaultStateChecker(), string.Empty));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502335, SignalSelector, true, false, "Use Multi-Point Noise Calibration", AttributeTag.UseMultiPointNoiseCalibration.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            // Defaults to an empty string array, so no point files are listed until one is set.
            attributes.Add(AttributeFactory.CreateStringArrayAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502336, SignalSelector, true, false, "Noise Calibration Point Files", AttributeTag.NoiseCalibrationPointFilesPublic.ToString(), MeasurementFolder, new DefaultStateChecker(), new string[0]));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502337, SignalSelector, true, false, "Generate Calibration Data from Components", AttributeTag.GenerateCalibrationDataFromComponents.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            // 0 is Reference and 1 is Reference and Data; the default is 0.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502338, SignalSelector, true, false, "Channel Estimation Type", AttributeTag.ChannelEstimationType.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0, "Reference" }, { 1, "Reference and Data" } }, 0, true, false));
            // Measured in seconds with a default of 0 and no finite range bound.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502339, SignalSelector, true, false, "Channel RMS Delay Spread", AttributeTag.ChannelRMSDelaySpread.ToString(), MeasurementFolder, new DefaultStateChecker(), 0.0, new DefaultMetricUnitsChecker(Units.Seconds), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new SecondsFormatter(), true));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502340, SignalSelector, true, false, "Spectral Flatness Averaging Enabled", AttributeTag.SpectralFlatnessAveragingEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            // Integer from 1 to int.MaxValue with a default of 1.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502341, SignalSelector, true, false, "Spectral Flatness Averaging Count", AttributeTag.SpectralFlatnessAveragingCount.ToString(), MeasurementFolder, new DefaultStateChecker(), 1, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(1, int.MaxValue), true));
            // Defaults to true.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502342, SignalSelector, true, false, "Auto Detect Pilot Polarity", AttributeTag.AutoDetectPilotPolarity.ToString(), MeasurementFolder, new DefaultStateChecker(), true));
            // Seven entries keyed 0 to 6, from BPSK up to 4096-QAM. The default is 0, BPSK.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502343, SignalSelector, true, false, "Modulation Type", AttributeTag.ModulationType.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0, "BPSK" }, { 1, "QPSK" }, { 2, "16-QAM" }, { 3, "64-QAM" }, { 4, "256-QAM" }, { 5, "1024-QAM" }, { 6, "4096-QAM" } }, 0, true, false));
            // Four entries keyed 0 to 3, mapping to 1/2, 2/3, 3/4 and 5/6. The default is 0, rate
            // 1/2.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502344, SignalSelector, true, false, "Code Rate", AttributeTag.CodeRate.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0, "1/2" }, { 1, "2/3" }, { 2, "3/4" }, { 3, "5/6" } }, 0, true, false));
            // Measured in degrees with a default of 0. It is formatted to 2 significant digits
            // through the overload that takes a digit count and a mode instead of a formatter
            // object.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502345, SignalSelector, true, false, "Phase Offset", AttributeTag.PhaseOffset.ToString(), MeasurementFolder, new DefaultStateChecker(), 0.0, new DefaultMetricUnitsChecker(Units.Degrees), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.SignificantDigits, true));
            // This and the three booleans after it default to false.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502346, SignalSelector, true, false, "Override Phase Tracking", AttributeTag.OverridePhaseTracking.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502347, SignalSelector, true, false, "Use Channel Estimation Phase Tracking", AttributeTag.UseChannelEstimationPhaseTracking.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502348, SignalSelector, true, false, "Single Tap MMSE", AttributeTag.SingleTapMMSE.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502349, SignalSelector, true, false, "Spectral Inversion", AttributeTag.SpectralInversion.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            // Two-entry enum, 0 Disabled and 1 Enabled, used instead of a boolean; the default is
            // Disabled.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502350, SignalSelector, true, false, "Sampling Error Correction EVM Condition", AttributeTag.SamplingErrorCorrectionEVMCondition.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0, "Disabled" }, { 1, "Enabled" } }, 0, true, false));
            // String that defaults to empty.
            attributes.Add(AttributeFactory.CreateStringAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502351, SignalSelector, true, false, "Selected Ports", AttributeTag.SelectedPorts.ToString(), MeasurementFolder, new DefaultStateChecker(), string.Empty));

            // The noise calibration actions; the driver never sees an action attribute, so its id is 0.
            attributes.Add(AttributeFactory.CreateActionAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 0, SignalSelector, true, false, "Noise Calibrate", AttributeTag.OFDMModAccNoiseCalibrate.ToString(), MeasurementFolder, new DefaultStateChecker(), null, CreateOFDMModAccNoiseCalibrateAction(sharedLOConnection)));
            // No visual strategy is given. Its action only sets the Noise Calibrate Channel
            // Enabled attribute, captured above, to true.
            attributes.Add(AttributeFactory.CreateActionAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 0, SignalSelector, true, false, "Noise Calibrate Channel", AttributeTag.OFDMModAccNoiseCalibrateChannel.ToString(), MeasurementFolder, new DefaultStateChecker(), null, CreateOFDMModAccNoiseCalibrateChannelAction(noiseCalibrateChannel)));
            // The list holds plain settings and the three actions, in the order they were added.
            return attributes;
        }

        /// <summary>
        /// Returns a closure over the attribute passed in, which here is EVM Reference Data Symbols
        /// Mode. The cast to EnumAttribute&lt;long&gt; happens each time the action runs, so an
        /// attribute of another type fails at that point with InvalidCastException, not when the
        /// closure is created.
        /// </summary>
        private static Action CreateCalibrationAction(IDriverAttribute ofdmModAccMeasurementModeAttribute)
        {
            return () =>
            {
                Attribute<long> measurementModeAttribute = (EnumAttribute<long>)ofdmModAccMeasurementModeAttribute;
                // 1 is the Reference Waveform key of that attribute's enum.
                measurementModeAttribute.CurrentValue = EVMReferenceDataSymbolReferenceWaveformValue;
                // Marked dirty only after the new value is in place.
                measurementModeAttribute.MarkDirty();
            };

        }

        /// <summary>
        /// The closure captures the Shared LO Connection attribute, so
        /// StaticModeOperations.OFDMModAccNoiseCalibrate receives the value current when the action
        /// runs, not when the list was built. Unlike the other two actions, this one takes the
        /// driver operations as an argument.
        /// </summary>
        private static Action<IDriverOperations> CreateOFDMModAccNoiseCalibrateAction(IRFmxAttribute ofdmModAccSharedLOConnectionAttribute)
        {
            return driverOperations =>
            {
                StaticModeOperations.OFDMModAccNoiseCalibrate(driverOperations, ((IBooleanAttribute)ofdmModAccSharedLOConnectionAttribute).CurrentValue);
            };
        }

        /// <summary>
        /// Only sets the captured Noise Calibrate Channel Enabled attribute to true. It never
        /// resets the attribute to false and makes no driver call itself.
        /// </summary>
        private static Action CreateOFDMModAccNoiseCalibrateChannelAction(IDriverAttribute ofdmModAccNoiseCalibrateChannelAttribute)
        {
            return () =>
            {
                ((IBooleanAttribute)ofdmModAccNoiseCalibrateChannelAttribute).CurrentValue = true;
            };

        }
    }
}
