// Stand-in for the handheld's GPS API, namespace SatelliteData (the GPS device and its driver can't
// be had here). Gps reads NMEA 0183 sentences (GGA, RMC, GSA, GSV of any talker) from the file
// named by the environment variable GPS_INPUT, as the raw port stand-in "GPD1:" of
// stubs/native/coredll/gps.c does, and paces them as a receiver sends them: a GGA or RMC sentence
// with a new UTC time starts a new second, and second n is handed out n seconds after the receiver
// started, as "GPD1:" hands them out: at the first opening of the file in the program, by either
// stand-in, which share the moment through the environment variable GPS_START (milliseconds since
// 1970). A sentence whose checksum is wrong is dropped. LocationChanged is raised, from a
// background thread, when a second is complete and at the end of the file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

namespace SatelliteData
{
    /// <summary>
    /// Sentences fill m_next field by field over a second. At each new GGA or RMC time, the reader
    /// thread copies m_next to m_fix and hands a further copy to LocationChanged, so no caller ever
    /// holds the object still being filled. Parse, RaiseLocation, GetPosition, Close and the pacing
    /// wait all run under m_sync, and events are raised while it is held. Open must come first
    /// because it starts the thread. Close clears m_opened and pulses the wait, so the thread stops
    /// at its next check. Because m_next is never reset, a field no later sentence sets keeps its
    /// last value.
    /// </summary>
    public enum GpsServiceState { Started }

    public class GpsDeviceState
    {
        public GpsServiceState DeviceState { get; internal set; }
    }

    public class DeviceStateChangedEventArgs : EventArgs
    {
        public GpsDeviceState DeviceState { get; internal set; }
    }

    public class LocationChangedEventArgs : EventArgs
    {
        public GpsPosition Position { get; internal set; }
    }

    public delegate void DeviceStateChangedEventHandler(object sender, DeviceStateChangedEventArgs args);
    public delegate void LocationChangedEventHandler(object sender, LocationChangedEventArgs args);

    public class Satellite
    {
        public int Id { get; internal set; }
        public double Azimuth { get; internal set; }
        public double Elevation { get; internal set; }
        public int SignalStrength { get; internal set; }
    }

    public class DegreesMinutesSeconds
    {
        public DegreesMinutesSeconds(double decimalDegrees)
        {
            // In whole microseconds of arc, so that 52°30'12" does not come out as 11.999999".
            double seconds = Math.Round(Math.Abs(decimalDegrees) * 3600, 6);
            IsPositive = decimalDegrees >= 0;
            Degrees = (int)(seconds / 3600);
            Minutes = (int)((seconds - Degrees * 3600) / 60);
            Seconds = seconds - Degrees * 3600 - Minutes * 60;
        }

        public int Degrees { get; }
        public int Minutes { get; }
        public double Seconds { get; }
        public bool IsPositive { get; }
    }

    public class GpsPosition
    {
        internal Satellite[] InView = new Satellite[0];
        internal int[] SolutionIds = new int[0];

        public DateTime Time { get; internal set; }
        public bool TimeValid { get; internal set; }
        public double Latitude { get; internal set; }
        public bool LatitudeValid { get; internal set; }
        public double Longitude { get; internal set; }
        public bool LongitudeValid { get; internal set; }
        public double SeaLevelAltitude { get; internal set; }
        public bool SeaLevelAltitudeValid { get; internal set; }
        public double Speed { get; internal set; }
        public bool SpeedValid { get; internal set; }
        public double Heading { get; internal set; }
        public bool HeadingValid { get; internal set; }
        public int SatelliteCount { get; internal set; }
        public bool SatelliteCountValid { get; internal set; }
        public int SatellitesInViewCount { get; internal set; }
        public bool SatellitesInViewCountValid { get; internal set; }

        public DegreesMinutesSeconds LatitudeInDegreesMinutesSeconds => new DegreesMinutesSeconds(Latitude);
        public DegreesMinutesSeconds LongitudeInDegreesMinutesSeconds => new DegreesMinutesSeconds(Longitude);

