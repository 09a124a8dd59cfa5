/*
 * Adds an optional role filter to the shared paging fields.
 */
using Infrastructure.Utilities;
using System;

namespace Infrastructure.Modules.Users.Requests
{
    public class GetUserRequest : PaginationRequest
    {
        public Guid? RoleId { get; set; }
    }
}
