/*
 * Presents the OFDM modulation accuracy measurement to BaseMeasurement. Its Create methods build
 * settings, results, collections and traces through the static factory classes in this namespace,
 * and they keep references to the few members the measurement reads later. Those methods must run
 * before the matching getters return anything but null, and before UpdateResultsAvailability,
 * which iterates the stored results and user collection. After an acquisition,
 * UpdateResultsAvailability queries the PPDU type and the number of users from the mode attributes
 * and re-reads the user collection's count. Only then does it recheck the state of each result,
 * that collection and each trace.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.InstrumentFramework.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

    /// <summary>
    /// Wlan Measurement wraps attributes, attribute collections, results, result collections, and result traces-related operations for the Modulation Accuracy measurement.
    /// </summary>
    internal class Measurement : BaseMeasurement
    {
        /// <summary>
        /// Tags of the settings that shape data capture, returned as strings by
        /// GetDataCaptureConfigurationAttributesTag in this order. Several of them, such as
        /// ReferenceLevel, ComponentCarrierBandwidth and OFDMModAccSampleRate, are not among the
        /// attributes that MeasurementAttributes builds.
        /// </summary>
        private static readonly AttributeTag[] AttributesForDataCaptureConfiguration =
        {
            AttributeTag.NumberOfSubblocks,
            AttributeTag.MultiCarrierCenterFrequency,
            AttributeTag.LOOffset,
            AttributeTag.OFDMModAccPpduType,
            AttributeTag.OFDMModAccMeasurementLocation,
            AttributeTag.NumberOfUsers,
            AttributeTag.OFDMModAccMpduAggregationEnabled,
            AttributeTag.OFDMModAccUserConfigurationMode,
            AttributeTag.OFDMModAccUserSpecificationMethod,
            AttributeTag.OFDMModAccFrameLength,
            AttributeTag.OFDMModAccMpduLength,
            AttributeTag.OFDMModAccAutoMpduLengthEnabled,
            AttributeTag.OFDMModAccMuSigSymbols,
            AttributeTag.OFDMModAccMuLtfSymbols,
            AttributeTag.OFDMModAccSigBSymbols,
            AttributeTag.OFDMModAccHew8xLtfMode,
            AttributeTag.OFDMModAccHewInitialLorEnabled,
            AttributeTag.OFDMModAccHewInitialLorEnabled,
            AttributeTag.OFDMModAccNumberOfBccCodingRcusTriggerBased,
            AttributeTag.OFDMModAccStbc,
            AttributeTag.OFDMModAccTrainingType,
            AttributeTag.OFDMModAccCompression,
            AttributeTag.OFDMModAccPriorPpduType,
            AttributeTag.OFDMModAccAutoBandwidthDetectionEnabled,
            AttributeTag.OFDMModAccPhyBandwidth,
            AttributeTag.OFDMModAccPhyBandwidthFrequencyOffset,
            AttributeTag.OFDMModAccTxopDuration,
            AttributeTag.OFDMModAccAutoNumberOfChannelsEnabled,
            AttributeTag.OFDMModAccActiveChannelIndices,
            AttributeTag.OFDMModAccSharedLOConnectionEnabled,
            AttributeTag.OFDMModAccIeee80216SamplingFactorEnabled,
            AttributeTag.OFDMModAccExtendedRangeEnabled,
            AttributeTag.OFDMModAccCoexistence100281Enabled,
            AttributeTag.OFDMModAccCoexistence100281ChirpsPerUserField,
            AttributeTag.OFDMModAccCoexistence100281MidPreambleLocations,
            AttributeTag.OFDMModAccCoexistence100281InitialMidamblePeriod,
            AttributeTag.OFDMModAccCoexistence100281MidambleRepetitionPeriod,
            AttributeTag.OFDMModAccCoexistence100281Preset,
            AttributeTag.OFDMModAccCoexistence100281PresetsFileName,
            AttributeTag.OFDMModAccMasterCoexistence100281FrameType,
            AttributeTag.OFDMModAccMasterCoexistence100281LastSymbolShorteningEnabled,
            AttributeTag.OFDMModAccMasterCoexistence100281LastSymbolShorteningEnabled,
            AttributeTag.OFDMModAccMasterCoexistence100281LastSymbolShorteningPeriod,
            AttributeTag.OFDMModAccTargetRssiInActiveChannel,
            AttributeTag.OFDMModAccNumberOfCustomGates,
            AttributeTag.OFDMModAccGateStartTime,
            AttributeTag.OFDMModAccGateStopTime,
            AttributeTag.OFDMModAccInterferenceEstimationEnabled,
            AttributeTag.OFDMModAccSubcarrierSpacing,
            AttributeTag.OFDMModAccCompensateForImpairmentsEnabled,
            AttributeTag.OFDMModAccPhaseTrackingEnabled,
            AttributeTag.OFDMModAccTrackingTranslationEnabled,
            AttributeTag.OFDMModAccTrackingGainErrorEnabled,
            AttributeTag.OFDMModAccTrackingPhaseErrorEnabled,
            AttributeTag.OFDMModAccTrackingChannelEnabled,
            AttributeTag.OFDMModAccTrackingChannelType,
            AttributeTag.OFDMModAccNumberOfChannelTaps,
            AttributeTag.OFDMModAccChannelTapLocations,
            AttributeTag.OFDMModAccChannelTapMagnitudes,
            AttributeTag.OFDMModAccChannelTapPhases,
            AttributeTag.OFDMModAccNoiseCompensationEnabled,
            AttributeTag.OFDMModAccPhaseNoiseCorrectionBandwidth,
            AttributeTag.OFDMModAccEvmUnit,
            AttributeTag.OFDMModAccCommonPilotErrorMethod,
            AttributeTag.OFDMModAccMeasurementOffset,
            AttributeTag.OFDMModAccMeasurementLength,
            AttributeTag.ReferenceLevel,
            AttributeTag.ComponentCarrierBandwidth,
            AttributeTag.OFDMModAccSampleRate,
            AttributeTag.LOOffset
        };
        #region Private fields

        /// <summary>
        /// Built once in the constructor and returned unchanged by SettingsPanel for the life of
        /// the measurement.
        /// </summary>
        private readonly IMeasurementSettingsPanel settingsPanel;
        /// <summary>
        /// String form of the tag that CreateAttributes uses to find the Measurement Enabled
        /// attribute in the list it has just built.
        /// </summary>
        private readonly string measurementEnabledTag = AttributeTag.OFDMModAccMeasurementEnabled.ToString();
        /// <summary>
        /// Null until CreateAttributes runs, so MeasurementEnabledAttribute returns null before
        /// then; each call repoints it to the attribute in the newest list.
        /// </summary>
        private IDriverAttribute measurementEnabledAttribute;
        /// <summary>
        /// Null until CreateTraces runs; it then holds at most the first two traces that call
        /// received.
        /// </summary>
        private IEnumerable<ITrace> defaultVisibleTraces;

        /// <summary>
        /// Composite RMS EVM mean is the single primary result shown for this measurement.
        /// </summary>
        private readonly IEnumerable<string> primaryResultsTags = new List<string>() { AttributeTag.OFDMModAccCompositeRmsEvmMean.ToString() };
        /// <summary>
        /// Null until CreateResults runs. It is materialised with ToArray, so the tag lookup
        /// happens once per CreateResults call rather than on every read of
        /// PrimaryResultsAttributes.
        /// </summary>
        private IEnumerable<IDriverAttribute> primaryResultsAttributes;

        /// <summary>
        /// Set by CreateResults. UpdateResultsAvailability iterates it, so calling that method
        /// before CreateResults reaches a null in the foreach.
        /// </summary>
        private IEnumerable<IDriverAttribute> results;
        /// <summary>
        /// The PPDU type is looked up among the mode attributes passed to
        /// UpdateResultsAvailability, not among this measurement's own results.
        /// </summary>
        private readonly string ppduTypeResultAttributeTag = AttributeTag.OFDMModAccPpduType.ToString();
        /// <summary>
        /// Found on first use and then reused, so any later mode attribute list passed in is not
        /// searched again for this tag.
        /// </summary>
        private IDriverAttribute ppduTypeResultAttribute;

        /// <summary>
        /// Found and cached the same way as the PPDU type, from the mode attributes rather than
        /// from the results.
        /// </summary>
        private readonly string numberOfUsersResultAttributeTag = AttributeTag.OFDMModAccNumberOfUsers.ToString();
        private IDriverAttribute numberOfUsersResultAttribute;

        /// <summary>
        /// The user result collection has a result-dependent item count, the number of users, so
        /// it is re-queried after every acquisition.
        /// </summary>
        private readonly IEnumerable<string> resultBasedCheckStateCollectionIndexTags = new List<string>() { AttributeTag.OFDMModAccUserIndex.ToString() };
        /// <summary>
        /// Set by CreateResultCollections to the collections whose index tags match the list above,
        /// in that list's order.
        /// </summary>
        private IEnumerable<IRepeatedAttributesCollection> resultBasedCheckStateCollectionIndexAttributes;
        #endregion

        #region Public constructor
        /// <summary>
        /// The base class receives the mode's attributes and markers. Only the settings panel is
        /// created here; the settings, results and traces wait for the Create methods.
        /// </summary>
        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection) :
            base(modeAttributes, modeMarkerCollection)
        {
            settingsPanel = new SettingsPanel();
        }
        #endregion

        /// <summary>
        /// Static so that MeasurementFactory can report the name without building a measurement;
        /// Name returns the same string.
        /// </summary>
        public static string MeasurementName
        {
            get { return Resources.Strings.OFDMModulationAccuracy; }
        }

        /// <summary>
        /// The same identifier that MeasurementAttributes gives the Measurement Enabled attribute.
        /// MeasurementFactory exposes it without an instance, so the two values must change
        /// together.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier
        {
            get { return 10502144; }
        }

        public override string Name
        {
            get { return MeasurementName; }
        }

        public override string ShortName
        {
            get { return Resources.Strings.OFDMModAcc; }
        }

        public override bool SupportsCompositeMeasurement
        {
            get { return true; }
        }

        public override IDriverAttribute MeasurementEnabledAttribute
        {
            get { return measurementEnabledAttribute; }
        }

        public override IMeasurementSettingsPanel SettingsPanel
        {
            get { return settingsPanel; }
        }

        public override IEnumerable<ITrace> DefaultVisibleTraces
        {
            get { return defaultVisibleTraces; }
        }

        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes
        {
            get
            {
                return primaryResultsAttributes;
            }
        }

        /// <summary>
        /// Each call builds a fresh attribute list and moves measurementEnabledAttribute to the
        /// entry in it, so MeasurementEnabledAttribute always follows the most recent list.
        /// </summary>
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var attributes = MeasurementAttributes.CreateMeasurementAttributes();
            measurementEnabledAttribute = RFmx.RFSigAn.AttributeUtility.GetAttributeFromTag(attributes, measurementEnabledTag);
            return attributes;
        }

        /// <summary>
        /// Select is deferred, so each enumeration of the returned sequence converts the tags
        /// again, in array order.
        /// </summary>
        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            return AttributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        /// <summary>
        /// Each call replaces results, so UpdateResultsAvailability checks the newest list. The
        /// primary results are resolved from that same list, so they stay in step with it.
        /// </summary>
        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            results = MeasurementResults.CreateMeasurementResults();
            primaryResultsAttributes = primaryResultsTags.Select(resultsTag => RFmx.RFSigAn.AttributeUtility.GetAttributeFromTag(results, resultsTag)).ToArray();
            return results;
        }

        public override IMeasurementResultsFormatter CreateResultsFormatter()
        {
            return new MeasurementResultsFormatter();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections()
        {
            return MeasurementRepeatedAttributesCollections.CreateRepeatedAttributesCollections();
        }

        /// <summary>
        /// Follows the same pattern for result collections: the user index collection is picked out
        /// of the new list so that UpdateResultsAvailability can re-query its count.
        /// </summary>
        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            var resultsCollections = MeasurementResultsCollections.CreateResultsCollections();
            resultBasedCheckStateCollectionIndexAttributes = resultBasedCheckStateCollectionIndexTags.Select(tag => RFmx.RFSigAn.AttributeUtility.GetRepeatedAttributesCollectionFromIndexTag(resultsCollections, tag)).ToArray();
            return resultsCollections;
        }

        /// <summary>
        /// Take is deferred and yields at most two traces. They are the first two in the order
        /// MeasurementTraces returns them, or fewer if it returns fewer.
        /// </summary>
        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            var measurementTraces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            defaultVisibleTraces = measurementTraces.Take(2);
            return measurementTraces;
        }

        /// <summary>
        /// The PPDU type and the number of users are queried, and the collection counts re-read,
        /// before any CheckState call. The state checks therefore receive modeAttributes and
        /// collectionManager already holding freshly queried values. Results are checked before the
        /// collection and the traces; Traces comes from the base class.
        /// </summary>
        protected override void UpdateResultsAvailability(IDriverOperations driverOperations, IDeviceCapabilities deviceCapabilities,
            IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager)
        {
            QueryPPDUResult(driverOperations, modeAttributes);
            QueryNumberOfUsersResult(driverOperations, modeAttributes);
            foreach (var repeatedAttributesCollection in resultBasedCheckStateCollectionIndexAttributes)
            {
                repeatedAttributesCollection.QueryCountAttributes(driverOperations, collectionManager);
            }

            foreach (var attribute in results)
                attribute.CheckState(modeAttributes, deviceCapabilities);

            foreach (var collection in resultBasedCheckStateCollectionIndexAttributes)
                collection.CheckState(modeAttributes, collectionManager, deviceCapabilities);

            foreach (var trace in Traces)
                trace.CheckState(modeAttributes, collectionManager, deviceCapabilities);
        }

        /// <summary>
        /// The ?? stores the attribute after the first lookup. Query still runs on every call, so
        /// the cached attribute is refreshed after each acquisition.
        /// </summary>
        private void QueryPPDUResult(IDriverOperations driverOperations,
            IEnumerable<IDriverAttribute> modeAttributes)
        {
            ppduTypeResultAttribute = ppduTypeResultAttribute ??
                                      RFmx.RFSigAn.AttributeUtility.GetAttributeFromTag(modeAttributes,
                                          ppduTypeResultAttributeTag);
            ppduTypeResultAttribute.Query(driverOperations, null);
        }

        /// <summary>
        /// Uses the same caching and per-call query as QueryPPDUResult, applied to the number of
        /// users.
        /// </summary>
        private void QueryNumberOfUsersResult(IDriverOperations driverOperations,
            IEnumerable<IDriverAttribute> modeAttributes)
        {
            numberOfUsersResultAttribute = numberOfUsersResultAttribute ??
                                      RFmx.RFSigAn.AttributeUtility.GetAttributeFromTag(modeAttributes,
                                          numberOfUsersResultAttributeTag);
            numberOfUsersResultAttribute.Query(driverOperations, null);
        }
    }
}
