/*
 * Runs an interactive console loop that lets a user add members to a NodeCollection and look them
 * up by name. Each pass clears the screen, lists every member in insertion order, reads one
 * command and carries it out. Then it waits for Enter before the next pass.
 */
using System;

namespace Ponzi_scheme
{
    class Program
    {
        static void Main(string[] args)
        {
            NodeCollection nodeCollection = new NodeCollection();
            while (true)
            {
                Console.Clear();
                Console.WriteLine("--老鼠會成員 : " + nodeCollection.DisplayNodes(nodeCollection.total_nodes) + "--");
                Console.WriteLine("--輸入指令 \"add\" 增加成員, \"find\" 尋找成員 , \"exit\" 關閉程式--");
                string command = Console.ReadLine();
                // Commands and the y/n answer are compared exactly, so "Add" or " y" falls to the
                // invalid branches.
                if (command == "add")
                {
                    Console.WriteLine("--請輸入名稱--");
                    string name = Console.ReadLine();
                    Console.WriteLine("--成員是否為最上線? 是\"y\" 否\"n\"--");
                    string isRoot = Console.ReadLine();
                   
                    // A root may share its name with an existing node, and no duplicate check is
                    // made.
                    if (isRoot == "y")//沒有上線的人
                    {
                        Console.WriteLine("--" + name + "已加入!--");
                        nodeCollection.AddRoot(name);//直接增加一個root的node
                    }
                    else if (isRoot == "n")//有上線的人
                    {
                        Console.WriteLine("--他的上線是誰?--");
                        string upper_name = Console.ReadLine();
                        // The upper is checked here so a message can be shown, because AddLower
                        // itself drops an unknown upper without saying so.
                        if (nodeCollection.FindNode(upper_name, nodeCollection.total_nodes) != null)
                        {
                            Console.WriteLine("--" + name + "已加入!--");
                            nodeCollection.AddLower(name, upper_name); //增加一個有上線的node
                        }
                        else
                        {
                            Console.WriteLine("--沒有叫做" + upper_name + "的成員!--");
                        }

                    }
                    else
                    {
                        Console.WriteLine("--無效的回答--");
                    }
                }
                else if(command == "find")
                {
                    Console.WriteLine("--請輸入成員名稱--");
                    string nodeName_toFind = Console.ReadLine();
                    nodeCollection.DisplayNodeInformation(nodeName_toFind);
                }
                else if (command == "exit")
                {
                    // This is the only way out of the loop.
                    Environment.Exit(0);
                }
                else
                {
                    Console.WriteLine("--查無指令--");
                }
                // The pause keeps the last message on screen, since the next pass starts with
                // Console.Clear.
                Console.WriteLine("--按ENTER繼續--");
                Console.ReadLine();
            }
        }
    }
}
