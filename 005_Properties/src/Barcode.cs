using System;
using System.Security;
using System.Text;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Barcode-Objekt mit Text, Typ und Darstellungsparametern.
/// </summary>
[Serializable()]
[m2("BarcodeObject")]
public class Barcode : BarcodeComponent, IPersistable, IDisposable
{
    private bool disposed;
    private bool enabled = true;
    private string data = "";

    /// <summary>
    /// Erstellt eine neue Barcode-Instanz als Kopie eines anderen Barcodes.
    /// </summary>
    /// <param name="barcode">Barcode, der kopiert werden soll.</param>
    public Barcode(Barcode barcode)
    {
        if (barcode == null)
        {
            throw new ArgumentNullException("barcode");
        }
        // Only items for which a(ItemKind.d) holds are copied. The other getters then fall back to
        // their defaults: GetText returns null, GetSymbology returns Code128, and GetRenderer
        // creates fresh settings.
        foreach (BarcodeItem item in barcode.u())
        {
            if (item.a(ItemKind.d))
            {
                this.ad().a(item, barcode.a(item));
            }
        }
    }

    /// <summary>
    /// Erstellt ein neues Objekt.
    /// </summary>
    public Barcode()
    {
        // Default state is empty text, the none symbology and fresh style settings. Because the
        // type item is stored here, GetSymbology returns None rather than its Code128 fallback.
        this.SetText("");
        this.SetSymbology(Symbology.None());
        this.SetRenderer(new BarcodeStyleSettings());

    }


    /// <summary>
    /// Erstellt einen neuen Barcode
    /// </summary>
    /// <param name="code">Text, für welchen der Barcode erstellt werden soll.</param>
    /// <param name="type">Barcode-Typ.</param>
    public Barcode(string code, Symbology type)
    {
        if (code == null)
        {
            throw new ArgumentNullException("code");
        }
        if (type == null)
        {
            throw new ArgumentNullException("type");
        }

        // Text is stored before the type and the style settings. All three items are always set by
        // this constructor.
        this.SetText(code);
        this.SetSymbology(type);
        this.SetRenderer(new BarcodeStyleSettings());
    }

    /// <summary>
    /// Erstellt einen neuen Barcode aus einer Programmcode-Enumeration.
    /// </summary>
    /// <param name="code">Text, für welchen der Barcode erstellt werden soll.</param>
    /// <param name="type">Barcode-Typ.</param>
    public Barcode(string code, BarcodeType type)
    {
        if (code == null)
        {
            throw new ArgumentNullException("code");
        }

        this.SetText(code);
        // new Symbology(BarcodeType) does no validation, so any enum value is accepted, including
        // the one used for the none type.
        this.SetSymbology(new Symbology(type));
        this.SetRenderer(new BarcodeStyleSettings());
    }

    internal override void Serialize(BarcodeWriter writer)
    {
        base.Serialize(writer);
    }

    /// <summary>
    /// Liefert den Barcodetext. Vergleiche hierzu auch <see cref="BarcodeComponent.ad"/>.
    /// </summary>
    public virtual string GetText()
    {
        // With no Code item stored, null is returned rather than an empty string.
        if (!this.ad().e(BarcodeItemDescriptors.Instance().Code))
        {
            return null;
        }
        else
        {
            return (string)this.ad().d(BarcodeItemDescriptors.Instance().Code);
        }
    }
    
    /// <summary>
    /// Legt den Barcodetext fest. Vergleiche hierzu auch <see cref="BarcodeComponent.ad"/>.
    /// </summary>
    /// <param name="text">Der neue Barcodetext.</param>
    public virtual void SetText(string text)
    {
        if (text == null)
        {
            throw new ArgumentNullException();
        }
        // The text is stored as given; an empty string is accepted.
        this.ad().a(BarcodeItemDescriptors.Instance().Code, text);
    }

