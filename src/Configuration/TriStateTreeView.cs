/*
 * A tree with a three-state check box on every node, drawn as the node's image: unchecked,
 * checked, or mixed for a folder whose contents are partly checked. A node's state is its
 * ImageIndex, so a node that was never set shows the tree's ImageIndex 1, unchecked. Clicking
 * the box, SetCheckState or CheckIt sets a node and everything below it, brings its ancestors in
 * line and raises AfterCheck once.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Configuration
{
	public class TriStateTreeView : TreeView
	{
		/// <summary>
		/// Each value is the index of its box in the tree's ImageList.
		/// </summary>
		public enum CheckState
		{
			Checked = 0,
			Unchecked = 1,
			Mixed = 2
		}

		public TriStateTreeView()
		{
			ImageList = new ImageList();
			ImageList.ImageSize = new Size(16, 16);
			foreach (CheckState state in new CheckState[] { CheckState.Checked, CheckState.Unchecked, CheckState.Mixed })
			{
				ImageList.Images.Add(DrawBox(state));
			}
		}

		private static Bitmap DrawBox(CheckState state)
		{
			Bitmap box = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(box))
			{
				g.FillRectangle(Brushes.White, 2, 2, 12, 12);
				g.DrawRectangle(Pens.Black, 2, 2, 12, 12);
				if (state == CheckState.Checked)
				{
					g.DrawLines(new Pen(Color.Black, 2), new Point[] { new Point(4, 8), new Point(7, 11), new Point(12, 4) });
				}
				else if (state == CheckState.Mixed)
				{
					g.FillRectangle(Brushes.DimGray, 5, 5, 7, 7);
				}
			}
			return box;
		}

		public CheckState GetCheckState(TreeNode node)
		{
			return node.ImageIndex < 0 ? CheckState.Unchecked : (CheckState)node.ImageIndex;
		}

		private static void SetImage(TreeNode node, CheckState state)
		{
			node.ImageIndex = (int)state;
			node.SelectedImageIndex = (int)state;
		}

		/// <summary>
		/// Sets the node and all below it, then each ancestor from its children: checked or
		/// unchecked when they all agree, mixed otherwise.
		/// </summary>
		public void SetCheckState(TreeNode node, CheckState state)
		{
			SetSubtree(node, state);
			for (TreeNode parentNode = node.Parent; parentNode != null; parentNode = parentNode.Parent)
			{
				CheckState first = GetCheckState(parentNode.Nodes[0]);
				foreach (TreeNode child in parentNode.Nodes)
				{
					if (GetCheckState(child) != first)
					{
						first = CheckState.Mixed;
					}
				}
				SetImage(parentNode, first);
			}
			OnAfterCheck(new TreeViewEventArgs(node, TreeViewAction.Unknown));
		}

		private static void SetSubtree(TreeNode node, CheckState state)
		{
			SetImage(node, state);
			foreach (TreeNode child in node.Nodes)
			{
				SetSubtree(child, state);
			}
		}

		public void CheckIt(CameraFile file, CheckState state)
		{
			SetCheckState(file.treeNode, state);
		}

		/// <summary>
		/// The CameraFile of every checked node, folders included, in tree order.
		/// </summary>
		public ArrayList GetCheckedNodes()
		{
			ArrayList checkedNodes = new ArrayList();
			AddCheckedNodes(Nodes, checkedNodes);
			return checkedNodes;
		}

		private void AddCheckedNodes(TreeNodeCollection nodes, ArrayList checkedNodes)
		{
			foreach (TreeNode node in nodes)
			{
				if (GetCheckState(node) == CheckState.Checked)
				{
					checkedNodes.Add(node.Tag);
				}
				AddCheckedNodes(node.Nodes, checkedNodes);
			}
		}

		/// <summary>
		/// A node never set has no selected image of its own, which Mono then leaves blank, so
		/// its state is set before it is selected.
		/// </summary>
		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			SetImage(e.Node, GetCheckState(e.Node));
			base.OnBeforeSelect(e);
		}

		/// <summary>
		/// A click on a node's box checks it, or unchecks it when it was checked.
		/// </summary>
		protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
		{
			base.OnNodeMouseClick(e);
			if (e.Button == MouseButtons.Left && HitTest(e.Location).Location == TreeViewHitTestLocations.Image)
			{
				SetCheckState(e.Node, GetCheckState(e.Node) == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked);
			}
		}
	}
}
