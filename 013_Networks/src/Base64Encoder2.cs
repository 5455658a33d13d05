/*
 * Decodes quoted-printable style input. Bytes pass through unchanged until an '=' starts a
 * three-byte escape, which is held in pending across calls, so one escape may be split over
 * several ConvertBlock calls. Spaces and tabs after the '=' are dropped, and '=' followed by CR LF
 * produces nothing. Any other escape becomes a single output byte. Clone copies the pending array
 * so the two instances do not share state, and Reset discards a partly read escape.
 */
using System;

/// <seealso cref="EncoderBase" />
internal class Base64Encoder2 : EncoderBase {
	/// <summary>
	/// 初始化 QuotedPrintableDecoding 对象。
	/// </summary>
	public Base64Encoder2() {
	}
	/// <summary>
	/// 后备数据。最多 3 个字符。
	/// </summary>
	private byte[] pending = new byte[3];
	/// <summary>
	/// 后备数据中的字符个数。范围从 0 到 2。
	/// </summary>
	private int pendingCount = 0;

	/// <summary>
	/// 创建当前实例的副本。
	/// </summary>
	/// <returns>
	/// 一个新实例，它是此实例的副本。
	/// </returns>
	internal sealed override EncoderBase Clone() {
		// MemberwiseClone leaves both instances sharing one pending array, so the next line gives
		// the copy its own array.
		Base64Encoder2 clone = this.MemberwiseClone() as Base64Encoder2;
		clone.pending = this.pending.Clone() as byte[];
		return clone;
	}

	/// <summary>
	/// 执行实际的从指定输入数组中提取输出数组的转换过程。
	/// </summary>
	/// <param name="input">输入数组。</param>
	/// <param name="inputIndex">输入数组以字节为单位的起始偏移量。</param>
	/// <param name="inputSize">输入数组字节数，它是传递数据的源。</param>
	/// <param name="output">输出数组。</param>
	/// <param name="outputIndex">输出数组以字节为单位的起始偏移量。</param>
	/// <param name="outputSize">输出数组字节数，它是数据要写入的目标。</param>
	/// <param name="flush">指定是否刷新所有数据。</param>
	/// <param name="inputRead">返回时，获取输入数据成功读取的字节数。</param>
	/// <param name="outputWritten">返回时，获取输出字节成功写入的字节数。</param>
	/// <param name="shouldReturnNewLine">返回时，获取转换是否已完成。</param>
	internal sealed override void ConvertBlock(byte[] input, int inputIndex, int inputSize, byte[] output, int outputIndex, int outputSize, bool flush, out int inputRead, out int outputWritten, out bool shouldReturnNewLine) {
		// Input is checked only when its size is nonzero, so a flush call with null input and size
		// zero passes.
		if (inputSize != 0) {
			if (input == null) throw new ArgumentNullException("input");
			if (inputIndex < 0 || inputIndex >= input.Length) throw new ArgumentOutOfRangeException("inputIndex");
			if (inputSize < 0 || inputSize > input.Length - inputIndex) throw new ArgumentOutOfRangeException("inputSize");
		}
		if (output == null) throw new ArgumentNullException("output");
		if (outputIndex < 0 || outputIndex >= output.Length) throw new ArgumentOutOfRangeException("outputIndex");
		if (outputSize < 1 || outputSize > output.Length - outputIndex) throw new ArgumentOutOfRangeException("outputSize");

		// These hold the start offsets until the end of the method, where they become counts.
		inputRead = inputIndex;
		outputWritten = outputIndex;

		int inputEnd = inputIndex + inputSize;
		// The loop stops when input runs out or output is full, and any unread input is left for
		// the caller to pass again.
		while (inputIndex != inputEnd && outputSize != 0) {
			// With no escape in progress, a plain run is copied, capped by the output space. If an
			// '=' is found, the run ends before it, the '=' is stored as pending[0] and skipped.
			if (pendingCount == 0) {
				// 直接复制到下一个 '=' 之前的所有字节。
				int count = Math.Min(inputEnd - inputIndex, outputSize);
				int next = EncoderBase.a(input, (byte)'=', inputIndex, count);
				if (next == -1) {
					next = inputIndex + count;
				} else {
					count = next - inputIndex;
					pending[pendingCount++] = (byte)'=';
					next++;
				}
				if (count > 0) {
					EncoderBase.a(input, inputIndex, output, outputIndex, count);
					outputSize -= count;
					outputIndex += count;
				}
				inputIndex = next;
				continue;
			}

			byte value = input[inputIndex++];
			if (value == ' ' || value == '\t') {
				// 跳过 '=' 之后的空白字符。
				continue;
			}
			pending[pendingCount++] = value;
			// Once the '=' and two more bytes are held, the escape is complete and the count is
			// cleared before it is decoded.
			if (pendingCount == 3) {
				pendingCount = 0;
				byte first = pending[1];
				byte second = pending[2];
				if (first == '\r' && second == '\n') {
					// 跳过软换行。
					continue;
				}
				byte high = lg.c[first];
				byte low = lg.c[second];
				// A 255 for either byte writes a literal '=' instead of the escape. Otherwise, for
				// example, 4 and 10 combine to (4 << 4) | 10 = 74.
				output[outputIndex++] = (high == 255 || low == 255) ? (byte)'=' : (byte)((high << 4) | low);
				outputSize--;
			}
		}

		// At the end of flushed input, a partial escape is either dropped (a lone '=' or '=' CR)
		// or written out as its raw bytes.
		if (flush && pendingCount != 0 && inputIndex == inputEnd) {
			if ((pendingCount == 1 && pending[0] == '=') || pending[1] == '\r') {
				pendingCount = 0;
			} else if (outputSize > 0) {
				// 输出后备缓冲区中剩余的字符。
				output[outputIndex++] = pending[0];
				// With room for only one byte, the second held byte shifts down and stays pending
				// for the next call.
				if (--outputSize <= 0) {
					if (pendingCount > 1) {
						pending[0] = pending[1];
						pendingCount--;
					}
				} else {
					if (pendingCount > 1) output[outputIndex++] = pending[1];
					pendingCount = 0;
				}
			}
		}

		inputRead = inputIndex - inputRead;
		outputWritten = outputIndex - outputWritten;
		// True when all input was read and, on flush, nothing remains pending.
		shouldReturnNewLine = inputIndex == inputEnd && (!flush || pendingCount == 0);
	}

	/// <summary>
	/// 释放资源。
	/// </summary>
	/// <param name="disposing">
	/// 若要释放托管资源和非托管资源，则为 true；仅释放非托管资源，则为 false。
	/// </param>
	protected override void Dispose(bool disposing) {
		base.Dispose(disposing);
	}

	/// <summary>
	/// 确定输入字节数组内字符到输出字节数组内的字符的转换量。
	/// </summary>
	/// <param name="inputSize">输入数组的大小。</param>
	/// <returns>输出数组的大小，以字节为单位。</returns>
	internal sealed override int GetOutputSize(int inputSize) {
		// Plain bytes map one to one and escapes shrink three bytes to one, so the input size is
		// returned as the output size.
		return inputSize;
	}

	/// <summary>
	/// 重置解码器状态。
	/// </summary>
	internal sealed override void Reset() {
		// Drops any partly read escape so that the next call starts with plain bytes.
		pendingCount = 0;
	}
}
