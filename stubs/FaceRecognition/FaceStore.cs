// Stands in for the face-recognition platform behind the SDK FaceRecognition: the faces it has
// registered and the member each is bound to, kept in FaceRecognition.json beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Stubs.FaceRecognition
{
    public class FaceRecord
    {
        public string FaceID { get; set; }
        /// <summary>what the camera saw: the stand-in camera names the person by a key</summary>
        public string Face { get; set; }
        public string PicUrl { get; set; }
        public string VipName { get; set; }
    }

    public static class FaceStore
    {
        static string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FaceRecognition.json");
        static readonly object sync = new object();

        public static string FilePath { get { return filePath; } set { filePath = value; } }

        public static T Use<T>(Func<List<FaceRecord>, T> work)
        {
            lock (sync)
            {
                var faces = File.Exists(filePath) ? JsonConvert.DeserializeObject<List<FaceRecord>>(File.ReadAllText(filePath)) : null;
                faces = faces ?? new List<FaceRecord>();
                var before = JsonConvert.SerializeObject(faces);
                var result = work(faces);
                if (JsonConvert.SerializeObject(faces) != before) File.WriteAllText(filePath, JsonConvert.SerializeObject(faces, Formatting.Indented));
                return result;
            }
        }
    }
}
