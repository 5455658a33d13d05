/*
 * A fixed set of built-in property descriptors, each pairing a name with an ObjectTypeCode. Both
 * constructors are private, so instances are created only in the static constructor and callers
 * can only pick from the ones it builds. Nine instances are public through static getters, and the
 * rest are held only in private static fields. Outside code sees a descriptor's Name, while the
 * paired type code is internal for use inside the library.
 */
namespace Valrozo.Documents.Xls
{
	public sealed class XlsBuiltInPropertyType
	{
		/// <summary>
		/// Text produced by Module.Decode in the static constructor and returned unchanged by Name.
		/// </summary>
		private string name;

		/// <summary>
		/// The type code paired with this descriptor; exposed only through the internal Value
		/// property.
		/// </summary>
		private ObjectTypeCode value;

		/// <summary>
		/// Each static field is assigned exactly once, in the static constructor. The runtime runs
		/// that constructor before any static member is first read, so the getters never see these
		/// fields unset.
		/// </summary>
		private static XlsBuiltInPropertyType applicationName;

		private static XlsBuiltInPropertyType author;

		private static XlsBuiltInPropertyType byteCount;

		private static XlsBuiltInPropertyType category;

		private static XlsBuiltInPropertyType comments;

		/// <summary>
		/// This field and the other typeNN fields hold descriptors that are built like the public
		/// ones but have no public getter in this class.
		/// </summary>
		private static XlsBuiltInPropertyType type06;

		private static XlsBuiltInPropertyType company;

		private static XlsBuiltInPropertyType creationDate;

		private static XlsBuiltInPropertyType type09;

		private static XlsBuiltInPropertyType type10;

		private static XlsBuiltInPropertyType type11;

		private static XlsBuiltInPropertyType type12;

		private static XlsBuiltInPropertyType keywords;

		private static XlsBuiltInPropertyType lastAuthor;

		private static XlsBuiltInPropertyType type15;

		private static XlsBuiltInPropertyType type16;

		private static XlsBuiltInPropertyType type17;

		private static XlsBuiltInPropertyType type18;

		private static XlsBuiltInPropertyType type19;

		private static XlsBuiltInPropertyType type20;

		private static XlsBuiltInPropertyType type21;

		private static XlsBuiltInPropertyType type22;

		private static XlsBuiltInPropertyType type23;

		private static XlsBuiltInPropertyType type24;

		private static XlsBuiltInPropertyType type25;

		private static XlsBuiltInPropertyType type26;

		private static XlsBuiltInPropertyType type27;

		private static XlsBuiltInPropertyType type28;

		private static XlsBuiltInPropertyType type29;

		private static XlsBuiltInPropertyType type30;

		private static XlsBuiltInPropertyType type31;

		private static XlsBuiltInPropertyType type32;

		private static XlsBuiltInPropertyType type33;

		/// <summary>
		/// Private, so no code outside this class can make an instance. An instance made here would
		/// have a null name and the default ObjectTypeCode.
		/// </summary>
		private XlsBuiltInPropertyType()
		{
		}

		/// <summary>
		/// Takes both parts of a descriptor at once. Neither field is written anywhere else, so an
		/// instance never changes after construction.
		/// </summary>
		private XlsBuiltInPropertyType(string name, ObjectTypeCode value)
		{
			this.name = name;
			this.value = value;
		}

		public string Name
		{
			get
			{
				return this.name;
			}
		}

		/// <summary>
		/// Internal, so only library code can read the type code a descriptor maps to.
		/// </summary>
		internal ObjectTypeCode Value
		{
			get
			{
				return this.value;
			}
		}

		/// <summary>
		/// Each static getter returns the one shared instance built by the static constructor.
		/// Repeated calls therefore give the same object, and two descriptors can be compared by
		/// reference.
		/// </summary>
		public static XlsBuiltInPropertyType ApplicationName
		{
			get
			{
				return XlsBuiltInPropertyType.applicationName;
			}
		}

		public static XlsBuiltInPropertyType Author
		{
			get
			{
				return XlsBuiltInPropertyType.author;
			}
		}

		public static XlsBuiltInPropertyType ByteCount
		{
			get
			{
				return XlsBuiltInPropertyType.byteCount;
			}
		}

		public static XlsBuiltInPropertyType Category
		{
			get
			{
				return XlsBuiltInPropertyType.category;
			}
		}

		public static XlsBuiltInPropertyType Comments
		{
			get
			{
				return XlsBuiltInPropertyType.comments;
			}
		}

		public static XlsBuiltInPropertyType Company
		{
			get
			{
				return XlsBuiltInPropertyType.company;
			}
		}

		public static XlsBuiltInPropertyType CreationDate
		{
			get
			{
				return XlsBuiltInPropertyType.creationDate;
			}
		}

		public static XlsBuiltInPropertyType Keywords
		{
			get
			{
				return XlsBuiltInPropertyType.keywords;
			}
		}

		public static XlsBuiltInPropertyType LastAuthor
		{
			get
			{
				return XlsBuiltInPropertyType.lastAuthor;
			}
		}

		/// <summary>
		/// Runs once per application domain, before the first access to any static member. It
		/// builds every descriptor by decoding its name with the shared key and pairing it with a
		/// type code. The assignments do not depend on each other, so their order does not matter.
		/// The type codes are not in numeric order; each one is tied to its own field.
		/// </summary>
		static XlsBuiltInPropertyType()
		{
			// One key is used for every Decode call below. Changing it changes the text of every
			// Name.
			int key = 7;
			XlsBuiltInPropertyType.applicationName = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type18);
			XlsBuiltInPropertyType.author = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type4);
			XlsBuiltInPropertyType.byteCount = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type1002);
			XlsBuiltInPropertyType.category = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type1000);
			XlsBuiltInPropertyType.comments = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type6);
			XlsBuiltInPropertyType.type06 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type16);
			XlsBuiltInPropertyType.company = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type1013);
			XlsBuiltInPropertyType.creationDate = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type12);
			XlsBuiltInPropertyType.type09 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type1011);
			XlsBuiltInPropertyType.type10 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type10);
			XlsBuiltInPropertyType.type11 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type1010);
			XlsBuiltInPropertyType.type12 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type1007);
			XlsBuiltInPropertyType.keywords = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type5);
			XlsBuiltInPropertyType.lastAuthor = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type8);
			XlsBuiltInPropertyType.type15 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type11);
			XlsBuiltInPropertyType.type16 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type13);
			XlsBuiltInPropertyType.type17 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type1003);
			XlsBuiltInPropertyType.type18 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type1014);
			XlsBuiltInPropertyType.type19 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type1012);
			XlsBuiltInPropertyType.type20 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type1008);
			XlsBuiltInPropertyType.type21 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type1006);
			XlsBuiltInPropertyType.type22 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type14);
			XlsBuiltInPropertyType.type23 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type1004);
			XlsBuiltInPropertyType.type24 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type1001);
			XlsBuiltInPropertyType.type25 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type9);
			XlsBuiltInPropertyType.type26 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type1009);
			XlsBuiltInPropertyType.type27 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type19);
			XlsBuiltInPropertyType.type28 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type1005);
			XlsBuiltInPropertyType.type29 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type3);
			XlsBuiltInPropertyType.type30 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type7);
			XlsBuiltInPropertyType.type31 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type17);
			XlsBuiltInPropertyType.type32 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type2);
			XlsBuiltInPropertyType.type33 = new XlsBuiltInPropertyType(Module.Decode("", key), ObjectTypeCode.Type15);
		}
	}
}
