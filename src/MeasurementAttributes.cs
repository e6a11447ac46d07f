namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
    using System;
    using NationalInstruments.InstrumentFramework.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

    internal static class MeasurementAttributes
    {
        private const string MeasurementFolder = "OFDMModAcc";
        private const long EVMReferenceDataSymbolReferenceWaveformValue = 1;

        private static Action CreateCalibrationAction(IDriverAttribute ofdmModAccMeasurementModeAttribute)
        {
            return () =>
            {
                // The cast throws if the attribute passed in is not a long enum attribute.
                Attribute<long> measurementModeAttribute = (EnumAttribute<long>)ofdmModAccMeasurementModeAttribute;
                // Sets the measurement mode to reference waveform, the value 1, and marks it dirty
                // so the change is sent to the driver on the next apply.
                measurementModeAttribute.CurrentValue = EVMReferenceDataSymbolReferenceWaveformValue;
                measurementModeAttribute.MarkDirty();
            };

        }

        private static Action<IDriverOperations> CreateOFDMModAccNoiseCalibrateAction(IRFmxAttribute ofdmModAccSharedLOConnectionAttribute)
        {
            return driverOperations =>
            {
                // The shared LO connection setting is read when the action runs, not when it is
                // created, so the current value is used.
                StaticModeOperations.OFDMModAccNoiseCalibrate(driverOperations, ((IBooleanAttribute)ofdmModAccSharedLOConnectionAttribute).CurrentValue);
            };
        }

        private static Action CreateOFDMModAccNoiseCalibrateChannelAction(IDriverAttribute ofdmModAccNoiseCalibrateChannelAttribute)
        {
            return () =>
            {
                ((IBooleanAttribute)ofdmModAccNoiseCalibrateChannelAttribute).CurrentValue = true;
            };

        }
    }
}
