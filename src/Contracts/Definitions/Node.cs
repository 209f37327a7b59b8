/*
 * A named dialog node holding an ordered command list; Build writes a comment line with the name,
 * a NODE call with Position, then each command's script on its own line. Before building, the
 * commands are reordered by following ParentCommand links from the single root, and the list is
 * only replaced when that walk reaches every command.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;
using Prism.Mvvm;

namespace NeocronSuite.Plugins.MissionEditor.Contracts.Definitions
{
    [XmlRoot("Node", Namespace = "", IsNullable = false)]
    public class Node : BindableBase
    {
        private ObservableCollection<CommandBase> _Commands;
        public ObservableCollection<CommandBase> Commands
        {
            get => _Commands;
            private set
            {
                if (_Commands == value) return;
                _Commands = value;
                OnPropertyChanged(nameof(Commands));
            }
        }

        private Guid _Identiy;
        [XmlAttribute]
        public Guid Identiy
        {
            get => _Identiy;
            set
            {
                if (_Identiy == value) return;
                _Identiy = value;
                OnPropertyChanged(nameof(Identiy));
            }
        }

        private bool isSelected;
        [XmlIgnore]
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected == value) return;
                isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        private string _Name = string.Empty;
        public string Name
        {
            get => _Name;
            set
            {
                if (_Name == value) return;
                _Name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public int Position { get; set; }


        public Node()
        {
            Name = "New Node";
            Commands = new ObservableCollection<CommandBase>();
            Identiy = System.Guid.NewGuid();
        }

        public Node(string name, int position) : this()
        {
            Name = name;
            Position = position;
        }

        public override string ToString() => Name;

        public string Build()
        {
            // For Name "Start" and Position 2 this begins "--Start\nNODE(2)\n"; a command that
            // builds to an empty string still adds a blank line.
            var buildString = $"--{Name}\nNODE({Position})\n";
            SortCommands();
            buildString = Commands.Aggregate(buildString, (current, commandBase) => current + commandBase.Build() + "\n");
            return buildString;
        }

        private void SortCommands()
        {
            if (Commands.Count == 0) return;

            // Single throws unless exactly one command has no parent.
            var firstCommand = Commands.Single(command => command.ParentCommand == null);
            var sortedCommands = new ObservableCollection<CommandBase> { firstCommand };

            var currentCommand = firstCommand;
            while (GetCommandsThatPointedTo(currentCommand).Any())
            {
                // Siblings go in ascending X + Y order, e.g. (10,5) at 15 before (0,20) at 20;
                // after the loop currentCommand is the last sibling, so the walk continues only
                // from its children.
                var nextCommands = GetCommandsThatPointedTo(currentCommand).OrderBy(command => command.X + command.Y);
                foreach (var nextCommand in nextCommands)
                {
                    sortedCommands.Add(nextCommand);
                    currentCommand = nextCommand;
                }
            }
            // If any command was not reached, such as children of an earlier sibling, the original
            // order is kept; otherwise the new collection replaces Commands and raises a Commands
            // change.
            if (sortedCommands.Count != Commands.Count) return;
            Commands = sortedCommands;
        }

        private IEnumerable<CommandBase> GetCommandsThatPointedTo(CommandBase currentCommand) 
            => Commands.Where(command => command.ParentCommand == currentCommand);
    }
}
