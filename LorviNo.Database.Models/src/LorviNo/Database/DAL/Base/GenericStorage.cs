/*
 * Wraps one Realm database behind generic read, insert, delete and update methods for any
 * RealmObject that implements IDtoEntity. The constructor opens the Realm once, and every method
 * uses that same instance. Each write method runs its whole body inside one Write transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Realms;
using LorviNo.Database.Models.Base;

namespace LorviNo.Database.DAL.Base
{
    public class GenericStorage : IGenericStorage
    {
        private readonly Realm _instance;

        public GenericStorage()
        {
            // With ShouldDeleteIfMigrationNeeded, a stored schema that no longer matches the
            // models is deleted along with its data instead of being migrated.
            var configuration = new RealmConfiguration
            {
                SchemaVersion = 17,
                MigrationCallback = MigrationCallback,
                ShouldDeleteIfMigrationNeeded = true
            };
            _instance = Realm.GetInstance(configuration);
        }

        private void MigrationCallback(Migration migration, ulong oldschemaversion)
        {
            
        }
        
        #region Get
        public TEntity Get<TEntity>(string primaryKey) 
            where TEntity : RealmObject, IDtoEntity, new()
        {
            // Looks up by the [PrimaryKey] property (MobileId on TaskModelLightDto) and returns
            // null if no object has that key.
            return _instance.Find<TEntity>(primaryKey);
        }
        
        public IQueryable<TEntity> Find<TEntity>() where TEntity : RealmObject, IDtoEntity, new()
        {
            return _instance.All<TEntity>();
        }
        
        public IQueryable<TEntity> Find<TEntity>(Func<TEntity, bool> predicate) 
            where TEntity : RealmObject, IDtoEntity, new()
        {
            // The predicate is a Func, not an expression, so Enumerable.Where runs. Every object
            // of the type is read and tested in memory, and AsQueryable only wraps that result.
            return _instance.All<TEntity>().Where(predicate).AsQueryable();
        }

        public List<TEntity> GetAll<TEntity>() where TEntity : RealmObject, IDtoEntity, new()
        {
            // ToList copies the current matches into a list that later writes do not add to or
            // remove from.
            return _instance.All<TEntity>().ToList();
        }
        #endregion
        #region Insert
        public void Insert<TEntity>(TEntity entity, bool updateIfExists = true)
            where TEntity : RealmObject, IDtoEntity
        {
            _instance.Write(() =>
            {
                 // With updateIfExists true, an object with an existing primary key is
                 // overwritten. With false, Realm throws.
                 _instance.Add(entity, updateIfExists);
            });
        }

        public void InsertAll<TEntity>(IEnumerable<TEntity> entities, bool updateIfExists = true)
            where TEntity : RealmObject, IDtoEntity
        {
            _instance.Write(() =>
            {
                // All items share one transaction, so an exception on any of them commits none.
                foreach (var entity in entities)
                {
                    _instance.Add(entity, updateIfExists);
                }
            });
        }
        #endregion
        #region Delete
        public void Delete<TEntity>(TEntity entity)
            where TEntity : RealmObject, IDtoEntity
        {
            _instance.Write(() =>
            {
                // The entity must already be managed by this Realm, such as one returned by Get or
                // Find.
                _instance.Remove(entity);
            });
        }

        public void DeleteAll<TEntity>(IEnumerable<TEntity> entities)
            where TEntity : RealmObject, IDtoEntity
        {
            _instance.Write(() =>
            {
                foreach (var entity in entities)
                {
                    _instance.Remove(entity);
                }
            });
        }
        #endregion
        #region Update
        public void Update<TEntity>(TEntity entity)
            where TEntity : RealmObject, IDtoEntity
        {
            _instance.Write(() =>
            {
                // Same upsert as Insert with updateIfExists true, so an entity with a new key is
                // added, not rejected.
                _instance.Add(entity, true);
            });
        }
        
        public void UpdateAll<TEntity>(IEnumerable<TEntity> toUpdate) 
            where TEntity : RealmObject, IDtoEntity
        {
            _instance.Write(() =>
            {
                foreach (var entity in toUpdate)
                {
                    _instance.Add(entity, true);
                }
            });
        }
        #endregion
    }
}
