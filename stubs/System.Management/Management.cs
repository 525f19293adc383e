// Stand-in for Windows' WMI (System.Management): only the types and members that
// MyCsLib.WMI_Win32ShutDown calls. It ends no session: a method invoked on an instance
// writes one line naming the class, the method and its Flags, e.g.
// "Win32_OperatingSystem.Win32Shutdown Flags=5".
using System;
using System.Collections.Generic;

namespace System.Management
{
    public class ConnectionOptions
    {
        public bool EnablePrivileges { get; set; }
    }

    public class ManagementScope
    {
        public ConnectionOptions Options { get; set; } = new ConnectionOptions();
    }

    public class InvokeMethodOptions
    {
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { object value; return properties.TryGetValue(propertyName, out value) ? value : null; }
            set { properties[propertyName] = value; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        protected readonly string className;

        public ManagementObject(string path)
        {
            className = path;
        }

        public ManagementScope Scope { get; } = new ManagementScope();

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            Console.WriteLine("{0}.{1} Flags={2}", className, methodName, inParameters["Flags"]);
            return new ManagementBaseObject();
        }
    }

    public class ManagementClass : ManagementObject
    {
        public ManagementClass(string path) : base(path)
        {
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            return new ManagementBaseObject();
        }

        // This machine has one operating system, so the class has one instance.
        public ManagementObject[] GetInstances()
        {
            return new[] { new ManagementObject(className) };
        }
    }
}
