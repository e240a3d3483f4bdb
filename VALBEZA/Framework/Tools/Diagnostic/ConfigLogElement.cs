/*
 * Describes one logger entry in configuration with four string attributes: name, type, target and
 * level. Name is the key and the other three are required. Each attribute is read and written
 * through the base ConfigurationElement indexer, using the ConfigurationProperty objects built in
 * the parameterless constructor.
 */
using System.Configuration;

namespace VALBEZA.Framework.Tools.Diagnostic
{
    internal class ConfigLogElement : ConfigurationElement
    {
        /// <summary>
        /// These fields are static but every instance constructor assigns them again, so all
        /// instances share the property objects from the latest construction. Properties returns
        /// that shared collection.
        /// </summary>
        static ConfigurationPropertyCollection properties;
        static ConfigurationProperty propName;
        static ConfigurationProperty propType;
        static ConfigurationProperty propTarget;
        static ConfigurationProperty propLevel;

        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                return properties;
            }
        }

        /// <summary>
        /// The configuration reader creates elements through this parameterless constructor, so the
        /// property definitions are built here before any attribute value is stored.
        /// </summary>
        public ConfigLogElement()
        {
            propName = new ConfigurationProperty("name",
                                                 typeof(string),
                                                 null,
                                                 ConfigurationPropertyOptions.IsKey);
            propType = new ConfigurationProperty("type",
                                                 typeof(string),
                                                 null,
                                                 ConfigurationPropertyOptions.IsRequired);

            propTarget = new ConfigurationProperty("target",
                                                 typeof(string),
                                                 null,
                                                 ConfigurationPropertyOptions.IsRequired);

            propLevel = new ConfigurationProperty("level",
                                                 typeof(string),
                                                 null,
                                                 ConfigurationPropertyOptions.IsRequired);

            properties = new ConfigurationPropertyCollection
                             {
                                 propName,
                                 propType,
                                 propTarget,
                                 propLevel
                             };
        }

        /// <summary>
        /// Chains to the parameterless constructor first so the property objects exist before the
        /// setters below use them. The last parameter carries the level value and only shares its
        /// name with the static field.
        /// </summary>
        public ConfigLogElement(string name,string type, string target,string propLevel) : this()
        {
            Name = name;
            Type = type;
            Target = target;
            Level = propLevel;
        }

        public string Name
        {
            get
            {
                // The 'as string' cast gives null instead of throwing when the stored value is not
                // a string.
                return this[propName] as string;
            }
            set
            {
                this[propName] = value as string;
            }
        }

        public string Type
        {
            get
            {
                return this[propType] as string;
            }
            set
            {
                this[propType] = value as string;
            }
        }

        public string Target
        {
            get
            {
                return this[propTarget] as string;
            }
            set
            {
                this[propTarget] = value as string;
            }
        }
        
        public string Level
        {
            get
            {
                return this[propLevel] as string;
            }
            set
            {
                this[propLevel] = value as string;
            }
        }
    }
}
