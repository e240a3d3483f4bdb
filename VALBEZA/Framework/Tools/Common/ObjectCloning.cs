/*
 * Deep-copies an object by serializing it with BinaryFormatter into a memory stream, rewinding,
 * and deserializing a new graph from it.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace VALBEZA.Framework.Tools.Common
{
    public class ObjectCloning
    {
        public static T Clone<T>(T source)
        {
            // Tested on declared T before the null check, so even a null source of a
            // non-serializable T throws.
            if (!typeof(T).IsSerializable)
            {
                throw new ArgumentException("The type must be serializable.", "source");
            }
            if (Object.ReferenceEquals(source, null))
            {
                return default(T);
            }

            IFormatter formatter = new BinaryFormatter();
            Stream stream = new MemoryStream();

            using (stream)
            {
                formatter.Serialize(stream, source);
                stream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
