/*
 * Provides the shared storage logic for repositories that keep domain entities as Realm DTOs in an
 * IGenericStorage. Every public operation converts through the subclass's ToDto and ToEntity, so
 * storage only sees DTOs and callers only see entities. Subclasses also decide, through
 * GetToRemove, which stored DTOs RemoveAllBut deletes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorviNo.Core.Repositories.Contracts;
using LorviNo.Database.DAL.Base;
using LorviNo.Database.Models.Base;

namespace LorviNo.Core.Repositories
{
    public abstract class Repository<TEntity, TDto> : IRepository<TEntity, TDto>
        where TEntity : class, new()
        where TDto : Realms.RealmObject, IDtoEntity, new()
    {
        protected readonly IGenericStorage GenericStorage;
        protected abstract List<TDto> GetToRemove(List<TDto> dtos, List<TEntity> entities);

        protected abstract TEntity ToEntity(TDto dto);
        protected abstract TDto ToDto(TEntity entity);

        protected Repository(IGenericStorage genericStorage)
        {
            GenericStorage = genericStorage;
        }
        
        /// <summary>
        /// The returned entity is rebuilt from the DTO after insertion, so it carries the values as
        /// they come out of both conversions, not the caller's instance.
        /// </summary>
        public virtual TEntity Store(TEntity entity)
        {
            var dto = ToDto(entity);
            GenericStorage.Insert(dto,true);
            return ToEntity(dto);
        }

        public virtual IQueryable<TEntity> Find()
        {
            return GenericStorage.Find<TDto>().Select(q => ToEntity(q));
        }

        /// <summary>
        /// The predicate runs against DTOs, and the matches are converted and materialized into a
        /// list at once.
        /// </summary>
        public IEnumerable<TEntity> Find(Func<TDto,bool> predicate)
        {
            return GenericStorage.Find(predicate).Select(ToEntity).ToList();
        }

        public virtual List<TEntity> Store(IList<TEntity> entities)
        {
            var dtos = entities.Select(ToDto).ToList();
            GenericStorage.InsertAll(dtos, true);
            
            return dtos.Select(ToEntity).ToList();
        }

        public virtual List<TEntity> GetAll()
        {
            return GenericStorage.GetAll<TDto>().Select(dto => ToEntity(dto)).ToList();
        }

        public virtual void Remove(TEntity entity)
        {
            var dto = ToDto(entity);
            GenericStorage.Delete(dto);
        }
        public virtual void RemoveAll(List<TEntity> entities)
        {
            var dtos = entities.Select(ToDto).ToList();
            GenericStorage.DeleteAll(dtos);
        }
        /// <summary>
        /// Reads every stored DTO first, lets the subclass pick those matching none of the given
        /// entities, then deletes just those; an empty list therefore marks every stored DTO for
        /// removal in both subclasses here.
        /// </summary>
        public void RemoveAllBut(List<TEntity> entities)
        {
            var dtos = GenericStorage.GetAll<TDto>();
            var result = GetToRemove(dtos, entities);
            GenericStorage.DeleteAll(result);
        }
    }
}
