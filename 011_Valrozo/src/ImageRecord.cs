using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// Представляет рисунок.
/// </summary>
internal class ImageRecord : Record, IDisposable, IImageHolder {
  /// <summary>
  /// Размер буфера для побайтового чтения потока данных.
  /// </summary>
  const int BufferLength = 32768; // 32KB

  const int c_headerMinLength = 40;

  /// <summary>
  /// Размер заголовка записи рисунка.
  /// </summary>
  const int HeaderLength = 16;

  /// <summary>
  /// Идентификатор.
  /// </summary>
  const int Id = 0;

  /// <summary>
  /// Поток данных рисунка.
  /// </summary>
  MemoryStream bgPicturesForWorkSheet;

  /// <summary>
  /// Заголовок записи рисунка.
  /// </summary>
  byte[] pictureHeader = new byte[16];

  /// <summary>
  /// Тип рисунка.
  /// </summary>
  ImageKind pictureFormatType;

  /// <summary>
  /// Тип компресии.
  /// </summary>
  StorageMode compressionType;

  /// <summary>
  /// Представление рисунка.
  /// </summary>
  Image _Image;

  /// <summary>
  /// Размер сжатых данных.
  /// </summary>
  int compressedSize;

  /// <summary>
  /// Размер несжатых данных.
  /// </summary>
  int UncompressedSize;

  /// <summary>
  /// Координаты.
  /// </summary>
  Point Point2;

  /// <summary>
  /// Прямоугольник.
  /// </summary>
  Rectangle Rectangle;

  /// <summary>
  /// Массив данных.
  /// </summary>
  byte[] mPictureData;

  /// <summary>
  /// Конструктор по умолчанию.
  /// </summary>
  /// <param name="parent">Родительский объект.</param>
  public ImageRecord(Record parent)
    : base(parent) {
    this.compressionType = StorageMode.Limited;
  }

  /// <summary>
  /// Конструктор с аргументами.
  /// </summary>
  /// <param name="parent">Родительский объект.</param>
  /// <param name="workBookStream">Поток файла.</param>
  public ImageRecord(Record parent, Stream workBookStream)
    : base(parent, workBookStream, (FrameOptions)null) {
    this.compressionType = StorageMode.Limited;
  }

  /// <summary>
  /// Конструктор с аргументами.
  /// </summary>
  /// <param name="parent">Родительский объект.</param>
  /// <param name="pictures">Рисунок в формете BIFF.</param>
  /// <param name="loadedPictureStartOffset">Смещение от начала массива данных pictureData до начала данных.</param>
  public ImageRecord(Record parent, byte[] pictures, int loadedPictureStartOffset)
    : base(parent, pictures, loadedPictureStartOffset) {
    this.compressionType = StorageMode.Limited;
  }

  /// <summary>
  /// Получает сжатые данные рисунка и вычисляет хеш заголовка.
  /// </summary>
  /// <param name="mPictureData">Потоке данных.</param>
  /// <param name="loadedPictureDataLength">Длина данных записи.</param>
  private byte[] GetPictureData(Stream mPictureData, int loadedPictureDataLength) {
    MemoryStream mStream = new MemoryStream();

    //Вычислить хеш
    try {
      MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
      md5.ComputeHash(mPictureData).CopyTo(this.pictureHeader, 0);
    } catch (CryptoException) {
      MACTripleDES mac = new MACTripleDES();
      mac.ComputeHash(mPictureData).CopyTo(this.pictureHeader, 0);
    }

    UncompressedSize = (int)mPictureData.Length;

    HashingStream mStreamZ = new HashingStream(mStream, CryptoMode.Default, false);
    int i = 0;
    byte[] mData = new byte[BufferLength];
    mPictureData.Position = 0;

    long mPositionMax = mPictureData.Length;

    while (true) {
      i = mPictureData.Read(mData, 0, BufferLength);
      if (i <= 0) {
        break;
      }

      bool isMaxPosition = (mPictureData.Position + 1) >= mPositionMax;

      mStreamZ.c(mData, 0, i, isMaxPosition);
    }

    mStream.Position = 0;
    dataSize = loadedPictureDataLength;

    compressedSize = (int)mStream.Length;

    byte[] mByteData = new byte[mStream.Length];
    mStream.Position = 0;
    mStream.Read(mByteData, 0, (int)mStream.Length);

    return mByteData;
  }

  /// <summary>
  /// Освободить неуправляемые ресурсы и по желанию управляемые ресурсы.
  /// </summary>
  protected override void ReleaseResources() {
    try {
      if (bgPicturesForWorkSheet != null) {
        Dispose();
      }
    } finally {
      base.ReleaseResources();
    }
  }

