/*
 * Holds the motherboard, BIOS, memory and video report as plain properties that a reader fills in
 * and the example prints. Only MemmoryBlanks gets a value in the constructor; the strings stay
 * null and the count stays zero until set.
 */
using System.Collections.Generic;

namespace SystemHWMonitor.DevicesInfo {
    public class DefaultMainBoard {
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string SerialNumber { get; set; }
        public string Version { get; set; }

        public string BIOSManufacturer { get; set; }
        public string BIOSDate { get; set; }
        public string BIOSVersion { get; set; }

        /// <summary>
        /// Nothing in this class ties this number to MemmoryBlanks.Count, so the two are set
        /// separately and can disagree.
        /// </summary>
        public int MemorySlotsCount { get; set; }
        public List<MemmoryBlank> MemmoryBlanks { get; set; }

        public string VideoDevice { get; set; }
        public string VideoManufacturer { get; set; }
        public string VideoResolution { get; set; }
        public string VideoDriverVersion { get; set; }
        public string VideoDriverDate { get; set; }
        public string VideoRam { get; set; }

        /// <summary>
        /// Initialised empty so the memory slots can be added to it at once.
        /// </summary>
        public DefaultMainBoard() {
            MemmoryBlanks = new List<MemmoryBlank>();
        }
    }
}
