/*
 * Interfaces for package input and output. A reader takes named entries from an IPackReader or
 * reads a stream, and a writer writes to an IPackWriter. An internal named coder has two string
 * methods, and two single-method stream interfaces complete the set.
 */
using System.IO;
using RaldaZa.Framework.Core.Security;

namespace RaldaZa.QD2013.Model.ReadWrite
{
    public interface IMyGReader
    {
        void ReadFromEx(string name, string comment, IPackReader reader);
        bool DefaultReadFrom(Stream stream);
    }

    public interface IMyGWriter
    {
        void WriteToEx(IPackWriter writer);
    }

    /// <summary>
    /// Internal, so only this assembly can implement or call Pk and UnPk.
    /// </summary>
    internal interface IPkgCoder
    {
        string Name { get; }
        string Pk(string data);
        string UnPk(string data);
    }

    public interface IPkgDec
    {
        void R(Stream s);
    }

    public interface IPkgEnc
    {
        void P(Stream s);
    }
}
