/*
 * Holds one logical disk's caption, free-space text and description as read by DeviceManager, plus
 * a list of drive ids created empty.
 */
using System.Collections.Generic;

namespace SystemHWMonitor.DevicesInfo {
    public class LogicalDisk {
        public string Name { get; set; }
        public string FreeSpace { get; set; }
        public string Description { get; set; }
        public List<string> HDDIds { get; set; }
        public LogicalDisk() {
            HDDIds = new List<string>();
        }
    }
}
