/*
 * Turns bytes into text by packing every three input bytes into four characters looked up six bits
 * at a time, optionally breaking lines with CR LF. ConvertBlock is meant to be called repeatedly
 * on successive slices: leftover bytes wait in bits and byteCount, and characters that did not fit
 * in output wait in buffer for the next call. A call with flush set pads the final group with '='
 * and ends the current line. Reset clears the pending state so the instance can start a new
 * stream.
 */
using System;
internal class Base64Encoder:EncoderBase
{
	private const int BytesPerGroup=3;
	private const int CharsPerGroup=4;
	/// <summary>
	/// Input bytes are shifted in at the low end, so after three bytes the 24 bits read
	/// first-byte-high.
	/// </summary>
	private uint bits;
	private int byteCount;
	/// <summary>
	/// Six bytes hold one four-character group plus a CR LF pair.
	/// </summary>
	private byte[] buffer;
	private int bufferIndex;
	private int bufferCount;
	private int lineCount;
	private int lineLength;
	private int column;
	public int GetColumn()
	{
		 return this.column;
	}
	public void SetColumn(int value)
	{
		 this.column=value;
	}
	public Base64Encoder() : this(76)
	{
	 }
	public Base64Encoder(int lineLength): base()
	{
		 this.buffer=new byte[6];
		 this.SetLineLength(lineLength);
	}
	/// <summary>
	/// The buffer is copied so the clone's pending output does not share storage with this
	/// instance.
	/// </summary>
	internal sealed override EncoderBase Clone()
	{
		Base64Encoder clone=MemberwiseClone() as Base64Encoder;
		clone.buffer=this.buffer.Clone() as byte[];
		return clone;
	}
	internal sealed override void ConvertBlock(byte[]input,int inputIndex,int inputSize,byte[]output,int outputIndex,int outputSize,bool flush,out int inputUsed,out int outputUsed,out bool completed)
	{
		if(inputSize!=0)
		{
			if(input==null)
			{
				throw new System.ArgumentNullException("input");
			}
			if(inputIndex<0||inputIndex>=input.Length)
			{
				throw new System.ArgumentOutOfRangeException("inputIndex");
			}
			if(inputSize<0||inputSize>input.Length-inputIndex)
			{
				throw new System.ArgumentOutOfRangeException("inputSize");
			}
		}
		if(output==null)
		{
			throw new System.ArgumentNullException("output");
		}
		if(outputIndex<0||outputIndex>=output.Length)
		{
			throw new System.ArgumentOutOfRangeException("outputIndex");
		}
		if(outputSize<1||outputSize>output.Length-outputIndex)
		{
			throw new System.ArgumentOutOfRangeException("outputSize");
		}
		int inputStart=inputIndex;
		int outputStart=outputIndex;
		// Output left over from an earlier call must go out first, or characters would be
		// reordered; if it still does not all fit, no input is taken.
		if(this.bufferCount!=0)
		{
			int pending=System.Math.Min(this.bufferCount,outputSize);
			for(int k=0;k<pending;k++)
			{
				output[outputIndex++]=this.buffer[this.bufferIndex++];
			}
			outputSize-=pending;
			this.bufferCount-=pending;
			if(this.bufferCount!=0)
			{
				inputUsed=0;
				outputUsed=pending;
				completed=false;
				return;
			}
			this.bufferIndex=0;
		}
		int inputEnd=inputIndex+inputSize;
		// Needing six free bytes guarantees room for four characters and a possible CR LF, so the
		// fast path writes straight into output.
		while(outputSize>=6&&byteCount+(inputEnd-inputIndex)>=3)
		{
			while(byteCount!=3)
			{
				bits=bits<<8|input[inputIndex++];
				byteCount++;
			}
			// Characters are written right to left, each taking the lowest six bits before the
			// shift.
			output[outputIndex+3]=EncoderBase.lg.afm[(int)(bits&63u)];
			bits>>=6;
			output[outputIndex+2]=EncoderBase.lg.afm[(int)(bits&63u)];
			bits>>=6;
			output[outputIndex+1]=EncoderBase.lg.afm[(int)(bits&63u)];
			bits>>=6;
			output[outputIndex]=EncoderBase.lg.afm[(int)(bits&63u)];
			outputIndex+=4;
			outputSize-=4;
			byteCount=0;
			// A lineLength of zero means no line breaks. The column must hit lineLength exactly,
			// which holds because lineLength is a multiple of four.
			if(this.lineLength!=0)
			{
				this.column+=4;
				if(this.column==this.lineLength)
				{
					output[outputIndex++]=13;
					output[outputIndex++]=10;
					outputSize-=2;
					this.column=0;
					this.lineCount++;
				}
			}
		}
		// This slower path handles the last group and anything that might not fit in output,
		// staging it in buffer first.
		if(outputSize!=0)
		{
			while(inputIndex!=inputEnd&&byteCount!=3)
			{
				bits=bits<<8|input[inputIndex++];
				byteCount++;
			}
			// Without flush an incomplete group stays pending; with flush, leftover bytes or an
			// unfinished line force output.
			if(byteCount==3||(flush&&(byteCount!=0||(this.lineLength!=0&&this.column!=0))))
			{
				this.bufferCount=0;
				switch(byteCount)
				{
					// One byte gives 8 bits; shifting by 4 makes 12 bits, two characters, then
					// "==".
					case 1:
					{
						this.buffer[3]=(byte)'=';
						this.buffer[2]=(byte)'=';
						bits<<=4;
						this.buffer[1]=EncoderBase.lg.afm[(int)(bits&63u)];
						bits>>=6;
						this.buffer[0]=EncoderBase.lg.afm[(int)(bits&63u)];
						this.bufferCount=4;
						break;
					}
					// Two bytes give 16 bits; shifting by 2 makes 18 bits, three characters, then
					// "=".
					case 2:
					{
						this.buffer[3]=(byte)'=';
						bits<<=2;
						this.buffer[2]=EncoderBase.lg.afm[(int)(bits&63u)];
						bits>>=6;
						this.buffer[1]=EncoderBase.lg.afm[(int)(bits&63u)];
						bits>>=6;
						this.buffer[0]=EncoderBase.lg.afm[(int)(bits&63u)];
						this.bufferCount=4;
						break;
					}
					case 3:
					{
						this.buffer[3]=EncoderBase.lg.afm[(int)(bits&63u)];
						bits>>=6;
						this.buffer[2]=EncoderBase.lg.afm[(int)(bits&63u)];
						bits>>=6;
						this.buffer[1]=EncoderBase.lg.afm[(int)(bits&63u)];
						bits>>=6;
						this.buffer[0]=EncoderBase.lg.afm[(int)(bits&63u)];
						this.bufferCount=4;
						break;
					}
				}
				byteCount=0;
				this.column+=this.bufferCount;
				// On flush the line is closed once all input is consumed, even short of
				// lineLength.
				if(this.lineLength!=0&&(this.column==this.lineLength||(flush&&inputIndex==inputEnd)))
				{
					this.buffer[this.bufferCount++]=13;
					this.buffer[this.bufferCount++]=10;
					this.column=0;
					this.lineCount++;
				}
				if(this.bufferCount!=0)
				{
					int count=System.Math.Min(this.bufferCount,outputSize);
					for(int k=0;k<count;k++)
					{
						output[outputIndex++]=this.buffer[this.bufferIndex++];
					}
					outputSize-=count;
					this.bufferCount-=count;
					if(this.bufferCount==0)
					{
						this.bufferIndex=0;
					}
				}
			}
		}
		inputUsed=inputIndex-inputStart;
		outputUsed=outputIndex-outputStart;
		// Reports done only when all input is consumed, nothing is left in buffer and, when
		// flushing, no bytes remain in bits.
		completed=inputIndex==inputEnd&&this.bufferCount==0&&(!flush||byteCount==0);
	}
	protected override void Dispose(bool disposing)
	{
		 base.Dispose(disposing);
	}
	internal sealed override int GetOutputSize(int inputSize)
	{
		// For example, 57 input bytes give 60/3*4 = 80 characters; with lineLength 76, (80+76)/76
		// = 2 lines add 4, giving 84.
		int size=(inputSize+3)/3*4;
		int result=size;
		if(this.lineLength!=0)
		{
			int lines=(size+this.lineLength)/this.lineLength;
			result+=lines*2;
		}
		return result;
	}
	internal sealed override void Reset()
	{
		byteCount=0;
		this.bufferCount=0;
		this.bufferIndex=0;
		this.column=0;
	}
	public int GetLineLength()
	{
		 return this.lineLength;
	}
	public void SetLineLength(int value)
	{
		if(value!=0&&value!=76)
		{
			throw new System.ArgumentOutOfRangeException("LineLength");
		}
		// Only 0 or 76 pass the check; 76 is already a multiple of four, so it stays 76.
		this.lineLength=value-value%4;
	}
}
