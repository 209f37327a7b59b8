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
            // Text is inserted without escaping, so a quote in it ends the string early; no Target
            // leaves the second argument empty.
            return $"ANSWER(\"{Text}\", {Target?.Position})";
        }

        public override string ToString() {
            return "ANSWER";
        }
    }
}
