/*
 * Packs an object for transport in two layers of BinaryFormatter serialization: the object's bytes
 * go into a UniCom envelope with the full name of its type, and then the envelope itself is
 * serialized. Unpacking reverses this, with UnPackToUniCom restoring the envelope and UnPackToData
 * deserializing its Data as T. Every formatter uses a binder that resolves types by full name
 * across the loaded assemblies.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;

namespace RalraVel.Tools
{
  [Serializable]
  public class UniCom
  {
    // Plne jmeno command tridy, pomoci ktere lze najit v assembly metadatech tridu a pak z ni vytvorit novou instanci objektu
    public string FullTypeName { get; set; }
    // Data prenesena v jednoduchem .net typu, napr. array byte[], nebo i v serializovatelne tride
    public byte[] Data { get; set; }

    public UniCom()
    {
      FullTypeName = string.Empty;
      Data = new byte[] { };
    }

    public UniCom(string fullTypeName, byte[] data)
    {
      this.FullTypeName = fullTypeName;
      this.Data = data;
    }

    /// <summary>
    /// Returns null when the bytes deserialize to something other than UniCom, because of the as
    /// cast.
    /// </summary>
    public static UniCom UnPackToUniCom(byte[] uniComData)
    {
      UniCom uniCom = null;
      BinaryFormatter serializer = new BinaryFormatter();
      serializer.Binder = new CurrentAssemblyDeserializationBinder();
      using (MemoryStream inputStream = new MemoryStream(uniComData))
      {
        uniCom = serializer.Deserialize(inputStream) as UniCom;
      }
      return uniCom;
    }

    /// <summary>
    /// Throws InvalidCastException when Data holds a type that cannot be cast to T.
    /// </summary>
    public static T UnPackToData<T>(UniCom uniCom)
    {
      BinaryFormatter serializer = new BinaryFormatter();
      serializer.Binder = new CurrentAssemblyDeserializationBinder();
      T ret = default(T);
      using (MemoryStream inputStream = new MemoryStream(uniCom.Data))
      {
        ret = (T)serializer.Deserialize(inputStream);
      }
      return ret;
    }

    /// <summary>
    /// data must be non-null because GetType is called on it; FullTypeName records the runtime
    /// type, such as a derived class, not the declared one.
    /// </summary>
    public static byte[] Pack(object data)
    {
      // serializace dat pozadavku
      Type t = data.GetType();
      BinaryFormatter commandSerializer = new BinaryFormatter();
      commandSerializer.Binder = new CurrentAssemblyDeserializationBinder();
      byte[] binRequestedCommand = null;
      using (MemoryStream commandStream = new MemoryStream())
      {
        commandSerializer.Serialize(commandStream, data);
        binRequestedCommand = commandStream.ToArray();
      }
      // serializace pozadavku
      UniCom rc = new UniCom(t.FullName, binRequestedCommand);
      BinaryFormatter serializer = new BinaryFormatter();
      serializer.Binder = new CurrentAssemblyDeserializationBinder();
      byte[] binRequest = null;
      using (MemoryStream ms = new MemoryStream())
      {
        serializer.Serialize(ms, rc);
        binRequest = ms.ToArray();
      }
      return binRequest;
    }

    public sealed class CurrentAssemblyDeserializationBinder : SerializationBinder
    {
      /// <summary>
      /// Ignores assemblyName and returns the first loaded type whose full name matches, or null
      /// when none does.
      /// </summary>
      public override Type BindToType(string assemblyName, string typeName)
      {
        Type typeToDeserialize = AppDomain.CurrentDomain
                                      .GetAssemblies()
                                      .SelectMany(a => a.GetTypes())
                                      .FirstOrDefault(t => t.FullName == typeName);
        return typeToDeserialize;
      }
    }


  }

}
