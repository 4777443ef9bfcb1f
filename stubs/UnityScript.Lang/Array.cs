// Working replacement for the UnityScript/Boo runtime: UnityScript.Lang.Array (UnityScript's growable,
// duck-typed list) and UnityScript.Lang.Extensions (the `length` extension property of System.Array).
using System.Collections;

namespace UnityScript.Lang
{
    public class Array : CollectionBase
    {
        public Array()
        {
        }

        // Elements are duck-typed, as UnityScript treats them: `int x = arr[i];` converts at run time.
        // Setting at or past the end grows the list (filling with null); reading out of range throws.
        public dynamic this[int index]
        {
            get => InnerList[index];
            set
            {
                while (InnerList.Count <= index) InnerList.Add(null);
                InnerList[index] = (object)value;
            }
        }

        public int length => InnerList.Count;

        public void Add(object value) => InnerList.Add(value);

        public void clear() => InnerList.Clear();

        // CollectionBase rejects null in Remove/RemoveAt/IList access; UnityScript arrays may hold null.
        protected override void OnValidate(object value)
        {
        }
    }

    public static class Extensions
    {
        public static int get_length(System.Array a) => a.Length;
    }
}
