/*
 * Reads raw text from a device opened with the native CreateFile call and shows each complete
 * "$"-delimited sentence in a scrolling text box. Setting ActivateDataCapture to true opens the
 * handle and enables a 200 ms Forms timer. Each tick reads up to 1024 bytes, appends them as ASCII
 * to m_strSatData and calls ProcessData to pull out sentences. Setting ActivateDataCapture to
 * false, which Dispose also does, stops the timer and closes the handle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace RawData
{
  public class RawData : UserControl
  {
    private IContainer components;
    private Timer timerRaw;
    private TextBox txtSatData1;
    private const uint GENERIC_READ = 0x80000000;
    private const int OPEN_EXISTING = 3;
    /// <summary>
    /// Native handle from CreateFile; 0 means no port is open, and the close path checks for that
    /// value.
    /// </summary>
    private int m_iPortHandle;
    private bool m_bPauseData;

    public RawData()
    {
      this.InitializeComponent();
      // Reassigning through the overridden setters copies the control's colours onto the text box.
      this.BackColor = base.BackColor;
      this.ForeColor = base.ForeColor;
      this.txtSatData1.ForeColor = base.ForeColor;
      this.txtSatData1.BackColor = base.BackColor;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Stops polling and releases the native handle before the timer itself is disposed.
        this.ActivateDataCapture = false;
        this.timerRaw.Dispose();
      }
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.timerRaw = new Timer();
      this.txtSatData1 = new TextBox();
      base.SuspendLayout();
      this.timerRaw.Interval = 200;
      this.timerRaw.Tick += new EventHandler(this.timerRaw_Tick);
      this.txtSatData1.AcceptsReturn = true;
      this.txtSatData1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
      this.txtSatData1.BackColor = Color.Black;
      this.txtSatData1.ForeColor = Color.SandyBrown;
      this.txtSatData1.Location = new Point(0, 0);
      this.txtSatData1.MaxLength = 0x3e8;
      this.txtSatData1.Multiline = true;
      this.txtSatData1.Name = "txtSatData1";
      this.txtSatData1.ScrollBars = ScrollBars.Both;
      this.txtSatData1.Size = new Size(0xda, 190);
      this.txtSatData1.TabIndex = 0;
      this.txtSatData1.Text = "SatData1";
      this.txtSatData1.WordWrap = false;
      base.AutoScaleDimensions = new SizeF(96f, 96f);
      base.AutoScaleMode = AutoScaleMode.Dpi;
      this.BackColor = Color.Black;
      base.Controls.Add(this.txtSatData1);
      this.ForeColor = Color.Silver;
      base.Name = "RawData";
      base.Size = new Size(0xda, 190);
      base.ResumeLayout(false);
    }
    /// <summary>Gets or sets whether data is being captured from the port.
    /// Setting it opens or closes the port and starts or stops polling.</summary>
    public bool ActivateDataCapture
    {
      get
      {
        return timerRaw.Enabled;
      }
      set
      {
        if(value==true)
        {
          //first access the comm port as a file in READ only mode
          m_iPortHandle = CreateFile("GPD1:", GENERIC_READ, 0, 0, OPEN_EXISTING, 0, 0);
          // Both 0 and -1 count as failure; the handle is reset to 0 so that a later false
          // assignment skips CloseHandle.
          if(m_iPortHandle==0 || m_iPortHandle==-1)
          {
            m_iPortHandle = 0;
            MessageBox.Show("Port failed to open");
            return;
          }
          // Clears the designer placeholder text before any sentence is appended.
          txtSatData1.Text = "";

          timerRaw.Enabled = true;  // start the WM_TIMER for data polling
          return;
        }else
        {
          //turn timer off to stop data capture.
          timerRaw.Enabled = false;
          if(m_iPortHandle!=0)
          {
            CloseHandle(m_iPortHandle);
            m_iPortHandle = 0;
          }
        }
      }
    }
    public override Color BackColor
    {
      get
      {
        return base.BackColor;
      }
      set
      {
        base.BackColor = value;
        txtSatData1.BackColor = value;
      }
    }

    public override Color ForeColor
    {
      get
      {
        return base.ForeColor;
      }
      set
      {
        base.ForeColor = value;
        txtSatData1.ForeColor = value;
      }
    }
    public bool PauseDataCapture
    {
      set
      {
        m_bPauseData = value;
      }
    }
    public bool Paused
    {
      get
      {
        return m_bPauseData;
      }
    }
    private struct OVERLAPPED
    {
      public int Internal;
      public int InternalHigh;
      public int Offset;
      public int OffsetHigh;
      public int hEvent;
    }

    [DllImport("coredll.dll")]
    private static extern int CreateFile(string lpFileName, uint dwDesiredAccess, int dwShareMode, int lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile);
    [DllImport("coredll.dll")]
    private static extern bool ReadFile(int hFile, byte[] lpBuffer, int nNumberOfBytesToRead, ref int lpNumberOfBytesRead, ref OVERLAPPED lpOverlapped);
    [DllImport("coredll.dll")]
    private static extern bool CloseHandle(int hObject);

    /// <summary>
    /// Holds received text not yet shown, so a sentence split across two reads is joined on a later
    /// tick.
    /// </summary>
    private string m_strSatData = "";
    /// <summary>
    /// Timer tick routine. It checks to see if there is data waiting to 
    /// be read on the comm port. It is serialized with itself
    /// </summary>
    private void timerRaw_Tick(object sender, EventArgs e)
    {
      int hPort = m_iPortHandle;
      byte[] pData = new byte[1024];
      int nBytesToRead = pData.Length;
      int nBytesRead = 0;
      OVERLAPPED rOverlapped = new OVERLAPPED();
      bool bResult;

      //turn timer off until read is finished
      timerRaw.Enabled = false;

      // read the comm port until all the bytes in the buffer are read
      bResult = ReadFile(hPort, pData, nBytesToRead, ref nBytesRead, ref rOverlapped);
      
      // Only a successful read adds text, and exactly nBytesRead bytes are decoded. The timer is
      // re-enabled whatever the result, so polling continues on the next tick.
      if (bResult)
      {
        string buffer = "";

        char[] temp = System.Text.Encoding.ASCII.GetChars(pData,0,nBytesRead);
        buffer = new string(temp);
        m_strSatData = m_strSatData + buffer;
        // the data is in the buffer
        ProcessData();
      }
      timerRaw.Enabled = true;
    }
  /// <summary>
  /// Sentences run from a "$" up to, but not including, the next "$", so the last one stays
  /// buffered until another "$" arrives. For example, "xx$A,1$B" gives startChr 2 and endChr 6,
  /// shows "$A,1", and Remove(0, 6) leaves "$B". Any text before the first "$" is dropped.
  /// </summary>
  private void ProcessData()
  {
    string oneSentence = "";
    bool moreMessages = true;
    int startChr = 0;
    int endChr = 0;

    while(moreMessages)
    {
      startChr = m_strSatData.IndexOf("$", 0);
      endChr = m_strSatData.IndexOf("$", startChr+1);
      // With no "$" both indexes are -1, and with one "$" endChr is -1, so the loop ends either
      // way.
      if (endChr <= startChr) moreMessages = false;
      if (moreMessages)
      {
        oneSentence = m_strSatData.Substring(startChr, endChr - startChr);
        m_strSatData = m_strSatData.Remove(0, (endChr));
      }
      // While paused, sentences are still removed from the buffer but are never shown.
      if (moreMessages & !m_bPauseData)
      {
        const int dispMax = 5120;
        int dispCurrent = 0;
        string txtBuffer = txtSatData1.Text;
        txtBuffer = txtBuffer + oneSentence + "\n";
        dispCurrent = txtBuffer.Length;
        // Keeps only the newest 5120 characters; 5200 characters are cut to the final 5120.
        if (dispCurrent > dispMax)
          txtBuffer = txtBuffer.Substring(dispCurrent - dispMax);
        txtSatData1.Select(0, 0); // Mono's TextBox fails replacing the text of a selection
        txtSatData1.Text = txtBuffer;
        // Puts the caret at the end so that ScrollToCaret brings the newest sentence into view.
        txtSatData1.SelectionStart = dispCurrent;
        txtSatData1.ScrollToCaret();
        txtSatData1.Refresh();
      }
    }
  }
}
}
