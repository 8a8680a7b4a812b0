/*
 * Tests the product repository against the database. Products are submitted with inventory rows
 * and attributes, read back and edited. They are listed per provider with paging and with popular
 * and featured flags, given media tagged by colour and a feature photo, and exported and then
 * imported back as a table. NewProduct is the shared setup: it creates an attribute row and
 * submits a product with two inventory rows and that attribute. Each test makes its own provider,
 * so listings by provider hold only that test's products.
 */
using CydaRel.Repository.Service_Provider;
using CydaRel.Repository.Shop;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ViewModels.Commans;
using ViewModels.Products;
using Xunit;

public class ProductTests
{
    readonly ProductEvents_Repository products = new ProductEvents_Repository();

    /// <summary>
    /// Only the provider name is set, which is all these tests use when they list by provider.
    /// </summary>
    static int NewProvider() => Db.Insert("INSERT INTO ServiceProvider (ServiceProvider_Name) VALUES ('Shop')");

    /// <summary>
    /// Submits two inventory rows (colour 3, size M, quantity 4 at 9.5, and colour 1, size 4,
    /// quantity 1 at 12) and one attribute, then returns the id the repository gives back.
    /// </summary>
    int NewProduct(int provider, string name = "Tee", int category = 0)
    {
        int attribute = Db.Insert("INSERT INTO Attributes (ItemCatId, Attribute) VALUES (90001, 'Fabric')");
        return products._submit_product_detail(new ProductViewModels
        {
            Name = name, SKU = "T-1", CategoryId = category, ServiceProvider_ID = provider, Discount = 5, DiscountType = 1, ShippingCharge = 2,
            Inventory = new List<InventoryViewModel> {
                new InventoryViewModel { ColorId = 3, Quantity = 4, size = "M", Price = 9.5 },
                new InventoryViewModel { ColorId = 1, Quantity = 1, size = "4", Price = 12 } },
            attributes = new List<AttributesViewModel> { new AttributesViewModel { AttributeId = attribute, AttributeValue = "Cotton" } }
        });
    }

    [Fact]
    public void ProductsWithInventoryAndAttributes()
    {
        int provider = NewProvider();
        int id = NewProduct(provider);
        var detail = products._GetProductDetailById(id);
        Assert.Equal(("Tee", provider, 5.0, 1), (detail.Name, detail.ServiceProvider_ID, detail.Discount, detail.DiscountType));

        var inventory = products._get_product_inventory_details(id);
        // The test expects the inventory in insertion order, with colour and size read back as
        // names rather than the raw values submitted.
        Assert.Equal(new[] { ("Red", "M", 9.5), ("Black", "XL", 12.0) }, inventory.Select(i => (i.ColorName, i.size, i.Price)));
        Assert.Equal(("Fabric", "Cotton"), products._product_attributes_details(id).Select(a => (a.AttributeName, a.AttributeValue)).Single());

        detail.Name = "Shirt";
        // Keeping the first row's InventoryId makes the resubmit update that row in place; the
        // second row is not in the list and is removed separately below.
        detail.Inventory = new List<InventoryViewModel> { new InventoryViewModel { InventoryId = inventory[0].InventoryId, ColorId = 3, Quantity = 7, size = "L", Price = 10 } };
        detail.attributes = new List<AttributesViewModel>();
        // Resubmitting an existing product returns that product's own id instead of a new one.
        Assert.Equal(id, products._submit_product_detail(detail));
        Assert.Equal((7, "L"), products._get_product_inventory_details(id).Select(i => (i.Quantity, i.size)).First());
        // removeInventoryRow reports a deleted row as the string 1.
        Assert.Equal("1", products.removeInventoryRow(inventory[1].InventoryId));
        Assert.Equal("Shirt", products._GetProductDetailById(id).Name);
        // A product with no inventory list is expected to be refused with id 0.
        Assert.Equal(0, products._submit_product_detail(new ProductViewModels { Name = "No inventory" }));
    }

    [Fact]
    public void ProviderListingAndPopularFlags()
    {
        int provider = NewProvider();
        // The two products use different categories so that the later call can filter down to the
        // second one.
        int first = NewProduct(provider, "Alpha", 90005), second = NewProduct(provider, "Beta", 90006);
        // With 2 and 1 as the last arguments, one row comes back: the first product, with count 2
        // covering both products and price 9.5 from its first inventory row.
        var page = products._getServicesBySerProId(provider, 0, "", 2, 1).Single();
        Assert.Equal((first, 2, 9.5), (page.ID, page.count, page.Price));
        Assert.Equal(second, products._getServicesBySerProId(provider, 90006, "", 1, 10).Single().ID);

        // makePopularProducts returns an empty string on success, and its third argument chooses
        // which flag is set.
        Assert.Equal("", products.makePopularProducts(first, 1, "popular"));
        Assert.Equal("", products.makePopularProducts(first, 1, "featured"));
        // Searching for Alpha narrows the listing to the product that was just flagged both ways.
        var listed = products._getServicesBySerProId(provider, 0, "Alpha", 1, 10).Single();
        Assert.Equal((1, 1), (listed.popular, listed.featured));
    }

