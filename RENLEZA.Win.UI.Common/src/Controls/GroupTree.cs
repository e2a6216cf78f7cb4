/*
 * Hosts an owner-drawn tree of data point groups in which the user-groups node is kept at index 0,
 * followed by the nodes of a root group, or by the root node itself when it is shown. The
 * populator classes fill in the nodes. Public calls that change nodes are marshalled onto the UI
 * thread through InvokeIfRequired. Callers learn of selection only through SelectedGroupChanged,
 * raised from AfterSelect or raised directly when a hidden root is chosen. Drag handlers draw a
 * drop line on the tree and choose above, below or onto a node by cursor height. Moves go first to
 * an IUserGroupsEditor that a subclass hands over through RunEditorAction, and then to the nodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using RENLEZA.Core.Platform;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Common.Resx;
using RENLEZA.Win.UI.Common.Util;
using Infragistics.Win.UltraWinGrid;

namespace RENLEZA.Win.UI.Common.Controls
{
	/// <summary>
	/// This control provides a hierarchical user interface description for a group tree. The data point groups are stored in the IDataPointTree 
	/// instance.  
	/// </summary>
	/// <remarks>Note that selecting datapoints and activating widgets are "client specific" and outside the scope of this class.</remarks>
	public partial class GroupTree : UserControl
	{
		/// <summary>
		/// Image indices follow the order in which AssignImages adds images: user-groups collapsed
		/// 0, user-groups expanded 1, group collapsed 2, group expanded 3, then the separator
		/// image.
		/// </summary>
		protected const int CollapsedNodeImageIndex = 2;
		protected const int ExpandedNodeImageIndex = 3;
		protected const int MyGroupCollapsedNodeImageIndex = 0;
		protected const int MyGroupExpandedNodeImageIndex = 1;
		/// <summary>
		/// Fractions of a node's height that split it into drop zones: above the first quarter
		/// means "above", below three quarters means "below", and anything in between means "onto".
		/// </summary>
		private const double TopNodeBorderOffset = 0.25;
		private const double BottomNodeBorderOffset = 0.75;
		private const int LineWidth = 2;
		private readonly Color _selectedRowGradientFrom = Color.FromArgb(138, 138, 138);
		private readonly Color _selectedRowGradientTo = Color.Silver;
		/// <summary>
		/// Glyph and image offsets in pixels relative to a node's Bounds, reached through the
		/// virtual properties below so that subclasses can move them.
		/// </summary>
		private const int TreeGlyphLOfset = -58;
		private const int TreeGlyphTOfset = 12;
		private const int TreeGlyphSq = 9;
		private const int TreeTextTOfset = 9;
		private const int TreeImageLOfset = 35;
		/// <summary>
		/// The user-groups node; TryFindNode, the drawing code and the expand handlers compare
		/// against it by reference.
		/// </summary>
		private DecoratedTreeNode<IDataPointGroup> _userGroupNode;
		/// <summary>
		/// The root and whether its node is shown decide whether selecting the root's id raises the
		/// event directly instead of selecting a node.
		/// </summary>
		private IDataPointGroup _rootGroup;
		private bool _showRoot;
		/// <summary>
		/// Set once a drop line has been drawn straight onto the tree, so the next drag step that
		/// needs no line invalidates the tree to erase it.
		/// </summary>
		private bool _repaintNode;
		/// <summary>
		/// Null means no tag filtering; SetRoot, InsertGroup and RefreshGroupRecursively apply it
		/// only when it is set.
		/// </summary>
		private List<string> _tagFilter;
		/// <summary>
		/// Suppresses the warning "CA1501: HierarchyIsToDeep". We are willing to pay the
		/// extra complexity to gain the ability to edit the node images at a later time.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Reviewed.")]
		public GroupTree()
		{
			// -1 until a caller sets the property, so separators get no image index by default.
			SeparatorImageIndex = -1;
			InitializeComponent();
			AssignImages();
			// Keeps nodes in the order they are inserted, which the index-based moves in the drag
			// handlers rely on.
			treeControl.Sorted = false;
		}

		protected virtual int TreeGlyphLeftOfset
		{
			get { return TreeGlyphLOfset; }
		}

		protected virtual int TreeGlyphTopOfset
		{
			get { return TreeGlyphTOfset; }
		}

		protected virtual int TreeGlyphSquare
		{
			get { return TreeGlyphSq; }
		}

		protected virtual int TreeTextTopOfset
		{
			get { return TreeTextTOfset; }
		}
		
		protected virtual int TreeImageLeftOfset
		{
			get { return TreeImageLOfset; }
		}

		protected virtual int LineBetweenWidth
		{
			get { return LineWidth; }
		}

		[Browsable(true)]
		public TreeViewDrawMode TreeNodeDrawMode
		{
			get { return treeControl.DrawMode; }
			set { treeControl.DrawMode = value; }
		}

		[Browsable(true)]
		public bool ShowTreeLines
		{
			get { return treeControl.ShowLines; }
			set { treeControl.ShowLines = value; }
		}

		[Browsable(true)]
		public bool FullRowSelect
		{
			get { return treeControl.FullRowSelect; }
			set { treeControl.FullRowSelect = value; }
		}

		[Browsable(true)]
		public bool AllowDragAndDrop { get; set; }

		/// <summary>
		/// Gets or sets the image index that is used for separator images. This property effects
		/// visual appearence of separators. 
		/// </summary>
		[Browsable(true)]
		public int SeparatorImageIndex { get; set; }

		/// <summary>
		/// The drag events are wired to the inner tree, so drop permission has to reach it as well
		/// as this control.
		/// </summary>
		public override bool AllowDrop
		{
			get { return base.AllowDrop; }
			set
			{
				treeControl.AllowDrop = value;
				base.AllowDrop = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IDataPointGroup UserGroup
		{
			get
			{
				if (_userGroupNode == null)
				{
					return null;
				}
				return _userGroupNode.Item;
			}
		}

		[Browsable(false)]
		public IDataPointGroup CurrentGroup
		{
			get
			{
				// Returns null when nothing is selected, unlike SelectedNode, which casts without
				// checking.
				var node = treeControl.SelectedNode as DecoratedTreeNode<IDataPointGroup>;
				if (node != null)
				{
					return node.Item;
				}
				return null;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<string> TagFilter
		{
			// Write-only; every assignment at once re-runs the filter over all top-level nodes.
			set
			{
				_tagFilter = value;
				FilterTree();
			}
		}
		public event EventHandler<SelectedGroupChangedEventArgs> SelectedGroupChanged;
		public event EventHandler ContextMenuRequested;

		/// <summary>
		/// Raised from a right mouse press after the node under the cursor has been selected, so
		/// handlers see that node as the current group.
		/// </summary>
		public void OnContextMenuRequested(EventArgs e)
		{
			var handler = ContextMenuRequested;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		private static Image GetImage(string imageKey)
		{
			return (Image) Properties.Resources.ResourceManager.GetObject(imageKey);
		}

		/// <summary>
		/// Missing resources are skipped, and the image is returned so the caller can read its
		/// size.
		/// </summary>
		private Image AddImageIfPresent(string imageKey)
		{
			Image image = GetImage(imageKey);
			if (image != null)
			{
				treeControl.ImageList.Images.Add(image);
			}
			return image;
		}

		/// <summary>
		/// Images are appended in the order that the index constants expect. The list size is taken
		/// from the plain group image, when it exists, and otherwise stays 32 by 32.
		/// </summary>
		private void AssignImages()
		{
			var groupImageList = new ImageList
			{
				ImageSize = new Size(32, 32)
			};
			treeControl.ImageList = groupImageList;

			AddImageIfPresent(Properties.Settings.Default.GroupTree_MyGroups_Node);
			AddImageIfPresent(Properties.Settings.Default.GroupTree_MyGroups_ExpandedNode);

			Image image = AddImageIfPresent(Properties.Settings.Default.GroupTree_Node);
			if (image != null)
			{
				groupImageList.ImageSize = image.Size;
			}
			AddImageIfPresent(Properties.Settings.Default.GroupTree_ExpandedNode);

			groupImageList.Images.Add(Properties.Resources.Separator);
		}

		private void OnSelectedGroupChanged(SelectedGroupChangedEventArgs e)
		{
			EventHandler<SelectedGroupChangedEventArgs> handler = SelectedGroupChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Both branches run on the UI thread. A null group detaches and empties the current
		/// user-groups node and takes it out of the tree. Any other group gets a new node at index
		/// 0 keyed by its GroupId, and then its children are filled in by RefreshGroupRecursively.
		/// </summary>
		public void SetUserGroup(IDataPointGroup group)
		{
			InvokeIfRequired(
				() =>
					{
						if (group == null)
						{
							if (_userGroupNode == null)
							{
								// already removed
								return;
							}
							_userGroupNode.Item = null;
							_userGroupNode.Key = null;
							_userGroupNode.Nodes.Clear();

							treeControl.Nodes.Remove(_userGroupNode);
							_userGroupNode = null;
							return;
						}

						_userGroupNode =
								new DecoratedTreeNode<IDataPointGroup>(Strings.MyGroupsName, Strings.MyGroupsName)
								{
									Item = group,
									Key = group.GroupId.ToString(System.Globalization.CultureInfo.InvariantCulture)
								};

						treeControl.Nodes.Insert(0, _userGroupNode);
						// A freshly built node is not expanded, so it starts with the collapsed
						// user-groups image.
						SetImageIndex(_userGroupNode, _userGroupNode.IsExpanded? MyGroupExpandedNodeImageIndex: MyGroupCollapsedNodeImageIndex);
						// Already on the UI thread here, so this runs inline. FindNode locates the
						// new node through the user-groups check at the start of TryFindNode.
						RefreshGroupRecursively(group);
					});
		}

		/// <summary>Removes currently set root group.</summary>
		/// <remarks>No <see cref="SelectedGroupChanged"/> event fires when the root is removed.</remarks>
		public void RemoveRoot()
		{
			SetRoot(null, false);
		}

		public void RemoveUserGroup()
		{
			SetUserGroup(null);
		}
		
		public void SetRoot(IDataPointGroup rootGroup, bool showRoot)
		{
			SetRoot(rootGroup, showRoot, true);
		}

		/// <summary>
		/// Rebuilds everything except the user-groups node, which Clear puts back at index 0. A
		/// null root only forgets the old one, so nothing is selected and no event is raised.
		/// </summary>
		public void SetRoot(IDataPointGroup rootGroup, bool showRoot, bool selectRoot)
		{
			InvokeIfRequired(() =>
			                     {
			                     	Clear();
			                     	if (rootGroup == null)
			                     	{
			                     		_rootGroup = null;
			                     		return;
			                     	}
			                     	_rootGroup = rootGroup;
			                     	_showRoot = showRoot;
			                     	PopulateRootGroup(rootGroup, showRoot);
			                     	if (selectRoot)
			                     	{
			                     		// When the root is hidden, this raises
			                     		// SelectedGroupChanged with the root instead of selecting
			                     		// a node; see SelectNode(int).
			                     		SelectNode(rootGroup.GroupId);
			                     	}
			                     	if (_tagFilter != null)
			                     	{
			                     		FilterTree();
			                     	}
			                     });
		}

		/// <summary>
		/// Adds a top-level node for the group, either before all others including the user-groups
		/// node or after them. It fills the node's children with the user-group populator and
		/// applies the tag filter when one is set. This call does not go through InvokeIfRequired.
		/// </summary>
		public TreeNode InsertGroup(IDataPointGroup group, bool insertAsFirst)
		{
			if (group == null)
			{
				throw new ArgumentNullException("group");
			}
			DecoratedTreeNode<IDataPointGroup> newNode = NodeCreator.CreateNode(group);
			if (insertAsFirst)
			{
				treeControl.Nodes.Insert(0, newNode);
			}
			else
			{
				treeControl.Nodes.Add(newNode);
			}
			PopulateUserGroup(group, newNode);
			if (_tagFilter != null)
			{
				FilterNode(newNode, true);
			}
			return newNode;
		}

		private void PopulateUserGroup(IDataPointGroup group, TreeNode node)
		{
			// A fresh populator is used for each call, carrying the current separator image index
			// and the collapsed group image index.
			new UserGroupTreePopulator(SeparatorImageIndex, CollapsedNodeImageIndex).PopulateTree(group, node.Nodes);
		}

		/// <summary>
		/// Looks up the group's node by GroupId, which throws ArgumentException on the UI thread
		/// when no node matches. It then renames the node and rebuilds its children from the group.
		/// </summary>
		public void RefreshGroupRecursively(IDataPointGroup group)
		{
			if (group == null)
			{
				throw new ArgumentNullException("group");
			}
			InvokeIfRequired(() =>
			                     {
			                     	DecoratedTreeNode<IDataPointGroup> node = FindNode(group.GroupId);
			                     	node.Text = group.GroupName;
			                     	node.Nodes.Clear();
			                     	PopulateUserGroup(group, node);
			                     	if (_tagFilter != null)
			                     	{
			                     		FilterNode(node, true);
			                     	}
			                     });
		}

		public void Clear()
		{
			// An empty tree is left as it is. Otherwise all nodes go and the user-groups node is
			// put back at the top.
			InvokeIfRequired(() =>
			                     {
			                     	if (treeControl.Nodes.Count == 0)
			                     	{
			                     		return;
			                     	}
									treeControl.Nodes.Clear();
									if (_userGroupNode != null)
									{
										treeControl.Nodes.Insert(0,_userGroupNode);
									}
			                     });
		}

		/// <summary>
		/// Subclasses must override this; the base version always throws.
		/// </summary>
		public virtual void CreateNewNode()
		{
			throw new InvalidOperationException("Override missing. Treat it as abstract method.");
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IDataPointGroup SelectedNode
		{
			get
			{
				// Needs a selected node: with no selection the cast yields null and reading Item
				// throws.
				return ((DecoratedTreeNode<IDataPointGroup>)treeControl.SelectedNode).Item;
			}
		}

		/// <summary>
		/// Adds a child with empty text under the selected node, so a node must be selected. Empty
		/// text means GetImageFromList gives it no image when drawn.
		/// </summary>
		public void CreateNewNode(IDataPointGroup group)
		{
			var selectedNode = (DecoratedTreeNode<IDataPointGroup>)treeControl.SelectedNode;
			DecoratedTreeNode<IDataPointGroup> node = new DecoratedTreeNode<IDataPointGroup>(string.Empty, string.Empty);
			node.Item = group;
			
			SetImageIndex(node, CollapsedNodeImageIndex);
			selectedNode.Nodes.Add(node);
		}

		public IDataPointGroup RemoveNode()
		{
			var treeNode = treeControl.SelectedNode as DecoratedTreeNode<IDataPointGroup>; 
			if (treeNode != null)
			{
				return treeNode.Item;
			}
			return null;
		}

		/// <summary>
		/// The new group's id is the string hash of a fresh GUID. With no selected node, this
		/// returns before the editor or the tree is changed.
		/// </summary>
		protected void CreateSeparator(IUserGroupsEditor editor)
		{
			var group = new DataPointGroup
			{GroupId = Guid.NewGuid().ToString().GetHashCode()
			};

			if (treeControl.SelectedNode == null)
			{
				return;
			}
			var parent = (DecoratedTreeNode<IDataPointGroup>) treeControl.SelectedNode;
			// The editor is updated before the node is added, so the model holds the empty group
			// even if adding the node fails.
			editor.AddEmptyGroup(parent.Item, group);

			DecoratedTreeNode<IDataPointGroup> node = new DecoratedTreeNode<IDataPointGroup>
			{Item = group, IsSeparator = true};
			SetImageIndex(node, SeparatorImageIndex);
			parent.Nodes.Add(node);
		}

		/// <summary>
		/// With includeRoot false, the root's children become top-level nodes beside the
		/// user-groups node. Otherwise a root node is added and the children go under it.
		/// </summary>
		private void PopulateRootGroup(IDataPointGroup rootGroup, bool includeRoot)
		{
			if (rootGroup == null)
			{
				throw new ArgumentNullException("rootGroup");
			}
			TreeNodeCollection parent;
			if (!includeRoot)
			{
				parent = treeControl.Nodes;
			}
			else
			{
				var rootNode = NodeCreator.CreateNode(rootGroup);
				treeControl.Nodes.Add(rootNode);
				parent = rootNode.Nodes;
			}

			new GroupTreePopulator(SeparatorImageIndex, CollapsedNodeImageIndex).PopulateTree(rootGroup, parent);
		}
		
		/// <summary>
		/// Like SelectNode(int), but an id with no node clears the selection and returns quietly
		/// instead of throwing.
		/// </summary>
		public void TrySelectNode(int groupId)
		{
			InvokeIfRequired(() =>
			                     {
			                     	if (_rootGroup != null && _rootGroup.GroupId == groupId &&
			                     	    (!_showRoot))
			                     	{
			                     		treeControl.SelectedNode = null;
			                     		OnSelectedGroupChanged(new SelectedGroupChangedEventArgs
			                     		                       {SelectedGroup = _rootGroup});
			                     		return;
			                     	}
			                     	
			                     	treeControl.SelectedNode = null;
			                     	DecoratedTreeNode<IDataPointGroup> node = TryFindNode(groupId);
			                     	if (node == null)
			                     	{
			                     		return;
			                     	}
			                     	SelectNode(node);
			                     });
		}

		/// <summary>
		/// The user-groups node is checked first and then every top-level node depth first, so the
		/// first match in that order wins when ids repeat. A set _userGroupNode must be in the
		/// tree, since its Index picks the starting node.
		/// </summary>
		private DecoratedTreeNode<IDataPointGroup> TryFindNode(int groupId)
		{
			var rootNode = _userGroupNode == null ? null : (DecoratedTreeNode<IDataPointGroup>) treeControl.Nodes[_userGroupNode.Index];
			DecoratedTreeNode<IDataPointGroup> selectedNode = null;
			if (rootNode != null && rootNode.Item.GroupId == groupId)
			{
				return rootNode;
			}
			foreach (DecoratedTreeNode<IDataPointGroup> node in treeControl.Nodes)
			{
				selectedNode = FindGroupById(groupId, node);
				if (selectedNode != null)
				{
					break;
				}
			}
			return selectedNode;
		}

		/// <summary>
		/// Pre-order search: the node itself first, then each child subtree in collection order,
		/// stopping at the first hit.
		/// </summary>
		private static DecoratedTreeNode<IDataPointGroup> FindGroupById(int groupId, DecoratedTreeNode<IDataPointGroup> node)
		{
			if (node.Item.GroupId == groupId)
			{
				return node;
			}
			DecoratedTreeNode<IDataPointGroup> selectedNode = null;
			foreach (DecoratedTreeNode<IDataPointGroup> childNode in node.Nodes)
			{
					selectedNode = FindGroupById(groupId, childNode);
				if (selectedNode != null)
				{
					break;
				}
			}
			return selectedNode;
		}

		public void SelectNode(int groupId)
		{
			// Selecting the id of a hidden root clears the selection and raises
			// SelectedGroupChanged with the root, because no node exists for it.
			InvokeIfRequired(() =>
			                     {
			                     	if (_rootGroup != null && _rootGroup.GroupId == groupId &&
			                     	    (!_showRoot))
			                     	{
			                     		treeControl.SelectedNode = null;
			                     		OnSelectedGroupChanged(new SelectedGroupChangedEventArgs
			                     		                       {SelectedGroup = _rootGroup});
			                     		return;
			                     	}
			                     	
			                     	treeControl.SelectedNode = null;
			                     	// Throws ArgumentException via FindNode when the id is not in
			                     	// the tree.
			                     	DecoratedTreeNode<IDataPointGroup> node = FindNode(groupId);
			                     	SelectNode(node);
			                     });
		}
		
		protected DecoratedTreeNode<IDataPointGroup> FindNode(int groupId)
		{
			DecoratedTreeNode<IDataPointGroup> node = TryFindNode(groupId);
			if (node == null)
			{
				throw new ArgumentException(String.Format("groupId: {0}", groupId), "groupId");
			}
			return node;
		}
		
		private void SelectNode(TreeNode node)
		{
			treeControl.SelectedNode = node;
		}

		/// <summary>
		/// Applies the filter to every top-level node and its subtree.
		/// </summary>
		private void FilterTree()
		{
			foreach (DecoratedTreeNode<IDataPointGroup> node in treeControl.Nodes)
			{
				FilterNode(node, true);
			}
		}

		/// <summary>
		/// Goes further down only through groups for which HasAnyTag reports a match with the
		/// filter. A group without a match ends the walk for its whole subtree.
		/// </summary>
		private void FilterNode(DecoratedTreeNode<IDataPointGroup> treeNode, bool recursive)
		{
			IDataPointGroup group = treeNode.Item;
			if (group.HasAnyTag(_tagFilter))
			{
				if (recursive)
				{
					foreach (DecoratedTreeNode<IDataPointGroup> node in treeNode.Nodes)
					{
						FilterNode(node, true);
					}
				}
			}	
		}
		
		/// <summary>
		/// Sets both indices so a node keeps the same image whether or not it is selected.
		/// </summary>
		private static void SetImageIndex(TreeNode node, int imageIndex)
		{
			node.ImageIndex = imageIndex;
			node.SelectedImageIndex = imageIndex;
		}

		/// <summary>
		/// From another thread, the action is queued with BeginInvoke and the caller returns before
		/// it runs. The disposed check happens only at queue time.
		/// </summary>
		private void InvokeIfRequired(Action action)
		{
			DoIfNotDisposed(() =>
			                    {
			                    	if (InvokeRequired)
			                    	{
			                    		BeginInvoke(action);
			                    	}
			                    	else
			                    	{
			                    		action.Invoke();
			                    	}
			                    });
		}

		private void DoIfNotDisposed(Action action)
		{
			if (IsDisposed)
			{
				return;
			}
			action.Invoke();
		}

		protected bool IsRootGroupUserGroup(DecoratedTreeNode<IDataPointGroup> rootNode)
		{
			return ReferenceEquals(rootNode, _userGroupNode);
		}

		/// <summary>
		/// Top-level nodes, which include the user-groups node and the root or its children, are
		/// never removed here; null is returned for them. Only the tree changes, not any editor.
		/// </summary>
		protected IDataPointGroup RemoveSelectedUserGroup()
		{
			if (!(treeControl.Nodes.Contains(treeControl.SelectedNode)))
			{
				var removedNode = (DecoratedTreeNode<IDataPointGroup>) treeControl.SelectedNode;
				IDataPointGroup removedGroup = removedNode.Item;
				removedNode.Parent.Nodes.Remove(removedNode);
				return removedGroup;
			}
			return null;
		}

		/// <summary>
		/// Swaps the stored image index before expanding, using the user-groups image pair for that
		/// node and the group pair for all others.
		/// </summary>
		private void TreeControlBeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			SetImageIndex(e.Node, ReferenceEquals(e.Node, _userGroupNode)
			                      	? MyGroupExpandedNodeImageIndex
			                      	: ExpandedNodeImageIndex);
		}
		
		private void TreeControlBeforeCollpase(object sender, TreeViewCancelEventArgs e)
		{
			SetImageIndex(e.Node, ReferenceEquals(e.Node, _userGroupNode)
			                      	? MyGroupCollapsedNodeImageIndex
			                      	: CollapsedNodeImageIndex);
		}

		private void TreeControlMouseMove(object sender, MouseEventArgs e)
		{
			// Starts a drag only for a left-button move with dragging enabled and a selected group
			// that lies under the user group. DoDragDrop does not return until the drop ends.
			if (e.Button == MouseButtons.Left && AllowDragAndDrop && treeControl.SelectedNode != null && SelectedNode.IsChildOf(UserGroup))
			{
				treeControl.DoDragDrop(treeControl.SelectedNode, DragDropEffects.All);
			}
		}

		/// <summary>
		/// Reorders among siblings: the editor is told first, then the dragged node is taken out
		/// and inserted at nodeNewIndex in the target's parent, and then it is reselected, which
		/// raises SelectedGroupChanged. Dropping on itself or on a top-level node, which has no
		/// parent, does nothing.
		/// </summary>
		private void MoveNodeToIndex(DecoratedTreeNode<IDataPointGroup> node,
									 DecoratedTreeNode<IDataPointGroup> dragData, IUserGroupsEditor editor, int nodeNewIndex)
		{
			if (ReferenceEquals(dragData, node) || node.Parent == null)
			{
				return;
			}

			editor.MoveGroupNext(node.Item, dragData.Item);

			// Clearing the selection first means the removal below does not act on a selected
			// node. The reselect afterwards is reported as a new selection.
			treeControl.SelectedNode = null;
			dragData.Parent.Nodes.Remove(dragData);
			node.Parent.Nodes.Insert(nodeNewIndex, dragData);
			treeControl.SelectedNode = dragData;
			treeControl.Invalidate();
		}
		
		private void TreeControlMouseDown(object sender, MouseEventArgs e)
		{
			// Any button selects the node under the cursor, so a right click acts on that node. A
			// click on empty space keeps the current selection.
			TreeNode nodeAtPoint = treeControl.GetNodeAt(e.Location);
			if (nodeAtPoint != null)
			{
				treeControl.SelectedNode = nodeAtPoint;
			}

			if (e.Button == MouseButtons.Right)
			{
				OnContextMenuRequested(e);
			}
		}
		
		private void TreeControlAfterSelect(object sender, TreeViewEventArgs e)
		{
			// Every node in the tree is a DecoratedTreeNode, so the cast holds and the event
			// carries that node's group.
			OnSelectedGroupChanged(new SelectedGroupChangedEventArgs
			                       {SelectedGroup = ((DecoratedTreeNode<IDataPointGroup>)e.Node).Item});
		}

		private void TreeControlDragLeave(object sender, EventArgs e)
		{
			// Redraws to erase any drop line left after the cursor leaves the tree.
			Refresh();
		}
		
		private void TreeControlDrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			// The designer sets OwnerDrawAll, so visible nodes are painted entirely here in this
			// order: selection bar, text, expand glyph, image. Hidden nodes with text fall back to
			// default drawing.
			if (e.Node.IsVisible)
			{
				Graphics graphics = e.Graphics;
				if (e.Node.IsSelected)
				{
					DrawSelectionBar(e.Bounds, graphics);
				}
				DrawText(e.Node, e.Graphics);
				DrawGlyph(e.Node, graphics);
				DrawNodeImage(e.Node, graphics);
			}
			else
			{
				if (!String.IsNullOrEmpty(e.Node.Text))
				{
					e.DrawDefault = true;
				}
			}
		}

		private void DrawNodeImage(TreeNode treeNode, Graphics graphics)
		{
			Image image = GetImageFromList(treeNode);
			if (image != null)
			{
				graphics.DrawImage(image, GetImageBounds(treeNode.Bounds));
			}
		}

		private void DrawGlyph(TreeNode treeNode, Graphics graphics)
		{
			// Only nodes with children get a glyph, and the user-groups node never does. The
			// visual-style glyph is used when the theme defines both open and closed glyphs, and
			// bundled images are used otherwise.
			if (!ReferenceEquals(treeNode, _userGroupNode) && treeNode.Nodes.Count > 0)
			{
				if (VisualStyleRenderer.IsSupported &&
				    VisualStyleRenderer.IsElementDefined(VisualStyleElement.TreeView.Glyph.Closed) &&
				    VisualStyleRenderer.IsElementDefined(VisualStyleElement.TreeView.Glyph.Opened))
				{
					DrawGlyphFromVisualStyle(treeNode, graphics);
				}
				else
				{
					DrawGlyphFromImage(treeNode, graphics);
				}
			}
		}

		private void DrawGlyphFromImage(TreeNode treeNode, Graphics graphics)
		{
			Rectangle glyphRectangle = CreateGlyphRectangle(treeNode);
			graphics.DrawImage(treeNode.IsExpanded 
			                   	? Properties.Resources.ExpandedNose 
			                   	: Properties.Resources.CollapsedNose, glyphRectangle);
		}

		/// <summary>
		/// The glyph sits to the left of the text. For Bounds at X=100, Y=40 and the default
		/// offsets, it covers a 9 by 9 square at (42, 52).
		/// </summary>
		private Rectangle CreateGlyphRectangle(TreeNode treeNode)
		{
			Rectangle nodeRectangle = treeNode.Bounds;
			return new Rectangle(nodeRectangle.X + TreeGlyphLeftOfset,
			                     treeNode.Bounds.Y + TreeGlyphTopOfset,
			                     TreeGlyphSquare,
			                     TreeGlyphSquare);
		}


		private void DrawGlyphFromVisualStyle(TreeNode treeNode, Graphics graphics)
		{
			VisualStyleElement element = treeNode.IsExpanded
			                             	? VisualStyleElement.TreeView.Glyph.Opened
			                             	: VisualStyleElement.TreeView.Glyph.Closed;
			var renderer = new VisualStyleRenderer(element);
			Rectangle glyphRectangle = CreateGlyphRectangle(treeNode);
			renderer.DrawBackground(graphics, glyphRectangle);
		}
		
		private void DrawText(TreeNode treeNode, Graphics graphics)
		{
			// White text on the dark gradient of a selected row, black elsewhere.
			Color textColor = treeNode.IsSelected ? Color.White : Color.Black;
			TextRenderer.DrawText(graphics, treeNode.Text, Font,
			                      CreateRectangle(treeNode), textColor, Color.Empty, TextFormatFlags.Default);
		}

		private  void DrawSelectionBar(Rectangle rectangle, Graphics graphics)
		{
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			using (var brush = new LinearGradientBrush(rectangle, _selectedRowGradientFrom, _selectedRowGradientTo,
			                                           LinearGradientMode.Vertical))
			{
				graphics.FillRectangle(brush, (rectangle));
			}
		}
		
		/// <summary>
		/// Sets the drag effect for each cursor position. Group moves and separators get a drop
		/// line and Move. Data point drops onto a permitted group get Copy. Everything else gets
		/// None. A cursor over no node leaves the effect as it was.
		/// </summary>
		protected void TreeControlDragOver(object sender, DragEventArgs e)
		{
			if (!AllowDragAndDrop)
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			var treeView = (TreeView) sender;
			Point targetPoint = treeView.PointToClient(new Point(e.X, e.Y));
			var nodeAtPoint = treeView.GetNodeAt(targetPoint) as DecoratedTreeNode<IDataPointGroup>;
			if (nodeAtPoint == null)
			{
				return;
			}
			var source = e.Data.GetData(typeof (DecoratedTreeNode<IDataPointGroup>)) as DecoratedTreeNode<IDataPointGroup>;

			// A data point drag carries string data instead of a tree node, so the source is null
			// and only the path is set.
			string path = e.Data.GetData(typeof (string)) as string;

			// Hovering over the dragged node itself is refused, and a drop line left from an
			// earlier step is erased once.
			if (ReferenceEquals(nodeAtPoint, source))
			{
				e.Effect = DragDropEffects.None;
				if (_repaintNode)
				{
					treeControl.Invalidate();
					_repaintNode = false;
				}
				return;
			}

			if (CanBeParent(source, nodeAtPoint.Item) || IsSeparator(source))
			{
				e.Effect = DrawLineBetweenNodes(nodeAtPoint, targetPoint);
			}
			else if (CanBeParentForDataPoint(nodeAtPoint, path))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Places the image left of the text by the image offset, at the image list size. For
		/// Bounds X=100 and the default offset of 35, the image starts at X=65.
		/// </summary>
		private Rectangle GetImageBounds(Rectangle rectangle)
		{
			var point = new Point(rectangle.X - TreeImageLeftOfset, rectangle.Y);
			return new Rectangle(point, treeControl.ImageList.ImageSize);
		}

		/// <summary>
		/// Nodes with empty text, such as separators, get no image. The rest pick the expanded or
		/// collapsed image by state and use the user-groups pair for that one node.
		/// </summary>
		private Image GetImageFromList(TreeNode treeNode)
		{
			if (String.IsNullOrEmpty(treeNode.Text))
			{
				return null;
			}
			if (treeNode.IsExpanded)
			{
				return ReferenceEquals(treeNode, _userGroupNode)
				       	? treeControl.ImageList.Images[MyGroupExpandedNodeImageIndex]
				       	: treeControl.ImageList.Images[ExpandedNodeImageIndex];
			}
			return ReferenceEquals(treeNode, _userGroupNode)
			       	? treeControl.ImageList.Images[MyGroupCollapsedNodeImageIndex]
			       	: treeControl.ImageList.Images[CollapsedNodeImageIndex];
		}
		
		
		/// <summary>
		/// Text starts 9 pixels below the node's top and runs to the full control width. A node at
		/// Y=40 and 50 pixels high gets a text box from Y=49 that is 41 pixels high.
		/// </summary>
		private Rectangle CreateRectangle(TreeNode treeNode)
		{
			Rectangle treeNodeRectangle = treeNode.Bounds;
			return new Rectangle(treeNodeRectangle.X,
			                     treeNode.Bounds.Y + TreeTextTopOfset,
			                     treeControl.Width, treeNode.Bounds.Height - TreeTextTopOfset);
		}

		protected virtual bool IsGroupDropTarget(IDataPointGroup group)
		{
			return true;
		}

		/// <summary>
		/// Draws a line only in the above or below zone and returns Move there. Over the middle it
		/// erases any earlier line. Any node that is not a separator also yields Move, so None is
		/// left only for the middle of a separator.
		/// </summary>
		private DragDropEffects DrawLineBetweenNodes(DecoratedTreeNode<IDataPointGroup> nodeAtPoint, Point cursorPos)
		{
			DragDropEffects effect = DragDropEffects.None;
			DropLinePositionEnum operationType = GetOperationType(nodeAtPoint, cursorPos);
			if (operationType == DropLinePositionEnum.AboveNode || operationType == DropLinePositionEnum.BelowNode)
			{
				Point[] points = CountPointsForLineNode(nodeAtPoint, operationType);
				DrawLine(points);
				_repaintNode = true;
				effect = DragDropEffects.Move;
			}
			else if (_repaintNode)
			{
				treeControl.Invalidate();
				_repaintNode = false;
			}

			if (!IsSeparator(nodeAtPoint))
			{
				effect = DragDropEffects.Move;
			}
			return effect;
		}

		private void DrawLine(Point[] points)
		{
			if (points == null)
			{
				return;
			}
			// The line is drawn directly on the tree's surface instead of in a paint handler,
			// which is why a later invalidate is needed to remove it.
			using (Graphics g = treeControl.CreateGraphics())
			{
				using (var pen = new Pen(Brushes.Black, LineBetweenWidth))
				{
					g.DrawLine(pen, points[0], points[1]);
				}
			}
		}

		/// <summary>
		/// The line starts one image width left of the node's text and runs to the control's right
		/// edge, at the node's top edge for "above" or its bottom edge for "below".
		/// </summary>
		private Point[] CountPointsForLineNode(TreeNode nodeAtPoint, DropLinePositionEnum dropLineType)
		{
			var points = new Point[2];
			int imageWidth = treeControl.ImageList.ImageSize.Width;
			if (dropLineType == DropLinePositionEnum.BelowNode)
			{
				int pointY = nodeAtPoint.Bounds.Y + nodeAtPoint.Bounds.Height;
				points[0] = new Point(nodeAtPoint.Bounds.X - imageWidth, pointY);
				points[1] = new Point(treeControl.Width, pointY);
				return points;
			}
			points[0] = new Point(nodeAtPoint.Bounds.X - imageWidth, nodeAtPoint.Bounds.Y);
			points[1] = new Point(treeControl.Width, nodeAtPoint.Bounds.Y);
			return points;
		}
		
		/// <summary>
		/// For Bounds Y=100 and Height=40 the limits are 110 and 130: a cursor at Y=105 is above,
		/// Y=135 is below, and Y=120 is on the node.
		/// </summary>
		protected static DropLinePositionEnum GetOperationType(DecoratedTreeNode<IDataPointGroup> node, Point cursorPos)
		{
			Rectangle rect = node.Bounds;
			double topOffset = rect.Height*TopNodeBorderOffset + rect.Y;
			double bottomOffset = rect.Height*BottomNodeBorderOffset + rect.Y;
			if (cursorPos.Y < topOffset)
			{
				return DropLinePositionEnum.AboveNode;
			}
			if (cursorPos.Y > bottomOffset)
			{
				return DropLinePositionEnum.BelowNode;
			}
			return DropLinePositionEnum.OnNode;
		}

		/// <summary>
		/// The user-groups node itself never takes data points. For other nodes, a subclass gets a
		/// predicate that requires the editor to treat the target as a user group and that also
		/// calls the subclass's own check.
		/// </summary>
		private bool CanBeParentForDataPoint(DecoratedTreeNode<IDataPointGroup> nodeAtPoint, object dragData)
		{
			if (nodeAtPoint == null || dragData is IDataPoint && !nodeAtPoint.IsSeparator)
			{
				return false;
			}

			if (ReferenceEquals(nodeAtPoint.Item, UserGroup))
			{
				return false;
			}

			Func<IUserGroupsEditor, Func<bool>, bool> func = (editor, action) =>
			                                                 editor.IsUserGroup(nodeAtPoint.Item) && action();

			return CanBeParentForDataPoint(func);
		}

		/// <summary>
		/// Override hook; the base class returns false, so data point drops are refused unless a
		/// subclass allows them.
		/// </summary>
		protected virtual bool CanBeParentForDataPoint(Func<IUserGroupsEditor, Func<bool>, bool> func)
		{
			return false;
		}

		/// <summary>
		/// A dragged separator cannot become a parent, and neither can a group that lies inside the
		/// dragged group's own subtree. Otherwise, including when the dragged data is not a node,
		/// the answer comes from the IsUserGroup hook.
		/// </summary>
		private bool CanBeParent(DecoratedTreeNode<IDataPointGroup> groupItem, IDataPointGroup nodeAtPoint)
		{
			if (nodeAtPoint == null)
			{
				return false;
			}
			if (groupItem != null)
			{
				if (nodeAtPoint.IsChildOf(groupItem.Item) || groupItem.IsSeparator)
				{
					return false;
				}
			}
			return IsUserGroup(editor => editor.IsUserGroup(nodeAtPoint));
		}

		/// <summary>
		/// Override hook; the base class returns false, so group moves are refused unless a
		/// subclass supplies the editor check.
		/// </summary>
		protected virtual bool IsUserGroup(Func<IUserGroupsEditor, bool> func)
		{
			return false;
		}

		/// <summary>
		/// Refresh erases the drop line before anything changes. Without a node in the data, an
		/// UltraGridRow dropped on a group that is not a separator goes to AddDataPoint. A node
		/// drop uses the same height zones as the drag-over step: the middle zone reparents and the
		/// edge zones reorder, each through RunEditorAction.
		/// </summary>
		protected virtual void TreeControlDragDrop(object sender, DragEventArgs e)
		{
			var treeView = (TreeView) sender;
			Point targetPoint = treeView.PointToClient(new Point(e.X, e.Y));
			TreeNode nodeAtPoint = treeView.GetNodeAt(targetPoint);
			if (nodeAtPoint == null)
			{
				return;
			}
			var dragData = e.Data.GetData(typeof (DecoratedTreeNode<IDataPointGroup>)) as DecoratedTreeNode<IDataPointGroup>;
			var node = (DecoratedTreeNode<IDataPointGroup>) nodeAtPoint;
			IDataPointGroup groupItem = node.Item;
			Refresh();
			if (dragData == null)
			{
				var dataPointRow = e.Data.GetData(typeof (UltraGridRow)) ?? e.Data.GetData(typeof (DataGridViewRow));
				if ((dataPointRow != null) && !node.IsSeparator)
				{
					AddDataPoint(groupItem);
				}
			}
			else
			{
				switch (GetOperationType(node, targetPoint))
				{
						case DropLinePositionEnum.OnNode:
							Action<IUserGroupsEditor> action =
								editor => ChangeParent(node, dragData, editor, 0);
							RunEditorAction(action);
							break;
						case DropLinePositionEnum.BelowNode:
							// Accounts for the dragged node being taken out first. With target
							// index 2, a dragged node at index 5 lands at 3; one at index 0 is
							// inserted at 2, which after the removal is directly after the target.
							int nodeNewIndexBelow = dragData.Index > node.Index
							                   	? node.Index + 1
							                   	: node.Index;
							action = editor => MoveNodeToIndex(node, dragData, editor, nodeNewIndexBelow);
							RunEditorAction(action);
							break;
						case DropLinePositionEnum.AboveNode:
							{
							action = editor => MoveNodeToIndex(node, dragData, editor, node.Index);
							RunEditorAction(action);
							break;
							}
						default:
							break;
				}
			}
		}

		protected virtual void AddDataPoint(IDataPointGroup targetGroup)
		{
		}

		/// <summary>
		/// The editor gets destinationIndex, but the tree inserts at 0 when the group was a sibling
		/// of the target, and at the old parent's own index otherwise. The target is then expanded,
		/// the moved group reselected, and keys are recomputed for the whole moved subtree.
		/// </summary>
		protected void ChangeParent(DecoratedTreeNode<IDataPointGroup> targetParent, DecoratedTreeNode<IDataPointGroup> group,
									IUserGroupsEditor editor, int destinationIndex)
		{
			editor.MoveGroup(targetParent.Item, group.Item, destinationIndex);
			TreeNode oldParent = group.Parent;
			treeControl.SelectedNode = null;
			oldParent.Nodes.Remove(group);
			targetParent.Nodes.Insert(ReferenceEquals(oldParent, targetParent.Parent) ? 0 : oldParent.Index, group);
			targetParent.Expand();
			treeControl.SelectedNode = group;
			group.Key = group.Item.GroupId.ToString(System.Globalization.CultureInfo.InvariantCulture);
			ChangeKeysForSubNodes(group);
		}

		/// <summary>
		/// Resets each descendant's Key to its GroupId in invariant culture, depth first.
		/// </summary>
		private static void ChangeKeysForSubNodes(DecoratedTreeNode<IDataPointGroup> group)
		{
			foreach (DecoratedTreeNode<IDataPointGroup> child in group.Nodes)
			{
				child.Key = child.Item.GroupId.ToString(System.Globalization.CultureInfo.InvariantCulture);
				ChangeKeysForSubNodes(child);
			}
		}

		/// <summary>
		/// Override hook that gives drop actions an editor; the base class does nothing, so drops
		/// change neither the editor nor the tree.
		/// </summary>
		protected virtual void RunEditorAction(Action<IUserGroupsEditor> action)
		{
		}

		private static bool IsSeparator(DecoratedTreeNode<IDataPointGroup> groupItem)
		{
			return groupItem != null && groupItem.IsSeparator;
		}

		/// <summary>
		/// These four methods forward keyboard-style navigation to the inner MovingTreeView.
		/// </summary>
		public void MoveNext()
		{
			treeControl.MoveNext();
		}
		public void MoveDown()
		{
			treeControl.MoveDown();
		}
		public void MovePrevious()
		{
			treeControl.MovePrevious();
		}
		public void MoveUp()
		{
			treeControl.MoveUp();
		}
	}
}
