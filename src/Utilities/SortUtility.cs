using System.Linq.Dynamic.Core;

namespace Infrastructure.Utilities
{
    public static class SortUtility<T>
    {
        /// <summary>
        /// Orders by a dynamic LINQ ordering such as "Name desc"; none leaves the order as it is.
        /// </summary>
        public static IQueryable<T> ApplySort(IQueryable<T> query, string orderByQuery)
        {
            return string.IsNullOrWhiteSpace(orderByQuery) ? query : query.OrderBy(orderByQuery);
        }
    }
}
