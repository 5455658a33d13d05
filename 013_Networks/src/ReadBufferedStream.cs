/*
 * Wraps a read-only stream with a pushback buffer: Unread puts bytes back in front, and Read,
 * ReadByte and BeginRead hand those bytes out before touching the inner stream. When a read drains
 * the buffer, canHaveLeftover decides whether it returns the short result or goes on reading the
 * inner stream for the rest. The asynchronous path runs through ReadAsyncResult, which follows the
 * same steps as Read and adds the inner stream's byte count to what it copied.
 */
using System;
using System.IO;

class ReadBufferedStream : StreamWrapper
  {
   /// <summary>
   /// Pending pushed-back bytes sit between bufferOffset and bufferLength; the buffer is empty when
   /// the two are equal.
   /// </summary>
   private byte[] buffer          ;
   private int    bufferLength    ;
   private int    bufferOffset    ;
   private bool   canHaveLeftover ;
   #region Constructor
   internal ReadBufferedStream ( Stream stream ) : this ( stream , false )
     {
     }
  internal ReadBufferedStream ( Stream stream , bool canHaveLeftover ) : base ( stream )
    => this.canHaveLeftover = canHaveLeftover ;

   #endregion
   #region Stream Overrides
   public override bool CanWrite
       => false    ;

   public override bool CanSeek
       => false    ;

   #endregion
   #region Stream Methods
   public override IAsyncResult BeginRead ( byte [] buffer , int offset , int count , AsyncCallback callback , object state )
     {
      ReadAsyncResult     asyncResult = new ReadAsyncResult ( this , callback , state ) ;
      asyncResult.ContinueRead ( buffer , offset , count ) ;
      return asyncResult ;
     }
   public override int EndRead ( IAsyncResult asyncResult )
    => ReadAsyncResult.FinishRead ( asyncResult ) ;

   public override int Read ( byte [] buffer , int offset , int count )
     {
      var result =  0 ;
      if      ( bufferOffset< bufferLength )
        {
         result = Math.Min ( count , bufferLength - bufferOffset );
         Buffer.BlockCopy   ( this.buffer , bufferOffset , buffer , offset , result ) ;
         bufferOffset += result ;
         // With 3 bytes buffered and count 10, a stream without leftover returns 3; with leftover
         // it asks the inner read for the other 7 at offset+3.
         if ( result == count || ! canHaveLeftover )
            return result ;
         offset += result ;
         count  -= result ;
        }
      return result + base.Read ( buffer , offset , count )  ;
     }
   public override int ReadByte ()
     {
      if ( bufferOffset< bufferLength )
         return buffer [ bufferOffset ++ ];
      return base.ReadByte ();
     }
   #endregion

   #region Internal Methods
   /// <summary>
   /// Pushed bytes always go ahead of any bytes still buffered, so they are read first.
   /// </summary>
   internal void Unread ( byte [] buffer , int offset , int count )
     {
      if ( count == 0 )
         return ;
      if ( bufferLength == bufferOffset )
        {
         if ( this.buffer == null || this.buffer.Length < count )
            this.buffer = new byte [ count ] ;
         bufferOffset     = 0      ;
         bufferLength     = count  ;
        }
      else if ( count <= bufferOffset )
        {
         // Enough already-consumed room sits before bufferOffset, so the new bytes simply go
         // there.
         bufferOffset -= count ;
        }
      else if ( count> this.buffer.Length - bufferLength + bufferOffset )
        {
         // There is not enough room even after moving the pending bytes to the front. With 8
         // slots, offset 2, length 6 and 5 bytes to unread, a 9 byte array is made with the 4 old
         // bytes at indexes 5 to 8.
         var result = new byte [ count + bufferLength - bufferOffset ];
         Buffer.BlockCopy ( this.buffer , bufferOffset , result , count , bufferLength - bufferOffset      );
         bufferLength += count - bufferOffset   ;
         bufferOffset  = 0                      ;
         this.buffer   = result                 ;
        }
      else
        {
         // The array has room, so the pending bytes move up to start at index count, leaving the
         // front free.
         Buffer.BlockCopy ( this.buffer , bufferOffset , this.buffer , count , bufferLength -bufferOffset ) ;
         bufferLength += count  - bufferOffset ;
         bufferOffset  = 0 ;
        }
      // bufferOffset now marks where the new bytes belong.
      Buffer.BlockCopy ( buffer , offset , this.buffer , bufferOffset , count ) ;
     }// end function
   #endregion
   #region Inner Classes
   private class ReadAsyncResult : AsyncResultBase
     {
      private ReadBufferedStream owner  ;
      private int                length ;
      internal ReadAsyncResult ( ReadBufferedStream owner , AsyncCallback callback , object state )
          : base ( null  , state , callback )
         => this.owner = owner  ;

      internal void ContinueRead ( byte [] bytes , int index , int count )
        {
         if ( owner.bufferOffset < owner.bufferLength )
           {
            length = Math.Min ( count , owner.bufferLength - owner.bufferOffset );
            Buffer.BlockCopy ( owner.buffer , owner.bufferOffset , bytes , index , length );
            owner.bufferOffset += length ;
            if ( length == count || ! owner.canHaveLeftover )
              {
               End ();
               return ;
              }
            count -= length ;
            index += length ;
           }
         // The callback receives this result as its state, which lets it find its way back.
         var asyncResult = owner.InnerStream.BeginRead ( bytes , index , count , endMethod , this );
         if ( asyncResult.CompletedSynchronously )
           {
            // The read finished inline, so the result is ended here and the callback skips its own
            // EndRead.
            length += owner.InnerStream.EndRead ( asyncResult ) ;
            End ();
           }
        }
      internal static int FinishRead(IAsyncResult asyncResult)
        {
         var result = (ReadAsyncResult)asyncResult;
         result.Wait ();
         return  result.length ;
        }
      private static void EndRead ( IAsyncResult asyncResult )
      {
         // Synchronous completion was already handled in ContinueRead, so returning here keeps the
         // inner EndRead to one call.
         if ( asyncResult.CompletedSynchronously )
            return ;
         var that = (ReadAsyncResult) asyncResult.AsyncState       ;
         try
           {
            // Errors are stored on the result with Set instead of escaping the callback, unless
            // IsFatal returns true.
            that.length       += that.owner.InnerStream.EndRead  (  asyncResult ) ;
            that.End ()               ;
           }
          catch ( Exception   ex ) {   if ( that .IsFatal () )  throw  ; that.Set ( ex )    ; }
          catch                    {   if ( that .IsFatal () )  throw  ; that.Set ( new Exception ( "A non-CLS Compliant Exception (i.e. an object that does not derive from System.Exception) was thrown." ) ); }
        }// end function

      private static AsyncCallback endMethod = new AsyncCallback ( EndRead ) ;
     }// end class
   #endregion
  }// end class
