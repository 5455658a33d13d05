/// <summary>
/// Computes an MD5 digest in steps: Update copies bytes into a 64-byte buffer, adds eight bits per
/// byte to a 64-bit counter kept as two words with carry, and runs Transform on each full block
/// read as sixteen little-endian words. Transform performs the four rounds of sixteen steps via
/// StepF to StepI and adds the result into the four-word state. FinishHash saves the bit count,
/// pads through Update until 56 bytes are pending, puts the count in words 14 and 15, transforms
/// that block, and EncodeState writes the state little-endian into the 16-byte Digest.
/// </summary>
internal class Md5Hasher
{
	private const uint InitA = 1732584193;
	private const uint InitB = 4023233417;
	private const uint InitC = 2562383102;
	private const uint InitD = 271733878;
	private static byte[] padding;
	private uint[] state = new uint[4];
	private byte[] digest = new byte[16];
	private byte[] buffer = new byte[64];
	private uint[] count = new uint[2];

	static Md5Hasher()
	{
		byte[] buffer1 = new byte[64];
		buffer1[0] = 128;
		padding = buffer1;
	}

	public Md5Hasher()
	{
		this.count[0] = this.count[1] = 0;
		state[0] = 0x67452301;
		state[1] = 0xefcdab89;
		state[2] = 0x98badcfe;
		state[3] = 0x10325476;
	}

	private uint AuxF(uint x, uint y, uint z)
	{
		return ((x & y) | (~x & z));
	}

	private void StepF(ref uint x, uint y, uint z, uint x1, uint x2, byte x3, uint x4)
	{
		x += this.AuxF(y, z, x1) + x2 + x4;
		x = this.RotateLeft(x, x3);
		x = x + y;
	}

	public void FinishHash()
	{
		uint[] block = new uint[0x10];
		block[14] = this.count[0];
		block[15] = this.count[1];
		uint index = (this.count[0] >> 3) & 0x3f;
		uint padLength = (index < 56) ? 56 - index : 120 - index;
		this.Update(padding, padLength);
		for (uint word = 0, position = 0; word < 14; word++, position += 4)
		{
			block[word] = ((uint)this.buffer[position + 3] << 0x18) | ((uint)this.buffer[position + 2] << 0x10) | ((uint)this.buffer[position + 1] << 8) | this.buffer[position];
		}
		this.Transform(block);
		this.EncodeState();
	}

	private uint AuxG(uint x, uint y, uint z)
	{
		return ((x & z) | (y & ~z));
	}

	private void StepG(ref uint x, uint y, uint z, uint x1, uint x2, byte x3, uint x4)
	{
		x += this.AuxG(y, z, x1) + x2 + x4;
		x = this.RotateLeft(x, x3);
		x = x + y;
	}

	private uint AuxH(uint x, uint y, uint z)
	{
		return (x ^ y ^ z);
	}

	private void StepH(ref uint x, uint y, uint z, uint x1, uint x2, byte x3, uint x4)
	{
		x += this.AuxH(y, z, x1) + x2 + x4;
		x = this.RotateLeft(x, x3);
		x = x + y;
	}

	private void StepI(ref uint x, uint y, uint z, uint x1, uint x2, byte x3, uint x4)
	{
		x += this.AuxI(y, z, x1) + x2 + x4;
		x = this.RotateLeft(x, x3);
		x = x + y;
	}

	private uint AuxI(uint x, uint y, uint z)
	{
		return (y ^ (x | ~z));
	}

	private uint RotateLeft(uint x, byte y)
	{
		return ((x << y) | (x >> (0x20 - y)));
	}

	public void EncodeState()
	{
		for (uint word = 0, position = 0; word < 4; word++, position += 4)
		{
			digest[position] = (byte)(state[word] & 0xff);
			digest[position + 1] = (byte)((state[word] >> 8) & 0xff);
			digest[position + 2] = (byte)((state[word] >> 16) & 0xff);
			digest[position + 3] = (byte)((state[word] >> 24) & 0xff);
		}
	}