    /// <summary>
    /// Liefert den Barcodetyp. Vgl. hierzu auch <see cref="BarcodeComponent.ad"/>.
    /// </summary>
    public virtual Symbology GetSymbology()
    {
        // The Code128 fallback applies only when no type item is stored. A stored None is returned
        // as it is.
        if (!this.ad().e(BarcodeItemDescriptors.Instance().BarcodeType))
        {
            return Symbology.Code128();
        }
        else
        {
            return (Symbology)this.ad().d(BarcodeItemDescriptors.Instance().BarcodeType);
        }
    }

    /// <summary>
    /// Legt den Barcodetyp fest. Vgl. hierzu auch <see cref="BarcodeComponent.ad"/>.
    /// </summary>
    /// <param name="symbology">Der neue Barcodetyp.</param>
    public virtual void SetSymbology(Symbology symbology)
    {
        // Unlike SetText and SetRenderer, this setter does not reject null. A stored null is later
        // returned by GetSymbology.
        this.ad().a(BarcodeItemDescriptors.Instance().BarcodeType, symbology);
    }

    /// <summary>
    /// Liefert den Wert der Eigenschaft AutoCheckSum, standardmäßig <c>true</c>. Vgl. hierzu
    /// auch <see cref="BarcodeComponent.ad"/>.
    /// </summary>
    public virtual bool IsTextVisible()
    {
        // This getter reads the AutoCheckSum item, not a separate visibility value. It returns
        // true while that item is unset.
        if (!this.ad().e(BarcodeItemDescriptors.Instance().AutoCheckSum))
        {
            return true;
        }
        else
        {
            return (bool)this.ad().d(BarcodeItemDescriptors.Instance().AutoCheckSum);
        }
    }

    /// <summary>
    /// Legt den Wert der Eigenschaft AutoCheckSum fest. Vgl. hierzu
    /// auch <see cref="BarcodeComponent.ad"/>.
    /// </summary>
    /// <param name="visible">Der neue Wert.</param>
    public virtual void SetTextVisible(bool visible)
    {
        // This writes the same AutoCheckSum item that IsTextVisible reads.
        this.ad().a(BarcodeItemDescriptors.Instance().AutoCheckSum, visible);
    }

    /// <summary>
    /// Ermittelt, ob der Barcode aktiviert ist.
    /// </summary>
    public virtual bool IsEnabled()
    {
        return enabled;
    }

    /// <summary>
    /// Legt fest, ob der Barcode aktiviert ist.
    /// </summary>
    /// <param name="value">Gibt an, ob der Barcode aktiviert ist.</param>
    internal void SetEnabled(bool value)
    {
        // The enabled flag is a plain field and is not one of the stored items.
        enabled = value;
    }

    /// <summary>
    /// Ermittelt die zusätzlichen Daten des Barcodes.
    /// </summary>
    public virtual string GetData()
    {
        return data;
    }
    
    /// <summary>
    /// Legt die zusätzlichen Daten des Barcodes fest.
    /// </summary>
    /// <param name="value">Die neuen Daten.</param>
    internal virtual void SetData(string value)
    {
        // data is a plain field, not a stored item. Null is accepted, and GetData then returns
        // null.
        data = value;
    }

    /// <summary>
    /// Liefert die Barcode-Parameter
    /// </summary>
    public virtual BarcodeStyleSettings GetRenderer()
    {

        // When no settings are stored, fresh ones are stored first. So this getter never returns
        // null, and calling it can add an item to the instance.
        if (!this.ad().e(BarcodeItemDescriptors.Instance().BarcodeStyle))
        {
            this.ad().a(BarcodeItemDescriptors.Instance().BarcodeStyle, new BarcodeStyleSettings());
        }
        return (BarcodeStyleSettings)this.ad().d(BarcodeItemDescriptors.Instance().BarcodeStyle);
    }

