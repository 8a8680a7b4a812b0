/*
 * Integration tests for the shop side run each scenario against the live repositories, so every
 * assertion checks data that an earlier call in the same test wrote. Category creates a uniquely
 * named service type, and NewProduct files a three-row product under it. The product page,
 * listing, featured, keyword search, admin filter, question-and-answer and review checks then
 * query that data back. Random suffixes on names and keywords keep rows from other runs out of
 * Single and Equal checks on shared tables.
 */
using CydaRel.Repository.Admin;
using CydaRel.Repository.Service_Provider;
using CydaRel.Repository.Shop;
using System;
using System.Collections.Generic;
using System.Linq;
using ViewModels.Products;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// The six-character random suffix keeps each category name unique, so the id that comes back
    /// belongs to this test alone.
    /// </summary>
    static int Category() => new Application_Configuration_Repository()._add_serviceType(0, 1, 0, "", "Shop" + Guid.NewGuid().ToString("N").Substring(0, 6));

    /// <summary>
    /// Every product gets three inventory rows: color 3 in sizes M and L at price and price+1, and
    /// color 5 in size L at price+2. It also sets a discount of 10 with type 1, and its subcategory
    /// is always category+1, which the listing test relies on.
    /// </summary>
    static int NewProduct(int category, string name, double price, string keywords = "")
    {
        // Each product gets its own new seller row, and the id Db.Insert returns is stored as the
        // product's ServiceProvider_ID.
        int provider = Db.Insert("INSERT INTO ServiceProvider (ServiceProvider_Name) VALUES ('Seller')");
        return new ProductEvents_Repository()._submit_product_detail(new ProductViewModels
        {
            Name = name, CategoryId = category, Sub_CategoryId = category + 1, ServiceProvider_ID = provider, SearchKeywords = keywords, DiscountType = 1, Discount = 10,
            Inventory = new List<InventoryViewModel> {
                new InventoryViewModel { ColorId = 3, size = "M", Quantity = 4, Price = price },
                new InventoryViewModel { ColorId = 3, size = "L", Quantity = 2, Price = price + 1 },
                new InventoryViewModel { ColorId = 5, size = "L", Quantity = 1, Price = price + 2 } },
            attributes = new List<ViewModels.Commans.AttributesViewModel>()
        });
    }

    [Fact]
    public void ProductPageVariantsPricesAndQuantities()
    {
        var shop = new Product_Repository();
        int id = NewProduct(Category(), "Jacket", 50);
        var page = shop._GetProductDetailById(id);
        // The page header takes its price and color from the first inventory row, which is 50 and
        // color 3.
        Assert.Equal(("Jacket", 50.0, 3, 2), (page.Name, page.Price, page.ColorId, page.sizeId));

        Assert.Equal(new[] { "Red", "Blue" }, shop._get_product_color_details(id).Select(c => c.ColorName));
        // Color 5 has only an L row, so one size comes back; color 3 has both M and L.
        Assert.Equal(new[] { "L" }, shop._get_product_Size_details(id, 5).Select(s => s.Size));
        Assert.Equal(2, shop._get_product_Size_details(id, 3).Count);
        // Going by these expectations, size id 3 with color 3 picks the second row: price 50+1=51,
        // plus the product-level discount of 10 with type 1.
        var price = shop._get_product_price_details(id, 3, 3);
        Assert.Equal((51.0, 10.0, 1), (price.Price, price.Discount, price.DiscountType));
        // Quantities come back as strings. The same color and size give that row's Quantity of 2.
        Assert.Equal("2", shop._getProductQuanitity(id, 3, 3));
        // Color 5 has no row in size 2, so a missing combination gives "0" rather than an error.
        Assert.Equal("0", shop._getProductQuanitity(id, 5, 2));
    }

    [Fact]
    public void ListingsByCategoryFeaturedAndKeyword()
    {
        var shop = new Product_Repository();
        int category = Category();
        int cheap = NewProduct(category, "Bowl", 5, "kitchen"), dear = NewProduct(category, "Pan", 30, "kitchen");
        // The second argument picks the matched column. "category" with price_desc orders Pan (30)
        // before Bowl (5).
        Assert.Equal(new[] { dear, cheap }, shop._getProductByCategory(category, "category", "price_desc").Select(p => p.ID));
        // NewProduct set Sub_CategoryId to category+1, so a subcategory query on that id finds
        // both products, cheapest first.
        Assert.Equal(new[] { cheap, dear }, shop._getProductByCategory(category + 1, "subcategory", "price_asc").Select(p => p.ID));
        // The same id used in category mode matches no product's CategoryId, so the result is
        // empty.
        Assert.Empty(shop._getProductByCategory(category + 1, "category", ""));

        new ProductEvents_Repository().makePopularProducts(dear, 1, "featured");
        // The featured entry carries the product's lowest inventory price, 30, which is the first
        // row.
        Assert.Contains(shop._get_featured_products(), p => p.ID == dear && p.Price == 30);
        Assert.DoesNotContain(shop._get_featured_products(), p => p.ID == cheap);

        // A GUID keyword that no other product holds makes the search result a single known row.
        string word = Guid.NewGuid().ToString("N");
        int found = NewProduct(category, "Pot", 9, word);
        var hits = new AdvanceSearchEvents_Repository()._getProductByKeword(word, "newest");
        // count reports the total number of matches, here 1.
        Assert.Equal((found, 1), (hits.Single().ID, hits.Single().count));
    }

    [Fact]
    public void ShopFiltersShowWhatTheAdminAdded()
    {
        var admin = new AdminFilterEvents_Repository();
        int category = Category();
        // _AddFilterName returns the new filter id as a string. Subcategory 90900 is a fixed id
        // shared by every run.
        int filter = int.Parse(admin._AddFilterName(new FilterNameViewModel { CategoryId = category, Sub_CategoryId = 90900, FilterName = "Brand" }));
        admin.addFilterValues(new FilterValuesViewModel { FilterId = filter, CategoryId = category, Sub_CategoryId = 90900, FilterValue = "Acme" });

        var filters = new Shop_Filter_Events_Repository();
        Assert.Equal(filter, filters._getFilterByCategory(category, "category").Single().FilterId);
        // Other runs also attach filters to subcategory 90900, so this uses Contains rather than
        // Single.
        Assert.Contains(filters._getFilterByCategory(90900, "subcategory"), f => f.FilterId == filter);
        Assert.Equal("Acme", filters._getFilterValuesByCategory(filter, category, "category").Single().FilterValue);
        // Filter values are scoped by category as well as filter id, so the right filter under
        // another category gives nothing.
        Assert.Empty(filters._getFilterValuesByCategory(filter, category + 1, "category"));
    }

    [Fact]
    public void QuestionsAndAnswers()
    {
        var discussion = new Product_QuestionAnswer_Repository();
        int product = NewProduct(Category(), "Lamp", 20);
        // _AddProductQuestion returns the new question id as a string, which the answers below
        // refer to.
        int question = int.Parse(discussion._AddProductQuestion(new ProductDiscussionViewModel { ProductId = product, MemId = 4, Question = "Bulb?" }));
        Assert.Equal(("Bulb?", 4), discussion._getProductQuestionById(product).Select(q => (q.Question, q.MemId)).Single());

        discussion.addProductQueriesAnswer(new ProductQueriesAnswerViewModel { QuestionId = question, MemId = 5, Answer = "E27" });
        discussion.addProductQueriesAnswer(new ProductQueriesAnswerViewModel { QuestionId = question, MemId = 6, Answer = "Yes" });
        // Answers come back in the order they were added.
        Assert.Equal(new[] { "E27", "Yes" }, discussion.getQueriesAllAnswer(question).Select(a => a.Answer));
        // The comment total counts the question plus both answers: 1 + 2 = 3.
        Assert.Equal(3, discussion._getTotalCommentOnProduct(product));
        // A product id with no rows gives 0, not an error.
        Assert.Equal(0, discussion._getTotalCommentOnProduct(-1));
    }

    [Fact]
    public void ReviewsRatingsAndLikes()
    {
        var reviews = new ReviewRatingEvent_Repository();
        int product = NewProduct(Category(), "Chair", 40);
        // A product with no reviews averages 0.
        Assert.Equal(0, reviews._get_average_rating(product));
        reviews._submit_Product_ReviewRating(new ReviewRatingViewModel { Product_Id = product, MemberId = 1, Product_Rating = 2, Product_Comment = "meh" });
        reviews._submit_Product_ReviewRating(new ReviewRatingViewModel { Product_Id = product, MemberId = 2, Product_Rating = 5, Product_Comment = "great" });
        // Member 1 reviews a second time. The checks below show this replaces the earlier "meh"
        // rating of 2 instead of adding a row.
        reviews._submit_Product_ReviewRating(new ReviewRatingViewModel { Product_Id = product, MemberId = 1, Product_Rating = 4, Product_Comment = "better" });

        Assert.Equal(new[] { "better", "great" }, reviews._get_ReviewRatingByProductId(product).Select(r => r.Product_Comment).OrderBy(c => c));
        // Only the latest review per member counts: (4 + 5) / 2 = 4.5.
        Assert.Equal(4.5, reviews._get_average_rating(product));

        Assert.Equal("1", reviews._addProductLike(new ReviewRatingViewModel { Product_Id = product, MemberId = 1 }));
        // A repeat like from the same member leaves the count at "1". Each call returns the
        // product's running like total.
        Assert.Equal("1", reviews._addProductLike(new ReviewRatingViewModel { Product_Id = product, MemberId = 1 }));
        Assert.Equal("2", reviews._addProductLike(new ReviewRatingViewModel { Product_Id = product, MemberId = 2 }));
        Assert.Equal("2", reviews.getTotalLikeByProdId(product, 1));
    }
}
