/*
 * Binds an unsigned integer device parameter to a label and a NumericUpDown whose minimum, maximum
 * and increment come from the Min, Max and Step strings. A value change runs Update, which
 * range-checks the new number and sends it with setParameter. The number is committed to Value and
 * ValueNum only when the device status is 0; otherwise the control text goes back to the last
 * committed Value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DEVICE_SETUP
{
    public class IntegerParameter : Parameter
    {   
        /// <summary>
        /// This control displays the current value of the parameter
        /// </summary>
        private Label m_ValueGui;
        /// <summary>
        /// This control gets the new value of the parameter
        /// </summary>
        private NumericUpDown m_EditGui;

        /// <summary>
        /// These are kept as text and parsed again in each Update, so they must be unsigned integer
        /// strings.
        /// </summary>
        public string Min;
        public string Step;
        public string Max;

        public IntegerParameter(string ParamName, string ParamId, string ParamValue, 
                                string ParamMin, string ParamMax, string ParamStep, DeviceSetup Dev)
        {
            TheDevice = Dev;            
            Name = ParamName;
            Type = "INTEGER";
            id = ParamId;
            Value = ParamValue;
            ValueNum = Value;
            Min = ParamMin;
            Max = ParamMax;
            Step = ParamStep;

            //create gui controls
            m_ValueGui = new Label();
            m_EditGui = new NumericUpDown();
            m_EditGui.Location = new System.Drawing.Point(192, 96);
            m_EditGui.Name = "ParamEditTextBox";
            m_EditGui.Size = new System.Drawing.Size(140, 21);
            m_EditGui.TabIndex = 1;
            // uint.Parse throws on non-numeric text, including the empty string the factory passes
            // when MIN, MAX or STEP is absent, so construction fails in that case.
            m_EditGui.Minimum = uint.Parse(Min);
            m_EditGui.Maximum = uint.Parse(Max);
            m_EditGui.Increment = uint.Parse(Step);
            m_EditGui.ValueChanged+= new EventHandler(ParamNumUpDown_ValueChanged);
            m_EditGui.BorderStyle = BorderStyle.FixedSingle;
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
        
        public override string ToString()
        {
            return "id=" + id + " Number<" + Min + "," + Max + ">";
        }
        
        public override void Update(DeviceSetup scanner)
        {
            try
            {
                uint valMin = uint.Parse(Min);
                uint valMax = uint.Parse(Max);            
                // The decimal control value is cast to uint before the range check; with Min "1"
                // and Max "10", a value of 7 is sent as setParameter(id, 7).
                uint newValue = (uint)m_EditGui.Value;                
                if(newValue >= valMin  && newValue <= valMax)
                {
                    scanner.setParameter(uint.Parse(id), newValue); 
                    if(scanner.Status == 0)
                    {
                        Value = m_EditGui.Value.ToString();
                        ValueNum = Value;
                    }
                    else
                        m_EditGui.Text = Value;
                
                }
                else
                    m_EditGui.Text = Value;
            }
            catch
            {
                // Any parse or device exception restores the last committed value.
                m_EditGui.Text = Value;
            }
        }
        private void ParamNumUpDown_ValueChanged(object Sender, EventArgs e)
        {
            Update(TheDevice);

        }
        public override void Show()
        {
            // ReadOnly blocks typing, so the value changes only through the up and down buttons.
            m_EditGui.ReadOnly = true;
            // The handler is detached so that loading Value does not send it back to the device;
            // Value must parse and lie within Minimum..Maximum, or the assignment throws.
            m_EditGui.ValueChanged -= new EventHandler(ParamNumUpDown_ValueChanged);
            m_EditGui.Value = uint.Parse(Value);
            m_EditGui.ValueChanged += new EventHandler(ParamNumUpDown_ValueChanged);
            m_ValueGui.Text = Name;
        }

    }
}
