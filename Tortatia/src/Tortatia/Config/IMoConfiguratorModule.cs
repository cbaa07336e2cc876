using System.Collections.Generic;

namespace Tortatia.Config
{
    /// <summary>
    /// A module that a configurator host program loads: Run registers the module's products, and
    /// GetConfigurationFiles names the configuration files it brings (null when none).
    /// </summary>
    public interface IMoConfiguratorModule
    {
        void Run();

        List<string> GetConfigurationFiles();
    }
}
