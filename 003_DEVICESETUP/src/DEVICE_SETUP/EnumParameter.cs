/*
 * Binds an enumerated device parameter to a label and a drop-down list. The factory fills Enums
 * and then calls Init, which resolves the stored value and builds the controls. Show refills the
 * list with the change handler detached. After that, a user pick runs Update, which sends the
 * chosen entry's numeric value with setParameter and commits Value and ValueNum only when the
 * device status is 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DEVICE_SETUP
{
    public class EnumParameter : Parameter
    {   
        /// <summary>
        /// This control displays the current value of the parameter
        /// </summary>
        private Label m_ValueGui;
        /// <summary>
        /// This control gets the new value of the parameter
        /// </summary>
        private ComboBox m_EditGui;
        public EnumCollection Enums;
        public EnumParameter() 
        {    
            Enums = new EnumCollection();
        }
        public void Init(string ParamName, string ParamId, string ParamValue, DeviceSetup Dev)
        {
            TheDevice = Dev;
            Name = ParamName;
            Type = "ENUM";
            id = ParamId;
            Value = ParamValue;
            // Enums must be filled before Init is called, since ValueNum is looked up here.
            ValueNum = Enums[Value];

            //create gui controls
            m_ValueGui = new Label();
            m_EditGui = new ComboBox();
            m_EditGui.Location = new System.Drawing.Point(192, 96);
            m_EditGui.Name = "ParamEditTextBox";
            m_EditGui.Size = new System.Drawing.Size(140, 21);
            m_EditGui.TabIndex = 1;
            // DropDownList lets the user pick only listed items, not type free text.
            m_EditGui.DropDownStyle = ComboBoxStyle.DropDownList;
            m_EditGui.Text = "...";
            m_EditGui.SelectedIndexChanged += new System.EventHandler(this.ParamEditComboBox_SelectedIndexChanged);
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
            // Gives text such as "id=7 Enum[a,b]" for two entries.
            string s = "id="+id+" Enum[";
            for(int i = 0; i < Enums.Length ; i++) 
            {
                if(i!= 0)
                    s += ",";
                s += Enums[i];
            }
            s+="]";
            return s;
        } 
        private void FillCombo()
        {
            // The list is cleared first because Show calls this on every display.
            m_EditGui.Items.Clear();          
            for(int i = 0; i < Enums.Length ; i++)    
            {
                string values = Enums[i].ToString() as string;
                m_EditGui.Items.Add(Enums.GetValueName(values));
            }

        }
        public override void Update(DeviceSetup device)
        {
            // The combo text is read first as an entry name, and the result is parsed as a uint,
            // so if that name maps to "3", val1 becomes 3.
            string text = Enums[m_EditGui.Text];

            uint val1 = 0;
            try
            {
                if(text != null)
                    val1 = uint.Parse(text);
                else
                {
                    // No name matched, so the text is read as a number; non-numeric text makes
                    // int.Parse throw, and the catch restores the combo text.
                    text = Enums[int.Parse(m_EditGui.Text)];
                    if(text != null)
                    {
                        val1 = uint.Parse(m_EditGui.Text);
                        // The typed number is replaced by the entry's name.
                        m_EditGui.Text = Enums.GetValueName(text);
                    }
                }

                if(text != null)
                {
                    device.setParameter(uint.Parse(id), val1);      
                    // On a nonzero status, Value and ValueNum keep their previous contents.
                    if(device.Status == 0)
                    {
                        Value = Enums.GetValueName(text);
                        ValueNum = text;
                    }
                
                }
                else
                    m_EditGui.Text = Enums.GetValueName(text);                
            }
            catch
            {
                m_EditGui.Text = Enums.GetValueName(text);   
            }
            
        }
        public override void Show()
        {
            // The handler is detached so that setting the stored text does not run Update and
            // write the value back to the device.
            m_EditGui.SelectedIndexChanged -= new System.EventHandler(this.ParamEditComboBox_SelectedIndexChanged);
            FillCombo();
            m_EditGui.Enabled = true;
            m_EditGui.Text = Value;
            m_EditGui.SelectedIndexChanged += new System.EventHandler(this.ParamEditComboBox_SelectedIndexChanged);
            m_ValueGui.Text = Name;
        }
        private void ParamEditComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {            
            this.Update(TheDevice);
        }
    }
}
