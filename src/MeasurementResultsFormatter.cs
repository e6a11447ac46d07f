/*
 * Groups WLAN OFDM modulation-accuracy result tags into labeled display sections. Each static
 * array fixes which tags a section holds and in what order. GetResultGroupings turns every array
 * into tag-name strings and keys it by a label taken from the Strings resources.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Internal;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal 
{
    /// <summary>
    /// Holds no instance state: all tag lists are static, so every instance returns the same
    /// groupings.
    /// </summary>
    internal class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        /// <summary>
        /// Results shown under the EVM label, listed in display order; the EVM unit setting appears
        /// here alongside the measured values.
        /// </summary>
        private static readonly AttributeTag[] EVMAttributeTags = new AttributeTag[] {
            AttributeTag.OFDMModAccCompositeRmsEvmMean,
            AttributeTag.OFDMModAccCompositeDataRmsEvmMean,
            AttributeTag.OFDMModAccCompositePilotRmsEvmMean,
            AttributeTag.OFDMModAccEvmUnit,
        };
        
        /// <summary>
        /// Spectral flatness margin, followed by its subcarrier-index tag.
        /// </summary>
        private static readonly AttributeTag[] SpectralFlatnessAttributeTags = new AttributeTag[] {
            AttributeTag.OFDMModAccMargin,
            AttributeTag.OFDMModAccMarginSubcarrierIndex
        };
        
        /// <summary>
        /// Unused tone error margin, followed by its RU-index tag.
        /// </summary>
        private static readonly AttributeTag[] UnusedToneErrorAttributeTags = new AttributeTag[] {
            AttributeTag.OFDMModAccUnusedToneErrorMargin,
            AttributeTag.OFDMModAccUnusedToneErrorMarginRuIndex
        };
        
        /// <summary>
        /// Mean frequency error, mean symbol clock error and mean IQ origin offset.
        /// </summary>
        private static readonly AttributeTag[] ImpairmentsAttributeTags = new AttributeTag[] {
            AttributeTag.OFDMModAccFrequencyErrorMean,
            AttributeTag.OFDMModAccSymbolClockErrorMean,
            AttributeTag.OFDMModAccIqOriginOffsetMean
        };
        
        /// <summary>
        /// Standard is not an OFDMModAcc tag, so this section mixes a general setting with per-PPDU
        /// parameters.
        /// </summary>
        private static readonly AttributeTag[] PPDUInfoAttributeTags = new AttributeTag[] {
            AttributeTag.Standard,
            AttributeTag.OFDMModAccPpduType,
            AttributeTag.OFDMModAccMcsIndex,
            AttributeTag.OFDMModAccGuardIntervalType
        };
        
        /// <summary>
        /// Power results of the data portion and of the whole PPDU.
        /// </summary>
        private static readonly AttributeTag[] PowerAttributeTags = new AttributeTag[] {
            AttributeTag.OFDMModAccDataAveragePowerMean,
            AttributeTag.OFDMModAccPpduAveragePowerMean,
            AttributeTag.OFDMModAccPpduPeakPowerMax,
            AttributeTag.OFDMModAccDataPeakPowerMax
        };

        /// <summary>
        /// Nothing to initialize, because all data lives in static readonly fields.
        /// </summary>
        public MeasurementResultsFormatter()
        {
        }
        
        /// <summary>
        /// Builds a new dictionary on each call from the enum member names. For example, the EVM
        /// entry holds four strings, starting with "OFDMModAccCompositeRmsEvmMean".
        /// </summary>
        public override IReadOnlyDictionary<string, IEnumerable<string>> GetResultGroupings()
        {
            // The collection initializer calls Add for each entry, so two labels resolving to the
            // same text would throw ArgumentException. ToArray materializes each Select so it is
            // not re-run on every enumeration.
            return new Dictionary<string, IEnumerable<string>>()
            {
                { Strings.EVMLabel,
                    EVMAttributeTags.Select(attribute => attribute.ToString()).ToArray() },
                { Strings.SpectralFlatnessLabel,
                    SpectralFlatnessAttributeTags.Select(attribute => attribute.ToString()).ToArray() },
                { Strings.UnusedToneErrorLabel,
                    UnusedToneErrorAttributeTags.Select(attribute => attribute.ToString()).ToArray() },
                { Strings.ImpairmentsLabel,
                    ImpairmentsAttributeTags.Select(attribute => attribute.ToString()).ToArray() },
                { Strings.PPDUInfoLabel,
                    PPDUInfoAttributeTags.Select(attribute => attribute.ToString()).ToArray() },
                { Strings.PowerLabel,
                    PowerAttributeTags.Select(attribute => attribute.ToString()).ToArray() },
            };
        }
    }
}