        public Satellite[] GetSatellitesInView() => (Satellite[])InView.Clone();

        /// <summary>The satellites that GSA names as used, with what GSV tells of them.</summary>
        public Satellite[] GetSatellitesInSolution()
        {
            var used = new List<Satellite>();
            foreach (int id in SolutionIds)
                used.Add(Array.Find(InView, s => s.Id == id) ?? new Satellite { Id = id });
            return used.ToArray();
        }

        internal GpsPosition Copy() => (GpsPosition)MemberwiseClone();
    }

    public class Gps
    {
        private readonly object m_sync = new object();
        private bool m_opened;
        private GpsPosition m_fix;               // the last complete second, handed out
        private GpsPosition m_next = new GpsPosition();
        private DateTime m_date;                 // UTC date of the last RMC
        private List<Satellite> m_gsv = new List<Satellite>();
        private DateTime m_start;                // when the receiver started

        public event DeviceStateChangedEventHandler DeviceStateChanged;
        public event LocationChangedEventHandler LocationChanged;

        public bool Opened
        {
            get { lock (m_sync) return m_opened; }
        }

        public void Open()
        {
            string path = Environment.GetEnvironmentVariable("GPS_INPUT");
            if (string.IsNullOrEmpty(path))
                throw new InvalidOperationException("No GPS: GPS_INPUT names no NMEA file.");
            var reader = new StreamReader(path);
            string start = Environment.GetEnvironmentVariable("GPS_START");
            if (start == null)
                Environment.SetEnvironmentVariable("GPS_START", start = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString(CultureInfo.InvariantCulture));
            m_start = DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(start, CultureInfo.InvariantCulture)).UtcDateTime;
            lock (m_sync)
                m_opened = true;
            new Thread(ReadSentences) { IsBackground = true, Name = "GPS" }.Start(reader);
        }

        /// <summary>No event is raised once Close has returned.</summary>
        public void Close()
        {
            lock (m_sync)
            {
                m_opened = false;
                Monitor.PulseAll(m_sync);
            }
        }

        public GpsPosition GetPosition()
        {
            lock (m_sync)
                return m_fix?.Copy();
        }

