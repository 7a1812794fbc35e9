/*
 * Declares an empty class; it holds no data or behavior.
 */
namespace ralroNor.ClassObj
{
    public class _geometry
    {
    }
}
