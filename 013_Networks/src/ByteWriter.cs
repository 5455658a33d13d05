/*
 * Builds an outgoing byte message in a growable array. Each Append copies bytes, or chars narrowed
 * to their low 8 bits, after the last written position and returns the same writer, so calls can
 * be chained. Fill runs before every write to make room. GetBuffer and GetLength expose the array
 * and how much of it is filled. Reset rewinds the position so the same array is reused for the
 * next message.
 */
using System;

class ByteWriter
  {
   /// <summary>
   /// Backing store; only the first count bytes are valid, and the rest is spare capacity.
   /// </summary>
   private byte [] bytes ;
   private int     count ;
   static private  byte [] CrLf = { 13 , 10 } ;

   #region Constructor
   internal ByteWriter () : this ( 256 )
     {
     }
   internal ByteWriter ( int capacity )
     {
      this.bytes = new byte [ capacity ] ;
     }
   #endregion
   #region Internal Methods
   /// <summary>
   /// Grows the array so at least count more bytes fit, doubling unless doubling is still too
   /// small. With 256 slots and 250 used, Fill(10) gives 512, while Fill(300) gives 556 because 512
   /// is not more than 256+300.
   /// </summary>
   private void Fill ( int count )
     {
      if ( count <= (bytes.Length - this.count) )
         {
          return  ;
         }
      int capacity = bytes.Length ;
      if (capacity *2 > (capacity + count))
         {
          capacity *= 2 ;
         }
      else
         {
          capacity += count ;
         }
      var destinationArray = new byte [ capacity ] ;
      // Only the written bytes are copied; the spare tail of the new array starts as zeros.
      Buffer.BlockCopy ( bytes , 0 , destinationArray , 0 , this.count );
      bytes = destinationArray ;
     }
   public ByteWriter Append ( byte value )
     {
      Fill ( 1 ) ;
      bytes [ count ++ ] = value ;
      return this ;
     }
   public ByteWriter Append ( char value )
     {
      Fill ( 1 ) ;
      // The cast keeps only the low 8 bits, so a char above 255 is not written as itself.
      bytes [ count ++ ] = (byte) value;
      return this ;
     }
   public ByteWriter AppendNewLine ()
     {
      Append ( CrLf , 0 , CrLf.Length ) ;
      return this ;
     }
   public ByteWriter AppendLine ( byte [] bytes )
     {
      Append ( bytes , 0 , bytes.Length ) ;
      Append ( CrLf  , 0 , CrLf.Length  ) ;
      return this ;
     }
   public ByteWriter AppendBytes ( byte [] bytes )
    {
     Append ( bytes , 0, bytes.Length ) ;
     return this ;
    }
   public ByteWriter Append ( byte [] value, int offset, int count )
     {
      Fill ( count ) ;
      Buffer.BlockCopy ( value , offset , bytes , this.count , count ) ;
      this.count += count ;
      return this ;
     }
   public ByteWriter Append ( string value )
    {
     Append ( value , 0 , value.Length );
     return this ;
    }
   public ByteWriter Append ( string value , int offset , int count )
     {
      Fill ( count ) ;
      // Each char is narrowed to one byte the same way as Append(char), so only chars up to 255
      // come through unchanged.
      for ( var i = 0 ; i < count ; i ++ )
         {
              var c = value [offset + i] ;
          bytes [ this.count + i ] = (byte) c ;
         }
      this.count += count ;
      return this ;
     }
   #endregion
   #region Public Instance Methods
   public int GetLength ()
       => count ;
   /// <summary>
   /// Returns the live array, not a copy, and it may be longer than the data; read only GetLength
   /// bytes, and expect later writes or growth to change or replace it.
   /// </summary>
   public byte [] GetBuffer ()
       => bytes ;
   public void Reset ()
       => count = 0 ;
   #endregion
   #region Command Line Names
   // The command classes write through these names; each one is one of the members above.
   public ByteWriter a ( string value )
       => Append ( value ) ;
   public ByteWriter a ( char value )
       => Append ( value ) ;
   public ByteWriter a ( byte value )
       => Append ( value ) ;
   public ByteWriter Write ( string value )
       => Append ( value ) ;
   public ByteWriter Write ( byte value )
       => Append ( value ) ;
   public ByteWriter WriteStringAsAscii ( string value )
       => Append ( value ) ;
   public ByteWriter WriteChar ( char value )
       => Append ( value ) ;
   public ByteWriter WriteChar ( byte value )
       => Append ( value ) ;
   public ByteWriter Write2 ( string value )
       => Append ( value ) ;
   /// <summary>
   /// Each of these ends the command line with CRLF; the session sends the buffer afterwards.
   /// </summary>
   public ByteWriter d ()
       => AppendNewLine () ;
   public ByteWriter WriteLine ()
       => AppendNewLine () ;
   public ByteWriter Commit ()
       => AppendNewLine () ;
   public ByteWriter End ()
       => AppendNewLine () ;
   public ByteWriter Flush ()
       => AppendNewLine () ;
   public byte [] c ()
       => GetBuffer () ;
   public byte [] GetBytes ()
       => GetBuffer () ;
   public int a ()
       => GetLength () ;
   public int Length
       => GetLength () ;
   public void b ()
       => Reset () ;
   #endregion

  }// end class
