/*
 * Plain record that E3sConnection.GetCoreData fills for one connection's core and returns,
 * carrying the values read and the codes of the checks that failed.
 */
using System.Collections.Generic;

namespace E3_WPC_report
{
    class CoreData
    {
        public double Length { get; set; } = 0;
        public double CrossSection { get; set; } = 0;
        /// <summary>
        /// Numeric cross-section read from the configuration database; stays 0 when the lookup
        /// finds nothing.
        /// </summary>
        public double CrossSectionValue { get; set; } = 0;
        public string Color { get; set; } = string.Empty;
        public string WpcMarker { get; set; } = string.Empty;
        public string Insulation { get; set; } = string.Empty;
        public string AttributesPermissible { get; set; } = string.Empty;
        public string DevCompClass { get; set; } = string.Empty;
        public string ArtNumber { get; set; } = string.Empty;
        public string WireGroup { get; set; } = string.Empty;
        public string WireName { get; set; } = string.Empty;
        /// <summary>
        /// Public field, not a property; holds code strings such as "64", each added at most once
        /// per GetCoreData call.
        /// </summary>
        public List<string> ErrMsgCodes = new List<string>();
        public string InternalDeviceDesignSource { get; set; } = string.Empty;
        public string InternalDeviceDesignTarget { get; set; } = string.Empty;
        public bool AWG_Flag { get; set; } = false;
        public int Signal { get; set; } = 0;
    }
}
