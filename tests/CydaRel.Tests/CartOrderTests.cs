/*
 * Drives the shopping flow against the database: a seller and a one-variant product are created,
 * then the cart, wishlist, billing address and order repositories are called in checkout order.
 * NewProduct is the fixture, so each test gets its own provider and product ids. Orders are
 * created empty, filled with detail rows, and then the cart is cleared. The results are read back
 * per member, per order, per seller and per product, ending with a return request.
 */
using CydaRel.Repository.Service_Provider;
using CydaRel.Repository.Shop;
using System.Collections.Generic;
using System.Linq;
using ViewModels.Products;
using Xunit;

public class CartOrderTests
{
    readonly CartEvent_Repository cart = new CartEvent_Repository();
    readonly OrderManagement_Repository orders = new OrderManagement_Repository();

    /// <summary>
    /// Inserts a seller with SQL, then submits a product with one inventory row and no attributes.
    /// Shipping charge 3 and price 7 are the numbers that later assertions expect.
    /// </summary>
    static (int provider, int product) NewProduct()
    {
        int provider = Db.Insert("INSERT INTO ServiceProvider (ServiceProvider_Name) VALUES ('Seller')");
        int product = new ProductEvents_Repository()._submit_product_detail(new ProductViewModels
        {
            Name = "Mug", ServiceProvider_ID = provider, ShippingCharge = 3, Discount = 1,
            Inventory = new List<InventoryViewModel> { new InventoryViewModel { ColorId = 2, size = "S", Quantity = 9, Price = 7 } },
            attributes = new List<ViewModels.Commans.AttributesViewModel>()
        });
        return (provider, product);
    }

    [Fact]
    public void CartAddsUpTheSameVariantAndRemovesItems()
    {
        int member = Db.NewMember();
        var (provider, product) = NewProduct();
        string first = cart._addProductInCart(member, new CartViewModel { ID = product, ColorId = 2, sizeId = 1, Quantity = 1 });
        // Adding the same product, color and size again returns the same cart id, so quantities
        // merge: 1 + 2 gives the 3 read back below.
        Assert.Equal(first, cart._addProductInCart(member, new CartViewModel { ID = product, ColorId = 2, sizeId = 1, Quantity = 2 }));
        // With no color or size this add becomes a separate cart row.
        cart._addProductInCart(member, new CartViewModel { ID = product, Quantity = 1 });

        var items = cart._getCartProducts(member);
        // Rows come back in the order they were added. The row with no variant reads its color and
        // size as empty strings, not null.
        Assert.Equal(new[] { (3, "White", "S"), (1, "", "") }, items.Select(i => (i.Quantity, i.ColorName, i.size)));
        Assert.Equal(("Mug", provider, 3), (items[0].Name, items[0].ServiceProvider_ID, items[0].ShippingCharge));

        // Removal checks ownership: another member id removes nothing and gets "0", while the
        // owner gets "1".
        Assert.Equal("0", cart._removeCartProduct(member + 1, items[1].Cartid));
        Assert.Equal("1", cart._removeCartProduct(member, items[1].Cartid));
        Assert.Single(cart._getCartProducts(member));
    }

    [Fact]
    public void WishlistAndBillingAddresses()
    {
        int member = Db.NewMember();
        var (_, product) = NewProduct();
        // Adding the same wishlist product twice returns the same value and leaves the count at 1.
        Assert.Equal(cart._addProductInWishlist(member, product), cart._addProductInWishlist(member, product));
        Assert.Equal("1", cart._getWishlistProductsCount(member));
        // The wishlist price is taken from the inventory row, 7.
        Assert.Equal(("Mug", 7.0), cart._getWishlistProducts(member).Select(p => (p.Name, p.Price)).Single());

        int home = int.Parse(cart._addBillingAddress(new BillingAddressViewModel { MemberId = member, FirstName = "Ann", PinCode = "123", TypeOfAddr = "Home" }));
        cart._addBillingAddress(new BillingAddressViewModel { MemberId = member, FirstName = "Ann", PinCode = "456", TypeOfAddr = "Work" });
        // Address id 0 lists all of the member's addresses. A real id returns only that address,
        // with status 1.
        Assert.Equal(2, cart._user_billing_address(member, 0).Count);
        var address = cart._user_billing_address(member, home).Single();
        Assert.Equal(("123", "Home", 1), (address.PinCode, address.TypeOfAddr, address.Status));
    }

    [Fact]
    public void OrdersFromCartToSales()
    {
        int member = Db.NewMember();
        var (provider, product) = NewProduct();
        cart._addProductInCart(member, new CartViewModel { ID = product, ColorId = 2, sizeId = 1, Quantity = 2 });

        int order = orders._generateOrderId(new OrderViewModal { MemId = member, AddressId = 5, ServiceProviderId = provider, PaymentMethod = "COD" });
        // This order has no address and still gets an id, so the member ends up with two orders.
        int empty = orders._generateOrderId(new OrderViewModal { MemId = member, ServiceProviderId = provider, PaymentMethod = "Card" });
        Assert.True(orders._addProductInOrderDetail(new OrderDetailViewModal { OrderId = order, ProductId = product, Price = 7, Quantity = 2, ColorId = 2, sizeId = 1 }) > 0);
        // _makeEmptyCart returns the number of cart rows removed, here the one row added above.
        Assert.Equal(1, orders._makeEmptyCart(member));
        Assert.Empty(cart._getCartProducts(member));

        var listed = orders._getOrderListOfMember(member);
        // Orders are listed with the later one first, and each has an order date filled in.
        Assert.Equal(new[] { empty, order }, listed.Select(o => o.OrderId));
        Assert.All(listed, o => Assert.NotEqual(default, o.OrderDate));
        Assert.Equal(("COD", 5), (orders._getOrderbyOrderid(order).PaymentMethod, orders._getOrderbyOrderid(order).AddressId));
        // An unknown order id gives null instead of an exception.
        Assert.Null(orders._getOrderbyOrderid(-1));
        Assert.Equal((2, 7.0), orders._getOrderDetailByOrderId(order).Select(d => (d.Quantity, d.Price)).Single());

        // Both orders count for the seller, but only the one with a detail row shows up as sold.
        Assert.Equal(2, orders._getAllOrderBySid(provider).Count);
        Assert.Equal("COD", orders._getsoldProductBySellerId(provider).Single().PaymentMethod);
        Assert.Equal(order, orders._getSoldProductById(product).Single().OrderId);
        Assert.True(orders._addProductReturnRequest(new ReturnProductViewModel { OrderId = order, Product_Id = product, ReasonId = 1, Comment = "broken" }) > 0);
        // The return comment is read straight from the table.
        Assert.Equal("broken", Db.Scalar("SELECT Comment FROM ProductReturn WHERE OrderId = @p0", order));
    }
}
