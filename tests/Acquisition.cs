using System.Linq;
using Example;
using NationalInstruments.InstrumentFramework.RFmx.Wlan;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace Tests
{
    internal static class Acquisition
    {
        public const string Result = "WLANSignal:0/WLANResult:0";

        /// <summary>
        /// A host with traces on, after an acquisition in which the driver reported the PPDU type and
        /// the number of users, and the measurement's availability update ran.
        /// </summary>
        public static Host Acquired(StandardEnum standard, long ppduType, long users = 1, bool measurementEnabled = true, bool powerMeasurementEnabled = true)
        {
            var host = new Host(standard);
            host.Set("OFDMModAccMeasurementEnabled", measurementEnabled);
            host.Set("OFDMModAccAllTracesEnabled", true);
            host.Set("OFDMModAccPowerMeasurementEnabled", powerMeasurementEnabled);
            host.Commit();
            host.Driver.LoadAttribute(10502193, Result, ppduType);
            return Update(host, users);
        }

        public static Host Update(Host host, long users)
        {
            host.Driver.LoadAttribute(10502197, Result, users);
            host.Measurement.UpdateAvailability(host.Driver, null, host.Attributes.Concat(host.Results).ToList(), host.CollectionManager);
            return host;
        }

        public static ITrace Trace(Host host, string configurationName) => host.Measurement.Traces.Single(trace => trace.ConfigurationName == configurationName);

        /// <summary>The visibility of the result, user row or trace with that tag or configuration name.</summary>
        public static Visibility VisibilityOf(Host host, string name)
        {
            return host.Results.Concat(host.ResultCollections.SelectMany(Host.Rows)).FirstOrDefault(result => result.Tag == name)?.Visibility ?? Trace(host, name).Visibility;
        }
    }
}
