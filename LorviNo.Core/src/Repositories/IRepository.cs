/*
 * Generic repository contract that maps entities to DTOs stored in Realm. It can store, query,
 * list and remove entities, and its predicate searches run against the DTO type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Realms;

namespace LorviNo.Core.Repositories
{
    public interface IRepository<TEntity, TDto> where TDto : RealmObject
    {
        TEntity Store(TEntity entity);

        IQueryable<TEntity> Find();

        IEnumerable<TEntity> Find(Func<TDto, bool> predicate);

        List<TEntity> Store(IList<TEntity> entities);

        List<TEntity> GetAll();

        void Remove(TEntity entity);

        void RemoveAll(List<TEntity> entities);

        void RemoveAllBut(List<TEntity> entities);
    }
}
