using System ;
using System.Runtime.InteropServices ;

namespace MiveRix.Embedded.Utility {
  using System.Threading ;
  /// <summary>
  /// The System Notification provides all the tools needed to evaluate and interact with a system's power states
  /// <para>
  /// Class Name: SystemNotification
  /// </para>
  /// <para>
  /// Base Class: IDisposable
  /// </para>
  /// </summary>
  public class SystemNotification : IDisposable {
    #region Constants
    /// <summary>
    /// WaitForSingleObject returns 0 when the handle is signaled. The key-state reads compare
    /// against this value.
    /// </summary>
    private const int WAIT_OBJECT = 0 ; //System object state is signaled
    #endregion //Constants

    #region Fields

    private IntPtr MsgQPtr = IntPtr.Zero ;
    private IntPtr PtrRequestPowerNotify = IntPtr.Zero ;

    private IntPtr[] WaitOnStopOrEventNotificationPtr ;
    private IntPtr[] WaitOnKillOrStart ;

    private IntPtr PtrStopTheThread ;
    private IntPtr PtrStartTheThread ;
    private IntPtr PtrKillTheThread ;

    private Thread workerThread ;
    private MsgQueueOptions msgQOptions ;

    private bool done ;
    private bool disposed ;

    //SetEvent handles
    private IntPtr PtrPowerKeyLockoutEvent ;
    private IntPtr PtrPowerKeyNotifyEvent ;
    private IntPtr PtrBackLightOnNotifyEvent ;
    private IntPtr PtrBackLightOffNotifyEvent ;
    private IntPtr PtrNumLockOnNotifyEvent ;
    private IntPtr PtrNumLockOffNotifyEvent ;
    private IntPtr PtrCapsLockOnNotifyEvent ;
    private IntPtr PtrCapsLockOffNotifyEvent ;

    private bool bBackLightOn ;
    private bool bNumLockOn ;
    private bool bCapsLockOn ;

    public BatteryManager BatteryManager ;
    public StateManager StateManager ;
    public KeyBoardManager KeyboardManager ;

    /// <summary>
    /// This field is static and is only ever ORed into, never cleared. Selections made by earlier
    /// instances or earlier Start calls stay in the mask for all later subscriptions.
    /// </summary>
    private static PowerBroadcastTypes CurrentlySelected ;
    #endregion //Fields

    #region Events
    /// <summary>Delegate NotificationErrorHandler </summary>
    public delegate void NotificationErrorHandler(object sender, Exception e) ;

    private NotificationErrorHandler notificationErrorHandler ;

    /// <summary>Raised when the notification thread fails.</summary>
    public event NotificationErrorHandler NotificationError {
      // Synchronized add and remove lock on the instance, so subscribing from the UI thread does
      // not race with other subscribers changing the delegate.
      [System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        notificationErrorHandler += value ;
      }
      [System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        notificationErrorHandler -= value ;
      }
    }

    #region OnNotificationError
    /// <summary>
    /// This runs on the worker thread. A Windows Forms handler must marshal to its own thread
    /// before it touches controls.
    /// </summary>
    private void OnNotificationError(Exception e) {
      if(notificationErrorHandler != null) {
        notificationErrorHandler(this, e) ;
      }
    }//OnNotificationError
    #endregion //OnNotificationError
    #endregion //Events

    #region Constructors
    /// <summary>
    /// The default constructor for this class
    /// </summary>
    public SystemNotification() {
      try {
        this.msgQOptions = new MsgQueueOptions( ) ;
        this.msgQOptions.Flags = 0 ;
        // Up to 20 messages of up to 10000 bytes each can be queued before the system has to wait
        // for the thread to read.
        this.msgQOptions.MaxMessages = 20 ;
        this.msgQOptions.MaxMessage = 10000 ;
        this.msgQOptions.ReadAccess = true ;
        // Size must hold the marshaled size of the struct before it is passed to CreateMsgQueue.
        // ReadAccess true makes this handle the reading end that the worker thread consumes.
        this.msgQOptions.Size = ( uint )Marshal.SizeOf( msgQOptions ) ;

        this.MsgQPtr = sysCreateMsgQueue( String.Empty, ref msgQOptions ) ;

        this.BatteryManager = new BatteryManager() ;
        this.StateManager= new StateManager() ;
        this.KeyboardManager = new KeyBoardManager() ;
      } 
      catch(Exception) {
        throw ;
      } //try
    }//end sysConstructor
    #endregion //Constructors

    #region Destructors
    /// <summary>
    /// Class Destructor.
    /// </summary>
    ~SystemNotification() {
      // The finalizer passes false, so it never signals or closes any native handle.
      Dispose(false) ;
    }//end sysDestructor
    #endregion //Destructors

    #region Methods
    #region Public
    #region Dispose
    /// <summary>
    /// Dispose class instance.
    /// </summary>
    public void Dispose() {
      Dispose(true) ;
      GC.SuppressFinalize(this) ;
    }//end Dispose
    #endregion //Dispose
    #endregion //Public

    #region Protected
    #region Dispose(bool disposing)
    /// <summary>
    /// Provides the ability to clean up resources before object is GC'd.  Performs Managed and Unmanaged cleanup.
    /// </summary>
    /// <param name="disposing"></param>
    protected virtual void Dispose( bool disposing ) {
      if ( !this.disposed ) {
        if ( disposing ) {
          // Only an explicit Dispose signals the kill event. The handles are then closed by the
          // worker thread as it exits, not here.
          this.ShutdownThread() ;
        }
      }
      this.disposed = true ;
    }//end Dispose( bool )
    #endregion //Dispose( bool )
    #endregion //Protected

