// Stand-in for System.Management, the client of Windows Management Instrumentation (WMI), a
// Windows service that this machine lacks. It answers the WQL queries SystemHWMonitor sends
// (SELECT * or SELECT Prop, Prop FROM Class, with an optional WHERE Prop = or > value) from
// CIM-XML files, in the form that `wmic path CLASS get /format:rawxml` writes: the folder named
// by the environment variable WMI_DATA holds one file a namespace, cimv2.xml for root\cimv2 and
// wmi.xml for root\wmi. Only the members that SystemHWMonitor calls are here.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace System.Management
{
    public class ManagementScope
    {
        public ManagementScope(string path)
        {
            Path = path;
        }

        internal string Path { get; private set; }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string query)
        {
            QueryString = query;
        }

        internal string QueryString { get; private set; }
    }

    public class ManagementObjectSearcher
    {
        private static readonly Regex Wql = new Regex(
            @"^\s*SELECT\s+(?<select>\*|\w+(\s*,\s*\w+)*)\s+FROM\s+(?<class>\w+)" +
            @"(\s+WHERE\s+(?<property>\w+)\s*(?<op>=|>)\s*(?<value>'[^']*'|""[^""]*""|[\w.+-]+))?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);

        public ManagementObjectSearcher(string query)
        {
            Scope = new ManagementScope(@"root\cimv2");
            Query = new ObjectQuery(query);
        }

        public ManagementScope Scope { get; set; }
        public ObjectQuery Query { get; set; }

        /// <summary>
        /// Answers come from the XML files under WMI_DATA, which are read again on every call, and
        /// not from the WMI service. A query outside the pattern above throws ArgumentException
        /// here, whereas System.Management hands any WQL to WMI and reports an invalid query as a
        /// ManagementException.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            Match query = Wql.Match(Query.QueryString);
            if (!query.Success)
                throw new ArgumentException("Not a supported WQL query: " + Query.QueryString);
            string folder = Environment.GetEnvironmentVariable("WMI_DATA");
            if (string.IsNullOrEmpty(folder))
                throw new InvalidOperationException("WMI_DATA names no folder of WMI instances");
            // \root\wmi reads wmi.xml, root\cimv2 cimv2.xml.
            string space = Scope.Path.Substring(Scope.Path.LastIndexOf('\\') + 1).ToLowerInvariant();
            XDocument file = XDocument.Load(Path.Combine(folder, space + ".xml"));
            string[] selected = query.Groups["select"].Value.Split(',').Select(s => s.Trim()).ToArray();

            var found = new List<ManagementObject>();
            foreach (XElement instance in file.Descendants("INSTANCE"))
            {
                // Only instances whose class name matches exactly are returned. A real WMI query
                // over a base class also returns the instances of its derived classes.
                if (!string.Equals((string)instance.Attribute("CLASSNAME"), query.Groups["class"].Value, StringComparison.OrdinalIgnoreCase))
                    continue;
                List<PropertyData> properties = ReadProperties(instance);
                var candidate = new ManagementObject(properties);
                if (query.Groups["property"].Success
                    && !Matches(candidate[query.Groups["property"].Value], query.Groups["op"].Value, query.Groups["value"].Value))
                    continue;
                found.Add(selected[0] == "*" ? candidate
                    : new ManagementObject(properties.FindAll(p => selected.Contains(p.Name, StringComparer.OrdinalIgnoreCase))));
            }
            return new ManagementObjectCollection(found);
        }

        private static bool Matches(object actual, string op, string literal)
        {
            if (actual == null)
                return false;
            int order;
            if (literal[0] == '\'' || literal[0] == '"')
                order = string.Compare(actual.ToString(), literal.Substring(1, literal.Length - 2), StringComparison.OrdinalIgnoreCase);
            else if (actual is bool)
                order = ((bool)actual).CompareTo(bool.Parse(literal));
            else
                order = Convert.ToDecimal(actual, CultureInfo.InvariantCulture).CompareTo(decimal.Parse(literal, NumberStyles.Float, CultureInfo.InvariantCulture));
            return op == "=" ? order == 0 : order > 0;
        }

        // CIM types as WMI hands them to .NET; datetime stays a DMTF string.
        private static readonly Dictionary<string, Type> CimTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            { "string", typeof(string) }, { "datetime", typeof(string) }, { "char16", typeof(char) },
            { "boolean", typeof(bool) }, { "real32", typeof(float) }, { "real64", typeof(double) },
            { "uint8", typeof(byte) }, { "uint16", typeof(ushort) }, { "uint32", typeof(uint) }, { "uint64", typeof(ulong) },
            { "sint8", typeof(sbyte) }, { "sint16", typeof(short) }, { "sint32", typeof(int) }, { "sint64", typeof(long) },
        };

        private static List<PropertyData> ReadProperties(XElement instance)
        {
            var properties = new List<PropertyData>();
            foreach (XElement property in instance.Elements())
            {
                object value = null;
                switch (property.Name.LocalName)
                {
                    case "PROPERTY":
                        XElement single = property.Element("VALUE");
                        if (single != null)
                            value = Convert.ChangeType(single.Value, CimTypes[(string)property.Attribute("TYPE")], CultureInfo.InvariantCulture);
                        break;
                    case "PROPERTY.ARRAY":
                        XElement array = property.Element("VALUE.ARRAY");
                        if (array != null)
                        {
                            Type type = CimTypes[(string)property.Attribute("TYPE")];
                            XElement[] items = array.Elements("VALUE").ToArray();
                            Array values = Array.CreateInstance(type, items.Length);
                            for (int i = 0; i < items.Length; i++)
                                values.SetValue(Convert.ChangeType(items[i].Value, type, CultureInfo.InvariantCulture), i);
                            value = values;
                        }
                        break;
                    case "PROPERTY.REFERENCE":
                        XElement reference = property.Element("VALUE.REFERENCE");
                        if (reference != null)
                            value = ObjectPath(reference);
                        break;
                    default:
                        continue;
                }
                properties.Add(new PropertyData((string)property.Attribute("NAME"), value));
            }
            return properties;
        }

        // A reference reads as its object path: \\HOST\root\cimv2:Class.Key="value",Key2="value".
        private static string ObjectPath(XElement reference)
        {
            XElement name = reference.Descendants("INSTANCENAME").First();
            string keys = string.Join(",", name.Elements("KEYBINDING").Select(k => (string)k.Attribute("NAME") + "=\"" + k.Value + "\""));
            string space = string.Join("\\", reference.Descendants("NAMESPACE").Select(n => (string)n.Attribute("NAME")));
            XElement host = reference.Descendants("HOST").FirstOrDefault();
            string prefix = host != null ? "\\\\" + host.Value + "\\" + space + ":" : space.Length > 0 ? space + ":" : "";
            return prefix + (string)name.Attribute("CLASSNAME") + "." + keys;
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementBaseObject
    {
        internal ManagementBaseObject(List<PropertyData> properties)
        {
            Properties = new PropertyDataCollection(properties);
        }

        public PropertyDataCollection Properties { get; private set; }

        public object this[string propertyName]
        {
            get { return Properties[propertyName].Value; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(List<PropertyData> properties) : base(properties)
        {
        }
    }

    public class PropertyDataCollection
    {
        private readonly List<PropertyData> properties;

        internal PropertyDataCollection(List<PropertyData> properties)
        {
            this.properties = properties;
        }

        /// <summary>Names are matched without case; a name the instance lacks throws.</summary>
        public PropertyData this[string propertyName]
        {
            get
            {
                PropertyData found = properties.Find(p => string.Equals(p.Name, propertyName, StringComparison.OrdinalIgnoreCase));
                // This throws KeyNotFoundException, whereas System.Management throws a
                // ManagementException with status NotFound for a property the object lacks.
                if (found == null)
                    throw new KeyNotFoundException("Not found: " + propertyName);
                return found;
            }
        }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public static class ManagementDateTimeConverter
    {
        /// <summary>
        /// A DMTF date-time, yyyyMMddHHmmss.ffffff and the offset from UTC in minutes (such as
        /// 20261201083000.000000+060), as local time.
        /// </summary>
        public static DateTime ToDateTime(string dmtfDate)
        {
            DateTime time = DateTime.ParseExact(dmtfDate.Substring(0, 21), "yyyyMMddHHmmss.ffffff", CultureInfo.InvariantCulture);
            int offset = int.Parse(dmtfDate.Substring(21), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
            return new DateTimeOffset(time, TimeSpan.FromMinutes(offset)).LocalDateTime;
        }
    }
}
