/*
 * Drives LocalCaseManager over a fresh temporary folder. DefaultCaseParser writes case files into
 * it, and the test polls for the CaseAdded and CaseDeleted events that the manager raises as files
 * appear, are rewritten or vanish. A second test checks that a missing or null folder is refused
 * and that the parser returns false for paths under a missing folder. Cases compare by Id, so a
 * case read back from disk equals the one that was written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Syrevex.Utilities;
using Xunit;

namespace Syrevex.Tests
{
    public class LocalCaseManagerTests
    {
        // A case is known by its Id, so a file read again gives the same case.
        public class Case
        {
            public string Id { get; set; }
            /// <summary>
            /// Equality and hash code rest on Id alone, so two Case objects read from the same file
            /// at different times count as one case.
            /// </summary>
            public override bool Equals(object Other) { return Other is Case && ((Case)Other).Id == Id; }
            public override int GetHashCode() { return Id.GetHashCode(); }
        }

        private static void WaitFor(Func<bool> Condition)
        {
            // Polls up to 200 times at 50 ms, about ten seconds in all. It then asserts once more,
            // so a timeout fails with the condition's last value.
            for (int i = 0; i < 200 && !Condition(); i++) Thread.Sleep(50);
            Assert.True(Condition());
        }

        [Fact]
        public void RaisesEventsForNewChangedAndDeletedCaseFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            DefaultCaseParser<Case> parser = new DefaultCaseParser<Case>();
            Assert.True(parser.Write(Path.Combine(dir, "a.case"), new Case { Id = "a" }));
            // c.case holds text that is not a case, so it is not reported until it is rewritten
            // below with a real case.
            File.WriteAllText(Path.Combine(dir, "c.case"), "not a case");
            // d.xml falls outside the *.case filter, so it never shows up as a case.
            parser.Write(Path.Combine(dir, "d.xml"), new Case { Id = "d" });

            LocalCaseManager<Case> manager = new LocalCaseManager<Case> { Filter = "*.case" };
            List<string> added = new List<string>(), deleted = new List<string>();
            // The handlers and the polls both lock the lists, since events may arrive on another
            // thread.
            manager.CaseAdded += (sender, args) => { lock (added) added.Add(args.Case.Id); };
            manager.CaseDeleted += (sender, args) => { lock (deleted) deleted.Add(args.Case.Id); };
            manager.Start(dir);
            try
            {
                // No wait is needed here: the one valid existing file is reported during Start
                // itself, and the unreadable and filtered files are not reported.
                Assert.Equal(new[] { "a" }, added);
                parser.Write(Path.Combine(dir, "b.case"), new Case { Id = "b" });
                WaitFor(() => { lock (added) return added.Contains("b"); });
                // Once the unreadable file is rewritten as a valid case, it is reported as an
                // addition.
                parser.Write(Path.Combine(dir, "c.case"), new Case { Id = "c" });
                WaitFor(() => { lock (added) return added.Contains("c"); });
                File.Delete(Path.Combine(dir, "a.case"));
                WaitFor(() => { lock (deleted) return deleted.Contains("a"); });
                Assert.Equal(new[] { "b", "c" }, manager.Cases.Select(c => c.Id).OrderBy(id => id));
                Assert.Equal(new[] { "a", "b", "c" }, added);
                // A file rewritten as another case replaces the case it held.
                parser.Write(Path.Combine(dir, "b.case"), new Case { Id = "x" });
                WaitFor(() => { lock (added) return added.Contains("x"); });
                Assert.Equal(new[] { "c", "x" }, manager.Cases.Select(c => c.Id).OrderBy(id => id));
                // Rewriting b.case as case x adds a deletion of b after the earlier deletion of a.
                Assert.Equal(new[] { "a", "b" }, deleted);
            }
            finally
            {
                // The manager is stopped before its folder is deleted.
                manager.Stop();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void MissingFoldersAndFilesAreRefused()
        {
            LocalCaseManager<Case> manager = new LocalCaseManager<Case>();
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // A missing folder gives DirectoryNotFoundException and null gives
            // ArgumentNullException. Neither leaves the manager running.
            Assert.Throws<DirectoryNotFoundException>(() => manager.Start(missing));
            Assert.Throws<ArgumentNullException>(() => manager.Start((string)null));
            Assert.False(manager.IsRunning);

            Case read;
            // The parser reports failure by returning false rather than throwing, for both reading
            // and writing under a missing folder.
            Assert.False(new DefaultCaseParser<Case>().Read(Path.Combine(missing, "a.case"), out read));
            Assert.False(new DefaultCaseParser<Case>().Write(Path.Combine(missing, "a.case"), new Case { Id = "a" }));
        }
    }
}
