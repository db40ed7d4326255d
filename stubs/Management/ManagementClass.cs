// Stand-in for Windows Management (System.Management), whose Mono build throws
// NotImplementedException. It answers the one class the applets ask for, Win32_OperatingSystem,
// with the Windows 10 version that the speech applet supports.
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> m_properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            m_properties = properties;
        }

        public object this[string propertyName]
        {
            get
            {
                object value;
                if (!m_properties.TryGetValue(propertyName, out value))
                    throw new ManagementException("Not found: " + propertyName);
                return value;
            }
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> m_objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            m_objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return m_objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementClass : IDisposable
    {
        private readonly string m_path;

        public ManagementClass(string path)
        {
            m_path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            List<ManagementObject> objects = new List<ManagementObject>();
            if (m_path == "Win32_OperatingSystem")
            {
                Dictionary<string, object> os = new Dictionary<string, object>();
                // Only Version is filled in, so asking for any other property of
                // Win32_OperatingSystem, such as Caption, throws ManagementException here, whereas
                // on Windows the instance carries all of them.
                os["Version"] = "10.0.19045";
                objects.Add(new ManagementObject(os));
                return new ManagementObjectCollection(objects);
            }
            throw new ManagementException("Invalid class: " + m_path);
        }

        public void Dispose()
        {
        }
    }

    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }
}
