/// <summary>
/// Keeps a secret either as plain text in the password field or as encrypted bytes held by the base
/// entity, and converts between the two on demand. GetPassword decrypts stored bytes and caches the
/// text in the field. GetEncryptedBytes encodes the cached text and stores the bytes in the base.
/// Storing new bytes through SetEncryptedBytes clears the cached text, so it cannot go stale.
/// Writing may encode the text just before the base writes the bytes.
/// </summary>
internal class SecureString : MimeEntity
{
    private string password;

    internal SecureString(string name, MimeContext context) : base(name, context)
    {
    }

    internal SecureString(string name, string value)
        : this(name, MimeEntity.a(name, true))
    {
        this.SetPassword(value);
    }

    internal SecureString(string name, byte[] encryptedBytes)
        : this(name, MimeEntity.a(name, true))
    {
        this.SetEncryptedBytes(encryptedBytes);
    }

    internal sealed override IMimeNode Clone()
    {
        // The clone is built from this entity's name and context, then CopyTo copies the base
        // state and the cached text.
        SecureString clone = new SecureString(this.v(), this.s());
        ((IMimeNode)this).CopyTo((object)clone);
        return clone;
    }

    internal sealed override void CopyTo(object destination)
    {
        if (destination == null)
            throw new System.ArgumentNullException("destination");
        // Copying onto itself returns early and changes nothing.
        if (destination == (object)this)
            return;
        SecureString target = destination as SecureString;
        if (target == null)
            throw new System.ArgumentException();
        base.CopyTo(destination);
        // The cached text is copied as well, so the clone's GetPassword returns it without
        // decrypting again.
        target.password = password;
    }

    internal static string EncodeToString(string value)
    {
        byte[] bytes;
        // A null value is encoded exactly like an empty string, since both become an empty byte
        // array.
        if (value != null)
            bytes = System.Text.Encoding.ASCII.GetBytes(value);
        else
            bytes = new byte[0];
        string encoded = "";
        DecryptResult result;
        BufferHelper.a(bytes, (IMimeNode)null, CryptoMode.afd, out result, out encoded);
        return encoded;
    }

    internal override bool TryGetText(out string text)
    {
        DecryptResult result;
        return this.TryDecrypt(this.av(), out result, out text);
    }

    internal bool TryDecrypt(CryptoMode mode, out DecryptResult result, out string text)
    {
        // With no stored bytes, the cached text is returned as is, or an empty string if none is
        // set, and success is reported with a default result.
        if (base.GetEncryptedBytes() == null)
        {
            result = default(DecryptResult);
            text = password != null ? password : string.Empty;
            return true;
        }
        return BufferHelper.a(base.GetEncryptedBytes(), (IMimeNode)this, mode, out result, out text);
    }

    internal override IMimeNode Merge(IMimeNode first, IMimeNode second)
    {
        throw new System.NotSupportedException();
    }

    internal override long WriteEncrypted(System.IO.Stream stream, MimeEncodingOptions options, MimeWriteContext context, ref byte[] buffer, ref int offset)
    {
        // A non-empty password is encoded and stored through the base setter, which leaves the
        // cached text in place. The stored bytes remain after the write.
        if (this.w() == 0 && password != null && password.Length != 0)
        {
            ByteSegment2 encoded = BufferHelper.a(password, options);
            base.SetEncryptedBytes(encoded.c());
            return base.WriteEncrypted(stream, options, context, ref buffer, ref offset);
        }
        // When the lowest bit of the option flags is set, the password is encoded with these
        // options only for this write. The saved segment is then restored, so the stored bytes
        // stay unchanged.
        if ((1 & (int)options.a()) != 0)
        {
            ByteSegment saved = this.y();
            ByteSegment2 encoded = BufferHelper.a(this.GetPassword(), options);
            base.SetEncryptedBytes(encoded.c());
            long written = base.WriteEncrypted(stream, options, context, ref buffer, ref offset);
            base.a(saved);
            return written;
        }
        return base.WriteEncrypted(stream, options, context, ref buffer, ref offset);
    }

    internal override byte[] GetEncryptedBytes()
    {
        byte[] bytes = base.GetEncryptedBytes();
        // The bytes are produced lazily from the cached text and stored through the base setter,
        // so the text is kept alongside them.
        if (bytes == null && password != null)
        {
            ByteSegment2 encoded = BufferHelper.a(password, this.@as());
            base.SetEncryptedBytes(bytes = encoded.c());
        }
        return bytes;
    }

    internal override void SetEncryptedBytes(byte[] value)
    {
        // Clearing the text makes the next GetPassword decrypt these new bytes.
        password = null;
        base.SetEncryptedBytes(value);
    }

    internal sealed override string GetPassword()
    {
        if (password == null)
        {
            DecryptResult result;
            // A successful decrypt stores its output directly into the password field, so later
            // calls skip decryption.
            if (!this.TryDecrypt(this.av(), out result, out password))
                BufferHelper.a(ref result);
        }
        return password;
    }

    internal sealed override void SetPassword(string value)
    {
        base.b((byte[])null);
        password = value;
    }
}
