using System;
using System.Collections;
using System.Collections.Generic;


/// <summary>Представляет коллекцию ссылок на записи XF.</summary>
internal partial class NodeCollection4 : ObservableList
{
    // Fields

    private Document2 document;
    private Hashtable records;

    /// <summary>Создает новый объект класса.</summary>
    /// <param name="A_0">Документ, который содержит объект XF.</param>
    /// <param name="A_1">Объект-владелец коллекции XF.</param>
    public NodeCollection4(OwnerContext A_0, object A_1) : base(A_0, A_1)
    {
        this.records = new Hashtable();
        this.FindDocument();
    }

    /// <summary>Выполняет добавление записи в коллекцию с проверкой повторного добавления.</summary>
    /// <param name="A_0">Добавляемая запись.</param>
    /// <returns>Добавленная запись.</returns>
    public IVisualElement Resolve(IVisualElement A_0)
    {
        FontItem m = A_0 as FontItem;

        if (m == null)
        {
            throw new ArgumentException(Module.Decode("", 1));
        }

        if (this.records.Contains(m))
        {
            return (IVisualElement)this.records[m];
        }

        this.AddNode(m);
        return m;
    }

    /// <summary>Добавляет запись XF в коллекцию.</summary>
    /// <param name="A_0">Добавляемая запись.</param>
    /// <returns>Добавленная запись.</returns>
    public FontItem CreateNode(FontProperties A_0)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 17));
        }

        FontItem m = (FontItem)this.GetOwnerBase().a((object)this, A_0);
        return (FontItem)this.Resolve(m);
    }

    /// <summary>Добавляет в коллекцию запись с параметрами указанной записи
    /// и возвращает ее индекс.</summary>
    /// <param name="A_0">Исходная запись.</param>
    /// <returns>Индекс записи в текущей коллекции.</returns>
    private int ImportIndex(FontItem A_0)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 14));
        }

        A_0 = (this.CreateNode(A_0.FontSettings()));

        return A_0.CacheIndex();
    }

    /// <summary>Добавляет записи указанной коллекции в текущую и
    /// возвращает соответствие их индексов позициям
    /// в текущей коллекции.</summary>
    /// <param name="A_0">Слепок коллекции XF.</param>
    /// <returns>Таблица соответствий, или null для текущей коллекции.
    ///   <para>Ключ - индекс записи в заданной коллекции</para>
    ///   <para>Значение - соответствующий индекс в текущей коллекции</para>
    ///</returns>
    public Dictionary<int, int> BuildIdMap(NodeCollection4 A_0)
    {
        Dictionary<int, int> m = null;
        int n, v;

        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 0));
        }

        if (A_0 != this)
        {
            m = new Dictionary<int, int>();

            for (n = 0, v = A_0.Count; n < v; ++n)
            {
                if (n == 4)
                {
                    m.Add(n, n);
                    continue;
                }

                FontItem r = A_0[n] as FontItem;
                int a = this.ImportIndex(r);

                m.Add(n, a);
            }
        }

        return m;
    }

    /// <summary>Добавляет указанные записи заданной коллекции в текущую
    /// и возвращает соответствие их индексов позициям
    /// в текущей коллекции.</summary>
    /// <param name="A_0">Индексы записей.</param>
    /// <param name="A_1">Слепок коллекции XF.</param>
    /// <returns>Таблица соответствий.
    ///   <para>Ключ - индекс записи в заданной коллекции</para>
    ///   <para>Значение - соответствующий индекс в текущей коллекции</para>
    ///</returns>
    public Dictionary<int, int> BuildIdMapFrom(ICollection<int> A_0, NodeCollection4 A_1)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 2));
        }
        if (A_1 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 2));
        }

        Dictionary<int, int> m = new Dictionary<int, int>();

        foreach (int n in A_0)
        {
            FontItem v = (FontItem)A_1[n];
            int a = this.ImportIndex(v);

            m.Add(v.CacheIndex(), a);
        }

        return m;
    }

    /// <summary>Создает копию текущей коллекции.</summary>
    /// <param name="A_0">Документ, которому будет принадлежать копия.</param>
    /// <returns>Полная копия текущей коллекции.</returns>
    public NodeCollection4 CreateChild(Document2 A_0)
    {
        NodeCollection4 m = null;

        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 7));
        }
        m = new NodeCollection4(this.GetOwner(), A_0);

        ArrayList n = this.InnerList;
        int v = 0, w = n.Count;

        while (v < w)
        {
            FontItem aa = (FontItem)n[v];
            aa = aa.CreateCopy(m);

            if (v != 4)
            {
                m.AddNode(aa);
            }
            v++;
        }
        return m;
    }

    /// <summary>Возвращает значение, определяющее
    /// есть ли указанная запись в коллекции.</summary>
    /// <param name="A_0">Запись XF.</param>
    /// <returns>True - указанная запись находится в коллекции;
    /// false - указанная запись отсутствует в коллекции.</returns>
    public bool Contains(FontItem A_0)
    {
        return this.records.Contains(A_0);
    }

    /// <summary>Добавляет запись XF в коллекцию.</summary>
    /// <param name="A_0">Добавляемая запись XF.</param>
    public void AddNode(FontItem A_0)
    {
        if (this.InnerList.Count == 4)
        {
            this.InnerList.Add(this.InnerList[0]);
        }

        A_0.CacheIndex(this.InnerList.Count);
        this.InnerList.Add(A_0);

        if (!this.records.Contains(A_0))
        {
            this.records.Add(A_0, A_0);
        }
    }

    /// <summary>Добавляет записи XF по умолчанию в коллекцию.</summary>
    public void PopulateDefaults()
    {
        FontProperties m;

        m = (FontProperties)RecordFactory2.Create(RecordKind2.cw);
        m.a(this.GetOwnerBase().m());
        m.a((ushort)FontItem.Weight(this.GetOwnerBase().ab()));

        this.AddNode(this.GetOwnerBase().a(this, m));
        m = (FontProperties)m.Clone();

        this.AddNode(this.GetOwnerBase().a(this, m));
        m = (FontProperties)m.Clone();

        this.AddNode(this.GetOwnerBase().a(this, m));
        m = (FontProperties)m.Clone();

        this.AddNode(this.GetOwnerBase().a(this, m));
        this.InnerList.Add(this.InnerList[0]);
    }

    /// <summary>Передает каждую запись, кроме служебной копии первой записи,
    /// указанной коллекции.</summary>
    public void VisitNodes(ItemCollection2 A_0)
    {
        int m, n;

        for (m = 0, n = this.InnerList.Count; m < n; m++)
        {
            if (m == 4)
            {
                continue;
            }

            ((FontItem)this.InnerList[m]).Accept(A_0);
        }
    }

    /// <summary>Находит документ, которому принадлежит коллекция.</summary>
    private void FindDocument()
    {
        int m = 1;

        this.document = base.FindAncestor(typeof(Document2)) as Document2;

        if (this.document == null)
        {
            throw new ArgumentNullException(Module.Decode("", m));
        }
    }

    /// <summary>Возвращает запись с указанным индексом.</summary>
    /// <param name="index">Индекс записи.</param>
    public IVisualElement this[int index]
    {
        get
        {
            if (index < 0 || index >= this.InnerList.Count)
            {
                throw new ArgumentOutOfRangeException(Module.Decode("", 15), index, Module.Decode("", 15));
            }

            return (IVisualElement)this.InnerList[index];
        }
    }
}
