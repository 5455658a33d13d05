/*
 * Wraps a stream so that a callback is told about its first Close.
 */
using System;
using System.IO;
using System.Threading;

class NotifyOnCloseStream : StreamWrapper
 {
  private EventHandler closed    ;
  private int cleanupCount;
  #region Constructor
  internal NotifyOnCloseStream ( Stream stream , EventHandler closed ) : base ( stream )
    => this.closed = closed ;

  #endregion
  #region Stream Overrides
  public override void Close ()
    {
     // Interlocked.Increment lets only the first Close, even from racing threads, raise the event;
     // every call still closes the base stream.
     if ( Interlocked.Increment ( ref cleanupCount) ==1 && closed != null )
        {
         closed .Invoke ( this , new EventArgs ()  )  ;
        }
     base.Close ();
    }
   #endregion
 }// end class
