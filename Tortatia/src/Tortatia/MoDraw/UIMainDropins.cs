/*
 * Two module entry points: the configurator one registers everything in this assembly and lists no
 * configuration files, while the client one creates the MoDrawMain instance.
 */
using Tortatia.Config;
using System.Collections.Generic;
using System.Reflection;

namespace Tortatia.MoDraw;

public class MoConfiguratorDropins : IMoConfiguratorModule
{
    public void Run() 
    {
        Products.Core.Register.RegisterAll(Assembly.GetExecutingAssembly());
    }

    public List<string> GetConfigurationFiles()
    {
        return null;
    }
}

public class MoClientDropins : IMoClientModule
{
    public void Run()
    {
        Main.MoDrawMain.Instance = new Main.MoDrawMain();
    }
}
