/*
 * Extensions that copy through a MemoryStream: one reads a stream from its current position into a
 * new array, the other writes an array into a stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RalraVel
{
  public static class StreamExt
  {
    public static byte[] ReadAllBytes(this Stream src)
    {
      using (var ms = new MemoryStream())
      {
        src.CopyTo(ms);
        return ms.ToArray();
      }
    }

    public static void WriteAllBytes(this Stream tgt, byte[] buff)
    {
      using (var ms = new MemoryStream(buff))
      {
        ms.CopyTo(tgt);
      }
    }

  }
}
