/*
 * Generic EF Core repository for one entity type over a shared context. Reads hand back
 * IQueryable, so filters, includes and paging compose before the query runs. Each write changes
 * the set and then calls SaveChangesAsync, so it also commits any other change already pending in
 * the same context.
 */
using Infrastructure.Persistence.Contexts;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace Infrastructure.Persistence.Repositories
{
    public interface IRepositoryBase<T> where T : class
    {
        IQueryable<T> Find(bool trackChanges = true);
        IQueryable<T> Find(Expression<Func<T, bool>> predicate, bool trackChanges = true);
        Task<T> GetByIdAsync(Guid id);
        Task<bool> AnyAsync(Expression<Func<T, bool>> predicate);
        Task AddAsync(T entity);
        Task AddRangeAsync(IEnumerable<T> entities);
        Task UpdateAsync(T entity);
        Task UpdateRangeAsync(IEnumerable<T> entities);
        Task DeleteAsync(T entity);
        Task DeleteRangeAsync(IEnumerable<T> entities);
    }

    /// <summary>
    /// The services never save, so each write is saved at once.
    /// </summary>
    public class RepositoryBase<T> : IRepositoryBase<T> where T : class
    {
        private readonly ApplicationDbContext _context;

        public RepositoryBase(ApplicationDbContext context)
        {
            _context = context;
        }

        public IQueryable<T> Find(bool trackChanges = true)
        {
            // Untracked results are not watched for edits; to save one, pass it to UpdateAsync,
            // which attaches it.
            return trackChanges ? _context.Set<T>() : _context.Set<T>().AsNoTracking();
        }

        public IQueryable<T> Find(Expression<Func<T, bool>> predicate, bool trackChanges = true)
        {
            // The predicate is added to the query, not run here; the database executes it once the
            // caller enumerates.
            return Find(trackChanges).Where(predicate);
        }

        public async Task<T> GetByIdAsync(Guid id)
        {
            // FindAsync returns an entity this context already tracks with that key without
            // querying, and null when no row has it.
            return await _context.Set<T>().FindAsync(id);
        }

        public Task<bool> AnyAsync(Expression<Func<T, bool>> predicate)
        {
            return _context.Set<T>().AnyAsync(predicate);
        }

        public Task AddAsync(T entity)
        {
            _context.Set<T>().Add(entity);
            return _context.SaveChangesAsync();
        }

        public Task AddRangeAsync(IEnumerable<T> entities)
        {
            _context.Set<T>().AddRange(entities);
            return _context.SaveChangesAsync();
        }

        public Task UpdateAsync(T entity)
        {
            // Update attaches the entity and marks all its properties modified, so every column is
            // written, not only changed ones.
            _context.Set<T>().Update(entity);
            return _context.SaveChangesAsync();
        }

        public Task UpdateRangeAsync(IEnumerable<T> entities)
        {
            _context.Set<T>().UpdateRange(entities);
            return _context.SaveChangesAsync();
        }

        public Task DeleteAsync(T entity)
        {
            _context.Set<T>().Remove(entity);
            return _context.SaveChangesAsync();
        }

        public Task DeleteRangeAsync(IEnumerable<T> entities)
        {
            _context.Set<T>().RemoveRange(entities);
            return _context.SaveChangesAsync();
        }
    }
}
