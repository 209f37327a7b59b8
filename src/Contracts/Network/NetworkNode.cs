/*
 * Wraps one CommandBase as a node of the visual graph, giving it an input and an output Connector,
 * a selection flag and a display name. X and Y have no storage of their own: they read and write
 * the wrapped command's coordinates, so moving the node moves the command. The name is worked out
 * only once, in the constructor, so later edits to the command's text do not change it.
 */
namespace NeocronSuite.Plugins.MissionEditor.Contracts.Network
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    using Definitions;
    using Models.Logic;
    using Prism.Mvvm;

    public class NetworkNode : BindableBase
    {
        private bool _IsSelected;

        private string _Name;

        public NetworkNode(CommandBase commandBase)
        {
            Command = commandBase;
            ConstructName();
            InputConnector = new Connector();
            OutputConnector = new Connector();
        }

        public CommandBase Command { get; }

        /// <summary>
        /// Returns a new list on each read that holds only the input connector's connections;
        /// changing this list changes no connector.
        /// </summary>
        public ICollection<Connection> AttachedConnections
        {
            get
            {
                var list = new List<Connection>();

                if (InputConnector.AttachedConnections != null)
                    list.AddRange(InputConnector.AttachedConnections);

                return list;
            }
        }

        public Connector InputConnector { get; set; }

        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (_IsSelected == value)
                    return;
                _IsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public string Name
        {
            get { return _Name; }
            private set
            {
                if (_Name == value)
                    return;
                _Name = value;
                OnPropertyChanged("Name");
            }
        }

        public Connector OutputConnector { get; set; }

        public double X
        {
            get { return Command.X; }
            set
            {
                // Because double.Epsilon is the smallest positive double, the early return happens
                // only for equal values, and any real move is written and notified.
                if (Math.Abs(Command.X - value) < double.Epsilon)
                    return;
                Command.X = value;
                OnPropertyChanged("X");
            }
        }

        public double Y
        {
            get { return Command.Y; }
            set
            {
                if (Math.Abs(Command.Y - value) < double.Epsilon)
                    return;
                Command.Y = value;
                OnPropertyChanged("Y");
            }
        }

        private void ConstructName()
        {
            // Answer is tested before Say because Answer derives from Say; the other order would
            // label answers as Say.
            if (Command is Answer answer)
            {
                Name = "Answer\n" + answer.Text;
            }
            else if (Command is Say say)
            {
                Name = "Say\n" + say.Text;
            }
            else
            {
                // Any other command shows its built script line: a GiveItem with id 7 is named
                // GIVEITEM(7) followed by a newline.
                Name = Command.Build();
            }
        }
    }
}
