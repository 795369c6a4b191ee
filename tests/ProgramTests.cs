/*
 * Tests the menu program end to end by starting the built Program.dll as a child process and
 * typing scripted lines into it, and tests NodeCollection directly in-process. Each menu test ends
 * its script with "exit" and checks for expected text in the captured output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace Ponzi_scheme.Tests
{
    // Each job is driven through the built program: the lines are typed into its standard input.
    public class MenuTests
    {
        /// <summary>
        /// Joins the lines with newlines and returns everything the program printed, together with
        /// its exit code.
        /// </summary>
        static (string output, int exitCode) Run(params string[] lines)
        {
            var psi = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Program.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
            };
            using var process = Process.Start(psi);
            process.StandardInput.Write(string.Join("\n", lines) + "\n");
            // Closing standard input marks the end of the script, so the program's reads cannot
            // wait forever for more lines.
            process.StandardInput.Close();
            // Output is read to the end before waiting for exit, because a child process blocks
            // once its output buffer is full and nobody is reading it.
            string output = process.StandardOutput.ReadToEnd();
            // The test fails if the program has not exited within 30 seconds.
            Assert.True(process.WaitForExit(30000));
            return (output, process.ExitCode);
        }

        [Fact]
        public void AddTopMember()
        {
            var (output, _) = Run("add", "Alice", "y", "", "exit");
            Assert.Contains("--Alice已加入!--", output);
            Assert.Contains("--老鼠會成員 : Alice--", output);
        }

        [Fact]
        public void AddMemberUnderRecruiter()
        {
            // Bob answers "n" and names Alice as his recruiter. Carol names a recruiter who does
            // not exist, so she must not appear anywhere in the output.
            var (output, _) = Run("add", "Alice", "y", "", "add", "Bob", "n", "Alice", "",
                                  "add", "Carol", "n", "Nobody", "", "exit");
            Assert.Contains("--Bob已加入!--", output);
            Assert.Contains("--沒有叫做Nobody的成員!--", output);
            Assert.Contains("--老鼠會成員 : Alice , Bob--", output);
            Assert.DoesNotContain("Carol", output);
        }

        [Fact]
        public void FindMember()
        {
            var (output, _) = Run("add", "Alice", "y", "", "add", "Bob", "n", "Alice", "", "add", "Carol", "n", "Alice", "",
                                  "find", "Bob", "", "find", "Alice", "", "find", "Zed", "", "exit");
            // Bob has an upper node and no nodes under him, while Alice is a root with two lower
            // nodes.
            Assert.Contains("Upper node : Alice\nNo nodes under this node\n", output);
            Assert.Contains("Root node\nLower nodes : Bob , Carol\n", output);
            Assert.Contains("There is no such node!\n", output);
        }

        [Fact]
        public void WrongInput()
        {
            // An uppercase "Y" is expected to be rejected, so Alice never joins. "list" is
            // expected to be reported as an unknown command.
            var (output, _) = Run("add", "Alice", "Y", "", "list", "", "exit");
            Assert.Contains("--無效的回答--", output);
            Assert.Contains("--查無指令--", output);
            Assert.DoesNotContain("Alice", output);
        }

        [Fact]
        public void ExitEndsWithCodeZero()
        {
            Assert.Equal(0, Run("exit").exitCode);
        }
    }

    public class NodeCollectionTests
    {
        [Fact]
        public void AddLowerWithUnknownRecruiterAddsNothing()
        {
            var nodes = new NodeCollection();
            nodes.AddRoot("Alice");
            nodes.AddLower("Bob", "Nobody");
            Assert.Single(nodes.total_nodes);
            Assert.Empty(nodes.total_nodes[0].Lowers);
        }

        [Fact]
        public void FindNodeGivesFirstOfSharedName()
        {
            var nodes = new NodeCollection();
            nodes.AddRoot("Alice");
            nodes.AddRoot("Alice");
            // Assert.Same compares references, so only the first of the two roots named Alice
            // passes.
            Assert.Same(nodes.total_nodes[0], nodes.FindNode("Alice", nodes.total_nodes));
        }

        [Fact]
        public void DisplayNodesJoinsNames()
        {
            var nodes = new NodeCollection();
            // An empty collection gives an empty string, and names are joined with " , ".
            Assert.Equal("", nodes.DisplayNodes(nodes.total_nodes));
            nodes.AddRoot("A");
            nodes.AddRoot("B");
            nodes.AddRoot("C");
            Assert.Equal("A , B , C", nodes.DisplayNodes(nodes.total_nodes));
        }
    }
}
