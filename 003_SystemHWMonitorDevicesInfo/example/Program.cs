/*
 * Calls the four DeviceManager readers in turn and writes each result to the console with
 * composite format strings, one section per report. The sections share no state, so their order
 * matters only for the printout. Drives come from a dictionary whose values are printed in its own
 * enumeration order, and each drive's SMART rows are filtered to the attributes that hold a
 * reading.
 */
using System;
using SystemHWMonitor.DevicesInfo;

namespace Example
{
    /// <summary>
    /// Prints the board, CPU, drives and network reports that DeviceManager reads through WMI.
    /// </summary>
    internal class Program
    {
        private static void Main()
        {
            DefaultMainBoard board = DeviceManager.GetMotherBoardInfo();
            Console.WriteLine("Board: {0} {1}, serial {2}, version {3}", board.Manufacturer, board.Model, board.SerialNumber, board.Version);
            Console.WriteLine("BIOS: {0}, {1}, version {2}", board.BIOSManufacturer, board.BIOSDate, board.BIOSVersion);
            Console.WriteLine("Memory slots: {0}", board.MemorySlotsCount);
            // MemmoryBlanks starts as an empty list in the DefaultMainBoard constructor, so a
            // board with no modules added prints the slot count and no slot lines.
            foreach (MemmoryBlank blank in board.MemmoryBlanks)
                Console.WriteLine("  {0}: {1}", blank.Slot, blank.Size);
            Console.WriteLine("Video: {0} by {1}, {2}, driver {3} of {4}, RAM {5}", board.VideoDevice, board.VideoManufacturer,
                board.VideoResolution, board.VideoDriverVersion, board.VideoDriverDate, board.VideoRam);

            Processor cpu = DeviceManager.GetCPUInfo();
            Console.WriteLine("CPU: {0} {1} ({2}, {3}), family {4}", cpu.Manufacturer, cpu.Specification, cpu.Identifier, cpu.Architecture, cpu.Family);
            Console.WriteLine("  socket {0}, {1} cores, {2} logical processors, {3}, {4}, bus {5}", cpu.Socket, cpu.NumberOfCores,
                cpu.NumberOfLogicalProcessors, cpu.CurrentClockSpeed, cpu.CurrentVoltage, cpu.BusSpeed);
            Console.WriteLine("  cache L1 {0}, L2 {1}, L3 {2}", cpu.L1CacheSize, cpu.L2CacheSize, cpu.L3CacheSize);

            // Only the values are used. The tests show integer keys such as 0 and 1, and no sort
            // is applied here.
            foreach (HDD drive in DeviceManager.GetDrivesInfo().Values)
            {
                Console.WriteLine("Drive {0}: {1} ({2}), serial {3}, firmware {4}, {5}", drive.Index, drive.Model, drive.Type,
                    drive.Serial, drive.Firmware, drive.Size);
                Console.WriteLine("  logical disks {0}, free {1} bytes, SMART {2}, power-on hours {3}", drive.LogicalDisks, drive.FrSp,
                    drive.IsOK ? "OK" : "failure predicted", drive.PowerOnHours);
                // Every drive carries the 30 ids that the HDD constructor adds, most of them
                // without readings, so HasData keeps the listing to the attributes that were
                // filled in.
                foreach (var attribute in drive.Attributes)
                {
                    SmartInfo smart = attribute.Value;
                    if (smart.HasData)
                        Console.WriteLine("  {0,3} {1}: current {2}, worst {3}, data {4}, threshold {5}, {6}", attribute.Key,
                            smart.Attribute, smart.Current, smart.Worst, smart.Data, smart.Threshold, smart.IsOK);
                }
            }

            foreach (NetworkData network in DeviceManager.GetNetworkInformation())
            {
                Console.WriteLine("Network: {0} ({1}), {2}", network.AdaptorType, network.AdaptorName, network.MacAddress);
                Console.WriteLine("  IP {0}/{1}, gateway {2}, DNS {3}, host {4}, domain {5}", network.IPAddress, network.IPSubnet,
                    network.DefaultGateway, network.DnsServer, network.DnsHostName, network.Domain);
                Console.WriteLine("  DHCP {0}, server {1}, lease {2} to {3}", network.DhcpEnabled, network.DhcpServer,
                    network.DhcpLeaseObtained, network.DhcpLeaseExpires);
            }
        }
    }
}