	private void Transform(uint[] buff)
	{
		uint wordA = state[0];
		uint wordB = state[1];
		uint wordC = state[2];
		uint wordD = state[3];
		this.StepF(ref wordA, wordB, wordC, wordD, buff[0], 7, 0xd76aa478);
		this.StepF(ref wordD, wordA, wordB, wordC, buff[1], 12, 0xe8c7b756);
		this.StepF(ref wordC, wordD, wordA, wordB, buff[2], 0x11, 0x242070db);
		this.StepF(ref wordB, wordC, wordD, wordA, buff[3], 0x16, 0xc1bdceee);
		this.StepF(ref wordA, wordB, wordC, wordD, buff[4], 7, 0xf57c0faf);
		this.StepF(ref wordD, wordA, wordB, wordC, buff[5], 12, 0x4787c62a);
		this.StepF(ref wordC, wordD, wordA, wordB, buff[6], 0x11, 0xa8304613);
		this.StepF(ref wordB, wordC, wordD, wordA, buff[7], 0x16, 0xfd469501);
		this.StepF(ref wordA, wordB, wordC, wordD, buff[8], 7, 0x698098d8);
		this.StepF(ref wordD, wordA, wordB, wordC, buff[9], 12, 0x8b44f7af);
		this.StepF(ref wordC, wordD, wordA, wordB, buff[10], 0x11, 0xffff5bb1);
		this.StepF(ref wordB, wordC, wordD, wordA, buff[11], 0x16, 0x895cd7be);
		this.StepF(ref wordA, wordB, wordC, wordD, buff[12], 7, 0x6b901122);
		this.StepF(ref wordD, wordA, wordB, wordC, buff[13], 12, 0xfd987193);
		this.StepF(ref wordC, wordD, wordA, wordB, buff[14], 0x11, 0xa679438e);
		this.StepF(ref wordB, wordC, wordD, wordA, buff[15], 0x16, 0x49b40821);
		this.StepG(ref wordA, wordB, wordC, wordD, buff[1], 5, 0xf61e2562);
		this.StepG(ref wordD, wordA, wordB, wordC, buff[6], 9, 0xc040b340);
		this.StepG(ref wordC, wordD, wordA, wordB, buff[11], 14, 0x265e5a51);
		this.StepG(ref wordB, wordC, wordD, wordA, buff[0], 20, 0xe9b6c7aa);
		this.StepG(ref wordA, wordB, wordC, wordD, buff[5], 5, 0xd62f105d);
		this.StepG(ref wordD, wordA, wordB, wordC, buff[10], 9, 0x2441453);
		this.StepG(ref wordC, wordD, wordA, wordB, buff[15], 14, 0xd8a1e681);
		this.StepG(ref wordB, wordC, wordD, wordA, buff[4], 20, 0xe7d3fbc8);
		this.StepG(ref wordA, wordB, wordC, wordD, buff[9], 5, 0x21e1cde6);
		this.StepG(ref wordD, wordA, wordB, wordC, buff[14], 9, 0xc33707d6);
		this.StepG(ref wordC, wordD, wordA, wordB, buff[3], 14, 0xf4d50d87);
		this.StepG(ref wordB, wordC, wordD, wordA, buff[8], 20, 0x455a14ed);
		this.StepG(ref wordA, wordB, wordC, wordD, buff[13], 5, 0xa9e3e905);
		this.StepG(ref wordD, wordA, wordB, wordC, buff[2], 9, 0xfcefa3f8);
		this.StepG(ref wordC, wordD, wordA, wordB, buff[7], 14, 0x676f02d9);
		this.StepG(ref wordB, wordC, wordD, wordA, buff[12], 20, 0x8d2a4c8a);
		this.StepH(ref wordA, wordB, wordC, wordD, buff[5], 4, 0xfffa3942);
		this.StepH(ref wordD, wordA, wordB, wordC, buff[8], 11, 0x8771f681);
		this.StepH(ref wordC, wordD, wordA, wordB, buff[11], 0x10, 0x6d9d6122);
		this.StepH(ref wordB, wordC, wordD, wordA, buff[14], 0x17, 0xfde5380c);
		this.StepH(ref wordA, wordB, wordC, wordD, buff[1], 4, 0xa4beea44);
		this.StepH(ref wordD, wordA, wordB, wordC, buff[4], 11, 0x4bdecfa9);
		this.StepH(ref wordC, wordD, wordA, wordB, buff[7], 0x10, 0xf6bb4b60);
		this.StepH(ref wordB, wordC, wordD, wordA, buff[10], 0x17, 0xbebfbc70);
		this.StepH(ref wordA, wordB, wordC, wordD, buff[13], 4, 0x289b7ec6);
		this.StepH(ref wordD, wordA, wordB, wordC, buff[0], 11, 0xeaa127fa);
		this.StepH(ref wordC, wordD, wordA, wordB, buff[3], 0x10, 0xd4ef3085);
		this.StepH(ref wordB, wordC, wordD, wordA, buff[6], 0x17, 0x4881d05);
		this.StepH(ref wordA, wordB, wordC, wordD, buff[9], 4, 0xd9d4d039);
		this.StepH(ref wordD, wordA, wordB, wordC, buff[12], 11, 0xe6db99e5);
		this.StepH(ref wordC, wordD, wordA, wordB, buff[15], 0x10, 0x1fa27cf8);
		this.StepH(ref wordB, wordC, wordD, wordA, buff[2], 0x17, 0xc4ac5665);
		this.StepI(ref wordA, wordB, wordC, wordD, buff[0], 6, 0xf4292244);
		this.StepI(ref wordD, wordA, wordB, wordC, buff[7], 10, 0x432aff97);
		this.StepI(ref wordC, wordD, wordA, wordB, buff[14], 15, 0xab9423a7);
		this.StepI(ref wordB, wordC, wordD, wordA, buff[5], 0x15, 0xfc93a039);
		this.StepI(ref wordA, wordB, wordC, wordD, buff[12], 6, 0x655b59c3);
		this.StepI(ref wordD, wordA, wordB, wordC, buff[3], 10, 0x8f0ccc92);
		this.StepI(ref wordC, wordD, wordA, wordB, buff[10], 15, 0xffeff47d);
		this.StepI(ref wordB, wordC, wordD, wordA, buff[1], 0x15, 0x85845dd1);
		this.StepI(ref wordA, wordB, wordC, wordD, buff[8], 6, 0x6fa87e4f);
		this.StepI(ref wordD, wordA, wordB, wordC, buff[15], 10, 0xfe2ce6e0);
		this.StepI(ref wordC, wordD, wordA, wordB, buff[6], 15, 0xa3014314);
		this.StepI(ref wordB, wordC, wordD, wordA, buff[13], 0x15, 0x4e0811a1);
		this.StepI(ref wordA, wordB, wordC, wordD, buff[4], 6, 0xf7537e82);
		this.StepI(ref wordD, wordA, wordB, wordC, buff[11], 10, 0xbd3af235);
		this.StepI(ref wordC, wordD, wordA, wordB, buff[2], 15, 0x2ad7d2bb);
		this.StepI(ref wordB, wordC, wordD, wordA, buff[9], 0x15, 0xeb86d391);
		state[0] += wordA;
		state[1] += wordB;
		state[2] += wordC;
		state[3] += wordD;
	}