    #region Private
    #region ThreadRun
    /*
    This is the method that the thread runs inside of.

    The WaitOnStopOrEventNotificationPtr object holds a list of event handles that the 
    WaitForMultipleObjects method below *SLEEPS* on until a signal is recieved on one 
    of those events or the timeout.
        
    The signaled event index is the result of the WaitForMultipleObjects
    depending on our usage, we recieved a reply from the signal, reset it and handle the 
    event.

    This thread ultimately blocks on the signaled event while evaluating Kill/Stop event 
    handles and then the message queue handle.
    */
    private void ThreadRun() {
      uint dwBytesLeft = 0 ;
      uint flags = 0 ;
      POWER_BROADCAST PowerMessageData = new POWER_BROADCAST( 1024 ) ;      
      
      try {
        while ( !this.done ) {

          //Length 8          
          this.WaitOnStopOrEventNotificationPtr = new IntPtr[]{this.PtrKillTheThread, //0
                                                               this.PtrStopTheThread, //1
                                                               this.PtrStartTheThread, //2
                                                               this.MsgQPtr, //3 message queue
                                                               this.PtrPowerKeyNotifyEvent, //4 PowerKeyEvent
                                                               (this.bBackLightOn ? this.PtrBackLightOffNotifyEvent : this.PtrBackLightOnNotifyEvent), //5 Backlight Event
                                                               (this.bNumLockOn ? this.PtrNumLockOffNotifyEvent : this.PtrNumLockOnNotifyEvent), //6 Numlock Event
                                                               (this.bCapsLockOn ? this.PtrCapsLockOffNotifyEvent : this.PtrCapsLockOnNotifyEvent) //7 Capslock event
          } ;

          //Length 2
          this.WaitOnKillOrStart = new IntPtr[]{this.PtrKillTheThread, //WaitHandle[ 0 ]
                                                this.PtrStartTheThread}; //WaitHandle[ 1 ]
          
          //Through either signaling a stop event or message recieved.
          //returns which event handle we are intested in
          const int WAIT_OBJECT_0 = 0;

          // The handles are listed so each index matches a switch case, with kill at index 0 and
          // stop at 1. WaitForMultipleObjects reports the lowest signaled index, so a pending kill
          // or stop wins over queued power messages and key changes.
          int iSignaledHandle = SystemNotification.sysWaitForMultipleObjects( this.WaitOnStopOrEventNotificationPtr.Length, this.WaitOnStopOrEventNotificationPtr, false, uint.MaxValue );
          

          switch (iSignaledHandle)
          {
              case WAIT_OBJECT_0 + 0:
                   // The kill event is not reset on this path. The loop ends and cleanup closes
                   // the handle.
                   this.done = true; //stop\kill the thread
                  break;
              // While stopped, the queue and key events are not watched at all. Only kill or start
              // can wake the thread. Each event that fired is reset by hand because these are
              // manual-reset events. Without the reset, the stop event would stay signaled and the
              // thread would come straight back here.
              case WAIT_OBJECT_0 + 1://stop event has been signaled do not process any messages in queue and sleep.

                  int iSubSignaledHandle = sysWaitForMultipleObjects(this.WaitOnKillOrStart.Length, this.WaitOnKillOrStart, false, uint.MaxValue);
                  switch (iSubSignaledHandle)
                  {
                      case WAIT_OBJECT_0 + 0:                          
                          SystemNotification.ResetEvent( this.PtrKillTheThread );
                          this.done = true;
                          break;
                      case WAIT_OBJECT_0 + 1:                          
                          SystemNotification.ResetEvent( this.PtrStartTheThread );                      
                          break;
                   }//switch

                  SystemNotification.ResetEvent(this.PtrStopTheThread);                  
                  break;
              // Index 3 is the message queue. The read uses an infinite timeout, but the queue
              // being signaled means a message is waiting, so the read does not block. The same
              // 1024-byte buffer is reused for every message.
              case 0x0003:
                  sysReadMsgQueue(this.MsgQPtr, PowerMessageData.Data, ( uint )PowerMessageData.Data.Length, out dwBytesLeft, -1, ref flags);
              
                  switch(PowerMessageData.Message) {
                  case SystemNotification.PowerBroadcastTypes.PowerInfoChange:
                    if(this.BatteryManager.EnableBatteryNotifications) {
                      POWER_BROADCAST_INFO powerInfo = new POWER_BROADCAST_INFO( PowerMessageData.SystemPowerState ) ;
                      BatteryManager.ACLineStatus line = powerInfo.ACLineStatus ;
                      int lifePercent = powerInfo.BatteryLifePercent ;

                      BatteryManager.BatteryChangedEventArgs args = null ;

                      //Some devices do not always send back a value
                      //Using the Battery Manager class to perform that
                      //logic
                      if(powerInfo.BatteryFlag == BatteryManager.BatteryState.UnknownStatus) {
                        args = new BatteryManager.BatteryChangedEventArgs( line, new BatteryManager.Battery( BatteryManager.BatteryState.UnknownStatus, lifePercent ) ) ;
                        this.BatteryManager.OnBatteryChanged( args ) ;
                      }
                      else {
                        if( ( powerInfo.BatteryFlag & BatteryManager.BatteryState.High ) > 0 ) {
                          args = new BatteryManager.BatteryChangedEventArgs( line, new BatteryManager.Battery( BatteryManager.BatteryState.High, lifePercent ) ) ;
                          this.BatteryManager.OnBatteryChanged( args ) ;
                        }
                        if( ( powerInfo.BatteryFlag & BatteryManager.BatteryState.Charging ) > 0 ) {
                          args = new BatteryManager.BatteryChangedEventArgs( line, new BatteryManager.Battery( BatteryManager.BatteryState.Charging, lifePercent ) ) ;
                          this.BatteryManager.OnBatteryChanged( args ) ;
                        }
                        if( ( powerInfo.BatteryFlag & BatteryManager.BatteryState.Critical ) > 0 ) {
                          args = new BatteryManager.BatteryChangedEventArgs( line, new BatteryManager.Battery( BatteryManager.BatteryState.Critical, lifePercent ) ) ;
                          this.BatteryManager.OnBatteryChanged( args ) ;
                        }
                        if( ( powerInfo.BatteryFlag & BatteryManager.BatteryState.Low ) > 0 ) {
                          args = new BatteryManager.BatteryChangedEventArgs( line, new BatteryManager.Battery( BatteryManager.BatteryState.Low, lifePercent ) ) ;
                          this.BatteryManager.OnBatteryChanged( args ) ;
                        }
                        if( ( powerInfo.BatteryFlag & BatteryManager.BatteryState.NoSystemBattery ) > 0 ) {
                          args = new BatteryManager.BatteryChangedEventArgs( line, new BatteryManager.Battery( BatteryManager.BatteryState.NoSystemBattery, lifePercent ) ) ;
                          this.BatteryManager.OnBatteryChanged( args ) ;
                        }                      
                      }//else if                      
                    }//if                                                                                                                                                      
                    break ;
                  case PowerBroadcastTypes.PowerStatusChange:
                    break;                    
                  case SystemNotification.PowerBroadcastTypes.Resume:
                    if(this.StateManager.EnableResumeChange) {
                      StateManager.StateChangedEventArgs args = new StateManager.StateChangedEventArgs(PowerState.Resume);
                      this.StateManager.OnStateChanged( args ) ;
                    }
                    break;
                  // A message value of 3 (Transition combined with Resume) matches none of the
                  // single-value cases. It is consumed here and raises nothing.
                  case PowerBroadcastTypes.Transition | PowerBroadcastTypes.Resume:
                    break ;
                  // Each transition flag bit that is set and enabled raises its own StateChanged
                  // event, in the order written below. A flags value of On together with Idle
                  // raises Idle first, then On.
                  case SystemNotification.PowerBroadcastTypes.Transition:                                                  
                    if( ( PowerMessageData.Flags & PowerState.PasswordProtected ) > 0 ) {                      
                      if(this.StateManager.EnablePasswordProtectedTransitionChange) {                        
                        StateManager.StateChangedEventArgs args = new StateManager.StateChangedEventArgs(PowerState.PasswordProtected);
                        this.StateManager.OnStateChanged( args ) ;
                      }
                    }
                    if( ( PowerMessageData.Flags & PowerState.UserIdle ) > 0 ) {                      
                      if(this.StateManager.EnableUserIdleTransitionChange) { 
                        StateManager.StateChangedEventArgs args = new StateManager.StateChangedEventArgs(PowerState.UserIdle);
                        this.StateManager.OnStateChanged( args ) ;
                      }
                    }
                    if( ( PowerMessageData.Flags & PowerState.Reset ) > 0 ) {                     
                      if(this.StateManager.EnableResetTransitionChange) { 
                        StateManager.StateChangedEventArgs args = new StateManager.StateChangedEventArgs(PowerState.Reset);
                        this.StateManager.OnStateChanged( args ) ;
                      }
                    }
                    if( ( PowerMessageData.Flags & PowerState.Unattended ) > 0 ) {                      
                      if(this.StateManager.EnableUnattendedTransitionChange) {
                        StateManager.StateChangedEventArgs args = new StateManager.StateChangedEventArgs(PowerState.Unattended);
                        this.StateManager.OnStateChanged( args ) ;
                      }
                    }
                    if( ( PowerMessageData.Flags & PowerState.Suspend ) > 0 ) {                      
                      if(this.StateManager.EnableSuspendTransitionChange) {
                        StateManager.StateChangedEventArgs args = new StateManager.StateChangedEventArgs(PowerState.Suspend);
                        this.StateManager.OnStateChanged( args ) ;
                      }
                    }
                    if( ( PowerMessageData.Flags & PowerState.Idle ) > 0 ) {                      
                      if(this.StateManager.EnableIdleTransitionChange) {
                        StateManager.StateChangedEventArgs args = new StateManager.StateChangedEventArgs(PowerState.Idle);
                        this.StateManager.OnStateChanged( args ) ;
                      }
                    }
                    if( ( PowerMessageData.Flags & PowerState.Boot ) > 0 ) {                      
                      if(this.StateManager.EnableBootTransitionChange) {
                        StateManager.StateChangedEventArgs args = new StateManager.StateChangedEventArgs(PowerState.Boot);
                        this.StateManager.OnStateChanged( args ) ;
                      }
                    }
                    if( ( PowerMessageData.Flags & PowerState.Critical ) > 0 ) {                      
                      if(this.StateManager.EnableCriticalTransitionChange) {
                        StateManager.StateChangedEventArgs args = new StateManager.StateChangedEventArgs(PowerState.Critical);
                        this.StateManager.OnStateChanged( args ) ;
                      }
                    }
                    if( ( PowerMessageData.Flags & PowerState.Off ) > 0 ) {                      
                      if(this.StateManager.EnableOffTransitionChange) {
                        StateManager.StateChangedEventArgs args = new StateManager.StateChangedEventArgs(PowerState.Off);
                        this.StateManager.OnStateChanged( args ) ;
                      }
                    }
                    if( ( PowerMessageData.Flags & PowerState.On ) > 0 ) {                      
                      if(this.StateManager.EnableOnTransitionChange) {
                        StateManager.StateChangedEventArgs args = new StateManager.StateChangedEventArgs(PowerState.On);
                        this.StateManager.OnStateChanged( args ) ;
                      }
                    }                  
                    break ;
                  }//switch
                  break ;    
              case 4:
                  if( this.KeyboardManager.EnablePowerKeyNotification ) {
                      //evaluate if we even returned because of a powerkey event
                      KeyBoardManager.KeyboardStateChangedEventArgs args = new KeyBoardManager.KeyboardStateChangedEventArgs(KeyBoardManager.KeyboardState.PowerKeyPressed);
                      this.KeyboardManager.OnKeyboardStateChanged(args);
                  }//if
                  break;
              case 5:
                  // The flag is flipped before the event is raised, so handlers get the new state.
                  // The next pass then waits on the opposite event.
                  this.bBackLightOn  = !this.bBackLightOn;

                  if(this.StateManager.EnableBackLightTransitionChange) {  
                    StateManager.StateChangedEventArgs args = new StateManager.StateChangedEventArgs(this.bBackLightOn ? PowerState.BackLightOn : PowerState.BackLightOff);                    
                    this.StateManager.OnStateChanged( args );
                  }
                  break;
              case 6:
                  this.bNumLockOn  = !this.bNumLockOn;

                  if(this.KeyboardManager.EnableNumLockNotification) {   
                      KeyBoardManager.KeyboardStateChangedEventArgs args = new KeyBoardManager.KeyboardStateChangedEventArgs(this.bNumLockOn ? KeyBoardManager.KeyboardState.NumlockOn : KeyBoardManager.KeyboardState.NumlockOff);
                    this.KeyboardManager.OnKeyboardStateChanged(args);
                  }
                  break;
              case 7:
                  this.bCapsLockOn  = !this.bCapsLockOn;

                  if(this.KeyboardManager.EnableCapLockNotification) {
                      KeyBoardManager.KeyboardStateChangedEventArgs args = new KeyBoardManager.KeyboardStateChangedEventArgs(this.bCapsLockOn ? KeyBoardManager.KeyboardState.CapslockOn : KeyBoardManager.KeyboardState.CapslockOff);
                    this.KeyboardManager.OnKeyboardStateChanged(args);
                  }
                  break;
              default:
                  break;
          }//switch while            
        }
        // Power notifications are stopped before the queue and event handles are closed in
        // PerformCleanup.
        SystemNotification.sysStopPowerNotifications( PtrRequestPowerNotify ) ;
        this.PerformCleanup() ;
      }
      catch(Exception err) {
        // An exception on the worker thread would end it silently. Handles are closed first, and
        // then NotificationError is raised on this worker thread, not on the UI thread.
        this.PerformCleanup() ;
        this.OnNotificationError(err) ;
      }//try catch             
    }//end ThreadRun
    #endregion //ThreadRun

