using System;
namespace SelvoVan.AWPIConfiguration.AWPIClientConfiguration
{
    /// <summary>
    /// Attribute to mark a configuration control and its configuration object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class AWPIClientConfigurationAttribute : Attribute
    {
    }
}
