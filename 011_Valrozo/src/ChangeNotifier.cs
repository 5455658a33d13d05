/*
 * Wraps a RecordPacket for the CacheNode found through its owner chain, keeps a sheet id, and
 * raises IDChanged only when that id is set to a new value. Construct looks up the CacheNode and
 * must run again after any owner change, so both the constructor and Convert call it. Convert
 * copies the wrapper for a new owner and deep-copies the packet, so the two wrappers do not share
 * it.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;


internal class ChangeNotifier : ProxyWrapper, IRangeEvents, IValueConverter
{
    private CacheNode referenced;
    private int lid;
    private RecordPacket referred;

    public event CellFormula.ChangeHandler IDChanged;

    void IRangeEvents.AddChanged(CellFormula.ChangeHandler value) { IDChanged += value; }

    void IRangeEvents.RemoveChanged(CellFormula.ChangeHandler value) { IDChanged -= value; }

    public ChangeNotifier(OwnerContext parent, object owner, RecordPacket referred, int localSheetId) : base(parent, owner)
    {
        this.referred = referred;
        this.lid = localSheetId;

        Construct();
    }

    /// <summary>
    /// MemberwiseClone copies lid and the event's subscriber list as they are; only the owner, the
    /// looked-up node and the packet are replaced afterwards.
    /// </summary>
    public object Convert(object owner)
    {
        ChangeNotifier other = (ChangeNotifier)MemberwiseClone();

        other.SetTarget(owner);
        other.Construct();
        other.referred = (RecordPacket)DeepCopyHelper.CloneOrNull((ICloneable)referred);

        return other;
    }

    private void OnIDChanged(TileEventArgs args)
    {
        IDChanged?.Invoke(this, args);
    }

    public void Serialize(ItemCollection2 serializer)
    {
        if (serializer == null)
            throw new ArgumentNullException(Module.Decode("", 9));

        serializer.AddItem((IArchiveWriter)referred);
    }

    private void Construct()
    {
        referenced = GetAs(typeof(CacheNode)) as CacheNode;

        if (referenced == null)
            throw new ArgumentNullException(Module.Decode("", 3));
    }

    internal int GetSheetId()
    {
        return this.Index;
    }

    public int Index
    {
        get { return referenced.ItemCount(); }
    }

    public int ID
    {
        get { return lid; }
        set
        {
            TileEventArgs @event;

            // Setting the same id raises nothing; changing 3 to 5 raises TileEventArgs(3, 5), old
            // value first.
            if (value == lid)
                return;

            int n;
            n = lid;

            lid = value;
            @event = new TileEventArgs(n, lid);
            OnIDChanged(@event);
        }
    }

    public string GetTargetProxy()
    {
        return referred.GetLabel();
    }

    internal RecordPacket GetOwnerProxy()
    {
        return referred;
    }
}