    #region StopThread
    private void StopThread() {
      try {
        SystemNotification.SetEvent( this.PtrStopTheThread ) ;      
      }
      catch(Exception) {
        throw ;
      } //try
    }//end StopThread
    #endregion //StopThread

    #region ShutdownThread
    /*
    Here we call SetEvent on the PtrKillTheThread handle and allow the WaitOnHandleNotification list
    to return 0 which exits the while loop allowing this thread to die! 
    */
    private void ShutdownThread() {
      try {
        // SetEvent fails when the kill handle was never created, for example if Start was never
        // called. No worker thread exists then, so cleanup is done here instead of at the end of
        // ThreadRun.
        if(!SystemNotification.SetEvent( this.PtrKillTheThread )) {
          this.PerformCleanup() ;
        }
      }
      catch(Exception) {
        throw ;
      } //try
    }//end ShutdownThread
    #endregion //ShutdownThread

    #region PerformCleanup
    /*
        Performs Managed and Unmanaged Resource Cleanup
    */

    private void PerformCleanup() {
      try { 
        // The lockout event is reset only when this instance set it at start.
        if(this.KeyboardManager.EnablePowerKeyNotification)
          SystemNotification.ResetEvent( this.PtrPowerKeyLockoutEvent ) ;

        // Closing a handle that was never created passes IntPtr.Zero, and the return values here
        // are not checked.
        SystemNotification.sysCloseMsgQueue( PtrRequestPowerNotify ) ;
        SystemNotification.sysCloseMsgQueue( MsgQPtr ) ;
        sysCloseHandle( PtrPowerKeyNotifyEvent ) ;
        sysCloseHandle( PtrBackLightOnNotifyEvent ) ;
        sysCloseHandle( PtrBackLightOffNotifyEvent ) ;
        sysCloseHandle( PtrNumLockOnNotifyEvent ) ;
        sysCloseHandle( PtrPowerKeyLockoutEvent ) ;
        sysCloseHandle( PtrNumLockOffNotifyEvent ) ;
        sysCloseHandle( PtrCapsLockOnNotifyEvent ) ;
        sysCloseHandle( PtrCapsLockOffNotifyEvent ) ;
        sysCloseHandle( PtrStopTheThread ) ;
        sysCloseHandle( PtrStartTheThread ) ;
        sysCloseHandle( PtrKillTheThread ) ;
      } 
      catch(Exception) {
        throw ;
      } //try
    }//end PerformCleanup
    #endregion //PerformCleanup

