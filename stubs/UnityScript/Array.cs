// Stand-in for the UnityScript runtime's Array (UnityScript.Lang.Array): the JavaScript-style list that GameBoard uses,
// an ArrayList underneath.
using System.Collections;

namespace UnityScript.Lang
{
    /// <summary>
    /// The indexer only reads, unlike UnityScript's Array, which also takes assignment.
    /// </summary>
    public class Array
    {
        readonly ArrayList items = new ArrayList();

        public int length { get { return items.Count; } }

        public object this[int index] { get { return items[index]; } }

        public void push(object value)
        {
            items.Add(value);
        }

        public void Push(object value)
        {
            items.Add(value);
        }

        public object Pop()
        {
            var last = items[items.Count - 1];
            items.RemoveAt(items.Count - 1);
            return last;
        }

        public void Clear()
        {
            items.Clear();
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public void Reverse()
        {
            items.Reverse();
        }
    }
}
