/*
 * Gathers hardware details through WMI queries and packs them into plain result objects:
 * mainboard, BIOS, memory slots and video adapter in one object, physical drives keyed by their
 * Index, IP-enabled network adapters, and the processor. Each public method builds its own
 * searchers and needs no prior call, and the private helpers only fill or return values for them.
 * The drive method first maps disk numbers to logical disk names and free space, then creates one
 * HDD per drive, and only then adds SMART status, attribute values and thresholds from the
 * root\wmi namespace by matching each row to a drive. The mainboard, drive and processor methods
 * swallow exceptions and return whatever was filled before the failure, while the network method
 * lets them reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Management;

namespace SystemHWMonitor.DevicesInfo {
    /// <summary>
    /// All members are static and keep no state between calls, so each call runs its queries
    /// afresh.
    /// </summary>
    public class DeviceManager {
        /// <summary>
        /// Runs four queries in order into one DefaultMainBoard; an exception in any section, such
        /// as a null property being turned into text, ends the whole method, so later sections keep
        /// their defaults while earlier ones stay filled.
        /// </summary>
        public static DefaultMainBoard GetMotherBoardInfo() {
            DefaultMainBoard result = new DefaultMainBoard();
            try {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
                foreach (ManagementBaseObject queryObj in searcher.Get())
                {
                    
                    // With several baseboard rows, each overwrites these fields, so the last row
                    // wins.
                    result.Manufacturer = queryObj["Manufacturer"].ToString().Trim();
                    result.Model = queryObj["Product"].ToString().Trim();
                    result.SerialNumber = queryObj["SerialNumber"].ToString().Trim();
                    result.Version = queryObj["Version"].ToString().Trim();

                }

                searcher = new ManagementObjectSearcher("SELECT * FROM Win32_BIOS");

                foreach (ManagementBaseObject queryObj in searcher.Get())
                {
                    result.BIOSManufacturer = queryObj["Manufacturer"].ToString().Trim();
                    string releaseDateStr = queryObj["ReleaseDate"].ToString();
                    // ReleaseDate is a WMI datetime string; when longer than 8 characters its
                    // first 8 are taken as the yyyyMMdd part, otherwise the date is taken from the
                    // Caption text between "Date: " and the next space.
                    releaseDateStr = releaseDateStr.Length > 8 ? releaseDateStr.Substring(0, 8) : ExtractSubstring(queryObj["Caption"].ToString(), "Date: ", " ");
                    try {
                        // A parsed date is rewritten as yyyy/MM/dd; if parsing fails the Caption
                        // text is used unparsed, which is empty when Caption has no "Date: ".
                        var releaseDate = DateTime.ParseExact(releaseDateStr, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None);
                        releaseDateStr = releaseDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
                    }
                    catch {
                        releaseDateStr = ExtractSubstring(queryObj["Caption"].ToString(), "Date: ", " ");
                    }
                    result.BIOSDate = releaseDateStr;
                    result.BIOSVersion = queryObj["SMBIOSBIOSVersion"].ToString().Trim();

                }

                searcher = new ManagementObjectSearcher("SELECT * FROM Win32_MemoryDevice");

                foreach (ManagementBaseObject queryObj in searcher.Get())
                {
                    MemmoryBlank memmory = new MemmoryBlank();
                    // Every memory device row counts as a slot, including one whose size is not
                    // positive and so keeps the "Empty" default.
                    result.MemorySlotsCount += 1;
                    // A DeviceID such as "Memory Device 0" yields "0"; a non-numeric rest makes
                    // Convert.ToInt32 throw, which ends the method through the outer catch.
                    string deviceIdStr = ExtractSubstring(queryObj["DeviceID"].ToString(), "Memory Device ");
                    memmory.DeviceId = Convert.ToInt32(deviceIdStr);
                    double starting = Convert.ToDouble(queryObj["StartingAddress"].ToString());
                    double ending = Convert.ToDouble(queryObj["EndingAddress"].ToString());
                    double size = ending - starting;
                    // The unit is chosen by the digit count of the address span: 4194304 has 7
                    // characters and becomes 4194304/1024 = "4,096.00 Mb", while 16777216 has 8
                    // and becomes 16777216/1048576 = "16.00 Gb"; separators follow the current
                    // culture.
                    if (size > 0) memmory.Size = size.ToString(CultureInfo.InvariantCulture).Length > 7 ? string.Format("{0:N2} Gb", size/1048576) : string.Format("{0:N2} Mb", size/1024);
                    result.MemmoryBlanks.Add(memmory);
                }


                searcher = new ManagementObjectSearcher("SELECT * FROM Win32_VideoController");
                foreach (ManagementBaseObject queryObj in searcher.Get())
                {

                    // Each video controller row overwrites these fields, so only the last one is
                    // kept.
                    result.VideoDevice = queryObj["Caption"].ToString().Trim();
                    result.VideoManufacturer = queryObj["AdapterCompatibility"].ToString();
                    // Resolution values are formatted as they come, so a missing value leaves that
                    // side of the " x " empty.
                    result.VideoResolution = string.Format("{0} x {1}", queryObj["CurrentHorizontalResolution"], queryObj["CurrentVerticalResolution"]);
                    result.VideoDriverVersion = queryObj["DriverVersion"].ToString();
                    string dDate = queryObj["DriverDate"].ToString();
                    // Only the leading yyyyMMdd part of the driver date is parsed; anything
                    // unparsable is shown as "Can't read data".
                    if (dDate.Length > 8) dDate = dDate.Substring(0, 8);
                    try
                    {
                        var releaseDate = DateTime.ParseExact(dDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None);
                        dDate = releaseDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        dDate = "Can't read data";
                    }
                    result.VideoDriverDate = dDate;
                    string vRam = queryObj["AdapterRAM"].ToString();
                    // AdapterRAM in bytes with more than 9 digits is shown in Gb with two
                    // decimals, e.g. 4293918720 / 1073741824 gives "4.00 Gb"; otherwise in whole
                    // Mb, e.g. 536870912 / 1048576 gives "512 Mb".
                    result.VideoRam = vRam.Length>9 ? string.Format("{0:N2} Gb",Convert.ToDouble(vRam)/1073741824) : string.Format("{0:N0} Mb", Convert.ToDouble(vRam)/1048576);
                }
            }
            catch { }
            
            return result;
        }
        /// <summary>
        /// Builds one HDD per physical drive, keyed by its Index, in five query passes whose order
        /// matters: the logical-disk mapping and free space are needed when drives are created, and
        /// the SMART passes look drives up in the finished dictionary. Any exception outside the
        /// per-row catches returns the dictionary as filled so far.
        /// </summary>
        public static Dictionary<int,HDD> GetDrivesInfo() {
            var result = new Dictionary<int, HDD>();
            try {
                ManagementObjectSearcher partitionalSearcher = new ManagementObjectSearcher(
                                    "SELECT * FROM Win32_LogicalDiskToPartition");

                
                // Maps a disk number as text to a comma-separated list of its logical disk names,
                // e.g. "0" to "C:, D:".
                var partitionals = new Dictionary<string,string>();
                foreach (ManagementBaseObject queryObj in partitionalSearcher.Get()) {
                    // Antecedent text such as "Disk #0, Partition #1" yields "0"; Dependent text
                    // yields the quoted DeviceID, such as "C:".
                    string diskN = ExtractSubstring(queryObj["Antecedent"].ToString().Trim(), "Disk #", ",");
                    string logDisk = ExtractSubstring(queryObj["Dependent"].ToString().Trim(), ".DeviceID=\"", "\"");

                    if (partitionals.ContainsKey(diskN)) {
                        partitionals[diskN] += String.Format(", {0}", logDisk);
                    } else {
                        partitionals.Add(diskN, logDisk);
                    }
                }


                ManagementObjectSearcher searcher =
                    new ManagementObjectSearcher("SELECT * FROM Win32_LogicalDisk");
                var logicalDisks = new List<LogicalDisk>();
                foreach (ManagementBaseObject queryObj in searcher.Get()) {
                    string description = queryObj["Description"].ToString().Trim();
                    // Only local fixed and removable disks are kept, so other logical disk kinds
                    // never add to a drive's free space.
                    if (description.IndexOf("Local Fixed Disk", StringComparison.OrdinalIgnoreCase) < 0 && description.IndexOf("Removable Disk", StringComparison.OrdinalIgnoreCase) < 0) continue;
                    var logDisk = new LogicalDisk();
                    logDisk.Description = description;
                    logDisk.Name = queryObj["Caption"].ToString().Trim();
                    // A removable disk without media has no free space value; it stays null and
                    // counts as 0.
                    string freeSpace = queryObj["FreeSpace"]?.ToString().Trim();
                    logDisk.FreeSpace = freeSpace;
                    logicalDisks.Add(logDisk);
                   
                }

                searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
                int i = 0;
                
                foreach (ManagementObject mo in searcher.Get()) {
                    var hdd = new HDD();
                    hdd.Model = mo["Model"].ToString().Trim();
                    hdd.Type = mo["InterfaceType"].ToString().Trim();
                    try {
                        // A missing PNPDeviceID leaves the field unset instead of dropping the
                        // drive; the field is later used to match SMART rows.
                        hdd.PNPDeviceId = mo["PNPDeviceID"].ToString().Trim();
                    }
                    catch { }
                    
                    try {
                    hdd.Firmware = mo["FirmwareRevision"].ToString().Trim();
                    } catch {hdd.Firmware = "No data";}


                    try {
                    hdd.Serial = mo["SerialNumber"].ToString().Trim();
                    } catch {hdd.Serial = "No data";}

                    // A drive without media has no size and counts as 0.
                    double size = Convert.ToDouble(mo["Size"]);
                    // Size is shown in decimal gigabytes with one decimal, e.g. 500107862016 bytes
                    // gives "500.1 Gb".
                    hdd.Size = string.Format("{0:N1} Gb", (size / 1000000000));
                    int index = Convert.ToInt32(mo["Index"].ToString().Trim());
                    hdd.Index = index;
                    // The dictionary key is the Index as text, matching the number taken from the
                    // "Disk #" text.
                    if (partitionals.ContainsKey(index.ToString())) {
                        hdd.LogicalDisks = partitionals[index.ToString()];
                        string[] logDiscs = partitionals[index.ToString()].Split(new[] {", "}, StringSplitOptions.RemoveEmptyEntries);
                        for (int j = 0; j < logDiscs.Length; j++) {
                            // Logical disk names are compared ignoring case after trimming, and
                            // each found disk's free space is parsed and added to FrSp, so a drive
                            // holding C: and D: sums both.
                            LogicalDisk x = logicalDisks.Find(logDisk => logDisk.Name.ToLower().Trim() == logDiscs[j].ToLower().Trim());
                            if (x != null) hdd.FrSp += Convert.ToDouble(x.FreeSpace);
                        }
                    }
                    
                    // Add throws on a duplicate Index, which ends the remaining passes through the
                    // outer catch.
                    result.Add(index,hdd);
                }

                searcher = new ManagementObjectSearcher("Select * from Win32_DiskDrive");
                // The searcher is pointed at the root\wmi namespace and its query replaced, and
                // the same searcher then serves the status, data and threshold passes.
                searcher.Scope = new ManagementScope("\\root\\wmi");
                searcher.Query = new ObjectQuery("Select * from MSStorageDriver_FailurePredictStatus");
                i = 0;

                // Each status row is matched to a drive in three tries: by PNPDeviceId contained
                // in InstanceName ignoring case, then by Model with spaces turned to underscores
                // (case-sensitive), and last by position, where the i-th unmatched row goes to the
                // drive keyed i.
                foreach (ManagementObject mo in searcher.Get()) {
                    try {
   
                        string driveName = mo.Properties["InstanceName"].Value.ToString();
                        if (!string.IsNullOrEmpty(driveName)) {
                            // FirstOrDefault on a dictionary gives a pair with a null Value when
                            // nothing matches, which the null check below tests.
                            var d = result.FirstOrDefault(x => driveName.IndexOf(x.Value.PNPDeviceId, StringComparison.OrdinalIgnoreCase) >= 0);
                            if (d.Value != null) {
                                // IsOK is the inverse of PredictFailure; continue skips the
                                // positional fallback and leaves i unchanged.
                                d.Value.IsOK = !(bool) mo.Properties["PredictFailure"].Value;
                                continue;
                            }
                        }
                    } catch{}
                    try {
                        string driveName = mo.Properties["InstanceName"].Value.ToString();
                        if (!string.IsNullOrEmpty(driveName)) {
                            var d = result.FirstOrDefault(x => driveName.IndexOf(x.Value.Model.Replace(' ', '_')) >= 0);
                            if (d.Value != null) {
                                d.Value.IsOK = !(bool) mo.Properties["PredictFailure"].Value;
                                continue;
                            }
                        }
                    }
                    catch (Exception){}
                    // Positional fallback: a missing key i throws KeyNotFoundException, which ends
                    // all remaining passes through the outer catch.
                    result[i].IsOK = !(bool) mo.Properties["PredictFailure"].Value;
                    i++;
                }

                searcher.Query = new ObjectQuery("Select * from MSStorageDriver_FailurePredictData");
                i = 0;
                foreach (ManagementObject mo in searcher.Get())
                {
                    // i is saved so a failed lookup restores it; a match moves i to that drive's
                    // Index, and the increment after the row continues counting from there, e.g. a
                    // row matched to Index 2 makes the next unmatched row use 3.
                    int currentI = i;
                    try {
                        string driveName = mo.Properties["InstanceName"].Value.ToString();
                        if (!string.IsNullOrEmpty(driveName)) {
                            var d = result.FirstOrDefault(x => driveName.IndexOf(x.Value.PNPDeviceId, StringComparison.OrdinalIgnoreCase) >= 0);
                            if (d.Value != null) i = d.Value.Index;
                        }
                    }
                    catch { i = currentI;}
                    // VendorSpecific is read as 30 entries 12 bytes wide, entry j starting at j*12
                    // + 2: id at its first byte, flags at its third, current and worst values at
                    // its fourth and fifth, and a 4-byte integer from its sixth, read in the
                    // machine's byte order.
                    var bytes = (byte[])mo.Properties["VendorSpecific"].Value;
                    for (int j = 0; j < 30; j++) {
                       
                        // Any exception in one entry, such as an index past the array's end or a
                        // failed attribute lookup, skips only that entry.
                        try {
                            int id = bytes[j*12 + 2];
                            int flags = bytes[j*12 + 4];
                            bool failureImminent = (flags & 0x1) == 0x1;

                            int value = bytes[j*12 + 5];
                            int worst = bytes[j*12 + 6];
                            int vendordata = BitConverter.ToInt32(bytes, j*12 + 7);
                            // Id 0 marks an unused entry and is skipped.
                            if (id == 0) continue;
                            var smartInfo = result[i].Attributes[id];
                            // The power-on value is found by the attribute's name text and copied
                            // as the raw 4-byte integer.
                            if (smartInfo.Attribute.IndexOf("Power-on hours count", StringComparison.OrdinalIgnoreCase) >= 0) {
                                result[i].PowerOnHours = vendordata.ToString();
                            }
                            smartInfo.Current = value;
                            smartInfo.Worst = worst;
                            smartInfo.Data = vendordata;
                            // Bit 0 of the flags byte set gives "Bad", clear gives "Ok".
                            if (!failureImminent)
                                smartInfo.IsOK = "Ok";
                            else
                                smartInfo.IsOK = "Bad";
                        } catch { }
                    }
                    i++;
                }
                // Threshold rows use the same matching and entry layout, with the threshold in the
                // byte after the id.
                searcher.Query = new ObjectQuery("Select * from MSStorageDriver_FailurePredictThresholds");
                i = 0;
                foreach (ManagementObject mo in searcher.Get()) {
                    int currentI = i;
                    try {
                        string driveName = mo.Properties["InstanceName"].Value.ToString();
                        if (!string.IsNullOrEmpty(driveName)) {
                            var d = result.FirstOrDefault(x => driveName.IndexOf(x.Value.PNPDeviceId, StringComparison.OrdinalIgnoreCase) >= 0);
                            if (d.Value != null) i = d.Value.Index;
                        }
                    }
                    catch { i = currentI; }
                    var bytes = (byte[]) mo.Properties["VendorSpecific"].Value;
                    for (int j = 0; j < 30; j++) {
                        try {
                            int id = bytes[j*12 + 2];
                            int threshold = bytes[j*12 + 3];
                            if (id == 0) continue;
                            var smartInfo = result[i].Attributes[id];
                            smartInfo.Threshold = threshold;
                          
                        } catch { }
                    }
                    i++;
                }
                
                
                return result;
            }
            catch {
                // Drives added before the exception stay in the result, possibly without SMART
                // data.
                return result;
            }
        }

        public static ObservableCollection<NetworkData> GetNetworkInformation()
        {
            ObservableCollection<NetworkData> result = new ObservableCollection<NetworkData>();
            int i;
            ManagementObjectCollection moc =
                new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = TRUE").Get();
            // Positions in this array are tied to the i values below; reordering it changes which
            // property fills which field.
            string[] query = { "IPSubnet", "IPAddress", "DNSServerSearchOrder", "DefaultIPGateway", "DHCPServer", "DHCPLeaseObtained", "DHCPLeaseExpires", "DHCPEnabled", "DNSHostName", "MACAddress", "Description" };
            // The domain is read once and shared by every adapter's entry.
            string domain = Win32ClassInfo.GetClassProperty("Win32_ComputerSystem", "Domain");

            foreach (ManagementObject adapterConfig in moc)
            {
                NetworkData networkSummaryInfo = new NetworkData();
                i = 0;
                if (adapterConfig[query[i]] != null)
                {
                    // Array properties keep only their first element.
                    string[] val = (string[])(adapterConfig[query[i]]);
                    networkSummaryInfo.IPSubnet = val[0];
                }

                i = 1;
                if (adapterConfig[query[i]] != null)
                {
                    string[] val = (string[])(adapterConfig[query[i]]);
                    if (val[0] == "0.0.0.0") {
                        continue;
                    }
                    networkSummaryInfo.IPAddress = val[0];
                }

                i = 2;
                if (adapterConfig[query[i]] != null)
                {
                    string[] val = (string[])(adapterConfig[query[i]]);
                    networkSummaryInfo.DnsServer = val[0];

                }
                i = 3;
                if (adapterConfig[query[i]] != null)
                {
                    string[] val = (string[])(adapterConfig[query[i]]);
                    networkSummaryInfo.DefaultGateway = val[0];
                }

                i = 4;
                if (adapterConfig[query[i]] != null)
                    networkSummaryInfo.DhcpServer = adapterConfig[query[i]].ToString();
                i = 5;
                if (adapterConfig[query[i]] != null)
                    networkSummaryInfo.DhcpLeaseObtained = ManagementDateTimeConverter.ToDateTime(adapterConfig[query[i]].ToString()).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                i = 6;
                if (adapterConfig[query[i]] != null)
                    networkSummaryInfo.DhcpLeaseExpires = ManagementDateTimeConverter.ToDateTime(adapterConfig[query[i]].ToString()).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                i = 7;
                if (adapterConfig[query[i]] != null)
                    networkSummaryInfo.DhcpEnabled = Convert.ToBoolean(adapterConfig[query[i]]);
                i = 8;
                if (adapterConfig[query[i]] != null)
                    networkSummaryInfo.DnsHostName = adapterConfig[query[i]].ToString();
                i = 9;
                if (adapterConfig[query[i]] != null)
                    networkSummaryInfo.MacAddress = adapterConfig[query[i]].ToString();
                i = 10;
                if (adapterConfig[query[i]] != null)
                    networkSummaryInfo.AdaptorName = adapterConfig[query[i]].ToString();

                // The adapter's Index links this configuration row to its Win32_NetworkAdapter
                // row, whose NetConnectionID becomes the type text.
                networkSummaryInfo.AdaptorType = GetConnectionType(Convert.ToInt32(adapterConfig["Index"]));

                

                networkSummaryInfo.Domain = domain;
                result.Add(networkSummaryInfo);


            }
            
            return result;
        }

        /// <summary>
        /// Fills cache sizes first, then overwrites the other fields from each processor row, so
        /// with several processors the last one wins; an exception leaves the fields read so far.
        /// </summary>
        public static Processor GetCPUInfo() {
            var result = new Processor();
            try {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");
                RetrieveProcessorCacheInfo(result);
                foreach (ManagementBaseObject o in searcher.Get()) {
                    result.Manufacturer = o["Manufacturer"].ToString().Trim();
                    string architecture = "Not applicable";
                    try {
                        // Architecture codes outside the cases below, or an unreadable value, keep
                        // "Not applicable".
                        switch (Convert.ToInt32(o["Architecture"].ToString()))
                        {
                            case 0:
                                architecture = "x86";
                                break;
                            case 1:
                                architecture = "MIPS";
                                break;
                            case 2:
                                architecture = "Alpha";
                                break;
                            case 3:
                                architecture = "PowerPC";
                                break;
                            case 6:
                                architecture = "Intel Itanium";
                                break;
                            case 9:
                                architecture = "x64";
                                break;
                        }
                    } catch { }
                    result.Architecture = architecture;
                    result.Identifier = o["Caption"].ToString().Trim();
                    result.Specification = o["Name"].ToString().Trim();
                    result.Socket = o["SocketDesignation"].ToString().Trim();
                    result.NumberOfCores = Convert.ToInt32(o["NumberOfCores"].ToString().Trim());
                    result.NumberOfLogicalProcessors = Convert.ToInt32(o["NumberOfLogicalProcessors"].ToString().Trim());
                    result.CurrentClockSpeed = o["CurrentClockSpeed"].ToString().Trim()+" MHz";
                    // CurrentVoltage is taken in tenths of a volt, e.g. 10 gives "1 Volts".
                    result.CurrentVoltage = string.Format("{0} Volts", Convert.ToInt32(o["CurrentVoltage"].ToString().Trim())*0.1);
                    result.BusSpeed = o["ExtClock"].ToString().Trim()+" MHz";
                    result.Family = o["Family"].ToString().Trim();
                    
                }
            }
            catch { }
            return result;
        }


        /// <summary>
        /// Sets each cache level's size text from rows with a positive InstalledSize whose Purpose
        /// contains "L1", "L2" or "L3"; a later row of the same level overwrites an earlier one,
        /// and a level with no row keeps the Processor default.
        /// </summary>
        private static void RetrieveProcessorCacheInfo(Processor cpu) {
            ManagementObjectCollection mosCache = new ManagementObjectSearcher("SELECT * FROM Win32_CacheMemory Where InstalledSize > 0").Get();

            foreach (ManagementObject moCache in mosCache) {
                if (moCache["Purpose"] != null && moCache["Purpose"].ToString().Contains("L1")) {
                    cpu.L1CacheSize = moCache["InstalledSize"] + " KBytes";
                }
                if (moCache["Purpose"] != null && moCache["Purpose"].ToString().Contains("L2")) {
                    cpu.L2CacheSize = moCache["InstalledSize"] + " KBytes";
                }
                if (moCache["Purpose"] != null && moCache["Purpose"].ToString().Contains("L3")) {
                    cpu.L3CacheSize = moCache["InstalledSize"] + " KBytes";
                }
            }
        }

        /// <summary>
        /// Returns the NetConnectionID of the adapter with this Index, or the default text when no
        /// row matches or its NetConnectionID is null.
        /// </summary>
        private static string GetConnectionType(int index) {
            
           // The integer index is appended to the WHERE clause, so the query text only ever ends
           // in a number.
           const string querystr = "SELECT * FROM Win32_NetworkAdapter WHERE Index = " ;
            var query = new
                ManagementObjectSearcher(querystr + index);

            ManagementObjectCollection queryCollection =
                query.Get();
            string result = "No information available";
            // If several rows match, the last non-null NetConnectionID wins.
            foreach (ManagementObject moNetworkAdapter in queryCollection) {
                if (moNetworkAdapter["NetConnectionID"] != null)
                    result = moNetworkAdapter["NetConnectionID"].ToString();
            }
            return result;
        }


        /// <summary>
        /// Get substring from given position to end string template
        /// </summary>
        /// <param name="source">Source string</param>
        /// <param name="startTemplate">Template what define start position</param>
        /// <param name="stringEndTemplate">Template what define end position</param>
        /// <param name="includeFirst">If True result will include template</param>
        /// <returns>Substring</returns>
        public static string ExtractSubstring(string source, string startTemplate, string stringEndTemplate = null, bool includeFirst = false)
        {
            int endPos = -1;
            // Trace: source "Disk #1, Partition #0", start "Disk #", end ",": startPos 0 + 6 = 6,
            // endPos 7, result "1". A null or unfound end template takes the rest of the string,
            // and a missing start returns "".
            int startPos = source.IndexOf(startTemplate, 0, StringComparison.Ordinal);
            if (startPos == -1)
                return "";
            if (!includeFirst)
                startPos += startTemplate.Length;
            // The end search starts after the start template, so end text inside the template
            // itself is not matched.
            if (stringEndTemplate!=null)
                endPos = source.IndexOf(stringEndTemplate, startPos, StringComparison.Ordinal);
            if (endPos == -1)
                endPos = source.Length;
            try
            {
                return source.Substring(startPos, endPos - startPos).Trim();
            }
            catch
            {
                return "";
            }
        }
    }
}
