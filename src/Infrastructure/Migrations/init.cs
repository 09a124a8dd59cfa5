namespace Infrastructure.Migrations
{
    using Infrastructure.Modules.Users.Entities;
    using Infrastructure.Persistence.Contexts;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20220717094222_init")]
    public partial class init : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "ProductType",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Image = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductType", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "RegisterRestaurant",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    RestaurantName = table.Column<string>(type: "TEXT", nullable: true),
                    Address = table.Column<string>(type: "TEXT", nullable: true),
                    AddressType = table.Column<int>(type: "INTEGER", nullable: true),
                    EmailAddress = table.Column<string>(type: "TEXT", nullable: true),
                    FullName = table.Column<string>(type: "TEXT", nullable: true),
                    PhoneNumber = table.Column<string>(type: "TEXT", nullable: true),
                    Status = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_RegisterRestaurant", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "RegisterShipper",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    EmailAddress = table.Column<string>(type: "TEXT", nullable: true),
                    FullName = table.Column<string>(type: "TEXT", nullable: true),
                    PhoneNumber = table.Column<string>(type: "TEXT", nullable: true),
                    PasswordHash = table.Column<string>(type: "TEXT", nullable: true),
                    Status = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_RegisterShipper", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "Role",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Role", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "User",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    EmailAddress = table.Column<string>(type: "TEXT", nullable: false),
                    Avatar = table.Column<string>(type: "TEXT", nullable: true),
                    ExternalId = table.Column<Guid>(type: "TEXT", nullable: false),
                    PasswordHash = table.Column<string>(type: "TEXT", nullable: false),
                    FullName = table.Column<string>(type: "TEXT", nullable: false),
                    PhoneNumber = table.Column<string>(type: "TEXT", nullable: true),
                    RoleId = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: true),
                    CodeExpires = table.Column<DateTime>(type: "TEXT", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_User", x => x.Id);
                    table.ForeignKey("FK_User_Role_RoleId", x => x.RoleId, "Role", "Id", onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "Order",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    UserId = table.Column<Guid>(type: "TEXT", nullable: false),
                    ShipperId = table.Column<Guid>(type: "TEXT", nullable: false),
                    Address = table.Column<string>(type: "TEXT", nullable: true),
                    PhoneNumber = table.Column<string>(type: "TEXT", nullable: true),
                    Note = table.Column<string>(type: "TEXT", nullable: true),
                    Total = table.Column<double>(type: "REAL", nullable: true),
                    ShippingFee = table.Column<long>(type: "INTEGER", nullable: false),
                    OrderStatus = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Order", x => x.Id);
                    table.ForeignKey("FK_Order_User_UserId", x => x.UserId, "User", "Id", onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "Restaurant",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Address = table.Column<string>(type: "TEXT", nullable: true),
                    Banner = table.Column<string>(type: "TEXT", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    UserId = table.Column<Guid>(type: "TEXT", nullable: false),
                    AddressType = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Restaurant", x => x.Id);
                    table.ForeignKey("FK_Restaurant_User_UserId", x => x.UserId, "User", "Id", onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "Category",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    RestaurantId = table.Column<Guid>(type: "TEXT", nullable: false),
                    IsShow = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Category", x => x.Id);
                    table.ForeignKey("FK_Category_Restaurant_RestaurantId", x => x.RestaurantId, "Restaurant", "Id", onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "Product",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Price = table.Column<double>(type: "REAL", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    Image = table.Column<string>(type: "TEXT", nullable: true),
                    ProductTypeId = table.Column<Guid>(type: "TEXT", nullable: false),
                    RestaurantId = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Product", x => x.Id);
                    table.ForeignKey("FK_Product_ProductType_ProductTypeId", x => x.ProductTypeId, "ProductType", "Id", onDelete: ReferentialAction.Cascade);
                    table.ForeignKey("FK_Product_Restaurant_RestaurantId", x => x.RestaurantId, "Restaurant", "Id", onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "Cart",
                columns: table => new
                {
                    UserId = table.Column<Guid>(type: "TEXT", nullable: false),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: false),
                    Amount = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Cart", x => new { x.ProductId, x.UserId });
                    table.ForeignKey("FK_Cart_Product_ProductId", x => x.ProductId, "Product", "Id", onDelete: ReferentialAction.Cascade);
                    table.ForeignKey("FK_Cart_User_UserId", x => x.UserId, "User", "Id", onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "OrderDetail",
                columns: table => new
                {
                    OrderId = table.Column<Guid>(type: "TEXT", nullable: false),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: false),
                    Amount = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OrderDetail", x => new { x.OrderId, x.ProductId });
                    table.ForeignKey("FK_OrderDetail_Order_OrderId", x => x.OrderId, "Order", "Id", onDelete: ReferentialAction.Cascade);
                    table.ForeignKey("FK_OrderDetail_Product_ProductId", x => x.ProductId, "Product", "Id", onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "RestaurantFeedBack",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Content = table.Column<string>(type: "TEXT", nullable: true),
                    IsLike = table.Column<bool>(type: "INTEGER", nullable: false),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: false),
                    UserId = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_RestaurantFeedBack", x => x.Id);
                    table.ForeignKey("FK_RestaurantFeedBack_Product_ProductId", x => x.ProductId, "Product", "Id", onDelete: ReferentialAction.Cascade);
                    table.ForeignKey("FK_RestaurantFeedBack_User_UserId", x => x.UserId, "User", "Id", onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(name: "IX_Cart_UserId", table: "Cart", column: "UserId");
            migrationBuilder.CreateIndex(name: "IX_Category_RestaurantId", table: "Category", column: "RestaurantId");
            migrationBuilder.CreateIndex(name: "IX_Order_UserId", table: "Order", column: "UserId");
            migrationBuilder.CreateIndex(name: "IX_OrderDetail_ProductId", table: "OrderDetail", column: "ProductId");
            migrationBuilder.CreateIndex(name: "IX_Product_ProductTypeId", table: "Product", column: "ProductTypeId");
            migrationBuilder.CreateIndex(name: "IX_Product_RestaurantId", table: "Product", column: "RestaurantId");
            migrationBuilder.CreateIndex(name: "IX_Restaurant_UserId", table: "Restaurant", column: "UserId");
            migrationBuilder.CreateIndex(name: "IX_RestaurantFeedBack_ProductId", table: "RestaurantFeedBack", column: "ProductId");
            migrationBuilder.CreateIndex(name: "IX_RestaurantFeedBack_UserId", table: "RestaurantFeedBack", column: "UserId");
            migrationBuilder.CreateIndex(name: "IX_User_RoleId", table: "User", column: "RoleId");

            migrationBuilder.InsertData(
                table: "Role",
                columns: new[] { "Id", "Name" },
                columnTypes: new[] { "TEXT", "TEXT" },
                values: new object[,]
                {
                    { Role.RestaurantRoleId, "Restaurant" },
                    { Role.ShipperRoleId, "Shipper" }
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(name: "Cart");
            migrationBuilder.DropTable(name: "Category");
            migrationBuilder.DropTable(name: "OrderDetail");
            migrationBuilder.DropTable(name: "RegisterRestaurant");
            migrationBuilder.DropTable(name: "RegisterShipper");
            migrationBuilder.DropTable(name: "RestaurantFeedBack");
            migrationBuilder.DropTable(name: "Order");
            migrationBuilder.DropTable(name: "Product");
            migrationBuilder.DropTable(name: "ProductType");
            migrationBuilder.DropTable(name: "Restaurant");
            migrationBuilder.DropTable(name: "User");
            migrationBuilder.DropTable(name: "Role");
        }
    }
}