	public void Update(byte[] buff, uint len)
	{
		uint[] block = new uint[0x10];
		int index = (int)((this.count[0] >> 3) & 0x3f);
		if (this.count[0] + (len << 3) < this.count[0])
		{
			this.count[1]++;
		}
		this.count[0] += len << 3;
		this.count[1] += len >> 0x1d;
		for (uint source = 0; source < len; source++)
		{
			this.buffer[index++] = buff[source];
			if (index == 0x40)
			{
				for (uint word = 0, position = 0; word < 0x10; word++, position += 4)
				{
					block[word] = ((uint)this.buffer[position + 3] << 0x18) | ((uint)this.buffer[position + 2] << 0x10) | ((uint)this.buffer[position + 1] << 8) | this.buffer[position];
				}
				this.Transform(block);
				index = 0;
			}
		}
	}

	public uint[] State
	{
		get
		{
			return state;
		}
		set
		{
			state = value;
		}
	}

	public byte[] Digest
	{
		get
		{
			return digest;
		}
		set
		{
			digest = value;
		}
	}

	public uint[] Count
	{
		get
		{
			return this.count;
		}
		set
		{
			this.count = value;
		}
	}

	public byte[] Buffer
	{
		get
		{
			return this.buffer;
		}
		set
		{
			this.buffer = value;
		}
	}
}
