/*
 * Holds a mission's header data and its Dialog as a bindable object that XmlSerializer reads and
 * writes, with MissionID, Author, VersionNumber and both dates as attributes and Title,
 * Description, Purpose and Dialog as elements. Every setter raises PropertyChanged only when the
 * value really changes. After loading, ReloadNodeReferences turns each serialised TargetId back
 * into a Target node, since Target itself is not serialised. Build then writes a header of comment
 * lines followed by the dialog's own output.
 */
namespace NeocronSuite.Plugins.MissionEditor.Contracts.Definitions
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Serialization;
    using Prism.Commands;
    using Prism.Mvvm;

    /// <summary>
    ///     Class representing a ncl.mission file
    /// </summary>
    [XmlRoot(ElementName = "Mission", Namespace = "", IsNullable = false)]
    public class Mission : BindableBase
    {
        private string _Author;

        private DateTime _CreationDate;

        private string _Description;

        private Dialog _Dialog;

        private int _MissionID;

        private DateTime _Modified;

        private string _Purpose;

        private string _Title;

        private int _VersionNumber;

        /// <summary>
        /// Each setter here follows the same rule: an equal value returns before the field is
        /// written, so bindings get no change event for an assignment that changes nothing.
        /// </summary>
        [XmlAttribute]
        public string Author {
            get {
                return _Author;
            }
            set {
                if (_Author == value)
                    return;

                _Author = value;
                OnPropertyChanged("Author");
            }
        }

        /// <summary>
        /// The date data type makes XmlSerializer write and read only the calendar date, so the
        /// time of day is lost on a round trip.
        /// </summary>
        [XmlAttribute(DataType = "date")]
        public DateTime CreationDate {
            get {
                return _CreationDate;
            }
            set {
                if (_CreationDate == value)
                    return;

                _CreationDate = value;
                OnPropertyChanged("CreationDate");
            }
        }

        [XmlElement]
        public string Title {
            get {
                return _Title;
            }
            set {
                if (_Title == value)
                    return;

                _Title = value;
                OnPropertyChanged("Title");
            }
        }

        [XmlElement]
        public string Description {
            get {
                return _Description;
            }
            set {
                if (_Description == value)
                    return;

                _Description = value;
                OnPropertyChanged("Description");
            }
        }

        [XmlElement]
        public string Purpose {
            get {
                return _Purpose;
            }
            set {
                if (_Purpose == value)
                    return;

                _Purpose = value;
                OnPropertyChanged("Purpose");
            }
        }

        [XmlElement]
        public Dialog Dialog {
            get {
                return _Dialog;
            }
            set {
                if (_Dialog == value)
                    return;

                _Dialog = value;
                OnPropertyChanged("Dialog");
            }
        }

        [XmlAttribute]
        public int MissionID {
            get {
                return _MissionID;
            }
            set {
                if (_MissionID == value)
                    return;

                _MissionID = value;
                OnPropertyChanged("MissionID");
            }
        }

        [XmlAttribute(DataType = "date")]
        public DateTime Modified {
            get {
                return _Modified;
            }
            set {
                if (_Modified == value)
                    return;

                _Modified = value;
                OnPropertyChanged("Modified");
            }
        }

        [XmlAttribute]
        public int VersionNumber {
            get {
                return _VersionNumber;
            }
            set {
                if (_VersionNumber == value)
                    return;

                _VersionNumber = value;
                OnPropertyChanged("VersionNumber");
            }
        }

        /// <summary>
        /// Concatenates nine header lines, each starting with two dashes, then appends
        /// Dialog.Build(), so a null Dialog throws here. ToShortDateString follows the current
        /// culture, and a null Title, Author, Description or Purpose appears as empty text.
        /// </summary>
        public string Build() {
            return "--************************\n"
                   + "--title: " + Title + "\n"
                   + string.Format("--version: {0}\n", VersionNumber)
                   + "--author: " + Author + "\n"
                   + "--CreationDate: " + CreationDate.ToShortDateString() + "\n"
                   + "--lang: en\n"
                   + "--description:" + Description + "\n"
                   + "--purpose:" + Purpose + "\n"
                   + "--************************\n"
                   + Dialog.Build();
        }

        /// <summary>
        /// Rebinds every target command in the dialog to its node by matching TargetId against each
        /// node's Identiy. Call it after deserialisation, where Target is ignored, and before
        /// Build, so that target positions can be written.
        /// </summary>
        public void ReloadNodeReferences()
        {
            foreach (var node in Dialog.Nodes)
            {
                // Only commands implementing ITargetNodeCommand, such as Answer and
                // SetNextDialogState, carry a target; all other commands are skipped.
                foreach (var command in node.Commands.OfType<ITargetNodeCommand>())
                {
                    // An id with no match, Guid.Empty included, leaves no target; an id that two
                    // nodes share makes SingleOrDefault throw.
                    var targetNode = Dialog.Nodes.SingleOrDefault(n => n.Identiy == command.TargetId);
                    // A previous Target is overwritten even with null, so an id that matches no
                    // node clears it.
                    command.Target = targetNode;
                }
            }
        }
    }
}