    #region SetEvent
    private static bool SetEvent(IntPtr hEvent) {
      try {
        // The three wrappers differ only in the code passed to EventModify. SetEvent uses 3,
        // ResetEvent 2 and PulseEvent 1.
        return sysEventModify( hEvent, 3 ) ;                
      }
      catch(Exception) {
        throw ;
      } //try
    }//end SetEvent
    #endregion //SetEvent

    #region ResetEvent
    private static bool ResetEvent(IntPtr hEvent) {
      try {
        return sysEventModify( hEvent, 2 ) ;
      }
      catch(Exception) {
        throw ;
      } //try
    } //end ResetEvent
    #endregion //ResetEvent

    #region PulseEvent
    private static bool PulseEvent(IntPtr hEvent) {
      try {
        return sysEventModify( hEvent, 1 ) ;
      }
      catch(Exception) {
        throw ;
      } //try
    } //end PulseEvent
    #endregion //PulseEvent
    #endregion //Private

    #region Public
    #region Start
    /// <summary>
    /// Starts the notification thread.
    /// Once the thread has been started, you may turn it off and on with Stop()/Start().  
    /// <para>
    /// Once the object is destroyed or disposed, you must start the thread again.
    /// </para>
    /// </summary>
    public void Start() {
      try {
        // PtrStartTheThread is created just before the worker thread starts, so a non-zero value
        // marks a thread that has already been started. In that case Start only re-subscribes and
        // wakes it when it was stopped. The
        // Enable flags are read only on the first start, so changing them later does not change
        // the subscription mask.
        if(this.PtrStartTheThread != IntPtr.Zero) {
          // Stop closes the queue and zeroes PtrRequestPowerNotify, so a zero here means the
          // thread is stopped and a new queue is needed before subscribing again.
          if(this.PtrRequestPowerNotify == IntPtr.Zero) {
            this.MsgQPtr = sysCreateMsgQueue( String.Empty, ref this.msgQOptions ) ;

            this.PtrRequestPowerNotify = sysRequestPowerNotifications( this.MsgQPtr, SystemNotification.CurrentlySelected ) ;
            SystemNotification.SetEvent( this.PtrStartTheThread ) ;
          }
        }
        else {
          this.workerThread = new Thread( new ThreadStart( ThreadRun ) ) ;
          // A foreground thread keeps the process alive until the kill event ends the loop, so
          // Dispose must be called before exit.
          this.workerThread.IsBackground = false ;

          if(BatteryManager.EnableBatteryNotifications) {
            SystemNotification.CurrentlySelected |= PowerBroadcastTypes.PowerStatusChange | PowerBroadcastTypes.PowerInfoChange ;
          }
          if(StateManager.EnableResumeChange) {
            SystemNotification.CurrentlySelected |= PowerBroadcastTypes.Resume ;
          }
          if( StateManager.EnableBootTransitionChange ||
              StateManager.EnableUserIdleTransitionChange ||
              StateManager.EnableCriticalTransitionChange ||
              StateManager.EnableIdleTransitionChange ||
              StateManager.EnableOffTransitionChange ||
              StateManager.EnableOnTransitionChange ||
              StateManager.EnablePasswordProtectedTransitionChange ||
              StateManager.EnableResetTransitionChange ||
              StateManager.EnableSuspendTransitionChange ||
              StateManager.EnableUnattendedTransitionChange ) {
            SystemNotification.CurrentlySelected |= PowerBroadcastTypes.Transition ;
          }

          if(KeyboardManager.EnablePowerKeyNotification) {
            // The lockout event is named and shared. It is left set while power-key notification
            // is on, and PerformCleanup resets it again.
            this.PtrPowerKeyLockoutEvent = sysCreateEventW( IntPtr.Zero, true, false, "PowerKeyLockoutEvent" );              
            SystemNotification.SetEvent( this.PtrPowerKeyLockoutEvent ) ;
          }
        
          this.PtrKillTheThread = sysCreateEventW( IntPtr.Zero, true, false, "KillThreadEvent" );
          this.PtrStopTheThread = sysCreateEventW( IntPtr.Zero, true, false, "StopThreadEvent" ) ;
          // This is a manual-reset event, so a Start signal stays set until the stop loop resets it.
          this.PtrStartTheThread = sysCreateEventW( IntPtr.Zero, true, false, "StartThreadEvent" );
          this.PtrPowerKeyNotifyEvent = sysCreateEventW( IntPtr.Zero, true, false, "PowerKeyNotifyEvent" );
          this.PtrBackLightOnNotifyEvent = sysCreateEventW( IntPtr.Zero, true, false, "BackLightOnNotifyEvent" );
          // This is the only notify event created already signaled. CreateEvent with a name that
          // already exists opens the existing event and ignores the initial state, so this only
          // matters when no other holder has created it.
          this.PtrBackLightOffNotifyEvent = sysCreateEventW( IntPtr.Zero, true, true, "BackLightOffNotifyEvent" );
          this.PtrNumLockOnNotifyEvent = sysCreateEventW( IntPtr.Zero, true, false, "NumLockOnNotifyEvent" );                            
          this.PtrNumLockOffNotifyEvent = sysCreateEventW( IntPtr.Zero, true, false, "NumLockOffNotifyEvent" );                            
          this.PtrCapsLockOnNotifyEvent = sysCreateEventW( IntPtr.Zero, true, false, "CapsLockOnNotifyEvent");                            
          this.PtrCapsLockOffNotifyEvent = sysCreateEventW( IntPtr.Zero, true, false, "CapsLockOffNotifyEvent" );                            
        
          // The starting key and backlight states are read with a zero timeout before the thread
          // starts. This lets the first wait array watch for the change away from the present
          // state. If a state is read wrong here, every later event for that item is reported
          // inverted.
          bCapsLockOn = (WAIT_OBJECT == sysWaitForSingleObject(this.PtrCapsLockOnNotifyEvent, 0));
          bBackLightOn = (WAIT_OBJECT == sysWaitForSingleObject(this.PtrBackLightOnNotifyEvent, 0));
          bNumLockOn = (WAIT_OBJECT == sysWaitForSingleObject(this.PtrNumLockOnNotifyEvent, 0));
          
          PtrRequestPowerNotify = sysRequestPowerNotifications( this.MsgQPtr, SystemNotification.CurrentlySelected ) ;
          this.workerThread.Start();
        }                
      }
      catch(Exception) {
        throw ;
      } //try
    }//end Start
    #endregion //Start

