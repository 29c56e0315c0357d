// Stand-in for SaveGamePro: each save name is one JSON file in SavePath, written through Newtonsoft.Json.
using System.IO;
using Newtonsoft.Json;

namespace BayatGames.SaveGamePro
{
    public static class SaveGame
    {
        public static string SavePath = "saves";

        // Replace, so a loaded object holds what was saved and not also what its constructor made.
        static JsonSerializerSettings settings = new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace };

        public static void Save(string identifier, object value)
        {
            Directory.CreateDirectory(SavePath);
            File.WriteAllText(Path.Combine(SavePath, identifier), JsonConvert.SerializeObject(value, Formatting.Indented, settings));
        }

        /// <summary>
        /// A name that was never saved gives null.
        /// </summary>
        public static T Load<T>(string identifier)
        {
            string path = Path.Combine(SavePath, identifier);
            return File.Exists(path) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(path), settings) : default(T);
        }
    }
}
