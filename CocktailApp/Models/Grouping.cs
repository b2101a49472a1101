/*
 * An observable collection with a key, used as one group of items; the key can be set only by a
 * constructor.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace CocktailApp.Models
{
    public class Grouping<K, T> : ObservableCollection<T>
    {
        public Grouping(K key)
        {
            this.Key = key;
        }

        public Grouping(K key, IEnumerable<T> items) : base(items)
        {
            this.Key = key;
        }

        public K Key { get; private set; }
    }
}