    #region Stop
    /// <summary>
    /// Stops the notification thread.
    /// <para>
    /// Once the thread has been started, you may turn it off and on with Stop()/Start().  
    /// Once the object is destroyed or disposed, you must start the thread again.
    /// </para>
    /// </summary>
    public void Stop() {
      try {
        if(this.PtrStartTheThread != IntPtr.Zero) {
          // Stop only signals the thread and does not wait for it. The subscription and queue are
          // then closed on this thread. Zeroing PtrRequestPowerNotify tells the next Start to
          // create a new queue.
          SystemNotification.SetEvent( PtrStopTheThread ) ;
          sysStopPowerNotifications( this.PtrRequestPowerNotify ) ;
          sysCloseMsgQueue( this.MsgQPtr ) ;
          this.MsgQPtr = IntPtr.Zero ;
          this.PtrRequestPowerNotify = IntPtr.Zero ;
        }
        else {
          throw new Exception("Thread has not been started!")                 ;
        }//if
      }
      catch(Exception) {
        throw ;
      } //try     
    }//end Stop
    #endregion //Stop

    #region SuspendDevice
    /// <summary>
    /// Suspends the device.
    /// </summary>
    public static void SuspendDevice() {
      try {
        sysGwesPowerOffSystem() ;
      }
      catch(Exception) {
        throw ;
      }//try
    }//end SuspendDevice
    #endregion //SuspendDevice

    #region GetACLineStatus
    /// <summary>
    /// Returns the current AC Line Status.  Either running on battery or external power.
    /// </summary>
    /// <returns>Current AC Line Status</returns>
    public static BatteryManager.ACLineStatus GetACLineStatus() {
      try {
        SYSTEM_POWER_STATUS_EX2 sps = new SYSTEM_POWER_STATUS_EX2();
        uint buflen = (uint)Marshal.SizeOf(sps);

        // A zero return means failure. The exception carries the last error because the import
        // sets SetLastError.
        if( sysGetSystemPowerStatusEx2(ref sps, buflen, true) == 0 ) {
          throw new System.ComponentModel.Win32Exception();
        }
        // Any byte other than Offline, Online or Unknown is mapped to Unknown, so the cast below
        // always gives a defined enum member.
        if( ( sps.ACLineStatus != (byte)BatteryManager.ACLineStatus.Offline ) && ( sps.ACLineStatus != (byte)BatteryManager.ACLineStatus.Online ) && ( sps.ACLineStatus != (byte)BatteryManager.ACLineStatus.Unknown ) ) {
          sps.ACLineStatus = (byte)BatteryManager.ACLineStatus.Unknown ;
        }//if
        return (BatteryManager.ACLineStatus)sps.ACLineStatus ;
      }
      catch(Exception) {
        throw ;
      }//try
    }//end GetACLineStatus
    #endregion //GetACLineStatus

