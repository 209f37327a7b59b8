namespace NeocronSuite.Plugins.MissionEditor.Contracts.Definitions
{
    using System;
    using System.Xml.Serialization;

    using NeocronSuite.Plugins.MissionEditor.Models.Logic;

    /// <summary>
    /// Command that jumps the dialog to a target node.
    /// </summary>
    public class SetNextDialogState : CommandBase, ITargetNodeCommand
    {
        /// <summary>
        /// The <see cref="Models.Logic.Connector"/> which handles the output.
        /// </summary>
        [XmlIgnore]
        public Connector OutputConnector { get; set; }

        /// <summary>
        /// The target <see cref="Node"/> of the command.
        /// </summary>
        [XmlIgnore]
        public Node Target { get; set; }

        /// <summary>
        /// The guid of the The target <see cref="Node"/>.
        /// </summary>
        public Guid TargetId { get; set; }

        public SetNextDialogState()
        {
            OutputConnector = new Connector();
            // A fresh guid matches no node until a target is set, so Dialog.Build would throw on
            // it.
            TargetId = Guid.NewGuid();
        }

        public SetNextDialogState(Node target):this()
        {
            Target = target;
            TargetId = target.Identiy;
        }

        public override string Build() {
            // With no Target the argument is empty, giving "SETNEXTDIALOGSTATE()".
            return $"SETNEXTDIALOGSTATE({Target?.Position})";
        }

        public override string ToString()
        {
            return "SETNEXTDIALOGSTATE";
        }

        public override string Label => "Set next Dialog State.";
    }
}
