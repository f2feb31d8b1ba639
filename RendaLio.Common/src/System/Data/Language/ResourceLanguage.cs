/*
 * Reads display text from a .NET ResourceManager instead of the base class table, looking each
 * name up under the culture chosen by the last Load. The class never fills the base table through
 * Set, so that culture is the only state that changes the results.
 */
using System;
using System.Text;
using System.Reflection;
using System.Resources;

namespace System.Data.Language
{
    /// <summary>
    /// 語系
    /// </summary>
    public class ResourceLanguage : Language
    {

        public ResourceManager _resourceManager;

        /// <summary>
        /// base(cultureName) runs Load before _resourceManager is assigned, so Load must not use
        /// the manager.
        /// </summary>
        public ResourceLanguage(string cultureName, string baseName, Assembly assembly)
            :base(cultureName)
        {
            _resourceManager = new ResourceManager(baseName, assembly);
        }

        public ResourceLanguage(string baseName, Assembly assembly)
            : this(Language.DefaultCultureName, baseName, assembly)
        { }


        /// <summary>
        /// 取得語系實體
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override LanguageEntity GetEntity(string name)
        {

            string value = string.Empty;

            try
            {
                // GetString returns null for an unknown name; any exception, such as missing
                // resources, is swallowed and leaves value empty.
                value = _resourceManager.GetString(name, this.Culture);
            }
            catch (Exception)
            {
            }

            // A null or empty value gives an entity with HasText false; a resource string
            // containing '~' is split into text and tooltip by the LanguageEntity constructor.
            return new LanguageEntity(name, value);
            
        }



        /// <summary>
        /// 尋找語系資料中指定之名稱，回傳鍵值檢視面板文字
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override string FindText(string name)
        {
            string value = string.Empty;
            try
            {
                value = _resourceManager.GetString(name, base.Culture);
                if (string.IsNullOrEmpty(value) == true)
                {
                    // An empty or missing resource yields the name itself, the same fallback as
                    // the base class.
                    return name;
                }

                return value;
            }
            catch (Exception)
            {
                return name;
            }

           
        }



        /// <summary>
        /// 語系載入集合
        /// </summary>
        /// <param name="cultureName">放入語系</param>
        public override void Load(string cultureName)
        {
            // Only the culture changes; the ResourceManager resolves each string per call, so it
            // needs no reloading.
            base.Load(cultureName);
        }
    }
}
