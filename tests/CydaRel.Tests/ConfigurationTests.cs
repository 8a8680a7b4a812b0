/*
 * Checks the admin configuration repository: countries, states and cities, industries, business
 * types and communities, service types with subcategories, items and attributes, navigation menus
 * and two admin account jobs. Add methods insert when given id 0 and update when given an existing
 * id. They return the id, or -1 on failure. Listings take page, page size and a search string, and
 * add parent names to each row. Removals reply "0" when they succeed and anything else when they
 * are blocked.
 */
using CydaRel.Repository.Admin;
using System;
using System.Linq;
using ViewModels;
using Xunit;

public class ConfigurationTests
{
    readonly Application_Configuration_Repository repository = new Application_Configuration_Repository();
    /// <summary>
    /// Appends 8 hex characters of a GUID so names stay unique across runs.
    /// </summary>
    static string Unique(string name) => name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);

    [Fact]
    public void CountriesStatesAndCities()
    {
        string country = Unique("Country");
        int countryId = repository._add_new_country(0, country);
        int stateId = repository._add_new_state(0, countryId, "Kerala");
        int cityId = repository._add_new_city(0, stateId, "Kochi");

        Assert.Equal(country, repository.getAllCountries(1, 10, country).Single().CountryName);
        var state = repository.getAllStates(1, 10, "", countryId).Single();
        Assert.Equal((stateId, country), (state.ID, state.countryName));
        var city = repository.getAllCities(1, 10, "Kochi", stateId).Single();
        Assert.Equal((cityId, "Kerala", country), (city.Id, city.StateName, city.CountryName));

        // Updating an existing country returns its own id.
        Assert.Equal(countryId, repository._add_new_country(countryId, country + " renamed"));
        Assert.Equal(country + " renamed", repository.getAllCountries(1, 10, country).Single().CountryName);
    }

    [Fact]
    public void RemovalsAndTheConstraintThatBlocksThem()
    {
        int countryId = repository._add_new_country(0, Unique("Gone"));
        int stateId = repository._add_new_state(0, countryId, "Held");
        repository._add_new_city(0, stateId, "Town");

        // A state that still has a city can't be removed: the reply is not "0" and the row stays.
        Assert.NotEqual("0", repository._remove_state(stateId));
        Assert.Single(repository.getAllStates(1, 10, "", countryId));

        int emptyState = repository._add_new_state(0, countryId, "Empty");
        // The empty state is removed, so the single state left is the one holding the city.
        Assert.Equal("0", repository._remove_state(emptyState));
        Assert.Single(repository.getAllStates(1, 10, "", countryId));

        int lone = repository._add_new_country(0, Unique("Lone"));
        Assert.Equal("0", repository._remove_country(lone));
        // Page size 1000 keeps paging from hiding the removed country from this check.
        Assert.DoesNotContain(repository.getAllCountries(1, 1000, "Lone"), c => c.ID == lone);
        Assert.Equal(-1, repository._add_new_country(0, null));
    }

    [Fact]
    public void PagingCarriesTheTotalOnEveryRow()
    {
        string prefix = Unique("Paged");
        for (int i = 0; i < 3; i++) repository._add_new_industry(0, prefix + i);

        // Three rows end in 0, 1 and 2. Page 2 of size 2 holds only the one ending in 2, yet Count
        // still reports the total of 3.
        var second = repository.getAllIndustries(2, 2, prefix);
        Assert.Equal(prefix + "2", second.Single().IndustryName);
        Assert.Equal(3, second.Single().Count);
    }

    [Fact]
    public void IndustriesBusinessTypesAndCommunities()
    {
        string industry = Unique("Industry");
        int industryId = repository._add_new_industry(0, industry);
        Assert.Equal(industryId, repository.getAllIndustries(1, 10, industry).Single().Mem_IndustryId);

        int typeId = repository._add_businessType(0, 1, industryId, "Retail");
        var type = repository.getAllBusinesses(10, 1, "", industryId).Single();
        Assert.Equal((typeId, industryId, industry), (type.BusTypeId, type.IndustryId, type.IndustryName));

        string community = Unique("Community");
        int communityId = repository._add_community(0, 1, community);
        Assert.Equal(communityId, repository.getAllCommunities(1, 10, community).Single().CommunityId);
    }

    [Fact]
    public void ServiceTypesSubcategoriesItemsAndAttributes()
    {
        int parent = repository._add_serviceType(0, 1, 0, "", Unique("Parent"));
        string name = Unique("Type");
        // A service type with a parent id is created as its child. The parent's name is passed
        // too.
        int typeId = repository._add_serviceType(0, 1, parent, "Parent", name);
        Assert.Equal(typeId, repository.getAllServiceType(parent, "").Single().CategoryId);

        int subId = int.Parse(repository.add_new_Sub_Category(typeId, 0, "Shirts"));
        var sub = repository.getAllSubCategory(typeId, "").Single();
        Assert.Equal((subId, name, 1), (sub.SubCatId, sub.Category, sub.status));

        int itemId = Db.Insert("INSERT INTO Sub_Category_Items (SubCatId, ItemCategory) VALUES (@p0, 'Polo')", subId);
        Db.Insert("INSERT INTO Attributes (ItemCatId, Attribute) VALUES (@p0, 'Collar')", itemId);
        Assert.Equal(itemId, repository._get_sub_category_items(subId, "Po").Single().ItemCatId);
        Assert.Equal("Collar", repository._getAttributesList(itemId).Single().Attribute);

        // Removing a service type or subcategory returns "0" and sets its status to 0 without
        // deleting the row, so both still list below.
        Assert.Equal("0", repository._remove_serviceType(typeId, "ServiceType", 0));
        Assert.Equal("0", repository._remove_serviceType(subId, "SubCategory", 0));
        Assert.Equal(0, repository.getAllServiceType(parent, "").Single().status);
        Assert.Equal(0, repository.getAllSubCategory(typeId, "").Single().status);
    }

    [Fact]
    public void NavigationMenusAreSavedAndUpdated()
    {
        int category = repository._add_serviceType(0, 1, 0, "", Unique("Menu"));
        var navigation = new Navigatoin_Repository();
        // _save_menu_data returns the number of menus saved, as a string.
        Assert.Equal("2", navigation._save_menu_data(new[] {
            new NavigationViewModel { ServiceCatId = category, MenuTitle = "Home", MenuType = "link", MenuURL = "/", MenuDepth = 0, Position = 2 },
            new NavigationViewModel { ServiceCatId = category, MenuTitle = "Shop", MenuType = "link", MenuURL = "/shop", MenuDepth = 1, Position = 1 } }.ToList()));

        var menus = navigation.get_navigationBySerId(category);
        // Menus are ordered by Position, so Position 1 comes before Position 2.
        Assert.Equal(new[] { "Shop", "Home" }, menus.Select(m => m.MenuTitle));

        // An item with a MenuId updates that menu. Position 0 moves it to the front.
        navigation._save_menu_data(new[] { new NavigationViewModel { MenuId = menus[1].MenuId, ServiceCatId = category, MenuTitle = "Start", MenuURL = "/", Position = 0 } }.ToList());
        Assert.Equal(new[] { "Start", "Shop" }, navigation.get_navigationBySerId(category).Select(m => m.MenuTitle));
        // A menu with only a category id makes the call throw instead of returning an error
        // string.
        Assert.ThrowsAny<Exception>(() => navigation._save_menu_data(new[] { new NavigationViewModel { ServiceCatId = category } }.ToList()));
    }

    [Fact]
    public void AdminAccountJobs()
    {
        var other = new Other_Repository();
        int adminId = Db.Insert("INSERT INTO AdminUser (Admin_User_FName) VALUES ('Root')");
        // updateProfilePhoto returns the admin id when the row exists and 0 when no admin matches.
        Assert.Equal(adminId, other.updateProfilePhoto("admin.png", adminId));
        Assert.Equal("admin.png", Db.Scalar("SELECT ProfileImg FROM AdminUser WHERE Admin_User_Id = @p0", adminId));
        Assert.Equal(0, other.updateProfilePhoto("x.png", -5));

        int provider = Db.Insert("INSERT INTO ServiceProvider (ServiceProvider_Name) VALUES ('Shop')");
        // ChangeStatusSPByAdmin returns 1 for the one updated row and stores the new Status.
        Assert.Equal(1, other.ChangeStatusSPByAdmin(provider, 2));
        Assert.Equal(2, Convert.ToInt32(Db.Scalar("SELECT Status FROM ServiceProvider WHERE ServiceProvider_ID = @p0", provider)));
    }
}
