/*
 * Tests ArgParser, which is set up with switches, typed values, defaults, multi-value lists, enum
 * values and exclusive groups. Parse fills a dictionary keyed by value name and returns false on
 * bad input, while mistakes made while setting it up throw. Every test body is a static method
 * that InProgram runs in a new application domain, after that domain has first executed a
 * generated empty program. That order matters: the program gives the domain an entry assembly
 * before the parser is created there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using Syrevex.Utilities;
using Xunit;

namespace Syrevex.Tests
{
    public class ArgParserTests
    {
        // ArgParser takes its program name from the entry assembly, which a test host lacks: each test runs in
        // a domain of its own that has first executed an empty program, argtool.exe.
        private static void InProgram(CrossAppDomainDelegate Test)
        {
            // A GUID-named folder per call, so each generated program is written somewhere new;
            // the finally block deletes it.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            // A save-only dynamic assembly whose static Main just returns.
            AssemblyBuilder program = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("argtool"), AssemblyBuilderAccess.Save, dir);
            TypeBuilder type = program.DefineDynamicModule("argtool", "argtool.exe").DefineType("Program");
            MethodBuilder main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(OpCodes.Ret);
            type.CreateType();
            // The entry point and console kind let ExecuteAssembly run the saved exe.
            program.SetEntryPoint(main, PEFileKinds.ConsoleApplication);
            program.Save("argtool.exe");

            // The new domain reuses the current setup information, so it loads the test and
            // library assemblies from the same places.
            AppDomain domain = AppDomain.CreateDomain("argtool", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(dir, "argtool.exe"));
                // Runs only after ExecuteAssembly, so the test sees argtool as its entry assembly.
                domain.DoCallBack(new Runner { Test = Test }.Run);
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(dir, true);
            }
        }

        public enum Quality { Low, High }

        /// <summary>
        /// Builds the shared parser. -v is a flag. -n takes one int with default 3. -f takes a list
        /// of strings. -q takes one Quality with default Low. The Mode group defaults to "batch",
        /// and -i or -b set it to their own value.
        /// </summary>
        private static ArgParser NewParser()
        {
            ArgParser parser = new ArgParser("Runs a job.");
            parser.Add("-v", "Verbose", "talk more");
            parser.Add("-n", "Count", typeof(int), 1, 3, "how many");
            parser.Add("-f", "Files", typeof(string), "input files");
            parser.Add("-q", "Quality", typeof(Quality), 1, Quality.Low, "quality");
            parser.AddGroup("Mode", typeof(string), 0, "batch", "how to run");
            parser.Add("Mode", "-i", "Interactive", "interactive", "ask the user");
            parser.Add("Mode", "-b", "Batch", "batch", "run alone");
            return parser;
        }

        // xunit's assertion exceptions cannot cross domains: their text does.
        [Serializable]
        private class Runner
        {
            /// <summary>
            /// Points at a static test method; the serializable Runner carries it into the other
            /// domain.
            /// </summary>
            public CrossAppDomainDelegate Test;

            public void Run()
            {
                // Any failure is thrown again as a plain Exception holding the full text of the
                // original.
                try { Test(); }
                catch (Exception e) { throw new Exception(e.ToString()); }
            }
        }

        [Fact]
        public void ParsesFlagsValuesListsAndGroups()
        {
            InProgram(ParsesFlagsValuesListsAndGroupsInProgram);
        }

        private static void ParsesFlagsValuesListsAndGroupsInProgram()
        {
            ArgParser parser = NewParser();
            Dictionary<string, object> result;
            // -f collects values until the next switch, and -i sets the group value Mode to
            // "interactive".
            Assert.True(parser.Parse(new[] { "-n", "7", "-f", "a.txt", "b.txt", "-i", "-v", "-q", "High" }, out result));
            Assert.Equal(true, result["Verbose"]);
            Assert.Equal(7, result["Count"]);
            Assert.Equal(new List<object> { "a.txt", "b.txt" }, result["Files"]);
            Assert.Equal(Quality.High, result["Quality"]);
            Assert.Equal("interactive", result["Mode"]);
            // Usage shows each value's type name, so -n appears as "[-n Int32]".
            Assert.Contains("[-n Int32]", parser.Usage);
            Assert.Contains("-f input files", parser.Help);
        }

        [Fact]
        public void DefaultsStandUnlessStrict()
        {
            InProgram(DefaultsStandUnlessStrictInProgram);
        }

        private static void DefaultsStandUnlessStrictInProgram()
        {
            ArgParser parser = NewParser();
            // A second switch may feed an existing value name; only reusing a switch throws, as in
            // the error test.
            parser.Add("--verbose", "Verbose", "talk more");
            Dictionary<string, object> result;
            // With only the program name given, every value takes its default: Verbose false,
            // Count 3, Mode "batch".
            Assert.True(parser.Parse(new[] { "argtool.exe" }, out result));
            Assert.Equal(false, result["Verbose"]);
            Assert.Equal(3, result["Count"]);
            Assert.Equal("batch", result["Mode"]);

            // IgnoreCase lets "-V" match, and Strict leaves out defaults, so the result holds only
            // Verbose.
            parser.IgnoreCase = true;
            parser.Strict = true;
            Assert.True(parser.Parse(new[] { "-V" }, out result));
            Assert.Equal(new Dictionary<string, object> { { "Verbose", true } }, result);
        }

        [Fact]
        public void ErrorsAreReported()
        {
            InProgram(ErrorsAreReportedInProgram);
        }

        private static void ErrorsAreReportedInProgram()
        {
            ArgParser parser = NewParser();
            Dictionary<string, object> result;
            // An unknown switch fails, and the error message includes the parser's description.
            Assert.False(parser.Parse(new[] { "-x" }, out result));
            Assert.Contains("Runs a job.", parser.ErrorMessage);
            // -n takes exactly one value, so a second one fails, as do a non-integer and a name
            // that is not a Quality member.
            Assert.False(parser.Parse(new[] { "-n", "1", "2" }, out result));
            Assert.False(parser.Parse(new[] { "-n", "seven" }, out result));
            Assert.False(parser.Parse(new[] { "-q", "Medium" }, out result));
            // Setup errors throw: a reused switch and an unknown group throw ArgumentException,
            // and an empty switch throws ArgumentNullException.
            Assert.Throws<ArgumentException>(() => parser.Add("-v", "Other", "again"));
            Assert.Throws<ArgumentException>(() => parser.Add("Missing", "-m", "M", null, "no group"));
            Assert.Throws<ArgumentNullException>(() => parser.Add("", "Empty", "none"));
        }
    }
}
