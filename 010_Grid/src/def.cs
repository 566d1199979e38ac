/*
 * Shared static colours for lists and screens, plus a sound hook. ItemColor copies the static
 * colours into its fields when it is constructed, so changing a def colour later affects only
 * items created afterwards. The three subclasses keep the frame values and change only the
 * background and invertSelect.
 */
using System;
using System.Drawing;

namespace Grid
{
    /// <summary>
    /// Colours shared by the lists and screens, and the key-click sound.
    /// </summary>
    public static class def
    {
        public static Color colorBack = Color.FromArgb(32, 32, 64);
        public static Color colorFore = Color.White;
        public static Color colorLine = Color.Gray;
        public static Color colorListBack = Color.White;
        public static Color colorListFore = Color.Black;
        public static Color colorListFrame = Color.Silver;
        public static Color colorListSelectedBack = Color.FromArgb(0, 64, 160);
        public static Color colorListSelectedFore = Color.White;
        public static Color colorClickedLabel = Color.Yellow;
        public static Color colorNotEnabled = Color.DimGray;

        /// <summary>
        /// Default thickness of the frame around a selected item. ItemColor copies it into
        /// widthFrameSelected, so each new item starts at 3.
        /// </summary>
        public static float widthFrameColorSelected = 3;

        public class ItemColor
        {
            public Color back = colorListBack;
            public Color fore = colorListFore;
            public Color frame = colorListFrame;
            public Color frameSelected = colorListSelectedBack;
            public float widthFrameSelected = widthFrameColorSelected;
            public bool invertSelect = false;
        }

        public class ColorCompliedNormal : ItemColor
        {
            public ColorCompliedNormal() { back = Color.White; invertSelect = true; }
        }

        public class ColorCompliedOk : ItemColor
        {
            public ColorCompliedOk() { back = Color.LightGreen; invertSelect = true; }
        }

        public class ColorCompliedOverflow : ItemColor
        {
            public ColorCompliedOverflow() { back = Color.Salmon; invertSelect = true; }
        }

        /// <summary>
        /// Plays a wav of the program's folder through the player that the program hands in.
        /// </summary>
        public static Action<string> player;

        /// <summary>
        /// Passes the name to player unchanged. Until a player is assigned, the call does nothing
        /// and no sound plays.
        /// </summary>
        public static void Sound(string wav)
        {
            if (player != null) player(wav);
        }
    }
}
