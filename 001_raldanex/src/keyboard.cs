/*
 * On-screen touch keyboard that edits a bound myTextBox directly: a docked png image shows one of
 * two layouts, and a mouse press on it is turned into a key by GetKey and GetChar from its pixel
 * position. png1_MouseDown then inserts or deletes characters at the box's selection, or toggles
 * shift or the layout. All key geometry is written for a 240x162 image and is scaled once by
 * ResizeXY on the first SetKeyboard call. Assigning inputText picks the layout and hooks the box's
 * KeyDown, so a physical or scanner Enter raises EnterPress too.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace raldanex
{
    public class keyboard : UserControl
    {
        /// <summary>
        /// EnterPress is raised by the on-image enter key, by a Return keydown in the bound box, or
        /// when the scanner check reports enter; it is null-checked before each call.
        /// </summary>
        public delegate void DEnterPress();
        public DEnterPress EnterPress;
        
        /// <summary>
        /// Guards text_KeyDown against re-entry while EnterPress handlers run; every path that sets
        /// it clears it before returning.
        /// </summary>
        bool is1 = false;

        private myTextBox text;
        public myTextBox inputText
        {
            set
            {
                // Detaches the handler from the previous box so only the current box forwards
                // Enter.
                if (text != null) text.KeyDown -= new KeyEventHandler(text_KeyDown);
                text = value;
                // Digit-only and IP-format boxes open on the second layout; png1_MouseDown then
                // blocks shift and abc for digit-only boxes, so they stay there.
                if (text.myOnlyDigit || text.myIpFormat) SetKeyboard(true);
                else SetKeyboard(false);
                text.KeyDown += new KeyEventHandler(text_KeyDown);
            }
            get
            {
                return text;
            }
        }

        /// <summary>
        /// Toggled by the shift key and kept until pressed again, not reset after a character.
        /// </summary>
        private bool toUper = false;
        public bool ToUper { get { return toUper; } set { toUper = value; } }

        private bool numericKeyboard = false;
        
        /// <summary>
        /// Letters of the first layout, one string per row; GetChar indexes these by horizontal key
        /// slot.
        /// </summary>
        private string key11 = "qwertyuiop";
        private string key12 = "asdfghjkl";
        private string key13 = "zxcvbnm";
        private string key21 = "1234567890";
        private string key22 = "ąćęłńóśźż";
        private string key23 = ".,-/:;\"";

        /// <summary>
        /// Base geometry in pixels for a 240x162 image; ResizeXY rescales these fields in place.
        /// </summary>
        private int keyWidth = 22;
        private int keyHeight = 32;
        private int rowY1 = 7;
        private int colX1 = 2;
        private int colX2 = 13;
        private int colX3 = 37;
        private int distanceX = 2;
        private int distanceY = 8;

        /// <summary>
        /// Inclusive rectangles of the special keys, checked in GetKey only when the press hit no
        /// character key.
        /// </summary>
        private int shiftX1 = 2;
        private int shiftX2 = 29;
        private int shiftY1 = 91;
        private int shiftY2 = 118;
        private int abcX1 = 2;
        private int abcX2 = 57;
        private int abcY1 = 131;
        private int abcY2 = 158;
        private int spaceX1 = 62;
        private int spaceX2 = 177;
        private int spaceY1 = 131;
        private int spaceY2 = 158;
        private int backX1 = 210;
        private int backX2 = 237;
        private int backY1 = 91;
        private int backY2 = 118;
        private int enterX1 = 182;
        private int enterX2 = 237;
        private int enterY1 = 131;
        private int enterY2 = 158;

        private System.ComponentModel.IContainer components = null;
        private png png1;

        /// <summary>
        /// Klasa obsługująca klawiaturę na klienta
        /// </summary>
        public keyboard()
        {
            InitializeComponent();
        }
        
        void text_KeyDown(object sender, KeyEventArgs e)
        {
            if (is1) return;

            is1 = true;
            if (Laser.ScanerResult.enter == Laser.IfScanerReading(e.KeyValue, true))
            {
                if (EnterPress != null) EnterPress();
                is1 = false;
                return;
            }

            // When the scanner key is Enter, a plain Enter keydown is swallowed here and never
            // reaches the Return check below.
            if (Laser.scanerKey == (int)Keys.Enter && e.KeyValue == Laser.scanerKey)
            {
                is1 = false;
                return;
            }

            if (e.KeyCode == Keys.Return) { if (inputText.myEnterNotAllowed == false){ if (EnterPress != null) EnterPress(); } }
            is1 = false;
        }

        void SetKeyboard(bool numeric)
        {
            // Scaling must happen before the first press is decoded; ResizeXY does it only once.
            ResizeXY();
            if (numeric)
            {
                numericKeyboard = true;
                png1.Image = png1.resizeBitmap(raldanex.Properties.Resources.keyboard02);
            }
            else
            {
                numericKeyboard = false;
                png1.Image = png1.resizeBitmap(raldanex.Properties.Resources.keyboard01);
            }
        }

        private void png1_MouseDown(object sender, MouseEventArgs e)
        {
            
            string key = GetKey(e);
            if (key == null) return;

            // Enter works even with no box bound; every other key needs text, and character and
            // back keys also need it focused.
            if (key.ToLower() == "enter")
            {
                if (EnterPress != null) EnterPress();//metoda zdarzenie
                return;
            }
            else if (text == null) return;

            if (key.ToLower() == "shift")
            {
                if (text.myOnlyDigit) return;
                toUper = !toUper;
                return;
            }
            else if (key.ToLower() == "abc")
            {
                if (text.myOnlyDigit) return;
                SetKeyboard(!numericKeyboard);
                return;
            }
            if (text.Focused == false) return;

            // Assigning Text moves the caret, so the position is saved first and restored after
            // each edit.
            int startPos = text.SelectionStart;

            if(key.ToLower() == "back")
            {
                if (text.SelectionStart == 0 && text.SelectionLength == 0) return;
                if (text.SelectionLength == 0)
                {
                    // Deletes the character before the caret, e.g. "abc" with caret 3 becomes "ab"
                    // with caret 2.
                    text.Text = text.Text.Remove(text.SelectionStart - 1, 1);
                    text.SelectionStart = startPos - 1;
                }
                else
                {
                    text.Text = text.Text.Remove(text.SelectionStart, text.SelectionLength);
                    text.SelectionStart = startPos;
                }
                return;
            }
            else
            {
                char txt = key[0];
                KeyPressEventArgs PressEventArgs = new KeyPressEventArgs(txt);
                // The box's own key-press logic may replace the character or set Handled to reject
                // it.
                txt = text.eventKeyPress(PressEventArgs);
                if (PressEventArgs.Handled) return;

                if (text.SelectionLength > 0)
                {
                    text.Text = text.Text.Remove(text.SelectionStart, text.SelectionLength);
                    text.SelectionStart = startPos;
                }
                // A selected range is removed even when the box is full, so typing over a
                // selection still fits.
                if (text.Text.Length >= text.MaxLength) return;

                // With shift on these punctuation keys map to their shifted symbols instead of
                // being uppercased.
                if (txt == '-' && toUper) txt = '_';
                if (txt == '/' && toUper) txt = '\\';
                if (txt == '\'' && toUper) txt = '\"';

                string txt2 = toUper ? txt.ToString().ToUpper() : txt.ToString();
                // A box with myUpper forces uppercase whatever the shift state.
                if (text.myUpper) txt2 = txt2.ToUpper();

                text.Text = text.Text.Insert(text.SelectionStart, txt2);
                text.SelectionStart = startPos + 1;
                text.Select(text.SelectionStart, 0);
            }
        }

        private string GetKey(MouseEventArgs e)
        {
            int x = e.X;
            int y = e.Y;
            
            char ch = '\0';
            // Row bands: with base values YY=3+32+4=39, YY2=79, YY3=119; y exactly on a boundary
            // matches no row and falls to the special keys.
            int YY = rowY1/2 + keyHeight + distanceY/2;
            if (y<YY) { x -= colX1; ch = GetChar(1, x);}
            int YY2 = YY + distanceY/2 + keyHeight + distanceY/2;
            if (y > YY && y < YY2) { x -= colX2; ch = GetChar(2, x);}
            int YY3 = YY2 + distanceY/2 + keyHeight + distanceY/2;
            if (y > YY2 && y < YY3) { x -= colX3; ch = GetChar(3, x);}

                // No character key matched, so the original coordinates are tested against the
                // special rectangles; each hit plays the key sound.
                if (ch == 0) 
                {
                    x = e.X;
                    y = e.Y;
                    // Shift lies inside the third row band but left of colX3, e.g. x=10 gives
                    // 10-37<0, so GetChar returns '\0' and this test is reached; back at x=220
                    // gives slot 183/24=7, past the seven keys of that row.
                    if (x >= shiftX1 && x <= shiftX2 && y >= shiftY1 && y <= shiftY2) { system.Sound("klawisz.wav");return "shift"; }
                    else if (x >= abcX1 && x <= abcX2 && y >= abcY1 && y <= abcY2) { system.Sound("klawisz.wav"); return "abc"; }
                    else if (x >= backX1 && x <= backX2 && y >= backY1 && y <= backY2) { system.Sound("klawisz.wav"); return "back"; }
                    else if (x >= enterX1 && x <= enterX2 && y >= enterY1 && y <= enterY2) { system.Sound("klawisz.wav"); return "enter"; }
                    else if (x >= spaceX1 && x <= spaceX2 && y >= spaceY1 && y <= spaceY2) { system.Sound("klawisz.wav"); return " "; }
                    else return null;                
                
                }
                system.Sound("klawisz.wav");
                return ch.ToString();
            
        }

       
        /// <summary>
        /// Maps an offset within a row to a character of the active layout, e.g. row 1 at x=50:
        /// 50-2=48, 48/24=2, giving 'e'; returns '\0' for a gap past the row's end or an unknown
        /// row.
        /// </summary>
        char GetChar(int row, int x)
        {
            string keyRow = "";
            if (!numericKeyboard)
            {
                switch (row)
                {
                    case 1: keyRow = key11; break;
                    case 2: keyRow = key12; break;
                    case 3: keyRow = key13; break;
                }
            }
            else
            {
                switch (row)
                {
                    case 1: keyRow = key21; break;
                    case 2: keyRow = key22; break;
                    case 3: keyRow = key23; break;
                }
            }

            // A press in the gap just left of the first key counts as the first key.
            if (x > -distanceX && x < 0) x = 0;
            if (x >= 0)
            {
                int n = x / (distanceX + keyWidth);
                if (n < keyRow.Length)
                {
                    return keyRow[n];
                }
            }
            return '\0';
        } 

   
        /// <summary>
        /// Set on first scaling so later calls do not rescale already scaled values; size changes
        /// after that are not followed.
        /// </summary>
        bool isResizeXY = false;
        void ResizeXY()
        {
            if (isResizeXY) return;
            isResizeXY = true;

            int W = ClientSize.Width;
            int H = ClientSize.Height;
                // Multiplying before dividing keeps integer precision, e.g. width 480 gives
                // keyWidth 22*480/240=44.
                keyWidth = keyWidth*W/240;
                keyHeight = keyHeight*H/162;
                rowY1 = rowY1*H/162;
                colX1 = colX1*W/240;
                colX2 = colX2*W/240;
                colX3 = colX3*W/240;
                distanceX = distanceX*W/240;
                distanceY = distanceY*H/162;
                shiftX1 = shiftX1 * W / 240;
                shiftX2 = shiftX2 * W / 240;
                shiftY1 = shiftY1 * H / 162;
                shiftY2 = shiftY2 * H / 162;
                abcX1 = abcX1 * W / 240;
                abcX2 = abcX2 * W / 240;
                abcY1 = abcY1 * H / 162;
                abcY2 = abcY2 * H / 162;
                spaceX1 = spaceX1 * W / 240;
                spaceX2 = spaceX2 * W / 240;
                spaceY1 = spaceY1 * H / 162;
                spaceY2 = spaceY2 * H / 162;
                backX1 = backX1 * W / 240;
                backX2 = backX2 * W / 240;
                backY1 = backY1 * H / 162;
                backY2 = backY2 * H / 162;
                enterX1 = enterX1 * W / 240;
                enterX2 = enterX2 * W / 240;
                enterY1 = enterY1 * H / 162;
                enterY2 = enterY2 * H / 162;
                   
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The image fills the control at the 240x162 design size and its MouseDown drives all key
        /// handling.
        /// </summary>
        private void InitializeComponent()
        {
            this.png1 = new png();
            ((System.ComponentModel.ISupportInitialize)(this.png1)).BeginInit();
            this.SuspendLayout();
            // 
            // png1
            // 
            this.png1.Dock = DockStyle.Fill;
            this.png1.Location = new Point(0, 0);
            this.png1.Name = "png1";
            this.png1.NoBeep = true;
            this.png1.Size = new Size(240, 162);
            this.png1.MouseDown += new MouseEventHandler(this.png1_MouseDown);
            // 
            // keyboard
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.png1);
            this.Name = "keyboard";
            this.Size = new Size(240, 162);
            ((System.ComponentModel.ISupportInitialize)(this.png1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
