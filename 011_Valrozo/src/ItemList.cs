/*
 * An ArrayList of DelimitedGrid items bound to an owning ItemArchive. AddItem and RemoveItem keep
 * the owner's orderedNames and nameIndex, and the evaluator's registration, in step with the list.
 * The lookup and slot methods only read or replace entries. A static counter, raised for every
 * grid added through any instance, supplies the position recorded in the name index.
 */
using System;
using System.Collections;
using System.Reflection;

[DefaultMember("Item")]
internal class ItemList : ArrayList
{
    /// <summary>
    /// Shared by all instances; the shown code never resets it.
    /// </summary>
    private static int counter;

    private ItemArchive owner;

    public ItemList()
    {
    }

    public ItemList(DelimitedGrid[] grids, ItemArchive archive)
    {
        if (grids != null)
        {
            foreach (DelimitedGrid grid in grids)
            {
                base.Add(grid);
                ItemList.counter++;
            }
        }
        this.owner = archive;
    }

    /// <summary>
    /// Reuses the first item's evaluator for the new grid. On an empty list it resets the static
    /// tables, creates a visible evaluator from this grid, and takes a link token only if the owner
    /// has none yet. Anything other than a DelimitedGrid throws ArgumentException.
    /// </summary>
    public int AddItem(object value)
    {
        if (value is DelimitedGrid)
        {
            DelimitedGrid grid = (DelimitedGrid)value;
            FormulaEvaluator evaluator;
            if (base.Count != 0)
            {
                evaluator = this.GetItemAt(0).formatter;
            }
            else
            {
                FormulaEvaluator.ResetTables();
                evaluator = new FormulaEvaluator(grid);
                evaluator.SetIsVisible(true);
                if (this.owner.linkToken == -1)
                {
                    this.owner.linkToken = FormulaEvaluator.NextSequenceNumber();
                }
            }
            grid.formatter = evaluator;
            string text = grid.Title();
            evaluator.Store(text, (IDocumentWriter)grid, this.owner.linkToken);
            this.owner.orderedNames.Add(text);
            // If the constructor loaded two grids and the counter began at 0, it is now 2, so a
            // third grid is indexed at 2, which is also its list position.
            int num = ItemList.counter;
            ItemList.counter++;
            this.owner.nameIndex.Add(text.ToLower(), num);
            return base.Add(grid);
        }
        throw new ArgumentException(Module.Decode("扡呣捥摦晨∪烪监瞬⽮琰⹲唰⹲", 6));
    }

    public void InsertItem(int index, object value)
    {
        throw new NotImplementedException(Module.Decode("⥲扯物晭慚睇瑡湯杩牥", 12));
    }

    public void InsertItemRange(int index, ICollection values)
    {
        throw new NotImplementedException(Module.Decode("⥲扯物晭慚睇瑡湯杩牥", 4));
    }

    /// <summary>
    /// A linear scan comparing lower-cased titles, independent of the owner's nameIndex; it returns
    /// -1 when nothing matches.
    /// </summary>
    public int IndexOfName(string name)
    {
        name = name.ToLower();
        int i = 0;
        while (i < base.Count)
        {
            if (this.GetItemAt(i).Title().ToLower() == name)
            {
                return i;
            }
            i++;
        }
        return -1;
    }

    /// <summary>
    /// Drops the title from the owner's name tables and removes the upper-cased title from the
    /// evaluator context's constant names. The grid itself is removed from the list last.
    /// </summary>
    public void RemoveItem(object value)
    {
        if (value is DelimitedGrid)
        {
            DelimitedGrid key = (DelimitedGrid)value;
            this.owner.orderedNames.Remove(key.Title());
            this.owner.nameIndex.Remove(key.Title().ToLower());
            SymbolTables tables = FormulaEvaluator.GetContext((IDocumentWriter)key);
            if (tables.ConstantNames.ContainsKey(key.Title().ToUpper()))
            {
                tables.ConstantNames.Remove(key.Title().ToUpper());
            }
        }
        else
        {
            throw new ArgumentException(Module.Decode("扡呣捥摦晨∪烪监瞬⽮琰⹲唰⹲", 1));
        }
        base.Remove(value);
    }

    public void RemoveItemAt(int index)
    {
        DelimitedGrid grid = this.GetItemAt(index);
        this.RemoveItem(grid);
    }

    public DelimitedGrid[] ToItemArray()
    {
        return (DelimitedGrid[])base.ToArray(typeof(DelimitedGrid));
    }

    /// <summary>
    /// An unknown name throws ArgumentOutOfRangeException with a message containing the name.
    /// </summary>
    public DelimitedGrid GetItemByName(string name)
    {
        int num = this.IndexOfName(name);
        if (num == -1)
        {
            throw new ArgumentOutOfRangeException(string.Format(Module.Decode("扡呣捥摦晨∪烪监瞬⽮琰⹲唰⹲紪㛬昪桯湴欲畣㸪", 18), name));
        }
        return (DelimitedGrid)base[num];
    }

    /// <summary>
    /// Replaces only the list slot; the owner's name tables and the evaluator registration are left
    /// unchanged.
    /// </summary>
    public void SetItemByName(string name, DelimitedGrid value)
    {
        int num = this.IndexOfName(name);
        if (num == -1)
        {
            throw new ArgumentOutOfRangeException(string.Format(Module.Decode("敗猪搪慦潲⼪洲牤捻⠦", 1), name));
        }
        base[num] = value;
    }

    public DelimitedGrid GetItemAt(int index)
    {
        return (DelimitedGrid)base[index];
    }

    public void SetItemAt(int index, DelimitedGrid value)
    {
        base[index] = value;
    }
}
