/*
 * A Label that, on each text change, cuts its Text so that it fits the control width less 13
 * pixels. It measures prefixes with a Graphics from a temporary control. The shortened text is
 * written back through Text, which raises the same handler again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace raldanex
{
    public class myLabel : System.Windows.Forms.Label
    {
       
       #region Component Designer generated code
         protected override void Dispose(bool disposing)
         {
            if (disposing && (components != null))
              {
                 components.Dispose();
              }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        private IContainer components = null;

        public myLabel()
        {
            InitializeComponent();
        }

        public myLabel(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
            //cięcie textu
        bool is1 = false;
        /// <summary>
        /// is1 blocks re-entry while the handler runs, because assigning Text below raises
        /// OnTextChanged again; the nested call returns at once.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (is1)
                return;
            is1 = true;
            if (this.Text.Length == 0)
            {
                base.OnTextChanged(e);
                is1 = false;
                return;
            }
            // A throwaway control supplies a Graphics for measuring; both are disposed after it.
            Control control = new Control();
            Graphics g = control.CreateGraphics();
            // Usable width: Width less a 13-pixel margin.
            int x = Width - 13;
            if (x >= (int)g.MeasureString(Text, Font).Width)
            {
                g.Dispose();
                control.Dispose();
                // The base shows the new text (Mono's label repaints only from there).
                base.OnTextChanged(e);
                is1 = false;
                return;
            }
            int n;
            // The loop finds the first prefix wider than x. For example, if five characters first
            // exceed x, n is 5 and Text becomes those five characters.
            for (n = 1; n <= Text.Trim().Length; n++)
            {
                if (x < (int)g.MeasureString(Text.Substring(0, n), Font).Width)
                {
                    break;
                }
            }
            g.Dispose();
            control.Dispose();
            // The assignment re-enters this handler, which returns early, so base.OnTextChanged
            // runs once.
            Text = Text.Substring(0, n);
            base.OnTextChanged(e);
            is1 = false;
             
        }        
    }
}
