namespace NeocronSuite.Plugins.MissionEditor.Contracts
{
    using System.ComponentModel.Composition;

    /// <summary>
    /// Marks a service. Every implementation is exported as IService, so asking the container for
    /// all of them creates each service up front.
    /// </summary>
    [InheritedExport]
    public interface IService
    {
    }
}
