namespace Infrastructure.Migrations
{
    using Infrastructure.Persistence.Contexts;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20220717094222_init")]
    public partial class init : Migration
    {
    }
}
