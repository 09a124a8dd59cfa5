/*
 * Listing result: the rows of one page plus its PageInfo, built through the static PaginationInfo
 * factory.
 */
namespace Infrastructure.Utilities
{
    public class PaginationResponse<T>
    {
        public List<T> Data { get; set; }
        public PageInfo PageInfo { get; set; }

        public static PaginationResponse<T> PaginationInfo(List<T> data, PageInfo pageInfo)
        {
            return new PaginationResponse<T> { Data = data, PageInfo = pageInfo };
        }
    }
}