    /// <summary>
    /// Legt die Barcode-Parameter fest
    /// </summary>
    /// <param name="settings">Barcodeparameter-Objekt</param>
    public virtual void SetRenderer(BarcodeStyleSettings settings)
    {
        if (settings == null)
        {
            throw new ArgumentNullException();
        }

        // The settings object is stored by reference, so changes made later by the caller show up
        // on this barcode.
        this.ad().a(BarcodeItemDescriptors.Instance().BarcodeStyle, settings);
    }

    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // Nothing to do here
    }

    public override void Reset()
    {
        // Nothing to do here
    }

    internal override DescriptorRegistryBase GetFactory()
    {
        return BarcodeItemDescriptors.Instance();
    }

    internal override void Draw(DrawContext context)
    {
        // Nothing to do here
    }

    internal override string GetTypeName()
    {
        return "BarcodeObject";
    }

    /// <summary>
    /// Gibt den Code als Text aus.
    /// </summary>
    public string SerializeToString()
    {
        StringBuilder builder = new StringBuilder();
        // The writer is disposed before the builder is read, so all of its output is in the
        // builder when ToString runs.
        using (BarcodeWriter writer = new BarcodeWriter(builder))
        {
            this.Serialize(writer);
        }
        return builder.ToString();
    }

    /// <summary>
    /// Speichert den Code in einer Datei.
    /// </summary>
    /// <param name="filename">Name und Pfad der Datei.</param>
    public void SaveToFile(string filename)
    {
        // An empty name also throws ArgumentNullException, not ArgumentException.
        if (string.IsNullOrEmpty(filename))
        {
            throw new ArgumentNullException("filename");
        }
        else
        {
            // File.Create overwrites an existing file of that name.
            using (FileStream stream = File.Create(filename))
            {
                this.SaveToStream(stream);
            }
        }
    }

    /// <summary>
    /// Speichert den Code in einem Stream.
    /// </summary>
    /// <param name="stream">Gibt den Stream an, in welchem der Code gespeichert werden soll.</param>
    public void SaveToStream(Stream stream)
    {
        if (stream == null)
        {
            throw new ArgumentNullException("stream");
        }
        else
        {
            // The writer is disposed before the method returns, so the written output is complete
            // on return.
            using (BarcodeWriter writer = new BarcodeWriter(stream))
            {
                this.Serialize(writer);
            }
        }
    }

    /// <summary>
    /// Versucht, einen Code aus einem Reader zu laden.
    /// </summary>
    /// <param name="reader">Reader mit dem Code.</param>
    public void LoadFromReader(TextReader reader)
    {
        if (reader == null)
        {
            throw new ArgumentNullException("reader");
        }
        else
        {
            // g() runs before the reader is built, so it has already run even if parsing then
            // fails.
            this.ad().g();
            BarcodeReader2 barcodeReader = new BarcodeReader2(reader);
            this.a(barcodeReader);
        }
    }

    /// <summary>
    /// Öffnet einen Code aus einer Datei.
    /// </summary>
    /// <param name="filename">Dateiname, in welcher der Code vorliegt.</param>
    public void LoadFromFile(string filename)
    {

        if (string.IsNullOrEmpty(filename))
        {
            throw new ArgumentNullException("filename");
        }
        else
        {
            // g() runs before the file is opened, so it has already run even if File.OpenRead
            // throws.
            this.ad().g();
            using (FileStream stream = File.OpenRead(filename))
            {
                BarcodeReader2 barcodeReader = new BarcodeReader2(stream);
                this.a(barcodeReader);
            }
        }
    }

    /// <summary>
    /// Gibt alle Ressourcen und gehaltenen Speicherbereiche frei.
    /// </summary>
    public void Dispose()
    {
        // GetRenderer never returns null, because it creates settings when none are stored. The
        // check therefore depends only on disposed, and a second call does nothing.
        if (!disposed && this.GetRenderer() != null)
        {
            this.GetRenderer().Dispose();
            disposed = true;
        }
    }
}
