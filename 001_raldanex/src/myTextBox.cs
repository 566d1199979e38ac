/*
 * A TextBox that filters typed keys according to its flags (digits only, a leading minus, one
 * decimal point with a digit limit after it, IP-style digits and dots, upper case), and that turns
 * ',', '*' and '#' into '.'. OnKeyPress runs eventKeyPress, which rejects a key by setting Handled
 * and returns the character to write back into KeyChar. OnTextChanged and OnGotFocus use static
 * flags shared by every instance to ignore the nested calls they trigger themselves. A read-only
 * box hands focus to the sibling box that was focused last.
 */
using System.Windows.Forms;

namespace raldanex{
public class myTextBox: TextBox {
    #region --- Property Get\Set Declaration

    private UtilFun U = new UtilFun();

    /// <summary>
    /// Because these flags are static, a handler running on one instance also blocks the same
    /// handler on all other instances until the flag is reset.
    /// </summary>
    static bool
        is1,
        is2
    ;
    /// <summary>
    /// This is set by an editable box when it gets focus. A read-only sibling reads it to decide
    /// where focus goes.
    /// </summary>
    private bool focused = false;

    public bool myOnlyDigit { get; set; }

    public bool myNegativeAllowed { get; set; }

    public bool myCommaAllowed { get; set; }

    /// <summary>
    /// This limit is checked only when both myOnlyDigit and myCommaAllowed are set.
    /// </summary>
    public int myAfterComma  { get; set;      }
    
    public bool myIpFormat  { get; set; }
    public bool myUpper { get; set; }
    
    public bool myEnterNotAllowed { get; set; }
    
    #endregion

    /// <summary>
    /// Each rejection returns at once, so the later checks don't run. A single quote is rejected
    /// whatever the flags are.
    /// </summary>
    public char eventKeyPress(KeyPressEventArgs e)
    {
        char retPress=e.KeyChar;
        if (e.KeyChar=='\'')
        {
            e.Handled = true;
            return retPress;

        }
        if (myUpper) retPress = char.ToUpper(retPress);

        if (this.myOnlyDigit) {
            // These keys are mapped before the validity test, so they count as the decimal point.
            if ((retPress == ',') || (retPress == '*') || (retPress == '#')) retPress = '.';
            if (!(((retPress >= '0') && (retPress <= '9')) 
                    || (retPress == '.') && (this.myCommaAllowed) 
                    || (retPress == 8) || (retPress == 127)
                    || (retPress == '-') && (this.myNegativeAllowed)
                    ))
            {
                e.Handled = true; return retPress;}
            // Text[0] throws when Text is empty. The empty catch then lets the key through.
            try  {
                // With Text "5" and the caret at 0, a '0' is rejected, while ".5" accepts it and
                // becomes "0.5". With Text "0" and the caret at 1, a second '0' is rejected.
                if (
                    (retPress == '0') &&
                     (this.SelectionStart == 0) &&
                     (this.SelectionLength == 0) &&
                     (this.Text[0] != '.') ||
                     (retPress == '0') && (this.SelectionStart==1) && (this.Text[0]=='0')
                    )
                {
                    ///  if first symbol is 0,but not 0.
                    e.Handled = true; return retPress;   }
            }            catch            {            }


            
            if (this.myNegativeAllowed) 
            {
                   
                // A '-' is accepted only at position 0, and only when Text has no '-' yet.
                if ((retPress == '-') && ((this.SelectionStart > 0) || (U.OkFormat(Text, '-') == 1)))
                   {
                       e.Handled = true;
                       return retPress;
                   }
                // Any key typed in front of an existing '-' is rejected, so the sign stays first.
                if (Text.IndexOf('-', this.SelectionStart) > -1) 
                    {
                    e.Handled = true;                    return retPress;}
            }

            if (this.myCommaAllowed) 
            {
                    
                // The count of '.' in Text blocks a second point, and also a point typed into
                // blank text.
                int i = U.OkFormat(Text,  '.') ;
                if (((i == 1) || (Text.Trim().Length == 0)) && (retPress == '.'))
                    {
                        e.Handled = true;
                        return retPress;
                    }
                    string[] ss = Text.Trim().Split('.');
                    // With myAfterComma 2 and Text "3.14", the caret at 4 gives 4 > 1 and 2 > 1,
                    // so the digit is rejected. If the text has no point, or the key isn't a
                    // digit, the method returns here and skips the IP check.
                    if ((ss.Length > 1) && (retPress >= '0') && (retPress <= '9'))
                    {
                        if ((this.SelectionStart > ss[0].Length) && (ss[1].Trim().Length > (myAfterComma-1)))
                        {
                            e.Handled = true;                            return retPress;
                        }

                    }
                    else return retPress;

            }
        }

        if (myIpFormat)
        {
            if (retPress == 127 || retPress == 8) { return retPress; }
            if (retPress == ',' || retPress == '*' || retPress == '#')
                retPress = '.';
            if ((retPress != '.') && (!char.IsDigit(retPress)))
            {
                e.Handled = true; 
                return retPress;
            }

        }

        return retPress;
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        base.OnKeyPress(e);
        // Base raises KeyPress before this line, so handlers of that event see the original
        // character.
        e.KeyChar = this.eventKeyPress(e);
    }

    protected override void OnTextChanged(System.EventArgs e)
    {
        base.OnTextChanged(e);
        // Assigning Text below raises TextChanged again, and this flag makes that nested call
        // return at once.
        if (is1) return;
        is1 = true;

        if (myOnlyDigit)
        {
            if (Text.Length < 1)
            {
                is1 = false;
                return;
            }
            // Any ',', '*' or '#' that still reaches Text, for example by pasting, is replaced
            // here with '.'.
            if (Text.IndexOfAny(new char[] { ',', '*', '#' }) > -1)
            {
                // Assigning Text moves the caret. The length is unchanged, so the saved position
                // stays valid.
                int s = SelectionStart;
                Text = Text.Replace(',', '.').Replace('*', '.').Replace('#', '.');
                SelectionStart = s;
            }
        }
       
        is1 = false;
        return;
    }

    protected override void OnGotFocus(System.EventArgs e)
    {
        base.OnGotFocus(e);
        if (is2) return;
        is2 = true;
        if (this.ReadOnly)
        {
            bool canF = false;
            foreach (System.Windows.Forms.Control c in Parent.Controls)
            {
                // Sibling boxes are found by matching their type name.
                if (c.GetType().ToString().IndexOf("myTextBox") == -1) continue;
                if (((myTextBox)c).focused)
                {
                    int selectionStart = ((myTextBox)c).SelectionStart;
                    int selectionLength = ((myTextBox)c).SelectionLength;
                    c.Focus();
                    ((myTextBox)c).Select(selectionStart, selectionLength);
                    canF = true;
                }
            }
            if (!canF) Parent.Focus();
        }
        else
        {
            foreach (System.Windows.Forms.Control c in Parent.Controls)
            {
                if (c.GetType().ToString().IndexOf("myTextBox") == -1) continue;
                ((myTextBox)c).focused = false;
            }
            focused = true;
        }
        is2 = false;

    }



}

    public class UtilFun
    {
        /// <summary>
        /// This returns the number of times C occurs in the trimmed text. For example, "1.2.3"
        /// gives 2, and empty text gives 0.
        /// </summary>
        public int OkFormat(string Text, char C)
        {
            string[] ss = Text.Trim().Split(C);
            return ss.Length - 1;
        }
    }
 
}
