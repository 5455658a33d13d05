using System;
using System.IO;
using System.Text;

static class StreamExtensions
{
    /// <summary>
    /// Создает Memory-копию потока, приводя указатели начала Memory-потока и входного потока к началу текущей позиции
    /// </summary>
    /// <param name="stream">Поток ввода</param>
    /// <returns>Memory-поток</returns>
	public static MemoryStream ToMemoryStream(this Stream stream)
	{
        if (stream == null)
            return null;

        // A stream that cannot seek is copied from wherever it currently stands, and its position
        // cannot be restored.
        long position = stream.CanSeek ? stream.Position : 0;

        if (stream.CanSeek)
            stream.Seek(0, SeekOrigin.Begin);
        
        MemoryStream memory = new MemoryStream();
		// CopyAllTo also rewinds to the start and restores the position itself, so the copy is the
		// whole stream either way.
		stream.CopyAllTo(memory);
        // The copy is returned rewound, so callers can read it from its first byte.
        memory.Seek(0, SeekOrigin.Begin);

        if (stream.CanSeek)
            stream.Seek(position, SeekOrigin.Begin);

        return memory;
    }

    /// <summary>
    /// Копирует поток ввода в поток вывода
    /// </summary>
    /// <param name="input">Поток ввода</param>
    /// <param name="output">Поток вывода</param>
	public static void CopyAllTo(this Stream input, Stream output)
	{
        long position;

        if (input.CanSeek)
        {
            position = input.Position;
            input.Seek(0, SeekOrigin.Begin);
        }
        else
        {
            position = 0;
        }

		try
		{
			// leaveOpen is true, so disposing the reader does not close the caller's stream.
			using (BinaryReader reader = new BinaryReader(input, Encoding.UTF8, true))
            {
                byte[] buffer = new byte[4096];

				// Read returns 0 only at end of stream, which ends the loop.
				for (int bytes; (bytes = reader.Read(buffer, 0, buffer.Length)) > 0; )
					output.Write(buffer, 0, bytes);
            }
		}
		finally
		{
            // The position is restored in finally, so a failed write still leaves the input where
            // the caller had it.
            if (input.CanSeek)
                input.Seek(position, SeekOrigin.Begin);
		}
	}

    /// <summary>
    /// Читает часть потока ввода в массив байт
    /// </summary>
    /// <param name="input">Поток ввода</param>
    /// <param name="buffer">Массив байт</param>
    /// <param name="input_offset">Начальный сдвиг в потоке ввода</param>
    /// <param name="buffer_offset">Начальный сдвиг в массиве байт</param>
    /// <param name="length">Длина читаемого содержимого</param>
    public static void ReadBlockInto(this Stream input, byte[] buffer, int input_offset, int buffer_offset, int length)
    {
        long position;

        if (input.CanSeek)
        {
            position = input.Position;
            // input_offset is measured from the start of the stream. It is ignored when the stream
            // cannot seek, and reading then starts at the current position.
            input.Seek(input_offset, SeekOrigin.Begin);
        }
        else
        {
            position = 0;
        }

        try
        {
            using (BinaryReader reader = new BinaryReader(input, Encoding.UTF8, true))
            {
                // The block never exceeds 4096 bytes or the requested length. For length 10000,
                // the reads are 4096, 4096 and 1808.
                int size = Math.Min(4096, length);
                byte[] block = new byte[size];

                // If the stream ends early, the rest of the buffer is left as it was and no error
                // is raised.
                for (int bytes, index = buffer_offset; length > 0 && (bytes = reader.Read(block, 0, Math.Min(size, length))) > 0;)
                {
                    for (int i = 0; i < bytes; i++)
                        buffer[index++] = block[i];

                    length -= bytes;
                }
            }
        }
        finally
        {
            if (input.CanSeek)
                input.Seek(position, SeekOrigin.Begin);
        }
    }

    /// <summary>
    /// Записывает массив байт в поток
    /// </summary>
    /// <param name="stream">Поток</param>
    /// <param name="buffer">Массив байт</param>
    /// <param name="offset">Сдвиг записываемого участка в массиве байт</param>
    /// <param name="length">Длина записываемого участка</param>
    public static void WriteSegment(this Stream stream, byte[] buffer, int offset, int length)
    {
        stream.Write(buffer, offset, length);
    }
}
