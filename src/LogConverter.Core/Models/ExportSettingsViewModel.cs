/*
 * Holds the frame-type choices and the hex option that the settings UI binds to; every frame type
 * starts out selected.
 */
using TorvoTo.JallaFen.Api.Misc;
using TorvoTo.JallaFen.LogConverter.Misc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorvoTo.JallaFen.LogConverter.Models
{
    /// <summary>
    /// The view model of the export settings UI.
    /// </summary>
    public class ExportSettingsViewModel : ModelBase
    {
        private bool exportValuesAsText;

        public Dictionary<SENTFrameType, bool> SENTFrameTypesForExport { get; } = Enum.GetValues<SENTFrameType>().ToDictionary(frameType => frameType, frameType => true);

        public Dictionary<CANFrameType, bool> CANFrameTypesForExport { get; } = Enum.GetValues<CANFrameType>().ToDictionary(frameType => frameType, frameType => true);

        public bool ExportValuesAsText
        {
            get => exportValuesAsText;
            // Raises PropertyChanged on every set, even for an unchanged value; changing a
            // dictionary entry raises nothing.
            set => OnPropertyChanged(ref exportValuesAsText, value);
        }
    }
}