        private void ReadSentences(object state)
        {
            using (var reader = (StreamReader)state)
            {
                lock (m_sync)
                {
                    if (!m_opened) return;
                    DeviceStateChanged?.Invoke(this, new DeviceStateChangedEventArgs { DeviceState = new GpsDeviceState { DeviceState = GpsServiceState.Started } });
                }
                string epoch = null, line;
                int second = 0;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    // The checksum, where one is given, is the XOR of the characters between '$' and '*'.
                    int star = line.IndexOf('*'), sum = 0;
                    for (int i = 1; i < star; i++) sum ^= line[i];
                    if (star >= 0 && !string.Equals(line.Substring(star + 1), sum.ToString("X2"), StringComparison.OrdinalIgnoreCase)) continue;
                    string[] f = line.Split('*')[0].Split(',');
                    if (f[0].Length != 6 || f[0][0] != '$') continue;
                    string type = f[0].Substring(3);
                    lock (m_sync)
                    {
                        if ((type == "GGA" || type == "RMC") && f.Length > 1 && f[1] != epoch)
                        {
                            if (epoch != null)
                            {
                                if (!RaiseLocation()) return;
                                TimeSpan wait = m_start.AddSeconds(++second) - DateTime.UtcNow;
                                if (wait > TimeSpan.Zero) Monitor.Wait(m_sync, wait);
                                if (!m_opened) return;
                            }
                            epoch = f[1];
                        }
                        Parse(type, f);
                    }
                }
                lock (m_sync)
                    RaiseLocation();
            }
        }

        private bool RaiseLocation()
        {
            if (!m_opened) return false;
            m_fix = m_next.Copy();
            LocationChanged?.Invoke(this, new LocationChangedEventArgs { Position = m_fix.Copy() });
            return true;
        }

        private void Parse(string type, string[] f)
        {
            var p = m_next;
            try
            {
                switch (type)
                {
                    case "GGA":
                        if (f.Length < 10) return;
                        SetTime(f[1]);
                        bool fix = f[6] != "" && f[6] != "0";
                        SetPosition(fix, f[2], f[3], f[4], f[5]);
                        p.SatelliteCountValid = fix && f[7] != "";
                        if (p.SatelliteCountValid) p.SatelliteCount = int.Parse(f[7], CultureInfo.InvariantCulture);
                        p.SeaLevelAltitudeValid = fix && f[9] != "";
                        if (p.SeaLevelAltitudeValid) p.SeaLevelAltitude = Number(f[9]);
                        break;
                    case "RMC":
                        if (f.Length < 10) return;
                        if (f[9].Length == 6)
                            m_date = DateTime.ParseExact(f[9], "ddMMyy", CultureInfo.InvariantCulture);
                        SetTime(f[1]);
                        bool active = f[2] == "A";
                        SetPosition(active, f[3], f[4], f[5], f[6]);
                        p.SpeedValid = active && f[7] != "";
                        if (p.SpeedValid) p.Speed = Number(f[7]);
                        p.HeadingValid = active && f[8] != "";
                        if (p.HeadingValid) p.Heading = Number(f[8]);
                        break;
                    case "GSA":
                        var ids = new List<int>();
                        for (int i = 3; i < 15 && i < f.Length; i++)
                            if (f[i] != "") ids.Add(int.Parse(f[i], CultureInfo.InvariantCulture));
                        p.SolutionIds = ids.ToArray();
                        break;
                    case "GSV":
                        if (f.Length < 4) return;
                        if (f[2] == "1") m_gsv.Clear();
                        for (int i = 4; i < f.Length; i += 4)
                            m_gsv.Add(new Satellite
                            {
                                Id = int.Parse(f[i], CultureInfo.InvariantCulture),
                                Elevation = i + 1 < f.Length && f[i + 1] != "" ? Number(f[i + 1]) : 0,
                                Azimuth = i + 2 < f.Length && f[i + 2] != "" ? Number(f[i + 2]) : 0,
                                SignalStrength = i + 3 < f.Length && f[i + 3] != "" ? int.Parse(f[i + 3], CultureInfo.InvariantCulture) : 0,
                            });
                        if (f[1] == f[2])
                        {
                            p.InView = m_gsv.ToArray();
                            p.SatellitesInViewCount = int.Parse(f[3], CultureInfo.InvariantCulture);
                            p.SatellitesInViewCountValid = true;
                        }
                        break;
                }
            }
            catch (FormatException)
            {
                // A garbled sentence is dropped, as a receiver's driver drops it.
            }
        }

        private void SetTime(string hhmmss)
        {
            m_next.TimeValid = hhmmss.Length >= 6 && m_date != default(DateTime);
            if (m_next.TimeValid)
                m_next.Time = DateTime.SpecifyKind(m_date, DateTimeKind.Utc)
                    .AddHours(int.Parse(hhmmss.Substring(0, 2), CultureInfo.InvariantCulture))
                    .AddMinutes(int.Parse(hhmmss.Substring(2, 2), CultureInfo.InvariantCulture))
                    .AddSeconds(Number(hhmmss.Substring(4)));
        }

        private void SetPosition(bool valid, string lat, string ns, string lon, string ew)
        {
            m_next.LatitudeValid = m_next.LongitudeValid = valid && lat != "" && lon != "";
            if (!m_next.LatitudeValid) return;
            m_next.Latitude = Degrees(lat) * (ns == "S" ? -1 : 1);
            m_next.Longitude = Degrees(lon) * (ew == "W" ? -1 : 1);
        }

        /// <summary>NMEA's dddmm.mmmm as decimal degrees.</summary>
        private static double Degrees(string value)
        {
            double v = Number(value);
            int degrees = (int)(v / 100);
            return degrees + (v - degrees * 100) / 60;
        }

        private static double Number(string value) => double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
    }
}
