using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using DEVICE_SETUP;
namespace Mobile
{
    /// <summary>
    /// The setup dialog: a tree of the groups and settings of the model's settings list. The
    /// selected setting's controls show above the tree and each edit goes straight to the device.
    /// The configuration text holds one "id=value" line per setting, in list order.
    /// </summary>
    public class frmMain : Form
    {
        private TreeView treeSettings;
        private Button btnOk;
        private Button btnCancel;
        private DeviceSetup m_Device = new DeviceSetup();
        /// <summary>
        /// Every setting of the list in order, hidden ones included, and the same by id.
        /// </summary>
        private ArrayList m_Parameters = new ArrayList();
        private Hashtable m_ParametersById = new Hashtable();
        private Parameter m_Shown;

        /// <summary>
        /// Settings whose id is in hiddenIds keep their value but get no place in the tree.
        /// </summary>
        public frmMain(string xml, string title, int[] hiddenIds)
        {
            InitializeComponent();
            Text = title;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            treeSettings.Nodes.Add(CreateNode(doc.DocumentElement, hiddenIds));
            treeSettings.ExpandAll();
        }

        private void InitializeComponent()
        {
            treeSettings = new TreeView();
            btnOk = new Button();
            btnCancel = new Button();
            treeSettings.Location = new Point(8, 128);
            treeSettings.Size = new Size(344, 200);
            treeSettings.HideSelection = false;
            treeSettings.AfterSelect += new TreeViewEventHandler(treeSettings_AfterSelect);
            btnOk.Location = new Point(196, 336);
            btnOk.Size = new Size(75, 24);
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnCancel.Location = new Point(277, 336);
            btnCancel.Size = new Size(75, 24);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            ClientSize = new Size(360, 368);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.Add(treeSettings);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
        }

        private TreeNode CreateNode(XmlNode node, int[] hiddenIds)
        {
            SetupNode setupNode = SetupNodeFactory.Create(node, m_Device);
            Parameter parameter = setupNode as Parameter;
            if (parameter != null)
            {
                m_Parameters.Add(parameter);
                m_ParametersById[parameter.id] = parameter;
                if (hiddenIds != null && Array.IndexOf(hiddenIds, int.Parse(parameter.id)) >= 0)
                    return null;
            }
            TreeNode treeNode = new TreeNode(setupNode.Name);
            treeNode.Tag = setupNode;
            // Only a group's children are nodes; a setting's children are its limits or choices.
            if (parameter == null)
                foreach (XmlNode child in node.ChildNodes)
                    if (child is XmlElement)
                    {
                        TreeNode childNode = CreateNode(child, hiddenIds);
                        if (childNode != null)
                            treeNode.Nodes.Add(childNode);
                    }
            return treeNode;
        }

        private void treeSettings_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (m_Shown != null)
            {
                Controls.Remove(m_Shown.ValueGui);
                Controls.Remove(m_Shown.EditGui);
                m_Shown = null;
            }
            Parameter parameter = e.Node.Tag as Parameter;
            if (parameter == null)
                return;
            Controls.Add(parameter.ValueGui);
            Controls.Add(parameter.EditGui);
            parameter.Show();
            m_Shown = parameter;
        }

        public string GetStrConfig()
        {
            string s = "";
            foreach (Parameter parameter in m_Parameters)
                s += parameter.id + "=" + parameter.Value + "\r\n";
            return s;
        }

        /// <summary>
        /// Takes the values of the lines whose id is known; the shown setting shows its new value.
        /// </summary>
        public void SetStrConfig(string config)
        {
            foreach (string line in config.Split('\r', '\n'))
            {
                int eq = line.IndexOf('=');
                Parameter parameter = eq < 0 ? null : (Parameter)m_ParametersById[line.Substring(0, eq)];
                if (parameter == null)
                    continue;
                parameter.Value = line.Substring(eq + 1);
                EnumParameter enumParameter = parameter as EnumParameter;
                parameter.ValueNum = enumParameter != null ? enumParameter.Enums[parameter.Value] : parameter.Value;
            }
            if (m_Shown != null)
                m_Shown.Show();
        }

        public bool OkClosing()
        {
            return DialogResult == DialogResult.OK;
        }

        /// <summary>
        /// Every line must be id=value for a known id, with a number within the limits of an
        /// integer setting or a listed name of a choice setting.
        /// </summary>
        public bool validateConfigurationString(string config)
        {
            if (config == null)
                return false;
            foreach (string line in config.Split('\r', '\n'))
            {
                if (line.Length == 0)
                    continue;
                int eq = line.IndexOf('=');
                Parameter parameter = eq < 0 ? null : (Parameter)m_ParametersById[line.Substring(0, eq)];
                if (parameter == null)
                    return false;
                string value = line.Substring(eq + 1);
                EnumParameter enumParameter = parameter as EnumParameter;
                if (enumParameter != null && enumParameter.Enums[value] == null)
                    return false;
                IntegerParameter integerParameter = parameter as IntegerParameter;
                uint number;
                if (integerParameter != null && (!uint.TryParse(value, out number)
                    || number < uint.Parse(integerParameter.Min) || number > uint.Parse(integerParameter.Max)))
                    return false;
            }
            return true;
        }
    }
}
