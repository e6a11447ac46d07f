/*
 * Supplies the action behind the reference waveform file path. SetPreRequisites stores a delegate
 * that opens a TDMS file dialog, and ToExecute returns that delegate, so ToExecute stays null
 * until SetPreRequisites has run.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
    internal class ReferenceWaveformCustomVisualStrategy : ActionAttributeCustomVisualStrategy
    {
        public ReferenceWaveformCustomVisualStrategy()
        { }

        private Action toExecute;

        public override Action ToExecute => toExecute;

        public void SetPreRequisites(Dictionary<string, IDriverAttribute> attributeDictionary, ISettingsPanelBuilder settingsPanelBuilder)
        {
            // The indexer throws KeyNotFoundException when the dictionary has no entry for the
            // file path tag.
            var filePathAttribute = attributeDictionary[AttributeTag.ReferenceWaveformFilePath.ToString()];
            // The lambda captures the builder and attribute, so the dialog opens only when the
            // action runs. The cast is checked at that moment too.
            toExecute = () => settingsPanelBuilder.CreateTDMSFileDialog((IStringAttribute)filePathAttribute, Strings.LoadReferenceWaveform);
        }
    }
}
