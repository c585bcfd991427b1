/*
 * TemplateItem is a data-contract class with three string values: Name, RelativePath and
 * TemplateName. With DataContractSerializer, only these three properties are written and read,
 * because they are the only members marked DataMember. ComVisible(false) keeps the type hidden
 * from COM clients.
 */
namespace QB.Main.Modules.Domain
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class TemplateItem
    {
        private string name;
        private string relativePath;
        private string templateName;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name{
            get{
                return this.name;
            }
            set{
                this.name = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RelativePath{
            get{
                return this.relativePath;
            }
            set{
                this.relativePath = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TemplateName{
            get{
                return this.templateName;
            }
            set{
                this.templateName = value;
            }
        }

        /// <summary>
        /// Load is virtual and empty here, so calling it on a plain TemplateItem does nothing, and
        /// a subclass may override it.
        /// </summary>
        public virtual void Load()
        {
        }
    }
}
