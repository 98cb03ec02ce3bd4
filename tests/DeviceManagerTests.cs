/*
 * Tests DeviceManager's board, CPU, drive and network reports against the XML instance files in
 * stubs/wmi and tests/wmi, and unit-tests the rules in Processor, ExtractSubstring, SensorsData
 * and SmartInfo. xUnit builds a new class instance for each test, so the constructor resets the
 * culture and WMI_DATA before every test. Tests that switch to tests/wmi therefore cannot leak
 * that choice into the next test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using SystemHWMonitor.DevicesInfo;
using Xunit;

namespace Tests
{
    // WMI_DATA is process-wide, so every test that sets it runs in this one collection.
    [Collection("WMI_DATA")]
    public class DeviceManagerTests
    {
        public DeviceManagerTests()
        {
            // Fixes the culture so that any culture-dependent formatting gives the separators the
            // asserts spell out, such as the comma and dot in "8,192.00 Mb".
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            UseWmiData("stubs", "wmi");
        }

        private static void UseWmiData(params string[] folder)
        {
            // Joins the parts under the repository root, so ("stubs", "wmi") gives
            // <Root>/stubs/wmi.
            Environment.SetEnvironmentVariable("WMI_DATA", Path.Combine(new[] { Repo.Root }.Concat(folder).ToArray()));
        }

        [Fact]
        public void MotherBoardReport()
        {
            DefaultMainBoard board = DeviceManager.GetMotherBoardInfo();

            Assert.Equal("Example Boards Inc.", board.Manufacturer);
            Assert.Equal("EX-Z690 PRO", board.Model);
            Assert.Equal("EXB0123456789", board.SerialNumber);
            Assert.Equal("Rev 1.02", board.Version);
            Assert.Equal("Example BIOS Co.", board.BIOSManufacturer);
            Assert.Equal("2023/09/15", board.BIOSDate);
            Assert.Equal("2.10.1234", board.BIOSVersion);
            Assert.Equal(2, board.MemorySlotsCount);
            // The two modules are reported in different units, 16.00 Gb and 8,192.00 Mb, so the
            // size text is pinned exactly as formatted.
            Assert.Equal(new[] { "Slot #1: 16.00 Gb", "Slot #2: 8,192.00 Mb" }, board.MemmoryBlanks.Select(m => m.Slot + ": " + m.Size));
            Assert.Equal("Example Graphics 770", board.VideoDevice);
            Assert.Equal("Example Graphics Corp.", board.VideoManufacturer);
            Assert.Equal("1920 x 1080", board.VideoResolution);
            Assert.Equal("31.0.101.4502", board.VideoDriverVersion);
            Assert.Equal("2024/01/10", board.VideoDriverDate);
            Assert.Equal("2.00 Gb", board.VideoRam);
        }

        [Fact]
        public void DrivesReport()
        {
            var drives = DeviceManager.GetDrivesInfo();

            // The keys are sorted before comparing, so the test does not depend on the
            // dictionary's enumeration order.
            Assert.Equal(new[] { 0, 1 }, drives.Keys.OrderBy(k => k));
            HDD ssd = drives[0], hdd = drives[1];
            Assert.Equal("EXAMPLE SSD 500GB", ssd.Model);
            Assert.Equal("IDE", ssd.Type);
            Assert.Equal("S0EX123456A", ssd.Serial);
            Assert.Equal("3B6Q", ssd.Firmware);
            Assert.Equal("500.1 Gb", ssd.Size);
            Assert.Equal("C:, D:", ssd.LogicalDisks);
            // 200000000000 bytes is 2e11, compared exactly as a double.
            Assert.Equal(200000000000d, ssd.FrSp);
            Assert.Equal("E:", hdd.LogicalDisks);
            // The SMART rows come in the other order from the drives: they are matched by PNP id.
            Assert.True(ssd.IsOK);
            Assert.False(hdd.IsOK);
            Assert.Equal("1234", ssd.PowerOnHours);
            Assert.Equal("20000", hdd.PowerOnHours);
            SmartInfo reallocated = hdd.Attributes[5];
            // SmartInfo.IsOK is text ("Bad" or "Ok"), unlike the bool HDD.IsOK.
            Assert.Equal(new object[] { 90, 90, 8, 36, "Bad" },
                new object[] { reallocated.Current, reallocated.Worst, reallocated.Data, reallocated.Threshold, reallocated.IsOK });
            SmartInfo temperature = ssd.Attributes[194];
            Assert.Equal(new object[] { 64, 55, 36, 0, "Ok" },
                new object[] { temperature.Current, temperature.Worst, temperature.Data, temperature.Threshold, temperature.IsOK });
            Assert.Equal(10, ssd.Attributes[5].Threshold);
            // HasData turns true once any reading is set (see the SmartInfo test below), so
            // attribute 5, which has only its threshold of 10 checked here, counts among these
            // three.
            Assert.Equal(3, ssd.Attributes.Values.Count(a => a.HasData));
        }

        [Fact]
        public void NetworkReport()
        {
            var adapters = DeviceManager.GetNetworkInformation();

            Assert.Equal(2, adapters.Count);
            NetworkData wired = adapters[0], wireless = adapters[1];
            Assert.Equal("192.168.1.23", wired.IPAddress);
            Assert.Equal("255.255.255.0", wired.IPSubnet);
            Assert.Equal("192.168.1.1", wired.DefaultGateway);
            Assert.Equal("192.168.1.1", wired.DnsServer);
            Assert.True(wired.DhcpEnabled);
            Assert.Equal("192.168.1.1", wired.DhcpServer);
            // Lease times come back as dates only, in yyyy-MM-dd form.
            Assert.Equal("2026-12-01", wired.DhcpLeaseObtained);
            Assert.Equal("2026-12-08", wired.DhcpLeaseExpires);
            Assert.Equal("EXAMPLE-PC", wired.DnsHostName);
            Assert.Equal("00:1A:2B:3C:4D:5E", wired.MacAddress);
            Assert.Equal("Example Ethernet Controller", wired.AdaptorName);
            Assert.Equal("Ethernet", wired.AdaptorType);
            Assert.Equal("example.local", wired.Domain);
            Assert.Equal("10.0.0.5", wireless.IPAddress);
            // The second adapter gets this text in place of a lease date.
            Assert.Equal("Not applicable", wireless.DhcpLeaseObtained);
            Assert.Equal("Wi-Fi", wireless.AdaptorType);
        }

        [Fact]
        public void AdapterAtZeroAddressIsSkippedAlone()
        {
            // Switches to the tests/wmi data for this test only; the constructor restores
            // stubs/wmi for the next test.
            UseWmiData("tests", "wmi");

            var adapters = DeviceManager.GetNetworkInformation();
            // Exactly these two addresses must come back, in this order.
            Assert.Equal(new[] { "172.16.0.9", "172.16.0.10" }, adapters.Select(a => a.IPAddress));
            Assert.Equal("Ethernet 2", adapters[0].AdaptorType);
            Assert.Equal("WORKGROUP", adapters[0].Domain);
            // The last adapter has no connection name and keeps the default text.
            Assert.Equal("No information available", adapters[1].AdaptorType);
        }

        [Fact]
        public void DriveWithoutMediaIsListed()
        {
            UseWmiData("tests", "wmi");

            // Its logical disk has no free space value and the drive no size.
            HDD reader = Assert.Single(DeviceManager.GetDrivesInfo().Values);
            Assert.Equal("Example SD Card Reader", reader.Model);
            // With no size in the data, the size text is still formatted, as "0.0 Gb".
            Assert.Equal("0.0 Gb", reader.Size);
        }

        [Fact]
        public void CpuReport()
        {
            Processor cpu = DeviceManager.GetCPUInfo();

            Assert.Equal("GenuineIntel", cpu.Manufacturer);
            Assert.Equal("x64", cpu.Architecture);
            Assert.Equal("Example Xeon CPU @ 2.90GHz", cpu.Specification);
            Assert.Equal("CPU0", cpu.Socket);
            Assert.Equal(8, cpu.NumberOfCores);
            Assert.Equal(16, cpu.NumberOfLogicalProcessors);
            Assert.Equal("2900 MHz", cpu.CurrentClockSpeed);
            Assert.Equal("1.2 Volts", cpu.CurrentVoltage);
            Assert.Equal("100 MHz", cpu.BusSpeed);
            Assert.Equal("512 KBytes", cpu.L1CacheSize);
            Assert.Equal("8192 KBytes", cpu.L2CacheSize);
            // The L3 row with InstalledSize 0 that follows is left out by the query.
            Assert.Equal("22528 KBytes", cpu.L3CacheSize);
            // The family name carries the trademark sign, so the expected string must match it
            // character for character.
            Assert.Equal("Intel Xeon™", cpu.Family);
        }

        [Fact]
        public void BiosDateFallsBackToCaption()
        {
            UseWmiData("tests", "wmi");

            // With the stubs data the same field reads "2023/09/15"; this data set yields the
            // short form "05/23/19" instead.
            Assert.Equal("05/23/19", DeviceManager.GetMotherBoardInfo().BIOSDate);
        }
    }

    public class RulesTests
    {
        [Theory]
        [InlineData("178", "Pentium 4")]
        [InlineData("63", "Can't read data")]
        [InlineData("abc", "Can't read data")]
        public void ProcessorFamilyNamesCode(string code, string name)
        {
            // The Family setter turns a numeric code into a name: 178 gives "Pentium 4", while the
            // code 63 and the non-numeric "abc" both give "Can't read data".
            Assert.Equal(name, new Processor { Family = code }.Family);
        }

        [Fact]
        public void ExtractSubstringWithAndWithoutEndTemplate()
        {
            // Returns the text between the start and end templates ("Disk #0, Partition #1" gives
            // "0"), the rest of the text when no end template is given ("3"), and an empty string
            // when the start is not found.
            Assert.Equal("0", DeviceManager.ExtractSubstring("Disk #0, Partition #1", "Disk #", ","));
            Assert.Equal("3", DeviceManager.ExtractSubstring("Memory Device 3", "Memory Device "));
            Assert.Equal("", DeviceManager.ExtractSubstring("no date here", "Date: ", " "));
        }

        [Fact]
        public void SensorsDataRaisesOnlyOnRealChange()
        {
            var sensor = new SensorsData { SensorName = "CPU", SensorValue = "40" };
            var raised = new List<string>();
            sensor.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            // Setting the same value again, or a name equal to the current one, raises nothing, so
            // only the one real change is recorded.
            sensor.SensorValue = "41";
            sensor.SensorValue = "41";
            sensor.SensorName = "CPU";

            Assert.Equal(new[] { "SensorValue" }, raised);
        }

        [Fact]
        public void SmartInfoHasDataOnceAnyReadingIsSet()
        {
            // A new SmartInfo has only a name, and setting Threshold alone is enough to make
            // HasData true.
            var smart = new SmartInfo("Temperature");
            Assert.False(smart.HasData);
            smart.Threshold = 1;
            Assert.True(smart.HasData);
        }
    }
}
