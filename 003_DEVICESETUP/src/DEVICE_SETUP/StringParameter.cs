/*
 * Binds a string device parameter to a label and a text box. Show loads the stored Value with the
 * change handler detached. After that, every text change runs Update, which sends the whole
 * current text with setParameterString and records it as Value and ValueNum, with no status check
 * or exception handling.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DEVICE_SETUP
{
    public class StringParameter : Parameter
    {   
        /// <summary>
        /// This control displays the current value of the parameter
        /// </summary>
        private Label m_ValueGui;
        /// <summary>
        /// This control gets the new value of the parameter
        /// </summary>
        private TextBox m_EditGui;

        public StringParameter(string ParamName, string ParamId, string ParamValue, DeviceSetup Dev)
        {
            TheDevice = Dev;
            Name = ParamName;
            Type = "STRING";
            id = ParamId;
            Value = ParamValue;

            //create gui controls
            m_ValueGui = new Label();
            m_EditGui = new TextBox();
            m_EditGui.Location = new System.Drawing.Point(192, 96);
            m_EditGui.Name = "ParamEditTextBox";
            m_EditGui.Size = new System.Drawing.Size(140, 21);
            m_EditGui.TabIndex = 1;
            m_EditGui.Text = "...";
            // The handler is wired here, and Show detaches and reattaches it around its own text
            // assignment.
            m_EditGui.TextChanged += new System.EventHandler(this.ParameEditTextBox_TextChanged);
            m_EditGui.BorderStyle= BorderStyle.FixedSingle;
            m_EditGui.BorderStyle= BorderStyle.FixedSingle;
            m_ValueGui.Font = new System.Drawing.Font(m_EditGui.Font, FontStyle.Bold);
            m_ValueGui.ForeColor = System.Drawing.Color.Blue;
            m_ValueGui.Location = new System.Drawing.Point(48, 96);
            m_ValueGui.Name = "ParameterValueTxtBx";
            m_ValueGui.Size = new System.Drawing.Size(140, 21);
            m_ValueGui.TabIndex = 0;
            m_ValueGui.Text = "...";

            //update the setup node's control fields
            ValueGui = m_ValueGui;
            EditGui = m_EditGui;
        }

        /// <summary>
        /// Runs on each TextChanged event, so typing "ab" sends "a" and then "ab".
        /// </summary>
        public override void Update(DeviceSetup scanner) 
        {
            // uint.Parse throws on a non-numeric id, and with no catch the exception leaves the
            // TextChanged handler.
            scanner.setParameterString(uint.Parse(id), m_EditGui.Text);            
            Value = m_EditGui.Text;
            ValueNum = Value;
        }
        public override void Show()
        {
            // The box is left editable, since typed text is the only input.
            m_EditGui.ReadOnly = false;
            // The handler is detached so that loading the stored Value does not call Update and
            // write it back to the device.
            m_EditGui.TextChanged -= new System.EventHandler(this.ParameEditTextBox_TextChanged);
            m_EditGui.Text = Value;
            m_EditGui.TextChanged += new System.EventHandler(this.ParameEditTextBox_TextChanged);
            m_ValueGui.Text = Name;
        }
        private void ParameEditTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.Update(TheDevice);            
        }

    }
}
