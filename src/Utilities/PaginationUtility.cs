/*
 * Runs a query in two round trips, a count of all matching rows and then one page of them,
 * returned as a list that also carries PageInfo.
 */
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Utilities
{
    public class PageInfo
    {
        public int CurrentPage { get; set; }
        public int PageSize { get; set; }
        public int TotalCount { get; set; }
    }

    /// <summary>
    /// One page of a query, with the page's place in the whole.
    /// </summary>
    public class PaginationUtility<T> : List<T>
    {
        public PageInfo PageInfo { get; private set; }

        public static async Task<PaginationUtility<T>> ToPagedListAsync(IQueryable<T> query, int current, int pageSize)
        {
            var page = new PaginationUtility<T>
            {
                PageInfo = new PageInfo { CurrentPage = current, PageSize = pageSize, TotalCount = await query.CountAsync() }
            };
            // Pages count from 1: current 2 with pageSize 1 skips 1 row and takes 1. Sort the
            // query first, or which rows land on a page is not fixed.
            page.AddRange(await query.Skip((current - 1) * pageSize).Take(pageSize).ToListAsync());
            return page;
        }
    }
}
