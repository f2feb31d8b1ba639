/*
 * Describes one program the launcher can start. Type, AppName, AppExist and RegKey are public
 * properties written to the XML configuration. StartParam and StartAppPath carry XmlIgnore, so
 * they are never saved. After loading, those two hold the constructor defaults until code sets
 * them.
 */
using System;
using System.Xml.Serialization;

namespace TalviNex.DATA
{
    /// <summary>
    /// 启动窗体ao实体对象
    /// </summary>
    public class StartAppEntity
    {
        /// <summary>
        /// Per its own comment, 1 marks a static entry and 2 a dynamic one, and the type-2 default
        /// entry also sets RegKey.
        /// </summary>
        private int type;

        /// <summary>
        /// 类型 1静态 2动态 
        /// </summary>
        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        private string appName;

        /// <summary>
        /// 程序名称
        /// </summary>
        public string AppName
        {
            get { return appName; }
            set { appName = value; }
        }

        private bool appExist;
        /// <summary>
        /// 程序是否存在
        /// </summary>
        public bool AppExist
        {
            get { return appExist; }
            set { appExist = value; }
        }
        private string regKey;
        /// <summary>
        /// 注册表名称
        /// </summary>
        public string RegKey
        {
            get { return regKey; }
            set { regKey = value; }
        }

        /// <summary>
        /// 程序启动参数
        /// </summary>
        [XmlIgnore]
        public string StartParam
        {
            get { return startParam; }
            set { startParam = value; }
        }

        /// <summary>
        /// 程序路径
        /// </summary>
        [XmlIgnore]
        public string StartAppPath
        {
            get { return startAppPath; }
            set { startAppPath = value; }
        }

        [XmlIgnore]
        private string startParam;
        [XmlIgnore]
        private string startAppPath;

        /// <summary>
        /// Runs first in both other constructors, so every instance starts with these defaults
        /// before any argument overwrites them.
        /// </summary>
        public StartAppEntity()
        {
            Type = 1;
            AppName = string.Empty;
            RegKey = string.Empty;
            // This default start parameter is used unless a caller replaces it, since the value is
            // never read from the file.
            StartParam = "command,start,TalviNex";
            StartAppPath = string.Empty;
        }

        /// <summary>
        /// 初始化实体对象
        /// </summary>
        /// <param name="type"></param>
        /// <param name="name"></param>
        public StartAppEntity(int type, string name, bool appExist)
            : this ()
        {
            Type = type;
            AppName = name;
            AppExist = appExist;
        }

        /// <summary>
        /// 初始化实体对象
        /// </summary>
        /// <param name="name"></param>
        public StartAppEntity(int type, string name, string keyName, bool appExist)
            : this(type, name, appExist)
        {
            RegKey = keyName;
        }
    }
}
