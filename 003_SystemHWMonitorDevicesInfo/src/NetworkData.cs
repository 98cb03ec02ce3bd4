/*
 * Carries one network adapter's settings for display; fields DeviceManager leaves unset show "Not
 * applicable", while IPAddress, IPSubnet and Domain start null and DhcpEnabled starts false.
 */
namespace SystemHWMonitor.DevicesInfo {
    public class NetworkData {
        public string IPAddress { get; set; }
        public string IPSubnet { get; set; }
       
        public string DefaultGateway { get; set; }
        public string DnsServer { get; set; }
        public bool DhcpEnabled { get; set; }
        public string DhcpServer { get; set; }
        
        public string DnsHostName { get; set; }
        public string MacAddress { get; set; }

        public string AdaptorName { get; set; }

        public string DhcpLeaseObtained { get; set; }
        public string DhcpLeaseExpires { get; set; }
        public string AdaptorType { get; set; }
        public string Domain { get; set; }
        /// <summary>
        /// DeviceManager assigns most fields only when WMI returns a value, so these defaults are
        /// what appears for absent properties.
        /// </summary>
        public NetworkData() {
            DefaultGateway = "Not applicable";
            DnsServer = "Not applicable";
            DhcpEnabled = false;
            DhcpServer = "Not applicable";
            
            DnsHostName = "Not applicable";
            MacAddress = "Not applicable";
            AdaptorName = "Not applicable";
            DhcpLeaseObtained = "Not applicable";
            DhcpLeaseExpires = "Not applicable";
            AdaptorType = "Not applicable";
        }
    }
}
