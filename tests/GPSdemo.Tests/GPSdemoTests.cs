/*
 * Tests the GPS demo's form, track logger, raw-data view and about box against a file of NMEA
 * sentences. The constructor writes two one-second bursts (GGA, GSA, two GSV and RMC) to a
 * temporary file, points GPS_INPUT at it and clears GPS_START. Data arrives over time, so tests
 * pump the message loop until a label shows the expected state. Drawing is checked by counting
 * pixels of given colours in the rendered controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SatelliteData;
using Xunit;

namespace GPSdemo.Tests
{
    /// <summary>The jobs of the GPS demo, each on two seconds of a receiver's NMEA output.</summary>
    public class GPSdemoTests : IDisposable
    {
        // 52°30'12" N 13°24'36" E, 100 m, 12.5 knots on 45°; 8 satellites in view, 5 used.
        private static string Second(string time) =>
            Nmea("GPGGA," + time + ",5230.200,N,01324.600,E,1,05,1.2,100.0,M,47.0,M,,") +
            "$GPGSA,A,3,03,06,12,19,09,,,,,,,,2.0,1.2,1.6*33\r\n" +
            "$GPGSV,2,1,08,03,45,060,40,06,70,140,45,09,20,220,30,12,35,300,38*72\r\n" +
            "$GPGSV,2,2,08,17,10,020,22,19,55,095,42,22,15,180,,25,05,260,18*74\r\n" +
            Nmea("GPRMC," + time + ",A,5230.200,N,01324.600,E,12.5,45.0,141226,,,A");

        /// <summary>A sentence with its checksum, the XOR of its characters.</summary>
        private static string Nmea(string sentence)
        {
            // XOR of every character between $ and *, written as two uppercase hex digits and
            // followed by CRLF. The fixed GSA and GSV lines above already carry their own
            // checksums.
            int sum = 0;
            foreach (char c in sentence) sum ^= c;
            return "$" + sentence + "*" + sum.ToString("X2") + "\r\n";
        }

        private readonly string m_nmea = Path.GetTempFileName();
        private readonly string m_log = Path.GetTempFileName();

        public GPSdemoTests()
        {
            // Times 12:00:00 and 12:00:01; tests wait for the clock to end in ":01" to know the
            // second burst has been shown.
            File.WriteAllText(m_nmea, Second("120000.00") + Second("120001.00"));
            Environment.SetEnvironmentVariable("GPS_INPUT", m_nmea);
            Environment.SetEnvironmentVariable("GPS_START", null); // the receiver starts with the test
        }

        public void Dispose()
        {
            File.Delete(m_nmea);
            File.Delete(m_log);
        }

        /// <summary>
        /// Runs the message loop in 20 ms steps until done or the timeout (5 s by default). On
        /// timeout it returns silently, so the assertions that follow report the failure. Pump(()
        /// =&gt; false, 500) simply waits 500 ms.
        /// </summary>
        private static void Pump(Func<bool> done, int ms = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Searches nested controls; [0] throws if no control has that name.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// Renders the control with DrawToBitmap and counts pixels whose ARGB equals the colour
        /// exactly.
        /// </summary>
        private static int Count(Control control, Color color)
        {
            using (var bmp = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                int n = 0;
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                        if (bmp.GetPixel(x, y).ToArgb() == color.ToArgb()) n++;
                return n;
            }
        }

        [Fact]
        public void HeadingTabAndStatusLinesShowTheFix()
        {
            using (var form = new Form1())
            {
                form.Show();
                Label status = Find<Label>(form, "lblStatus");
                Pump(() => status.Text.StartsWith("Of "));

                // 8 comes from the GSV count and 5 from the satellites listed in GSA.
                Assert.Equal("Of 8 Satellites Visible, 5 are Useful.", status.Text);
                DateTime local = new DateTime(2026, 12, 14, 12, 0, 0, DateTimeKind.Utc).ToLocalTime();
                // The clock shows the RMC's UTC time converted to local time.
                Assert.Equal(local.ToString("M/d/yyyy HH:mm:ss"), Find<Label>(form, "lblClock").Text);
                // 5230.200 is 52° 30.200 min, and 0.200 min is 12 sec. 01324.600 is 13° 24.6 min,
                // that is 24 min 36 sec.
                Assert.Equal("52°30min 12sec N", Find<Label>(form, "lblLatitude").Text);
                Assert.Equal("13°24min 36sec E", Find<Label>(form, "lblLongitude").Text);
                // 100.0 m × 3.2808 = 328.08, shown as 328.1 feet.
                Assert.Equal("328.1 Feet", Find<Label>(form, "lblAltitude").Text);
                var heading = Find<Heading.Heading>(form, "heading1");
                // Speed and bearing come from the RMC's 12.5 and 45.0.
                Assert.Equal(12.5, heading.SpeedInKnots);
                Assert.Equal(45, heading.Bearing);
                form.Close();
            }
        }

        [Fact]
        public void SatellitesTabDrawsUsedAndUnusedSatellites()
        {
            using (var form = new Form1())
            {
                form.Show();
                Label status = Find<Label>(form, "lblStatus");
                Pump(() => status.Text.StartsWith("Of "));

                var map = Find<SatelliteMap.SatelliteMap>(form, "satelliteMap1");
                // YellowGreen and Goldenrod are the colours the test takes for used and unused
                // satellites; both must appear.
                Assert.True(Count(map, Color.YellowGreen) > 0);
                Assert.True(Count(map, Color.Goldenrod) > 0);
                var bar = Find<SignalStrength.SignalStrength>(form, "signalStrength1");
                // With 5 of 8 satellites used, green bars must outweigh goldenrod ones.
                Assert.True(Count(bar, Color.Green) > Count(bar, Color.Goldenrod));
                form.Close();
            }
        }

        [Fact]
        public void SatellitesTabLeavesNoTrailOfAMovedSatellite()
        {
            // Satellite 7, not used, moves from north to south.
            File.WriteAllText(m_nmea, Second("120000.00") + Nmea("GPGSV,1,1,01,07,70,000,30") + Second("120001.00") + Nmea("GPGSV,1,1,01,07,70,180,30"));
            using (var form = new Form1())
            {
                form.Show();
                Label status = Find<Label>(form, "lblStatus");
                Pump(() => status.Text.StartsWith("Of "));
                var map = Find<SatelliteMap.SatelliteMap>(form, "satelliteMap1");
                using (var screen = new Bitmap(map.Width, map.Height))
                {
                    var rect = new Rectangle(0, 0, screen.Width, screen.Height);
                    // disc records every goldenrod pixel once the first second is shown; that data
                    // ends with satellite 7 at azimuth 0.
                    map.DrawToBitmap(screen, rect);
                    var disc = new List<Point>();
                    for (int x = 0; x < screen.Width; x++)
                        for (int y = 0; y < screen.Height; y++)
                            if (screen.GetPixel(x, y).ToArgb() == Color.Goldenrod.ToArgb()) disc.Add(new Point(x, y));
                    Label clock = Find<Label>(form, "lblClock");
                    Pump(() => clock.Text.EndsWith(":01"));
                    // After the clock reaches ":01" the map is drawn again. None of the recorded
                    // pixels may still be goldenrod, yet goldenrod must still appear where the
                    // moved satellite now is.
                    map.DrawToBitmap(screen, rect);

                    Assert.NotEmpty(disc);
                    Assert.DoesNotContain(disc, p => screen.GetPixel(p.X, p.Y).ToArgb() == Color.Goldenrod.ToArgb());
                    Assert.True(Count(map, Color.Goldenrod) > 0);
                }
                form.Close();
            }
        }

        [Fact]
        public void HeadingTabIgnoresASentenceWithAWrongChecksum()
        {
            // The second GGA's altitude is changed after its checksum was made.
            File.WriteAllText(m_nmea, Second("120000.00") + Second("120001.00").Replace(",100.0,M", ",9999.0,M"));
            // The tampered GGA must be rejected, while the clock still advances through the valid
            // RMC and the altitude stays at the first fix's 328.1 feet.
            using (var form = new Form1())
            {
                form.Show();
                Label clock = Find<Label>(form, "lblClock");
                Pump(() => clock.Text.EndsWith(":01"));

                Assert.EndsWith(":01", clock.Text);
                Assert.Equal("328.1 Feet", Find<Label>(form, "lblAltitude").Text);
                form.Close();
            }
        }

        [Fact]
        public void LoggerWritesATrackFromStartToStop()
        {
            var gps = new Gps();
            gps.Open();
            // The logger starts only after the receiver has a position, so its first row has data.
            Pump(() => gps.GetPosition() != null);
            // A 100 ms interval over 350 ms should give the header plus at least two rows; any
            // error message fails the test.
            var logger = new Logger(gps) { Filename = m_log, Interval = 100 };
            logger.ErrorMessageEvent += (s, e) => Assert.Fail(e.Message);

            logger.Start();
            Thread.Sleep(350);
            logger.Stop();
            // The receiver is closed only after the logger reports it has stopped.
            Pump(() => !logger.Enable);
            gps.Close();

            string[] lines = File.ReadAllLines(m_log);
            Assert.Equal("type,time,latitude,longitude,altitude (feet),speed (mph),heading,name,color,description", lines[0]);
            Assert.True(lines.Length >= 3);
            Assert.StartsWith("T,", lines[1]);
            // The first row starts the track with "T," and ends with speed 12.5, heading 45 and
            // the track's name, colour and description; later rows end with speed and heading.
            Assert.EndsWith(",12.5,45,Track 1,Green," + logger.TrackDescription, lines[1]);
            Assert.EndsWith(",12.5,45", lines[2]);
        }

        [Fact]
        public void ExitStopsTheLoggerWithoutWaitingItsInterval()
        {
            var form = new Form1();
            form.Show();
            // A 60 s interval means waiting for the next tick would exceed the 5 s limit checked
            // below.
            var logger = new Logger(null) { Filename = m_log, Interval = 60000 };
            logger.Start();
            DateTime start = DateTime.Now;

            // The exit handler is private, so it is invoked by reflection.
            typeof(Form1).GetMethod("mnuMenuExit_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

            Assert.False(logger.Enable);
            Assert.True(form.IsDisposed);
            Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(5));
        }

        [Fact]
        public void RawDataStreamsSentencesAndDropsThemWhilePaused()
        {
            using (var raw = new RawData.RawData())
            {
                // The view's first control is its text box.
                TextBox text = (TextBox)raw.Controls[0];
                raw.ActivateDataCapture = true;
                // Sentences read during the 500 ms pause are dropped, so the first GGA never
                // appears. Sentences read afterwards, such as the first burst's RMC, appear whole
                // with their checksums.
                raw.PauseDataCapture = true;
                Pump(() => false, 500);
                raw.PauseDataCapture = false;
                Pump(() => text.Text.Contains("$GPGGA,120001"));
                raw.ActivateDataCapture = false;

                Assert.DoesNotContain("$GPGGA,120000", text.Text);
                Assert.Contains("$GPRMC,120000.00,A,5230.200,N,01324.600,E,12.5,45.0,141226,,,A*5C", text.Text);
                Assert.Contains("$GPGSV,2,2,08,17,10,020,22", text.Text);
            }
        }

        [Fact]
        public void AboutBoxReadsTheProgramsVersionAndCopyright()
        {
            using (var about = new MiveRix.Embedded.Utility.AboutBox(typeof(Form1).Assembly, true))
            {
                Assert.Equal("GPSdemo", about.ApplicationName);
                Assert.Equal("1.42.0.0", about.AssemblyVersion);
                Assert.Equal("Copyright © GPS Demo", about.AssemblyCopyrightAttribute);
            }
        }
    }
}