  /// <summary>
  /// Конвертирует значение System.Drawing.GraphicsUnit в System.Drawing.Imaging.MetafileFrameUnit.
  /// </summary>
  /// <param name="unit">Единица измерения.</param>
  private static MetafileFrameUnit GetMetafileFrameUnit(GraphicsUnit unit) {

    switch (unit) {
      case GraphicsUnit.World:
        return MetafileFrameUnit.Pixel;
      case GraphicsUnit.Pixel:
        return MetafileFrameUnit.Pixel;
      case GraphicsUnit.Point:
        return MetafileFrameUnit.Point;
      case GraphicsUnit.Display:
        return MetafileFrameUnit.GdiCompatible;
      case GraphicsUnit.Document:
        return MetafileFrameUnit.Document;
      case GraphicsUnit.Inch:
        return MetafileFrameUnit.Inch;
      case GraphicsUnit.Millimeter:
        return MetafileFrameUnit.Millimeter;
      default:
        throw new Exception("Неизвестный тип GraphicsUnit.");
    }

  }

  /// <summary>
  /// Записывает данные рисунка в поток.
  /// </summary>
  public override void WriteBody(Stream writer, int offset, ArrayList shapeLayers, ArrayList pictures) {

    Rectangle.X = 0;
    Rectangle.Y = 0;
    Rectangle.Width = this._Image.Width;
    Rectangle.Height = this._Image.Height;

    Point2.X = (int)UnitConversion.Instance.FromBaseUnit(this._Image.Width, MeasureUnit.Point);
    Point2.Y = (int)UnitConversion.Instance.FromBaseUnit(this._Image.Height, MeasureUnit.Point);

    if (w() == 0) {
      base.a(CommandId.BlipEmf);
      this.j(980);
    }

    int size;

    pictureFormatType = ImageKind.Emf;
    size = 0;
    writer.Write(this.pictureHeader, 0x0, this.pictureHeader.Length); size += this.pictureHeader.Length;

    //Размер несжатых данных
    Record.a(writer, UncompressedSize); size += 4;

    //Координаты изображения
    Record.a(writer, Rectangle.Left); size += 4;
    Record.a(writer, Rectangle.Top); size += 4;
    Record.a(writer, Rectangle.Right); size += 4;
    Record.a(writer, Rectangle.Bottom); size += 4;

    Record.a(writer, Point2.X); size += 4;
    Record.a(writer, Point2.Y); size += 4;

    //Размер сжатых данных
    Record.a(writer, compressedSize); size += 4;

    writer.WriteByte((byte)pictureFormatType); size++;
    writer.WriteByte((byte)compressionType); size++;

    writer.Write(mPictureData, 0x0, mPictureData.Length); size += mPictureData.Length;

    dataSize = size;
  }

  /// <summary>
  /// Возвращает глубокую копию объекта.
  /// </summary>      
  protected override object CreateCopy() {
    ImageRecord copy = (ImageRecord)base.CreateCopy();

    copy.mPictureData = DeepCopyHelper.CopyByteArray(mPictureData);
    if (bgPicturesForWorkSheet != null) {
      copy.bgPicturesForWorkSheet = new MemoryStream(bgPicturesForWorkSheet.GetBuffer());
      copy.bgPicturesForWorkSheet.Position = 0;
    }
    if (this._Image != null) {
      copy._Image = OwnerContext.a(copy.bgPicturesForWorkSheet);
    }

    return copy;
  }

  /// <summary>
  /// Читает дополнительный параметр из WorkBookStream.
  /// </summary>
  /// <param name="reader">Открытый файловый поток BIFF.</param>
  private void LoadOptions(Stream reader) {
  }

  internal override void CloseBuffer() {
    if (bgPicturesForWorkSheet != null) {
      bgPicturesForWorkSheet.Close();
      bgPicturesForWorkSheet = null;
    }
  }

