/*
 * Defines the serializable model for a file of SCPI command strings: a ScpiCmdFile holds editable
 * command elements, measurement elements and a list of plain ScpiCmd entries. Each ScpiCmdEle
 * builds its final command text from Root, Cmd and Parmeter on every read of LongCmd, and reports
 * that text as its Value. The file-level B_StartWithColon flag is copied into each element it
 * holds, and each element then decides whether its text gets a leading colon. ScpiMeasureElement
 * hands out numbers from a counter shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using SmartCore;
namespace VenderScriptLib.SCPI
{
    /// <summary>
    /// XmlInclude lets XmlSerializer handle ScpiCmd items inside the ScpiMeasureCmd list.
    /// XmlSerializer writes public read/write properties, so the read-only LongCmd is left out.
    /// </summary>
    [XmlInclude(typeof(ScpiCmd))]
    [Serializable]
    public class ScpiCmdFile
    {
        public List<ScpiCmd> ScpiMeasureCmd
        {
            get
            {
                return this._scpiMeasureCmd;
            }
            set
            {
                this._scpiMeasureCmd = value;
            }
        }

        public ScpiCmdFile()
        {
            this.elements = new List<ScpiCmdEle>();
            this._scpiMeasureCmd = new List<ScpiCmd>();
            this.b_colon = false;
            this.measureElements = new List<ScpiMeasureElement>();
        }

        /// <summary>
        /// The setter copies the flag only into the elements in CmdElements at that moment.
        /// Elements added later keep their own value until the setter runs again.
        /// </summary>
        public bool B_StartWithColon
        {
            get
            {
                return this.b_colon;
            }
            set
            {
                this.b_colon = value;
                foreach (ScpiCmdEle scpiCmdEle in this.CmdElements)
                {
                    scpiCmdEle.B_StartWithColon = this.b_colon;
                }
            }
        }

        public List<ScpiCmdEle> CmdElements
        {
            get
            {
                return this.elements;
            }
            set
            {
                this.elements = value;
            }
        }

        public List<ScpiMeasureElement> MeasureElements
        {
            get
            {
                return this.measureElements;
            }
            set
            {
                this.measureElements = value;
            }
        }

        private List<ScpiCmd> _scpiMeasureCmd;

        private bool b_colon;

        private List<ScpiCmdEle> elements;

        private List<ScpiMeasureElement> measureElements;
    }

    [Serializable]
    public class ScpiMeasureElement : DataElement
    {
        /// <summary>
        /// The index is assigned on the first read, not at construction. For example, two new
        /// instances read in turn get 1 and then 2. An instance whose index is set explicitly, as
        /// during deserialization, does not advance the counter.
        /// </summary>
        public int Index
        {
            get
            {
                if (this._index == -1)
                {
                    this._index = ScpiMeasureElement.nextIndex;
                    ScpiMeasureElement.nextIndex++;
                }
                return this._index;
            }
            set
            {
                this._index = value;
            }
        }

        public override string Type
        {
            get
            {
                return "SCPI";
            }
        }

        public ScpiMeasureElement()
        {
            this._index = -1;
        }

        /// <summary>
        /// Static, so the counter is shared by all instances and keeps rising for the life of the
        /// process.
        /// </summary>
        private static int nextIndex = 1;

        private int _index;
    }

    [Serializable]
    public class ScpiCmdEle : DataElement
    {
        /// <summary>
        /// Root, Cmd and Parmeter are stored as XML attributes rather than child elements.
        /// </summary>
        [XmlAttribute]
        public string Root
        {
            get
            {
                return this.root;
            }
            set
            {
                this.root = value;
            }
        }

        [XmlAttribute]
        public string Cmd
        {
            get
            {
                return this.cmd;
            }
            set
            {
                this.cmd = value;
            }
        }

        [XmlAttribute]
        public string Parmeter
        {
            get
            {
                return this.parmeter;
            }
            set
            {
                this.parmeter = value;
            }
        }

        public bool B_StartWithColon
        {
            get
            {
                return this.b_colon;
            }
            set
            {
                this.b_colon = value;
            }
        }

        public override string Type
        {
            get
            {
                return "SCPI";
            }
        }

        /// <summary>
        /// The text is rebuilt on every read. If Root equals String_15, the result is String_9
        /// followed by Cmd, returned before the colon check, so B_StartWithColon has no effect on
        /// it. For example, with Root "MEAS", Cmd "VOLT", Parmeter "DC" and the colon flag set, the
        /// result is ":MEAS VOLT:DC". With an empty Root it is "VOLT:DC".
        /// </summary>
        public string LongCmd
        {
            get
            {
                if (this.Root == SCPI_Lib.String_15)
                {
                    return string.Format("{0}{1}", SCPI_Lib.String_9, this.Cmd);
                }
                if (this.Root == "" || this.Root == SCPI_Lib.String_14)
                {
                    if (this.Parmeter != "")
                    {
                        this.longcmd = string.Format("{0}:{1}", this.Cmd, this.Parmeter);
                    }
                    else
                    {
                        // With no parameter, the format string comes from SCPI_Lib.String_16
                        // rather than a literal.
                        this.longcmd = string.Format(SCPI_Lib.String_16, this.Cmd);
                    }
                }
                else if (this.Root.Length > 0)
                {
                    if (this.Parmeter != "")
                    {
                        this.longcmd = string.Format("{0} {1}:{2}", this.Root, this.Cmd, this.Parmeter);
                    }
                    else
                    {
                        this.longcmd = string.Format("{0} {1}", this.Root, this.Cmd);
                    }
                }
                if (this.b_colon)
                {
                    return ":" + this.longcmd;
                }
                return this.longcmd;
            }
        }

        /// <summary>
        /// The getter always returns the generated command text. A value given to the setter goes
        /// to the base class and is not returned by this getter.
        /// </summary>
        public override object Value
        {
            get
            {
                return this.LongCmd;
            }
            set
            {
                base.Value = value;
            }
        }

        public ScpiCmdEle()
        {
            this.root = SCPI_Lib.String_14;
            this.cmd = "";
            this.parmeter = "";
            this.b_colon = false;
        }

        /// <summary>
        /// Assigning through the property, not the field, keeps any logic in B_StartWithColon
        /// applied to the initial flag.
        /// </summary>
        public ScpiCmdEle(string name, bool b_colon)
        {
            this.root = SCPI_Lib.String_14;
            this.cmd = "";
            this.parmeter = "";
            this.b_colon = false;
            base.Name = name;
            this.B_StartWithColon = b_colon;
        }

        private string root;

        private string cmd;

        private string parmeter;

        private bool b_colon;

        /// <summary>
        /// Holds only the last text built by LongCmd and is not serialized.
        /// </summary>
        private string longcmd;
    }

    [Serializable]
    public class ScpiCmd
    {
        public string Cmd
        {
            get
            {
                return this._cmd;
            }
            set
            {
                this._cmd = value;
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        public ScpiCmd()
        {
            this._cmd = "";
            this.description = "";
        }

        private string _cmd;

        private string description;
    }
}
