/*
 * Converts objects to and from BinaryFormatter bytes, and the string methods only wrap the
 * byte-array ones in Base64. Reading back goes through SaveDataBinder, which resolves each type
 * named in the stream and throws SerializationException unless the type passes IsAllowed.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public static class ByteUtilities
{
    public static byte[] ObjectToByteArray<T>(T obj)
    {
        // A null object yields a null array rather than an empty one.
        if (obj == null)
            return null;
        
        var bf = new BinaryFormatter();

        using (var ms = new MemoryStream())
        {
            bf.Serialize(ms, obj);
            return ms.ToArray();
        }
    }
    public static string ObjectToByteString<T>(T obj)
    {
        return Convert.ToBase64String(ObjectToByteArray(obj));
    }
    public static T StringByteToObject<T>(string stream)
    {
        return ByteArrayToObject<T>(Convert.FromBase64String(stream));
    }
    public static T ByteArrayToObject<T>(byte[] arrBytes)
    {
        var memStream = new MemoryStream();
        var binForm = new BinaryFormatter();
        binForm.Binder = new SaveDataBinder();
        memStream.Write(arrBytes, 0, arrBytes.Length);
        // Write leaves the position at the end, and Deserialize reads from the current position,
        // so the stream is rewound first.
        memStream.Seek(0, SeekOrigin.Begin);

        return (T)binForm.Deserialize(memStream);
    }

    sealed class SaveDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            var type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
                throw new SerializationException("Type not allowed in save data: " + typeName);
            return type;
        }

        /// <summary>
        /// Arrays recurse on their element type. Generic types must sit in
        /// System.Collections.Generic with every type argument allowed, so Dictionary&lt;IntKeys,
        /// int&gt; passes through the enum and primitive checks. Any other type passes only if it
        /// is HyperSaveRaw.
        /// </summary>
        static bool IsAllowed(Type type)
        {
            if (type.IsArray)
                return IsAllowed(type.GetElementType());
            if (type.IsPrimitive || type.IsEnum || type == typeof(string))
                return true;
            if (type.IsGenericType)
            {
                if (type.Namespace != "System.Collections.Generic")
                    return false;
                foreach (var argument in type.GetGenericArguments())
                    if (!IsAllowed(argument))
                        return false;
                return true;
            }
            return type == typeof(HyperSaveRaw);
        }
    }
}
