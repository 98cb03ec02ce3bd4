/*
 * Describes one memory slot; Size reads "Empty" until set, and Slot numbers from one, so DeviceId
 * 0 shows "Slot #1".
 */
namespace SystemHWMonitor.DevicesInfo {
    public class MemmoryBlank {

        public MemmoryBlank() {
            Size = "Empty";
        }

        public string Slot
        {
            get { return string.Format("Slot #{0}", DeviceId + 1); }
            
        }

        public string Size { get; set; }
        public int DeviceId { get; set; }
    }
}
