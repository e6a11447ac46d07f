/*
 * Builds the set of OFDM ModAcc trace definitions that a WLAN analyzer mode exposes.
 * CreateMeasurementTraces is the only entry point. For each trace it calls a private helper, which
 * wraps a label, attribute tag, state checker, StaticModeOperations fetch delegate and units
 * checker into a read-only driver attribute. It then passes that attribute to a TraceFactory
 * method, together with the mode's measurement-enabled and all-traces-enabled attributes. Per-user
 * traces are instead built as repeated attribute collections: a number-of-users attribute and a
 * user-index attribute, plus a delegate that builds one attribute group per user index. The only
 * shared state is the constant tags and the static SelectorString dictionary.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
using SigAnStrings = NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
    /// <summary>
    /// Holds only static members and is never instantiated here. Callers use
    /// CreateMeasurementTraces and get back freshly built trace objects on each call.
    /// </summary>
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// Selector key for the result level. It is used only in the dictionaries created for the
        /// per-user count and index attributes.
        /// </summary>
        private const string ResultSpecifier = "WLANResult";
        /// <summary>
        /// Selector key for the signal level. It appears next to ResultSpecifier in the per-user
        /// selector dictionaries; SelectorString writes the same two keys as literals, so renaming
        /// one means changing both.
        /// </summary>
        private const string SignalSpecifier = "WLANSignal";
        /// <summary>
        /// Grouping name given to every per-user attribute, while chain-level attributes get an
        /// empty grouping.
        /// </summary>
        private const string UserFolder = "User";
        /// <summary>
        /// Key appended, together with the user index, to the index attribute's selector when a
        /// per-user instance is built. This is what gives each user's attribute its own selector.
        /// </summary>
        private const string UserSpecifier = "WLANUser";
        /// <summary>
        /// Converted to a string once at type initialization. It is used both to look up the mode
        /// attribute in CreateAttributesDeterminingTraceAvailability and as an input to every
        /// MeasurementTraceStateChecker.
        /// </summary>
        private static readonly string MeasurementTraceEnabledTag = AttributeTag.OFDMModAccAllTracesEnabled.ToString();
        /// <summary>
        /// Paired with MeasurementTraceEnabledTag in the same two places: the availability lookup
        /// and the base state checker.
        /// </summary>
        private static readonly string MeasurementEnabledTag = AttributeTag.OFDMModAccMeasurementEnabled.ToString();
        /// <summary>
        /// Selector for all chain-level traces: signal index 0 and result index 0. One static
        /// instance is passed to every non-user attribute and selector builder in this class, so it
        /// should be treated as read-only.
        /// </summary>
        private static readonly Dictionary<string, int> SelectorString = new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 } };

        /// <summary>
        /// Builds 21 traces and returns them in the order they are added, which is the order a
        /// consumer enumerating the result sees. Every call creates new attributes, state checkers
        /// and units checkers; nothing is cached between calls. The availability list is rebuilt
        /// for each trace by looking the two enable tags up in modeAttributes again.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            // Traces are appended in a fixed sequence: chain EVM, per-user EVM, flatness and pilot
            // error, channel response, I/Q impairments, unused tone error, then the two
            // point-array EVM traces.
            List<ITrace> traces = new List<ITrace>();
            // Used by the I/Q gain imbalance and quadrature error per-subcarrier traces. It adds the
            // per-subcarrier I/Q impairments condition to the trace-enabled condition.
            VisibilityStateChecker iqImpairmentsPerSubcarrierStateChecker = new VisibilityStateChecker(new List<IStateChecker>() { MeasurementTraceStateChecker(), new IQImpairmentsPerSubCarrierStateChecker() });

            // Chain-level constellation with an empty grouping. The attribute carries both data
            // and pilot points as two labeled series.
            traces.Add(TraceFactory.CreateConstellationTrace(
                CreateDataAndPilotConstellationTraceAttribute(
                SelectorString,
                Strings.ConstellationTraceLabel,
                AttributeTag.OFDMModAccConstellationTrace.ToString(),
                string.Empty,
                MeasurementTraceStateChecker(),
                StaticModeOperations.FetchOFDMModAccConstellationTrace),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                Strings.ConstellationTraceLabel,
                ConfigurationLexicon.OFDMModAccConstellationTrace));
            // EVM averaged per subcarrier across the chain, with subcarrier as the x-axis label.
            // The EVM units checker chooses the displayed unit from the EVM unit attribute rather
            // than fixing one here.
            traces.Add(TraceFactory.CreateModAccTrace(
                CreateAnalogWaveformAttribute(
                Strings.ChainRmsEvmPerSubcarrierMeanTraceLabel,
                AttributeTag.OFDMModAccChainRmsEvmPerSubcarrierMeanTrace.ToString(),
                MeasurementTraceStateChecker(),
                StaticModeOperations.FetchOFDMModAccChainRmsEvmPerSubcarrierMeanTrace,
                EVMUnitsChecker()),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                SigAnStrings.Subcarrier,
                Strings.ChainRmsEvmPerSubcarrierMeanTraceLabel,
                ConfigurationLexicon.OFDMModAccChainRmsEvmPerSubcarrierMeanTrace,
                AxisType.Logarithmic));
            // Same shape as the per-subcarrier trace but indexed by symbol. This one covers all
            // subcarriers; the next two split them into data and pilot.
            traces.Add(TraceFactory.CreateModAccTrace(
                CreateAnalogWaveformAttribute(
                Strings.ChainRmsEvmPerSymbolMeanTraceLabel,
                AttributeTag.OFDMModAccChainRmsEvmPerSymbolMeanTrace.ToString(),
                MeasurementTraceStateChecker(),
                StaticModeOperations.FetchOFDMModAccChainRmsEvmPerSymbolMeanTrace,
                EVMUnitsChecker()),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                SigAnStrings.Symbol,
                Strings.ChainRmsEvmPerSymbolMeanTraceLabel,
                ConfigurationLexicon.OFDMModAccChainRmsEvmPerSymbolMeanTrace,
                AxisType.Logarithmic));
            // Data-subcarrier-only variant of the per-symbol EVM trace, with the same axis and
            // units handling.
            traces.Add(TraceFactory.CreateModAccTrace(
                CreateAnalogWaveformAttribute(
                Strings.ChainDataRmsEvmPerSymbolMeanTraceLabel,
                AttributeTag.OFDMModAccChainDataRmsEvmPerSymbolMeanTrace.ToString(),
                MeasurementTraceStateChecker(),
                StaticModeOperations.FetchOFDMModAccChainDataRmsEvmPerSymbolMeanTrace,
                EVMUnitsChecker()),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                SigAnStrings.Symbol,
                Strings.ChainDataRmsEvmPerSymbolMeanTraceLabel,
                ConfigurationLexicon.OFDMModAccChainDataRmsEvmPerSymbolMeanTrace,
                AxisType.Logarithmic));
            // Pilot-subcarrier-only variant of the per-symbol EVM trace.
            traces.Add(TraceFactory.CreateModAccTrace(
                CreateAnalogWaveformAttribute(
                Strings.ChainPilotRmsEvmPerSymbolMeanTraceLabel,
                AttributeTag.OFDMModAccChainPilotRmsEvmPerSymbolMeanTrace.ToString(),
                MeasurementTraceStateChecker(),
                StaticModeOperations.FetchOFDMModAccChainPilotRmsEvmPerSymbolMeanTrace,
                EVMUnitsChecker()),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                SigAnStrings.Symbol,
                Strings.ChainPilotRmsEvmPerSymbolMeanTraceLabel,
                ConfigurationLexicon.OFDMModAccChainPilotRmsEvmPerSymbolMeanTrace,
                AxisType.Logarithmic));

            // Per-user constellation. Instead of one attribute, it receives a repeated collection
            // whose per-user groups come from CreateUserConstellationTraceUserInstance. Those
            // groups are visible only under the multi-user checker.
            traces.Add(TraceFactory.CreateConstellationTrace(
                CreateTraceRepeatedAttributesCollection(CreateUserConstellationTraceUserInstance),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                Strings.UserConstellationTraceLabel,
                ConfigurationLexicon.OFDMModAccUserConstellationTrace));
            // Per-user counterpart of the chain per-subcarrier EVM trace. Each user instance is
            // built by the matching *UserInstance method through CreateWaveformTraceAttributes.
            traces.Add(TraceFactory.CreateModAccTrace(
                CreateTraceRepeatedAttributesCollection(CreateUserStreamRmsEvmPerSubcarrierMeanTraceUserInstance),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                SigAnStrings.Subcarrier,
                Strings.UserStreamRmsEvmPerSubcarrierMeanTraceLabel,
                ConfigurationLexicon.OFDMModAccUserStreamRmsEvmPerSubcarrierMeanTrace,
                AxisType.Logarithmic));
            // Per-user, per-symbol EVM over all subcarriers.
            traces.Add(TraceFactory.CreateModAccTrace(
                CreateTraceRepeatedAttributesCollection(CreateUserStreamRmsEvmPerSymbolMeanTraceUserInstance),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                SigAnStrings.Symbol,
                Strings.UserStreamRmsEvmPerSymbolMeanTraceLabel,
                ConfigurationLexicon.OFDMModAccUserStreamRmsEvmPerSymbolMeanTrace,
                AxisType.Logarithmic));
            // Per-user, per-symbol EVM restricted to data subcarriers.
            traces.Add(TraceFactory.CreateModAccTrace(
                CreateTraceRepeatedAttributesCollection(CreateUserStreamDataRmsEvmPerSymbolMeanTraceUserInstance),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                SigAnStrings.Symbol,
                Strings.UserStreamDataRmsEvmPerSymbolMeanTraceLabel,
                ConfigurationLexicon.OFDMModAccUserStreamDataRmsEvmPerSymbolMeanTrace,
                AxisType.Logarithmic));
            // Per-user, per-symbol EVM restricted to pilot subcarriers.
            traces.Add(TraceFactory.CreateModAccTrace(
                CreateTraceRepeatedAttributesCollection(CreateUserStreamPilotRmsEvmPerSymbolMeanTraceUserInstance),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                SigAnStrings.Symbol,
                Strings.UserStreamPilotRmsEvmPerSymbolMeanTraceLabel,
                ConfigurationLexicon.OFDMModAccUserStreamPilotRmsEvmPerSymbolMeanTrace,
                AxisType.Logarithmic));

            // A waveform-array trace: the fetch returns several waveforms. The three legend labels
            // name the flatness curve and its lower and upper mask lines, in that order. Values
            // are in decibels.
            traces.Add(TraceFactory.CreateSpectralFlatnessMeanTrace(
                CreateAnalogWaveformArrayAttribute(
                Strings.SpectralFlatnessMeanTraceLabel,
                AttributeTag.OFDMModAccSpectralFlatnessMeanTrace.ToString(),
                MeasurementTraceStateChecker(),
                new SingleElementSelectorStringsBuilder(SelectorString),
                StaticModeOperations.FetchOFDMModAccSpectralFlatnessMeanTrace,
                DbUnitsChecker(),
                new string[] {
                    Strings.SpectralFlatnessPlotLabel,
                    Strings.SpectralFlatnessLowerMaskPlotLabel,
                    Strings.SpectralFlatnessUpperMaskPlotLabel
                }),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                Strings.SpectralFlatnessMeanTraceLabel,
                ConfigurationLexicon.OFDMModAccSpectralFlatnessMeanTrace));
            // Common pilot error magnitude per symbol, reported in decibels.
            traces.Add(TraceFactory.CreateModAccTrace(
                CreateAnalogWaveformAttribute(
                Strings.CommonPilotErrorMagnitudeTraceLabel,
                AttributeTag.OFDMModAccCommonPilotErrorMagnitudeTrace.ToString(),
                MeasurementTraceStateChecker(),
                StaticModeOperations.FetchOFDMModAccCommonPilotErrorMagnitudeTrace,
                DbUnitsChecker()),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                SigAnStrings.Symbol,
                Strings.CommonPilotErrorMagnitudeTraceLabel,
                ConfigurationLexicon.OFDMModAccCommonPilotErrorMagnitudeTrace,
                AxisType.Logarithmic));
            // Phase counterpart of the previous trace, reported in radians.
            traces.Add(TraceFactory.CreateModAccTrace(
                CreateAnalogWaveformAttribute(
                Strings.CommonPilotErrorPhaseTraceLabel,
                AttributeTag.OFDMModAccCommonPilotErrorPhaseTrace.ToString(),
                MeasurementTraceStateChecker(),
                StaticModeOperations.FetchOFDMModAccCommonPilotErrorPhaseTrace,
                PhaseUnitsChecker()),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                SigAnStrings.Symbol,
                Strings.CommonPilotErrorPhaseTraceLabel,
                ConfigurationLexicon.OFDMModAccCommonPilotErrorPhaseTrace,
                AxisType.Logarithmic));
            // Uses the frequency-trace factory, which takes no x-axis label or axis type here. The
            // units checker fixes the values to hertz.
            traces.Add(TraceFactory.CreateModAccFrequencyTrace(
                CreateAnalogWaveformAttribute(
                Strings.PreambleFrequencyErrorTraceLabel,
                AttributeTag.OFDMModAccPreambleFrequencyErrorTrace.ToString(),
                MeasurementTraceStateChecker(),
                StaticModeOperations.FetchOFDMModAccPreambleFrequencyErrorTrace,
                FrequencyUnitsChecker()),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                Strings.PreambleFrequencyErrorTraceLabel,
                ConfigurationLexicon.OFDMModAccPreambleFrequencyErrorTrace));
            // Channel frequency response magnitude per subcarrier, in decibels.
            traces.Add(TraceFactory.CreateModAccTrace(
                CreateAnalogWaveformAttribute(
                Strings.ChannelFrequencyResponseMeanMagnitudeTraceLabel,
                AttributeTag.OFDMModAccChannelFrequencyResponseMeanMagnitudeTrace.ToString(),
                MeasurementTraceStateChecker(),
                StaticModeOperations.FetchOFDMModAccChannelFrequencyResponseMeanMagnitudeTrace,
                DbUnitsChecker()),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                SigAnStrings.Subcarrier,
                Strings.ChannelFrequencyResponseMeanMagnitudeTraceLabel,
                ConfigurationLexicon.OFDMModAccChannelFrequencyResponseMeanMagnitudeTrace,
                AxisType.Logarithmic));
            // Channel frequency response phase per subcarrier, in radians. The attribute tag and
            // lexicon names are used exactly as they are spelled.
            traces.Add(TraceFactory.CreateModAccTrace(
                CreateAnalogWaveformAttribute(
                Strings.ChannelFrequencyResponseMeanPhaseTraceLabel,
                AttributeTag.OFDMModAccChannelFreqeuncyResponseMeanPhaseTrace.ToString(),
                MeasurementTraceStateChecker(),
                StaticModeOperations.FetchOFDMModAccChannelFrequencyResponseMeanPhaseTrace,
                PhaseUnitsChecker()),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                SigAnStrings.Subcarrier,
                Strings.ChannelFrequencyResponseMeanPhaseTraceLabel,
                ConfigurationLexicon.OFDMModAccChannelFreqeuncyResponseMeanPhaseTrace,
                AxisType.Logarithmic));
            // Uses the combined I/Q checker created at the top rather than the plain trace
            // checker. This trace and the quadrature-error trace share that one checker instance.
            traces.Add(TraceFactory.CreateModAccTrace(
                CreateAnalogWaveformAttribute(
                Strings.IQGainImbalancePerSubcarrierMeanTraceLabel,
                AttributeTag.OFDMModAccIQGainImbalancePerSubcarrierMeanTrace.ToString(),
                iqImpairmentsPerSubcarrierStateChecker,
                StaticModeOperations.FetchOFDMModAccIQGainImbalancePerSubcarrierMeanTrace,
                DbUnitsChecker()),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                SigAnStrings.Subcarrier,
                Strings.IQGainImbalancePerSubcarrierMeanTraceLabel,
                ConfigurationLexicon.OFDMModAccIQGainImbalancePerSubcarrierMeanTrace,
                AxisType.Logarithmic));
            // Quadrature error per subcarrier, in radians, gated by the same shared I/Q checker as
            // the gain-imbalance trace.
            traces.Add(TraceFactory.CreateModAccTrace(
                CreateAnalogWaveformAttribute(
                Strings.IQQuadratureErrorPerSubcarrierMeanTraceLabel,
                AttributeTag.OFDMModAccIQQuadratureErrorPerSubcarrierMeanTrace.ToString(),
                iqImpairmentsPerSubcarrierStateChecker,
                StaticModeOperations.FetchOFDMModAccIQQuadratureErrorPerSubcarrierMeanTrace,
                PhaseUnitsChecker()),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                SigAnStrings.Subcarrier,
                Strings.IQQuadratureErrorPerSubcarrierMeanTraceLabel,
                ConfigurationLexicon.OFDMModAccIQQuadratureErrorPerSubcarrierMeanTrace,
                AxisType.Logarithmic));

            // Gated to 802.11ax and 802.11be by MeasurementTraceForAxAndBeStateChecker. It fetches
            // two waveforms, the unused tone error and its mask, labeled in that order, in
            // decibels.
            traces.Add(TraceFactory.CreateUnusedToneErrorMeanTrace(
                CreateAnalogWaveformArrayAttribute(
                Strings.UnusedToneErrorMeanTraceLabel,
                AttributeTag.OFDMModAccUnusedToneErrorMeanTrace.ToString(),
                MeasurementTraceForAxAndBeStateChecker(),
                new SingleElementSelectorStringsBuilder(SelectorString),
                StaticModeOperations.FetchOFDMModAccUnusedToneErrorMeanTrace,
                DbUnitsChecker(),
                new string[] {
                    Strings.UnusedToneErrorPlotLabel,
                    Strings.UnusedToneErrorMaskPlotLabel
                }),
                CreateAttributesDeterminingTraceAvailability(
                modeAttributes),
                Strings.UnusedToneErrorMeanTraceLabel,
                ConfigurationLexicon.OFDMModAccUnusedToneErrorMeanTrace));

            // Point-waveform arrays of per-symbol EVM across subcarriers. This factory call takes
            // no availability list, unlike the traces above. The x-axis is labeled by subcarrier.
            traces.Add(TraceFactory.CreateEVMPointWaveformsTrace(
                CreatePointWaveformArrayAttribute(
                Strings.EVMSpectrumTraceLabel,
                AttributeTag.OFDMModAccSubcarrierChainEvmPerSymbolTrace.ToString(),
                MeasurementTraceStateChecker(),
                StaticModeOperations.FetchOFDMModAccSubcarrierChainEvmPerSymbolTrace),
                SigAnStrings.Subcarrier,
                Strings.EVMSpectrumTraceLabel,
                ConfigurationLexicon.OFDMModAccSubcarrierChainEvmPerSymbolTrace));
            // Transposed view of the previous trace: EVM per subcarrier plotted against symbol.
            traces.Add(TraceFactory.CreateEVMPointWaveformsTrace(
                CreatePointWaveformArrayAttribute(
                Strings.EVMTimeTraceLabel,
                AttributeTag.OFDMModAccSymbolChainEvmPerSubcarrierTrace.ToString(),
                MeasurementTraceStateChecker(),
                StaticModeOperations.FetchOFDMModAccSymbolChainEvmPerSubcarrierTrace),
                SigAnStrings.Symbol,
                Strings.EVMTimeTraceLabel,
                ConfigurationLexicon.OFDMModAccSymbolChainEvmPerSubcarrierTrace));

            // The list is returned as a mutable List typed as IEnumerable. Callers get every trace
            // regardless of the current state; visibility is left to the state checkers inside
            // each attribute.
            return traces;
        }

        /// <summary>
        /// Returns a new two-element list: the measurement-enabled attribute first, then the
        /// all-traces-enabled attribute. Both come from modeAttributes through
        /// AttributeUtility.GetAttributeFromTag, so this helper returns whatever that lookup
        /// produces for each tag.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>() {
                AttributeUtility.GetAttributeFromTag(modeAttributes, MeasurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, MeasurementTraceEnabledTag),
            };
        }

        /// <summary>
        /// Chain-level single waveform. It is read-only and not settable, uses the shared
        /// SelectorString and an empty grouping, declares hertz as its base unit and has a NaN
        /// default. The caller-supplied units checker decides the unit actually displayed.
        /// </summary>
        private static IDriverAttribute CreateAnalogWaveformAttribute(string label, string traceTag, IStateChecker stateChecker, AttributeFactory.FetchAnalogWaveformDelegate fetchAnalogWaveform, IUnitsChecker unitsChecker)
        {
            return AttributeFactory.CreateFloatWaveformAttribute(AttributeAccess.ReadOnly, UpdateBehavior.NotSettable, 0,
            SelectorString, true, label, traceTag, string.Empty, stateChecker, fetchAnalogWaveform, unitsChecker, Units.Hertz, double.NaN);
        }

        /// <summary>
        /// Chain-level multi-waveform attribute. The caller provides the selector-strings builder
        /// and the legend labels, whose count should match the waveforms the fetch delegate
        /// returns.
        /// </summary>
        private static IDriverAttribute CreateAnalogWaveformArrayAttribute(string label, string traceTag, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, AttributeFactory.FetchWaveformArrayDelegate fetchWaveformArrayDelegate, IUnitsChecker unitsChecker, IEnumerable<string> plotLegendLabels)
        {
            return AttributeFactory.CreateFloatWaveformArrayAttribute(AttributeAccess.ReadOnly, UpdateBehavior.NotSettable, 0,
               SelectorString, true, label, traceTag, string.Empty, stateChecker, selectorStringsBuilder, fetchWaveformArrayDelegate, unitsChecker, plotLegendLabels);
        }

        /// <summary>
        /// EVM units are fixed for point arrays. The base units are Unknown because the EVM checker
        /// decides the displayed units from the EVM unit attribute.
        /// </summary>
        private static IDriverAttribute CreatePointWaveformArrayAttribute(string label, string traceTag, IStateChecker stateChecker, AttributeFactory.FetchPointArrayDelegate fetchPointWaveformArrayDelegate)
        {
            // A new builder is created per attribute, but each one wraps the same static
            // SelectorString.
            ISelectorStringsBuilder selectorStringsBuilder = new SingleElementSelectorStringsBuilder(SelectorString);
            return AttributeFactory.CreatePointWaveformArrayAttribute(AttributeAccess.ReadOnly, UpdateBehavior.NotSettable, 0,
                SelectorString, true, label, traceTag, string.Empty, stateChecker, selectorStringsBuilder, Units.Unknown, fetchPointWaveformArrayDelegate, EVMUnitsChecker());
        }

        /// <summary>
        /// Takes the selector explicitly, so the chain-level constellation can pass SelectorString
        /// and per-user instances can pass the user-extended selector. The grouping likewise
        /// distinguishes the empty chain-level case from UserFolder. Units stay Unknown, and the
        /// two series are labeled Data and Pilot.
        /// </summary>
        private static IDriverAttribute CreateDataAndPilotConstellationTraceAttribute(IDictionary<string, int> selectorString, string label,
            string traceTag, string grouping, IStateChecker stateChecker, AttributeFactory.FetchComplexTraceArrayDelegate fetchComplexTraceArrayDelegate)
        {
            return AttributeFactory.CreateComplexSingleArrayAttribute(AttributeAccess.ReadOnly, UpdateBehavior.NotSettable, 0, selectorString, true, label, traceTag, grouping, stateChecker,
                new SingleElementSelectorStringsBuilder(selectorString),
                fetchComplexTraceArrayDelegate,
                new DefaultMetricUnitsChecker(Units.Unknown),
                new string[] { Strings.DataLabel, Strings.PilotLabel });
        }

        /// <summary>
        /// Passes straight through to CreateUserRepeatedAttributesCollection; every trace
        /// collection in this class is keyed by user.
        /// </summary>
        private static IRepeatedAttributesCollection CreateTraceRepeatedAttributesCollection(RepeatedAttributesCollectionFactory.CreateInstanceDelegate createInstanceDelegate)
        {
            return CreateUserRepeatedAttributesCollection(createInstanceDelegate);
        }

        /// <summary>
        /// Builds the collection from a count attribute and an index attribute. Each gets its own
        /// new selector dictionary with signal and result at 0, and both use the multi-user
        /// checker. The count attribute is an integer restricted to 1 through int.MaxValue. The
        /// delegate passed in is what produces each user's attribute group.
        /// </summary>
        private static IRepeatedAttributesCollection CreateUserRepeatedAttributesCollection(RepeatedAttributesCollectionFactory.CreateInstanceDelegate createUserInstance)
        {
            IDriverAttribute numberOfUsers = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.NotSettable, 10502197,
                new Dictionary<string, int>() { { SignalSpecifier, 0 }, { ResultSpecifier, 0 } }, true, true, "Number of Users", AttributeTag.OFDMModAccNumberOfUsers.ToString(),
                UserFolder, MeasurementTraceStateCheckerForAcMuAndAxMu(), 1L, new DefaultMetricUnitsChecker(Units.Unknown), new Range(1L, int.MaxValue), true);
            // The index attribute is a long-valued enum whose only listed entry is 0, labeled "0".
            // It is read through ReadData and updated only on a fresh acquisition.
            return RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numberOfUsers,
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadData, UpdateBehavior.OnlyInFreshAcquisition, 0,
                new Dictionary<string, int>() { { SignalSpecifier, 0 }, { ResultSpecifier, 0 } }, false,
                false, "User Index", AttributeTag.OFDMModAccUserIndex.ToString(), UserFolder, MeasurementTraceStateCheckerForAcMuAndAxMu(),
                new Dictionary<long, string>() { { 0, "0" } }, 0, true, false), createUserInstance);
        }

        /// <summary>
        /// Builds one user's constellation. The selector is the parent collection's index-attribute
        /// selector extended with UserSpecifier and this index, which ties the fetched data to that
        /// user.
        /// </summary>
        private static IRepeatedAttributeGroup CreateUserConstellationTraceUserInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> driverAttributes = new List<IDriverAttribute>() {
                CreateDataAndPilotConstellationTraceAttribute(AttributeUtility.AppendSelectorString(parent.IndexAttribute, UserSpecifier, index), Strings.UserConstellationTraceLabel,
                AttributeTag.OFDMModAccUserConstellationTrace.ToString(), UserFolder, MeasurementTraceStateCheckerForAcMuAndAxMu(), StaticModeOperations.FetchOFDMModAccUserConstellationTrace) };

            // Per-user groups contain no nested repeated collections, hence the empty list.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(driverAttributes, new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Per-user data-subcarrier EVM per symbol. It follows the same pattern as the other
        /// waveform user instances: extend the selector, use UserFolder and the multi-user checker,
        /// then wrap the single attribute in a group.
        /// </summary>
        private static IRepeatedAttributeGroup CreateUserStreamDataRmsEvmPerSymbolMeanTraceUserInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(CreateWaveformTraceAttributes(AttributeUtility.AppendSelectorString(parent.IndexAttribute, UserSpecifier, index),
                Strings.UserStreamDataRmsEvmPerSymbolMeanTraceLabel, AttributeTag.OFDMModAccUserStreamDataRmsEvmPerSymbolMeanTrace.ToString(), UserFolder, MeasurementTraceStateCheckerForAcMuAndAxMu(),
                StaticModeOperations.FetchOFDMModAccUserStreamDataRmsEvmPerSymbolMeanTrace, EVMUnitsChecker()), new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Pilot-subcarrier variant of the per-user, per-symbol EVM instance.
        /// </summary>
        private static IRepeatedAttributeGroup CreateUserStreamPilotRmsEvmPerSymbolMeanTraceUserInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(CreateWaveformTraceAttributes(AttributeUtility.AppendSelectorString(parent.IndexAttribute, UserSpecifier, index),
                Strings.UserStreamPilotRmsEvmPerSymbolMeanTraceLabel, AttributeTag.OFDMModAccUserStreamPilotRmsEvmPerSymbolMeanTrace.ToString(), UserFolder, MeasurementTraceStateCheckerForAcMuAndAxMu(),
                StaticModeOperations.FetchOFDMModAccUserStreamPilotRmsEvmPerSymbolMeanTrace, EVMUnitsChecker()), new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Per-subcarrier variant of the per-user EVM instance.
        /// </summary>
        private static IRepeatedAttributeGroup CreateUserStreamRmsEvmPerSubcarrierMeanTraceUserInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(CreateWaveformTraceAttributes(AttributeUtility.AppendSelectorString(parent.IndexAttribute, UserSpecifier, index),
                Strings.UserStreamRmsEvmPerSubcarrierMeanTraceLabel, AttributeTag.OFDMModAccUserStreamRmsEvmPerSubcarrierMeanTrace.ToString(), UserFolder, MeasurementTraceStateCheckerForAcMuAndAxMu(),
                StaticModeOperations.FetchOFDMModAccUserStreamRmsEvmPerSubcarrierMeanTrace, EVMUnitsChecker()), new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// All-subcarrier, per-symbol variant of the per-user EVM instance.
        /// </summary>
        private static IRepeatedAttributeGroup CreateUserStreamRmsEvmPerSymbolMeanTraceUserInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(CreateWaveformTraceAttributes(AttributeUtility.AppendSelectorString(parent.IndexAttribute, UserSpecifier, index),
                Strings.UserStreamRmsEvmPerSymbolMeanTraceLabel, AttributeTag.OFDMModAccUserStreamRmsEvmPerSymbolMeanTrace.ToString(), UserFolder, MeasurementTraceStateCheckerForAcMuAndAxMu(),
                StaticModeOperations.FetchOFDMModAccUserStreamRmsEvmPerSymbolMeanTrace, EVMUnitsChecker()), new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Same attribute settings as CreateAnalogWaveformAttribute (read-only, hertz base unit,
        /// NaN default). The selector and grouping come from the caller so per-user instances can
        /// supply their own. It returns a one-element list because the group factory takes a list.
        /// </summary>
        private static List<IDriverAttribute> CreateWaveformTraceAttributes(IDictionary<string, int> selectorString, string label,
            string traceTag, string grouping, IStateChecker stateChecker, AttributeFactory.FetchAnalogWaveformDelegate fetchAnalogWaveformDelegate, IUnitsChecker unitsChecker)
        {
            return new List<IDriverAttribute>() {
                AttributeFactory.CreateFloatWaveformAttribute(AttributeAccess.ReadOnly, UpdateBehavior.NotSettable, 0,
                    selectorString, true, label, traceTag, grouping, stateChecker, fetchAnalogWaveformDelegate, unitsChecker, Units.Hertz, double.NaN) };
        }

        /// <summary>
        /// Returns a new checker on each call. The checker is bound to the EVM unit attribute by
        /// tag, so the displayed EVM unit follows that attribute's setting.
        /// </summary>
        private static EVMUnitsChecker EVMUnitsChecker()
        {
            return new EVMUnitsChecker(AttributeTag.OFDMModAccEvmUnit.ToString());
        }

        /// <summary>
        /// Fixed decibel units, used by the flatness, pilot magnitude, channel magnitude, gain
        /// imbalance and unused tone traces.
        /// </summary>
        private static DefaultMetricUnitsChecker DbUnitsChecker()
        {
            return new DefaultMetricUnitsChecker(Units.DeciBels);
        }

        /// <summary>
        /// Fixed hertz units; in this class it is used only by the preamble frequency error trace.
        /// </summary>
        private static DefaultMetricUnitsChecker FrequencyUnitsChecker()
        {
            return new DefaultMetricUnitsChecker(Units.Hertz);
        }

        /// <summary>
        /// Fixed radian units for the phase-type traces: pilot phase, channel phase and quadrature
        /// error.
        /// </summary>
        private static DefaultMetricUnitsChecker PhaseUnitsChecker()
        {
            return new DefaultMetricUnitsChecker(Units.Radians);
        }

        /// <summary>
        /// Base gate for every trace here. It is built from the measurement-enabled and
        /// all-traces-enabled tags, the same pair that CreateAttributesDeterminingTraceAvailability
        /// looks up.
        /// </summary>
        private static IStateChecker MeasurementTraceStateChecker()
        {
            return new MeasurementTraceStateChecker(MeasurementEnabledTag, MeasurementTraceEnabledTag);
        }

        /// <summary>
        /// Combines the base trace gate with a standard check listing 802.11ax and 802.11be. It is
        /// used only by the unused tone error trace.
        /// </summary>
        private static IStateChecker MeasurementTraceForAxAndBeStateChecker()
        {
            return new VisibilityStateChecker(new List<IStateChecker>() { MeasurementTraceStateChecker(),
                new StandardBasedVisibilityStateChecker(new List<StandardEnum>(){ StandardEnum.Standard802_11ax, StandardEnum.Standard802_11be }) });
        }


        /// <summary>
        /// Per-user traces appear only when every checker passes: trace enabled, the standard is
        /// 802.11ac or 802.11ax, and the PPDU type check, which hides them for single-user (SU)
        /// packets. Adding a multi-user standard means changing this list, not the
        /// per-user instance builders.
        /// </summary>
        private static IStateChecker MeasurementTraceStateCheckerForAcMuAndAxMu()
        {
            List<IStateChecker> stateCheckers = new List<IStateChecker>();
            stateCheckers.Add(MeasurementTraceStateChecker());
            stateCheckers.Add(new StandardBasedVisibilityStateChecker(new List<StandardEnum>() { StandardEnum.Standard802_11ac, StandardEnum.Standard802_11ax }));
            // The PPDU type is read from the PPDU Type attribute, so that attribute must exist in
            // the mode for this checker to resolve.
            stateCheckers.Add(new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAccPpduType.ToString(), new List<PPDUTypeEnum>() { PPDUTypeEnum.SU }, Visibility.Hidden));
            // A new combined checker is built on each call. Every per-user count, index and trace
            // attribute therefore holds its own checker instances.
            return new VisibilityStateChecker(stateCheckers);
        }
    }
}