    #region GetBatteryLife
    /// <summary>
    /// Returns the current Battery Life.
    /// </summary>
    /// <returns>Integer representing Battery Life</returns>
    public static int GetBatteryLife() {
      try {
        SYSTEM_POWER_STATUS_EX2 sps = new SYSTEM_POWER_STATUS_EX2() ;
        uint buflen = (uint)Marshal.SizeOf( sps ) ;

        if( sysGetSystemPowerStatusEx2( ref sps, buflen, true ) == 0 ) {
          throw new System.ComponentModel.Win32Exception();
        }//if
        // The percent byte is widened to int as it is, so values the driver uses to mean unknown
        // pass through unchanged.
        int life = ( int )sps.BatteryLifePercent ;
        return life ;
      }
      catch(Exception) {
        throw ;
      }//try
    }//end GetBatteryLife
    #endregion //GetBatteryLife

    #region EnablePowerKey
    /// <summary>
    /// Enables and Disables the Power Key.  Using this method does not enable/disable state change events.
    /// </summary>
    /// <param name="enable">Boolean - To enable, pass true.  To disable, pass false </param>
    public static void EnablePowerKey(bool enable) {
      try {
        bool result = false ;
        // Opening the event by name reaches the same event the instance uses, so this works
        // without an instance or a running thread. A set event enables the key and a reset event
        // disables it.
        IntPtr PtrPowerKeyLockoutEvent = sysCreateEventW(IntPtr.Zero, true, false, "PowerKeyLockoutEvent");
        
        if(enable) {
          result = SystemNotification.SetEvent(PtrPowerKeyLockoutEvent);
        }
        else {
          result = SystemNotification.ResetEvent(PtrPowerKeyLockoutEvent);
        }//if
        SystemNotification.sysCloseHandle(PtrPowerKeyLockoutEvent);
        // With SetLastError on the import, Win32Exception with no arguments picks up the error
        // from the failed EventModify.
        if(!result) {
          throw new System.ComponentModel.Win32Exception();
        }//end if
      }
      catch(Exception) {
        throw ;
      }//try
    }//end EnablePowerKey
    #endregion //EnablePowerKey

    #region GetNumlockKeyState
    /// <summary>
    /// Returns the current state of the Numlock.
    /// </summary>
    /// <returns>Boolean -- On is true, Off is false</returns>
    public static bool GetNumlockKeyState() {
      try {
        bool rvalue = false ;
        // Opening the named event and waiting with a zero timeout reads its state without
        // blocking. A return of WAIT_OBJECT means signaled, which means Num Lock is on.
        IntPtr numLockOn = sysCreateEventW( IntPtr.Zero, true, false, "NumLockOnNotifyEvent" ) ;

        if( sysWaitForSingleObject( numLockOn , 0) == SystemNotification.WAIT_OBJECT ){
          rvalue = true ;
        }//if
        SystemNotification.sysCloseHandle( numLockOn ) ;
        return rvalue ;
      }
      catch(Exception) {
        throw ;
      }//try
    }//end GetNumlockKeyState
    #endregion //GetNumlockKeyState

    #region SetNumlockKeyState
    /// <summary>
    /// Sets and updates the current state of the Numlock
    /// </summary>
    /// <param name="state">Boolean -- To turn on , pass true.  To turn off, pass false</param>
    public static void SetNumlockKeyState(bool state) {
      try {
        IntPtr funcPtr = IntPtr.Zero ;
        const byte VK_NUMLOCK = 0x90 ;
        
        // A key press is sent only when the state differs, because each down-up pair toggles the
        // lock. Sending it when the state already matches would invert it.
        if(state != GetNumlockKeyState()) {
          sysKeyBoadEvent(VK_NUMLOCK, 0x0, 0x0, ref funcPtr);
          // The flag 0x2 is the key-up half, sent after the key-down, so the pair counts as one
          // press.
          sysKeyBoadEvent(VK_NUMLOCK, 0x0, 0x2, ref funcPtr); 
        }
        IntPtr numLockOn = sysCreateEventW( IntPtr.Zero, true, false, "NumLockOnNotifyEvent");
        IntPtr numLockOff = sysCreateEventW( IntPtr.Zero, true, false, "NumLockOffNotifyEvent");
        // This waits up to 3000 ms for the driver to signal the target state. The result is not
        // checked, so the method returns after the timeout even if the state never changed.
        SystemNotification.sysWaitForSingleObject( (state ? numLockOn:numLockOff), 3000);
        SystemNotification.sysCloseHandle( numLockOn ) ;
        SystemNotification.sysCloseHandle( numLockOff ) ;
      }
      catch(Exception) {
        throw ;
      }//try
    }//end SetNumlockKeyState
    #endregion //SetNumlockKeyState

    #region GetCapslockKeyState
    /// <summary>
    /// Returns the current state of the CapsLock.
    /// </summary>
    /// <returns>Boolean -- On is true, Off is false</returns>
    public static bool GetCapslockKeyState() {
      try {
        bool rvalue = false ;
        IntPtr capsLockOn = sysCreateEventW( IntPtr.Zero, true, false, "CapsLockOnNotifyEvent" ) ;

        if( sysWaitForSingleObject( capsLockOn , 0) == SystemNotification.WAIT_OBJECT ){
          rvalue = true ;
        }//if
        SystemNotification.sysCloseHandle( capsLockOn ) ;
        return rvalue ;
      }
      catch(Exception) {
        throw ;
      }//try
    }//end GetCapslockKeyState
    #endregion //GetCapslockKeyState

    #region SetCapslockKeyState
    /// <summary>
    /// Sets and updates the current state of the CapsLock
    /// </summary>
    /// <param name="state">Boolean -- On is true, Off is false</param>
    public static void SetCapslockKeyState(bool state) {
      try {
        IntPtr funcPtr = IntPtr.Zero ;
        const byte VK_CAPSLOCK = 0x14 ;

        // The same toggle rule as Num Lock applies: a press is sent only when the current state
        // differs from the one asked for.
        if(state != GetCapslockKeyState()) {
          sysKeyBoadEvent(VK_CAPSLOCK, 0x0, 0x0, ref funcPtr);
          sysKeyBoadEvent(VK_CAPSLOCK, 0x0, 0x2, ref funcPtr); 
        }
        IntPtr capsLockOn = sysCreateEventW( IntPtr.Zero, true, false, "CapsLockOnNotifyEvent");
        IntPtr capsLockOff = sysCreateEventW( IntPtr.Zero, true, false, "CapsLockOffNotifyEvent");

        // This waits up to 3000 ms for the requested state. The method returns whether or not the
        // state was reached.
        SystemNotification.sysWaitForSingleObject( (state ? capsLockOn:capsLockOff), 3000);

        SystemNotification.sysCloseHandle( capsLockOn ) ;
        SystemNotification.sysCloseHandle( capsLockOff ) ;
      }
      catch(Exception) {
        throw ;
      }//try
    }//end SetCapslockKeyState
    #endregion //SetCapslockKeyState
    #endregion //Public
    #endregion //Methods

