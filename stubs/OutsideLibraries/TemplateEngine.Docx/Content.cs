// Stand-in for TemplateEngine.Docx's content model (Content, FieldContent, IContentItem): the values that fill the
// fields of a .docx template.
using System.Collections.Generic;
using System.Linq;

namespace TemplateEngine.Docx
{
    /// <summary>Something that fills a part of a template, named by the template's field or control.</summary>
    public interface IContentItem
    {
        string Name { get; set; }
    }

    /// <summary>The text for one field of the template.</summary>
    public class FieldContent : IContentItem
    {
        public FieldContent() { }

        public FieldContent(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>All the values that fill one template.</summary>
    public class Content
    {
        public Content(params IContentItem[] contentItems)
        {
            Fields = (contentItems ?? new IContentItem[0]).OfType<FieldContent>().ToList();
        }

        public ICollection<FieldContent> Fields { get; set; }

        /// <summary>The field of the given name, or null.</summary>
        public FieldContent GetField(string name) => Fields.FirstOrDefault(f => f.Name == name);
    }
}
