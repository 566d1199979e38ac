/*
 * Describes battery notifications for this library: a notification on/off flag, and a
 * BatteryChanged event. The event's arguments carry the AC line status and a snapshot of the main
 * battery (state and charge percentage). Code inside the assembly calls OnBatteryChanged to raise
 * the event. The constructor and the argument types' constructors are internal, so outside code
 * can read these values and subscribe but cannot create them.
 */
using System;

namespace MiveRix.Embedded.Utility
{
    public class BatteryManager
    {
        public delegate void BatteryChangedEventHandler(object sender, BatteryChangedEventArgs e);

        bool mEnableBattery;

        /// <summary>
        /// New managers start with notifications switched off until a caller sets
        /// EnableBatteryNotifications.
        /// </summary>
        internal BatteryManager()
        {
            mEnableBattery = false;
        }

        public class BatteryChangedEventArgs : EventArgs
        {
            readonly ACLineStatus mAcLineStatus;
            readonly Battery mMainBattery;

            internal BatteryChangedEventArgs(ACLineStatus aclLineStatus, Battery mainBattery)
            {
                mMainBattery = mainBattery;
                mAcLineStatus = aclLineStatus;
            }
            public Battery MainBattery
            {
                get { return mMainBattery; }
            }
            public ACLineStatus AcLineStatus
            {
                get { return mAcLineStatus; }
            }

        }

        public class Battery
        {
            readonly BatteryState mBatteryState;
            readonly int mBatteryLifePercent;

            internal Battery(BatteryState batteryState, int batteryLifePercent)
            {
                mBatteryState = batteryState;
                mBatteryLifePercent = batteryLifePercent;
            }

            public BatteryState BatteryState
            {
                get { return mBatteryState; }
            }

            public int BatteryLifePercentage
            {
                get { return mBatteryLifePercent; }
            }
        }

        public enum ACLineStatus
        {
            Offline = 0,
            Online = 1,
            Unknown = 255
        }

        /// <summary>
        /// High, Low, Critical, Charging and NoSystemBattery are separate bit values (1, 2, 4, 8,
        /// 128). UnknownStatus is 255, which has all eight low bits set.
        /// </summary>
        public enum BatteryState
        {
            High = 1,
            Low = 2,
            Critical = 4,
            Charging = 8,
            NoSystemBattery = 128,
            UnknownStatus = 255
        }


        public event BatteryChangedEventHandler BatteryChanged;

        internal void OnBatteryChanged(BatteryChangedEventArgs e)
        {
            // The null test matters: raising an event that has no subscribers would throw a
            // NullReferenceException.
            if (BatteryChanged != null)
                BatteryChanged(this, e);
        }

        public bool EnableBatteryNotifications
        {
            get { return mEnableBattery; }
            set { mEnableBattery = value; }
        }
    }
}
