// Stand-in for System.Management (WMI): Win32_processor and Win32_BaseBoard answered from /proc and /sys.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        /// <summary>One object for the class the query names; none for any other class.</summary>
        public ManagementObjectCollection Get()
        {
            List<ManagementObject> items = new List<ManagementObject>();
            string q = query.ToLowerInvariant();
            if (q.Contains("win32_processor"))
            {
                items.Add(new ManagementObject("ProcessorID", ProcessorId()));
            }
            else if (q.Contains("win32_baseboard"))
            {
                items.Add(new ManagementObject("SerialNumber", BoardSerial()));
            }
            return new ManagementObjectCollection(items);
        }

        // Windows builds ProcessorId from CPUID; here the vendor, family, model and stepping lines
        // of the first processor in /proc/cpuinfo.
        private static string ProcessorId()
        {
            string text = ReadOrEmpty("/proc/cpuinfo");
            string[] keys = { "vendor_id", "cpu family", "model", "stepping" };
            string[] values = new string[keys.Length];
            foreach (string line in text.Split('\n'))
            {
                int colon = line.IndexOf(':');
                if (colon < 0)
                {
                    if (line.Trim().Length == 0 && values[0] != null) break;
                    continue;
                }
                string name = line.Substring(0, colon).Trim();
                int index = Array.IndexOf(keys, name);
                if (index >= 0 && values[index] == null)
                {
                    values[index] = line.Substring(colon + 1).Trim();
                }
            }
            return string.Join("", values);
        }

        // The board's serial where it can be read (root only), else this installation's machine-id.
        private static string BoardSerial()
        {
            string serial = ReadOrEmpty("/sys/class/dmi/id/board_serial").Trim();
            return serial.Length > 0 ? serial : ReadOrEmpty("/etc/machine-id").Trim();
        }

        private static string ReadOrEmpty(string path)
        {
            try
            {
                return File.ReadAllText(path);
            }
            catch (Exception)
            {
                return "";
            }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        private readonly string name;
        private readonly string value;

        internal ManagementObject(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        /// <summary>The property's value; "" for a property this stand-in does not know.</summary>
        public object this[string propertyName]
        {
            get { return string.Equals(propertyName, name, StringComparison.OrdinalIgnoreCase) ? value : ""; }
        }
    }
}