  /// <summary>
  /// Читает данные рисунка из потока.
  /// </summary>
  /// <param name="reader">Открытый файловый поток BIFF.</param>
  public override void ReadBody(Stream reader) {

    // Получить текущее смещение.
    long _currentOffSet = reader.Position;

    reader.Read(pictureHeader, 0x0, HeaderLength);

    //Загрузить дополнительные параметры
    LoadOptions(reader);

    // Размер несжатых данных
    UncompressedSize = Record.d(reader);

    int X1 = Record.d(reader);
    int Y1 = Record.d(reader);
    int X2 = Record.d(reader);
    int Y2 = Record.d(reader);
    this.Rectangle = Rectangle.FromLTRB(X1, Y1, X2, Y2);

    X1 = Record.d(reader);
    Y1 = Record.d(reader);
    this.Point2 = new Point(X1, Y1);

    compressedSize = Record.d(reader);
    this.pictureFormatType = (ImageKind)reader.ReadByte();
    this.compressionType = (StorageMode)reader.ReadByte();

    if (bgPicturesForWorkSheet != null) {
      bgPicturesForWorkSheet.Close();
    }

    bgPicturesForWorkSheet = new MemoryStream();

    long _nextOffSet = reader.Position - _currentOffSet;
    int _leftToRead = dataSize - (int)_nextOffSet;
    if (_leftToRead < 0 || _leftToRead > reader.Length - reader.Position) {
      throw new InvalidDataException();
    }

    MemoryStream _nWorkbook = new MemoryStream(_leftToRead);
    _nWorkbook.SetLength(_leftToRead);
    reader.Read(_nWorkbook.GetBuffer(), 0, _leftToRead);

    this.mPictureData = new byte[_nWorkbook.Length];
    _nWorkbook.Read(this.mPictureData, 0, (int)_nWorkbook.Length);
    _nWorkbook.Position = 0;

    if (pictureFormatType == ImageKind.Emf) {
      Inflater inflater = new Inflater(_nWorkbook);
      byte[] buffer = new byte[BufferLength];

      while (true) {
        int i = inflater.Read(buffer, 0x0, buffer.Length);
        if (i <= 0) {
          break;
        }

        bgPicturesForWorkSheet.Write(buffer, 0x0, i);
      }
    } else {
      bgPicturesForWorkSheet.Write(this.mPictureData, 0x0, this.mPictureData.Length);
    }

    bgPicturesForWorkSheet.Position = 0;
    this._Image = OwnerContext.a(bgPicturesForWorkSheet);
    _nWorkbook.Close();
  }

  /// <summary>
  /// Преобразует изображение в поток.
  /// </summary>
  /// <param name="img">Изображение.</param>
  internal static MemoryStream ConvertToMetafile(Image img) {
    if (img == null) {
      return null;
    }
    MemoryStream memstr = new MemoryStream();

    using (Bitmap bmpTemp = new Bitmap(1, 1)) {
      Graphics bmpGraph = Graphics.FromImage(bmpTemp);
      IntPtr hdc = bmpGraph.GetHdc();
      GraphicsUnit emfUnit = GraphicsUnit.Pixel;

      RectangleF rect = img.GetBounds(ref emfUnit);

      MetafileFrameUnit metaFileFrameUnit = GetMetafileFrameUnit(emfUnit);
      using (Metafile metafile = new Metafile(memstr, hdc, rect, metaFileFrameUnit)) {

        bmpGraph.ReleaseHdc(hdc);
        bmpGraph.Dispose();

        using (Graphics memGraph = Graphics.FromImage(metafile)) {
          memGraph.DrawImage(img, rect);
        }
      }
    }

    memstr.Position = 0;

    return memstr;
  }

  /// <summary>
  /// Возвращает рисунок.
  /// </summary>
  public Image GetPicture() {
    return this._Image;
  }

  Image IImageHolder.GetSignature() {
    return this.GetPicture();
  }

  /// <summary>
  /// Задает рисунок.
  /// </summary>
  /// <param name="value">Рисунок.</param>
  public void SetPicture(Image value) {
    if (value == null)
      throw new ArgumentNullException();

    _Image = value;

    MemoryStream _mData = ConvertToMetafile(_Image);
    this.mPictureData = GetPictureData(_mData, 0);
    _mData.Close();
  }

  void IImageHolder.ConvertToMetafile(Image value) {
    this.SetPicture(value);
  }

  /// <summary>
  /// Возвращает заголовок объекта.
  /// </summary>
  public byte[] GetSignature() {
    return this.pictureHeader;
  }

  byte[] IImageHolder.GetPicture() {
    return this.GetSignature();
  }

  /// <summary>
  /// Задает заголовок объекта.
  /// </summary>
  /// <param name="value">Заголовок.</param>
  public void SetSignature(byte[] value) {
    if (value == null) {
      throw new ArgumentNullException();
    }
    if (value.Length != this.pictureHeader.Length) {
      throw new ArgumentOutOfRangeException();
    }

    this.pictureHeader = value;
  }
}
