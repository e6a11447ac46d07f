/*
 * Wraps the OFDMModAcc driver calls: one noise calibration and one fetch per trace. Every fetch
 * asks FetchTrace for a configuration name from ConfigurationLexicon and the caller's selector
 * string. It then reshapes the returned plots into the form its trace takes: the first plot alone,
 * all plots unchanged, (x, y) pairs, or complex data and pilot points. The class keeps no state,
 * and each call goes straight to the given driver operations.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    using System.Linq;
    using System.Numerics;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>
    /// The OFDM ModAcc driver calls: the noise calibration, and the trace fetches, each returning
    /// the driver's data for the selector string it is given. The driver serves a trace as plots:
    /// one waveform; the measured values and their masks; x then y values of points; or the I and
    /// Q values of the data points, then of the pilot points.
    /// </summary>
    internal static class StaticModeOperations
    {
        /// <summary>
        /// Measurement name given to NoiseCalibrate; Host finds the factory by the same text.
        /// </summary>
        private const string MeasurementName = "OFDMModAcc";

        /// <summary>
        /// Passes the shared-LO flag through unchanged; no selector string is involved.
        /// </summary>
        public static void OFDMModAccNoiseCalibrate(IDriverOperations driverOperations, bool sharedLOConnectionEnabled)
        {
            driverOperations.NoiseCalibrate(MeasurementName, sharedLOConnectionEnabled);
        }

        public static Complex[][] FetchOFDMModAccConstellationTrace(IDriverOperations driverOperations, string selectorString)
        {
            // The constellation and user constellation both need at least four plots; with fewer,
            // DataAndPilotPoints indexes past the array and throws.
            return DataAndPilotPoints(driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccConstellationTrace, selectorString));
        }

        public static Complex[][] FetchOFDMModAccUserConstellationTrace(IDriverOperations driverOperations, string selectorString)
        {
            return DataAndPilotPoints(driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccUserConstellationTrace, selectorString));
        }

        public static double[] FetchOFDMModAccChainRmsEvmPerSubcarrierMeanTrace(IDriverOperations driverOperations, string selectorString)
        {
            // Only plot 0 is kept, so any further plots are dropped; an empty plot array throws.
            // Every single-waveform fetch below works the same way.
            return driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccChainRmsEvmPerSubcarrierMeanTrace, selectorString)[0];
        }

        public static double[] FetchOFDMModAccChainRmsEvmPerSymbolMeanTrace(IDriverOperations driverOperations, string selectorString)
        {
            return driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccChainRmsEvmPerSymbolMeanTrace, selectorString)[0];
        }

        public static double[] FetchOFDMModAccChainDataRmsEvmPerSymbolMeanTrace(IDriverOperations driverOperations, string selectorString)
        {
            return driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccChainDataRmsEvmPerSymbolMeanTrace, selectorString)[0];
        }

        public static double[] FetchOFDMModAccChainPilotRmsEvmPerSymbolMeanTrace(IDriverOperations driverOperations, string selectorString)
        {
            return driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccChainPilotRmsEvmPerSymbolMeanTrace, selectorString)[0];
        }

        public static double[] FetchOFDMModAccCommonPilotErrorMagnitudeTrace(IDriverOperations driverOperations, string selectorString)
        {
            return driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccCommonPilotErrorMagnitudeTrace, selectorString)[0];
        }

        public static double[] FetchOFDMModAccCommonPilotErrorPhaseTrace(IDriverOperations driverOperations, string selectorString)
        {
            return driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccCommonPilotErrorPhaseTrace, selectorString)[0];
        }

        public static double[] FetchOFDMModAccPreambleFrequencyErrorTrace(IDriverOperations driverOperations, string selectorString)
        {
            return driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccPreambleFrequencyErrorTrace, selectorString)[0];
        }

        public static double[] FetchOFDMModAccChannelFrequencyResponseMeanMagnitudeTrace(IDriverOperations driverOperations, string selectorString)
        {
            return driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccChannelFrequencyResponseMeanMagnitudeTrace, selectorString)[0];
        }

        public static double[] FetchOFDMModAccChannelFrequencyResponseMeanPhaseTrace(IDriverOperations driverOperations, string selectorString)
        {
            return driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccChannelFreqeuncyResponseMeanPhaseTrace, selectorString)[0];
        }

        public static double[] FetchOFDMModAccIQGainImbalancePerSubcarrierMeanTrace(IDriverOperations driverOperations, string selectorString)
        {
            return driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccIQGainImbalancePerSubcarrierMeanTrace, selectorString)[0];
        }

        public static double[] FetchOFDMModAccIQQuadratureErrorPerSubcarrierMeanTrace(IDriverOperations driverOperations, string selectorString)
        {
            return driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccIQQuadratureErrorPerSubcarrierMeanTrace, selectorString)[0];
        }

        /// <summary>
        /// The user-stream fetches take the same single-plot shape as the chain fetches; only the
        /// configuration name and the selector string passed in differ.
        /// </summary>
        public static double[] FetchOFDMModAccUserStreamRmsEvmPerSubcarrierMeanTrace(IDriverOperations driverOperations, string selectorString)
        {
            return driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccUserStreamRmsEvmPerSubcarrierMeanTrace, selectorString)[0];
        }

        public static double[] FetchOFDMModAccUserStreamRmsEvmPerSymbolMeanTrace(IDriverOperations driverOperations, string selectorString)
        {
            return driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccUserStreamRmsEvmPerSymbolMeanTrace, selectorString)[0];
        }

        public static double[] FetchOFDMModAccUserStreamDataRmsEvmPerSymbolMeanTrace(IDriverOperations driverOperations, string selectorString)
        {
            return driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccUserStreamDataRmsEvmPerSymbolMeanTrace, selectorString)[0];
        }

        public static double[] FetchOFDMModAccUserStreamPilotRmsEvmPerSymbolMeanTrace(IDriverOperations driverOperations, string selectorString)
        {
            return driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccUserStreamPilotRmsEvmPerSymbolMeanTrace, selectorString)[0];
        }

        public static double[][] FetchOFDMModAccSpectralFlatnessMeanTrace(IDriverOperations driverOperations, string selectorString)
        {
            // Returns every plot as served, so the caller gets the measured values together with
            // their masks.
            return driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccSpectralFlatnessMeanTrace, selectorString);
        }

        public static double[][] FetchOFDMModAccUnusedToneErrorMeanTrace(IDriverOperations driverOperations, string selectorString)
        {
            return driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccUnusedToneErrorMeanTrace, selectorString);
        }

        public static (double X, double Y)[] FetchOFDMModAccSubcarrierChainEvmPerSymbolTrace(IDriverOperations driverOperations, string selectorString)
        {
            // Plot 0 becomes x and plot 1 becomes y.
            return Points(driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccSubcarrierChainEvmPerSymbolTrace, selectorString));
        }

        public static (double X, double Y)[] FetchOFDMModAccSymbolChainEvmPerSubcarrierTrace(IDriverOperations driverOperations, string selectorString)
        {
            return Points(driverOperations.FetchTrace(ConfigurationLexicon.OFDMModAccSymbolChainEvmPerSubcarrierTrace, selectorString));
        }

        private static Complex[][] DataAndPilotPoints(double[][] plots)
        {
            return new[] { plots[0].Zip(plots[1], (i, q) => new Complex(i, q)).ToArray(), plots[2].Zip(plots[3], (i, q) => new Complex(i, q)).ToArray() };
        }

        private static (double X, double Y)[] Points(double[][] plots)
        {
            // Zip pairs by position and stops at the shorter plot: x [0, 1, 2] with y [5, 6] gives
            // [(0, 5), (1, 6)].
            return plots[0].Zip(plots[1]).ToArray();
        }
    }
}
