/*
 * Holds ConfigLog child elements as a basic map keyed by each element's name. ConfigLogElement
 * instances are created as the configuration reader meets them.
 */
using System;
using System.Configuration;

namespace VALBEZA.Framework.Tools.Diagnostic
{
    internal class ConfigLogElementCollection : ConfigurationElementCollection
    {
        static ConfigurationPropertyCollection properties;

        public ConfigLogElementCollection()
        {
            properties = new ConfigurationPropertyCollection();
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                return properties;
            }
        }

        /// <summary>
        /// With BasicMap, items appear directly as child elements named by ElementName, with no
        /// add, remove or clear tags.
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.BasicMap;
            }
        }

        protected override string ElementName
        {
            get
            {
                return "ConfigLog";
            }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new ConfigLogElement();
        }

        /// <summary>
        /// Supplies the map key. Any element that is not a ConfigLogElement throws, and two entries
        /// with the same name share one key.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            var configLogElement = element as ConfigLogElement;
            if (configLogElement == null)
                throw new ArgumentNullException();

            return configLogElement.Name;
        }
    }
}
