/*
 * Defines a configuration section whose unnamed default collection holds ConfigLog entries. The
 * entries sit directly inside the section element and are read back through Loggers.
 */
using System.Configuration;

namespace VALBEZA.Framework.Tools.Diagnostic
{
    internal class ConfigLogSection : ConfigurationSection
    {
        static readonly ConfigurationPropertyCollection properties;
        static readonly ConfigurationProperty prop;
        static ConfigLogSection()
        {
            // A null name combined with IsDefaultCollection makes the collection's items direct
            // children of the section instead of a named wrapper element.
            prop = new ConfigurationProperty(null, typeof(ConfigLogElementCollection), null,
                                             ConfigurationPropertyOptions.IsDefaultCollection);

            properties = new ConfigurationPropertyCollection
                             {
                                 prop
                             };
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                return properties;
            }
        }

        internal ConfigLogElementCollection Loggers
        {
            get
            {
                return this[prop] as ConfigLogElementCollection;
            }
        }
    }
}
