/*
 * Base for script commands placed on a node's canvas: each gets a fresh Guid identity, an X/Y
 * position and an optional parent command. Every setter raises a change notification only when the
 * value actually differs. Parent links form the chain that Node follows to order its commands
 * before building. Subclasses supply Label for display and override Build for the script text.
 */
using System;
using System.Xml.Serialization;
using uneX.Hurricane;

namespace NeocronSuite.Plugins.MissionEditor.Contracts.Definitions
{

    /// <summary>
    /// XmlInclude lets XmlSerializer write and read these concrete types wherever a
    /// CommandBase-typed member is serialized.
    /// </summary>
    [XmlInclude(typeof(Say))]
    [XmlInclude(typeof(Enddialog))]
    [XmlInclude(typeof(GiveItem))]
    [XmlInclude(typeof(UnknowCommand))]
    [XmlInclude(typeof(SetNextDialogState))]
    [XmlInclude(typeof(Dialog))]
    [XmlInclude(typeof(Answer))]
    public abstract class CommandBase : Buildable
    {
        [XmlIgnore]
        public abstract string Label { get; }

        private double _X;
        private double _Y;
        private CommandBase _ParentCommand;

        protected CommandBase()
        {
            Identifier = Guid.NewGuid();
        }


        [XmlAttribute]
        public double X
        {
            get => _X;
            set
            {
                // double.Epsilon is the smallest positive double, so in practice only an exactly
                // equal value is skipped.
                if (Math.Abs(_X - value) < double.Epsilon) return;
                _X = value;
                OnPropertyChanged(nameof(X));
            }
        }


        [XmlAttribute]
        public double Y
        {
            get => _Y;
            set
            {
                if (Math.Abs(_Y - value) < double.Epsilon) return;
                _Y = value;
                OnPropertyChanged(nameof(Y));
            }
        }


        [XmlIgnore]
        public CommandBase ParentCommand
        {
            get => _ParentCommand;
            set
            {
                if (_ParentCommand == value) return;
                _ParentCommand = value;
                // Keeps ParentCommandId in step, using Guid.Empty when there is no parent; since
                // ParentCommand itself is not serialized, only the id survives a save.
                ParentCommandId = value?.Identifier ?? Guid.Empty;
                OnPropertyChanged(nameof(ParentCommand));
            }
        }


        private Guid _Identifier;
        [XmlAttribute]
        public Guid Identifier
        {
            get => _Identifier;
            set
            {
                if (_Identifier == value) return;
                _Identifier = value;
                OnPropertyChanged(nameof(Identifier));
            }
        }

        private Guid _ParentCommandId;
        /// <summary>
        /// Setting this directly does not update ParentCommand.
        /// </summary>
        public Guid ParentCommandId
        {
            get => _ParentCommandId;
            set
            {
                if (_ParentCommandId == value) return;
                _ParentCommandId = value;
                OnPropertyChanged(nameof(ParentCommandId));
            }
        }
    }
}
