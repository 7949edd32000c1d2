// Stand-in for DevExpress XPO (DevExpress.Xpo): the persistent object base classes with the
// members that the persistent classes call, and the collections and LINQ query over them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public abstract class XPBaseObject
    {
        /// <summary>Kept for the callers that turn it off; objects are saved only by Save or CommitChanges.</summary>
        public static bool AutoSaveOnEndEdit = true;

        public virtual void AfterConstruction() { }
        protected virtual void OnSaved() { }
        protected virtual void OnLoaded() { }
        protected virtual void DoEndEditAction() { }
    }

    public class XPObject : XPBaseObject
    {
        internal readonly Dictionary<string, object> DelayedValues = new Dictionary<string, object>();
        private readonly Dictionary<string, IList> collections = new Dictionary<string, IList>();
        internal bool IsLoading;

        public XPObject() : this(Session.DefaultSession) { }

        public XPObject(Session session)
        {
            Session = session;
            if (Session.Loading)
                return;
            session.Track(this);
            AfterConstruction();
        }

        /// <summary>
        /// The class info is ignored, and the object's class is always taken from its runtime type,
        /// whereas XPO builds the object from the class info it is given.
        /// </summary>
        public XPObject(Session session, XPClassInfo classInfo) : this(session) { }

        public int Oid { get; internal set; }
        public Session Session { get; private set; }

        /// <summary>
        /// Always returns true and always reports a change, even when the new value equals the old
        /// one. XPO's SetPropertyValue returns false and raises no change in that case.
        /// </summary>
        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            object oldValue = propertyValueHolder;
            propertyValueHolder = newValue;
            if (IsLoading)
                return true;
            XPMemberInfo member = XPClassInfo.Get(GetType()).Members.FirstOrDefault(m => m.Name == propertyName && m.IsReference);
            if (member != null && member.AssociationName != null)
            {
                foreach (IXPAssociationList list in AssociationLists(oldValue as XPObject, member))
                    list.Detach(this);
                foreach (IXPAssociationList list in AssociationLists(newValue as XPObject, member))
                    list.Attach(this);
            }
            OnChanged(propertyName);
            return true;
        }

        protected void OnChanged(string propertyName)
        {
            if (!IsLoading)
                Session.Track(this);
        }

        protected T GetDelayedPropertyValue<T>(string propertyName)
        {
            object value;
            if (!DelayedValues.TryGetValue(propertyName, out value))
            {
                value = Oid > 0 ? Session.LoadDelayed(this, XPClassInfo.Get(GetType()).Members.First(m => m.Name == propertyName)) : default(T);
                DelayedValues[propertyName] = value;
            }
            return (T)value;
        }

        protected void SetDelayedPropertyValue<T>(string propertyName, T value)
        {
            DelayedValues[propertyName] = value;
            OnChanged(propertyName);
        }

        /// <summary>The children whose reference of the same association name points at this object.</summary>
        protected XPCollection<T> GetCollection<T>(string propertyName) where T : XPObject
        {
            IList collection;
            if (!collections.TryGetValue(propertyName, out collection))
            {
                AssociationAttribute association = (AssociationAttribute)GetType().GetProperty(propertyName).GetCustomAttributes(typeof(AssociationAttribute), true).FirstOrDefault();
                XPMemberInfo reference = association == null ? null : XPClassInfo.Get(typeof(T)).FindAssociated(association.Name, GetType());
                collections[propertyName] = collection = new XPCollection<T>(Session, this, reference);
            }
            return (XPCollection<T>)collection;
        }

        /// <summary>The parent's loaded collections that the reference fills.</summary>
        private static IEnumerable<IXPAssociationList> AssociationLists(XPObject parent, XPMemberInfo reference)
        {
            return parent == null ? Enumerable.Empty<IXPAssociationList>()
                : parent.collections.Values.OfType<IXPAssociationList>().Where(l => l.Reference == reference).ToList();
        }

        public void Save()
        {
            Session.Save(this);
        }

        /// <summary>Reads the object's stored values again.</summary>
        public void Reload()
        {
            if (Oid > 0)
                Session.Reload(this);
        }

        internal void Saved()
        {
            OnSaved();
        }

        internal void Loaded()
        {
            OnLoaded();
        }
    }

    internal interface IXPAssociationList
    {
        XPMemberInfo Reference { get; }
        void Attach(XPObject child);
        void Detach(XPObject child);
    }

    /// <summary>
    /// All stored objects of a class, or the children of one object in an association; loaded
    /// when first read.
    /// </summary>
    public class XPCollection<T> : IList<T>, IList, IXPAssociationList where T : XPObject
    {
        private readonly XPObject owner;
        private List<T> items;

        public XPCollection(Session session)
        {
            Session = session;
        }

        internal XPCollection(Session session, XPObject owner, XPMemberInfo reference)
        {
            Session = session;
            this.owner = owner;
            Reference = reference;
        }

        public Session Session { get; private set; }
        public XPMemberInfo Reference { get; private set; }

        private List<T> Items
        {
            get
            {
                if (items == null)
                    Reload();
                return items;
            }
        }

        /// <summary>Reads the collection again from the database.</summary>
        public void Reload()
        {
            if (owner == null)
                items = Session.Load<T>("");
            else if (Reference == null)
                items = items ?? new List<T>();
            else
                items = (owner.Oid > 0 ? Session.Load<T>("WHERE \"" + Reference.Name + "\" = @p0", owner.Oid) : new List<T>())
                    .Union(Session.Changed.OfType<T>()).Where(c => Reference.Property.GetValue(c) == owner).ToList();
        }

        void IXPAssociationList.Attach(XPObject child)
        {
            if (items != null && !items.Contains((T)child))
                items.Add((T)child);
        }

        void IXPAssociationList.Detach(XPObject child)
        {
            if (items != null)
                items.Remove((T)child);
        }

        public void Add(T item)
        {
            if (Reference != null)
                Reference.Property.SetValue(item, owner);
            ((IXPAssociationList)this).Attach(item);
        }

        public bool Remove(T item)
        {
            bool removed = Items.Remove(item);
            if (Reference != null && Reference.Property.GetValue(item) == owner)
                Reference.Property.SetValue(item, null);
            return removed;
        }

        public T this[int index] { get { return Items[index]; } set { throw new NotSupportedException(); } }
        public int Count { get { return Items.Count; } }
        public bool IsReadOnly { get { return false; } }
        public int IndexOf(T item) { return Items.IndexOf(item); }
        public void Insert(int index, T item) { Add(item); }
        public void RemoveAt(int index) { Remove(Items[index]); }
        public void Clear() { foreach (T item in Items.ToList()) Remove(item); }
        public bool Contains(T item) { return Items.Contains(item); }
        public void CopyTo(T[] array, int arrayIndex) { Items.CopyTo(array, arrayIndex); }
        public IEnumerator<T> GetEnumerator() { return Items.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        object IList.this[int index] { get { return this[index]; } set { throw new NotSupportedException(); } }
        bool IList.IsFixedSize { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
        bool ICollection.IsSynchronized { get { return false; } }
        int IList.Add(object value) { Add((T)value); return IndexOf((T)value); }
        bool IList.Contains(object value) { return Contains(value as T); }
        int IList.IndexOf(object value) { return IndexOf(value as T); }
        void IList.Insert(int index, object value) { Add((T)value); }
        void IList.Remove(object value) { Remove((T)value); }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)Items).CopyTo(array, index); }
    }

    /// <summary>LINQ over the stored objects of a class (the query runs over the loaded objects).</summary>
    public class XPQuery<T> : IEnumerable<T> where T : XPObject
    {
        private readonly Session session;

        public XPQuery(Session session)
        {
            this.session = session;
        }

        public IEnumerator<T> GetEnumerator() { return new XPCollection<T>(session).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
