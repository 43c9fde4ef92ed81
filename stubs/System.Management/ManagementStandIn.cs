// Stand-in for System.Management (WMI) under Mono, whose ManagementObjectSearcher is not implemented.
// Only what SelfDiagDialog.GetHDDDriveTemp calls: it answers MSStorageDriver_ATAPISmartData in root\WMI
// from the "disk" lines of the emulated panel PC's description ($PANELPC, else panelpc.txt beside it):
// each disk's InstanceName and its SMART VendorSpecific bytes, which hold its temperature.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementBaseObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get { return GetPropertyValue(propertyName); }
        }

        public object GetPropertyValue(string propertyName)
        {
            object value;
            if (!properties.TryGetValue(propertyName, out value))
                throw new ManagementException("Not found");
            return value;
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(Dictionary<string, object> properties) : base(properties)
        {
        }
    }

    public class ManagementObjectCollection
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(objects.GetEnumerator());
        }

        public class ManagementObjectEnumerator : IEnumerator, IDisposable
        {
            private readonly IEnumerator<ManagementObject> objects;

            internal ManagementObjectEnumerator(IEnumerator<ManagementObject> objects)
            {
                this.objects = objects;
            }

            public ManagementBaseObject Current
            {
                get { return objects.Current; }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public bool MoveNext()
            {
                return objects.MoveNext();
            }

            public void Reset()
            {
                objects.Reset();
            }

            public void Dispose()
            {
                objects.Dispose();
            }
        }
    }

    public class ManagementObjectSearcher
    {
        private const string SmartDataClass = "MSStorageDriver_ATAPISmartData";
        private const byte TemperatureAttribute = 194;
        private readonly string scope;
        private readonly string query;

        public ManagementObjectSearcher(string scope, string queryString)
        {
            this.scope = scope;
            query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            // Unlike WMI, which also takes a full scope such as \\.\root\WMI and full WQL, this
            // stub accepts only root\WMI (in any case) and checks only the class name after FROM,
            // so a WHERE clause throws and the select list is ignored.
            if (!string.Equals(scope, "root\\WMI", StringComparison.OrdinalIgnoreCase))
                throw new ManagementException("Invalid namespace");
            int from = query.IndexOf(" FROM ", StringComparison.OrdinalIgnoreCase);
            if (from < 0 || !string.Equals(query.Substring(from + 6).Trim(), SmartDataClass, StringComparison.OrdinalIgnoreCase))
                throw new ManagementException("Invalid class");

            List<ManagementObject> disks = new List<ManagementObject>();
            foreach (string line in File.ReadAllLines(DescriptionPath()))
            {
                string[] fields = line.Split('|');
                if (fields[0] != "disk" || fields.Length < 3)
                    continue;
                Dictionary<string, object> properties = new Dictionary<string, object>();
                properties["InstanceName"] = fields[1];
                properties["VendorSpecific"] = VendorSpecific(byte.Parse(fields[2]));
                disks.Add(new ManagementObject(properties));
            }
            return new ManagementObjectCollection(disks);
        }

        private static string DescriptionPath()
        {
            string path = Environment.GetEnvironmentVariable("PANELPC");
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Path.GetDirectoryName(typeof(ManagementObjectSearcher).Assembly.Location), "panelpc.txt");
            return path;
        }

        // SMART data: 2 bytes of revision, then 30 attributes of 12 bytes (id, flags, current, worst, 6 raw bytes, reserved)
        private static byte[] VendorSpecific(byte temperature)
        {
            // Unlike a real drive's SMART data, only the temperature attribute is filled: a disk
            // line whose third field is 40 gives current and worst 60 and first raw byte 40, with
            // all else zero.
            byte[] data = new byte[512];
            data[0] = 0x10;
            data[2] = TemperatureAttribute;
            data[3] = 0x22;
            data[5] = data[6] = (byte)(100 - temperature);
            data[7] = temperature;
            return data;
        }
    }
}
