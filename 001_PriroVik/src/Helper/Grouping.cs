/*
 * Builds an observable collection tagged with a key and filled from the given items, so it can
 * serve as one keyed group.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace PriroVik.Helper
{
    public class Grouping<K, T> : ObservableCollection<T>
    {
        public K Key { get; set; }

        public Grouping(K key, IEnumerable<T> items)
        {
            Key = key;
            foreach (var item in items)
            {
                // Adding to Items directly fills the collection without raising a change
                // notification per item.
                Items.Add(item);
            }
        }
    }
}
