/*
 * Integration tests for the user repository cover service-provider users, admin users and roles.
 * The last string argument, "SP" or "Ad", tells each call which kind of user or role it works on.
 * CreateRole makes a uniquely named role under owner 77 and reads its id back through the role
 * listing. Unique names keep rows from other runs out of the Single checks.
 */
using CydaRel.Repository.User;
using System;
using System.Linq;
using Xunit;

public class UserManagementTests
{
    readonly User_Repository users = new User_Repository();
    /// <summary>
    /// Adds eight random hex characters so that name filters in the listings match only this test's
    /// rows.
    /// </summary>
    static string Unique(string name) => name + Guid.NewGuid().ToString("N").Substring(0, 8);

    [Fact]
    public void ServiceProviderUsersAreAddedListedEditedAndDeleted()
    {
        int provider = Db.Insert("INSERT INTO ServiceProvider (ServiceProvider_Name) VALUES ('Acme')");
        string name = Unique("Sam");
        // An id of 0 creates the user and returns its new id.
        int id = users._add_user_roles(0, name, "Ray", "555", name + "@example.com", "pw", provider, 0, "Here", "SP");

        var listed = users._getServicesProviderUsers(provider, name, 1, 10).Single();
        Assert.Equal((id, provider, name + "@example.com", 1), (listed.SP_user_id, listed.ServiceProvider_ID, listed.SP_user_email, listed.count));
        // Passing the existing id updates the user and returns the same id.
        Assert.Equal(id, users._add_user_roles(id, name, "Roy", "555", name + "@example.com", "pw2", provider, 0, "Here", "SP"));
        var detail = users._GetUserDetailById(id, "SP").Single();
        Assert.Equal(("Roy", "pw2"), (detail.SP_user_Lname, detail.SP_user_password));

        Assert.Equal(1, users._deleteUserByID(id, "SP"));
        Assert.Empty(users._getServicesProviderUsers(provider, name, 1, 10));
    }

    [Fact]
    public void AdminUsersWithRoles()
    {
        int role = CreateRole("Ad", "1=1111,4=0001");
        string name = Unique("Ada");
        int id = users._add_user_roles(0, name, "Byron", "1", name + "@example.com", "pw", 0, role, "", "Ad");

        var listed = users._getAdminUsers(1, name, 1, 10).Single();
        // Admin listings join first and last name with a space.
        Assert.Equal((id, name + " Byron"), (listed.SP_user_id, listed.SP_user_name));
        Assert.Equal(role, users._GetUserDetailById(id, "Ad").Single().Role_id);
        Assert.Equal(1, users._getUsersRoles(0, listed.RoleName, 1, 10, "Ad").Single().TotalMember);
        Assert.Equal(1, users._deleteUserByID(id, "Ad"));
    }

    [Fact]
    public void RolesGrantFunctionsWithPermissions()
    {
        var functions = users._getfunctions("SP");
        Assert.All(functions, f => Assert.Equal("SP", f.UserType));
        // Grants take the form "functionId=four flag digits", joined by commas. Indexes 0 to 2 are
        // used below, so at least three SP functions must exist.
        string grant = $"{functions[0].function_Id}=1100,{functions[1].function_Id}=0001";
        int role = CreateRole("SP", grant);

        var detail = users._GetRoleDetailById(role).Single();
        // CreateRole passed the flags 1,1,0,1, which read back here as Add_=1, Delete_=0 and
        // View_=1.
        Assert.Equal((1, 0, 1), (detail.Add_, detail.Delete_, detail.View_));
        Assert.Equal(grant, detail.funct_permission);
        // A "y" argument returns the grant with function names in place of ids. An empty argument,
        // as below, keeps the ids.
        Assert.Equal($"{functions[0].function_Name}=1100,{functions[1].function_Name}=0001", users._getFunctionPermission(role, "y"));

        // Saving over an existing role id returns "0" and replaces the whole grant string.
        Assert.Equal("0", users._create_user_role(role, detail.RoleName, "changed", $"{functions[2].function_Id}=1", 0, 0, 0, 1, 77, "SP"));
        Assert.Equal($"{functions[2].function_Id}=1", users._getFunctionPermission(role, ""));
        Assert.Equal("changed", users._getUsersRoles(77, detail.RoleName, 1, 10, "SP").Single().RoleDescription);
        // Role listings are scoped by the owner id, so owner 78 sees no role created under 77.
        Assert.Empty(users._getUsersRoles(78, detail.RoleName, 1, 10, "SP"));

        Assert.Equal(1, users._RemoveRoleById(role));
        // After removal, the detail lookup returns null rather than an empty list.
        Assert.Null(users._GetRoleDetailById(role));
        // Creating a role with a null name is refused with "-1".
        Assert.Equal("-1", users._create_user_role(0, null, "", "", 0, 0, 0, 0, 77, "SP"));
    }

    int CreateRole(string userType, string grant)
    {
        string name = Unique("Role");
        Assert.Equal("0", users._create_user_role(0, name, "desc", grant, 1, 1, 0, 1, 77, userType));
        return users._getUsersRoles(77, name, 1, 10, userType).Single().Roleid;
    }
}
