/*
 * Runs the pwdGenerator program's non-public static Main through reflection with scripted console
 * input, then checks the captured output. Run swaps Console.In for a reader that throws
 * EndOfStreamException once the script runs out, which ends the menu loop. Run swallows that
 * exception and returns everything printed. Passwords picks the generated strings out of that
 * text. Each test types one menu script and asserts on the screen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]  //the sets are static, so runs must not overlap

namespace pwdGenerator.Tests {
    public class ProgramTests {
        /// <summary>
        /// Hands Main the typed lines one by one and ends the endless menu once they run out.
        /// </summary>
        private class TypedLines : TextReader {
            private readonly Queue<string> lines;
            public TypedLines(string[] lines) { this.lines = new Queue<string>(lines); }
            public override string ReadLine() {
                // Run catches this throw as the normal end of a script. Its catch filter only
                // matches this exception type, so other failures still fail the test.
                if (lines.Count == 0) { throw new EndOfStreamException(); }
                return lines.Dequeue();
            }
        }

        /// <summary>
        /// Runs the program's own Main with the typed lines and returns what it printed.
        /// </summary>
        private static string Run(params string[] lines) {
            MethodInfo main = Assembly.Load("pwdGenerator").GetType("pwdGenerator.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            StringWriter screen = new StringWriter();
            Console.SetIn(new TypedLines(lines));
            Console.SetOut(screen);
            try {
                // Invoke wraps anything Main throws in TargetInvocationException, so the filter
                // below has to inspect InnerException.
                main.Invoke(null, new object[] { new string[0] });
            }
            catch (TargetInvocationException e) when (e.InnerException is EndOfStreamException) {
            }
            finally {
                // Restoring the console in finally keeps later tests and the test runner on the
                // real console even when Main fails.
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
            return screen.ToString();
        }

        private static string[] Passwords(string screen) {
            // TrimEnd strips a trailing carriage return from CRLF output, so "Password: ab12\r"
            // yields "ab12".
            return screen.Split('\n').Select(l => l.TrimEnd('\r'))
                .Where(l => l.StartsWith("Password: ")).Select(l => l.Substring("Password: ".Length)).ToArray();
        }

        [Fact]
        public void EachNumberSwitchesItsSetOnAndOff() {
            string[] labels = { "1 Uppercase Letters", "2 Lowercase Letters", "3 Numbers", "4 Symbols",
                "5 Cyrillic Letters", "6 Georgian Letters", "7 Vietnamese Letters", "8 Special Symbols" };
            string screen = Run("1", "2", "3", "4", "5", "6", "7", "8", "1", "2", "3", "4", "5", "6", "7", "8");
            foreach (string label in labels) {
                int on = screen.IndexOf(label + " = True");
                Assert.True(on >= 0, label);
                // Each number is typed twice, so the search for "= False" starts after the "=
                // True" line.
                Assert.True(screen.IndexOf(label + " = False", on) > on, label);
            }
        }

        [Fact]
        public void SizeSetsTheLengthAndTextLeavesItAsItWas() {
            // The rejected entry "four" must leave the earlier size of 4 in place, so both
            // passwords have length 4.
            string screen = Run("3", "size", "4", "generate", "", "size", "four", "", "generate", "", "3");
            Assert.Contains("the current size is 4", screen);
            Assert.Contains("Not a number", screen);
            Assert.Equal(new[] { 4, 4 }, Passwords(screen).Select(p => p.Length));
        }

        [Fact]
        public void GenerateDrawsOnlyFromTheSetsThatAreOn() {
            // The first generate runs while no set is switched on, so it expects an empty
            // password. Numbers and Georgian are then switched on with size 100.
            string screen = Run("generate", "", "3", "6", "size", "100", "generate", "", "3", "6");
            string[] passwords = Passwords(screen);
            Func<char, bool> georgian = c => c >= 'ა' && c <= 'ჰ';
            Assert.Equal("", passwords[0]);
            Assert.Equal(100, passwords[1].Length);
            Assert.All(passwords[1], c => Assert.True(char.IsAsciiDigit(c) || georgian(c), "unexpected " + c));
            // With 100 characters, each enabled set is required to show up at least once.
            Assert.Contains(passwords[1], char.IsAsciiDigit);
            Assert.Contains(passwords[1], c => georgian(c));
        }

        [Fact]
        public void HelpShowsItsTextAndReturnsToTheMenu() {
            string screen = Run("help", "");
            int help = screen.IndexOf("To enable an alphabet type its cooresponding");
            Assert.True(help >= 0);
            // The menu title printed after the help text shows that control went back to the menu.
            Assert.True(screen.IndexOf("Password Generator", help) > help);
        }

        [Fact]
        public void AnyOtherInputPrintsTheError() {
            Assert.Contains("invlaid imput", Run("hello", ""));
        }
    }
}
