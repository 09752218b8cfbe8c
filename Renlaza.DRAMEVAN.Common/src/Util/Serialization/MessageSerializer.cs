/*
 * Frames messages as a four-byte big-endian body length followed by the body. The body holds the
 * type string, a field block, an Int32 count of items, and one field block per item. A field block
 * is an Int32 count, then for each field the key, a bool telling whether a value follows, and the
 * value. Strings use BinaryWriter's length-prefixed UTF-8 and Int32s are little-endian. Serialize
 * and Read must stay exact mirrors of each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Renlaza.DRAMEVAN.Common.Util.Serialization
{
    /// <summary>
    /// Encuadre de los mensajes en el canal: cuatro bytes con la longitud del cuerpo (big endian) y
    /// el cuerpo con el tipo, los campos y los registros como cadenas UTF-8 con prefijo de longitud
    /// </summary>
    public static class MessageSerializer
    {
        /// <summary>
        /// Tamaño máximo de un cuerpo; un encabezado mayor indica un canal corrupto
        /// </summary>
        public const int MaxBodySize = 64 * 1024 * 1024;

        public static byte[] Serialize(Message message)
        {
            using (MemoryStream body = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(body, Encoding.UTF8))
            {
                // A null Type is sent as "" and arrives as "".
                writer.Write(message.Type ?? string.Empty);
                WriteFields(writer, message.Fields);
                writer.Write(message.Items.Count);
                foreach (Dictionary<string, string> item in message.Items) WriteFields(writer, item);
                writer.Flush();
                // The frame is four bytes longer than the body. The first four bytes hold the
                // length with the high byte first: a 300-byte body gives 00 00 01 2C.
                byte[] frame = new byte[body.Length + 4];
                int length = (int)body.Length;
                frame[0] = (byte)(length >> 24);
                frame[1] = (byte)(length >> 16);
                frame[2] = (byte)(length >> 8);
                frame[3] = (byte)length;
                // GetBuffer can be larger than the written data, so only Length bytes are copied.
                Array.Copy(body.GetBuffer(), 0, frame, 4, length);
                return frame;
            }
        }

        /// <summary>
        /// Lee un mensaje completo; devuelve null cuando el canal se cerró antes de un encabezado
        /// </summary>
        public static Message Read(Stream stream)
        {
            byte[] header = ReadExactly(stream, 4);
            // This also covers a header cut off partway, because ReadExactly returns null for any
            // short read.
            if (header == null) return null;
            // A first byte of 0x80 or more makes the value negative, and the next check rejects
            // it.
            int length = (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
            // EndOfStreamException derives from IOException, so GatewayConnection.Receive turns a
            // truncated body into a closed connection. InvalidDataException does not, and reaches
            // Receive's caller.
            if (length < 0 || length > MaxBodySize) throw new InvalidDataException("Invalid frame length " + length);
            byte[] body = ReadExactly(stream, length);
            if (body == null) throw new EndOfStreamException();
            using (BinaryReader reader = new BinaryReader(new MemoryStream(body), Encoding.UTF8))
            {
                // A zero-length body passes the length check, but this ReadString then throws
                // EndOfStreamException.
                Message message = new Message(reader.ReadString());
                ReadFields(reader, message.Fields);
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    Dictionary<string, string> item = new Dictionary<string, string>();
                    ReadFields(reader, item);
                    message.Items.Add(item);
                }
                return message;
            }
        }

        private static void WriteFields(BinaryWriter writer, Dictionary<string, string> fields)
        {
            writer.Write(fields.Count);
            foreach (KeyValuePair<string, string> field in fields)
            {
                writer.Write(field.Key);
                // The flag keeps a null value distinct from an empty string.
                writer.Write(field.Value != null);
                if (field.Value != null) writer.Write(field.Value);
            }
        }

        private static void ReadFields(BinaryReader reader, Dictionary<string, string> fields)
        {
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                string key = reader.ReadString();
                // A repeated key keeps the value read last.
                fields[key] = reader.ReadBoolean() ? reader.ReadString() : null;
            }
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(buffer, offset, count - offset);
                // A read of zero bytes means the stream ended, and any bytes already read are
                // discarded.
                if (read == 0) return null;
                offset += read;
            }
            return buffer;
        }
    }
}
