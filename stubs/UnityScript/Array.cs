// Replacement for UnityScript's UnityScript.Lang.Array, the runtime's growable list (the
// UnityScript runtime is not served by any registry here). Only the members the scripts call.
using System;
using System.Collections;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
    public class Array : CollectionBase
    {
        public int length
        {
            get { return Count; }
        }

        public object this[int index]
        {
            get { return InnerList[index]; }
        }

        /// <summary>Adds the value at the end and returns the new length.</summary>
        public int Push(object value)
        {
            InnerList.Add(value);
            return Count;
        }

        /// <summary>Sorts in ascending order, numbers by their value.</summary>
        public void sort()
        {
            InnerList.Sort(new ValueComparer());
        }

        private class ValueComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                if (RuntimeServices.IsNumber(x) && RuntimeServices.IsNumber(y))
                    return Convert.ToDouble(x).CompareTo(Convert.ToDouble(y));
                return Comparer.Default.Compare(x, y);
            }
        }
    }
}
