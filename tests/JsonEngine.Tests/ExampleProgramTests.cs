/*
 * Runs the example program's self-check and two of its examples through reflection, then asserts
 * on the text they print. Run swaps Console.Out for a StringWriter around each call and puts it
 * back in a finally block, even when the invoked method throws. Every test reads only the text
 * that Run returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using JsonExamples;
using Xunit;

namespace JsonEngine.Tests
{
    /// <summary>
    /// The example program's parts, reached through their private methods because the menus read
    /// keys from a terminal. Console output is captured, so these tests share one collection.
    /// </summary>
    [Collection("Console")]
    public class ExampleProgramTests
    {
        /// <summary>
        /// GetMethod returns null when no private instance method has this name, so Invoke then
        /// throws. An exception thrown inside the example reaches the test wrapped in a
        /// TargetInvocationException.
        /// </summary>
        private static string Run(object examples, string method, params object[] args)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                examples.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(examples, args);
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Theory]
        [InlineData(typeof(JsonExamplesPart1), 14)]
        [InlineData(typeof(JsonExamplesPart2), 18)]
        public void SelfCheckPassesEveryExample(Type part, int examples)
        {
            string[] lines = Run(Activator.CreateInstance(part), "SanityTest")
                .Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

            // The part must print exactly 14 or 18 lines ending in "Test Passed", so a missing or
            // extra self-check line fails the test. Any line containing "Failed" also fails it.
            Assert.Equal(examples, lines.Count(line => line.EndsWith("Test Passed")));
            Assert.DoesNotContain(lines, line => line.Contains("Failed"));
        }

        [Fact]
        public void ExternalReferenceExampleRunsAgainInTheSameRun()
        {
            JsonExamplesPart2 examples = new JsonExamplesPart2();

            // Both passes use one instance, so the second run must expand the reference as the
            // first did. Splitting on the needle gives one piece more than there are matches, so
            // three "minimum": 200 entries yield four pieces.
            for (int pass = 0; pass < 2; pass++)
            {
                string output = Run(examples, "Example_2_4", true);
                string expanded = output.Substring(output.IndexOf("Expanded Schema"));
                Assert.Equal(3, expanded.Split("\"minimum\": 200").Length - 1);
                Assert.DoesNotContain("$ref", expanded);
            }
        }

        [Fact]
        public void ReferenceExampleShowsItsDescription()
        {
            string output = Run(new JsonExamplesPart2(), "Example_2_1", true);

            Assert.Contains("Description: Demonstrates The following:" + Environment.NewLine + "1: JSON Schema Referencing 1", output);
        }
    }
}
