/*
 * Declares an empty public class, Class1, in the base data access namespace.
 */
namespace CydaRel.DataAccessLayer
{
    public class Class1
    {
    }
}
