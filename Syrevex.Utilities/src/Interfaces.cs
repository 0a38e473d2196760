//This file Contains a bunch of interfaces.
using System;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Windows;
using System.Security.Policy;

namespace Syrevex.Utilities
{
    /// <summary>
    /// Symmetric encryption that takes a salt and an IV on each call. Each operation comes in
    /// byte-array and string-source forms, and either returns the result or writes it to Dest.
    /// </summary>
    public interface IEncryptor
    {
        CipherMode Mode{get;set;}
        PaddingMode Padding {get;set;}
        byte[] Encrypt (byte[] Salt, byte[] IV, byte [] Data);
        byte[] Encrypt (byte[] Salt, byte[] IV, string Source);
        void Encrypt (byte[] Salt, byte[] IV, byte [] Data, string Dest);
        void Encrypt (byte[] Salt, byte[] IV, string Source, string Dest);
        byte[] Decrypt (byte[] Salt, byte[] IV, byte [] Data);
        byte[] Decrypt (byte[] Salt, byte[] IV, string Source);
        void Decrypt (byte[] Salt, byte[] IV, byte [] Data, string Dest);
        void Decrypt (byte[] Salt, byte[] IV, string Source, string Dest);
    }

    /// <summary>
    /// Read reports success and hands back the object through Obj; Write reports whether saving to
    /// Dest succeeded.
    /// </summary>
    public interface ICaseParser<T>
    {
        bool Read(string FilePath, out T Obj);
        bool Write(string Dest, T Obj);
    }

    /// <summary>
    /// Console-style text output whose colors can be set and reset.
    /// </summary>
    public interface IConsoleWriter
    {
        void SetBackgroundColor(ConsoleColor Color);
        void SetForegroundColor(ConsoleColor Color);
        void ResetColors();

        void Write(String Value);
        void WriteLine(String Value);
        void WriteLine();
    }

    /// <summary>
    /// Each Show overload adds one more option: first the role, then the owner, then the title. The
    /// result is a nullable bool.
    /// </summary>
    public interface IDialog
    {
        bool? Show(string Message);
        bool? Show(string Message, DialogRoles Role);
        bool? Show(string Message, object Owner, DialogRoles Role);
        bool? Show(string Message, object Owner, string Title, DialogRoles Role);
    }
}
