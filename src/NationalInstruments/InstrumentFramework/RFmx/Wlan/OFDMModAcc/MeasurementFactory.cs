using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc
{
    /// <summary>
    /// Represents the OFDM Modulation Accuracy mode in an instance of RFmx Wlan mode.
    /// </summary>
    [ExportMeasurementFactory("OFDMModAcc", "Wlan")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        #region IMeasurementFactory

        /// <summary>
        /// Returns the name of the measurement.
        /// </summary>
        public string MeasurementName
        {
            get
            {
                // Delegates to the internal measurement so the factory's exported name and the
                // measurement's Name property always match.
                return Internal.Measurement.MeasurementName;
            }
        }

        /// <summary>
        /// Returns the measurement enabled attribute identifier for the Modulation Accuracy measurement.
        /// </summary>
        public int MeasurementEnabledAttributeIdentifier
        {
            get
            {
                // Same identifier the internal measurement reports; the host uses it to find the
                // attribute that switches this measurement on or off.
                return Internal.Measurement.MeasurementEnabledAttributeIdentifier;
            }
        }

        /// <summary>
        /// Creates a new Wlan measurement.
        /// </summary>
        /// <param name="modeAttributes">Attributes for the mode that this measurement will reside in.</param>
        /// <param name="modeMarkerCollection">Marker collection from the corresponding parent Mode configuration.</param>
        /// <returns>Measurement.</returns>
        public NationalInstruments.InstrumentFramework.RFSigAn.IMeasurement CreateMeasurement(IEnumerable<NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection)
        {
            // Each call builds a separate measurement with its own settings panel and cached
            // attributes, so instances share no per-mode state.
            return new OFDMModAcc.Internal.Measurement(modeAttributes, modeMarkerCollection);
        }
        #endregion
    }
}