    #region PInvoke
    #region Native Methods
    [DllImport( "coredll.dll", EntryPoint = "RequestPowerNotifications", CharSet = CharSet.Unicode, SetLastError = true )]
    private static extern IntPtr sysRequestPowerNotifications( [In] IntPtr hMsgQ, [In] PowerBroadcastTypes Flags ) ;

    [DllImport( "coredll.dll", EntryPoint = "StopPowerNotifications", CharSet = CharSet.Unicode, SetLastError = true )]
    private static extern int sysStopPowerNotifications( [In] IntPtr requestPowerHandle ) ;

    [DllImport( "coredll.dll", EntryPoint = "WaitForMultipleObjects", CharSet = CharSet.Unicode, SetLastError = true )]
    private static extern int sysWaitForMultipleObjects( [In] int cObjects, [In] IntPtr[] lphObjects, [In] bool fWaitAll, uint dwTimeout ) ;

    [DllImport( "coredll.dll", EntryPoint = "CreateMsgQueue", CharSet = CharSet.Unicode, SetLastError = true )]
    private static extern IntPtr sysCreateMsgQueue( [In] string name, [In] ref MsgQueueOptions options ) ;

    [DllImport( "coredll.dll", EntryPoint = "CloseMsgQueue", CharSet = CharSet.Unicode, SetLastError = true )]
    private static extern IntPtr sysCloseMsgQueue( [In] IntPtr hMsgQ ) ;

    [DllImport( "coredll.dll", EntryPoint = "ReadMsgQueue", CharSet = CharSet.Unicode, SetLastError = true )]
    private static extern bool sysReadMsgQueue( [In] IntPtr hMsgQ, [Out] byte[] lpBuffer, [In] uint cbBufSize, out uint lpNumRead, [In] int dwTimeout, [In] ref uint pdwFlags ) ;

    [DllImport( "coredll.dll", EntryPoint = "CreateEventW", CharSet = CharSet.Unicode, SetLastError = true )]
    private static extern IntPtr sysCreateEventW( [In] IntPtr lpEventAttributes, [In] bool bManualReset, [In] bool bInitialState, [In] string lpName ) ;

    [DllImport( "coredll.dll", EntryPoint = "CloseHandle", CharSet = CharSet.Unicode, SetLastError = true )]
    private static extern bool sysCloseHandle( [In] IntPtr hObject ) ;

    [DllImport( "coredll.dll", EntryPoint = "EventModify", CharSet = CharSet.Unicode, SetLastError = true )]
    private static extern bool sysEventModify( [In] IntPtr hEvent, [In] int state ) ;

    [DllImport( "coredll.dll", EntryPoint = "WaitForSingleObject", CharSet = CharSet.Unicode, SetLastError = true )]
    private static extern int sysWaitForSingleObject( [In] IntPtr handle, [In] int timeout ) ;

    [DllImport( "coredll.dll", EntryPoint = "GetSystemPowerStatusEx2", CharSet = CharSet.Unicode, SetLastError = true )]
    private static extern uint sysGetSystemPowerStatusEx2( [In, Out] ref SYSTEM_POWER_STATUS_EX2 pStatus, [In] uint size, [In] bool bState ) ;

    [DllImport( "coredll.dll", EntryPoint = "GwesPowerOffSystem", SetLastError = true )]
    private static extern void sysGwesPowerOffSystem() ;

    [DllImport( "coredll.dll", EntryPoint = "keybd_event", CharSet = CharSet.Unicode, SetLastError = true )]
    private static extern void sysKeyBoadEvent( [In] byte bVk, byte bScan, [In] int dwFlags, [In, Out] ref IntPtr fpCallBack ) ;
    #endregion //Native Methods

    #region MsgQueue
    [StructLayout( LayoutKind.Sequential )]
    internal struct MsgQueueOptions {
      public uint Size ;
      public uint Flags ;
      public uint MaxMessages ;  
      public uint MaxMessage ;
      public bool ReadAccess ;    
    } ; //MsgQueueOptions
    #endregion //MsgQueue
    #region PowerBroadcast
      #region PowerBroadcastTypes
      [Flags]
      internal enum PowerBroadcastTypes:int {
        Transition = 1, 
        Resume = 2,
        PowerStatusChange = 4,
        PowerInfoChange = 8
      }//PowerBroadcastTypes
      #endregion //PowerBroadcastTypes

      #region PowerState
      /// <summary>PowerState</summary>
      public enum PowerState :int {
        On					    = 0x00010000, // system is on
        Off					    = 0x00020000, // system is off
        Critical			  	= 0x00040000, // system is critical 
        Boot				    = 0x00080000, // system is rebooting
        Idle				    = 0x00100000, // system in warm suspend
        Suspend				  = 0x00200000, // system in full suspend mode
        Unattended		  	= 0x00400000, // system user mode has request to turn off display
        Reset				    = 0x00800000, // notification that the system suffered a hardware reset
        UserIdle			  	= 0x01000000, // notification that OS idle timeout has been reached
        BackLightOn		  	= 0x02000000,
        PasswordProtected	= 0x10000000, // stemming from execution of PowerPolicyNotify(PPN_UNATTENDEDMODE, ...) to set unattended mode
        /// <summary>
        /// Resume and BackLightOff carry the PasswordProtected bit. A bit test for
        /// PasswordProtected on either value is true.
        /// </summary>
        Resume				    = PasswordProtected | 1,
        BackLightOff	    = PasswordProtected | 2,
      }  //PowerState

      #endregion //PowerState

