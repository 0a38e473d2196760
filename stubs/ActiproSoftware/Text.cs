// Stand-in for the text, parsing and Python language parts of the Actipro SyntaxEditor library:
// only what CommonResources' ScriptingEditor and ScriptingManager use. A language is a name
// with its line-comment delimiter; no parser runs, so documents carry no parse data.
using System;
using System.Collections.Generic;

namespace ActiproSoftware.Text
{
    public interface ISyntaxLanguage
    {
        string Key { get; }
        /// <summary>Prefix of a line comment, or null when the language has none.</summary>
        string LineCommentDelimiter { get; }
    }

    public struct TextPosition
    {
        public TextPosition(int line, int character) { Line = line; Character = character; }
        public int Line { get; }
        public int Character { get; }
    }

    public struct TextPositionRange
    {
        public TextPositionRange(TextPosition start, TextPosition end) { StartPosition = start; EndPosition = end; }
        public TextPosition StartPosition { get; }
        public TextPosition EndPosition { get; }
    }

    public class TextSnapshotChangedEventArgs : EventArgs
    {
        public TextSnapshotChangedEventArgs(string oldText, string newText) { OldText = oldText; NewText = newText; }
        public string OldText { get; }
        public string NewText { get; }
    }
}

namespace ActiproSoftware.Text.Implementation
{
    public class SyntaxLanguage : ISyntaxLanguage
    {
        public static readonly ISyntaxLanguage PlainText = new SyntaxLanguage("PlainText", null);

        public SyntaxLanguage(string key, string lineCommentDelimiter) { Key = key; LineCommentDelimiter = lineCommentDelimiter; }
        public string Key { get; }
        public string LineCommentDelimiter { get; }
    }
}

namespace ActiproSoftware.Text.Parsing
{
    public interface IParseData { }

    public interface IParseError
    {
        string Description { get; }
        TextPositionRange PositionRange { get; }
    }

    public interface IParseRequestDispatcher : IDisposable { }

    public interface IPackageRepository
    {
        string Path { get; }
    }

    public static class AmbientParseRequestDispatcherProvider
    {
        public static IParseRequestDispatcher Dispatcher { get; set; }
    }

    public static class AmbientPackageRepositoryProvider
    {
        public static IPackageRepository Repository { get; set; }
    }
}

namespace ActiproSoftware.Text.Parsing.LLParser
{
    public interface ILLParseData : IParseData
    {
        IEnumerable<IParseError> Errors { get; }
    }
}

namespace ActiproSoftware.Text.Parsing.Implementation
{
    /// <summary>Holds the dispatcher slot; no parse requests are made without a parser.</summary>
    public class ThreadedParseRequestDispatcher : IParseRequestDispatcher
    {
        /// <summary>
        /// Dispose only sets this flag and no worker thread is started or stopped, unlike the real
        /// threaded dispatcher.
        /// </summary>
        public bool IsDisposed { get; private set; }
        public void Dispose() { IsDisposed = true; }
    }

    /// <summary>The folder where the library would cache its packages.</summary>
    public class FileBasedPackageRepository : IPackageRepository
    {
        /// <summary>
        /// The path is only kept and nothing is read from or written to the folder here, unlike the
        /// real repository, which caches package data there.
        /// </summary>
        public FileBasedPackageRepository(string path) { Path = path; }
        public string Path { get; }
    }
}

namespace ActiproSoftware.Text.Languages.Python
{
    using ActiproSoftware.Text.Languages.Python.Implementation;
    using ActiproSoftware.Text.Languages.Python.Reflection;

    public enum PythonVersion { Version2, Version3 }

    public static class SyntaxLanguageExtensions
    {
        /// <summary>The Python project of a Python language, else null.</summary>
        public static IProject GetProject(this ISyntaxLanguage language)
        {
            PythonSyntaxLanguage python = language as PythonSyntaxLanguage;
            return python != null ? python.Project : null;
        }
    }
}

namespace ActiproSoftware.Text.Languages.Python.Reflection
{
    public interface ITypeReference { }
    public interface IReflectionDefinition { }
    public interface IFunctionDefinition : IReflectionDefinition { }

    public interface IResolver
    {
        Func<IReflectionDefinition, ITypeReference> UnknownReturnTypeReferenceCallback { get; set; }
        int MaximumImportRecursionLevel { get; set; }
    }

    public interface IProject
    {
        IList<string> SearchPaths { get; }
        IResolver Resolver { get; }
    }
}

namespace ActiproSoftware.Text.Languages.Python.Reflection.Implementation
{
    using ActiproSoftware.Text.Languages.Python.Reflection;

    public class Resolver : IResolver
    {
        public Func<IReflectionDefinition, ITypeReference> UnknownReturnTypeReferenceCallback { get; set; }
        public int MaximumImportRecursionLevel { get; set; }
    }

    public class Project : IProject
    {
        /// <summary>
        /// Search paths are only held here and nothing looks modules up in them, unlike the real
        /// project, which resolves imports through them.
        /// </summary>
        public IList<string> SearchPaths { get; } = new List<string>();
        public IResolver Resolver { get; } = new Resolver();
    }
}

namespace ActiproSoftware.Text.Languages.Python.Implementation
{
    using ActiproSoftware.Text.Implementation;
    using ActiproSoftware.Text.Languages.Python.Reflection;
    using ActiproSoftware.Text.Languages.Python.Reflection.Implementation;

    public class PythonSyntaxLanguage : SyntaxLanguage
    {
        public PythonSyntaxLanguage(PythonVersion version) : base("Python", "#") { Version = version; }
        public PythonVersion Version { get; }
        public IProject Project { get; } = new Project();
    }
}
