// Stand-in for the handheld's device library (MiveRix.Embedded.Hardware: Device, Imager, Sound,
// UtilMethods) that the scan demo (014_MiveRix, Decode) reaches through DecodeAssembly; it can't be
// had. Only the members the program calls. There are no LEDs, aimer or vibrator here: those calls
// keep the state only. Sounds go to System.Media (a wave file, or the system beep / hand sound).
using System;
using System.Media;

namespace MiveRix.Embedded.Hardware
{
    public class Device
    {
        public enum LedColor
        {
            Red,
            Green
        }

        readonly Imager imager = new Imager();
        readonly int[] leds = new int[2];
        bool aimer, vibrator;

        public Imager Imager { get { return imager; } }

        public void SetLED(LedColor color, int state) { leds[(int)color] = state; }
        public void AimerOn(bool on) { aimer = on; }
        public void VibratorOn(bool on) { vibrator = on; }
    }

    public class Imager
    {
        public enum EngineTypes
        {
            Laser,
            Area
        }

        public EngineTypes EngineType { get { return EngineTypes.Area; } }
    }

    public class Sound
    {
        public enum SoundTypes
        {
            GoodBeep,
            NoDecode
        }

        public void Play(SoundTypes sound, bool enabled)
        {
            if (enabled)
                (sound == SoundTypes.GoodBeep ? SystemSounds.Beep : SystemSounds.Hand).Play();
        }

        public void Play(string wavePath, bool enabled)
        {
            if (enabled)
                using (SoundPlayer player = new SoundPlayer(wavePath))
                    player.Play();
        }
    }

    public static class UtilMethods
    {
        /// <summary>The device's part number; this machine has none.</summary>
        public static string GetPartNumber()
        {
            return string.Empty;
        }
    }
}
