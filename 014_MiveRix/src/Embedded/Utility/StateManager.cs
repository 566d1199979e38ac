/*
 * Keeps a set of on/off switches, one for each named transition, and offers an event that reports
 * a device power state to subscribers. All twelve switches start false and are read and written
 * only through matching Enable properties, which store the value as given. The constructor and
 * OnStateChanged are internal, so creating the manager and raising StateChanged are left to code
 * inside the assembly; outside code can only subscribe and read CurrentState. Changing a switch
 * does not raise the event.
 */
using System;

namespace MiveRix.Embedded.Utility
{
    public class StateManager
    {
        #region Event
            /// <summary>
            /// Immutable carrier for one power state; the internal constructor keeps construction
            /// inside the assembly, and the readonly field fixes the value after that.
            /// </summary>
            public class StateChangedEventArgs: EventArgs
            {
                private readonly SystemNotification.PowerState mDeviceState;
                
                internal StateChangedEventArgs(SystemNotification.PowerState state)
                {
                    mDeviceState = state;
                }
                public SystemNotification.PowerState CurrentState
                {
                    get { 
                        return mDeviceState;
                    }
                }
            }
        
            /// <summary>
            /// Handlers receive the StateManager itself as sender.
            /// </summary>
            public delegate void StateChangeEventHandler(object sender, StateChangedEventArgs e); 
            public event StateChangeEventHandler StateChanged;
        
            /// <summary>
            /// Delivers e synchronously to every handler on the caller's thread, in subscription
            /// order; the null check skips the call when nobody has subscribed, which would
            /// otherwise throw NullReferenceException.
            /// </summary>
            internal void OnStateChanged(StateChangedEventArgs e)
            {
              if (StateChanged != null)
              {
                StateChanged(this, e);
              }
            }   
        #endregion
    
        #region Private Vars
            /// <summary>
            /// Each flag backs exactly one Enable property below; nothing else in this class reads
            /// them.
            /// </summary>
            bool mOnTransitionChange;
            bool mOffTransitionChange;
            bool mCriticalTransitionChange;
            bool mBootTransitionChange;
            bool mIdleTransitionChange;
            bool mSuspendTransitionChange;
            bool mUnattendedTransitionChange;
            bool mResetTransitionChange;
            bool mUserIdleTransitionChange;
            bool mBackLightTransitionChange;
            bool mPasswordProtectedTransitionChange;
            bool mResumeChange;
        #endregion

        #region Constructor
            /// <summary>
            /// The explicit false assignments match the default bool value and fix the starting
            /// state of every switch.
            /// </summary>
            internal StateManager()
            { 
                mOnTransitionChange = false;
                mOffTransitionChange = false;
                mCriticalTransitionChange = false;
                mBootTransitionChange = false;
                mIdleTransitionChange = false;
                mSuspendTransitionChange = false;
                mUnattendedTransitionChange = false;       
                mResetTransitionChange = false;
                mUserIdleTransitionChange = false;
                mBackLightTransitionChange = false;
                mPasswordProtectedTransitionChange = false;
                mResumeChange = false;
            }
        #endregion
            
        #region Public Functions
        /// <summary>
        /// Like each property below, the setter stores the value with no check and no event, so
        /// toggling a switch does not raise StateChanged.
        /// </summary>
        public bool EnableOnTransitionChange
        {
            set{
                mOnTransitionChange = value;
            }
            get{
                return mOnTransitionChange;
            }
        }        
        public bool EnableOffTransitionChange
        {
            set{
                mOffTransitionChange = value;
            }
            get{
                return mOffTransitionChange;
            }
        }        
        public bool EnableCriticalTransitionChange
        {
            set{
                mCriticalTransitionChange = value;
            }
            get{
                return mCriticalTransitionChange;
            }
        }        
        public bool EnableBootTransitionChange
        {
            set{
                mBootTransitionChange = value;
            }
            get{
                return mBootTransitionChange;
            }
        }        
        public bool EnableIdleTransitionChange
        {
            set{
                mIdleTransitionChange = value;
            }
            get{
                return mIdleTransitionChange;
            }
        }        
        public bool EnableSuspendTransitionChange
        {
            set{
                mSuspendTransitionChange = value;
            }
            get{
                return mSuspendTransitionChange;
            }
        }        
        public bool EnableUnattendedTransitionChange
        {
            set{
                mUnattendedTransitionChange = value;
            }
            get{
                return mUnattendedTransitionChange;
            }
        }        
        public bool EnableResetTransitionChange
        {
            set{
                mResetTransitionChange = value;
            }
            get{
                return mResetTransitionChange;
            }
        }        
        /// <summary>
        /// UserIdle has its own switch, separate from the Idle one above; setting either leaves the
        /// other unchanged.
        /// </summary>
        public bool EnableUserIdleTransitionChange
        {
            set{
                mUserIdleTransitionChange = value;
            }
            get{
                return mUserIdleTransitionChange;
            }
        }        
        public bool EnableBackLightTransitionChange
        {
            set{
                mBackLightTransitionChange = value;
            }
            get{
                return mBackLightTransitionChange;
            }
        }        
        public bool EnablePasswordProtectedTransitionChange
        {
            set{
                mPasswordProtectedTransitionChange = value;
            }
            get{
                return mPasswordProtectedTransitionChange;
            }
        }        
        /// <summary>
        /// The last switch; its name lacks "Transition", but it is stored and returned the same way
        /// as the others.
        /// </summary>
        public bool EnableResumeChange
        {
            set{
              mResumeChange = value;
            }
            get{
              return mResumeChange;
            }
        }        
        #endregion
    }
}
