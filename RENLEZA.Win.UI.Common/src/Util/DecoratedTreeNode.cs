using System;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Common.Util
{
    /// <summary>
    /// Extends <see cref="TreeNode"/> to include a generic Item (decoration) property, so that
    /// unbound tree node helpers can add their own properties. For example, you can create a
    /// separator node that you can ignore when reacting to <see cref="TreeView"/> events. 
    /// </summary>
    /// <typeparam name="T">The type of the arbitrary decoration item.</typeparam>
    public class DecoratedTreeNode<T> : TreeNode, ICloneable
    {
        public DecoratedTreeNode()
        {
        }

        public DecoratedTreeNode(string key, string text) : base(text)
        {
            this.Key = key;
        }

        public DecoratedTreeNode(T item)
        {
            this.item = item;
        }

        public DecoratedTreeNode(T item, string key, string text) : base(text)
        {
            this.Key = key;
            this.item = item;
        }

        private T item;

        public string Key { get; set; }

        public T Item
        {
            get { return item; }
            set { item = value; }
        }

        public bool IsSeparator { get; set; }

        public new object Clone()
        {
            var decoratedTreeNode = (DecoratedTreeNode<T>) base.Clone();
            decoratedTreeNode.item = item;
            decoratedTreeNode.Key = Key;
            decoratedTreeNode.IsSeparator = IsSeparator;
            return decoratedTreeNode;
        }
    }
}
