using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NeocronSuite.Plugins.MissionEditor.Contracts.Definitions;
using NeocronSuite.Plugins.MissionEditor.Models.Repository;
using NeocronSuite.Plugins.MissionEditor.Services;
using NeocronSuite.Plugins.MissionEditor.ViewModels;
using Prism.Events;

namespace NeocronSuite.Plugins.MissionEditor.Tests
{
    /// <summary>
    /// The plugin's services and view models composed by MEF over their types, sharing one event
    /// aggregator as the bootstrapper exports it, and created up front in the order the views
    /// create them, so each pane hears the events of the others.
    /// </summary>
    internal sealed class Editor
    {
        private static readonly Type[] Parts =
        {
            typeof(MissionActionViewModel), typeof(MissionLoadAndSavingService), typeof(SwitchViewPortViewModel),
            typeof(CommandBarViewModel), typeof(NodeNavigatorViewModel), typeof(CommandEditorViewModel),
            typeof(CommandPropertiesViewModel), typeof(LoaderViewModel), typeof(MissionDetailViewModel),
            typeof(LuaScriptService), typeof(DataModel)
        };

        private readonly CompositionContainer container = new CompositionContainer(new TypeCatalog(Parts));

        public Editor()
        {
            container.ComposeExportedValue<IEventAggregator>(Events);
            foreach (var part in Parts)
            {
                _ = container.GetExports(part, null, null).Single().Value;
            }
        }

        public IEventAggregator Events { get; } = new EventAggregator();

        public T Get<T>()
        {
            return container.GetExportedValue<T>();
        }

        /// <summary>
        /// A new editor with the template script created at a new temp path.
        /// </summary>
        public static Editor WithNewScript(out string file)
        {
            var editor = new Editor();
            file = TempFile(".xml");
            editor.Get<MissionLoadAndSavingService>().CreateNewScript(file);
            return editor;
        }

        public void SelectNode(string name)
        {
            var navigator = Get<NodeNavigatorViewModel>();
            navigator.SelectedNode = navigator.Nodes.Single(node => node.Name == name);
        }

        /// <summary>
        /// Selects the command's node in the graph, as the graph view does on a click.
        /// </summary>
        public void SelectCommand(CommandBase command)
        {
            var graph = Get<CommandEditorViewModel>();
            graph.SelectedCommand = command == null ? null : graph.Network.Nodes.Single(node => node.Command == command);
        }

        public static string TempFile(string extension)
        {
            var folder = Path.Combine(Path.GetTempPath(), "MissionEditorTests");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, Guid.NewGuid() + extension);
        }
    }
}
