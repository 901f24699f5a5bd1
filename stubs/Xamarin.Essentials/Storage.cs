// Stand-in for Xamarin.Essentials' storage (FileSystem, Preferences, SecureStorage): the device's
// app data folder is a folder of this machine (LORVINO_DATA_DIR, else the user's local app data),
// and each store is a JSON file in it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public static string AppDataDirectory
        {
            get
            {
                var directory = Environment.GetEnvironmentVariable("LORVINO_DATA_DIR");
                if (string.IsNullOrEmpty(directory))
                {
                    directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LorviNo");
                }
                Directory.CreateDirectory(directory);
                return directory;
            }
        }
    }

    internal class JsonFileStore
    {
        private readonly string _fileName;

        public JsonFileStore(string fileName)
        {
            _fileName = fileName;
        }

        private string FilePath => Path.Combine(FileSystem.AppDataDirectory, _fileName);

        public string Get(string key)
        {
            lock (this)
            {
                return Load().TryGetValue(key, out var value) ? value : null;
            }
        }

        public void Set(string key, string value)
        {
            lock (this)
            {
                var values = Load();
                if (value == null)
                {
                    values.Remove(key);
                }
                else
                {
                    values[key] = value;
                }
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(values));
            }
        }

        public bool Remove(string key)
        {
            lock (this)
            {
                var values = Load();
                var removed = values.Remove(key);
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(values));
                return removed;
            }
        }

        public void Clear()
        {
            lock (this)
            {
                File.Delete(FilePath);
            }
        }

        private Dictionary<string, string> Load()
        {
            return File.Exists(FilePath)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
        }
    }

    public static class Preferences
    {
        private static readonly JsonFileStore Store = new JsonFileStore("preferences.json");

        public static string Get(string key, string defaultValue)
        {
            return Store.Get(key) ?? defaultValue;
        }

        public static void Set(string key, string value)
        {
            Store.Set(key, value);
        }

        public static void Remove(string key)
        {
            Store.Remove(key);
        }

        public static void Clear()
        {
            Store.Clear();
        }
    }

    public static class SecureStorage
    {
        private static readonly JsonFileStore Store = new JsonFileStore("securestorage.json");

        public static Task<string> GetAsync(string key)
        {
            return Task.FromResult(Store.Get(key));
        }

        public static Task SetAsync(string key, string value)
        {
            Store.Set(key, value);
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            return Store.Remove(key);
        }

        public static void RemoveAll()
        {
            Store.Clear();
        }
    }
}
