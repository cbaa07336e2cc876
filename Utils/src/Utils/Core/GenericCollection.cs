/*
 * List<T> with forgiving reads and XML persistence: indexed reads outside the range return
 * default(T) instead of throwing, and helpers reorder items by equality or by reference. The
 * hiding indexer only applies when the object is used as GenericCollection<T>; through List<T> or
 * IList the base indexer still throws. Load and Save persist the items as one child element each
 * through the given ISerializer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Utils.Core
{
    [Serializable]
    public class GenericCollection<T> : List<T>, ICustomSerialization
    {
        public T First => GetSafe(0);

        public T Last => GetSafe(Count - 1);

        public new T this[int index]
        {
            get { return GetSafe(index); }
            // Writes still go to the base indexer and throw ArgumentOutOfRangeException outside 0
            // to Count - 1.
            set { base[index] = value; }
        }

        public void AddCollection(ICollection collection)
        {
            // Each item is cast to T, so a foreign element throws InvalidCastException midway,
            // leaving the earlier items added.
            foreach (T item in collection)
                Add(item);
        }

        public void AddRangeUnique(ICollection collection)
        {
            foreach (T item in collection)
                AddUnique(item);
        }

        public bool AddUnique(T obj)
        {
            if (Contains(obj)) return false;
            Add(obj);
            return true;
        }

        public Type CollectionType()
        {
            return typeof(T);
        }

        public void Copy(GenericCollection<T> collection)
        {
            Clear();
            foreach (T obj in collection)
                Add(obj);
        }

        public static GenericCollection<T> Create(params T[] objects)
        {
            var collection = new GenericCollection<T>();
            foreach (T obj in objects)
                collection.Add(obj);
            return collection;
        }

        public T CreateNew()
        {
            return (T)Activator.CreateInstance(typeof(T));
        }

        public bool Exists(int index)
        {
            return (index >= 0) & (index < Count);
        }

        public float FindFirstGE(float value)
        {
            // Sorts this list in place as a side effect; only float items are then scanned, and 0
            // is returned when none is at least value, e.g. [3, 1, 2] with 1.5 gives 2.
            Sort();
            foreach (var item in GetICollection(typeof(float)))
            {
                if ((float)item >= value)
                    return (float)item;
            }
            return 0;
        }

        public GenericCollection<object> GetICollection(Type type)
        {
            var result = new GenericCollection<object>();
            foreach (var item in this)
            {
                if (type.IsInstanceOfType(item))
                    result.Add(item);
            }
            return result;
        }

        public T GetNext(T anObject)
        {
            // An absent object has index -1, so this returns First.
            return GetSafe(IndexOf(anObject) + 1);
        }

        public T GetNextRoll(T anObject)
        {
            // On an empty collection IsLast compares -1 with -1, so the result is default(T).
            if (IsLast(anObject))
                return First;

            return GetNext(anObject);
        }

        public T GetSafe(int index)
        {
            if (Exists(index))
                return base[index];
            if (typeof(T).IsValueType)
                return Activator.CreateInstance<T>();
            return default(T);
        }

        public int IndexOfByRef(T item)
        {
            for (int i = 0; i < Count; i++)
            {
                if (ReferenceEquals(this[i], item))
                    return i;
            }
            return -1;
        }

        public int IndexOfEx(T value)
        {
            if (Contains(value))
                return IndexOf(value);

            return -1;
        }

        public bool IsFirst(T anObject)
        {
            return IndexOf(anObject).Equals(0);
        }

        public bool IsLast(T anObject)
        {
            return IndexOf(anObject).Equals(Count - 1);
        }

        public void MoveFirst(T item)
        {
            if (Contains(item))
                Remove(item);

            Insert(0, item);
        }

        public void MoveLast(T item)
        {
            if (Contains(item))
                Remove(item);

            Add(item);
        }

        public void MoveTo(T fromObject, T toObject)
        {
            // Positions are found by reference and fromObject ends at toObject's old index: moving
            // A onto C in [A, B, C] gives [B, C, A], and C onto A gives [C, A, B].
            int to = IndexOfByRef(toObject);
            if (to == -1)
                return;

            int from = IndexOfByRef(fromObject);
            if (from == -1)
                return;

            RemoveAt(from);
            Insert(to, fromObject);
        }

        public GenericCollection<T> RevertedClone()
        {
            var clone = new GenericCollection<T>();
            clone.AddRange(this);
            clone.Reverse();
            return clone;
        }

        public void SetSize(int size)
        {
            // Only shrinks: removes the tail so exactly size items remain, e.g. Count 5 and size 3
            // removes 2 items from index 3; a larger size changes nothing.
            if (Count > size)
                RemoveRange(Count - (Count - size), Count - size);
        }

        public void Shift(T anObject, int relative)
        {
            int i = IndexOf(anObject);
            if (i != -1)
            {
                // The target index is computed before removal and bounded by 0 and Count - 1,
                // still a valid insert position afterwards; e.g. Shift(B, 2) on [A, B, C, D] gives
                // [A, C, D, B].
                i = (MathService.MinMax((i + relative), 0, Count - 1));
                Remove(anObject);
                Insert(i, anObject);
            }
        }

        void ICustomSerialization.Load(ISerializer serializer, XmlElement xmlElement)
        {
            Clear();
            foreach (XmlElement Child in xmlElement.ChildNodes)
            {
                var Value = (T)serializer.LoadElement(Child);
                // Elements that load as null are skipped, so the reloaded count can be smaller
                // than the saved one.
                if (Value != null)
                    Add(Value);
            }
        }

        void ICustomSerialization.Save(ISerializer serializer, XmlElement xmlElement)
        {
            foreach (T obj in this)
                xmlElement.AppendChild(serializer.SaveElement(obj));
        }
    }
}
