/*
 * Declares the storage contract that GenericStorage implements: reads by key or query, plus
 * insert, delete and update writes for RealmObject types that carry IDtoEntity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Realms;
using LorviNo.Database.Models.Base;

namespace LorviNo.Database.DAL.Base
{
    public interface IGenericStorage
    {
        /// <summary>
        /// Only the read methods require new(), so a type read through this interface needs a
        /// public parameterless constructor.
        /// </summary>
        TEntity Get<TEntity>(string primaryKey) where TEntity : RealmObject, IDtoEntity, new();
        IQueryable<TEntity> Find<TEntity>() where TEntity : RealmObject, IDtoEntity, new();
        IQueryable<TEntity> Find<TEntity>(Func<TEntity, bool> predicate) where TEntity : RealmObject,IDtoEntity, new();
        List<TEntity> GetAll<TEntity>() where TEntity : RealmObject, IDtoEntity, new();

        /// <summary>
        /// updateIfExists defaults to true, which makes Insert an upsert unless the caller passes
        /// false.
        /// </summary>
        void Insert<TEntity>(TEntity entity, bool updateIfExists = true)
            where TEntity : RealmObject, IDtoEntity;
        void InsertAll<TEntity>(IEnumerable<TEntity> entities, bool updateIfExists = true)
            where TEntity : RealmObject, IDtoEntity;

        void Delete<TEntity>(TEntity entity)
            where TEntity : RealmObject, IDtoEntity;
        void DeleteAll<TEntity>(IEnumerable<TEntity> entities)
            where TEntity : RealmObject, IDtoEntity;
        void Update<TEntity>(TEntity entity)
            where TEntity : RealmObject, IDtoEntity;
        void UpdateAll<TEntity>(IEnumerable<TEntity> toUpdate)
            where TEntity : RealmObject, IDtoEntity;
    }
}
