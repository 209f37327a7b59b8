/*
 * Command tied to a target node; XML serialization writes only TargetId, because Target is marked
 * XmlIgnore.
 */
using System;
using System.Xml.Serialization;

namespace NeocronSuite.Plugins.MissionEditor.Contracts.Definitions
{
    public interface ITargetNodeCommand
    {
        [XmlIgnore]
        Node Target { get; set; }

        Guid TargetId { get; set; }
    }
}
