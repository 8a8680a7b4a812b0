/*
 * Integration tests for the targeting repository check that a provider's target groups can be
 * created, edited and filled with offers, locations and community groups. Every scenario starts
 * from NewTarget, which gives a fresh provider and one target owned by it. Many checks repeat a
 * call with provider + 1 to show that reads, updates and removals are scoped to the owning
 * provider.
 */
using CydaRel.Repository.Admin;
using CydaRel.Repository.Service_Provider;
using System;
using System.Linq;
using Xunit;

public class TargetingTests
{
    /// <summary>
    /// xUnit builds a new test-class instance for each test, so each test gets its own repository
    /// object.
    /// </summary>
    readonly Targeting_Repository targeting = new Targeting_Repository();

    static (int provider, int target) NewTarget(Targeting_Repository targeting, string name = "Youth")
    {
        int provider = Db.Insert("INSERT INTO ServiceProvider (ServiceProvider_Name, ServiceProvider_UserName) VALUES ('Acme', 'acme')");
        // An id of 0 makes addTargetBasicInfo create a target, and it returns the new id as a
        // string.
        return (provider, int.Parse(targeting.addTargetBasicInfo(0, name, "young people", provider)));
    }

    [Fact]
    public void TargetsAreAddedUpdatedAndListed()
    {
        var (provider, target) = NewTarget(targeting);
        // Passing an existing id updates that target in place and returns the same id.
        Assert.Equal(target.ToString(), targeting.addTargetBasicInfo(target, "Students", "campus", provider));
        Assert.Equal("1", targeting.updateTargetBasicInfo(target, 2, 1, "18-25", provider));
        Assert.Equal("1", targeting.updateTargetingPanelStatus(target, 3, provider));
        // A status update from a provider that does not own the target changes nothing and returns
        // "0".
        Assert.Equal("0", targeting.updateTargetingPanelStatus(target, 3, provider + 1));

        var info = targeting.getGroupBasicInfo(target, provider);
        Assert.Equal(("Students", 2, 1, "18-25", 3), (info._title, info._GenderId, info._MaritalStatusID, info._Age_Range, info._ShowOn));
        // A read by a different provider returns an object whose _id is 0, not null.
        Assert.Equal(0, targeting.getGroupBasicInfo(target, provider + 1)._id);

        targeting.addTargetBasicInfo(0, "Seniors", "", provider);
        var page = targeting._getAllTargetsByServiceProviderId(provider, 2, 1, "");
        // The provider now has two targets, yet only one row comes back. _totalRecord still
        // reports 2, so it counts every match, not just the returned page.
        Assert.Equal((target, 2), (page.Single()._id, page.Single()._totalRecord));
    }

    [Fact]
    public void TargetedOffers()
    {
        var (provider, target) = NewTarget(targeting);
        int first = Db.Insert("INSERT INTO Services_Offer (Service_Category_Id, ServiceProvider_ID, Name) VALUES (4, @p0, 'Yoga')", provider);
        int second = Db.Insert("INSERT INTO Services_Offer (Service_Category_Id, ServiceProvider_ID, Name) VALUES (4, @p0, 'Pilates')", provider);
        Assert.Equal(new[] { "Pilates", "Yoga" }, targeting.getServicesOfferTitle(4, provider, "").Select(o => o.Request_Details_Title));
        // A category of 0 with the text "Yo" narrows the list by title to Yoga. Mem_Name holds the
        // provider's user name from NewTarget.
        Assert.Equal("acme", targeting.getServicesOfferTitle(0, provider, "Yo").Single().Mem_Name);

        // Offer ids go in as a comma-separated string, and the call returns how many were
        // attached.
        Assert.Equal("2", targeting.addTargetServiceOffers(target, 4, 1, $"{first},{second}", provider));
        Assert.Equal(new[] { first, second }, targeting._getTargetedOfferedServices(target, provider).Select(o => o._id));
        Assert.Equal("1", targeting._removeTargetedOfferedItem(target, first, provider));
        Assert.Equal("Pilates", targeting._getTargetedOfferedServices(target, provider).Single()._title);
        // The targeted offers cannot be seen from any other provider id.
        Assert.Empty(targeting._getTargetedOfferedServices(target, provider + 1));
    }

    [Fact]
    public void TargetedLocations()
    {
        var (provider, target) = NewTarget(targeting);
        var configuration = new Application_Configuration_Repository();
        string country = "Land" + Guid.NewGuid().ToString("N").Substring(0, 6);
        int countryId = configuration._add_new_country(0, country);
        int cityId = configuration._add_new_city(0, configuration._add_new_state(0, countryId, "North"), country + "ville");

        var found = targeting.getLocations(provider, country, "");
        // A text search matches the new country as type "1" and its city as type "3". The state
        // "North" does not contain the search text, so it is not listed.
        Assert.Equal(new[] { ("1", country), ("3", country + "ville") }, found.Select(l => (l.locationType, l.location)));
        // A type filter of "3" limits the matches to cities.
        Assert.Equal(cityId, targeting.getLocations(provider, country, "3").Single().id);

        // Locations are passed as comma-separated "type:id" pairs, and the call returns the number
        // stored, here 2.
        Assert.Equal("2", targeting.addTargetLocation(target, 2, $"1:{countryId},3:{cityId}", "", provider));
        var targeted = targeting._getTargetedLocations(target, provider);
        Assert.Equal(new[] { country, country + "ville" }, targeted.Select(l => l.location));
        // Removal needs both the location id and its type.
        Assert.Equal("1", targeting._removeTargetedLocation(target, cityId, 3, provider));

        Assert.Equal("1", targeting.addTargetLocation(target, 1, "", "25", provider));
        var radius = targeting._getTargetedLocations(target, provider).Single();
        // Single() shows that the country row left from before is gone, so this type-1 call leaves
        // only the 25 radius entry, with an empty location name.
        Assert.Equal((1, "25", ""), (radius.CatId, radius.locationRadius, radius.location));
    }

    [Fact]
    public void TargetedGroups()
    {
        var (provider, target) = NewTarget(targeting);
        int owner = Db.NewMember();
        var community = new CydaRel.Repository.Community.Community_Repository();
        int communityId = int.Parse(community.addMemCommunity(0, 0, 0, "Hikers", owner));
        string name = "Trail" + Guid.NewGuid().ToString("N").Substring(0, 6);
        int group = int.Parse(community._add_new_groups(0, communityId, name, owner));

        // Before it is targeted, the group shows up as a candidate when searched by its unique
        // name.
        Assert.Equal(group, targeting.getGroupForTargeting(name, target).Single().GroupId);
        Assert.Equal("1", targeting.addTargetedGroups(target, 1, group.ToString(), provider));
        // Groups already attached to this target drop out of the candidate search.
        Assert.Empty(targeting.getGroupForTargeting(name, target));
        Assert.Equal((group, name), targeting._getTargetedGroups(target, provider).Select(g => (g.GroupId, g.CommunityGroup)).Single());
        Assert.Equal("0", targeting._removeTargetedGroup(target, group, provider + 1));
        Assert.Equal("1", targeting._removeTargetedGroup(target, group, provider));
        // A group id that is not numeric is not accepted, so the call returns something other than
        // "1".
        Assert.NotEqual("1", targeting.addTargetedGroups(target, 1, "x", provider));
    }
}
