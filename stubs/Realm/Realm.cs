// Stand-in for the Realm database library (Realms namespace): an in-process store shared by every
// instance opened with the same configuration, with the calls GenericStorage makes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Realms
{
    public delegate void MigrationCallbackDelegate(Migration migration, ulong oldSchemaVersion);

    public class Migration
    {
    }

    public class RealmConfiguration
    {
        public RealmConfiguration(string databasePath = "default.realm")
        {
            DatabasePath = databasePath;
        }

        public string DatabasePath { get; }

        public ulong SchemaVersion { get; set; }

        public MigrationCallbackDelegate MigrationCallback { get; set; }

        public bool ShouldDeleteIfMigrationNeeded { get; set; }
    }

    public class RealmException : Exception
    {
        public RealmException(string message) : base(message)
        {
        }
    }

    public class Realm : IDisposable
    {
        private static readonly Dictionary<string, List<RealmObject>> Stores = new Dictionary<string, List<RealmObject>>();
        private readonly List<RealmObject> _objects;
        private bool _inWrite;

        private Realm(List<RealmObject> objects)
        {
            _objects = objects;
        }

        public static Realm GetInstance(RealmConfiguration configuration = null)
        {
            // Only DatabasePath is read, so SchemaVersion, MigrationCallback and
            // ShouldDeleteIfMigrationNeeded have no effect here, whereas Realm applies them when
            // it opens the file.
            var path = (configuration ?? new RealmConfiguration()).DatabasePath;
            lock (Stores)
            {
                if (!Stores.TryGetValue(path, out var objects))
                {
                    Stores[path] = objects = new List<RealmObject>();
                }
                return new Realm(objects);
            }
        }

        public void Write(Action action)
        {
            lock (_objects)
            {
                var before = _objects.ToList();
                _inWrite = true;
                try
                {
                    action();
                }
                catch
                {
                    _objects.Clear();
                    _objects.AddRange(before);
                    throw;
                }
                finally
                {
                    _inWrite = false;
                }
            }
        }

        public T Add<T>(T obj, bool update = false) where T : RealmObject
        {
            EnsureInWrite();
            var key = PrimaryKeyOf(obj);
            if (key != null)
            {
                var existing = _objects.FindIndex(o => o.GetType() == obj.GetType() && Equals(PrimaryKeyOf(o), key));
                if (existing >= 0)
                {
                    if (!update)
                    {
                        throw new RealmException($"A {obj.GetType().Name} with primary key '{key}' already exists.");
                    }
                    _objects[existing] = obj;
                    obj.IsManaged = true;
                    return obj;
                }
            }
            else if (_objects.Contains(obj))
            {
                return obj;
            }
            _objects.Add(obj);
            obj.IsManaged = true;
            return obj;
        }

        public T Find<T>(string primaryKey) where T : RealmObject
        {
            lock (_objects)
            {
                return _objects.OfType<T>().FirstOrDefault(o => Equals(PrimaryKeyOf(o), primaryKey));
            }
        }

        public IQueryable<T> All<T>() where T : RealmObject
        {
            lock (_objects)
            {
                // Returns a copy taken at the call, whereas Realm's All gives live results that
                // show later writes.
                return _objects.OfType<T>().ToList().AsQueryable();
            }
        }

        public void Remove(RealmObject obj)
        {
            EnsureInWrite();
            if (!_objects.Remove(obj))
            {
                throw new RealmException($"The {obj.GetType().Name} is not stored in this realm.");
            }
            obj.IsManaged = false;
        }

        public void RemoveAll<T>() where T : RealmObject
        {
            EnsureInWrite();
            _objects.RemoveAll(o => o is T);
        }

        /// <summary>
        /// Does nothing here, whereas Realm's Dispose closes the instance, and using it after that
        /// throws.
        /// </summary>
        public void Dispose()
        {
        }

        private void EnsureInWrite()
        {
            if (!_inWrite)
            {
                throw new RealmException("Changes to a realm can only be made inside a write transaction.");
            }
        }

        private static object PrimaryKeyOf(RealmObject obj)
        {
            var property = obj.GetType().GetProperties()
                .FirstOrDefault(p => p.GetCustomAttribute<PrimaryKeyAttribute>() != null);
            return property?.GetValue(obj);
        }
    }
}
