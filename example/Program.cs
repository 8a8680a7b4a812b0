// The host's part: creates the real repository classes and runs the admin product filter job.
using CydaRel.Repository.Admin;
using System;
using ViewModels.Products;

var filters = new AdminFilterEvents_Repository();
string filterId = filters._AddFilterName(new FilterNameViewModel { CategoryId = 1, Sub_CategoryId = 2, FilterName = "Material" });
// The string from _AddFilterName is parsed and used as FilterId on both values, so they list under
// that name. A non-numeric result makes int.Parse throw before any value is added.
int id = int.Parse(filterId);
filters.addFilterValues(new FilterValuesViewModel { FilterId = id, CategoryId = 1, Sub_CategoryId = 2, FilterValue = "Cotton" });
filters.addFilterValues(new FilterValuesViewModel { FilterId = id, CategoryId = 1, Sub_CategoryId = 2, FilterValue = "Wool" });
// Names and their values print nested, with one getFilterValues call per name.
foreach (FilterNameViewModel name in filters._getAllFilterName())
{
    Console.WriteLine($"Filter {name.FilterId}: {name.FilterName}");
    foreach (FilterValuesViewModel value in filters.getFilterValues(name.FilterId))
        Console.WriteLine($"  {value.FilterValue}");
}
