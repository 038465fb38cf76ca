using System;
using System.IO;
using System.Windows.Forms;

namespace ClassLibrary
{
	internal class FileExplorer
	{
		/// <summary>
		/// Walks every subfolder recursively up front, so a large tree is read in full before the
		/// nodes are shown.
		/// </summary>
		private void GetDirectories(DirectoryInfo[] subDirs, TreeNode nodeToAddTo)
		{
			TreeNode aNode;
			DirectoryInfo[] subSubDirs;
			foreach (DirectoryInfo subDir in subDirs)
			{
				aNode = new TreeNode(subDir.Name, 0, 0);
				aNode.Tag = subDir;
				aNode.ImageKey = "folder";
				try
				{
					subSubDirs = subDir.GetDirectories();
				}
				catch (UnauthorizedAccessException)
				{
					subSubDirs = new DirectoryInfo[0];
				}
				if (subSubDirs.Length != 0)
				{
					GetDirectories(subSubDirs, aNode);
				}
				nodeToAddTo.Nodes.Add(aNode);
			}
		}

		private void GetDiscInfo(TreeView treeDirectory)
		{
			foreach (String name in Directory.GetLogicalDrives())
			{
				// Drive nodes get no children here.
				TreeNode driveNode = new TreeNode(name);
				treeDirectory.Nodes.Add(driveNode);
			}
		}

	}
}
