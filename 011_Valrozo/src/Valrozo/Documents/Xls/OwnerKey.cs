/*
 * Identifies something by a SortOrder2 owner paired with a name. Two keys are equal when both
 * parts match, and the hash combines both parts with XOR. Owner and Name can be set through
 * properties or through the IDisplayTarget members, which reach the same fields.
 */
namespace Valrozo.Documents.Xls
{
    class OwnerKey : IDisplayTarget
    {
        private SortOrder2 owner;
        private string name;

        internal OwnerKey()
        {
            
        }

        public OwnerKey(SortOrder2 owner, string name)
        {
            this.owner = owner;
            this.name = name;            
        }

        internal OwnerKey Clone()
        {
            // Shallow copy: the clone shares the same owner object and name string.
            return (OwnerKey)MemberwiseClone();
        }

        public override bool Equals(object obj)
        {           
            OwnerKey that = obj as OwnerKey;
            
            return (that == null) ? false : OwnerKey.AreEqual(that, this);
        }

        public override int GetHashCode()
        {
            // Throws NullReferenceException when owner or name is null, as after the parameterless
            // constructor. Changing either part after the key is stored in a hash table leaves it
            // under its old hash.
            return this.owner.GetHashCode() ^ this.name.GetHashCode();
        }

        public static bool AreEqual(OwnerKey left, OwnerKey right)
        {
            if (left.owner == right.owner)
            {
                return left.name == right.name;
            }
            return false;
        }

        public static bool AreNotEqual(OwnerKey left, OwnerKey right)
        {
            return !OwnerKey.AreEqual(left, right);
        }

        public SortOrder2 Owner
        {
            get { return this.owner; }
            set { this.owner = value; }
        }

        void IDisplayTarget.Owner(SortOrder2 value)
        {
            this.Owner = value;
        }

        void IDisplayTarget.Name(string value)
        {
            this.Name = value;
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
    }
}
