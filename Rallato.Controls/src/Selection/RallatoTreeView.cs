/*
 * Builds a two-level tree from a list of objects. Each item goes under a root named after one
 * property read by reflection, and appears as a leaf labelled by another property, with the item
 * itself in the leaf's Tag. SelectedValue ties the tree to those items by reference: setting it
 * searches the leaves and selects the matching node, while AfterSelect and KeyUp copy the selected
 * node's Tag back into it. An optional sorter with an int Compare method of two same-typed
 * parameters orders leaves as they are inserted. SetDataSource and Refresh both rebuild the nodes
 * through Populate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

namespace Rallato.Controls.Selection
{
    public class RallatoTreeView : TreeView, System.ComponentModel.INotifyPropertyChanged
    {

        private object _selectedValue;

        public new event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public event EventHandler SelectedValueChanged;

        /// <summary>
        /// Matching is by reference, so only the very object stored in a leaf's Tag is found. A
        /// value missing from the tree is stored as null.
        /// </summary>
        public object SelectedValue
        {
            get { return _selectedValue; }
            set
            {
                if (_selectedValue != value)
                {
                    // AfterSelect is detached while SelectedNode is changed here, so those changes
                    // don't run RallatoTreeView_AfterSelect and re-enter this setter. It is
                    // reattached at the end.
                    this.AfterSelect -= new TreeViewEventHandler(this.RallatoTreeView_AfterSelect);
                    this.SelectedNode = null;

                    if (value != null)
                    {
                        // Roots themselves are never compared, since SelectSubNode checks only
                        // nodes below the one it is given. The search stops at the first root
                        // holding a match.
                        foreach (TreeNode root in this.Nodes)
                        {
                            if (SelectSubNode(value, root))
                            {
                                break;
                            }
                        }
                    }

                    // Did our selected node exist in the tree view
                    if (this.SelectedNode == null)
                    {
                        value = null;
                    }

                    // Events fire only when the stored value really changes. For example, with X
                    // stored, setting Y that is not in the tree stores null and notifies; setting
                    // Y again later changes nothing and stays silent.
                    if (_selectedValue != value)
                    {
                        _selectedValue = value;

                        System.ComponentModel.PropertyChangedEventArgs args = new System.ComponentModel.PropertyChangedEventArgs("SelectedValue");
                        // PropertyChanged is raised before SelectedValueChanged.
                        if (PropertyChanged != null) PropertyChanged(this, args);
                        if (SelectedValueChanged != null) SelectedValueChanged(this, args);
                    }

                    this.AfterSelect += new TreeViewEventHandler(this.RallatoTreeView_AfterSelect);
                }
            }
        }

        /// <summary>
        /// Name of the property whose string value names an item's root node.
        /// </summary>
        private string _groupByProperityName;
        /// <summary>
        /// Name of the property whose string value becomes a leaf's text.
        /// </summary>
        private string _displayLeafNode;

        /// <summary>
        /// Null unless SetSorter accepted the object.
        /// </summary>
        private object _sorter = null;
        public RallatoTreeView()
            : base()
        {
            // Keyboard navigation and mouse selection both re-read SelectedNode.Tag. A root node
            // has no Tag, so selecting one sets SelectedValue to null.
            this.KeyUp += new KeyEventHandler(this.RallatoTreeView_KeyUp);

            this.AfterSelect += new TreeViewEventHandler(this.RallatoTreeView_AfterSelect);
        }

        private void RallatoTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.SelectedValue = this.SelectedNode == null ? null : this.SelectedNode.Tag;
        }

        private void RallatoTreeView_KeyUp(object sender, KeyEventArgs e)
        {
            this.SelectedValue = this.SelectedNode == null ? null : this.SelectedNode.Tag;
        }

        /// <summary>
        /// Replaces all nodes with ones built from items. Items must not be null, and an empty list
        /// leaves the tree empty. The sorter and both property names are replaced on every call, so
        /// they also govern later Refresh calls.
        /// </summary>
        public void SetDataSource(List<object> items, string rootNodeNameDisplayMember, string objectNodeDisplayMember, object sorter)
        {
            // Needs to unselect, since we're clearing the tree of all nodes.  This prevents tree from returning
            // with a selected node that doesn't exist anymore.
            this.SelectedNode = null;

            SetSorter(sorter);
            _groupByProperityName = rootNodeNameDisplayMember;
            _displayLeafNode = objectNodeDisplayMember;

            if (this.Nodes != null)
            {
                // Tags of the old nodes are cleared before the nodes are removed, so those nodes
                // no longer refer to the items.
                foreach (TreeNode rootNode in this.Nodes)
                {
                    ClearNodeTags(rootNode);
                }
            }

            this.Nodes.Clear();
            if (items.Count > 0)
            {
                Populate(items);
            }
        }

        /// <summary>
        /// Sorter must contain a single Method Compare which takes two of the same type of object as input
        /// </summary>
        /// <param name="sorter"></param>
        private void SetSorter(object sorter)
        {
            // Reset first, so a rejected sorter leaves leaves in insertion order rather than
            // keeping an earlier sorter.
            _sorter = null;

            if (sorter != null)
            {
                // validate data...
                System.Reflection.MethodInfo compareMethod = sorter.GetType().GetMethod("Compare");
                // For example, a class with int Compare(Foo a, Foo b) is accepted, while
                // Compare(object, string) or a void Compare is ignored.
                if (compareMethod != null && compareMethod.ReturnType == typeof(int))
                {
                    System.Reflection.ParameterInfo[] pinfo = compareMethod.GetParameters();
                    if (pinfo.Length == 2 && pinfo[0].ParameterType == pinfo[1].ParameterType)
                    {
                        _sorter = sorter;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds from items using the current property names and sorter. Roots that were
        /// expanded are expanded again, matched by root text. The previously selected item is
        /// reselected only if the very same object is among the new items.
        /// </summary>
        public void Refresh(List<object> items)
        {
            object select = null;
            List<string> expanded = new List<string>();
            if (this.SelectedNode != null)
            {
                select = this.SelectedNode.Tag;
            }

            foreach (TreeNode root in Nodes)
            {
                if (root.IsExpanded) expanded.Add(root.Text);
            }

            Populate(items);

            foreach (TreeNode root in this.Nodes)
            {
                if (expanded.Contains(root.Text))
                {
                    root.Expand();
                }
                if (select != null)
                {
                    // AfterSelect stays attached here, so a successful reselect already updates
                    // SelectedValue. The assignment after the loop then syncs SelectedValue with
                    // whatever node ends up selected.
                    this.SelectSubNode(select, root);
                }
            }

            this.SelectedValue = this.SelectedNode == null ? null : this.SelectedNode.Tag;
        }

        /// <summary>
        /// Searches depth-first: each child is compared, then its own subtree is searched, before
        /// moving to the next sibling. Returns true after selecting the first node whose Tag is
        /// selectMe itself.
        /// </summary>
        private bool SelectSubNode(object selectMe, TreeNode node)
        {
            bool selected = false;
            foreach (TreeNode subNode in node.Nodes)
            {
                if (subNode.Tag == selectMe)
                {
                    this.SelectedNode = subNode;
                    selected = true;
                    break;
                }
                else
                {
                    selected = SelectSubNode(selectMe, subNode);
                    if (selected)
                    {
                        break;
                    }
                }
            }
            return selected;
        }

        /// <summary>
        /// Roots appear in the order their first item occurs in items. On an exception, layout is
        /// resumed before rethrowing, so the tree may be left partly filled.
        /// </summary>
        private void Populate(List<object> items)
        {
            this.SuspendLayout();
            try
            {
                this.Nodes.Clear();
                foreach (object item in items)
                {
                    this.AddItem(item, false);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error Populating tree : " + e.Message);
                this.ResumeLayout();
                throw e;
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Returns the root whose text equals the item's category string, exactly and
        /// case-sensitively, creating and appending one if none exists. Items in categories Fruit,
        /// Veg, Fruit give two roots. A null category or a failed property read returns null, and
        /// the item is then left out of the tree.
        /// </summary>
        private TreeNode FindGetRoot(object o)
        {
            TreeNode root = null; 
            try
            {
                object category = o.GetType().InvokeMember(_groupByProperityName, BindingFlags.GetProperty, null, o, null);
                if (category != null)
                {
                    string rootText = category.ToString();
                    foreach (TreeNode r in this.Nodes)
                    {
                        if (r.Text == rootText)
                        {
                            root = r;
                        }
                    }
                    if (root == null)
                    {
                        root = new TreeNode();
                        root.Text = rootText;
                        this.Nodes.Add(root);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("[E]Error populating simple tree : " + e.Message);
            }

            return root;
        }

        private void ClearNodeTags(TreeNode node)
        {
            node.Tag = null;
            foreach (TreeNode child in node.Nodes)
            {
                ClearNodeTags(child);
            }
        }

        /// <summary>
        /// An item is left out when it has no root or its leaf property is null. Populate always
        /// passes select as false.
        /// </summary>
        private void AddItem(object item, bool select)
        {
            TreeNode parent = FindGetRoot(item);
            if (parent != null)
            {
                object child = item.GetType().InvokeMember(_displayLeafNode, System.Reflection.BindingFlags.GetProperty, null, item, null);
                if (child != null)
                {
                    TreeNode node = new TreeNode(child.ToString());
                    node.Tag = item;

                    if (this._sorter == null)
                    {
                        parent.Nodes.Add(node);
                    }
                    else if (!AddSortedNode(item, parent, node))
                    {
                        // Reached when the new item sorts after every existing leaf, so the node
                        // is appended at the end.
                        parent.Nodes.Add(node);
                    }
                    if (select)
                    {
                        this.SelectedNode = node;
                    }
                }
            }
        }

        /// <summary>
        /// Vetify that sorter is populated.
        /// </summary>
        /// <param name="addMe"></param>
        /// <param name="root"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool AddSortedNode(object addMe, TreeNode root, TreeNode node)
        {
            // Inserts before the first existing leaf that Compare ranks after the new item, so
            // equal items keep insertion order. With leaves 1 and 3, adding 2 gives Compare(2,1)
            // >= 0, then Compare(2,3) < 0, so 2 is inserted at index 1.
            bool nodeAdded = false;
            foreach (TreeNode n in root.Nodes)
            {
                if (this._sorter != null && GetCompareResult(addMe, n.Tag) < 0)
                {
                    root.Nodes.Insert(root.Nodes.IndexOf(n), node);
                    nodeAdded = true;
                    break;
                }
            }
            return nodeAdded;
        }

        private int GetCompareResult(object compareMe, object ToMe)
        {
            // Looks Compare up by reflection on every call and casts the result to int.
            return (int)_sorter.GetType().GetMethod("Compare").Invoke(_sorter, new object[] { compareMe, ToMe });
        }

        /// <summary>
        /// Removes the first leaf directly under a root whose Tag is this exact object. Deeper
        /// nodes are not searched, and an emptied root stays in the tree.
        /// </summary>
        public void RemoveItem(object item)
        {
            foreach (TreeNode root in Nodes)
            {
                bool found = false;

                foreach(TreeNode child in root.Nodes)
                {
                    if (child.Tag == item)
                    {
                        child.Remove();
                        found = true;
                        break;
                    }
                }

                if(found)
                {
                    break;
                }
            }
        }
    }
}
