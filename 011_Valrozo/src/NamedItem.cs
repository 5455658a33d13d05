/*
 * Holds one named value together with an owner ColumnKind, an integer flag word and a read-only
 * marker. ValueKind sorts the stored object by its runtime type into a ChartType member. h
 * switches on that result to turn the value into text. The flag word is read whole through Flags
 * or split at bit 24 by BaseFlags and HasExtendedFlag. Clone gives the collection class a per-item
 * copy.
 */
using System;

internal partial class NamedItem : ValueHolder
{
   private readonly ColumnKind owner;

   private readonly int flags;

   private readonly string name;

   private object itemValue;

   private readonly bool isReadOnly;

   internal NamedItem(ColumnKind owner, int flags, string name, object value, bool isReadOnly)
   {
      this.owner = owner;
      this.flags = flags;
      this.name = name;
      this.itemValue = value;
      this.isReadOnly = isReadOnly;
   }

   public string Name
   {
      get
      {
         return this.name;
      }
   }

   public object Value
   {
      get
      {
         return this.itemValue;
      }
      set
      {
         int num = 19;
         // Only this setter rejects null. The constructor stores whatever it is given, including
         // null.
         if (value == null)
         {
            throw new ArgumentNullException(Module.Decode("陌芑橩娼᩿塾䩈㥘㫚ᅸ靳", num));
         }
         this.itemValue = value;
      }
   }

   public ChartType ValueKind
   {
      get
      {
         // Checks run in order and the first match wins. Both int and uint map to ChartType.d.
         // Anything else, including long, float, decimal or a null value, falls through to
         // ChartType.f.
         if (this.itemValue is string)
         {
            return ChartType.e;
         }
         if (this.itemValue is bool)
         {
            return ChartType.a;
         }
         if (this.itemValue is DateTime)
         {
            return ChartType.b;
         }
         if (this.itemValue is int)
         {
            return ChartType.d;
         }
         if (this.itemValue is uint)
         {
            return ChartType.d;
         }
         if (this.itemValue is double)
         {
            return ChartType.c;
         }
         return ChartType.f;
      }
   }

   internal bool IsReadOnly
   {
      get
      {
         return this.isReadOnly;
      }
   }

   internal int Flags
   {
      get
      {
         return this.flags;
      }
   }

   internal int BaseFlags
   {
      get
      {
         // -16777217 is every bit except 0x01000000, so only bit 24 is cleared. For example, flags
         // 0x01000005 gives 5.
         return this.flags & -16777217;
      }
   }

   internal bool HasExtendedFlag
   {
      get
      {
         return (this.flags & 16777216) != 0;
      }
   }

   internal ColumnKind Owner
   {
      get
      {
         return this.owner;
      }
   }

   public override string h()
   {
      int num = 3;
      ChartType g = this.ValueKind;
      switch (g)
      {
         case ChartType.a:
            if ((bool)this.itemValue)
            {
               return Module.Decode("䧆\u07b1㧈仂䧆\u07b1㧈仂", num);
            }
            return Module.Decode("䧀\u07b1，", num);
         case ChartType.b:
         {
            DateTime dt = (DateTime)this.itemValue;
            // ToShortDateString formats with the current culture, so the text depends on the
            // machine's settings.
            return dt.ToShortDateString();
         }
         case ChartType.c:
            return this.itemValue.ToString();
         case ChartType.d:
            return this.itemValue.ToString();
         case ChartType.e:
            return (string)this.itemValue;
         case ChartType.f:
            // A null itemValue reaches this case through ChartType.f, and ToString then throws
            // NullReferenceException.
            return this.itemValue.ToString();
         // ValueKind returns only the six members handled above, so this branch is reached only if
         // ValueKind changes.
         default:
            throw new Exception(Module.Decode("ﯥ\ud8ca렰頵쵷麹乻", num));
      }
   }

   public int AsInt()
   {
      // Unboxing needs the exact type. A uint value throws InvalidCastException here, even though
      // ValueKind reports it the same as int.
      return (int)this.Value;
   }

   public double AsDouble()
   {
      return (double)this.Value;
   }

   public DateTime AsDateTime()
   {
      return (DateTime)this.Value;
   }

   public bool AsBool()
   {
      return (bool)this.Value;
   }

   internal NamedItem Clone()
   {
      // A shallow copy: the clone points at the same value object. Assigning Value on one copy
      // replaces only that copy's field.
      return (NamedItem)base.MemberwiseClone();
   }
}
