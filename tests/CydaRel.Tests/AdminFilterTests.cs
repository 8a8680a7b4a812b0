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
        int id = int.Parse(repository._AddFilterName(new FilterNameViewModel { CategoryId = 7, Sub_CategoryId = 70, FilterName = name }));

        Assert.Contains(repository._getAllFilterName(), f => f.FilterId == id && f.FilterName == name);
        var dropdown = repository._getFilterDropdown(7, 70);
        Assert.Contains(dropdown, f => f.FilterId == id);
        Assert.DoesNotContain(repository._getFilterDropdown(7, 71), f => f.FilterId == id);

        repository.addFilterValues(new FilterValuesViewModel { FilterId = id, CategoryId = 7, Sub_CategoryId = 70, FilterValue = "Silk" });
        repository.addFilterValues(new FilterValuesViewModel { FilterId = id, CategoryId = 7, Sub_CategoryId = 70, FilterValue = "Linen" });
        Assert.Equal(new[] { "Silk", "Linen" }, repository.getFilterValues(id).Select(v => v.FilterValue));
    }

    [Fact]
    public void ExistingFilterIdRenamesTheFilter()
    {
        int id = int.Parse(repository._AddFilterName(new FilterNameViewModel { CategoryId = 8, Sub_CategoryId = 80, FilterName = "Old " + Guid.NewGuid() }));
        string renamed = "New " + Guid.NewGuid();

        Assert.Equal(id.ToString(), repository._AddFilterName(new FilterNameViewModel { FilterId = id, CategoryId = 8, Sub_CategoryId = 80, FilterName = renamed }));
        Assert.Equal(renamed, repository._getAllFilterName().Single(f => f.FilterId == id).FilterName);
    }

    [Fact]
    public void FailedCallsReturnTheExceptionMessage()
    {
        string missingName = repository._AddFilterName(new FilterNameViewModel { CategoryId = 1, Sub_CategoryId = 1, FilterName = null });
        Assert.False(int.TryParse(missingName, out _));
        Assert.Contains("FilterName", missingName);

        Assert.Equal(new NullReferenceException().Message, repository.addFilterValues(null));
    }
}