      #region POWER_BROADCAST
      [StructLayout( LayoutKind.Sequential )]
      internal class POWER_BROADCAST {
        private byte[] buffer ;
        public POWER_BROADCAST ( int size ) {
          buffer = new byte[ size ] ;
        } //POWER_BROADCAST
        public byte[] Data {
          get {
            return buffer;
          } //end get
        } //end Data
        /// <summary>
        /// The layout read here is the message type at byte 0, flags at 4, data length at 8 and the
        /// power-state data from byte 12.
        /// </summary>
        public PowerBroadcastTypes Message {
          get {
            return ( PowerBroadcastTypes )BitConverter.ToUInt32 ( buffer, 0 ) ;
          } //end get      
        } //end Message  
        public PowerState Flags {
          get {
            return ( PowerState )BitConverter.ToUInt32 ( buffer, 4 ) ;
          }//end get
        }
        public uint Length {
          get {
            return BitConverter.ToUInt32 ( buffer, 8 ) ;
          } //end get
        } //end Length
        public byte[] SystemPowerState {
          get {            
            // The Length field sets the copy size. A Length greater than the 1012 bytes after
            // offset 12 makes BlockCopy throw, and the worker thread then goes to its catch path.
            byte[] lpSystemPowerState = new byte[Length];
            Buffer.BlockCopy(buffer, 12/*includes up to 4 byte alignment before SystemPowerState*/, lpSystemPowerState, 0, (int)Length);
            return lpSystemPowerState;
          }//end get
        }//end SystemPowerState           
      } //POWER_BROADCAST
      #endregion //POWERBROADCAST

      #region POWER_BROADCAST_INFO
      internal class POWER_BROADCAST_INFO {
        public readonly uint BatteryNumLevels;
        public readonly TimeSpan BatteryLifeTime;
        public readonly TimeSpan BatteryFullLifeTime;
        public readonly TimeSpan BackupBatteryLifeTime;
        public readonly TimeSpan BackupBatteryFullLifeTime;
        public readonly BatteryManager.ACLineStatus ACLineStatus;
        public readonly BatteryManager.BatteryState BatteryFlag;
        public readonly int BatteryLifePercent;
        public readonly BatteryManager.BatteryState BackupBatteryFlag;
        public readonly int BackupBatteryLifePercent;

        internal POWER_BROADCAST_INFO(byte[] powerInfoData) {
          BatteryNumLevels = BitConverter.ToUInt32(powerInfoData, 0 );

          // 0xFFFFFFFF means the time is unknown. The field is then left at TimeSpan.Zero, so zero
          // cannot be told apart from unknown. A value of 3600 gives one hour.
          if(BitConverter.ToUInt32(powerInfoData, 4) != 0xFFFFFFFF) {
            BatteryLifeTime = TimeSpan.FromSeconds(BitConverter.ToUInt32(powerInfoData, 4));
          }
          if(BitConverter.ToUInt32(powerInfoData, 8) != 0xFFFFFFFF) {
            BatteryFullLifeTime = TimeSpan.FromSeconds(BitConverter.ToUInt32(powerInfoData, 8));
          }
          if(BitConverter.ToUInt32(powerInfoData, 12) != 0xFFFFFFFF) {
            BackupBatteryLifeTime = TimeSpan.FromSeconds(BitConverter.ToUInt32(powerInfoData, 12));
          }
          if(BitConverter.ToUInt32(powerInfoData, 16) != 0xFFFFFFFF) {
            BackupBatteryFullLifeTime = TimeSpan.FromSeconds(BitConverter.ToUInt32(powerInfoData, 16));
          }
          // The single-byte fields follow the five 4-byte fields, so byte 20 is the first one
          // after 5 × 4 bytes.
          ACLineStatus = ( BatteryManager.ACLineStatus )powerInfoData[20];
          BatteryFlag = ( BatteryManager.BatteryState )powerInfoData[21];
          BatteryLifePercent = powerInfoData[22];
          BackupBatteryFlag = ( BatteryManager.BatteryState )powerInfoData[23];
          BackupBatteryLifePercent = powerInfoData[24];
        }//POWER_BROADCAST_INFO end             
      }//POWER_BROADCAST_INFO
      #endregion //POWER_BROADCAST_INFO

      #region SYSTEM_POWER_STATUS
      /// <summary>
      /// The fields are laid out in declaration order, and Marshal.SizeOf of this struct is the
      /// size passed to GetSystemPowerStatusEx2.
      /// </summary>
      internal struct SYSTEM_POWER_STATUS_EX2 {
        public byte ACLineStatus;                   // Mains power status, 1=ON, 0=Off, 255=Unknown
        public byte BatteryFlag;                    // Status of main battery
        public byte BatteryLifePercent;             // Percentage of full main battery life remaining
        public byte Reserved1;                      // Equals 0
        public UInt32 BatteryLifeTime;              // The remaining life of the main battery in seconds (-1 if remaining seconds are unknown)
        public UInt32 BatteryFullLifeTime;          // The full life of the main battery in seconds (-1 if full lifetime seconds are unknown)
        public byte Reserved2;                      // Equals 0
        public byte BackupBatteryFlag;              // Status of backup battery
        public byte BackupBatteryLifePercent;       // Percentage of full backup battery life remaining
        public byte Reserved3;                      // Equals 0
        public UInt32 BackupBatteryLifeTime;        // The remaining life of the backup battery in seconds (-1 if remaining seconds are unknown)
        public UInt32 BackupBatteryFullLifeTime;    // The full life of the backup battery in seconds (-1 if full lifetime seconds are unknown)
        public UInt16 BatteryVoltage;               // Main battery voltage in mV, 0 if it cannot be determined, 65535 if the voltage unknown.
        public UInt32 BatteryCurrent;               // Main battery current in uA, positive is charging
        public UInt32 BatteryAverageCurrent;        // Main battery average current in uA, positive is charging
        public UInt32 BatteryAverageInterval;       // Time in seconds that the average current is computed over
        public UInt32 BatterymAHourConsumed;        // Cummulative milliamp hours drained from the battery since the battery was last fully charged
        public UInt32 BatteryTemperature;           // Not used, equals 0
        public UInt32 BackupBatteryVoltage;         // Currently not determined
        public byte BatteryChemistry;               // Current battery chemistry
      } ; // SYSTEM_POWER_STATUS_EX2
      #endregion //SYSTEM_POWER_STATUS
    #endregion //PowerBroadcast
    #endregion //PInvoke
  }//end SystemNotification
}//end Utility
