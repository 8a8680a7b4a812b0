/*
 * Checks lookup and sign-up helpers spread over several repositories: attributes, business details
 * added by members, user name checks, product colors, sizes and categories, and service types
 * added by members. Each test writes rows with unique names through one repository and reads them
 * back through another, so a member or admin write is checked against the admin listing that must
 * show it.
 */
using CydaRel.Repository.Admin;
using CydaRel.Repository.Comman;
using System;
using System.Linq;
using ViewModels.Commans;
using Xunit;

public class LookupTests
{
    static string Unique(string name) => name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);

    [Fact]
    public void AttributesAreAddedAndListed()
    {
        var attributes = new Attributes_Repository();
        int itemId = Db.Insert("INSERT INTO Sub_Category_Items (SubCatId, ItemCategory) VALUES (90001, 'Jeans')");
        string name = Unique("Fit");
        int id = int.Parse(attributes.addNewAttribute(new AttributesViewModel { ItemCatId = itemId, Attribute = name }));

        // The dropdown adds the item's name to each attribute as SubCategoryName.
        var added = attributes.getDropdownAttributes().Single(a => a.id == id);
        Assert.Equal((name, itemId, "Jeans"), (added.Attribute, added.ItemCatId, added.SubCategoryName));
        Assert.Contains(new Product_Comman_Repository()._getAttributesList(), a => a.id == id && a.AttributeName == name);
    }

    [Fact]
    public void MembersAddBusinessDetails()
    {
        var business = new Business_Detail_Repository();
        var configuration = new Application_Configuration_Repository();
        string industry = Unique("Farming");
        // The adding user's id and type string come before the name. The industry then shows up in
        // the admin listing.
        int industryId = business._addIndustry(5, "Mem", industry);
        Assert.Equal(industryId, configuration.getAllIndustries(1, 10, industry).Single().Mem_IndustryId);

        int typeId = business._addBusinessType(5, "Mem", "Dairy", industryId);
        Assert.Equal(typeId, configuration.getAllBusinesses(10, 1, "", industryId).Single().BusTypeId);

        string community = Unique("Growers");
        int communityId = business._addCommunity(5, "SP", community);
        Assert.Equal(communityId, configuration.getAllCommunities(1, 10, community).Single().CommunityId);
    }

    [Fact]
    public void SignUpChecks()
    {
        var business = new Business_Detail_Repository();
        int member = Db.NewMember(password: "pa55");
        string userName = (string)Db.Scalar("SELECT Mem_UserName FROM UserProfile WHERE Mem_ID = @p0", member);
        string email = (string)Db.Scalar("SELECT Email FROM UserProfile WHERE Mem_ID = @p0", member);

        // A user name and email that nobody has taken give "0".
        Assert.Equal("0", business._checkUserNameExist(Unique("free"), Unique("free") + "@example.com", "Mem"));
        // A taken user name with a different email gets a suggestion that starts with the name but
        // differs from it. With the member's own email, the name itself comes back.
        string suggestion = business._checkUserNameExist(userName, "other@example.com", "Mem");
        Assert.StartsWith(userName, suggestion);
        Assert.NotEqual(userName, suggestion);
        Assert.Equal(userName, business._checkUserNameExist(userName, email, "Mem"));

        // The password check returns 1 on a match and 0 otherwise.
        Assert.Equal(1, business._passCheckWithMember("pa55", member));
        Assert.Equal(0, business._passCheckWithMember("wrong", member));
    }

    [Fact]
    public void ProductLookups()
    {
        var lookups = new Product_Comman_Repository();
        // Colors and sizes come from seeded lookup rows that the test expects to exist.
        Assert.Contains(lookups._getColorsList(), c => c.ColorName == "Red" && c.ColorCode == "#FF0000");
        Assert.Contains(lookups._getSizeList(), s => s.Size == "XL" && s.SizeId > 0);

        string name = Unique("Clothes");
        int category = new Application_Configuration_Repository()._add_serviceType(0, 1, 0, "", name);
        Assert.Contains(lookups._getCategroyDropDown(), c => c.CategoryId == category);
        // A category with no products is missing from _getProductCategory. It appears there once a
        // product uses it.
        Assert.DoesNotContain(new CategoryEvents_Repository()._getProductCategory(), c => c.CategoryId == category);

        int product = Db.Insert("INSERT INTO Product (Name, CategoryId) VALUES ('Tee', @p0)", category);
        // Color ids 3, 1 and 3 collapse to two distinct colors, in the order asserted.
        Db.Insert("INSERT INTO ProductInventory (Product_Id, ColorId, Quantity) VALUES (@p0, 3, 1), (@p0, 1, 1), (@p0, 3, 2)", product);
        Assert.Equal(new[] { "Black", "Red" }, lookups._getProductColorByPrId(product).Select(c => c.ColorName));
        Assert.Contains(new CategoryEvents_Repository()._getProductCategory(), c => c.CategoryId == category && c.Category == name);
    }

    [Fact]
    public void MembersAddTheirOwnServiceType()
    {
        int category = new Application_Configuration_Repository()._add_serviceType(0, 1, 0, "", Unique("Repairs"));
        // A member-added service type becomes a child of the given category and is found by the
        // admin listing under that parent.
        int id = new ServicesEvent_Repository()._addServiceType(9, "SP", category, "Bikes");
        Assert.Equal(id, new Application_Configuration_Repository().getAllServiceType(category, "Bikes").Single().CategoryId);
    }
}
