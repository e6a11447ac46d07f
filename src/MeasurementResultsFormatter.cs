using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Internal;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.Resources;
using NationalInstruments.InstrumentFramework.Private;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal 
{
    /// <summary>
    /// Maps each localized section label to the names of the OFDM ModAcc result attributes shown
    /// under it.
    /// </summary>
    internal class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        /// <summary>
        /// Results shown under the EVM label, listed in display order; the EVM window settings, the
        /// unit and the tracking types appear here alongside the measured values.
        /// </summary>
        private static readonly AttributeTag[] EVMAttributeTags = new AttributeTag[] {
            WlanOfdmModAccAttributes.RMSEVMMean,
            WlanOfdmModAccAttributes.PeakEVMMaximum,
            WlanOfdmModAccAttributes.EVMWindowEndingOffset,
            WlanOfdmModAccAttributes.EVMWindowStartingOffset,
            WlanOfdmModAccAttributes.EVMWindowLength,
            WlanOfdmModAccAttributes.EVMWindowAnchor,
            WlanOfdmModAccAttributes.EVMUnit,
            WlanOfdmModAccAttributes.TrackingType1InChannelFlatness,
            WlanOfdmModAccAttributes.TrackingType2,
            WlanOfdmModAccAttributes.TrackingType3,
        };
        
        private static readonly AttributeTag[] SpectralFlatnessAttributeTags = new AttributeTag[] {
            WlanOfdmModAccAttributes.SpectralFlatnessMean,
            WlanOfdmModAccAttributes.SpectralFlatnessMaximum
        };
        
        private static readonly AttributeTag[] UnusedToneErrorAttributeTags = new AttributeTag[] {
            WlanOfdmModAccAttributes.UnusedToneErrorMean,
            WlanOfdmModAccAttributes.UnusedToneErrorMaximum
        };
        
        private static readonly AttributeTag[] ImpairmentsAttributeTags = new AttributeTag[] {
            WlanOfdmModAccAttributes.CarrierFrequencyErrorMean,
            WlanOfdmModAccAttributes.SymbolClockErrorMean,
            WlanOfdmModAccAttributes.IQOriginOffsetMean
        };
        
        /// <summary>
        /// Packet information attributes; the order of the tags here is the order of the names in
        /// the group.
        /// </summary>
        private static readonly AttributeTag[] PPDUInfoAttributeTags = new AttributeTag[] {
            WlanOfdmModAccAttributes.Standard,
            WlanOfdmModAccAttributes.HESupplementalPPDUMode,
            WlanOfdmModAccAttributes.HESUBPSK,
            WlanOfdmModAccAttributes.TBResourceUnitPowerLevel
        };
        
        /// <summary>
        /// Burst power results for the data portion, ramp-up and ramp-down.
        /// </summary>
        private static readonly AttributeTag[] PowerAttributeTags = new AttributeTag[] {
            WlanOfdmModAccAttributes.DataBurstPowerAverageMean,
            WlanOfdmModAccAttributes.RampUpBurstAveragePowerMean,
            WlanOfdmModAccAttributes.RampDownBurstAveragePowerMean,
            WlanOfdmModAccAttributes.DataBurstPeakPowerMaximum
        };

        public MeasurementResultsFormatter()
        {
        }
        
        public override IReadOnlyDictionary<string, IEnumerable<string>> GetResultGroupings()
        {
            // The dictionary initializer uses Add, so two labels that resolve to the same
            // localized string would throw ArgumentException when groupings are requested. Each
            // call builds a new dictionary and arrays, so callers cannot alter the static tag
            // lists through the result.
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
