// Stand-in for the outside library FMB.Portation: reads XML files into models.
using System;
using System.IO;
using System.Xml.Serialization;
using Jalterex.Functional;

namespace FMB.Portation
{
    /// <summary>
    /// Deserializes XML through XmlSerializer. A null stream, a missing file or bad XML gives a
    /// failed result.
    /// </summary>
    public class FileStore
    {
        public static FileStore Instance { get; } = new FileStore();

        public Result<T> XmlDeserialize<T>(Stream stream)
        {
            if (stream == null)
            {
                return Result.Fail<T>("No stream to read");
            }

            try
            {
                return Result.Ok((T)new XmlSerializer(typeof(T)).Deserialize(stream));
            }
            catch (InvalidOperationException e)
            {
                return Result.Fail<T>(e.Message + " " + e.InnerException?.Message);
            }
        }

        public Result<T> XmlDeserialize<T>(string path)
        {
            try
            {
                using (var stream = File.OpenRead(path))
                {
                    return XmlDeserialize<T>(stream);
                }
            }
            catch (Exception e)
            {
                return Result.Fail<T>(e.Message);
            }
        }
    }
}
