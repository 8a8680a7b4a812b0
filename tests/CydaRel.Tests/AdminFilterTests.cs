/*
 * Checks the admin filter repository against the live database. Filter names are added under a
 * category and subcategory pair, listed, renamed through the same add call and given ordered
 * values. The repository returns ids and errors as strings, so the tests parse ids back with
 * int.Parse and treat a non-numeric reply as the failure text. Each name carries a GUID so rows
 * left by earlier runs can't match.
 */
using CydaRel.Repository.Admin;
using System;
using System.Linq;
using ViewModels.Products;
using Xunit;

public class AdminFilterTests
{
    readonly AdminFilterEvents_Repository repository = new AdminFilterEvents_Repository();

    [Fact]
    public void FilterNameAndValuesAreAddedAndReadBack()
    {
        string name = "Fabric " + Guid.NewGuid();
        // A FilterId left at its default of 0 makes _AddFilterName insert, and the new id comes
        // back as a string.
        int id = int.Parse(repository._AddFilterName(new FilterNameViewModel { CategoryId = 90007, Sub_CategoryId = 90070, FilterName = name }));

        Assert.Contains(repository._getAllFilterName(), f => f.FilterId == id && f.FilterName == name);
        var dropdown = repository._getFilterDropdown(90007, 90070);
        Assert.Contains(dropdown, f => f.FilterId == id);
        // The dropdown is keyed on both ids, so the same category with a different subcategory
        // must not show this filter.
        Assert.DoesNotContain(repository._getFilterDropdown(90007, 90071), f => f.FilterId == id);

        repository.addFilterValues(new FilterValuesViewModel { FilterId = id, CategoryId = 90007, Sub_CategoryId = 90070, FilterValue = "Silk" });
        repository.addFilterValues(new FilterValuesViewModel { FilterId = id, CategoryId = 90007, Sub_CategoryId = 90070, FilterValue = "Linen" });
        // The values are expected back in the order they were added.
        Assert.Equal(new[] { "Silk", "Linen" }, repository.getFilterValues(id).Select(v => v.FilterValue));
    }

    [Fact]
    public void ExistingFilterIdRenamesTheFilter()
    {
        int id = int.Parse(repository._AddFilterName(new FilterNameViewModel { CategoryId = 90008, Sub_CategoryId = 90080, FilterName = "Old " + Guid.NewGuid() }));
        string renamed = "New " + Guid.NewGuid();

        Assert.Equal(id.ToString(), repository._AddFilterName(new FilterNameViewModel { FilterId = id, CategoryId = 90008, Sub_CategoryId = 90080, FilterName = renamed }));
        Assert.Equal(renamed, repository._getAllFilterName().Single(f => f.FilterId == id).FilterName);
    }

    [Fact]
    public void FailedCallsReturnTheExceptionMessage()
    {
        // A null name fails inside the call, and the reply is the error text naming the column
        // instead of an id.
        string missingName = repository._AddFilterName(new FilterNameViewModel { CategoryId = 90001, Sub_CategoryId = 90001, FilterName = null });
        Assert.False(int.TryParse(missingName, out _));
        Assert.Contains("FilterName", missingName);

        // A null view model is reported through the standard NullReferenceException message and is
        // not thrown.
        Assert.Equal(new NullReferenceException().Message, repository.addFilterValues(null));
    }
}
