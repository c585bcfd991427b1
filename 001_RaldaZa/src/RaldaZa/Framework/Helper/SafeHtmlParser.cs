/*
 * Declares an empty HtmlFormater class and a SafeHtmlParser whose fields hold an XmlDocument, an
 * HTML string, a name, two integer counters, a static separator array and a nested static entity
 * Hashtable.
 */
namespace RaldaZa.Framework.Helper
{
 using System.Xml;

 public class HtmlFormater
    {
 }


 public class SafeHtmlParser
    {
  private static readonly char[] Separators;
  private XmlDocument _document;
  private string _html;
  private string _currentName;
  private int _position;
  private int _length;

  internal class EntityTable
  {
   internal static System.Collections.Hashtable Entities;
  }
 }
}
