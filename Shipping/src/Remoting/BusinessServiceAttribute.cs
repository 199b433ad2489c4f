using System;

namespace Shipping.Remoting
{
    /// <summary>
    /// Marks an interface so that the class that implements that interface can be registered to be published.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public class BusinessServiceAttribute : Attribute
    {
        /// <summary>
        /// Both values are fixed at construction; the attribute exposes them read-only.
        /// </summary>
        private readonly string className;
        private readonly string assemblyName;

        public BusinessServiceAttribute(string className, string assemblyName)
        {
            this.className = className;
            this.assemblyName = assemblyName;
        }

        public string ClassName
        {
            get { return className; }
        }

        public string AssemblyName
        {
            get { return assemblyName; }
        }

        public string TypeName
        {
            // Produces an assembly-qualified type name, e.g. "Orders.Service, Orders" for
            // className "Orders.Service" and assemblyName "Orders", in the form Type.GetType
            // accepts.
            get { return className + ", " + assemblyName; }
        }
    }
}
