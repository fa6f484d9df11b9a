using System;
using System.Windows.Forms;

namespace VenderScriptLib.SCPI
{
    /// <summary>
    /// Asks for a new SCPI command file: its name, the communication mode, the address (LAN), port
    /// name (Serial) or resource name (VISA), and the port (LAN) or baud rate (Serial).
    /// </summary>
    public class NewScpiDialog : Form
    {
        private readonly TextBox textName = new TextBox();
        private readonly ComboBox comboMode = new ComboBox();
        private readonly TextBox textAddress = new TextBox();
        private readonly NumericUpDown numericPort = new NumericUpDown();

        public NewScpiDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(320, 160);
            comboMode.DropDownStyle = ComboBoxStyle.DropDownList;
            // The items are the boxed enum values themselves, so SelectedItem casts straight back
            // to CommunicationMode.
            foreach (object mode in Enum.GetValues(typeof(CommunicationMode)))
                comboMode.Items.Add(mode);
            // A boxed enum compares equal by value, so this selects the LAN item that was added
            // above.
            comboMode.SelectedItem = CommunicationMode.LAN;
            textAddress.Text = "127.0.0.1";
            // NumericUpDown's default maximum of 100 would make setting 30000 throw
            // ArgumentOutOfRangeException. Raising the maximum lets baud rates and port numbers
            // fit, while the default minimum of 0 still keeps out negatives.
            numericPort.Maximum = int.MaxValue;
            numericPort.Value = 30000;
            string[] labels = { "Name", "Mode", "Address / port name", "Port / baud rate" };
            Control[] fields = { textName, comboMode, textAddress, numericPort };
            // Rows are 28 pixels apart. Row i has its label at top 13+28i and its field at 10+28i,
            // so the last field spans 94 to 116, above the buttons at 126.
            for (int i = 0; i < fields.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Left = 10, Top = 13 + i * 28, Width = 120 });
                fields[i].SetBounds(135, 10 + i * 28, 175, 22);
                Controls.Add(fields[i]);
            }
            // Setting DialogResult on the buttons makes a click close the modal dialog with that
            // result.
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 154, Top = 126 };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 235, Top = 126 };
            Controls.Add(ok);
            Controls.Add(cancel);
            // Enter presses OK and Escape presses Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string InputName
        {
            get { return textName.Text; }
        }

        public CommunicationMode CommunicationMode
        {
            // The cast would throw if nothing were selected. The DropDownList style and the
            // preselected item keep a value selected.
            get { return (CommunicationMode)comboMode.SelectedItem; }
        }

        public string IPAddressorSerialPortName
        {
            get { return textAddress.Text; }
        }

        public int PortorBaudrate
        {
            // Maximum is int.MaxValue and the minimum is 0, so the decimal always fits in an int.
            get { return (int)numericPort.Value; }
        }
    }
}
