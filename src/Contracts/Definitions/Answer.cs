namespace NeocronSuite.Plugins.MissionEditor.Contracts.Definitions {
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// A Say line the player picks, which also names the node it leads to.
    /// </summary>
    public class Answer : Say, ITargetNodeCommand    {

        [XmlIgnore]
        public Node Target { get; set; }

        public Guid TargetId { get; set; }

        public Answer()
        {
            Text = "Hello NPC!";
            // Empty id means no target; AnswerEditor then leaves the selection unset.
            TargetId = Guid.Empty;
        }

        public Answer(string runnerMessage, Node target):this()
        {
            Text = runnerMessage;
            Target = target;
            TargetId = target.Identiy;
        }

        public override string Label => "Answer\n" + Text;

        public override string Build() {
            // A quote in Text is escaped so it stays inside the string; no Target leaves the
            // second argument empty.
            return $"ANSWER(\"{Text.Replace("\"", "\\\"")}\", {Target?.Position})";
        }

        public override string ToString() {
            return "ANSWER";
        }
    }
}
