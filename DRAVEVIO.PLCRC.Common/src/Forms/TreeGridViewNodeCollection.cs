/*
 * Keeps each child's Parent in step with its membership in the list. Every insert, add or indexed
 * set points the node's Parent at the owning node, and every removal, Clear included, sets it to
 * null. All adds go through Insert and all removals go through RemoveAt, so subclasses that
 * override those methods or the OnNode hooks see every change.
 */
using System;
using System.Collections.Generic;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    public class TreeGridViewNodeCollection : IList<TreeGridViewNode>
    {
        protected readonly TreeGridViewNode Owner = null;
        protected IList<TreeGridViewNode> Collection = null;

        public int Count
        {
            get { return Collection.Count; }
        }

        public bool IsReadOnly
        {
            get { return Collection.IsReadOnly; }
        }

        internal TreeGridViewNodeCollection(TreeGridViewNode parent)
        {
            Collection = new List<TreeGridViewNode>();
            Owner = parent;
        }

        public virtual void Insert(int index, TreeGridViewNode node)
        {
            Collection.Insert(index, node);
            OnNodeInserted(index, node);
        }

        public virtual void Add(TreeGridViewNode node)
        {
            // Appends by inserting at Count, so an overridden Insert also handles adds.
            Insert(Count, node);
        }

        public bool Remove(TreeGridViewNode node)
        {
            var index = IndexOf(node);
            // Returns false when the node is absent; with duplicates, only the first occurrence is
            // removed.
            if (index < 0)
                return false;
            RemoveAt(index);
            return true;
        }

        public virtual TreeGridViewNode Add(String text)
        {
            var node = new TreeGridViewNode(text);
            Add(node);
            return node;
        }

        public virtual void AddRange(System.Collections.IEnumerable collection) 
        {
            // Each element is cast to TreeGridViewNode; a non-node element throws
            // InvalidCastException after the earlier elements were already added.
            foreach (TreeGridViewNode node in collection)
                Add(node);
        }

        public bool Contains(TreeGridViewNode node)
        {
            return Collection.Contains(node);
        }

        public TreeGridViewNode this[int index]
        {
            get { return Collection[index]; }
            set
            {
                // The old node is detached before the new one is attached, so setting the same
                // node back at its index still leaves its Parent set to Owner.
                var old = Collection[index];
                Collection[index] = value;
                OnNodeRemoved(old);
                OnNodeInserted(index, value);
            }
        }

        public int IndexOf(TreeGridViewNode item)
        {
            return Collection.IndexOf(item);
        }

        public virtual void RemoveAt(int index)
        {
            // The node is read before removal so the hook can clear its Parent.
            var node = this[index];
            Collection.RemoveAt(index);
            OnNodeRemoved(node);
        }

        public void Clear()
        {
            // Runs backwards through RemoveAt so the indices stay valid and each node is detached.
            for (int i = Collection.Count - 1; i >= 0; --i)
                RemoveAt(i);
        }

        public void CopyTo(TreeGridViewNode[] array, int arrayIndex)
        {
            Collection.CopyTo(array, arrayIndex);
        }

        protected virtual void OnNodeInserted(int index, TreeGridViewNode node)
        {
            node.Parent = Owner;
        }

        protected virtual void OnNodeRemoved(TreeGridViewNode node)
        {
            node.Parent = null;
        }

        public IEnumerator<TreeGridViewNode> GetEnumerator()
        {
            return Collection.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
