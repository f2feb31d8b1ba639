/*
 * Reads strings from a .NET resource set for the current Culture instead of the base hashtable.
 * FindText falls back to the name when a string is missing, empty or the lookup throws.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;

namespace System.Data.Language
{
    public class ResourceLanguage : Language
    {
        public ResourceManager _resourceManager;

        public ResourceLanguage(string cultureName,string baseName,Assembly assembly)
            :base(cultureName)
        {
            // Assigned only after the base constructor has already run Load, so Load must not rely
            // on it.
            _resourceManager = new ResourceManager(baseName, assembly);
        }

        public ResourceLanguage(string baseName, Assembly assembly)
            : this(Language.DefaultCultureName,baseName,assembly)
        { 
        }

        public override LanguageEntity GetEntity(string name)
        {
            string text = string.Empty;
            try
            {
                // Text stays empty if GetString throws, while a missing resource makes GetString
                // return null.
                text = _resourceManager.GetString(name, this.Culture);
            }
            catch (Exception)
            { 
            }
            return new LanguageEntity(name, text);
        }

        public override string FindText(string name)
        {
            string text = string.Empty;
            try
            {
                text= _resourceManager.GetString(name, this.Culture);
                if (!string.IsNullOrEmpty(text))
                    return text;
                else
                    return name;
            }
            catch (Exception)
            {
                return name;
            }
        }

        public override void Load(string cultureName)
        {
            base.Load(cultureName);
        }
    }
}
