// Stand-in for Prism's module catalog: the plugin configures no modules, so it holds none.
namespace Prism.Modularity
{
    public interface IModuleCatalog
    {
    }

    public class ConfigurationModuleCatalog : IModuleCatalog
    {
    }
}
