/*
 * Declares an empty class with no members or behavior.
 */
namespace ralroNor.ClassObj
{
    public class _address_component
    {
    }
}
