/*
 * Holds the driver configuration names of the OFDMModAcc traces, which StaticModeOperations passes
 * to FetchTrace together with a selector string. Each value is the same text as its constant's
 * name.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    /// <summary>
    /// Configuration names of the traces, under which the driver serves their data.
    /// </summary>
    internal static class ConfigurationLexicon
    {
        /// <summary>
        /// These strings are the configuration names that a capture's traces entries give as their
        /// first element, which Program passes to LoadTrace.
        /// </summary>
        public const string OFDMModAccChainDataRmsEvmPerSymbolMeanTrace = "OFDMModAccChainDataRmsEvmPerSymbolMeanTrace";
        public const string OFDMModAccChainPilotRmsEvmPerSymbolMeanTrace = "OFDMModAccChainPilotRmsEvmPerSymbolMeanTrace";
        public const string OFDMModAccChainRmsEvmPerSubcarrierMeanTrace = "OFDMModAccChainRmsEvmPerSubcarrierMeanTrace";
        public const string OFDMModAccChainRmsEvmPerSymbolMeanTrace = "OFDMModAccChainRmsEvmPerSymbolMeanTrace";
        public const string OFDMModAccChannelFrequencyResponseMeanMagnitudeTrace = "OFDMModAccChannelFrequencyResponseMeanMagnitudeTrace";
        /// <summary>
        /// FetchOFDMModAccChannelFrequencyResponseMeanPhaseTrace uses this constant, so a capture
        /// must name the phase trace with exactly this text.
        /// </summary>
        public const string OFDMModAccChannelFreqeuncyResponseMeanPhaseTrace = "OFDMModAccChannelFreqeuncyResponseMeanPhaseTrace";
        public const string OFDMModAccCommonPilotErrorMagnitudeTrace = "OFDMModAccCommonPilotErrorMagnitudeTrace";
        public const string OFDMModAccCommonPilotErrorPhaseTrace = "OFDMModAccCommonPilotErrorPhaseTrace";
        public const string OFDMModAccConstellationTrace = "OFDMModAccConstellationTrace";
        /// <summary>
        /// This trace and the next are served as two plots, x values then y values.
        /// </summary>
        public const string OFDMModAccSubcarrierChainEvmPerSymbolTrace = "OFDMModAccSubcarrierChainEvmPerSymbolTrace";
        public const string OFDMModAccSymbolChainEvmPerSubcarrierTrace = "OFDMModAccSymbolChainEvmPerSubcarrierTrace";
        public const string OFDMModAccIQGainImbalancePerSubcarrierMeanTrace = "OFDMModAccIQGainImbalancePerSubcarrierMeanTrace";
        public const string OFDMModAccIQQuadratureErrorPerSubcarrierMeanTrace = "OFDMModAccIQQuadratureErrorPerSubcarrierMeanTrace";
        public const string OFDMModAccPreambleFrequencyErrorTrace = "OFDMModAccPreambleFrequencyErrorTrace";
        /// <summary>
        /// This trace and the next are returned whole: measured values together with their masks.
        /// </summary>
        public const string OFDMModAccSpectralFlatnessMeanTrace = "OFDMModAccSpectralFlatnessMeanTrace";
        public const string OFDMModAccUnusedToneErrorMeanTrace = "OFDMModAccUnusedToneErrorMeanTrace";
        public const string OFDMModAccUserConstellationTrace = "OFDMModAccUserConstellationTrace";
        public const string OFDMModAccUserStreamDataRmsEvmPerSymbolMeanTrace = "OFDMModAccUserStreamDataRmsEvmPerSymbolMeanTrace";
        public const string OFDMModAccUserStreamPilotRmsEvmPerSymbolMeanTrace = "OFDMModAccUserStreamPilotRmsEvmPerSymbolMeanTrace";
        public const string OFDMModAccUserStreamRmsEvmPerSubcarrierMeanTrace = "OFDMModAccUserStreamRmsEvmPerSubcarrierMeanTrace";
        public const string OFDMModAccUserStreamRmsEvmPerSymbolMeanTrace = "OFDMModAccUserStreamRmsEvmPerSymbolMeanTrace";
    }
}
