/*
 * Declares an empty internal class in the member data access namespace.
 */
#region USING DIRECTIVES


#endregion

namespace CydaRel.DataAccessLayer.Member
{
    class Friends
    {
    }
}
