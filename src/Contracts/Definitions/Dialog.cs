/*
 * Produces a DIALOG function by first resolving each target-node command's TargetId to the node
 * with that identity, then concatenating every node's script between the header and a closing end.
 */
using System.Collections.ObjectModel;
using System.Linq;
using uneX.Hurricane;

namespace NeocronSuite.Plugins.MissionEditor.Contracts.Definitions
{
    public class Dialog : Buildable
    {
        public ObservableCollection<Node> Nodes { get; set; }

        public Dialog()
        {
            Nodes = new ObservableCollection<Node>();
        }

        public override string Build()
        {
            PrepareTargetCommands();
            var str = "function DIALOG()\n\n";
            str = Nodes.Aggregate(str, (current, node) => current + node.Build() + "\n");
            str += "\nend";
            return str;
        }

        private void PrepareTargetCommands()
        {
            foreach (var node in Nodes)
            {
                foreach (var command in node.Commands.OfType<ITargetNodeCommand>())
                {
                    if (command.TargetId == System.Guid.Empty) continue;
                    // Single throws if no node, or more than one, has the id; commands with an
                    // empty TargetId are skipped and keep their current Target.
                    command.Target = Nodes.Single(n => n.Identiy == command.TargetId);
                }
            }
        }
    }
}
