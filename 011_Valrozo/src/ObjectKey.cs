/*
 * Wraps a byte array as a key whose equality compares contents and whose hash is computed once, at
 * construction.
 */
using System;
using System.Security.Cryptography;

internal class ObjectKey
{
    private byte[] data;
    private int hashCode;

    private ObjectKey()
    {
    }

    internal ObjectKey(byte[] mw)
    {
        if (mw == null) throw new ArgumentNullException(Module.Decode("", 17));
        this.data = mw;
        this.ComputeHash();
    }

    #region 接口实现

    /// <summary>
    /// Accepts either another ObjectKey or a bare byte array, so a key can be compared directly
    /// against raw bytes. Lengths are checked before contents.
    /// </summary>
    public override bool Equals(object obj)
    {
        byte[] bytes;
        if (!(obj is byte[]))
        {
            if (!(obj is ObjectKey)) return false;
            bytes = ((ObjectKey)obj).data;
        }
        else bytes = (byte[])obj;

        if (bytes == null) return false;
        if (bytes.Length != this.data.Length) return false;
        return RecordBase2.AreArraysEqual(this.data, bytes);
    }

    /// <summary>
    /// ORs together each whole 4-byte group read as an Int32. Bytes past the last multiple of four
    /// are ignored, so every array shorter than four bytes hashes to 0.
    /// </summary>
    private void ComputeHash()
    {
        //按四个字节计算索引条目数
        int byteLen = this.data.Length; //字节数
        int indexLen = byteLen / 4; //索引条目数
        this.hashCode = 0x00;
        int index = 0;
        for (int x = 0; x < indexLen; x++)
        {
            this.hashCode |= BitConverter.ToInt32(this.data, index);
            index += 4;
        }
    }

    #endregion


    #region 扩展属性

    /// <summary>
    /// 获取 System.Int32 类型哈希码
    /// </summary>
    public override Int32 GetHashCode()
    {
        return this.hashCode;
    }

    #endregion

}
