namespace NeocronSuite.Plugins.MissionEditor.Contracts.Definitions
{
    using Prism.Mvvm;

    /// <summary>
    /// Baseclass for objects which builds a part of the mission file
    /// </summary>
    public abstract class Buildable : BindableBase
    {
        /// <summary>
        /// Returns this object's piece of the mission script.
        /// </summary>
        public abstract string Build();
    }
}
