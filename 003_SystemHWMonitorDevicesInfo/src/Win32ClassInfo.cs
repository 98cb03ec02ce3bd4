using System;
using System.Management;

namespace SystemHWMonitor.DevicesInfo {
    public class Win32ClassInfo {
        /// <summary>
        /// The value of one property of the class's first instance, as a string; empty when the
        /// class has no instance or the value is null.
        /// </summary>
        public static string GetClassProperty(string className, string propertyName) {
            var searcher = new ManagementObjectSearcher(string.Format("SELECT {0} FROM {1}", propertyName, className));
            foreach (ManagementBaseObject queryObj in searcher.Get()) {
                return Convert.ToString(queryObj[propertyName]);
            }
            return string.Empty;
        }
    }
}
