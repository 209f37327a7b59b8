/*
 * Empty bindable view model that exposes no properties to edit.
 */
namespace NeocronSuite.Plugins.MissionEditor.Editors
{
    using Prism.Mvvm;

    public class NoEditor : BindableBase
    {
    }
}
