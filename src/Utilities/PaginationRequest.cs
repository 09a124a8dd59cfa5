namespace Infrastructure.Utilities
{
    /// <summary>
    /// Current counts pages from 1; OrderByQuery is a dynamic LINQ ordering such as "Name desc".
    /// </summary>
    public class PaginationRequest
    {
        public string SearchContent { get; set; }
        public string OrderByQuery { get; set; }
        public int Current { get; set; } = 1;
        public int PageSize { get; set; } = 10;
    }
}
