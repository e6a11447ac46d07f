/*
 * Builds the OFDMModAcc settings panel for two tiers from static tag tables. Tier one turns
 * Tier1Tags into view model attributes at once. Tier two wraps all construction in a delegate, so
 * nothing is built until the list item invokes it. Both paths first hand their builder to the
 * reference waveform file path's custom visual strategy, so its action opens a file dialog through
 * that builder. Tier-two content is appended as a fixed sequence of groups: an unlabeled standard
 * group, the groups before multi-point noise calibration, that calibration group, the power group,
 * then the remaining groups.
 */
using NationalInstruments.InstrumentFramework.RFmx.Wlan.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;

using System.Collections.Generic;
using System.Linq;

using static NationalInstruments.InstrumentFramework.RFmx.Wlan.Resources.Strings;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
    internal class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        /// <summary>
        /// These group labels are literal text, unlike the other group names, which are referenced
        /// through the statically imported Strings class.
        /// </summary>
        private const string MultiPointNoiseCalGroupLabel = "Multi-Point Noise Calibration";
        private const string PowerGroupLabel = "Power";

        /// <summary>
        /// The nesting is passed unchanged to CreateViewModelAttributesFromTags. Standard forms its
        /// own inner sequence, and burst width and the two reference waveform tags form the second.
        /// </summary>
        private static readonly AttributeTag[][] Tier1Tags =
        {
            new AttributeTag[]
            {
                AttributeTag.Standard
            },
            new AttributeTag[]
            {
                AttributeTag.BurstWidth,
                AttributeTag.ReferenceWaveformAutoScan,
                AttributeTag.ReferenceWaveformFilePath
            }
        };

        /// <summary>
        /// Each tuple pairs a value attribute's tag name with the tag name of its Auto counterpart.
        /// The whole list goes to CreateAutoCompositeViewModelAttributes in one call.
        /// </summary>
        private static readonly List<(string, string)> Tier2TagsWithAutoSwitch = new List<(string, string)>
        {
           (AttributeTag.CarrierFrequency.ToString(), AttributeTag.CarrierFrequencyAuto.ToString()),
           (AttributeTag.ChannelBandwidth.ToString(), AttributeTag.ChannelBandwidthAuto.ToString()),
           (AttributeTag.OversamplingRatio.ToString(), AttributeTag.OversamplingRatioAuto.ToString()),
           (AttributeTag.PowerOnSampleCount.ToString(), AttributeTag.PowerOnSampleCountAuto.ToString()),
           (AttributeTag.PowerOffSampleCount.ToString(), AttributeTag.PowerOffSampleCountAuto.ToString())
        };

        /// <summary>
        /// These are tier-two tags without an Auto partner. They are added after the auto-composite
        /// pairs, in the same unlabeled group.
        /// </summary>
        private static readonly List<string> Tier2Tags = new List<string>
        {
            AttributeTag.SymbolSet.ToString(),
            AttributeTag.AllowedPowerOnRampIntervalMode.ToString(),
            AttributeTag.PowerOnRampDuration.ToString(),
            AttributeTag.AutoDetectPowerOffRampInterval.ToString(),
            AttributeTag.RangeMode.ToString(),
            AttributeTag.SpectralFlatnessCondition.ToString(),
            AttributeTag.ExcludedSubcarrierLocationsForSpectralFlatness.ToString()
        };

        /// <summary>
        /// This and the following enum tag arrays are converted to names with ToString where they
        /// are used, because the builder calls take string tags.
        /// </summary>
        private static readonly AttributeTag[] Tier2ChannelEstimationFilterTags = new AttributeTag[]
        {
            AttributeTag.ChannelEstimationType,
            AttributeTag.ChannelRMSDelaySpread
        };

        private static readonly AttributeTag[] Tier2AveragingTags = new AttributeTag[]
        {
            AttributeTag.SpectralFlatnessAveragingEnabled,
            AttributeTag.SpectralFlatnessAveragingCount
        };

        private static readonly AttributeTag[] Tier2EVMReferenceDataSymbolsTags = new AttributeTag[]
        {
            AttributeTag.AutoDetectPilotPolarity,
            AttributeTag.ModulationType,
            AttributeTag.CodeRate,
            AttributeTag.PhaseOffset,
            AttributeTag.OverridePhaseTracking,
            AttributeTag.UseChannelEstimationPhaseTracking,
            AttributeTag.SingleTapMMSE,
            AttributeTag.SpectralInversion
        };

        private static readonly AttributeTag[] Tier2AdvancedTags = new AttributeTag[]
        {
            AttributeTag.SamplingErrorCorrectionEVMCondition,
            AttributeTag.SelectedPorts
        };

        /// <summary>
        /// These are stored as names already because they go straight to
        /// CreateViewModelAttributesFromCollection as the attributes repeated for each custom gate.
        /// </summary>
        private static readonly string[] PowerMeasurementConfigTags =
        {
            AttributeTag.OFDMModAccGateStartTime.ToString(),
            AttributeTag.OFDMModAccGateStopTime.ToString()
        };

        private static readonly AttributeTag[] Tier2IQImpairmentsConfigTags = new AttributeTag[]
        {
            AttributeTag.MeasureIQImpairments,
            AttributeTag.IQGainImbalanceCorrectionEnabled,
            AttributeTag.IQQuadratureErrorCorrectionEnabled,
            AttributeTag.IQTimingSkewEnabled
        };

        private static readonly AttributeTag[] Tier2OptimizeDynamicRangeForEVMConfigTags = new AttributeTag[]
        {
            AttributeTag.OptimizeDynamicRangeForEVM,
            AttributeTag.SignalLevelAutoOffsetForEVMRMS
        };

        private static readonly AttributeTag[] Tier2NoiseCompensationConfigTags = new AttributeTag[]
        {
            AttributeTag.OFDMModAccNoiseCompensationEnabled,
            AttributeTag.MergeThresholdCount,
            AttributeTag.UsePointNoiseCalibration
        };

        private static readonly AttributeTag[] Tier2SinglePointNoiseCalibrationTags = new AttributeTag[]
        {
            AttributeTag.NoiseCalibrationDataFromFile,
            AttributeTag.NoiseCalibrationDataFilePath
        };

        /// <summary>
        /// The multi-point calibration tags are split in three. This places the list-mode control
        /// built from the array attribute between UseMultiPointNoiseCalibration and
        /// GenerateCalibrationDataFromComponents.
        /// </summary>
        private static readonly AttributeTag[] Tier2MultiPointNoiseCalibrationTagsBeforeArrayAttributes = new AttributeTag[]
        {
            AttributeTag.UseMultiPointNoiseCalibration
        };

        /// <summary>
        /// This holds strings rather than enum values because
        /// ListModeControlColumnParametersFactory takes the array tag names directly.
        /// </summary>
        private static readonly string[] Tier2MultiPointNoiseCalibrationArrayAttributeTags =
        {
            AttributeTag.NoiseCalibrationPointFilesPublic.ToString()
        };

        /// <summary>
        /// This follows the list-mode control inside the multi-point noise calibration group.
        /// </summary>
        private static readonly AttributeTag[] Tier2MultiPointNoiseCalibrationTagsAfterArrayAttributes = new AttributeTag[]
        {
            AttributeTag.GenerateCalibrationDataFromComponents
        };

        /// <summary>
        /// Maps each group title to its tag names. ToArray materializes the names once during type
        /// initialization, so every panel build reuses the same arrays.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> Tier2GroupAttributesDictionaryBeforeMultiPointNoiseCalibration = new Dictionary<string, IList<string>>
        {
            { Tier2IQImpairmentsConfigGroup, Tier2IQImpairmentsConfigTags.Select(x => x.ToString()).ToArray() },
            { Tier2OptimizeDynamicRangeForEVMConfigGroup, Tier2OptimizeDynamicRangeForEVMConfigTags.Select(x => x.ToString()).ToArray() },
            { Tier2NoiseCompensationConfigGroup, Tier2NoiseCompensationConfigTags.Select(x => x.ToString()).ToArray() },
            { Tier2SinglePointNoiseCalibrationGroup, Tier2SinglePointNoiseCalibrationTags.Select(x => x.ToString()).ToArray() },
        };

        /// <summary>
        /// Same shape as the dictionary above, used for the groups added after the power group.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> Tier2GroupAttributesDictionaryAfterPowerMeasurement = new Dictionary<string, IList<string>>
        {
            { Tier2ChannelEstimationFilterGroup, Tier2ChannelEstimationFilterTags.Select(x => x.ToString()).ToArray() },
            { Tier2AveragingConfigGroup, Tier2AveragingTags.Select(x => x.ToString()).ToArray() },
            { Tier2EVMReferenceDataSymbolsGroup, Tier2EVMReferenceDataSymbolsTags.Select(x => x.ToString()).ToArray() },
            { Tier2AdvancedGroup, Tier2AdvancedTags.Select(x => x.ToString()).ToArray() },
        };

        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Tier one shows the reference waveform action too, so it gets its file dialog here.
            InitializeReferenceWaveformCustomVisualStrategy(tierOneSettingsPanelBuilder, attributeDictionary);
            // Projects each enum tag to its name while keeping the two-level shape of Tier1Tags.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(Tier1Tags.Select(row => row.Select(column => column.ToString())), attributeDictionary);
        }

        /// <summary>
        /// Returns a one-element array. Attribute lists are produced only when the delegate is
        /// invoked, and each invocation rebuilds them from the captured dictionaries.
        /// </summary>
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // construct a function delegate for view model attribute list creator
            // this delegate encapsulates logic that may take some time to complete, like fetching attribute metadata from an instrument
            // by delaying creation of view model attributes until the last possible moment, initial messages and user interface interactions can proceed more quickly
            ViewModelAttributeListCreatorDelegate viewModelAttributeListCreatorDelegate = () =>
            {
                // Collects the groups in the order they are appended, so reordering the AddRange
                // calls below reorders what the delegate returns.
                var visibleViewModelAttributes = new List<IViewModelAttribute>();

                // Repeats the tier-one setup with the tier-two builder. If both tiers share the
                // same attribute instance, this call replaces the action set by tier one, and the
                // dialog opens through whichever builder ran last.
                InitializeReferenceWaveformCustomVisualStrategy(tierTwoSettingsPanelBuilder, attributeDictionary);

                // Auto-composite pairs come first, then the plain tags. Both go into one group.
                var standardMeasurementConfigViewModelAttributes = new List<IViewModelAttribute>();
                standardMeasurementConfigViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, Tier2TagsWithAutoSwitch));
                standardMeasurementConfigViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(Tier2Tags, attributeDictionary));

                // An empty label is passed for this first group; every later group carries a
                // title.
                visibleViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(string.Empty, standardMeasurementConfigViewModelAttributes));

                // Adds the IQ impairments, dynamic range, noise compensation and single-point
                // noise calibration groups from the first group dictionary.
                visibleViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, Tier2GroupAttributesDictionaryBeforeMultiPointNoiseCalibration));

                // This group is built by a helper because it mixes scalar tags with a list-mode
                // control.
                visibleViewModelAttributes.AddRange(CreateTier2MultiPointNoiseCalibrationGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

                // The power group needs attributeCollectionDictionary for its repeated gate
                // attributes, which is why the delegate captures that parameter.
                visibleViewModelAttributes.AddRange(CreateTier2PowerMeasurementGroup(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary));

                visibleViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, Tier2GroupAttributesDictionaryAfterPowerMeasurement));

                return visibleViewModelAttributes;
            };

            // The list item receives the delegate without invoking it, together with the display
            // title and the measurement name.
            return new IInstrumentPanelsTierTwoListItem[]
            {
                // create instrument panel's tier-two list item using the view model attribute list creator delegate
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(
                    Strings.OFDMModAcc,
                    Measurement.MeasurementName,
                    viewModelAttributeListCreatorDelegate),
            };
        }

        /// <summary>
        /// Builds one labeled group containing, in order: the flag before the array, the list-mode
        /// control for the noise calibration point files, and the flag after it.
        /// </summary>
        private IEnumerable<IViewModelAttribute> CreateTier2MultiPointNoiseCalibrationGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            var noiseCalConfigGroupContents = new List<IViewModelAttribute>();

            noiseCalConfigGroupContents.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                Tier2MultiPointNoiseCalibrationTagsBeforeArrayAttributes.Select(x => x.ToString()),
                attributeDictionary));

            // Column parameters are built from the array tag names together with
            // attributeDictionary, and they drive CreateListModeControlViewModelAttributes on the
            // next line.
            var columnsMetadata = ListModeControlColumnParametersFactory.CreateListModeControlColumnParameters(Tier2MultiPointNoiseCalibrationArrayAttributeTags, attributeDictionary);
            noiseCalConfigGroupContents.AddRange(tierTwoSettingsPanelBuilder.CreateListModeControlViewModelAttributes(columnsMetadata));

            noiseCalConfigGroupContents.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                Tier2MultiPointNoiseCalibrationTagsAfterArrayAttributes.Select(x => x.ToString()),
                attributeDictionary));

            // Wraps the three parts under the literal multi-point noise calibration label.
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(MultiPointNoiseCalGroupLabel, noiseCalConfigGroupContents);
        }

        /// <summary>
        /// The power group has the enable flag, then the custom gates built from the repeated
        /// attribute collection: their count, then each gate's start and stop times.
        /// </summary>
        private IEnumerable<IViewModelAttribute> CreateTier2PowerMeasurementGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var powerMeasurementLevelConfigViewModelAttributes = new List<IViewModelAttribute>();
            // The enable flag is a single scalar attribute, so it is wrapped in a one-element
            // array to reuse the tag-based builder.
            powerMeasurementLevelConfigViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(new string[] { AttributeTag.OFDMModAccPowerMeasurementEnabled.ToString() }, attributeDictionary));
            // The custom gate count is taken from attributeCollectionDictionary, not
            // attributeDictionary, because it is a repeated attribute.
            powerMeasurementLevelConfigViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.OFDMModAccNumberOfCustomGates.ToString(),  attributeCollectionDictionary, PowerMeasurementConfigTags));

            // Wraps the enable flag and the gate attributes in one group titled Power.
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(PowerGroupLabel, powerMeasurementLevelConfigViewModelAttributes);
        }

        /// <summary>
        /// Shared by both tiers. It wires the reference waveform file path action to the given
        /// builder, and does nothing when the attribute is not an ActionAttribute or its strategy
        /// is of another type.
        /// </summary>
        private void InitializeReferenceWaveformCustomVisualStrategy(ISettingsPanelBuilder settingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // The indexer throws KeyNotFoundException when the tag is absent. The as cast instead
            // yields null for a present attribute of another type, and the null-conditional check
            // below absorbs that case.
            var referenceWaveformFilePathAttribute = attributeDictionary[AttributeTag.ReferenceWaveformFilePath.ToString()] as ActionAttribute;
            // The type pattern both filters and binds, so SetPreRequisites is called only on a
            // ReferenceWaveformCustomVisualStrategy; any other strategy is left untouched.
            if (referenceWaveformFilePathAttribute?.CustomVisualStrategy is ReferenceWaveformCustomVisualStrategy customVisualStrategy)
                customVisualStrategy.SetPreRequisites(attributeDictionary, settingsPanelBuilder);
        }
    }
}
