/*
 * Keeps a named tree of members in memory and prints it to the console. A NodeCollection holds
 * every node in one flat list in insertion order, while each Node also links to its upper node and
 * to its direct lowers. Adding a lower looks up the upper by name, and the Node constructor then
 * hooks the new node into that upper's Lowers. Lookups by name return the first match, so when
 * names repeat the earliest node is the one found.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ponzi_scheme
{
    public class Node
    {
        public string node_name; //名稱
        public Node upper;
        public List<Node> Lowers = new List<Node>();
        /// <summary>
        /// When root is false, _upper must be non-null because it is dereferenced at once. Root
        /// nodes keep upper null, which DisplayNodeInformation reads as "Root node".
        /// </summary>
        public Node(string _name, bool root, Node _upper)
        {
            node_name = _name;

            if(root == false)
            {
                upper = _upper;
                upper.Lowers.Add(this);//upper的Lowers增加新的node
            }
        }
    }
    public class NodeCollection
    {
        public List<Node> total_nodes = new List<Node>();
        public void AddRoot(string name)//沒有上級
        {
            total_nodes.Add(new Node(name, true, null));
        }
        /// <summary>
        /// If upper_name matches no node, nothing is added and nothing is reported.
        /// </summary>
        public void AddLower(string name , string upper_name)
        {
            if (FindNode(upper_name, total_nodes) == null) //找不到上線的話
            { return; }

            total_nodes.Add(new Node(name, false, FindNode(upper_name, total_nodes)));
        }
        /// <summary>
        /// Returns the first node in enumeration order whose name matches exactly (case-sensitive),
        /// or null when none does.
        /// </summary>
        public Node FindNode(string name, IEnumerable<Node> nodes)
        {
            List<Node> nodesToFind = nodes.Where(n => n.node_name == name).ToList();
            if (nodesToFind.Count != 0)
            {
                return nodesToFind[0];
            }
            return null;
        }
        public void DisplayNodeInformation(string name)
        {
            Node nodeToFind = FindNode(name,total_nodes);
            if (nodeToFind != null)
            {
                string display = "";
                // Only direct lowers are listed, not lowers of lowers.
                if (nodeToFind.upper != null)
                {
                    display += "Upper node : " + nodeToFind.upper.node_name + "\n";
                }
                else { display += "Root node\n"; }

                if (nodeToFind.Lowers.Count == 0)
                {
                    display += "No nodes under this node";
                }
                else
                {
                    display += "Lower nodes : " + DisplayNodes(nodeToFind.Lowers);
                }
                Console.WriteLine(display);
            }
            else
                Console.WriteLine("There is no such node!");
        }
        /// <summary>
        /// Joins names with " , " and adds no separator after the last one. For A, B, C this gives
        /// "A , B , C", and an empty list gives "".
        /// </summary>
        public string DisplayNodes(List<Node> nodes)
        {
            string nodeName = "";
            for (int i = 0; i < nodes.Count; i++)
            {
                nodeName += nodes[i].node_name + (i == nodes.Count - 1 ? "" : " , ");
            }
            return nodeName;
        }
    }
}
