/*
 * Builds the complete list of read-only OFDMModAcc result attribute descriptors on every call and
 * returns it, keeping no state between calls. The one method first creates a shared
 * measurement-enabled checker. It then builds several composite VisibilityStateChecker objects
 * that pair that checker with standard, PPDU type or power-measurement conditions. Each result's
 * property id, channel-key dictionary, display name, tag string, folder, state checker, default,
 * units checker, range checker and formatting go to an AttributeFactory method, and the results
 * are added to the list in a fixed source order. Checker objects created at the top are shared by
 * reference among all attributes that receive them, so one object governs several results.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
    /// <summary>
    /// Has only static members and is never instantiated, so there is no per-instance state.
    /// Everything the results need is either a static readonly field or a local created inside
    /// CreateMeasurementResults.
    /// </summary>
    internal sealed class MeasurementResults
    {
        /// <summary>
        /// Passed as the folder argument to every attribute added below, so all results in the
        /// returned list land under this one folder name. Changing it moves every one of them
        /// together.
        /// </summary>
        private static readonly string MeasurementFolder = "OFDMModAcc";
        /// <summary>
        /// Computed once, when the class is initialized, by converting the
        /// OFDMModAccMeasurementEnabled tag to its string form. It is the only argument to the
        /// MeasurementResultStateChecker that begins every composite checker below, so every
        /// visibility rule in this method depends on this one tag.
        /// </summary>
        private static readonly string MeasurementEnabledTag = AttributeTag.OFDMModAccMeasurementEnabled.ToString();

        /// <summary>
        /// Takes no input and returns a List&lt;IDriverAttribute&gt; typed as IEnumerable, so
        /// callers see a sequence rather than a list they can add to through this signature. Every
        /// call allocates a new list and new checker objects, so two calls never share checker
        /// instances, although attributes built within one call do share them.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            // Filled in the order the Add calls appear and never sorted, so the returned sequence
            // follows source order, not property id. For example, 10502254 is added before
            // 10502202, which is added before 10502179.
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();

            // One instance, reused in two ways. It is passed directly as the state checker of
            // ungated results such as the composite EVMs, Margin and the I/Q results. It is also
            // placed first in every composite array built below. Any result in this list therefore
            // depends on the OFDMModAccMeasurementEnabled tag, either alone or with further
            // conditions.
            var measurementEnabledStateChecker = new MeasurementResultStateChecker(MeasurementEnabledTag);

            // Combines the measurement-enabled checker with an
            // AutoAttributeBasedVisibilityStateChecker that receives the
            // OFDMModAccPowerMeasurementEnabled tag string and the value true. No StandardEnum
            // list is supplied anywhere in this composite. That sets it apart from the HE, HT, VHT
            // and legacy composites, which pass a standard list to
            // OFDMModAccPowerMeasurementAndStandardBasedVisibilityStateChecker.
            var powerMeasurementEnabledVisibilityStateChecker = new VisibilityStateChecker(
                new IStateChecker[] {
                    measurementEnabledStateChecker,
                    new AutoAttributeBasedVisibilityStateChecker(AttributeTag.OFDMModAccPowerMeasurementEnabled.ToString(), true) });

            // Shared by the average and the peak results of the VHT-SIG-A, VHT-SIG-B, VHT-STF and
            // VHT-LTF fields. Its only standard is 802.11ac.
            var vhtVisibilityStateChecker = new VisibilityStateChecker(
                new IStateChecker[] {
                    measurementEnabledStateChecker,
                    new OFDMModAccPowerMeasurementAndStandardBasedVisibilityStateChecker(
                        new List<StandardEnum>() { StandardEnum.Standard802_11ac} ) });

            // Gates the L-STF, L-LTF and L-SIG power pairs. It lists the same six standards as
            // ofdmStandardsExceptBeVisibilityStateChecker, so 802.11be never shows legacy field
            // powers.
            // The Greenfield entry with Visibility.Hidden removes these results for Greenfield
            // packets, which carry no legacy preamble fields.
            var legacyFieldsVisibilityStateChecker = new VisibilityStateChecker(
                new IStateChecker[]
                {
                    measurementEnabledStateChecker,
                    new OFDMModAccPowerMeasurementAndStandardBasedVisibilityStateChecker(
                        new List<StandardEnum>() {
                            StandardEnum.Standard802_11ag,
                            StandardEnum.Standard802_11j,
                            StandardEnum.Standard802_11p,
                            StandardEnum.Standard802_11n,
                            StandardEnum.Standard802_11ac,
                            StandardEnum.Standard802_11ax }),
                    new PPDUTypeBasedVisibilityStateChecker(
                        AttributeTag.OFDMModAccPpduType.ToString(),
                        new List<PPDUTypeEnum>() { PPDUTypeEnum.Greenfield },
                        Visibility.Hidden) });

            // Pairs the measurement-enabled checker with the power-measurement-and-standard
            // checker for 802.11ax alone. The RL-SIG, HE-SIG-A, HE-STF, HE-LTF and PE power pairs
            // share this instance. The HE-SIG-B pair does not use it; it builds its own checker
            // that adds an MU PPDU condition, so editing this composite leaves HE-SIG-B unchanged.
            var heVisibilityStateChecker = new VisibilityStateChecker(
                new IStateChecker[]
                {
                    measurementEnabledStateChecker,
                    new OFDMModAccPowerMeasurementAndStandardBasedVisibilityStateChecker(
                        new List<StandardEnum>() { StandardEnum.Standard802_11ax })
                });

            // Same shape as heVisibilityStateChecker, with 802.11n as its only standard. The
            // HT-SIG, HT-DLTF and HT-ELTF power pairs share it. The HT-STF and HT-GF-STF pairs
            // repeat its two conditions inline and append a Greenfield PPDU condition, so a change
            // to the 802.11n gating here does not reach those four results.
            var htVisibilityStateChecker = new VisibilityStateChecker(
                new IStateChecker[]
                {
                    measurementEnabledStateChecker,
                    new OFDMModAccPowerMeasurementAndStandardBasedVisibilityStateChecker(
                        new List<StandardEnum>() { StandardEnum.Standard802_11n })
                });

            // Unlike the HE, HT and VHT composites, this one uses
            // StandardBasedVisibilityStateChecker, which receives only a standard list and nothing
            // about power measurement. Its list holds 802.11ax and 802.11be. It is shared by
            // Frequency Error CCDF 10% and LTF Size, so a change to the list affects both.
            var axAndBeVisibilityStateChecker = new VisibilityStateChecker(
                new IStateChecker[]
                {
                    measurementEnabledStateChecker,
                    new StandardBasedVisibilityStateChecker(
                        new List<StandardEnum>() { StandardEnum.Standard802_11ax, StandardEnum.Standard802_11be})
                });

            // OFDMAttributesVisibilityStateChecker is constructed with no arguments, so whatever
            // rule it applies is fixed inside that class and cannot be tuned from here. This
            // shared composite gates PPDU Type, Number of Users, L-SIG Parity Check Status and
            // Guard Interval Type. MCS Index builds a separate composite with the same two
            // checkers plus an MU condition.
            var ofdmVisibilityStateChecker = new VisibilityStateChecker(
                new IStateChecker[]
                {
                    measurementEnabledStateChecker,
                    new OFDMAttributesVisibilityStateChecker()
                });

            // Used only by PSDU CRC Status. Its six standards match
            // legacyFieldsVisibilityStateChecker entry for entry. Here, however, they go to
            // StandardBasedVisibilityStateChecker rather than the power-measurement variant, and
            // no Greenfield PPDU condition is attached. The two composites therefore receive
            // different inputs even though their standard lists agree.
            var ofdmStandardsExceptBeVisibilityStateChecker = new VisibilityStateChecker(
                new IStateChecker[]
                {
                    measurementEnabledStateChecker,
                    new StandardBasedVisibilityStateChecker(
                        new List<StandardEnum>() { StandardEnum.Standard802_11ag, StandardEnum.Standard802_11j,
                            StandardEnum.Standard802_11p, StandardEnum.Standard802_11n,
                            StandardEnum.Standard802_11ac, StandardEnum.Standard802_11ax})
                });

            // Holds three conditions: measurement enabled, 802.11ax through the standard-only
            // checker, and a PPDU type list containing only TriggerBased, passed with
            // Visibility.Visible. The Greenfield lists used elsewhere in this method pass
            // Visibility.Hidden instead. Unused Tone Error Margin and its RU index share this one
            // instance, so both always follow the same rule.
            var unusedToneErrorMarginVisibilityStateChecker = new VisibilityStateChecker(
                new IStateChecker[]
                {
                    measurementEnabledStateChecker,
                    new StandardBasedVisibilityStateChecker(
                        new List<StandardEnum>() { StandardEnum.Standard802_11ax }),
                    new PPDUTypeBasedVisibilityStateChecker(
                        AttributeTag.OFDMModAccPpduType.ToString(),
                        new List<PPDUTypeEnum>() { PPDUTypeEnum.TriggerBased },
                        Visibility.Visible)
                });

            // First result added. Its channel dictionary has only the WLANSignal and WLANResult
            // keys, each mapped to 0, so unlike the per-field powers it has no segment or chain
            // key. EVMUnitsChecker receives the OFDMModAccEvmUnit tag, so the unit follows that
            // attribute rather than a fixed Units value. Formatting keeps 2 significant digits.
            // The default is NaN, and the range checker is given negative and positive infinity as
            // its bounds.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502254, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                },
                true,
                true,
                "Composite RMS EVM Mean",
                AttributeTag.OFDMModAccCompositeRmsEvmMean.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker, // state_checker
                Double.NaN, // default value
                new EVMUnitsChecker(AttributeTag.OFDMModAccEvmUnit.ToString()), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                2, // significant_digits
                DoubleFormattingMode.SignificantDigits, // formatting_mode
                true)); // format_in_scalar_and_base_units

            // Matches Composite RMS EVM Mean in every argument except property id 10502255, the
            // display name and the tag. The EVM-unit lookup and two-digit formatting therefore
            // apply here too. A change to EVM units or precision has to be repeated in all three
            // composite EVM entries to keep them consistent.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502255, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                },
                true,
                true,
                "Composite Data RMS EVM Mean",
                AttributeTag.OFDMModAccCompositeDataRmsEvmMean.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker, // state_checker
                Double.NaN, // default value
                new EVMUnitsChecker(AttributeTag.OFDMModAccEvmUnit.ToString()), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                2, // significant_digits
                DoubleFormattingMode.SignificantDigits, // formatting_mode
                true)); // format_in_scalar_and_base_units

            // Third of the composite EVM trio. The ids run 10502254, 10502255, 10502256 in order,
            // yet these three results are added ahead of every lower id, which confirms that list
            // position does not follow the id.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502256, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                },
                true,
                true,
                "Composite Pilot RMS EVM Mean",
                AttributeTag.OFDMModAccCompositePilotRmsEvmMean.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker, // state_checker
                Double.NaN, // default value
                new EVMUnitsChecker(AttributeTag.OFDMModAccEvmUnit.ToString()), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                2, // significant_digits
                DoubleFormattingMode.SignificantDigits, // formatting_mode
                true)); // format_in_scalar_and_base_units

            // Opens the twenty per-field power pairs. Each pair adds an Average Power Mean and a
            // Peak Power Maximum with consecutive ids: even for the average, odd for the peak,
            // here 10502202 and 10502203. Every pair uses four channel keys, adding
            // WLANSegmentResult and WLANChainResult, a fixed Units.Dbm checker, and a
            // LogUnitsFormatter in place of the significant-digit settings the EVM results use.
            // This pair takes legacyFieldsVisibilityStateChecker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502202, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "L-STF Average Power Mean",
                AttributeTag.OFDMModAccLstfAveragePowerMean.ToString(),
                MeasurementFolder,
                legacyFieldsVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // Peak partner of L-STF, id 10502203. It receives the same checker object as the
            // average, so whatever that checker decides applies to both members of the pair.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502203, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "L-STF Peak Power Maximum",
                AttributeTag.OFDMModAccLstfPeakPowerMax.ToString(),
                MeasurementFolder,
                legacyFieldsVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // L-LTF pair starts at 10502204. Like L-STF and L-SIG, it takes
            // legacyFieldsVisibilityStateChecker, so the standard list and Greenfield condition
            // given to that checker govern it.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502204, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "L-LTF Average Power Mean",
                AttributeTag.OFDMModAccLltfAveragePowerMean.ToString(),
                MeasurementFolder,
                legacyFieldsVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // L-LTF peak, id 10502205. It shares the legacy checker instance with its average, so
            // both results follow one rule.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502205, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "L-LTF Peak Power Maximum",
                AttributeTag.OFDMModAccLltfPeakPowerMax.ToString(),
                MeasurementFolder,
                legacyFieldsVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // L-SIG pair, 10502206 and 10502207. It is the last of the three pairs gated by the
            // legacy checker; the next pair, RL-SIG, switches to a different composite.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502206, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "L-SIG Average Power Mean",
                AttributeTag.OFDMModAccLsigAveragePowerMean.ToString(),
                MeasurementFolder,
                legacyFieldsVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // L-SIG peak, id 10502207. It takes the same legacy checker object as the L-STF and
            // L-LTF results above.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502207, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "L-SIG Peak Power Maximum",
                AttributeTag.OFDMModAccLsigPeakPowerMax.ToString(),
                MeasurementFolder,
                legacyFieldsVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // RL-SIG takes heVisibilityStateChecker rather than the legacy checker, so it depends
            // on 802.11ax alone and carries no Greenfield condition. Its ids are 10502208 and
            // 10502209.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502208, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "RL-SIG Average Power Mean",
                AttributeTag.OFDMModAccRlsigAveragePowerMean.ToString(),
                MeasurementFolder,
                heVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // RL-SIG peak, id 10502209, sharing the HE composite with its average and with the
            // HE-SIG-A, HE-STF, HE-LTF and PE results.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502209, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "RL-SIG Peak Power Maximum",
                AttributeTag.OFDMModAccRlsigPeakPowerMax.ToString(),
                MeasurementFolder,
                heVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // HT-SIG pair, 10502210 and 10502211, through htVisibilityStateChecker. Unlike the
            // HT-STF pair further down, it has no PPDU type condition, so Greenfield packets do
            // not affect its gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502210, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "HT-SIG Average Power Mean",
                AttributeTag.OFDMModAccHtsigAveragePowerMean.ToString(),
                MeasurementFolder,
                htVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // HT-SIG peak, id 10502211, sharing the 802.11n composite with its average and with
            // both HT-LTF pairs.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502211, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "HT-SIG Peak Power Maximum",
                AttributeTag.OFDMModAccHtsigPeakPowerMax.ToString(),
                MeasurementFolder,
                htVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // VHT-SIG-A pair, 10502212 and 10502213. It is one of four VHT pairs that share the
            // single vhtVisibilityStateChecker instance, so one change there updates all eight VHT
            // results together.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502212, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "VHT-SIG-A Average Power Mean",
                AttributeTag.OFDMModAccVhtsigaAveragePowerMean.ToString(),
                MeasurementFolder,
                vhtVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // VHT-SIG-A peak, id 10502213, sharing the VHT composite with its average.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502213, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "VHT-SIG-A Peak Power Maximum",
                AttributeTag.OFDMModAccVhtsigaPeakPowerMax.ToString(),
                MeasurementFolder,
                vhtVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // HE-SIG-A pair, 10502214 and 10502215. It takes heVisibilityStateChecker, so unlike
            // the HE-SIG-B pair that follows, it has no MU PPDU condition.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502214, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "HE-SIG-A Average Power Mean",
                AttributeTag.OFDMModAccHesigaAveragePowerMean.ToString(),
                MeasurementFolder,
                heVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // HE-SIG-A peak, id 10502215, sharing the 802.11ax composite with its average.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502215, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "HE-SIG-A Peak Power Maximum",
                AttributeTag.OFDMModAccHesigaPeakPowerMax.ToString(),
                MeasurementFolder,
                heVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // VHT-SIG-B pair, 10502216 and 10502217, the second of the four VHT pairs sharing
            // vhtVisibilityStateChecker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502216, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "VHT-SIG-B Average Power Mean",
                AttributeTag.OFDMModAccVhtsigbAveragePowerMean.ToString(),
                MeasurementFolder,
                vhtVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // VHT-SIG-B peak, id 10502217. It uses the same VHT checker object as its average.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502217, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "VHT-SIG-B Peak Power Maximum",
                AttributeTag.OFDMModAccVhtsigbPeakPowerMax.ToString(),
                MeasurementFolder,
                vhtVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // Builds its own composite inline instead of reusing heVisibilityStateChecker. The
            // first two conditions match that composite, and the third is a PPDU type list of MU
            // passed with Visibility.Visible. A new object is created here, and the peak entry
            // below creates a second, identical one. Because the two are separate objects, any
            // edit must be made in both places to keep the HE-SIG-B pair consistent. Ids are
            // 10502218 and 10502219.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502218, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "HE-SIG-B Average Power Mean",
                AttributeTag.OFDMModAccHesigbAveragePowerMean.ToString(),
                MeasurementFolder,
                new VisibilityStateChecker(
                    new IStateChecker[]
                    {
                        measurementEnabledStateChecker,
                        new OFDMModAccPowerMeasurementAndStandardBasedVisibilityStateChecker(new List<StandardEnum>() { StandardEnum.Standard802_11ax }),
                        new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAccPpduType.ToString(), new List<PPDUTypeEnum>() { PPDUTypeEnum.MU }, Visibility.Visible)
                    }), // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // Repeats the HE-SIG-B average's checker construction argument for argument, for id
            // 10502219. The same three conditions also gate Number of HE-SIG-B Symbols further
            // down, except that there the standard goes to the standard-only checker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502219, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "HE-SIG-B Peak Power Maximum",
                AttributeTag.OFDMModAccHesigbPeakPowerMax.ToString(),
                MeasurementFolder,
                new VisibilityStateChecker(
                    new IStateChecker[]
                    {
                        measurementEnabledStateChecker,
                        new OFDMModAccPowerMeasurementAndStandardBasedVisibilityStateChecker(new List<StandardEnum>() { StandardEnum.Standard802_11ax }),
                        new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAccPpduType.ToString(), new List<PPDUTypeEnum>() { PPDUTypeEnum.MU }, Visibility.Visible)
                    }), // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // HT-STF builds its checker inline: measurement enabled, 802.11n through the
            // power-measurement-and-standard checker, and the Greenfield list with
            // Visibility.Hidden, the same PPDU argument pair the legacy composite uses. Its ids
            // are 10502220 and 10502221.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502220, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "HT-STF Average Power Mean",
                AttributeTag.OFDMModAccHstfAveragePowerMean.ToString(),
                MeasurementFolder,
                new VisibilityStateChecker(
                    new IStateChecker[]
                    {
                        measurementEnabledStateChecker,
                        new OFDMModAccPowerMeasurementAndStandardBasedVisibilityStateChecker(new List<StandardEnum>() { StandardEnum.Standard802_11n }),
                        new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAccPpduType.ToString(), new List<PPDUTypeEnum>() { PPDUTypeEnum.Greenfield }, Visibility.Hidden)
                    }), // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // HT-STF peak, id 10502221. It creates a separate checker object identical to the
            // average's, so edits have to be mirrored between the two.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502221, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "HT-STF Peak Power Maximum",
                AttributeTag.OFDMModAccHstfPeakPowerMax.ToString(),
                MeasurementFolder,
                new VisibilityStateChecker(
                    new IStateChecker[]
                    {
                        measurementEnabledStateChecker,
                        new OFDMModAccPowerMeasurementAndStandardBasedVisibilityStateChecker(new List<StandardEnum>() { StandardEnum.Standard802_11n }),
                        new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAccPpduType.ToString(), new List<PPDUTypeEnum>() { PPDUTypeEnum.Greenfield }, Visibility.Hidden)
                    }), // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // HT-GF-STF is built exactly like HT-STF except that the Greenfield list is passed
            // with Visibility.Visible instead of Visibility.Hidden. The two pairs therefore read
            // the same OFDMModAccPpduType attribute with opposite Visibility arguments. Its ids
            // are 10502222 and 10502223.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502222, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "HT-GF-STF Average Power Mean",
                AttributeTag.OFDMModAccHtgfstfAveragePowerMean.ToString(),
                MeasurementFolder,
                new VisibilityStateChecker(
                    new IStateChecker[]
                    {
                        measurementEnabledStateChecker,
                        new OFDMModAccPowerMeasurementAndStandardBasedVisibilityStateChecker(new List<StandardEnum>() { StandardEnum.Standard802_11n }),
                        new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAccPpduType.ToString(), new List<PPDUTypeEnum>() { PPDUTypeEnum.Greenfield }, Visibility.Visible)
                    }), // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // HT-GF-STF peak, id 10502223, again with its own inline copy of the checker. Keep its
            // Visibility argument the same as the average's, or the two results of the pair will
            // be gated differently.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502223, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "HT-GF-STF Peak Power Maximum",
                AttributeTag.OFDMModAccHtgfstfPeakPowerMax.ToString(),
                MeasurementFolder,
                new VisibilityStateChecker(
                    new IStateChecker[]
                    {
                        measurementEnabledStateChecker,
                        new OFDMModAccPowerMeasurementAndStandardBasedVisibilityStateChecker(new List<StandardEnum>() { StandardEnum.Standard802_11n }),
                        new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAccPpduType.ToString(), new List<PPDUTypeEnum>() { PPDUTypeEnum.Greenfield }, Visibility.Visible)
                    }), // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // VHT-STF pair, 10502224 and 10502225, the third pair sharing
            // vhtVisibilityStateChecker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502224, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "VHT-STF Average Power Mean",
                AttributeTag.OFDMModAccVhtstfAveragePowerMean.ToString(),
                MeasurementFolder,
                vhtVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // VHT-STF peak, id 10502225, reusing the VHT composite.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502225, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "VHT-STF Peak Power Maximum",
                AttributeTag.OFDMModAccVhtstfPeakPowerMax.ToString(),
                MeasurementFolder,
                vhtVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // HE-STF pair, 10502226 and 10502227, gated by the shared 802.11ax composite.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502226, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "HE-STF Average Power Mean",
                AttributeTag.OFDMModAccHestfAveragePowerMean.ToString(),
                MeasurementFolder,
                heVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // HE-STF peak, id 10502227, with the same heVisibilityStateChecker instance as its
            // average.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502227, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "HE-STF Peak Power Maximum",
                AttributeTag.OFDMModAccHestfPeakPowerMax.ToString(),
                MeasurementFolder,
                heVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // HT-DLTF pair, 10502228 and 10502229, through htVisibilityStateChecker. Like HT-SIG,
            // it carries no Greenfield condition.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502228, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "HT-DLTF Average Power Mean",
                AttributeTag.OFDMModAccHtdltfAveragePowerMean.ToString(),
                MeasurementFolder,
                htVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // HT-DLTF peak, id 10502229, on the shared 802.11n composite.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502229, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "HT-DLTF Peak Power Maximum",
                AttributeTag.OFDMModAccHtdltfPeakPowerMax.ToString(),
                MeasurementFolder,
                htVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // HT-ELTF pair, 10502230 and 10502231, the last of the three pairs on
            // htVisibilityStateChecker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502230, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "HT-ELTF Average Power Mean",
                AttributeTag.OFDMModAccHteltfAveragePowerMean.ToString(),
                MeasurementFolder,
                htVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // HT-ELTF peak, id 10502231. It shares the 802.11n checker object with HT-SIG and
            // HT-DLTF.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502231, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "HT-ELTF Peak Power Maximum",
                AttributeTag.OFDMModAccHteltfPeakPowerMax.ToString(),
                MeasurementFolder,
                htVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // VHT-LTF pair, 10502232 and 10502233, the fourth and last pair sharing
            // vhtVisibilityStateChecker after VHT-SIG-A, VHT-SIG-B and VHT-STF.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502232, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "VHT-LTF Average Power Mean",
                AttributeTag.OFDMModAccVhtltfAveragePowerMean.ToString(),
                MeasurementFolder,
                vhtVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // VHT-LTF peak, id 10502233, on the VHT composite.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502233, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "VHT-LTF Peak Power Maximum",
                AttributeTag.OFDMModAccVhtltfPeakPowerMax.ToString(),
                MeasurementFolder,
                vhtVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // HE-LTF pair, 10502234 and 10502235, on the shared 802.11ax composite.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502234, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "HE-LTF Average Power Mean",
                AttributeTag.OFDMModAccHeltfAveragePowerMean.ToString(),
                MeasurementFolder,
                heVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // HE-LTF peak, id 10502235. After it come the Data, PE and PPDU pairs, which close the
            // power block.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502235, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "HE-LTF Peak Power Maximum",
                AttributeTag.OFDMModAccHeltfPeakPowerMax.ToString(),
                MeasurementFolder,
                heVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // The Data and PPDU power pairs use powerMeasurementEnabledVisibilityStateChecker, which
            // carries no standard list, unlike every other per-field power.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502236, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "Data Average Power Mean",
                AttributeTag.OFDMModAccDataAveragePowerMean.ToString(),
                MeasurementFolder,
                powerMeasurementEnabledVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // Data peak, id 10502237. It shares powerMeasurementEnabledVisibilityStateChecker with
            // the Data average and with both PPDU results, so those four results follow one rule.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502237, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "Data Peak Power Maximum",
                AttributeTag.OFDMModAccDataPeakPowerMax.ToString(),
                MeasurementFolder,
                powerMeasurementEnabledVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // PE pair, 10502238 and 10502239, gated by heVisibilityStateChecker. It sits between
            // the Data and PPDU pairs, which use the checker without a standard list, so
            // neighbouring entries here follow different rules.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502238, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "PE Average Power Mean",
                AttributeTag.OFDMModAccPeAveragePowerMean.ToString(),
                MeasurementFolder,
                heVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // PE peak, id 10502239, on the 802.11ax composite.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502239, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "PE Peak Power Maximum",
                AttributeTag.OFDMModAccPePeakPowerMax.ToString(),
                MeasurementFolder,
                heVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // PPDU pair, 10502240 and 10502241, the last of the twenty power pairs. It uses the
            // same power-measurement composite as the Data pair.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502240, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "PPDU Average Power Mean",
                AttributeTag.OFDMModAccPpduAveragePowerMean.ToString(),
                MeasurementFolder,
                powerMeasurementEnabledVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // PPDU peak carries 10502241, the highest id in the power block. The ids of the
            // results added next fall back to 10502179.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502241, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "PPDU Peak Power Maximum",
                AttributeTag.OFDMModAccPpduPeakPowerMax.ToString(),
                MeasurementFolder,
                powerMeasurementEnabledVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // Margin is the only double result with a fifth channel key, OFDMModAccStreamResult,
            // on top of signal, result, segment and chain. It uses Units.Decibel with
            // LogUnitsFormatter and is gated only by the measurement-enabled checker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502179, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                    {   "OFDMModAccStreamResult", 0 },
                },
                true,
                true,
                "Margin",
                AttributeTag.OFDMModAccMargin.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Decibel), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // An integer attribute with the same five channel keys as Margin, so it is indexed
            // along the same dimensions. CreateIntegerAttribute takes no formatter argument. Its
            // default is 0 rather than NaN, and its range checker is given int.MinValue and
            // int.MaxValue as bounds.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502180, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                    {   "OFDMModAccStreamResult", 0 },
                },
                true,
                true,
                "Margin Subcarrier Index",
                AttributeTag.OFDMModAccMarginSubcarrierIndex.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker, // state_checker
                0, // default value
                new DefaultMetricUnitsChecker(Units.Unknown), // units_checker
                new DefaultIntegerRangeChecker( // range_checker
                    lower_bound: int.MinValue,
                    upper_bound: int.MaxValue),
                true));

            // Uses four channel keys, without the stream key that Margin has, and the shared
            // unusedToneErrorMarginVisibilityStateChecker. It is reported in Units.Decibel with
            // LogUnitsFormatter and defaults to NaN.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502181, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "Unused Tone Error Margin",
                AttributeTag.OFDMModAccUnusedToneErrorMargin.ToString(),
                MeasurementFolder,
                unusedToneErrorMarginVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Decibel), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // Integer companion of Unused Tone Error Margin, with the same four channel keys and
            // the same checker instance, so the value and its RU index follow one gating rule.
            // Default 0, with the full int range as bounds.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502182, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "Unused Tone Error Margin RU index",
                AttributeTag.OFDMModAccUnusedToneErrorMarginRuIndex.ToString(),
                MeasurementFolder,
                unusedToneErrorMarginVisibilityStateChecker, // state_checker
                0, // default value
                new DefaultMetricUnitsChecker(Units.Unknown), // units_checker
                new DefaultIntegerRangeChecker( // range_checker
                    lower_bound: int.MinValue,
                    upper_bound: int.MaxValue),
                true));

            // Integer result with only the WLANSignal and WLANResult keys, like the composite
            // EVMs, and gated by the measurement-enabled checker alone. Default 0, with the full
            // int range as bounds.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502166, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                },
                true,
                true,
                "Number of Symbols Used",
                AttributeTag.OFDMModAccNumberOfSymbolsUsed.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker, // state_checker
                0, // default value
                new DefaultMetricUnitsChecker(Units.Unknown), // units_checker
                new DefaultIntegerRangeChecker( // range_checker
                    lower_bound: int.MinValue,
                    upper_bound: int.MaxValue),
                true));

            // Enum attribute over long values whose table maps 0 to False and 1 to True. Its
            // default of 0 is a key in that table. The trailing arguments set is_config to true
            // and cache_value to false, the same pair every enum result in this method passes.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502183, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                },
                true,
                true,
                "Noise Compensation Applied",
                AttributeTag.OFDMModAccNoiseCompensationApplied.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker, // state_checker
                new Dictionary<long, String>()
                {
                    { 0, "False"},
                    { 1, "True"},
                }, // enum_value_table
                0, // default value
                true, // is_config
                false)); // cache_value

            // Uses three channel keys (signal, result and segment) with no chain key, unlike the
            // I/Q and power results. Units.Hertz pairs with FrequencyFormatter, and it is gated
            // only by measurement enabled.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502184, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                },
                true,
                true,
                "Frequency Error Mean",
                AttributeTag.OFDMModAccFrequencyErrorMean.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Hertz), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new FrequencyFormatter(), // formatting_mode
                true));

            // Unlike Frequency Error Mean, this is restricted to 802.11ax and 802.11be through the
            // shared axAndBeVisibilityStateChecker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502185, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                },
                true,
                true,
                "Frequency Error CCDF 10%",
                AttributeTag.OFDMModAccFrequencyErrorCcdf10Percentile.ToString(),
                MeasurementFolder,
                axAndBeVisibilityStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Hertz), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new FrequencyFormatter(), // formatting_mode
                true));

            // Shares the three-key channel layout of the frequency error results. Its unit is
            // Units.PartsPerMillion, and the value is formatted to 2 significant digits rather
            // than by a dedicated formatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502186, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                },
                true,
                true,
                "Symbol Clock Error Mean",
                AttributeTag.OFDMModAccSymbolClockErrorMean.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.PartsPerMillion), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                2, // significant_digits
                DoubleFormattingMode.SignificantDigits, // formatting_mode
                true)); // format_in_scalar_and_base_units

            // Brings back the four-key channel layout with the chain key. Units.Decibel with
            // LogUnitsFormatter; gated only by measurement enabled.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502187, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "Relative I/Q Origin Offset Mean",
                AttributeTag.OFDMModAccRelativeIqOriginOffsetMean.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Decibel), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // Differs from the relative I/Q origin offset in its units checker, Units.Dbm instead
            // of Units.Decibel, in its id, its name and its tag. Both use LogUnitsFormatter and
            // the same four channel keys.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502188, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "Absolute I/Q Origin Offset Mean",
                AttributeTag.OFDMModAccIqOriginOffsetMean.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Dbm), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // Four channel keys, Units.Decibel and LogUnitsFormatter, with the default NaN and
            // infinite range bounds shared by the double results here.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502189, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "I/Q Gain Imbalance Mean",
                AttributeTag.OFDMModAccIqGainImbalanceMean.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Decibel), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new LogUnitsFormatter(), // formatting_mode
                true));

            // Reported in Units.Degrees and formatted to 2 significant digits, the same formatting
            // style as the EVM and symbol clock results, rather than with a formatter object.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502190, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "I/Q Quadrature Error Mean",
                AttributeTag.OFDMModAccIqQuadratureErrorMean.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Degrees), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                2, // significant_digits
                DoubleFormattingMode.SignificantDigits, // formatting_mode
                true)); // format_in_scalar_and_base_units

            // The only result here that uses Units.Seconds with SecondsFormatter; otherwise it
            // follows the four-key, measurement-enabled layout of the other I/Q results.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502191, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "I/Q Timing Skew Mean",
                AttributeTag.OFDMModAccIqTimingSkewMean.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Seconds), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new SecondsFormatter(), // formatting_mode
                true));

            // Degrees with 2 significant digits, like the quadrature error. It is gated only by
            // measurement enabled and has four channel keys.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502192, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "RMS Common Phase Error Mean",
                AttributeTag.OFDMModAccRmsCommonPhaseErrorMean.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Degrees), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                2, // significant_digits
                DoubleFormattingMode.SignificantDigits, // formatting_mode
                true)); // format_in_scalar_and_base_units

            // Property id 10502253 sits numerically just below the composite EVM ids, although
            // this result is added here, after the I/Q block. Units.Percent pairs with
            // PercentageFormatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502253, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANSegmentResult", 0 },
                    {   "WLANChainResult", 0 },
                },
                true,
                true,
                "RMS Common Pilot Error Mean",
                AttributeTag.OFDMModAccRmsCommonPilotErrorMean.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker, // state_checker
                Double.NaN, // default value
                new DefaultMetricUnitsChecker(Units.Percent), // units_checker
                new DefaultDoubleRangeChecker( // range_checker
                    lower_bound: Double.NegativeInfinity,
                    upper_bound: Double.PositiveInfinity),
                new PercentageFormatter(), // formatting_mode
                true));

            // Enum table with keys 0 through 6, from Non-HT up to Trigger-based; the default 0 is
            // the Non-HT entry. Its tag string, OFDMModAccPpduType, is the same one passed to
            // every PPDUTypeBasedVisibilityStateChecker in this method, so those checkers refer to
            // this attribute. It is gated by the shared OFDM composite.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502193, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                },
                true,
                true,
                "PPDU Type",
                AttributeTag.OFDMModAccPpduType.ToString(),
                MeasurementFolder,
                ofdmVisibilityStateChecker, // state_checker
                new Dictionary<long, String>()
                {
                    { 0, "Non-HT"},
                    { 1, "Mixed"},
                    { 2, "Greenfield"},
                    { 3, "SU"},
                    { 4, "MU"},
                    { 5, "Extended Range SU"},
                    { 6, "Trigger-based"},
                }, // enum_value_table
                0, // default value
                true, // is_config
                false)); // cache_value

            // Integer result with two channel keys, gated by ofdmVisibilityStateChecker like PPDU
            // Type. Default 0, with the full int range as bounds.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502197, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                },
                true,
                true,
                "Number of Users",
                AttributeTag.OFDMModAccNumberOfUsers.ToString(),
                MeasurementFolder,
                ofdmVisibilityStateChecker, // state_checker
                0, // default value
                new DefaultMetricUnitsChecker(Units.Unknown), // units_checker
                new DefaultIntegerRangeChecker( // range_checker
                    lower_bound: int.MinValue,
                    upper_bound: int.MaxValue),
                true));

            // First result to use the WLANUserResult channel key. Its inline checker combines
            // measurement enabled, 802.11ax through the standard-only checker, and a PPDU list
            // holding MU and SU passed with Visibility.Hidden. It is a new object, separate from
            // the identical one built for RU Size.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502196, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANUserResult", 0 },
                },
                true,
                true,
                "RU Offset",
                AttributeTag.OFDMModAccRuOffset.ToString(),
                MeasurementFolder,
                new VisibilityStateChecker(
                    new IStateChecker[]
                    {
                        measurementEnabledStateChecker,
                        new StandardBasedVisibilityStateChecker(new List<StandardEnum>() { StandardEnum.Standard802_11ax }),
                        new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAccPpduType.ToString(), new List<PPDUTypeEnum>() { PPDUTypeEnum.MU, PPDUTypeEnum.SU }, Visibility.Hidden)
                    }), // state_checker
                0, // default value
                new DefaultMetricUnitsChecker(Units.Unknown), // units_checker
                new DefaultIntegerRangeChecker( // range_checker
                    lower_bound: int.MinValue,
                    upper_bound: int.MaxValue),
                true));

            // Built with the same three conditions as RU Offset, but as a separate checker object,
            // so edits to one do not carry over to the other. Its id 10502195 is one below RU
            // Offset's, even though it is added after it.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502195, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANUserResult", 0 },
                },
                true,
                true,
                "RU Size",
                AttributeTag.OFDMModAccRuSize.ToString(),
                MeasurementFolder,
                new VisibilityStateChecker(
                    new IStateChecker[]
                    {
                        measurementEnabledStateChecker,
                        new StandardBasedVisibilityStateChecker(new List<StandardEnum>() { StandardEnum.Standard802_11ax }),
                        new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAccPpduType.ToString(), new List<PPDUTypeEnum>() { PPDUTypeEnum.MU, PPDUTypeEnum.SU }, Visibility.Hidden)
                    }), // state_checker
                0, // default value
                new DefaultMetricUnitsChecker(Units.Unknown), // units_checker
                new DefaultIntegerRangeChecker( // range_checker
                    lower_bound: int.MinValue,
                    upper_bound: int.MaxValue),
                true));

            // Keeps the OFDMAttributesVisibilityStateChecker rule of the shared OFDM composite and
            // adds an MU condition with Visibility.Hidden. The result is per user but hidden for
            // MU packets.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502194, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANUserResult", 0 },
                },
                true,
                true,
                "MCS Index",
                AttributeTag.OFDMModAccMcsIndex.ToString(),
                MeasurementFolder,
                new VisibilityStateChecker(
                    new IStateChecker[]
                    {
                        measurementEnabledStateChecker,
                        new OFDMAttributesVisibilityStateChecker(),
                        new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAccPpduType.ToString(), new List<PPDUTypeEnum>() { PPDUTypeEnum.MU }, Visibility.Hidden)
                    }), // state_checker
                0, // default value
                new DefaultMetricUnitsChecker(Units.Unknown), // units_checker
                new DefaultIntegerRangeChecker( // range_checker
                    lower_bound: int.MinValue,
                    upper_bound: int.MaxValue),
                true));

            // Per-user integer whose standard list holds 802.11n, 802.11ac and 802.11ax, through
            // the standard-only checker. It adds the MU list passed with Visibility.Hidden, the
            // same PPDU argument pair MCS Index uses.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502201, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                    {   "WLANUserResult", 0 },
                },
                true,
                true,
                "Number of Space Time Streams",
                AttributeTag.OFDMModAccNumberOfSpaceTimeStreams.ToString(),
                MeasurementFolder,
                new VisibilityStateChecker(
                    new IStateChecker[]
                    {
                        measurementEnabledStateChecker,
                        new StandardBasedVisibilityStateChecker(new List<StandardEnum>() { StandardEnum.Standard802_11n, StandardEnum.Standard802_11ac, StandardEnum.Standard802_11ax }),
                        new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAccPpduType.ToString(), new List<PPDUTypeEnum>() { PPDUTypeEnum.MU }, Visibility.Hidden)
                    }), // state_checker
                0, // default value
                new DefaultMetricUnitsChecker(Units.Unknown), // units_checker
                new DefaultIntegerRangeChecker( // range_checker
                    lower_bound: int.MinValue,
                    upper_bound: int.MaxValue),
                true));

            // Enum table with -1 for Not Applicable, 0 for Fail and 1 for Pass, on the shared OFDM
            // composite. The default passed is 0.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502280, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                },
                true,
                true,
                "L-SIG Parity Check Status",
                AttributeTag.OFDMModAccLsigParityCheckStatus.ToString(),
                MeasurementFolder,
                ofdmVisibilityStateChecker, // state_checker
                new Dictionary<long, String>()
                {
                    { -1, "Not Applicable"},
                    { 0, "Fail"},
                    { 1, "Pass"},
                }, // enum_value_table
                0, // default value
                true, // is_config
                false)); // cache_value

            // Same three-entry status table as L-SIG parity. Its inline standard-only checker
            // lists 802.11n, 802.11ac and 802.11ax, with no PPDU type condition.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502281, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                },
                true,
                true,
                "SIG CRC Status",
                AttributeTag.OFDMModAccSigCrcStatus.ToString(),
                MeasurementFolder,
                new VisibilityStateChecker(
                    new IStateChecker[]
                    {
                        measurementEnabledStateChecker,
                        new StandardBasedVisibilityStateChecker(new List<StandardEnum>() { StandardEnum.Standard802_11n, StandardEnum.Standard802_11ac, StandardEnum.Standard802_11ax })
                    }), // state_checker
                new Dictionary<long, String>()
                {
                    { -1, "Not Applicable"},
                    { 0, "Fail"},
                    { 1, "Pass"},
                }, // enum_value_table
                0, // default value
                true, // is_config
                false)); // cache_value

            // Same table as SIG CRC Status, but its standard list drops 802.11n and keeps 802.11ac
            // and 802.11ax.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502282, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                },
                true,
                true,
                "SIG-B CRC Status",
                AttributeTag.OFDMModAccSigbCrcStatus.ToString(),
                MeasurementFolder,
                new VisibilityStateChecker(
                    new IStateChecker[]
                    {
                        measurementEnabledStateChecker,
                        new StandardBasedVisibilityStateChecker(new List<StandardEnum>() { StandardEnum.Standard802_11ac, StandardEnum.Standard802_11ax })
                    }), // state_checker
                new Dictionary<long, String>()
                {
                    { -1, "Not Applicable"},
                    { 0, "Fail"},
                    { 1, "Pass"},
                }, // enum_value_table
                0, // default value
                true, // is_config
                false)); // cache_value

            // This table has no -1 entry, only Fail and Pass. It is visible for the six standards
            // in ofdmStandardsExceptBeVisibilityStateChecker, which excludes 802.11be.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502284, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                },
                true,
                true,
                "PSDU CRC Status",
                AttributeTag.OFDMModAccPsduCrcStatus.ToString(),
                MeasurementFolder,
                ofdmStandardsExceptBeVisibilityStateChecker, // state_checker
                new Dictionary<long, String>()
                {
                    { 0, "Fail"},
                    { 1, "Pass"},
                }, // enum_value_table
                0, // default value
                true, // is_config
                false)); // cache_value

            // Visible only through an 802.11be standard list. Unlike the SIG, SIG-B and parity
            // statuses, its default is -1, which matches the Not Applicable key in its table.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502289, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                },
                true,
                true,
                "U-SIG CRC Status",
                AttributeTag.OFDMModAccUsigCrcStatus.ToString(),
                MeasurementFolder,
                new VisibilityStateChecker(
                    new IStateChecker[]
                    {
                        measurementEnabledStateChecker,
                        new StandardBasedVisibilityStateChecker(new List<StandardEnum>() { StandardEnum.Standard802_11be })
                    }), // state_checker
                new Dictionary<long, String>()
                {
                    { -1, "Not Applicable"},
                    { 0, "Fail"},
                    { 1, "Pass"},
                }, // enum_value_table
                -1, // default value
                true, // is_config
                false)); // cache_value

            // Built like U-SIG CRC Status, with an 802.11be-only standard checker and a default of
            // -1. The checker is a separate inline object, so a change to the U-SIG gating does
            // not carry over here.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502290, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                },
                true,
                true,
                "EHT-SIG CRC Status",
                AttributeTag.OFDMModAccEhtsigCrcStatus.ToString(),
                MeasurementFolder,
                new VisibilityStateChecker(
                    new IStateChecker[]
                    {
                        measurementEnabledStateChecker,
                        new StandardBasedVisibilityStateChecker(new List<StandardEnum>() { StandardEnum.Standard802_11be })
                    }), // state_checker
                new Dictionary<long, String>()
                {
                    { -1, "Not Applicable"},
                    { 0, "Fail"},
                    { 1, "Pass"},
                }, // enum_value_table
                -1, // default value
                true, // is_config
                false)); // cache_value

            // Integer count using the same three conditions as the HE-SIG-B power pair
            // (measurement enabled, 802.11ax, MU with Visibility.Visible). Here, however, 802.11ax
            // goes to StandardBasedVisibilityStateChecker rather than the power-measurement
            // variant.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502198, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                },
                true,
                true,
                "Number of HE-SIG-B Symbols",
                AttributeTag.OFDMModAccNumberOfHesigbSymbols.ToString(),
                MeasurementFolder,
                new VisibilityStateChecker(
                    new IStateChecker[]
                    {
                        measurementEnabledStateChecker,
                        new StandardBasedVisibilityStateChecker(new List<StandardEnum>() { StandardEnum.Standard802_11ax }),
                        new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAccPpduType.ToString(), new List<PPDUTypeEnum>() { PPDUTypeEnum.MU }, Visibility.Visible)
                    }), // state_checker
                0, // default value
                new DefaultMetricUnitsChecker(Units.Unknown), // units_checker
                new DefaultIntegerRangeChecker( // range_checker
                    lower_bound: int.MinValue,
                    upper_bound: int.MaxValue),
                true));

            // Enum table mapping 0, 1 and 2 to the guard interval fractions 1/4, 1/8 and 1/16. The
            // default 0 is the 1/4 entry, and the result is gated by the shared OFDM composite.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502199, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                },
                true,
                true,
                "Guard Interval Type",
                AttributeTag.OFDMModAccGuardIntervalType.ToString(),
                MeasurementFolder,
                ofdmVisibilityStateChecker, // state_checker
                new Dictionary<long, String>()
                {
                    { 0, "1/4"},
                    { 1, "1/8"},
                    { 2, "1/16"},
                }, // enum_value_table
                0, // default value
                true, // is_config
                false)); // cache_value

            // Last result added, on the shared 802.11ax and 802.11be composite. Its table adds -1
            // for Not Applicable ahead of the 4x, 2x and 1x entries, yet the default passed is 0,
            // the 4x entry.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Measurement,
                10502200, // property_id
                new Dictionary<string, int>()
                {
                    {   "WLANSignal", 0 },
                    {   "WLANResult", 0 },
                },
                true,
                true,
                "LTF Size",
                AttributeTag.OFDMModAccLtfSize.ToString(),
                MeasurementFolder,
                axAndBeVisibilityStateChecker, // state_checker
                new Dictionary<long, String>()
                {
                    { -1, "Not Applicable"},
                    { 0, "4x"},
                    { 1, "2x"},
                    { 2, "1x"},
                }, // enum_value_table
                0, // default value
                true, // is_config
                false)); // cache_value


            // Hands back the list built above in its Add order. Every checker object inside it was
            // created during this call, and shared composites are still referenced by several
            // attributes in the list.
            return attributes;
        }
    }
}
