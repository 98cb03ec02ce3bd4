/*
 * Holds one physical drive's report, with identity and size as text, free space as a number, a
 * SMART verdict and a table of SMART attributes. The constructor seeds that table with 30 ids,
 * each with a fresh SmartInfo that has only a name, so every HDD starts with the same keys but
 * owns its own readings. A reader then fills in the entries it finds, and HasData tells filled
 * entries from seeded ones.
 */
using System.Collections.Generic;

namespace SystemHWMonitor.DevicesInfo {
    public class HDD {
        public int Index { get; set; }
        public string Model { get; set; }
        public string Type { get; set; }
        public string PNPDeviceId { get; set; }
        public string Firmware { get; set; }
        public string Serial { get; set; }
        /// <summary>
        /// Text with its unit, such as "500.1 Gb" in the tests, or "0.0 Gb" for a reader without
        /// media.
        /// </summary>
        public string Size { get; set; }
        /// <summary>
        /// The logical drive names on this disk, such as "C:, D:".
        /// </summary>
        public string LogicalDisks { get; set; }
        /// <summary>
        /// Free bytes, summed over the logical disks.
        /// </summary>
        public double FrSp { get; set; }
        /// <summary>
        /// False for the drive the tests expect to fail SMART, which the example prints as "failure
        /// predicted".
        /// </summary>
        public bool IsOK { get; set; }
        /// <summary>
        /// Text rather than a number, such as "1234" in the tests.
        /// </summary>
        public string PowerOnHours { get; set; }
        /// <summary>
        /// Keyed by SMART attribute id. Only the ids listed here take readings and thresholds.
        /// </summary>
        public Dictionary<int, SmartInfo> Attributes { get; set; }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each id may appear only once below. Because
        /// the objects are created per instance, drives never share a SmartInfo.
        /// </summary>
        public HDD() {
            Attributes = new Dictionary<int, SmartInfo>();
            // The keys are written in hex, but callers index them as ints: 0x05 is 5 (reallocated
            // sectors) and 0xC2 is 194 (temperature), the keys that DrivesReport reads.
            Attributes.Add(0x01, new SmartInfo("Raw read error rate"));
            Attributes.Add(0x02, new SmartInfo("Throughput performance"));
            Attributes.Add(0x03, new SmartInfo("Spin-up time"));
            Attributes.Add(0x04, new SmartInfo("Start/Stop count"));
            Attributes.Add(0x05, new SmartInfo("Reallocated sectors count"));
            Attributes.Add(0x06, new SmartInfo("Read channel margin"));
            Attributes.Add(0x07, new SmartInfo("Seek error rate"));
            Attributes.Add(0x08, new SmartInfo("Seek time performance"));
            // GetDrivesInfo finds the power-on hours by this name.
            Attributes.Add(0x09, new SmartInfo("Power-on hours count"));
            Attributes.Add(0x0A, new SmartInfo("Spin-up retry count"));
            Attributes.Add(0x0B, new SmartInfo("Calibration retry count"));
            Attributes.Add(0x0C, new SmartInfo("Power cycle count"));
            Attributes.Add(0x0D, new SmartInfo("Soft read error rate"));
            Attributes.Add(0xB8, new SmartInfo("End-to-end error"));
            Attributes.Add(0xBB, new SmartInfo("Reported uncorrectable errors"));
            Attributes.Add(0xBC, new SmartInfo("Command timeout"));
            Attributes.Add(0xBD, new SmartInfo("High fly writes"));
            Attributes.Add(0xBE, new SmartInfo("Airflow temperature"));
            Attributes.Add(0xBF, new SmartInfo("G-sense error rate"));
            Attributes.Add(0xC0, new SmartInfo("Power-off retract count"));
            Attributes.Add(0xC1, new SmartInfo("Load/Unload cycle count"));
            Attributes.Add(0xC2, new SmartInfo("Temperature"));
            Attributes.Add(0xC3, new SmartInfo("Hardware ECC recovered"));
            Attributes.Add(0xC4, new SmartInfo("Reallocation event count"));
            Attributes.Add(0xC5, new SmartInfo("Current pending sector count"));
            Attributes.Add(0xC6, new SmartInfo("Uncorrectable sector count"));
            Attributes.Add(0xC7, new SmartInfo("UltraDMA CRC error count"));
            Attributes.Add(0xC8, new SmartInfo("Write error rate"));
            Attributes.Add(0xDC, new SmartInfo("Disk shift"));
            Attributes.Add(0xF0, new SmartInfo("Head flying hours"));
        }
    }
}