    [Fact]
    public void MediaByColourAndFeaturePhoto()
    {
        int id = NewProduct(NewProvider());
        // Both media rows are added in one call, and the result is the number added, returned as a
        // string.
        Assert.Equal("2", products._addProductMediaWithColor(new List<MediaViewModel> {
            new MediaViewModel { Product_Id = id, ColorId = 3, Media_name = "a", Media_path = "a.jpg", MediaType = "image", UploadedBy = 1 },
            new MediaViewModel { Product_Id = id, ColorId = 1, Media_name = "b", Media_path = "b.mp4", MediaType = "video", UploadedBy = 1 } }));

        // Colour id 3 with an empty media type returns only the image.
        var red = products._GetProductMedia(id, "", 3).Single();
        Assert.Equal("a.jpg", red.Media_path);
        // The type video with colour 0 returns only the video, so 0 and the empty string stand for
        // no filter here.
        int video = products._GetProductMedia(id, "video", 0).Single().Media_Id;
        Assert.Equal("1", products.makeFeaturePhoto(video, id));
        int other = NewProduct(NewProvider());
        products._addProductMediaWithColor(new List<MediaViewModel> {
            new MediaViewModel { Product_Id = other, ColorId = 3, Media_name = "c", Media_path = "c.jpg", MediaType = "image", UploadedBy = 1 } });
        // Media from another product cannot become this product's feature photo, and the call
        // returns 0.
        Assert.Equal("0", products.makeFeaturePhoto(products._GetProductMedia(other, "", 0).Single().Media_Id, id));
        // After the change, the video comes first in the unfiltered list and carries FeatureMedia
        // 1.
        Assert.Equal(("b.mp4", 1), products._GetProductMedia(id, "", 0).Select(m => (m.Media_path, m.FeatureMedia)).First());
        // Removing the same media twice returns 1 and then 0, so the result tells whether a row
        // was actually deleted.
        Assert.Equal("1", products._removeMediaById(red.Media_Id));
        Assert.Equal("0", products._removeMediaById(red.Media_Id));
        Assert.Single(products._GetProductMedia(id, "", 0));
    }

    [Fact]
    public void ExportedProductsImportBack()
    {
        int provider = NewProvider();
        int id = NewProduct(provider, "Export");
        // The export joins inventory as colour:size:quantity:price with commas between rows, and
        // discount type 1 reads as Percentage.
        var exported = products._getAllProductsBySerProId(provider).Single();
        Assert.Equal(("Red:M:4:9.5,Black:XL:1:12", "Percentage"), (exported.InventoryString, exported.DiscountTypeName));

        var table = new DataTable();
        // The columns follow the import layout: id, SKU, name, inventory string, discount type
        // name, discount, provider and the three category names.
        foreach (string column in new[] { "ID", "SKU", "Name", "inventory", "DiscountTypeName", "Discount", "ServiceProvider_ID", "Category", "SubCategory", "ItemCategory" }) table.Columns.Add(column);
        table.Rows.Add(id, exported.SKU, exported.Name, exported.InventoryString, exported.DiscountTypeName, exported.Discount, provider, exported.CategoryName, exported.SubCategoryName, exported.ProductTypeName);
        // Feeding the exported values straight back is expected to succeed with an empty result
        // string.
        Assert.Equal("", products.importProductList(table));
        var reopened = products._GetProductDetailById(id);
        Assert.Equal(("Export", "T-1", 0), (reopened.Name, reopened.SKU, reopened.ProductTypeId));
        // A second repository class reads the same product and must see the same name.
        Assert.Equal("Export", new Product_Repository()._GetProductDetailById(id).Name);

        table.Rows.Clear();
        // An existing id with new values updates the product and replaces its inventory with the
        // single row in the string.
        table.Rows.Add(id, "T-2", "Export v2", "White:S:3:4", "Amount", 1, provider);
        // Id 0 creates a new product; with only seven values given, the category columns are left
        // empty.
        table.Rows.Add(0, "N-1", "New one", "", "None", 0, provider);
        Assert.Equal("", products.importProductList(table));

        var after = products._getAllProductsBySerProId(provider);
        // The provider now has exactly the updated product and the new one, in that order.
        Assert.Equal(new[] { ("Export v2", "White:S:3:4", "Amount"), ("New one", "", "None") }, after.Select(p => (p.Name, p.InventoryString, p.DiscountTypeName)));
    }
}
