/*
 * Holds three on/off notification flags, all off when an instance is made, and an event that hands
 * subscribers a single KeyboardState value. Code in the same assembly raises the event through
 * OnKeyboardStateChanged. The flag properties only store and return their values; setting one
 * raises nothing.
 */
using System;

namespace MiveRix.Embedded.Utility
{
    public class KeyBoardManager
    {
        public delegate void KeyboardStateChangedEventHandler(object sender, KeyboardStateChangedEventArgs e);

        bool mEnablePowerKey;
        bool mEnableNumLock;
        bool mEnableCapLock;

        /// <summary>
        /// Internal, so only code in this assembly can create the manager.
        /// </summary>
        internal KeyBoardManager()
        {
            mEnablePowerKey = false;
            mEnableNumLock = false;
            mEnableCapLock = false;
        }

        /// <summary>
        /// The power key has one value, while each lock key reports on and off separately.
        /// </summary>
        public enum KeyboardState
        {
            PowerKeyPressed,
            NumlockOn,
            NumlockOff,
            CapslockOn,
            CapslockOff
        }

        public class KeyboardStateChangedEventArgs : EventArgs
        {
            readonly KeyboardState mKeyboardState;

            internal KeyboardStateChangedEventArgs(KeyboardState keyboardState)
            {
                mKeyboardState = keyboardState;
            }
            public KeyboardState KeyboardState
            {
                get { return mKeyboardState; }
            }
        }

        public event KeyboardStateChangedEventHandler KeyboardStateChanged;

        internal void OnKeyboardStateChanged(KeyboardStateChangedEventArgs e)
        {
            // With no subscribers the call is skipped, so raising the event is always allowed.
            if (KeyboardStateChanged != null)
                KeyboardStateChanged(this, e);
        }

        public bool EnablePowerKeyNotification
        {
            get { return mEnablePowerKey; }
            set { mEnablePowerKey = value; }
        }

        public bool EnableNumLockNotification
        {
            get { return mEnableNumLock; }
            set { mEnableNumLock = value; }
        }

        public bool EnableCapLockNotification
        {
            get { return mEnableCapLock; }
            set { mEnableCapLock = value; }
        }
    }
}
